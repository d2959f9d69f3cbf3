/*
 * Maps a PMActiveState to a WPF Visibility by evaluating the state's switch and reading the
 * visibility text of the state definition at the head of the chosen node's children. Any other
 * input, a null evaluation, an empty child list or an unrecognised text leaves the element
 * Visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


namespace propertiesManagerWPF
{
    class VisibilityBindingConverter : IValueConverter
    {
    
        private static VisibilityBindingConverter instance = new VisibilityBindingConverter();
        private VisibilityBindingConverter()
        {
        }

        public static VisibilityBindingConverter Instance //public so subclasses and other classes can "see" it.
        {
            get
            {
                return instance;
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is PMActiveState)
            {
                //Need this to be evaluated instead of just what the current case is.

                PMLogicalNode theState = (value as PMActiveState).theSwitch.evaluateSwitch();
                if (theState != null && theState.placementChildList.Count > 0 && theState.placementChildList[0] is PMStateDefinition)
                {
                    switch ((theState.placementChildList[0] as PMStateDefinition).visibility)
                    {
                        case "visible":
                            return Visibility.Visible;
                        case "disabled":
                            // "disabled" maps to Hidden, which hides the element but keeps its
                            // layout space, unlike "collapsed".
                            return Visibility.Hidden;
                        case "collapsed":
                            return Visibility.Collapsed;
                    }
                }
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the source-to-target direction is converted; writing back yields null.
            return null;
        }
    }
}
