/*
 * Reports the outcome of a model-creation run by formatting the processed count and success
 * percentage into a localized message from the runner's resource dictionary. If any resource fails
 * to load during initialization, the window closes itself. The view button opens the log file in
 * Notepad and then closes the dialog, while the close button just closes it.
 */
using System;
using System.Windows;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// CreateModelsResultDialog
    /// </summary>
    public partial class CreateModelsResultDialog : Window
    {
        #region ctor
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="runner">associated run</param>
        /// <param name="processedCount">number of processed models</param>
        /// <param name="percentage">percentage of succeeded models</param>
        /// <param name="logfile">path of the log file</param>
        public CreateModelsResultDialog(recursiverunner.CRecursiveRunner runner, Int64 processedCount, int percentage, string logfile)
        {
            this.m_runner = runner;
            this.m_processedCount = processedCount;
            this.m_succeededPercentage = percentage;
            this.m_logFile = logfile;

            // Must come before InitializeComponent, which raises Initialized, so the handler fills
            // the named controls after they are created.
            this.Initialized += OnInitialized;
            InitializeComponent();
        }
        #endregion

        #region event handlers
        private void OnInitialized(object sender, EventArgs e)
        {
            try
            {
                this.Resources.MergedDictionaries.Add(m_runner.resourceDictionary);

                this.Title = this.FindResource("createModelsResultDialog_Title").ToString();
                this.logButton.Content = this.FindResource("createModelsResultDialog_View").ToString();
                this.closeButton.Content = this.FindResource("createModelsResultDialog_Close").ToString();

                string query = this.FindResource("createModelsResultDialog_Content").ToString();
                // The pattern gets the count as {0} and the percentage as {1}; with 40 and 95
                // these are the strings "40" and "95".
                this.resultLabel.Text = string.Format(query, this.m_processedCount.ToString(), this.m_succeededPercentage.ToString());
            }
            catch(Exception)
            {
                this.Close();
            }
        }

        /// <summary>
        /// open the log file
        /// </summary>
        private void OnViewLogFile(object sender, RoutedEventArgs e)
        {
            // Quoted so a path containing spaces reaches Notepad as one argument.
            string parameters = "\"" + this.m_logFile + "\"";
            System.Diagnostics.Process notepad = new System.Diagnostics.Process();
            notepad.StartInfo.FileName = "notepad";
            notepad.StartInfo.Arguments = parameters;
            // Start does not wait for Notepad, so the dialog closes right away while the editor
            // stays open.
            notepad.Start();
            this.Close();
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region member
        private CRecursiveRunner m_runner;
        private long m_processedCount;
        private int m_succeededPercentage;
        private string m_logFile;
        #endregion
    }
}
