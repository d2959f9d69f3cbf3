/*
 * Inverts a boolean in both binding directions, so a control can bind to the opposite of a bool
 * property. A null or non-bool value throws on the cast.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Use it where a binding needs the opposite flag, such as disabling a control while a property
    /// is true.
    /// </summary>
    public class BooleanNegationConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }

        #endregion
    }
}
