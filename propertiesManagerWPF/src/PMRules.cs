/*
 * Models a Rules node in the sheet's XML tree whose children are filters and rule sets, with a
 * join mode that is mirrored into the element's "join" attribute. Nodes come either from parsed
 * XML through the public constructor or fresh through AddNewRules, which builds and attaches a new
 * element. The static helpers count filters, copy them into another node with new PMGetValue
 * children, and detect duplicates. convertVersion combines these helpers to turn a 1.00 flat
 * filter list into 2.00 rule sets and then deletes the original filters.
 */
using System;
using System.Collections.Specialized;
using System.Xml;

namespace propertiesManagerWPF
{
    #region PMRules

    public class PMRules : PMLogicalNode
    {
        private PMJoin m_join;

        public OrderedDictionary rulesSetDictionary
        {
            get { return placementChildList; }
        }

        /// <summary>
        /// Null when there are no children; because of the as cast it is also null when the last
        /// child is not a PMRulesSet, such as a trailing filter.
        /// </summary>
        public PMRulesSet theLastRulesSet
        {
            get
            {
                if (rulesSetDictionary.Count == 0)
                    return null;
                return rulesSetDictionary[rulesSetDictionary.Count - 1]as PMRulesSet;
            }
        }
        #region constructors
        /// <summary>
        /// xmlElement is assigned before join because the join setter writes the attribute back to
        /// it, normalizing a missing or unknown value to "none".
        /// </summary>
        public PMRules(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            m_id = sheet.GetNextLocalId();
            join = element.GetAttribute("join");
        }

        /// <summary>
        /// Creates a new Rules element in the document owned by the sheet's parent PMDocument and
        /// appends it under parentNode's element; the local id comes from the sheet, and join
        /// starts as "none".
        /// </summary>
        protected PMRules(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("Rules");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            join = "none";
            placementParent = parentNode;
        }

        /// <summary>
        /// Same as the three-argument overload with a placement index of -1.
        /// </summary>
        public static PMRules AddNewRules(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewRules(inputSheet, parentNode, -1);
        }

