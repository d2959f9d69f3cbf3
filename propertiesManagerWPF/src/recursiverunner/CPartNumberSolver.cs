using System.Collections.Generic;
using System.Xml;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Base of the part-number solvers: the variable manager walks the driving variables and the
    /// XML generator records one row per variant. run returns the generated document, or null when
    /// the solver could not be initialized.
    /// </summary>
    abstract class CPartNumberSolver
    {
        protected CPartNumberSolver(IRuleSolver solverCoupler, DesignTable designTable, List<IVariable> drivingVariableList)
        {
            m_solverCoupler = solverCoupler;
            m_designTable = designTable;
            m_drivingVariableList = drivingVariableList;
            m_xmlGenerator = new CRecursiveXMLGenerator();
            m_variableManager = new CVariableManager(m_xmlGenerator, designTable);
        }

        /// <summary>
        /// A cancelled run still returns the rows made so far; iReset always runs.
        /// </summary>
        public XmlDocument run(CProgressMonitor.theStepObserver observer)
        {
            m_observer = observer;
            try
            {
                if (!iInitialize())
                {
                    return null;
                }
                iRun();
                m_xmlGenerator.done();
                return m_xmlGenerator.xmlDocument;
            }
            finally
            {
                iReset();
            }
        }

        protected virtual bool iInitialize()
        {
            return m_drivingVariableList != null;
        }

        protected abstract void iRun();

        /// <summary>
        /// Puts the host's variables back on their first value.
        /// </summary>
        protected virtual void iReset()
        {
            if (m_drivingVariableList == null)
            {
                return;
            }
            foreach (IVariable var in m_drivingVariableList)
            {
                var.reset();
            }
        }

        protected IRuleSolver m_solverCoupler;
        protected DesignTable m_designTable;
        protected List<IVariable> m_drivingVariableList;
        protected CRecursiveXMLGenerator m_xmlGenerator;
        protected CVariableManager m_variableManager;
        protected CProgressMonitor.theStepObserver m_observer;
        protected int m_solveCount;
    }
}
