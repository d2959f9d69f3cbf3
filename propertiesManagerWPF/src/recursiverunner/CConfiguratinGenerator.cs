/*
 * Runs configuration generation as a progress-monitored job over a CRecursiveRunner. Pre-run
 * initializes the solver coupler and fetches the driving variables. The run then builds an XML
 * document with a simple solver when the design table is multiple-case, or a recursive solver
 * otherwise, and hands it to a CRecursiveXMLProcessor that initializes it and, for single-row
 * tables, generates part numbers. The runner's xmlDocument is the shared state: pre-run refuses to
 * start while one exists, each step checks it before going on, and post-run clears it after a
 * cancel.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace propertiesManagerWPF.recursiverunner
{
    class CConfiguratinGenerator : CProgressMonitor
    {
        public CConfiguratinGenerator(CRecursiveRunner runner, bool bAPI)
            : base(runner)
        {
            // The processor is created up front and kept until iDone sets it to null.
            m_processor = new CRecursiveXMLProcessor( runner );
            m_bAPI = bAPI;
            // Only non-API runs get a status generator for progress text. API runs instead check
            // the row case in iPreRun.
            if (!m_bAPI)
            {
                m_statusGenerator = new theStatusGenerator(iGetStatus);
            }
        }

        /// <summary>
        /// Returns false to refuse the run if a document already exists, the coupler fails to
        /// initialize, or no variable list comes back. In the last case the coupler is cleared
        /// first so it is not left initialized.
        /// </summary>
        protected override bool iPreRun() 
        {
            if (m_runner.xmlDocument != null)
                return false;
            if (!m_runner.solverCoupler.initialize())
                return false;

            m_drivingVariableList = m_runner.solverCoupler.getVariables();
            if (m_drivingVariableList == null)
            {
                m_runner.solverCoupler.clear();
                return false;
            }
            if ( m_bAPI )
            {
                iCheckRowCase();
            }
            return true; 
        }
        /// <summary>
        /// Clears the design-table coupler's changed flag and drops the processor.
        /// </summary>
        protected override void iDone() {
            m_runner.dtCoupler.clearChangedFlag();
            m_processor = null;
        }
        protected override void iPostRun()
        {
            m_runner.solverCoupler.clear();
            // A cancelled run discards whatever document was published, so the next pre-run, which
            // needs a null document, can start again.
            if (isReallyCancelled)
            {
                m_runner.setXmlDocument(null);
            }
        }
        protected override void iRun(theStepObserver observer)
        {
            try
            {   
                iGeneratePartNumbers( observer);
                iDebugShowLogFile();
                iDebugSaveForXML();
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        private void iDebugSaveForXML()
        {
        }

        /// <summary>
        /// The design table's multiple-case flag, which iCheckRowCase may have set, chooses the
        /// solver.
        /// </summary>
        private void iGeneratePartNumbers(theStepObserver observer)
        {         
            if( m_runner.designTable.isMultipleCase )
            {
                iSimpleGeneratePartNumbers(observer);
            }
            else
            {
                iRecursiveGeneratePartNumbers(observer);
            }

            if (m_runner.xmlDocument != null) // if we were able to do some basic rules
            {
                // If the processor holds no document, it is given the runner's one and
                // initialized. If that fails, both are cleared, which also skips the part-number
                // step below.
                if (m_processor.getXmlDocument() == null)
                {
                    m_processor.setXmlDocument(m_runner.xmlDocument);      // needed so we can setup variables and basic rules in each config
                    if (!m_processor.initialize())
                    {
                        m_processor.setXmlDocument(null);
                        m_runner.setXmlDocument(null);
                    }
                    else
                    { 
                        if( m_runner.designTable.isMultipleCase )
                            m_processor.setPartNumberGenerated(true);
                    }
                }
            }

            // A single-row table gets its driven cells (part numbers) from the model, starting from
            // the model's own values; a multiple-row table already holds them.
            if (m_runner.xmlDocument != null && !m_processor.isPartNumberGenerated)
            {
                // For a multiple-row table, only the flag is set and nothing is generated.
                if (!m_runner.designTable.isMultipleCase)
                {
                    m_runner.designTable.loadDefaultValues(m_runner.dtCoupler.getDefaultValues());
                    m_processor.generatePartNumbers(observer);
                }
                m_processor.setPartNumberGenerated(true);
            }
        }

        /// <summary>
        /// Only runs when no document exists yet. The solver result reaches the runner only if
        /// processor initialization succeeds.
        /// </summary>
        private void iRecursiveGeneratePartNumbers(theStepObserver observer)
        {
            if (m_runner.xmlDocument == null)
            {
                CRecursiveSolver recursive
                            = new CRecursiveSolver(m_runner.solverCoupler,
                                                    m_runner.designTable,
                                                    m_runner.dtCoupler,
                                                    m_drivingVariableList);
                XmlDocument doc = recursive.run(observer);
                if (doc != null)
                {
                    m_processor.setXmlDocument(doc);
                    if (m_processor.initialize())
                    {
                        m_runner.setXmlDocument(m_processor.getXmlDocument());
                    }               
                }
            }
        }
        /// <summary>
        /// Unlike the recursive path, the simple solver gets no design-table coupler. On an
        /// initialization failure the processor's document is cleared and the runner keeps a null
        /// document.
        /// </summary>
        private void iSimpleGeneratePartNumbers(theStepObserver observer)
        {
            if (m_runner.xmlDocument == null)
            {
                CSimpleSolver recursive
                            = new CSimpleSolver(m_runner.solverCoupler,
                                                    m_runner.designTable,
                                                    m_drivingVariableList);
                XmlDocument doc = recursive.run(observer);  
                if (doc != null)
                {
                    m_processor.setXmlDocument(doc);
                    if (m_processor.initialize())
                    {
                        m_runner.setXmlDocument(m_processor.getXmlDocument());
                    }
                    else
                    {
                        m_processor.setXmlDocument(null);
                    }
                }
            }
        }

        /// <summary>
        /// In API mode, if any driving variable has id 999, the design table is marked
        /// multiple-case, which routes generation to the simple solver.
        /// </summary>
        private void iCheckRowCase()
        {
            bool bFoundStar = false;
            foreach (IVariable var in m_drivingVariableList)
            {
                if (999 == var.id())
                {
                    bFoundStar = true;
                    break;
                }
            }
            if (bFoundStar)
            {
                m_runner.designTable.isMultipleCase = true;
            }
        }

        /// <summary>
        /// Substitutes the step count into the localized format string fetched by key from the
        /// runner.
        /// </summary>
        private string iGetStatus(long step)
        {
            return string.Format(m_runner.getString("ConfigurationGenerateProgressFormat"), step );
        }

        private void iDebugShowLogFile()
        {
        }

        /// <summary>
        /// Shared by iGeneratePartNumbers and the solver helpers, and nulled in iDone.
        /// </summary>
        private CRecursiveXMLProcessor m_processor;
        /// <summary>
        /// Filled in iPreRun and passed to whichever solver runs.
        /// </summary>
        private List<IVariable> m_drivingVariableList;
        private bool m_bAPI;
    }
}