        public static PMRules AddNewRules(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMRules newElementNode = new PMRules(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(newElementNode, inputSheet, parentNode, placementIndex);
            return newElementNode;
        }
        #endregion constructors
        #region actual properties
        /// <summary>
        /// Only "intersect" and "union" are kept; any other input, including null or empty, is
        /// stored and written as "none", so the getter returns one of the three strings.
        /// </summary>
        public string join
        {
            get
            {
                switch (m_join)
                {
                    case PMJoin.intersect:
                        return "intersect";
                    case PMJoin.union:
                        return "union";
                    default:
                        return "none";
                }
            }
            set
            {
                switch (value)
                {
                    case "intersect":
                        xmlElement.SetAttribute("join", value);
                        m_join = PMJoin.intersect;
                        break;
                    case "union":
                        xmlElement.SetAttribute("join", value);
                        m_join = PMJoin.union;
                        break;
                    default:
                        xmlElement.SetAttribute("join", "none");
                        m_join = PMJoin.none;
                        break;
                }
            }
        }
        #endregion actual properties
        #region util methods
        /// <summary>
        /// Only the 1.00 to 2.00 conversion does anything. The first filterCount children are read
        /// by position. A rule set is closed after a filter that is not an id/min/max column, after
        /// an id/min/max filter that follows an id/min/max filter with the same controlId, and at
        /// the last filter. Each closed set gets this node's join and copies of the first j
        /// filters. Example: A (other), B (id, control X), C (id, control Y) gives a set with A at
        /// j=1, nothing at j=2, and a set with A, B, C at j=3.
        /// </summary>
        public void convertVersion(string preVersion, string postVersion)
        {
            if (preVersion.Equals("1.00") && postVersion.Equals("2.00"))
            {
                // get the number of filter elements
                int filterCount = PMRules.filterCount(placementChildList);
                bool prevFilterWasId = false;
                string previousControlId = "";
                bool prevWasDup = true;

                for (int j = 1; j <= filterCount; j++)
                {
                    PMFilter filterElement = placementChildList[j - 1] as PMFilter;
                    if (PMElementNode.isId_minOr_max(filterElement.column))
                    {
                        if (prevFilterWasId && previousControlId.Equals(filterElement.GetValue.controlId))
                            prevWasDup = true;
                        else
                            prevWasDup = false;
                        prevFilterWasId = true;
                        previousControlId = filterElement.GetValue.controlId;
                    }
                    else
                    {
                        prevFilterWasId = false;
                        prevWasDup = true;
                    }
                    // The last filter always closes a rule set, so a lone id/min/max filter at
                    // the end is not lost when the filters are removed below.
                    if (prevWasDup || j == filterCount)
                    {
                        //create Rules element
                        PMRulesSet theRuleSet = PMRulesSet.AddNewRulesSet(sheet, this);
                        theRuleSet.join = join;
                        copyFilters(this, theRuleSet, j, false, true, "");
                    } // if Max || Min
                } // for
                // Filters are removed from the end backwards so that removing one does not shift
                // the indexes still to be visited; the rule sets added above are kept.
                for (int j = placementChildList.Count - 1; j > -1; j--)
                  if (this.placementChildList[j] is PMFilter)
                    (this.placementChildList[j] as PMFilter).RemoveElementNode();
                } // if preVerstion
        }

        /// <summary>
        /// Counts only PMFilter entries, skipping rule sets and other nodes; an empty list gives 0.
        /// </summary>
        public static int filterCount(OrderedDictionary filterList)
        {
            int result = 0;
            for (int i = 0; i < filterList.Count; i++)
            {
                if (filterList[i] is PMFilter)
                    ++result;
            }
            return result;
        }

        /// <summary>
        /// Copies up to count filters from oldParent, in order, into newParent as new PMFilter
        /// nodes with table, column and operator, plus a new PMGetValue carrying column and
        /// controlId. Filters without a GetValue are ignored and not counted, while a filter
        /// skipped as a duplicate still uses up one of count. With lastIsParent, the last copied
        /// filter gets parentFilter "true". So does the second to last when it is an id/min/max
        /// filter whose controlId differs from the previously copied filter's non-empty controlId.
        /// </summary>
        public static void copyFilters(PMElementNode oldParent, PMElementNode newParent, int count,
            bool removeDuplicates, bool lastIsParent, string controlIdToSkip)
        {
            int theCount = count;
            string theControlId = "";
            for (int j = 0; j < oldParent.placementChildList.Count && theCount > 0; j++)
            {
                PMFilter localFilterElement = oldParent.placementChildList[j] as PMFilter;
                if ((localFilterElement != null) && (localFilterElement.GetValue != null))
                {
                    bool isADuplicate = false;
                    {
                        if (removeDuplicates)
                            isADuplicate = isDuplicateFilter(localFilterElement, newParent.placementChildList, controlIdToSkip);
                        if (!isADuplicate)
                        {
                            //duplicate the local Filter element but call it the Rules Filter element
                            PMFilter theRuleFilter = PMFilter.AddNewFilter(oldParent.sheet, newParent);
                            theRuleFilter.table = localFilterElement.table;
                            theRuleFilter.column = localFilterElement.column;
                            theRuleFilter.theOperator = localFilterElement.theOperator;
                            string thisControlId = localFilterElement.GetValue.controlId;
                            if (lastIsParent && ((theCount == 1) || ((theCount == 2) && !theControlId.Equals("") && !thisControlId.Equals(theControlId) && (PMElementNode.isId_minOr_max(localFilterElement.column)))))
                                theRuleFilter.parentFilter = "true";
                            else
                                theRuleFilter.parentFilter = "false";
                            // Remembered so the next filter can compare its controlId against this
                            // one.
                            theControlId = thisControlId;

                            PMGetValue theGetValue = PMGetValue.AddNewGetValue(oldParent.sheet, theRuleFilter);
                            theGetValue.column = localFilterElement.GetValue.column;
                            theGetValue.controlId = thisControlId;
                        }
                        --theCount;
                    }
                }
            }
        }

        /// <summary>
        /// A filter counts as a duplicate when its controlId equals controlIdToSkip, or when a
        /// PMFilter in elementList already has the same column, operator and controlId; table is
        /// not compared.
        /// </summary>
        public static bool isDuplicateFilter(PMFilter testFilter, OrderedDictionary elementList, string controlIdToSkip)
        {
            if (testFilter.GetValue.controlId.Equals(controlIdToSkip))
                return true;
            for (int j = 0; j < elementList.Count; j++)
                if (elementList[j] is PMFilter)
                {
                    PMFilter localFilterElement = elementList[j] as PMFilter;
                    if (localFilterElement.column.Equals(testFilter.column))
                        if (localFilterElement.theOperator.Equals(testFilter.theOperator))
                            if (localFilterElement.GetValue.controlId.Equals(testFilter.GetValue.controlId))
                                return true;
                }
            return false;
        }
        #endregion util methods

    }
    #endregion PMRules
}
