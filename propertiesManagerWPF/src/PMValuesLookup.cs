/*
 * Describes where a control's list of values comes from: a table id, a sort string, child column
 * lookups that name the columns to read, and an optional rules child whose rule sets hold filters.
 * evaluate returns the values directly, either by applying the filters as rules.join directs or,
 * when no rule sets exist, by reading the column from every row of the table. The 3DCC methods
 * write the same setup out as expression text built from the Swx prefixes held in the string
 * fields, adding hidden rule_def elements for numeric ranges. SetCurrentDataParentList links the
 * controls named by rule sets as data parents of a visible child.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMValuesLookup : PMLogicalNode
    {
        private string m_table;
        private string m_sort;
        /// <summary>
        /// Counts only PMColumnLookup children; other children, such as the rules child, are
        /// ignored.
        /// </summary>
        public int columnLookupCount
        {
            get
            {
                int returnCount = 0;
                for (int lookupIndex = 0, loopTo = placementChildList.Count - 1; lookupIndex <= loopTo; lookupIndex++)
                {
                    if (placementChildList[lookupIndex] is PMColumnLookup)
                    {
                        returnCount += 1;
                    }
                }

                return returnCount;
            }
        }

        /// <summary>
        /// Each prefix already carries its opening parenthesis, so code that uses one appends only
        /// the arguments and the closing ")".
        /// </summary>
        private string filterString = "SwxFilter(";
        private string ruleValueString = "SwxRuleValue(";
        private string dataFieldValueString = "SwxCoreDataFieldValue(";
        private string rangeString = "SwxRange(";
        private string andString = "SwxAnd(";
        private string orString = "SwxOr(";

        private OrderedDictionary expDictionary = new OrderedDictionary(10);
        public PMValuesLookup(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            // A loaded lookup reads no id attribute; it receives a local id from the sheet each
            // time it is built.
            m_id = sheet.GetNextLocalId();
            // Assigned to the field directly, so the HasIdElement check in the table setter does
            // not apply when loading.
            m_table = element.GetAttribute("table");
            sort = element.GetAttribute("sort");
        }

        protected PMValuesLookup(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("ValuesLookup");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            // The default is kept only if the sheet has an element with that id; otherwise the
            // setter leaves the table unset.
            table = "0";
            sort = "";
            placementParent = parentNode;
        }

        public static PMValuesLookup AddNewValuesLookup(PMSheet inputSheet, PMElementNode parentNode)
        {
            // Unlike the other element factories, this passes the parent's current child count
            // rather than -1 as the placement index.
            return AddNewValuesLookup(inputSheet, parentNode, parentNode.placementChildList.Count);
        }

        public static PMValuesLookup AddNewValuesLookup(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            var addedValuesLookup = new PMValuesLookup(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(addedValuesLookup, inputSheet, parentNode, placementIndex);
            return addedValuesLookup;
        }


        public string table
        {
            get
            {
                return m_table;
            }

            set
            {
                // A value the sheet does not recognise as an element id is ignored without notice:
                // neither the field nor the attribute changes.
                if (sheet.HasIdElement(value))
                {
                    xmlElement.SetAttribute("table", value);
                    m_table = value;
                }
            }
        }

        public string get3DCCTableName()
        {
            // The design table is addressed as "Data" in 3DCC text; every other table id is used
            // as is.
            if (m_table == "DesignTable")
            {
                return "Data";
            }
            else
            {
                return m_table;
            }
        }

        public string get3DCCColumnName()
        {
            // Only the RowName column of the design table is renamed, to "configurationname";
            // other columns pass through unchanged.
            if (m_table == "DesignTable" && column == "RowName")
            {
                return "configurationname";
            }
            else
            {
                return column;
            }
        }

        public string get3DCCColumnName(string columnIn)
        {
            if (m_table == "DesignTable" && columnIn == "RowName")
            {
                return "configurationname";
            }
            else
            {
                return columnIn;
            }
        }
        public string column
        {
            get
            {
                var columnLookupChild = default(PMColumnLookup);

                // getChild is given a null of the wanted type to select a PMColumnLookup child. If
                // it finds none, the column reads as an empty string.
                columnLookupChild = this.getChild(columnLookupChild);
                if (columnLookupChild == null)
                {
                    return "";
                }
                else
                {
                    return columnLookupChild.name;
                }
            }

            set
            {
                var columnLookupChild = default(PMColumnLookup);
                if (columnLookupCount == 0)
                {
                    // Creates the first column lookup on demand, so the following getChild has a
                    // child to find and name.
                    columnLookupChild = PMColumnLookup.AddNewColumnLookup(sheet, this);

                }

                columnLookupChild = this.getChild(columnLookupChild);
                columnLookupChild.name = value;
            }
        }

        public string sort
        {
            get
            {
                return m_sort;
            }

            set
            {
                xmlElement.SetAttribute("sort", value);
                m_sort = value;
            }
        }

        public PMRules rules
        {
            get
            {
                var rulesChild = default(PMRules);

                return this.getChild(rulesChild);
            }
        }

        public bool HasColumn(string columnId)
        {
            foreach (PMElementNode childNode in placementChildList.Values)
            {
                // Matches names with case-sensitive string equality.
                if (childNode is PMColumnLookup && ((PMColumnLookup)childNode).name.Equals(columnId))
                {
                    return true;
                }
            }

            return false;
        }

        public void SetCurrentDataParentList(OrderedDictionary theDataParentList, PMVisibleElement theChild)
        {
            {
                // Does nothing when there is no rules child.
                var withBlock = rules;
                if (withBlock is not null)
                {
                    for (int indexRulesSet = 0, loopTo = withBlock.placementChildList.Count - 1; indexRulesSet <= loopTo; indexRulesSet++)
                    {
                        var nextRulesSet = withBlock.placementChildList[indexRulesSet] as PMRulesSet;
                        if (nextRulesSet is not null)
                        {
                            string nextId = nextRulesSet.getParentId();
                            if (nextId is not null && nextId != "")
                            {
                                // Ids that do not resolve to a visible element on the sheet are
                                // skipped.
                                var nextParent = sheet.GetIdElement(nextId) as PMVisibleElement;
                                if (nextParent is not null)
                                {
                                    // OrderedDictionary.Add throws when the key is already
                                    // present. The list passed in must therefore not already hold
                                    // any parent id named by these rule sets, and no two rule sets
                                    // may name the same parent.
                                    theDataParentList.Add(nextId, nextParent);
                                    theChild.updateDataChildren(null, nextParent);
                                }
                            }
                        }
                    }
                }
            }
        }

        public System.Collections.Generic.List<string> getAllChoices()
        {
            var choices = new System.Collections.Generic.List<string>();
            if (table is not null)
            {
                // Reads the column from every row of the table without applying any rules.
                var table = this.sheet.GetIdElement(this.table) as PMTable;
                foreach (PMRow row in table.rows.Values)
                {
                    var columnCell = row.getCell(column);
                    choices.Add(columnCell.theValue);
                }
            }
            return choices;
        }

        public System.Collections.Generic.List<string> evaluate()
        {
            System.Collections.Generic.List<string> returnValue = null;
            returnValue = evaluate(column);
            // When the column yields nothing, its name is looked up in the string convertor's map.
            // If a mapping exists, evaluation is repeated with the mapped column.
            if (returnValue.Count == 0)
            {
                string valuesInMapColumn = "";
                if (stringConvertor.tryGetValueInMap(column, ref valuesInMapColumn))
                {
                    returnValue = evaluate(valuesInMapColumn);
                }
            }
            return returnValue;
        }
        public System.Collections.Generic.List<string> evaluate(string useColumn)
        {
            var choices = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> tempresults = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<PMRow> rowresults = null;
            if (rules is not null)
            {
                foreach (PMRulesSet nextRulesSet in rules.rulesSetDictionary.Values)
                {
                    if (nextRulesSet is not null)
                    {
                        {
                            var withBlock = nextRulesSet;
                            if (withBlock.theParentFilterList.Count > 0)
                            {
                                foreach (PMFilter nextFilter in withBlock.theParentFilterList)
                                {
                                    {
                                        var withBlock1 = rules;
                                        // For "intersect", each filter receives the row list
                                        // returned by the previous one, starting from null. For
                                        // "union", each filter's values are appended. For any
                                        // other join, each filter replaces the earlier result, so
                                        // the last filter evaluated wins.
                                        switch (withBlock1.join)
                                        {
                                            case "intersect":
                                                {
                                                    rowresults = nextFilter.evaluateRows(useColumn, rowresults);
                                                    break;
                                                }

                                            case "union":
                                                {
                                                    tempresults.AddRange(nextFilter.evaluate(useColumn));
                                                    break;
                                                }

                                            default:
                                                {
                                                    tempresults = nextFilter.evaluate(useColumn);
                                                    break;
                                                }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No filters to choose. Leave the choices empty.
                            }
                        }
                    }
                }
            }

            // Results are chosen in this order: values from union or other non-intersect joins,
            // then the cells of rows returned by intersect, then the whole column of the table,
            // but only when there are no rule sets at all. If rule sets exist but their filters
            // return nothing, the list stays empty.
            if (tempresults.Count > 0)
            {
                choices = tempresults;
            }
            else if (rowresults is not null && rowresults.Count > 0)
            {
                foreach (var nextRow in rowresults)
                {
                    choices.Add(nextRow.getCell(useColumn).theValue);
                }
            }
            else if (table is not null)
            {
                if (rules is null || rules.rulesSetDictionary.Count <= 0)
                {
                    var table = this.sheet.GetIdElement(this.table) as PMTable;
                    foreach (PMRow row in table.rows.Values)
                    {
                        var columnCell = row.getCell(useColumn);
                        // Rows whose getCell returns null for this column are skipped rather than
                        // adding an entry.
                        if (columnCell is not null)
                        {
                            choices.Add(columnCell.theValue);
                        }
                    }
                }
                else
                {
                    //  We had conditions that were not met. Don't add any
                    // choices.
                }
            }

            return choices;
        }

        public System.Collections.Generic.List<OrderedDictionary> evaluateLookupAllColumns()
        {
            // Produces one single-entry dictionary per cell, not one per row. For example, 2 rows
            // of 3 columns give 6 dictionaries, each mapping one column name to its value.
            var mappedChoices = new System.Collections.Generic.List<OrderedDictionary>();
            var table = this.sheet.GetIdElement(this.table) as PMTable;
            foreach (PMRow row in table.rows.Values)
            {
                foreach (PMColumn column in row.columns.Values)
                {
                    var columnMap = new OrderedDictionary();
                    columnMap.Add(column.name, column.theValue);
                    mappedChoices.Add(columnMap);
                }
            }
            return mappedChoices;

        }

        public XmlElement generateHiddenControl(XmlDocument document)
        {
            // Asks the sheet for the next 3DCC id and builds the hidden control with it.
            return generateHiddenControl(document, sheet.getNext3DCCId());
        }

        public XmlElement generateHiddenControl(XmlDocument document, string ccId)
        {
            // Builds a detached rule_def holding the id, a display name formed from the id, a
            // Hidden control, the table id as core data, and empty rule and display_data children
            // for callers to fill. The caller must append it.
            var ruleDef = document.CreateElement("rule_def");
            ruleDef.SetAttribute("id", ccId);
            var display_name = document.CreateElement("display_name");
            display_name.InnerText = "DummyDisplayName" + ccId;
            ruleDef.AppendChild((XmlNode)display_name);
            var control = document.CreateElement("control");
            control.InnerText = "Hidden";
            ruleDef.AppendChild((XmlNode)control);
            var core_data_id = document.CreateElement("core_data_id");
            core_data_id.InnerText = table;
            ruleDef.AppendChild((XmlNode)core_data_id);
            var ruleElement = document.CreateElement("rule");
            var displayElement = document.CreateElement("display_data");
            ruleDef.AppendChild((XmlNode)ruleElement);
            ruleDef.AppendChild((XmlNode)displayElement);
            return ruleDef;
        }

        public void resolveNumeric3DCC(XmlElement displayElement, XmlDocument document, XmlElement parentElement, List<string> hiddenIds)
        {
            {
                // Needs at least three ids in hiddenIds, for min, max and increment in that order.
                // The three hidden controls are appended to parentElement even when no rule text
                // is produced.
                var ruleDef = generateHiddenControl(document, hiddenIds[0]);
                parentElement.AppendChild((XmlNode)ruleDef);
                var display_data = ruleDef.GetElementsByTagName("display_data")[0];
                var ruleElement = ruleDef.GetElementsByTagName("rule")[0];


                var ruleDefMax = generateHiddenControl(document, hiddenIds[1]);
                parentElement.AppendChild((XmlNode)ruleDefMax);
                var display_datamax = ruleDefMax.GetElementsByTagName("display_data")[0];
                var ruleElementMax = ruleDefMax.GetElementsByTagName("rule")[0];

                var ruleDefInc = generateHiddenControl(document, hiddenIds[2]);
                parentElement.AppendChild((XmlNode)ruleDefInc);
                var display_dataInc = ruleDefInc.GetElementsByTagName("display_data")[0];
                var ruleElementInc = ruleDefInc.GetElementsByTagName("rule")[0];

                var rules = this.rules;

                if (rules is not null)
                {
                    if (rules.rulesSetDictionary.Count > 0)
                    {
                        // All three hidden controls share the same rule text, built from every
                        // filter of every rule set.
                        string ruleText = iGenerate3DCCRuleText(get3DCCTableName(), rules);

                        ruleElement.InnerText = ruleText;
                        ruleElementMax.InnerText = ruleText;
                        ruleElementInc.InnerText = ruleText;

                        // A bound that has no lookup mapped to it stays a single space in the
                        // generated text. If several lookups share a map, the last one wins.
                        string minControl = " ";
                        string maxControl = " ";
                        string incControl = " ";
                        for (int index = 0, loopTo = placementChildList.Count - 1; index <= loopTo; index++)
                        {
                            if (placementChildList[index] is PMColumnLookup)
                            {
                                var nextColumnLookup = (PMColumnLookup)placementChildList[index];
                                switch (nextColumnLookup.map)
                                {
                                    case "min":
                                        {
                                            minControl = nextColumnLookup.name;
                                            break;
                                        }

                                    case "max":
                                        {
                                            maxControl = nextColumnLookup.name;
                                            break;
                                        }

                                    case "inc":
                                        {
                                            incControl = nextColumnLookup.name;
                                            break;
                                        }
                                }
                            }
                        }

                        display_data.InnerText = dataFieldValueString + '"' + get3DCCTableName() + "\",\"" + minControl + "\")";
                        display_datamax.InnerText = dataFieldValueString + '"' + get3DCCTableName() + "\",\"" + maxControl + "\")";
                        display_dataInc.InnerText = dataFieldValueString + '"' + get3DCCTableName() + "\",\"" + incControl + "\")";

                        // With hidden ids a, b and c this gives SwxRange(SwxRuleValue(a),
                        // SwxRuleValue(b), SwxRuleValue(c)), referring to the three hidden
                        // controls in min, max, increment order.
                        string rangeText = rangeString + ruleValueString + ruleDef.Attributes["id"].Value.ToString() + ")" +
                                    ", " + ruleValueString + ruleDefMax.Attributes["id"].Value.ToString() + ")" +
                                    ", " + ruleValueString + ruleDefInc.Attributes["id"].Value.ToString() + "))";
                        displayElement.InnerText = rangeText;
                    }
                    else
                    {
                        //  We had conditions that were not met. Don't
                        // send anything to the editor.
                    }
                }
            }
        }

        private string iGenerate3DCCRuleText(string table, PMRules valuerules)
        {
            string returnVal = "";
            string andOr = ", ";
            string endAndOr = ") ";

            // Filters are always combined with SwxAnd here, whatever rules.join holds, nesting to
            // the left: F1, then SwxAnd(F1, F2) , then SwxAnd(SwxAnd(F1, F2) , F3) .
            for (int indexRulesSet = 0, loopTo = valuerules.rulesSetDictionary.Count - 1; indexRulesSet <= loopTo; indexRulesSet++)
            {
                var nextRulesSet = (PMRulesSet)valuerules.rulesSetDictionary[indexRulesSet];
                for (int indexFilter = 0, loopTo1 = nextRulesSet.theParentFilterList.Count - 1; indexFilter <= loopTo1; indexFilter++)
                {
                    var nextFilter = nextRulesSet.theParentFilterList[indexFilter];
                    if (indexRulesSet == 0 && indexFilter == 0)
                    {
                        // The first filter of the first rule set starts the text unwrapped.
                        returnVal = iGenerate3DCCFilterRuleText(table, nextFilter);
                    }
                    else
                    {
                        returnVal = andString + returnVal + andOr + iGenerate3DCCFilterRuleText(table, nextFilter) + endAndOr;
                    }
                }
            }

            return returnVal;
        }

        private string iGenerate3DCCFilterRuleText(string table, PMFilter filter)
        {
            var getVal = filter.GetValue;
            // For table T, column C and operator op this yields
            // SwxFilter("T","C","op",SwxRuleValue(X)), where X is the 3DCC id of the control that
            // the filter's value comes from.
            string returnVal = filterString + '"' + table + "\",\"" + filter.get3DCCColumnName() + "\",\"" + filter.the3DCCOperator + "\",";
            returnVal = returnVal + ruleValueString + sheet.getId3DCC(getVal.controlId) + "))";
            return returnVal;
        }

        public void resolveNumericException3DCC(XmlElement ruleElement)
        {
        }

        public void parseExpText(string expText, OrderedDictionary results)
        {

        }

        public void resolveComboRules3DCC(XmlElement ruleElement)
        {
            string ruleText = "";
            string andOr = "";
            if (rules is not null)
            {
                {
                    var rules = this.rules;
                    // "intersect" combines with SwxAnd and "union" with SwxOr; any other join
                    // leaves the combiner empty.
                    switch (rules.join)
                    {
                        case "intersect":
                            {
                                andOr = andString;
                                break;
                            }

                        case "union":
                            {
                                andOr = orString;
                                break;
                            }
                    }
                }

                int filterCount = 0;
                for (int indexSet = 0, loopTo = rules.rulesSetDictionary.Count - 1; indexSet <= loopTo; indexSet++)
                {
                    var filterSet = (PMRulesSet)rules.rulesSetDictionary[indexSet];
                    foreach (var filter in filterSet.theParentFilterList)
                    {
                        filterCount += 1;
                        if (filterCount == 1)
                        {
                            ruleText = filter.resolveCombo3DCC();
                            // With join "none" only the first filter is used. Later rule sets
                            // are skipped as well.
                            if (this.rules.join == "none")
                            {
                                indexSet = loopTo;
                                break;
                            }
                        }
                        else
                        {
                            // Each later filter is placed in front of the text built so far. With
                            // union and filters A, B, C the result is SwxOr(C, SwxOr(B, A)).
                            ruleText = andOr + filter.resolveCombo3DCC() + ", " + ruleText + ")";
                        }
                    }
                }

                // Written even when no filter exists, which leaves the rule element empty.
                ruleElement.InnerText = ruleText;
            }
        }

    }
}
