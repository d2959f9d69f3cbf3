using System;
using System.Windows.Threading;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Drives a runner job: iPreRun, then iRun and iPostRun when iPreRun agreed, and iDone always.
    /// A job that sets m_statusGenerator shows its progress in a CreateModelsProgressDialog whose
    /// Cancel button stops the run; without one (API mode) nothing of WPF is touched.
    /// </summary>
    public abstract class CProgressMonitor
    {
        /// <summary>
        /// Told of each step; false stops the job.
        /// </summary>
        public delegate bool theStepObserver(long step);
        public delegate string theStatusGenerator(long step);

        protected CProgressMonitor(CRecursiveRunner runner)
        {
            m_runner = runner;
        }

        /// <summary>
        /// Returns false when iPreRun refused the job or the user cancelled it.
        /// </summary>
        public bool run()
        {
            try
            {
                if (!iPreRun())
                {
                    return false;
                }
                if (m_statusGenerator == null)
                {
                    iRun(null);
                }
                else
                {
                    iRunWithProgress();
                }
                iPostRun();
                return !isReallyCancelled;
            }
            finally
            {
                iDone();
            }
        }

        protected bool isReallyCancelled
        {
            get { return m_bCancelled; }
        }

        protected virtual bool iPreRun() { return true; }
        protected abstract void iRun(theStepObserver observer);
        protected virtual void iPostRun() { }
        protected virtual void iDone() { }

        // Kept out of run, so that API runs never compile a WPF type.
        private void iRunWithProgress()
        {
            m_progressDialog = new CreateModelsProgressDialog();
            m_progressDialog.Owner = m_runner.owner;
            m_progressDialog.cancelButton.Content = m_runner.getString("createModelsDialog_Cancel");
            m_progressDialog.cancelButton.Click += delegate { m_bCancelled = true; };
            m_progressDialog.Show();
            try
            {
                iRun(new theStepObserver(iObserve));
            }
            finally
            {
                m_progressDialog.Close();
                m_progressDialog = null;
            }
        }

        private bool iObserve(long step)
        {
            m_progressDialog.statusLabel.Text = m_statusGenerator(step);
            // The job runs on the UI thread: let the dialog paint and take a Cancel click.
            m_progressDialog.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
            return !m_bCancelled;
        }

        protected CRecursiveRunner m_runner;
        protected theStatusGenerator m_statusGenerator;
        private bool m_bCancelled;
        private CreateModelsProgressDialog m_progressDialog;
    }
}
