/*
 * Represents one filter condition over a sheet table: a table id, a column name, a comparison
 * operator and a PMGetValue child that supplies the value to compare. evaluate returns the return
 * column's text for matching rows of the whole table. evaluateRows returns the matching rows
 * themselves and can narrow a list from an earlier pass. Comparisons read as "value OPERATOR
 * cell", and getRowOperator can tighten GTE to GT for min columns. resolveCombo3DCC renders the
 * same condition as an SwxFilter expression string.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace propertiesManagerWPF
{
   public class PMFilter : PMLogicalNode
    {
        /// <summary>
        /// A loaded filter gets a sheet-local id from GetNextLocalId rather than from an id
        /// attribute. The remaining attributes pass through the normalizing setters.
        /// </summary>
        public PMFilter(XmlElement element, PMSheet inputSheet) : base()
        {            
            xmlElement = element;
            sheet = inputSheet;
            m_id = inputSheet.GetNextLocalId();

            table = element.GetAttribute("table");
            column = element.GetAttribute("column");
            theOperator = element.GetAttribute("operator");
            parentFilter = element.GetAttribute("parentFilter");
        }

        /// <summary>
        /// A new filter has an empty table and column, uses EQ and is not a parent filter. This
        /// constructor adds no PMGetValue child, although evaluate, evaluateRows and
        /// resolveCombo3DCC all read one.
        /// </summary>
        protected PMFilter(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("Filter");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            table = "";
            column = "";
            theOperator = "EQ";
            parentFilter = "false";
            placementParent = parentNode;
        }

        public static PMFilter AddNewFilter(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewFilter(inputSheet, parentNode, -1);
        }

        public static PMFilter AddNewFilter(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMFilter newFilter = new PMFilter(inputSheet, parentNode);
            AddNewElementNode(newFilter, inputSheet, parentNode, placementIndex);
            return newFilter;
        }

        public string table
        {
            get
            {               
                return m_table;             
            }
            set
            {                
                xmlElement.SetAttribute("table", value);
                m_table = value;                
            }
        }

        /// <summary>
        /// Table name used in the generated expression: the DesignTable id maps to "Data", and any
        /// other table passes through unchanged.
        /// </summary>
        public string get3DCCTableName()
        {
            if (m_table == "DesignTable")
                return "Data";
            return m_table;
        }

        /// <summary>
        /// Only RowName in DesignTable maps to "configurationname"; any other column keeps its
        /// name, even in that table.
        /// </summary>
        public string get3DCCColumnName()
        {
            if (m_table == "DesignTable" &&  column == "RowName")
                return "configurationname";
            return column;
        }


        public string column
        {
            get
            {                
                return m_column;               
            }
            set
            {
                xmlElement.SetAttribute("column", value);
                m_column = value;
            }
        }

        /// <summary>
        /// Looks up the PMGetValue child through getChild on every read, with no caching.
        /// </summary>
        public PMGetValue GetValue
        {
            get
            {
                PMGetValue notUsed = null;
                return getChild<PMGetValue>(notUsed);
            }
        }

        /// <summary>
        /// Control id of the PMGetValue child, or null when the filter has none.
        /// </summary>
        public string controlId
        {
            get
            {
                if (GetValue != null)
                    return GetValue.controlId;

                return null;
            }
        }

        /// <summary>
        /// Operator stored as a PMOperation. Unknown text, including a missing attribute, becomes
        /// EQ and is written back as "EQ".
        /// </summary>
        public string theOperator
        {
            get
            {
                switch (m_theOperator)
                {
                    case PMOperation.EX:
                        return "EX";
                    case PMOperation.GT:
                        return "GT";
                    case PMOperation.GTE:
                        return "GTE";
                    case PMOperation.IN:
                        return "IN";
                    case PMOperation.LT:
                        return "LT";
                    case PMOperation.LTE:
                        return "LTE";
                    case PMOperation.NE:
                        return "NE";
                    default:
                    case PMOperation.EQ:
                        return "EQ";
                }
            }
            set
            {    
                switch(value)
                {
                    case "EX":
                        xmlElement.SetAttribute("operator", value);
                        m_theOperator = PMOperation.EX;
                        break;
                    case "GT":
                        xmlElement.SetAttribute("operator", value);
                        m_theOperator = PMOperation.GT;
                        break;
                    case "GTE":
                        xmlElement.SetAttribute("operator", value);
                        m_theOperator = PMOperation.GTE;
                        break;
                    case "IN":
                        xmlElement.SetAttribute("operator", value);
                        m_theOperator = PMOperation.IN;
                        break;
                    case "LT":
                        xmlElement.SetAttribute("operator", value);
                        m_theOperator = PMOperation.LT;
                        break;
                    case "LTE":
                        xmlElement.SetAttribute("operator", value);
                        m_theOperator = PMOperation.LTE;
                        break;
                    case "NE":
                        xmlElement.SetAttribute("operator", value);
                        m_theOperator = PMOperation.NE;
                        break;
                    default:
                        xmlElement.SetAttribute("operator", "EQ");
                        m_theOperator = PMOperation.EQ;
                        break;
                }
            }
        }

        /// <summary>
        /// Picks the operator for one row, and only GTE on a column whose last '_' part is "min"
        /// can change. If the row's origMin cell differs from this cell, and the max cell is
        /// missing or also differs, the bound becomes strict (GT). Example: len_min "5",
        /// len_origMin "2", len_max "9" gives GT, so a value of 5 no longer passes. If len_origMin
        /// were "5", it stays GTE.
        /// </summary>
        private string getRowOperator(PMRow inputRow, PMColumn inputColumn, char[] separator)
        {
            string rowOperator = theOperator;
            if (rowOperator == "GTE")
            {
                string[] columnParts = column.Split(separator);
                if (columnParts[columnParts.Length - 1] == "min")
                {
                    // The check above guarantees the name ends in "min", so dropping its last
                    // three characters gives the stem: "len_min" yields "len_origMin" and
                    // "len_max".
                    string origMinName = column.Substring(0, column.Length - 3) + "origMin";
                    string maxName = column.Substring(0, column.Length - 3) + "max";
                    PMColumn origMinColumn = inputRow.getCell(origMinName);
                    PMColumn maxColumn = inputRow.getCell(maxName);
                    // Cell values compare as strings here, so "5" and "5.0" count as different.
                    if (origMinColumn != null && origMinColumn.theValue != inputColumn.theValue)
                    {
                        if (maxColumn == null || maxColumn.theValue != inputColumn.theValue)
                            rowOperator = "GT";
                    }
                }
            }
            return rowOperator;
        }

        /// <summary>
        /// A row's cell is a single value, so IN passes as EQ and EX as NE. Each matching row adds
        /// one entry, so repeated values appear more than once. Order follows the table's row
        /// dictionary. A null column name means the filtered column itself is returned.
        /// </summary>
        public List<string> evaluate(string returnColumnName) //returns the return column values of the rows that pass the filter
        {
            List<string> rowNames = new List<string>();

            if (returnColumnName == null)
                returnColumnName = column;

            // The table attribute holds an element id; if it does not resolve to a PMTable, the
            // result is an empty list.
            PMTable inputTable = sheet.GetIdElement(table) as PMTable;
            if (inputTable == null)
                return rowNames;

            // Passed to getRowOperator to split column names at underscores.
            char[] separator = new char[] { '_' };

            foreach (PMRow inputRow in inputTable.rows.Values)
            {
                PMColumn inputColumn = inputRow.getCell(column);
                PMColumn returnColumn = inputRow.getCell(returnColumnName);

                PMGetValue notUsed = null;
                // The compared value is evaluated again from the PMGetValue child for every row.
                string value = getChild<PMGetValue>(notUsed).evaluate();

                // Rows lacking either cell, or with a null value or null cell value, are skipped
                // rather than counted as mismatches.
                if (inputColumn != null && returnColumn != null && value != null && inputColumn.theValue != null)
                {
                    // Empty strings normally exclude the row. EQ on a design table lets them
                    // through, so an empty value there matches rows whose cell is also empty.
                    bool designTableEquality = theOperator == "EQ" && inputTable.isDesignTable();
                    if ((designTableEquality || value != "") && (designTableEquality || inputColumn.theValue != ""))
                    {
                        switch (getRowOperator(inputRow, inputColumn, separator))
                        {
                            case "EQ":
                            case "IN":
                                if (inputColumn.theValue.Equals(value))
                                    rowNames.Add(returnColumn.theValue);
                                break;
                            case "GTE":
                                // Ordered operators parse both sides with decimal.Parse, which
                                // throws FormatException on non-numeric text, and nothing here
                                // catches it. The supplied value is on the left, so GTE keeps
                                // cells less than or equal to it: value "10" keeps a cell of "8"
                                // but not "12".
                                if (decimal.Parse(value) >= decimal.Parse(inputColumn.theValue))
                                    rowNames.Add(returnColumn.theValue);
                                break;
                            case "LTE":
                                if (decimal.Parse(value) <= decimal.Parse(inputColumn.theValue))
                                    rowNames.Add(returnColumn.theValue);
                                break;
                            case "GT":
                                if (decimal.Parse(value) > decimal.Parse(inputColumn.theValue))
                                    rowNames.Add(returnColumn.theValue);
                                break;
                            case "LT":
                                if (decimal.Parse(value) < decimal.Parse(inputColumn.theValue))
                                    rowNames.Add(returnColumn.theValue);
                                break;
                            case "NE":
                            case "EX":
                                if (!inputColumn.theValue.Equals(value))
                                    rowNames.Add(returnColumn.theValue);
                                break;
                        }
                    }
                }
            }

            return rowNames;
        }

        /// <summary>
        /// Runs the same test as evaluate but returns rows, and it can filter a given list instead
        /// of the whole table. Filters can therefore be chained by feeding one result into the
        /// next. returnColumnName only has to exist in a row for that row to be kept.
        /// </summary>
        public List<PMRow> evaluateRows(string returnColumnName, List<PMRow> inputRows) //returns a list of the rows that pass the filter
        {
            List<PMRow> returnRows = new List<PMRow>();

            List<PMRow> rowsBeingFiltered = new List<PMRow>();

            if (returnColumnName == null)
                returnColumnName = column;

            PMTable inputTable = sheet.GetIdElement(table) as PMTable;
            if (inputTable == null)
                return returnRows;

            // Rows are copied into a new list, so the caller's list is not modified.
            if (inputRows == null)
            {
                foreach (PMRow inputRow in inputTable.rows.Values)
                {
                    rowsBeingFiltered.Add(inputRow);
                }
            }
            else
                rowsBeingFiltered.AddRange(inputRows);

            char[] separator = new char[] { '_' };

            foreach (PMRow inputRow in rowsBeingFiltered)
            {
                PMColumn inputColumn = inputRow.getCell(column);
                // When the row has no cell under the filter's column name, the map in
                // stringConvertor may supply an alternate name to try.
                if (inputColumn == null)
                {
                    string mappedColumn = "";
                    if (stringConvertor.tryGetValueInMap(column, ref mappedColumn))
                        inputColumn = inputRow.getCell(mappedColumn);
                }
                PMColumn returnColumn = inputRow.getCell(returnColumnName);

                PMGetValue notUsed = null;
                string value = getChild<PMGetValue>(notUsed).evaluate();

                if (inputColumn != null && returnColumn != null && value != null && inputColumn.theValue != null)
                {
                    bool designTableEquality = theOperator == "EQ" && inputTable.isDesignTable();
                    if ((designTableEquality || value != "") && (designTableEquality || inputColumn.theValue != ""))
                    {
                        switch (getRowOperator(inputRow, inputColumn, separator))
                        {
                            case "EQ":
                            case "IN":
                                if (inputColumn.theValue.Equals(value))
                                    returnRows.Add(returnColumn.placementParent as PMRow);
                                break;
                            case "GTE":
                                if (decimal.Parse(value) >= decimal.Parse(inputColumn.theValue))
                                    returnRows.Add(returnColumn.placementParent as PMRow);
                                break;
                            case "LTE":
                                if (decimal.Parse(value) <= decimal.Parse(inputColumn.theValue))
                                    returnRows.Add(returnColumn.placementParent as PMRow);
                                break;
                            case "GT":
                                if (decimal.Parse(value) > decimal.Parse(inputColumn.theValue))
                                    returnRows.Add(returnColumn.placementParent as PMRow);
                                break;
                            case "LT":
                                if (decimal.Parse(value) < decimal.Parse(inputColumn.theValue))
                                    returnRows.Add(returnColumn.placementParent as PMRow);
                                break;
                            case "NE":
                            case "EX":
                                if (!inputColumn.theValue.Equals(value))
                                    returnRows.Add(returnColumn.placementParent as PMRow);
                                break;
                        }
                    }
                }
            }

            return returnRows;
        }

        /// <summary>
        /// Renders the filter as text. For example, table "DesignTable", column "RowName", EQ and a
        /// GetValue with no column give SwxFilter("Data", "configurationname", "=",
        /// SwxRuleValue(…)), with getId3DCC's result inside. A GetValue column switches to
        /// SwxRuleFieldValue(id, "column"). The operator comes from the3DCCOperator, without
        /// getRowOperator's per-row GT adjustment.
        /// </summary>
        public string resolveCombo3DCC()
        {
            string parameter = "SwxFilter(\"" + get3DCCTableName() + "\", \"" + get3DCCColumnName() + "\", \"" + the3DCCOperator + "\", ";
            if (GetValue.column == null || GetValue.column == "")
            {
                parameter += "SwxRuleValue(" + getId3DCC(GetValue.controlId) + "))";
            }
            else
            {
                parameter += "SwxRuleFieldValue(" + getId3DCC(GetValue.controlId) + ", \"" + GetValue.column + "\"))";
            }

            return parameter;
        }

        /// <summary>
        /// Only "true" or "false" is kept; anything else, including a missing attribute, is stored
        /// and written as "false".
        /// </summary>
        public string parentFilter
        {
            get
            {                
                return m_parentFilter;               
            }
            set
            {
                m_parentFilter = value;
                if (!m_parentFilter.Equals("true") && !m_parentFilter.Equals("false"))
                    m_parentFilter = "false";
                xmlElement.SetAttribute("parentFilter", m_parentFilter);
            }
        }

        /// <summary>
        /// Symbols are mirrored relative to evaluate's test of value OP cell: GT, meaning value
        /// &gt; cell, is emitted as "&lt;". IN falls to the default and becomes "=", and EX shares
        /// "!=" with NE.
        /// </summary>
        public string the3DCCOperator
        {
            get
            {
                switch (m_theOperator)
                {
                    case PMOperation.GT:
                        return "<";
                    case PMOperation.GTE:
                        return "<=";
                    case PMOperation.LT:
                        return ">";
                    case PMOperation.LTE:
                        return ">=";
                    case PMOperation.NE:
                    case PMOperation.EX:
                        return "!=";
                    default:
                    case PMOperation.EQ:
                        return "=";
                }
            }
        }

        private string m_table;
        private string m_column;
        private PMOperation m_theOperator;
        private string m_parentFilter;
    }
}
