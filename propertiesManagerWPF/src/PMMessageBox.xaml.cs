/*
 * Dialog for splitting a table row that shows the original minimum and maximum and holds new
 * bounds in NewMin and NewMax. When it closes, it passes the table, the row and all four values to
 * a delegate supplied by the caller.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Interaction logic for PMMessageBox.xaml
    /// </summary>
    public partial class PMMessageBox : Window
    {
        private String m_newMax;

        public String NewMax
        {
            get { return m_newMax; }
            set { m_newMax = value; }
        }

        private String m_newMin;

        public String NewMin
        {
            get { return m_newMin; }
            set { m_newMin = value; }
        }

        private String m_oldMax;

        private String m_oldMin;

        private Delegate m_completeMethod;
        private PMTable m_splitTable;
        private PMRow m_splitRow;

        public PMMessageBox(Delegate completeMethod, PMTable splitTable, PMRow splitRow, String origMin, String origMax)
        {
            InitializeComponent();
            // Makes the window itself the binding source for its markup.
            this.DataContext = this;
            m_oldMin = origMin;
            m_oldMax = origMax;
            // Concatenating a char and a string gives text such as "5<" and "<10" for limits 5 and
            // 10.
            oldMin.Text = origMin + '<';
            oldMax.Text = '<' + origMax;
            // Setting Visibility to Visible shows the window modelessly as soon as it is
            // constructed.
            this.Visibility = System.Windows.Visibility.Visible;
            this.m_completeMethod = completeMethod;
            this.m_splitTable = splitTable;
            this.m_splitRow = splitRow;
            okButton.Content = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("splitOkButtonText") as string;
        }
        public void closeBox(object sender, RoutedEventArgs e)
        {
            // Argument order is fixed: new maximum before new minimum, but old minimum before old
            // maximum. If the delegate's parameters differ, DynamicInvoke throws and the window
            // stays open.
            m_completeMethod.DynamicInvoke(m_splitTable, m_splitRow, m_newMax, m_newMin, m_oldMin, m_oldMax);
            this.Close();
        }
    }
}
