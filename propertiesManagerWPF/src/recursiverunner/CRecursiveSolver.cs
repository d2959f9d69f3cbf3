/*
 * Builds design-table rows from every combination of the driving variables. iInitialize sets up
 * the variable manager for a single row after the base checks pass. iRun hands iSolve to
 * recursiveSolve together with the design-table coupler. iSolve runs the rule solver for one
 * control variable, adds the variables it changed to the caller's list, and reports progress.
 */
using System.Collections.Generic;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Part-number solver for a single-row design table: every combination of the driving values
    /// becomes a row, with one rule solve for each value a control takes.
    /// </summary>
    class CRecursiveSolver : CPartNumberSolver
    {
        public CRecursiveSolver(IRuleSolver solverCoupler, DesignTable designTable, CmdInterface.IContentDT dtCoupler, List<IVariable> drivingVariableList)
        : base(solverCoupler, designTable, drivingVariableList)
        {
            m_dtCoupler = dtCoupler;
        }

        protected override void iRun()
        {
            m_variableManager.recursiveSolve(new CVariableManager.theRecursiveSolveHandler(iSolve), m_dtCoupler);
        }

        protected override bool iInitialize()
        {
            if (!base.iInitialize())
            {
                return false;
            }
            return m_variableManager.initializeSingleRow(m_drivingVariableList);
        }

        private bool iSolve(IVariable controlVar, List<IVariable> changedVars)
        {
            // A null result from the solver adds nothing to changedVars.
            List<IVariable> changed = m_solverCoupler.solve(controlVar);
            if (changed != null)
            {
                changedVars.AddRange(changed);
            }
            if (m_observer != null)
            {
                // The count is post-incremented, so the first solve reports 0. An observer that
                // returns false stops the recursion, but the count has already advanced.
                if (!m_observer((long)m_solveCount++))
                {
                    return false;
                }
            }
            return true;
        }

        private CmdInterface.IContentDT m_dtCoupler;
    }
}
