using System;
using System.ComponentModel;

namespace propertiesManagerWPF
{
    /// <summary>
    /// The part-number box follows the controls' values: it listens to StaticPropertyChanged,
    /// which a control raises through notify when its current value changes.
    /// </summary>
    public static class PMPartnumerComboBox
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        public static void notify(string propName)
        {
            if (StaticPropertyChanged != null)
            {
                StaticPropertyChanged(null, new PropertyChangedEventArgs(propName));
            }
        }
    }
}
