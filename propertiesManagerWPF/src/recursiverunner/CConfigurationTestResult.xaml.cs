/*
 * Shows a modal summary of a configuration test run, giving the processed count and the success
 * percentage. Its text comes from resources supplied by the runner, and its buttons open the log
 * file or close the window.
 */
using System;
using System.Windows;

namespace propertiesManagerWPF.recursiverunner
{
    public partial class CConfigurationTestResult : Window
    {
        public CConfigurationTestResult(CRecursiveRunner runner, long processedCount, int percentage, string logfile)
        {
            m_runner = runner;
            m_processedCount = processedCount;
            m_succeededPercentage = percentage;
            m_logFile = logfile;
            // Attached before InitializeComponent so the handler runs when the window finishes
            // initializing from its markup.
            Initialized += new EventHandler(OnInitialized);
            InitializeComponent();
        }

        private void OnInitialized(object sender, EventArgs e)
        {
            try
            {
                // The runner's dictionary is merged first so the FindResource calls below can
                // resolve its keys. Any failure, such as a missing key, closes the window instead
                // of showing it half filled.
                Resources.MergedDictionaries.Add(m_runner.resourceDictionary);
                Title = FindResource(@"configurationTestResultDialog_Title").ToString();
                btnViewLogFile.Content = FindResource(@"configurationTestResultDialog_View").ToString();
                btnClose.Content = FindResource(@"configurationTestResultDialog_Close").ToString();
                string resultFormat = FindResource(@"configurationTestResultDialog_ResultFormat").ToString();
                resultLabel.Text = string.Format(resultFormat, m_processedCount.ToString(), m_succeededPercentage.ToString());
            }
            catch (System.Exception)
            {
                this.Close();
            }
        }

        private void OnViewLogFile(object sender, RoutedEventArgs e)
        {
            // Quoting keeps a path that contains spaces as one argument to Notepad.
            string arg = "\"" + m_logFile + "\"";
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "notepad";
            process.StartInfo.Arguments = arg;
            process.Start();
            this.Close();
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private CRecursiveRunner m_runner;
        private long m_processedCount;
        private int m_succeededPercentage;
        private string m_logFile;
    }
}
