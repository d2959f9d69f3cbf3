/*
 * Runs a configuration test over the runner's XML document in one of two modes, fixed by the
 * constructor. The interactive constructor sets a status generator, so iPreRun asks the user for a
 * count and log path, iGetStatus supplies the progress text, and iPostRun shows the result window.
 * The API constructor takes the count and log path directly and leaves the generator null. In both
 * modes iRun drives the processor, then computes the success percentage and saves the log even
 * when testing throws.
 */
using System;
using System.IO;

namespace propertiesManagerWPF.recursiverunner
{
    class CConfigurationTester : CProgressMonitor
    {
        public CConfigurationTester(CRecursiveRunner runner)
            : base(runner)
        {
            m_processor = new CRecursiveXMLProcessor(runner);
            m_processor.setXmlDocument(runner.xmlDocument);
            m_statusGenerator = iGetStatus;
        }

        public CConfigurationTester(CRecursiveRunner runner, long maxCount, string logFile)
            : base(runner)
        {
            m_processor = new CRecursiveXMLProcessor(runner);
            m_processor.setXmlDocument(runner.xmlDocument);
            m_maxCount = maxCount;
            m_logFile = logFile;
            // m_statusGenerator stays null here, and that null is what marks API mode in iPreRun
            // and iPostRun.
            m_bAPI = true;
        }

        public int succeededPercentage
        {
            get
            {
                return m_succeededPercentage;
            }
        }

        public long processedCount
        {
            get
            {
                return m_processedCount;
            }
        }

        protected override bool iPreRun()
        {
            if (m_statusGenerator == null)
            {
                // API input is checked before the processor is touched: a positive count, an
                // existing log directory, a non-empty file name, and the processor's log extension
                // compared without regard to case.
                if (m_maxCount <= 0 || m_logFile == null)
                {
                    return false;
                }
                FileInfo fInfo = new FileInfo(m_logFile);
                if (fInfo.Directory == null || !fInfo.Directory.Exists)
                {
                    return false;
                }
                if (fInfo.Name == null || fInfo.Name.Length == 0)
                {
                    return false;
                }
                if (fInfo.Extension == null || !fInfo.Extension.Equals(CRecursiveXMLProcessor.logFileExtension, StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
                return m_processor.initialize();
            }

            if (m_processor.initialize())
            {
                long totalCount = m_processor.getCount(CRecursiveXMLDefinition.COUNT_ATTR_TOTAL);
                long processedCount = m_processor.getCount(CRecursiveXMLDefinition.COUNT_ATTR_TESTED);
                // Example: a total of 100 with 40 already tested offers 60 untested to the dialog.
                long unProcessedCount = totalCount - processedCount;
                return iAskCountAndLog(unProcessedCount);
            }
            return false;
        }

        // The dialogs stay in their own methods, so that API runs never compile a WPF type.
        private bool iAskCountAndLog(long unProcessedCount)
        {
            ConfigurationTesterDialog attrDialog = new ConfigurationTesterDialog(m_runner, unProcessedCount);
            // ShowDialog returns a nullable bool, so a cancelled or closed dialog gives false and
            // the run does not start.
            if (attrDialog.ShowDialog() == true)
            {
                m_maxCount = attrDialog.selectedCount.count;
                m_logFile = attrDialog.logPath;
                return true;
            }
            return false;
        }

        protected override void iRun(theStepObserver observer)
        {
            try
            {
                iCheckRowCase(m_bAPI);
                m_processor.testModels(observer, m_maxCount);
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                m_processedCount = m_processor.getProcessedCount();
                long failedCount = m_processor.getFailedCount();
                if (m_processedCount > 0)
                {
                    // Rounded to the nearest percent: 3 processed with 1 failed gives 100 × 2/3 +
                    // 0.5 = 67.17, truncated to 67. With nothing processed, the percentage keeps
                    // its earlier value.
                    double d = (double)(100.0 * ((double)(m_processedCount - failedCount) / (double)m_processedCount) + 0.5);
                    m_succeededPercentage = (int)d;
                }
                // The XML is saved back in API mode or when the runner has loaded XML; the log
                // file is written in every case.
                if (m_bAPI || m_runner.isXmlLoaded)
                {
                    m_processor.save(m_processor.getXmlDocument());
                }
                m_processor.saveLog(m_logFile);
                iDebugSaveXml();
            }
        }

        protected override void iPostRun()
        {
            if (m_statusGenerator != null)
            {
                iShowResult();
            }
        }

        private void iShowResult()
        {
            CConfigurationTestResult result = new CConfigurationTestResult(m_runner, m_processedCount, m_succeededPercentage, m_logFile);
            result.Owner = m_runner.owner;
            result.ShowDialog();
        }

        protected override void iDone()
        {
            // The coupler's changed flag is cleared after every run, and only interactive runs
            // return focus to the owner window.
            m_runner.dtCoupler.clearChangedFlag();
            if (!m_bAPI)
            {
                iActivateOwner();
            }
        }

        private void iActivateOwner()
        {
            if (m_runner.owner != null)
            {
                m_runner.owner.Activate();
            }
        }

        /// <summary>
        /// Fills the progress format with the current step and the chosen maximum, for example step
        /// 5 of 60.
        /// </summary>
        private string iGetStatus(long step)
        {
            string format = m_runner.getString(@"ConfigurationTestProgressFormat");
            string tmpString = string.Format(format, step, m_maxCount);
            return tmpString;
        }

        private void iCheckRowCase(bool bAPI)
        {
            // The mode is taken from the processor only in API mode and only when the design table
            // is not already multiple-case, so this never switches multiple-case off.
            if (m_bAPI && !m_runner.designTable.isMultipleCase)
            {
                m_runner.designTable.isMultipleCase = m_processor.isMultipleRowCase();
            }
        }

        private void iDebugSaveXml()
        {
        }

        private CRecursiveXMLProcessor m_processor;
        private long m_maxCount;
        private string m_logFile;
        private long m_processedCount;
        private int m_succeededPercentage;
        private bool m_bAPI;
    }

}
