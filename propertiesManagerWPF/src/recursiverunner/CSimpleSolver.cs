/*
 * Runs a solve through the variable manager's simple solve, with iSolve as the per-step callback.
 * Initialization succeeds only if the base setup succeeds and the manager accepts the driving
 * variables for multiple rows.
 */
using System.Collections.Generic;

using Event = CmdInterface.Event;

namespace propertiesManagerWPF.recursiverunner
{
    class CSimpleSolver : CPartNumberSolver
    {
        public CSimpleSolver(IRuleSolver solverCoupler, DesignTable designTable, List<IVariable> drivingVariableList)
        : base(solverCoupler, designTable, drivingVariableList)
        {
        }

        protected override
            void iRun()
        {
            m_variableManager.simpleSolve(new CVariableManager.theSimpleSolveHandler(iSolve));
        }

        protected override bool iInitialize()
        {
            if (!base.iInitialize())
            {
                return false;
            }

            if (!m_variableManager.initializeMultipleRow(m_drivingVariableList))
            {
                return false;
            }

            return true;
        }

        protected override void iReset()
        {
            base.iReset();
        }
    
        /// <summary>
        /// Passes the solve count to the observer, post-incremented so the first step reports 0,
        /// and returns the observer's answer; without an observer every step returns true and the
        /// count is not advanced.
        /// </summary>
        private bool iSolve(int step)
        {
		    if (m_observer != null) {
                if (!m_observer((long)m_solveCount++)) {
                    return false;
                }
            }

            return true;
        }
    }
}
