/*
 * Binds the dialog to itself: the count choices, the selected count and the log path. Labels are
 * filled from the runner's resource dictionary once the window initializes. On Test, the log path
 * is pushed through its validation, and a valid path is split back into the runner's folder and
 * file name before the dialog closes with true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Asks how many untested configurations to test and where to write the log.
    /// </summary>
    public partial class ConfigurationTesterDialog : Window
    {
        public ConfigurationTesterDialog(CRecursiveRunner runner, long unProcessedCount)
        {
            m_runner = runner;
            m_unProcessedCount = unProcessedCount;
            // Same default as the create-models dialog: the last log folder, else the documents.
            string folder = string.IsNullOrEmpty(runner.logpath) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) : runner.logpath;
            logPath = Path.Combine(folder, runner.logFileName);
            // Ten is preselected; it must be one of the instances in m_countList for the list's
            // selection to match.
            selectedCount = _CountListElement.COUNTELEMENT_10;

            // Both are set before InitializeComponent, so the XAML bindings and the Initialized
            // handler are in place when the markup loads.
            DataContext = this;
            Initialized += OnInitialized;
            InitializeComponent();
        }

        public List<_CountListElement> countList
        {
            get { return m_countList; }
        }

        public _CountListElement selectedCount { get; set; }

        public string logPath { get; set; }

        private void OnInitialized(object sender, EventArgs e)
        {
            // The runner's strings first; a missing key leaves the rest unlabelled.
            try
            {
                Resources.MergedDictionaries.Add(m_runner.resourceDictionary);
                Title = FindResource("configurationTesterDialog_Title").ToString();
                // The format receives the untested count passed to the constructor.
                untestedLabel.Text = string.Format(FindResource("configurationTesterDialog_Untested").ToString(), m_unProcessedCount);
                countLabel.Text = FindResource("configurationTesterDialog_Count").ToString();
                logLabel.Text = FindResource("configurationTesterDialog_LogFile").ToString();
                testButton.Content = FindResource("configurationTesterDialog_Test").ToString();
                cancelButton.Content = FindResource("configurationTesterDialog_Cancel").ToString();
                // These messages are assigned on ValidateLogPath itself, not on this dialog, so
                // every later use of that rule sees them.
                ValidateLogPath.m_msg_invalid_directory = FindResource("configurationTesterDialog_InvalidDirectory").ToString();
                ValidateLogPath.m_msg_invalid_filename = FindResource("configurationTesterDialog_InvalidFileName").ToString();
                ValidateLogPath.m_msg_invalid_extension = FindResource("configurationTesterDialog_InvalidExtension").ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes only with a valid log path, which the runner keeps for the next dialog.
        /// </summary>
        private void OnTest(object sender, RoutedEventArgs e)
        {
            // Pushing the text into logPath now makes validation run on the current text before
            // errors are checked.
            logPathBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // On a validation error or no selected count, the dialog simply stays open.
            if (Validation.GetHasError(logPathBox) || selectedCount == null)
            {
                return;
            }
            // For example, C:\logs\run.txt stores C:\logs as the folder and run.txt as the name.
            FileInfo fileInfo = new FileInfo(logPath);
            m_runner.logpath = fileInfo.DirectoryName;
            m_runner.logFileName = fileInfo.Name;
            DialogResult = true;
        }

        private CRecursiveRunner m_runner;
        private long m_unProcessedCount;
        private List<_CountListElement> m_countList = new List<_CountListElement> {
            _CountListElement.COUNTELEMENT_10, _CountListElement.COUNTELEMENT_50,
            _CountListElement.COUNTELEMENT_100, _CountListElement.COUNTELEMENT_500 };
    }
}
