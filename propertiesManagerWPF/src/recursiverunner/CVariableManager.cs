using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Xml.XPath;
using propertiesManagerWPF;
using CmdInterface;
using System.Collections;
using System.Collections.Specialized;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Holds the driving variables, which the run steps through, and the driven part number and
    /// configuration, and passes one row per variant to the XML generator. initializeSingleRow
    /// builds value ranges to step through; initializeMultipleRow fills value lists from design
    /// table rows.
    /// </summary>
    class CVariableManager
    {
        public delegate bool theRecursiveSolveHandler(IVariable controlVar, List<IVariable> changedVars);
        theRecursiveSolveHandler m_recursiveSolveHandler;
        public delegate bool theSimpleSolveHandler(int step);
        theSimpleSolveHandler m_simpleSolveHandler;

        DesignTable m_designTable;
        CRecursiveXMLGenerator m_xmlGenerator;
        CmdInterface.IContentDT m_dtCoupler;
        List<CDTVariable> m_drivingVariableList = new List<CDTVariable>();
        List<CDTVariable> m_drivenVariableList = new List<CDTVariable>();
        /// <summary>
        /// Maps an id to its position in m_drivingVariableList; a repeated id keeps the later
        /// position.
        /// </summary>
        Dictionary<Int64, int> m_idMap = new Dictionary<Int64, int>();
        /// <summary>
        /// One above the largest id seen so far. Driven variables take their ids from here, so none
        /// can match an input id.
        /// </summary>
        Int64 m_nextID = -1;
        CCachedPartNumber m_cachedPartnumber = new CCachedPartNumber();

        public CVariableManager(CRecursiveXMLGenerator xmlGenerator,  DesignTable designTable)
        {
            m_designTable = designTable;
            m_xmlGenerator = xmlGenerator;
        }

        /// <summary>
        /// Driving variables must be set up first, because the driven ones take ids from m_nextID,
        /// which that step raises. Any exception on the way is reported as false.
        /// </summary>
        public bool initializeSingleRow(List<IVariable> drivingVariables)
        {
            try
            {
                if (!iInitializeSingleRowDrivingVariables(drivingVariables))
                {
                    return false;
                }

                if (!iInitializeSingleRowDrivenVariables(m_designTable))
                {
                    return false;
                }

                m_xmlGenerator.initialize(m_drivenVariableList, m_drivingVariableList);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Records every combination of the driving variables' values as a row. The starting values
        /// are recorded first, but only when at least one driving variable has a current value. If
        /// no variable can advance, that first row is the only one.
        /// </summary>
        public void recursiveSolve(theRecursiveSolveHandler handler, CmdInterface.IContentDT dtCoupler)
        {
            m_dtCoupler = dtCoupler;

            m_recursiveSolveHandler = handler;
            bool bFirstSolve = false;
            foreach (CDTVariable vr in m_drivingVariableList)
            {
                if (vr.current != null)
                {
                    bFirstSolve = true;
                    break;
                }
            }
            if (bFirstSolve)
            {
                iSnapShotCurrent();
            }
            // start looking for control variables
            int ctrlIdx = iFindNextControlIndex(m_drivingVariableList.Count - 1, -1);
            // Controls are taken from the rightmost one down; -1 means no variable has a further
            // value.
            if (-1 != ctrlIdx)
            {
                iRecursiveSolve(ctrlIdx, -1);
            }
        }

        /// <summary>
        /// prevControlIndex is -1 only for a top-level call. When a top-level call is done, it
        /// moves on to the next control to its left, while a nested call just returns. An index
        /// past the end ends a branch. A false from the solve handler aborts the whole run.
        /// </summary>
        private bool iRecursiveSolve(int controlIndex, int prevControlIndex)
        {
            // do a check to see if the index is valid.
            if (controlIndex < 0 || controlIndex >= m_drivingVariableList.Count)
            {
                return true;
            }

            //
            // Check for new part partnumber cache
            //
            m_cachedPartnumber.check(controlIndex);

            // found the control var
            CDTVariable cVar = m_drivingVariableList[controlIndex];

            //
            // Set the value of the control
            //
            cVar.setToDesignTable(m_designTable);

            //
            // From here, try going to the next control index
            //
            if (!iRecursiveSolve(controlIndex + 1, controlIndex))
            {
                return false;
            }

            // Each further value of this control is solved, written and recorded as one row. The
            // controls to its right then run through their values again.
            while (cVar.goNext())
            {
                List<IVariable> chgVars = new List<IVariable>();

                // reset all controls to the right so we can take advantage of next() rolling
                for (int j = m_drivingVariableList.Count - 1; j > controlIndex; j--)
                {
                    m_drivingVariableList[j].reset();
                }

                // call the rule system
                if (!m_recursiveSolveHandler(cVar, chgVars))
                {
                    // Aborts the whole run; nothing is recorded for this value.
                    return false;
                }

                // update the design table with the changed variables. Most of the driven variables will be 'changed'
                // so it is just as efficient to work with them all.  Do this for every variable after the current one
                // in the control list.
                for (int j = m_drivingVariableList.Count - 1; j > controlIndex; j--)
                {
                    CDTVariable jVar = m_drivingVariableList[j];
                    // Reset again after the solve, so the row written pairs the new control value
                    // with the first value of every control to its right.
                    jVar.reset();
                    jVar.setToDesignTable(m_designTable);
                }

                // update the current control in the design table
                cVar.setToDesignTable(m_designTable);

                // snapshot the currents
                iSnapShotCurrent();

                // goto the controlIndex + 1
                if (!iRecursiveSolve(controlIndex + 1, controlIndex))
                {
                    return false;
                }
            }

            // if we need to go back in the recursion, we really have nothing else
            // to do, so return control.
            if (-1 != prevControlIndex)
            {
                // Nested call: the caller's loop carries on with its own next value.
                return true;
            }
            else
            {
                // we were called from the top, so search for the next control variable and
                // recurse.
                int ctrlIdx = iFindNextControlIndex(controlIndex - 1, -1);
                if (-1 == ctrlIdx)
                {
                    return true;
                }
                else
                {
                    // The control to the left now runs. For each of its values, everything to its
                    // right is reset and run again.
                    return iRecursiveSolve(ctrlIdx, -1);
                }
            }
        }

        /// <summary>
        /// Scans down from startIndex and returns the first, and so highest, index whose variable
        /// has a next value, or -1 if there is none. The scan stops at stopIndex or 0, whichever is
        /// higher, and a startIndex of -1 returns -1 at once. Example: start 3, and only index 1
        /// has a next value, gives 1.
        /// </summary>
        private int iFindNextControlIndex(int startIndex, int stopIndex)
        {
            int ctrlIndex = -1;
            for (int i = startIndex; -1 == ctrlIndex && stopIndex <= i && i >= 0; i--)
            {
                if (m_drivingVariableList[i].hasNext)
                {
                    ctrlIndex = i;
                }
            }

            return ctrlIndex;
        }

        /// <summary>
        /// Order matters. Driving variables come first, then driven, then values, because the value
        /// step needs both lists and the configuration variable found by the driven step.
        /// Exceptions are reported as false.
        /// </summary>
        public bool initializeMultipleRow(List<IVariable> drivingVariables)
        {
            try
            {
                // initialize the driving variables
                if (!iInitializeMultipleRowDrivingVariables(drivingVariables))
                {
                    return false;
                }

                //
                // driven variables are initialized from the driving variables since we
                // are going to reuse the values of the driving variables as the values of
                // the driven variables.
                if (!iInitializeMultipleRowDrivenVariables(drivingVariables, m_designTable))
                {
                    return false;
                }

                if (!iSetupMultipleRowValues(m_designTable))
                {
                    return false;
                }

                m_xmlGenerator.initialize(m_drivenVariableList, m_drivingVariableList);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public void simpleSolve(theSimpleSolveHandler handler)
        {
            m_simpleSolveHandler = handler;
            iSimpleSolve();

            return;
        }

        //
        // Private functions
        //

        private bool iInitializeSingleRowDrivingVariables(List<IVariable> drivingVariables)
        {
            
            // With no driving variable there is nothing to step through, so initialization fails.
            if(drivingVariables.Count == 0)
            {
                return false;
            }

            foreach (IVariable var in drivingVariables)
            {
                CDTVariable dtvar = new CDTVariable(var, var.id(), var.name(),var.dtname());
                dtvar.setValues(var.values());
                // Each starting value goes into the design table before any solve.
                dtvar.setToDesignTable(m_designTable);
                m_drivingVariableList.Add(dtvar);
                m_idMap[dtvar.id()] = m_drivingVariableList.Count - 1;
                if (m_nextID <= dtvar.id())
                {
                    m_nextID = dtvar.id() + 1;    // figure 1 out for our next id
                }
            }
            return true;
        }

        /// <summary>
        /// The part number variable is added only when the design table has a value for its
        /// keyword. The configuration is always added; its dtname is empty, which is how the
        /// multi-row input step recognises driven variables passed back.
        /// </summary>
        private bool iInitializeSingleRowDrivenVariables(DesignTable designTable)
        {
            // will always be at least one driven variable required.
            // that is the partnumber.
            string ptnumkywd = designTable.getKeyword(dtKeyWords_e.dt_partnumberKywd);
            string val = designTable.getDTValue(ptnumkywd);
            if (null != val)
            {
                string driven = ptnumkywd;
                // The variable name is the keyword without its first character, and dtname keeps
                // the full keyword. Remove throws on an empty keyword, which the caller reports as
                // false.
                driven = driven.Remove(0, 1);
                // found part number
                CDTVariable drivenVar = new CDTVariable(null, m_nextID++, driven, ptnumkywd);
                CDTValue drivenValues = new CDTValue();
                drivenValues.addValue("");
                drivenVar.setDTValues(drivenValues);
                drivenVar.type = CDTVariable.variableType_e.DVT_PARTNUMBER;
                drivenVar.isDriving = false;

                m_drivenVariableList.Add(drivenVar);
            }

            // always add config
            string configkywd = designTable.getKeyword(dtKeyWords_e.dt_configurationKywd);
            configkywd = configkywd.Remove(0, 1);
            CDTVariable configVar = new CDTVariable(null, m_nextID++, configkywd, "");
            CDTValue configValues = new CDTValue();
            configValues.addValue("");
            configVar.setDTValues(configValues);
            configVar.type = CDTVariable.variableType_e.DVT_CONFIGURATION;
            configVar.isDriving = false;

            m_drivenVariableList.Add(configVar);
            return true;
        }

        /// <summary>
        /// Inputs with id 999 or an empty dtname are driven variables from an earlier run. They are
        /// skipped but still raise m_nextID, so ids made later stay above them. Fails when no
        /// driving input is left.
        /// </summary>
        private bool iInitializeMultipleRowDrivingVariables(List<IVariable> drivingVariables)
        {
            if (drivingVariables.Count == 0)
            {
                return false;
            }

            foreach (IVariable var in drivingVariables)
            {
                //
                // Cover the case of if the input has previously been run, and we are getting some driven variables back
                // in the input.  This can be removed if we have stronger contract that the UI will only send in driving
                // variables.
                //
                if (var.id() == 999 || string.IsNullOrEmpty(var.dtname()))
                {
                    // partnumber is a driven variable
                    // configuration is a driven variabl
                    if (m_nextID <= var.id())
                    {
                        m_nextID = var.id() + 1;    // figure 1 out for our next id
                    }
                    continue;
                }
                CDTVariable dtvar = new CDTVariable(var, var.id(), var.name(), var.dtname());

                // since we are going to be reusing all of the values in multiple rows.
                // the values need to be set to null here.
                CDTValue drivingValues = new CDTValue();
                // Starts empty; iSetupMultipleRowValues appends one value per design table row.
                dtvar.setDTValues(drivingValues);

                m_drivingVariableList.Add(dtvar);
                m_idMap[dtvar.id()] = m_drivingVariableList.Count - 1;
                if (m_nextID <= dtvar.id())
                {
                    m_nextID = dtvar.id() + 1;    // figure 1 out for our next id
                }
            }
            return m_drivingVariableList.Count > 0 ? true : false;
        }

        /// <summary>
        /// The configuration is the first input with id 999, and it takes the configuration column
        /// name. Without one, configurationVariable stays null in iSetupMultipleRowValues and the
        /// first row throws, which initializeMultipleRow reports as false.
        /// </summary>
        private bool iInitializeMultipleRowDrivenVariables(List<IVariable> drivingVariables, DesignTable designTable)
        {
            //
            // Add the partnumber if that is in the variable list
            //
            string ptnumkywd = designTable.getKeyword(dtKeyWords_e.dt_partnumberKywd);
            string val = designTable.getDTValue(ptnumkywd);
            if (null != val)
            {
                string driven = ptnumkywd;
                driven = driven.Remove(0, 1);
                // found part number
                CDTVariable drivenVar = new CDTVariable(null, m_nextID++, driven, ptnumkywd);
                CDTValue drivenValues = new CDTValue();
                drivenVar.setDTValues(drivenValues);
                drivenVar.type = CDTVariable.variableType_e.DVT_PARTNUMBER;
                drivenVar.isDriving = false;

                m_drivenVariableList.Add(drivenVar);
            }

            // search the list for the config.  The config is given an extra special id so we can
            // find it in the set of driven variables
            foreach (IVariable var in drivingVariables)
            {
                if (var.id() == 999)
                {
                    CDTVariable drivenVar = new CDTVariable(var, var.id(), CRecursiveXMLProcessor.configurationColumnName, var.dtname());
                    CDTValue drivenValues = new CDTValue();
                    drivenVar.isDriving = false;
                    drivenVar.type = CDTVariable.variableType_e.DVT_CONFIGURATION;
                    drivenVar.setDTValues(drivenValues);

                    m_drivenVariableList.Add(drivenVar);
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills each variable's value list from design table rows, matched by dtname. Each row key
        /// goes to the configuration variable, and columns that match no variable are ignored.
        /// Driven variables enter the map after driving ones, so on a shared dtname the driven one
        /// gets the values.
        /// </summary>
        private bool iSetupMultipleRowValues(DesignTable designTable)
        {
            //
            // Create a list of the variables to map from the design table navigation results to the values
            //
            Dictionary<string, CDTVariable> variableDtNameMap = new Dictionary<string, CDTVariable>();
            CDTVariable configurationVariable = null;

            foreach (CDTVariable vr in m_drivingVariableList)
            {
                variableDtNameMap[vr.dtname()] = vr;
            }

            // do a special check here for configuration variable
            foreach (CDTVariable vr in m_drivenVariableList)
            {
                if (vr.id() != 999)
                {
                    variableDtNameMap[vr.dtname()] = vr;
                }
                else
                {
                    configurationVariable = vr;
                }
            }

            // use the items we just buit up
            foreach (DictionaryEntry designEntry in designTable.Table)
            {
                OrderedDictionary rowTable = designEntry.Value as System.Collections.Specialized.OrderedDictionary;
                string configString = designEntry.Key.ToString();

                // do the special case for the configuration
                configurationVariable.addValue(configString);

                foreach (DictionaryEntry rowEntry in rowTable)
                {
                    string test = rowEntry.Key.ToString();

                    if (variableDtNameMap.ContainsKey(rowEntry.Key.ToString()))
                    {
                        variableDtNameMap[rowEntry.Key.ToString()].addValue(rowEntry.Value.ToString());
                    }
                }
            }

            if (variableDtNameMap.Count == 0)
            {
                return false;
            }

            // to make sure that arrays are all the same count
            int count = variableDtNameMap[m_drivingVariableList[0].dtname()].valueCount;
            // Every mapped variable needs one value per row. For example, a column missing from
            // one of three rows leaves 2 values against 3 and fails. The configuration variable is
            // outside the map and is not checked.
            foreach (CDTVariable vr in variableDtNameMap.Values)
            {
                if (vr.valueCount != count)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Steps all variables together, one row per step, with step starting at 1. The row is
        /// recorded before the handler runs. &amp;= does not short-circuit, so every variable
        /// advances on each step even after one has run out; the loop ends once any of them can't
        /// advance. A false from the handler stops the loop before anything advances.
        /// </summary>
        private void iSimpleSolve()
        {
            int step = 0;
            bool set;

            do
            {
                set = true;
                step++;

                iSnapShotCurrent();

                if (!m_simpleSolveHandler(step))
                {
                    return;
                }

                foreach (CDTVariable vr in m_drivingVariableList)
                {
                    set &= vr.goNext();
                }

                foreach (CDTVariable vr in m_drivenVariableList)
                {
                    set &= vr.goNext();
                }
            } while (set);
        }



        private void iSnapShotCurrent()
        {
            m_xmlGenerator.addRow(m_drivenVariableList, m_drivingVariableList);
            return;
        }

        private void iCachePartNumber()
        {
            if(null != m_dtCoupler)
            {
                if (m_drivenVariableList.Count > 0 && m_cachedPartnumber.needCache)
                {
                    // Make sure changes are written
                    m_dtCoupler.writeRow(m_designTable.defaultValueMap, -1, true, false);

                    // read back the defualt values
                    m_designTable.loadDefaultValues(m_dtCoupler.getDefaultValues());

                    // reload to get partnumber
                    foreach (CDTVariable vr in m_drivenVariableList)
                    {
                        vr.getFromDesignTable(m_designTable);
                        if (CDTVariable.variableType_e.DVT_PARTNUMBER == vr.type)
                        {
                            m_cachedPartnumber.partnumber = vr.current;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tracks the part number read for one control index, and check clears it when the index
    /// changes. needCache stays true until the same non-null part number is assigned twice in a row
    /// for that index.
    /// </summary>
    class CCachedPartNumber
    {
        string m_partnumber = null;
        bool m_cached = false;
        int m_index = -1;

        public CCachedPartNumber()
        {

        }

        public string partnumber
        {
            get
            {
                return m_partnumber;
            }

            set
            {
                // Assigning the stored value again marks it cached; a different value leaves the
                // flag as it was.
                if(value == m_partnumber)
                {
                    m_cached = true;
                }
                m_partnumber = value;
            }
        }
        
        public bool isCached
        {
            get
            {
                return m_cached;
            }

            set
            {
                m_cached = value;
            }
        }

        public void check(int index)
        {
            if(index != m_index)
            {
                m_partnumber = null;
                m_cached = false;
            }
            m_index = index;
        }

        public bool needCache
        {
            get
            {
                return (!m_cached || null == m_partnumber);
            }
        }
    }
}
