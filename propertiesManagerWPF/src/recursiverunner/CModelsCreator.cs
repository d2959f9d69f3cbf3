/*
 * Runs one model-creation pass as a CProgressMonitor. The constructor prepares a
 * CRecursiveXMLProcessor over the runner's XML document. iPreRun initializes it and collects the
 * range, paths and skip option from the user, and iRun saves the models while reporting each step.
 * iPostRun shows the counts, and iDone clears the design-table changed flag. The range, paths and
 * counts are fields shared by these stages, so iRun depends on iPreRun having returned true.
 */
namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Creates models: CreateModelsDialog asks for the configurations, the destination and the log
    /// file, CRecursiveXMLProcessor.saveModels saves one model folder per configuration, and
    /// CreateModelsResultDialog reports the outcome. Interactive only.
    /// </summary>
    class CModelsCreator : CProgressMonitor
    {
        public CModelsCreator(CRecursiveRunner runner)
            : base(runner)
        {
            m_processor = new CRecursiveXMLProcessor(runner);
            m_processor.setXmlDocument(runner.xmlDocument);
            m_statusGenerator = iGetStatus;
        }

        /// <summary>
        /// The dialog's range counts only when "all" is not chosen.
        /// </summary>
        protected override bool iPreRun()
        {
            if (!m_processor.initialize())
            {
                return false;
            }
            // The total can only be read after initialize succeeds, and it caps the range offered
            // by the dialog.
            long maxCount = m_processor.getCount(CRecursiveXMLDefinition.COUNT_ATTR_TOTAL);
            CreateModelsDialog dialog = new CreateModelsDialog(m_runner, maxCount);
            dialog.Owner = m_runner.owner;
            if (dialog.ShowDialog() != true)
            {
                return false;
            }
            // With "all" chosen, a total of 40 gives the range 1 to 40 whatever the dialog's own
            // fields hold.
            m_fromCount = dialog.processAllConfig ? 1 : dialog.fromCount;
            m_toCount = dialog.processAllConfig ? maxCount : dialog.toCount;
            m_skipFiles = dialog.skipSameNameFile;
            m_destPath = dialog.destPath;
            m_logFile = dialog.logPath;
            return true;
        }

        protected override void iRun(theStepObserver observer)
        {
            try
            {
                m_processor.saveModels(observer, m_fromCount, m_toCount, m_skipFiles, m_destPath);
            }
            finally
            {
                // This runs in finally, so the counts, the XML and the model log are still written
                // when saveModels throws.
                m_processedCount = m_processor.getProcessedCount();
                if (m_processedCount > 0)
                {
                    // The result is rounded to the nearest percent: 9 processed with 2 failed
                    // gives 100*7/9 = 77.8, plus 0.5 is 78.3, cast to 78. With nothing processed,
                    // the percentage keeps its earlier value.
                    m_succeededPercentage = (int)(100.0 * (m_processedCount - m_processor.getFailedCount()) / m_processedCount + 0.5);
                }
                if (m_runner.isXmlLoaded)
                {
                    m_processor.save(m_processor.getXmlDocument());
                }
                m_processor.saveModelLog(m_logFile);
            }
        }

        protected override void iPostRun()
        {
            CreateModelsResultDialog result = new CreateModelsResultDialog(m_runner, m_processedCount, m_succeededPercentage, m_logFile);
            result.Owner = m_runner.owner;
            result.ShowDialog();
        }

        protected override void iDone()
        {
            m_runner.dtCoupler.clearChangedFlag();
            if (m_runner.owner != null)
            {
                m_runner.owner.Activate();
            }
        }

        private string iGetStatus(long step)
        {
            // The range is inclusive, so from 3 to 7 reports steps out of 5.
            return string.Format(m_runner.getString("createModelsProgressFormat"), step, m_toCount - m_fromCount + 1);
        }

        private CRecursiveXMLProcessor m_processor;
        private long m_fromCount;
        private long m_toCount;
        private bool m_skipFiles;
        private string m_destPath;
        private string m_logFile;
        private long m_processedCount;
        private int m_succeededPercentage;
    }
}
