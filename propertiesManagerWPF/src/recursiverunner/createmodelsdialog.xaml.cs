/*
 * Lets the user choose a destination folder, either all of maxCount configurations or a range of
 * them, and whether same-named files are skipped or replaced. It closes with DialogResult true
 * only when every validation rule in its visual tree passes. The constructor derives destPath from
 * the runner's stored log folder, then logPath from destPath, and the window is its own
 * DataContext so markup bindings read these properties. Once initialized it loads localized text
 * from the runner's resource dictionary and attaches the folder rule to the destination text box.
 * The range handlers keep start below end, and closing writes the log location back to the runner.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using WPFRes;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Create Models Dialog
    /// </summary>
    public partial class CreateModelsDialog : Window, INotifyPropertyChanged
    {
        #region ctor
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="runner">associated run</param>
        /// <param name="maxCount">maximum count which valid numbers can be chosen</param>
        public CreateModelsDialog(recursiverunner.CRecursiveRunner runner, long maxCount)
        {
            this.m_runner = runner;
            this.m_maxCount = maxCount;

            // Order matters: iInitializeLogFile reads destPath, which the previous call fills in.
            iInitializeDestinationFolderPath();
            iInitializeLogFile();

            // Set before InitializeComponent so bindings created from the markup resolve against
            // this window's properties.
            this.DataContext = this;
            // Subscribed before InitializeComponent, which raises Initialized, so OnInitialized
            // runs once the named controls exist.
            this.Initialized += OnInitialized;
            InitializeComponent();
        }
        #endregion

        #region event handlers
        private void OnInitialized(object sender, EventArgs e)
        {
            // Any failure here, such as a missing resource key, is swallowed and leaves the
            // remaining steps undone.
            try
            {
                // Merged first so every FindResource below can resolve the runner's localized
                // strings.
                this.Resources.MergedDictionaries.Add(m_runner.resourceDictionary);

                this.Title = this.FindResource("createModelsDialog_Title").ToString();
                this.destinationLabel.Text = this.FindResource("createModelsDialog_Destination").ToString();
                this.group1.Header = this.FindResource("createModelsDialog_OptionGroup1").ToString();

                // The resource string is used as a format pattern whose {0} placeholder receives
                // maxCount.
                this.radioAll.Content = string.Format(this.FindResource("createModelsDialog_RadioAll").ToString(), this.maxCount);  
                this.radioFrom.Content = this.FindResource("createModelsDialog_RadioRange_from").ToString();
                this.radioToLabel.Text = this.FindResource("createModelsDialog_RadioRange_to").ToString();
                this.infoTitle.Text = this.FindResource("createModelsDialog_RangeTooltip_Title").ToString();
                this.infoContent.Text = this.FindResource("createModelsDialog_RangeTooltip_Content").ToString();

                this.group2.Header = this.FindResource("createModelsDialog_OptionGroup2").ToString();
                this.radioSkip.Content = this.FindResource("createModelsDialog_RadioSkip").ToString();
                this.radioReplace.Content = this.FindResource("createModelsDialog_RadioReplace").ToString();
                this.createButton.Content = this.FindResource("createModelsDialog_Create").ToString();
                this.cancelButton.Content = this.FindResource("createModelsDialog_Cancel").ToString();

                // Defaults are all configurations and skipping files that already exist.
                this.processAllConfig = true;
                this.skipSameNameFile = true;
                // The limits keep start strictly below end. With maxCount 10, start spans 1..9 and
                // end spans 2..10, and they begin at 1 and 10. With 0 or 1 there is no range, so
                // both boxes just show maxCount.
                if (this.maxCount > 1)
                {
                    this.startConfigNum.MinimumValue = 1.0;
                    this.startConfigNum.MaximumValue = (double)(this.maxCount - 1);
                    this.endConfigNum.MinimumValue = 2.0;
                    this.endConfigNum.MaximumValue = (double)this.maxCount;
                    this.startConfigNum.Value = 1.ToString();
                    this.endConfigNum.Value = this.maxCount.ToString();
                }
                else
                {
                    this.startConfigNum.Value = this.maxCount.ToString();
                    this.endConfigNum.Value = this.maxCount.ToString();
                }

                // Assigned before the rule is added so the first failure already shows the
                // localized message.
                ValidateDestinationPath.m_msg_invalid_directory = this.FindResource("createModelsDialog_InvalidDestDirectory").ToString();
                // The rule is added to the binding the markup created on the destination text
                // box's Text. If Text isn't bound, GetBinding returns null and the catch swallows
                // the resulting exception.
                var binding = BindingOperations.GetBinding(this.destinationPath, TextBox.TextProperty);
                binding.ValidationRules.Add(new ValidateDestinationPath());
            }
            catch (Exception)
            {
            }
        }

        private void OnCreateModels(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs every rule in the window's tree, which also marks failing controls. The
                // dialog closes only if all rules pass.
                if (iValidateBindings(this))
                {
                    DialogResult = true;
                    this.Close();
                }
            }
            catch (Exception)
            {
                this.IsEnabled = true;
            }
        }

        private void OnLButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (1 == e.ClickCount)
            {
                // A single click re-validates. On failure it raises a change for
                // OnUpdateBeginCreate so anything bound to it re-reads the now false result.
                if (!iValidateBindings(this))
                {
                    this.Notify("OnUpdateBeginCreate");
                }
            }
        }

        /// <summary>
        /// update the status of Begin Create button
        /// </summary>
        public bool OnUpdateBeginCreate
        {
            get
            {
                // Needs non-empty paths, a nonzero maxCount and a passing validation of the whole
                // window. Because && short-circuits, iValidateBindings runs only when the first
                // three hold, and it marks invalid controls as a side effect.
                return (!string.IsNullOrEmpty(this.logPath) &&
                        !string.IsNullOrEmpty(this.destPath) &&
                        this.maxCount != 0 &&
                        iValidateBindings(this));
            }
        }

        /// <summary>
        /// select destination path
        /// </summary>
        private void OnSelectDestPath(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog ofd = new System.Windows.Forms.FolderBrowserDialog())
            {
                // The browser opens at the current destination.
                ofd.SelectedPath = this.destPath;
                if (System.Windows.Forms.DialogResult.OK == ofd.ShowDialog())
                {
                    this.destPath = ofd.SelectedPath;
                    // Rebuild logPath so the log file follows the newly chosen folder.
                    iInitializeLogFile();

                }
            }
        }

        /// <summary>
        /// Handles the start value changing
        /// </summary>
        private void OnStartValueChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            if (this.maxCount > 1)
            {
                NumericCtrl_c ctrl = sender as NumericCtrl_c;
                long value = recursiverunner.CreateModelsDialog.GetStringValue(ctrl.Value);
                // endConfigNum can be null while the markup is still loading. An end of 0 then
                // skips the start-below-end check.
                long endValue = this.endConfigNum != null ? recursiverunner.CreateModelsDialog.GetStringValue(this.endConfigNum.Value) : 0L;
                // Clamping order: below the minimum becomes the minimum, above the maximum becomes
                // the maximum, then start must stay under end. With end 3, a typed 3 becomes
                // 2.
                if (value < ctrl.MinimumValue)
                    value = (long)ctrl.MinimumValue;
                else if (value > ctrl.MaximumValue)
                    value = (long)ctrl.MaximumValue;
                if (endValue != 0L && value >= endValue)
                    value = endValue - 1L;
                // Write the clamped value back so the box shows what fromCount stores.
                ctrl.Value = value.ToString();
                this.fromCount = value;
            }
        }

        /// <summary>
        /// Handles the end value changing
        /// </summary>
        private void OnEndValueChanged(object sender, RoutedPropertyChangedEventArgs<string> e)
        {
            if (this.maxCount > 1)
            {
                NumericCtrl_c ctrl = sender as NumericCtrl_c;
                // startConfigNum can be null during loading. A start of 0 then skips the
                // end-above-start check.
                long startValue = this.startConfigNum != null ? recursiverunner.CreateModelsDialog.GetStringValue(this.startConfigNum.Value) : 0L;
                long endValue = recursiverunner.CreateModelsDialog.GetStringValue(ctrl.Value);
                if (endValue < ctrl.MinimumValue)
                    endValue = (long)ctrl.MinimumValue;
                else if (endValue > ctrl.MaximumValue)
                    endValue = (long)ctrl.MaximumValue;
                // With start 5, an entered 4 passes the minimum of 2 but becomes 6.
                if (startValue != 0L && endValue <= startValue)
                    endValue = startValue + 1L;
                ctrl.Value = endValue.ToString();
                this.toCount = endValue;
            }
        }


        /// <summary>
        /// Handles the From and To radios' checked state changes
        /// </summary>
        private void OnRangeRadio_Checked(object sender, RoutedEventArgs e)
        {
            // Radio events can fire during InitializeComponent before both numeric boxes are
            // assigned.
            if (null == this.startConfigNum || null == this.endConfigNum)
                return;

            // With 0 or 1 configurations no range exists, so checking the range radio flips
            // processAllConfig back to true.
            if (this.maxCount > 1)
            {
                this.startConfigNum.IsEnabled = true;
                this.endConfigNum.IsEnabled = true;
            }
            else
                this.processAllConfig = true;
        }

        /// <summary>
        /// Handles the From and To radios' unchecked state changes
        /// </summary>
        private void OnRangeRadio_Unchecked(object sender, RoutedEventArgs e)
        {
            if(null == this.startConfigNum || null == this.endConfigNum)
                return;

            this.startConfigNum.IsEnabled = false;
            this.endConfigNum.IsEnabled = false;
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Splits logPath into folder and file name for the runner. Nothing checks
            // DialogResult, so cancelling stores them too, and the next dialog built on this
            // runner starts in that folder through iInitializeDestinationFolderPath.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(this.logPath);
            m_runner.logpath = fileInfo.DirectoryName;
            m_runner.logFileName = fileInfo.Name;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        #region helpers
        /// <summary>
        /// Parses as a double and truncates toward zero, so "3.7" gives 3 and "-2.5" gives -2. Text
        /// that fails to parse, including null, gives 0.
        /// </summary>
        public static long GetStringValue(string str)
        {
            double result = 0.0;

            try
            {
                if (double.TryParse(str, out result))
                {
                    return (long)result;
                }
            }
            catch (ArgumentException)
            {
            }

            return (long)result;
        }

        /// <summary>
        /// generate a valid log file path at specified destination path
        /// </summary>
        private void iInitializeLogFile()
        {
            // destPath must be non-empty here, because its last character is read. A trailing
            // separator is kept; otherwise a backslash is inserted, so "C:\out" with "run.log"
            // gives "C:\out\run.log".
            string path = this.destPath;
            if (path[path.Length - 1] == Path.AltDirectorySeparatorChar ||
                path[path.Length - 1] == Path.DirectorySeparatorChar)
            {
                this.logPath = path + m_runner.logFileName;
            }
            else
            {
                this.logPath = path + "\\" + m_runner.logFileName;
            }
        }

        private void iInitializeDestinationFolderPath()
        {
            // The default destination is the runner's previous log folder, which OnClosing writes.
            // If none is set, the user's Documents folder is used.
            string defaultPath = m_runner.logpath;
            if (null == defaultPath || defaultPath.Length == 0)
            {
                // Get the current user's My Documents folder path.
                defaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            this.destPath = defaultPath;
        }

        /// <summary>
        /// Validate all dependency objects with Validation.Error bindings
        /// </summary>
        /// <param name="parent">Dependency Object to validate</param>
        /// <returns>Whether or not validation passes within the object</returns>
        static bool iValidateBindings(System.Windows.DependencyObject parent)
        {
            // Checks every locally set, data-bound property against all rules of its binding, then
            // recurses into visual children. It does not stop at the first failure, so every
            // invalid control is marked.
            bool result = true;

            // Validate all the bindings on the parent
            System.Windows.LocalValueEnumerator lve = parent.GetLocalValueEnumerator();
            while (lve.MoveNext())
            {
                System.Windows.LocalValueEntry entry = lve.Current;
                if (System.Windows.Data.BindingOperations.IsDataBound(parent, entry.Property))
                {
                    foreach (var rule in System.Windows.Data.BindingOperations.GetBinding(parent, entry.Property).ValidationRules)
                    {
                        // Validates the control's current property value, with a null culture.
                        var status = rule.Validate(parent.GetValue(entry.Property), null);
                        System.Windows.Data.BindingExpression be = System.Windows.Data.BindingOperations.GetBindingExpression(parent, entry.Property);
                        if (!status.IsValid)
                        {
                            // MarkInvalid attaches the error so the control can display it, and
                            // ClearInvalid removes a stale error once the rule passes.
                            System.Windows.Controls.Validation.MarkInvalid(be,
                            new System.Windows.Controls.ValidationError(rule, be, status.ErrorContent, null));

                            result = false;
                        }
                        else
                        {
                            System.Windows.Controls.Validation.ClearInvalid(be);
                        }
                    }
                }
            }

            // Validate all the bindings on the children
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                System.Windows.DependencyObject child  = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                // Every child is still visited after a failure, so later controls are marked as
                // well.
                if (!iValidateBindings(child))
                {
                    result = false;
                }
            }

            return result;
        }
        #endregion

        #region INotifyPropertyChanged members
        public event PropertyChangedEventHandler PropertyChanged;
        public void Notify(string propName)
        {
            // Raises the event only when a handler is subscribed.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
        #endregion

        #region properties
        public long maxCount
        {
            get { return this.m_maxCount; }
            set
            {
                // Raises no notification, and the numeric limits set in OnInitialized stay as they
                // were.
                this.m_maxCount = value; 
            }
        }

        public long fromCount
        {
            get 
            {
                return this.m_fromCount; 
            }
            set
            {
                this.m_fromCount = value;
                // Notifies even when the value is unchanged.
                Notify("fromCount");
            }
        }

        public long toCount
        {
            get 
            {
                return this.m_toCount; 
            }
            set
            {
                this.m_toCount = value;
                Notify("toCount");
            }
        }

        public bool processRangeOfConfig
        {
            // Derived from m_allConfigs with no notification of its own; only processAllConfig
            // changes are announced.
            get { return !this.m_allConfigs; }
        }

        public bool processAllConfig
        {
            get { return this.m_allConfigs; }
            set 
            {
                // The guard means re-setting the same value raises no change event.
                if (this.m_allConfigs != value)
                {
                    this.m_allConfigs = value;
                    Notify("processAllConfig");
                }
            }
        }

        public bool replaceSameNameFile
        {
            // Derived from m_skipFile; only skipSameNameFile changes are announced.
            get { return !this.m_skipFile; }
        }

        public bool skipSameNameFile
        {
            get { return this.m_skipFile; }
            set 
            {
                if (this.m_skipFile != value)
                {
                    this.m_skipFile = value;
                    Notify("skipSameNameFile");
                }
            }
        }

        public string logPath
        {
            get { return this.m_logPath; }
            set 
            { 
                this.m_logPath = value;
                Notify("logPath");
            }
        }

        public string destPath
        {
            get { return this.m_destPath; }
            set 
            { 
                this.m_destPath = value;
                Notify("destPath");
                // Also tells bindings to re-evaluate OnUpdateBeginCreate, which depends on
                // destPath.
                Notify("OnUpdateBeginCreate");
            }
        }
        #endregion

        #region member
        private CRecursiveRunner m_runner;
        private long m_maxCount ;
        /// <summary>
        /// fromCount and toCount change only in the value-changed handlers and only when maxCount
        /// exceeds 1; otherwise they stay 0.
        /// </summary>
        private long m_fromCount;
        private long m_toCount;
        /// <summary>
        /// These defaults match what OnInitialized sets: all configurations, and same-named files
        /// skipped.
        /// </summary>
        private bool m_allConfigs = true;
        private bool m_skipFile = true;
        private string m_logPath = "";
        private string m_destPath = "";
        #endregion
    }
}
