// Stand-in for the CAD host add-in's numeric input control (assembly WPFRes).
using System.Windows;
using System.Windows.Controls;

namespace WPFRes
{
    /// <summary>
    /// A text box whose text is the value; ValueChanged is raised on each change. The callers keep
    /// the value within MinimumValue and MaximumValue.
    /// </summary>
    public class NumericCtrl_c : TextBox
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<string>), typeof(NumericCtrl_c));

        public event RoutedPropertyChangedEventHandler<string> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public double MinimumValue { get; set; } = double.MinValue;
        public double MaximumValue { get; set; } = double.MaxValue;

        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }

        private string m_oldValue = "";

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            string oldValue = m_oldValue;
            m_oldValue = Text;
            RaiseEvent(new RoutedPropertyChangedEventArgs<string>(oldValue, Text, ValueChangedEvent));
        }
    }
}
