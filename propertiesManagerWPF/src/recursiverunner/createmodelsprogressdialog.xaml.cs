/*
 * Shows a window whose content comes entirely from its markup, loaded by InitializeComponent. The
 * cancel handler has an empty body, so cancelling triggers no action from this class.
 */
using System.Windows;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// CreateModelsProgressDialog
    /// </summary>
    public partial class CreateModelsProgressDialog : Window
    {
        #region ctor
        /// <summary>
        /// ctor
        /// </summary>
        public CreateModelsProgressDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region event handlers
        private void OnCancel(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
