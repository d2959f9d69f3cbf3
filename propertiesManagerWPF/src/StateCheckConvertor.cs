/*
 * Converts between a string state code and a checkbox's checked flag, using one shared instance
 * reached through Instance. The mapping is inverted: "0" means checked and any other non-empty
 * text means unchecked, while ConvertBack turns true into "0" and false into "1".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


namespace propertiesManagerWPF
{
    class StateCheckConvertor : IValueConverter
    {
        private static StateCheckConvertor instance = new StateCheckConvertor();
        private StateCheckConvertor()
        {
        }

        public static StateCheckConvertor Instance //public so subclasses and other classes can "see" it.
        {
            get
            {
                return instance;
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!String.IsNullOrEmpty(value.ToString()))
            {

                switch (value.ToString())
                {
                    // Only the exact text "0" yields true. For example "1", "2" or "true" all
                    // yield false, as does empty text below.
                    case "0":
                        return true;
                    case "1":
                    default:
                        return false;
                }
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool valueBool;

            if (!String.IsNullOrEmpty(value.ToString()))
            {
                if (Boolean.TryParse(value.ToString(), out valueBool))
                {

                    if (valueBool)
                    {
                        return "0";
                    }
                    else
                    {
                        return "1";
                    }
                }
            }
            // Empty or non-boolean input falls back to "0", which Convert reads back as checked.
            return "0";
        }
    }
}
