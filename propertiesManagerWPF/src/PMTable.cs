/*
 * Holds a sheet's tabular data as PMRow children of a PMTable, each row made of named PMColumn
 * cells, and keeps the backing XML in step as rows and cells are added, moved and removed. Rows
 * are compared through PMRow.equalRows, then grouped, de-duplicated and derived from one another.
 * A data-behind table merges per-parent tables, and local tables are cut from it by the ids of a
 * visible element's data parents. convertTable upgrades a table from format 1.00 to 2.00 by
 * filling in original-range cells and building the data-behind copy. PMTables is the container
 * node that records the readFromDesignTable flag and emits its output element.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMTable : PMDataNode
    {

        /// <summary>
        /// This is the same OrderedDictionary as placementChildList, so rows are reachable by
        /// position and by row id, which is the key used when rows are moved.
        /// </summary>
        public OrderedDictionary rows
        {
            get
            {
                return this.placementChildList;
            }
        }

        /// <summary>
        /// Loads an existing table. GetAttribute yields an empty string for a missing attribute,
        /// and in that case xId is derived from the id through sheet.ConvertId.
        /// </summary>
        public PMTable(XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            this.id = element.GetAttribute("id");
            this.xId = element.GetAttribute("xId");
            if(xId == "" || xId == null)
            {
                xId = sheet.ConvertId("Table", id, "Table");
            }
        }

        /// <summary>
        /// Creates a new "Table" element under the parent and gives it a fresh sheet-wide id and
        /// the matching xId.
        /// </summary>
        protected PMTable(PMSheet inputSheet, PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            this.xmlElement = (this.sheet.placementParent as PMDocument).document.CreateElement("Table");
            parentNode.xmlElement.AppendChild(this.xmlElement);
            
            this.id = this.sheet.GetNextId();
            this.xId = this.sheet.ConvertId("Table", id);
            this.placementParent = parentNode;
        }

        public static PMTable AddNewTable(PMSheet inputSheet, PMElementNode parentNode)
        {
            return PMTable.AddNewTable(inputSheet, parentNode, -1);
        }

        public static PMTable AddNewTable(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMTable newObject = new PMTable(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(newObject, inputSheet, parentNode, placementIndex);
            return newObject;
        }

        /// <summary>
        /// Returns false and changes nothing when the sheet already has an element with the new id.
        /// Otherwise it renames the table and points each referencing filter, get-value and
        /// values-lookup node at the new id.
        /// </summary>
        public bool SetNewTableId(string newTableId)
        {
            if (sheet.HasIdElement(newTableId))
            {
                return false;
            }
            // The id setter re-keys the node in the sheet and in its parent's placement list.
            id = newTableId;
            // referenceChildList holds the nodes that name this table; children of any other type
            // are left untouched.
            for(int i = 0; i < this.referenceChildList.Count; i++)
            {
                PMNode theNode = this.referenceChildList[i] as PMNode;
                if (theNode != null)
                {
                    PMFilter theFilter = theNode as PMFilter;
                    PMGetValue theGetValue = theNode as PMGetValue;
                    PMValuesLookup theValuesLookup = theNode as PMValuesLookup;
                    if (theFilter != null)
                    {
                        theFilter.table = this.id;
                    }
                    if (theGetValue != null)
                    {
                        theGetValue.controlId = this.id;
                    }
                    if (theValuesLookup != null)
                    {
                        theValuesLookup.table = this.id;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Removes rows from the last index down, so each removal leaves the rows still to visit at
        /// their indices.
        /// </summary>
        public void clearRows()
        {
            for(int i = rows.Count-1;i >= 0; i--)
            {
                (rows[i] as PMRow).RemoveElementNode();
            }
        }

        /// <summary>
        /// The table id "DesignTable" is emitted as "Data"; every other id is emitted unchanged.
        /// </summary>
        private string iGet3DCCId()
        {
            if(id == "DesignTable")
            {
                return "Data";
            }
            return id;
        }

        /// <summary>
        /// Emits a core_data_table element only for tables whose id does not end with
        /// dataBehindString, and returns null otherwise. The length check keeps Substring from
        /// being asked for a start before the beginning of a short id.
        /// </summary>
        public override XmlElement LocalPopulate3DCC(XmlDocument xmlDocument, XmlElement parentElement)
        {
            XmlElement tableElement = null;
            if (id.Length < dataBehindString.Length || !(id.Substring(
                id.Length - (dataBehindString.Length),
                dataBehindString.Length).Equals(dataBehindString)))
            {
                tableElement = xmlDocument.CreateElement("core_data_table");
                parentElement.AppendChild(tableElement);
                tableElement.SetAttribute("id", iGet3DCCId());
            }
            return tableElement;
        }

        /// <summary>
        /// Collects at most one cell per row, the one getCell returns for colName, in row order.
        /// </summary>
        public List<PMColumn> findColumnsByName(string colName)
        {
            List<PMColumn> foundColumns = new List<PMColumn>();
            foreach(PMRow aRow in rows.Values)
            {
                PMColumn foundColumn = aRow.getCell(colName);
                if (foundColumn != null)
                {
                    foundColumns.Add(foundColumn);
                }
            }
            return foundColumns;
        }

        /// <summary>
        /// Scans every cell of every row; string.Equals is an exact ordinal match, so case and
        /// whitespace must agree.
        /// </summary>
        public List<PMColumn> findColumnsByValue(string value)
        {
            List<PMColumn> foundColumns = new List<PMColumn>();
            foreach (PMRow aRow in rows.Values)
            {
                foreach (PMColumn aColumn in aRow.columns.Values)
                {
                    if (aColumn != null && aColumn.theValue.Equals(value))
                    {
                        foundColumns.Add(aColumn);
                    }
                }
            }
            return foundColumns;
        }

        /// <summary>
        /// Like findColumnsByName, except the cell must also hold exactly the given value.
        /// </summary>
        public List<PMColumn> findColumns(string colName, string value)
        {
            List<PMColumn> foundColumns = new List<PMColumn>();
            foreach (PMRow aRow in rows.Values)
            {
                PMColumn foundColumn = aRow.getCell(colName);
                if (foundColumn != null && foundColumn.theValue.Equals(value))
                {
                    foundColumns.Add(foundColumn);
                }
            }
            return foundColumns;
        }

        /// <summary>
        /// A row matches when, for every given column whose name does not end in "_inc", the row
        /// has a cell of that name with the same value. With an empty column list, every row
        /// matches.
        /// </summary>
        public List<PMRow> findMatchingRows(List<PMColumn> columns)
        {
            List<PMRow> matchingRows = new List<PMRow>();
            foreach (PMRow row in rows.Values)
            {
                bool isMatch = true;
                foreach (PMColumn column in columns)
                {
                    if (!column.name.Substring(column.name.Length - 4).Equals("_inc")){
                        if (row.getCell(column.name) == null)
                        {
                            isMatch = false;
                        }
                        else if (!row.getCell(column.name).theValue.Equals(column.theValue))
                        {
                            isMatch = false;
                        }
                    }
                }
                if (isMatch)
                {
                    matchingRows.Add(row);
                }
            }
            return matchingRows;
        }

        /// <summary>
        /// Position of the row in placement order, or -1 when it is not in the table.
        /// </summary>
        public int getRowIndex(PMRow findRow)
        {
            for(int i = 0; i<rows.Count; i++)
            {
                if(findRow.Equals(rows[i] as PMRow))
                {
                    return i;
                }
            }
            return -1;
        }

        public bool isDesignTable()
        {
            return id == "DesignTable";
        }

        /// <summary>
        /// Only a 1.00 to 2.00 conversion does anything. Original-range cells are first fixed up in
        /// place; then a sibling table named with the input id plus dataBehindString is created and
        /// filled from the converted rows.
        /// </summary>
        public static void convertTable(string currentControlId, PMTable inputTable, string oldVersion, string newVersion)
        {
            if (oldVersion == "1.00" && newVersion == "2.00")
            {
                correctSplits(inputTable, oldVersion, newVersion);
                // The new table gets a generated id at creation and is renamed on the next line.
                PMTable dataBehindTable = PMTable.AddNewTable(inputTable.sheet, inputTable.placementParent as PMElementNode);
                dataBehindTable.id = inputTable.id + dataBehindString;
                copyTableConvert(inputTable, dataBehindTable, currentControlId);
            }
        }
        /// <summary>
        /// Handles each _min or _max cell whose row also has _origMin and _origMax cells. It finds
        /// the other rows adjoining that cell's value and copies those two original-range cells
        /// into any of them that lack them and whose own range fits inside.
        /// </summary>
        public static void correctSplits(PMTable inputTable, string oldVersion, string newVersion)
        {
            if (oldVersion == "1.00" && newVersion == "2.00")
            {
                for(int i = 0; i < inputTable.rows.Count; i++)
                {
                    PMRow theRow = inputTable.rows[i] as PMRow;
                    for(int j = 0; j < theRow.columns.Count; j++)
                    {
                        PMColumn theColumn = theRow.columns[j] as PMColumn;
                        if (PMElementNode.isId_minOr_max(theColumn.name))
                        {
                            // baseName drops the last four characters, the _min or _max suffix, so
                            // "w_min" gives "w" and its partners "w_origMin" and "w_origMax".
                            string baseName = theColumn.name.Substring(0, theColumn.name.Length - 4);
                            string minName = null;
                            string maxName = null;
                            string origMinName = baseName + "_origMin";
                            string origMaxName = baseName + "_origMax";
                            PMColumn origMaxColumn = theRow.getCell(origMaxName);
                            PMColumn origMinColumn = theRow.getCell(origMinName);
                            if(origMaxColumn != null && origMinColumn != null)
                            {
                                bool changed = true;
                                // For a _min cell, the rows sought are those whose _max equals
                                // this cell's value; for a _max cell, those whose _min equals it.
                                // baseName is reassigned to that opposite column name.
                                if (theColumn.name.Substring(theColumn.name.Length - 4, 4).Equals("_min"))
                                {
                                    minName = baseName + "_min";
                                    
                                    baseName = baseName + "_max";
                                    maxName = baseName;
                                }
                                else
                                {
                                    changed = false;
                                    maxName = baseName + "_max";

                                    baseName = baseName + "_min";
                                    minName = baseName;
                                }
                                if (changed)
                                {
                                    // Worked example: row R has w_min 10, w_origMin 0 and
                                    // w_origMax 20. Since 10 is not 0, a row with w_max 10 and
                                    // w_min 0 fits within 0 to 20 and, if it lacks them, receives
                                    // w_origMin 0 and w_origMax 20.
                                    if(!theColumn.theValue.Equals(origMinColumn.theValue))
                                    {
                                        //loop through all entries with parentName (not parentColumn object
                                        for(int k = 0; k < inputTable.rows.Count;k++)
                                        {
                                            PMRow parentRow = inputTable.rows[k] as PMRow;
                                            if (parentRow != theRow)
                                            {
                                                PMColumn baseColumn = parentRow.getCell(baseName);
                                                if (baseColumn != null &&
                                                    baseColumn.theValue.Equals(theColumn.theValue))
                                                {
                                                    // The origMin and origMax cells are added
                                                    // independently, each only when the row lacks it;
                                                    // both fit checks use the row's own _min and _max,
                                                    // so they give the same answer.
                                                    if (parentRow.getCell(origMinName) == null
                                                        && doesRangeFit(
                                                            parentRow.getCell(minName), 
                                                            parentRow.getCell(maxName), 
                                                            origMinColumn, origMaxColumn))
                                                    {
                                                        PMColumn origMinColumnCopy = PMColumn.AddNewColumn(inputTable.sheet, parentRow);
                                                        origMinColumnCopy.name = origMinColumn.name;
                                                        origMinColumnCopy.theValue = origMinColumn.theValue;
                                                    }
                                                    if (parentRow.getCell(origMaxName) == null
                                                        && doesRangeFit(
                                                            parentRow.getCell(minName),
                                                            parentRow.getCell(maxName),
                                                            origMinColumn, origMaxColumn))
                                                    {
                                                        PMColumn origMaxColumnCopy = PMColumn.AddNewColumn(inputTable.sheet, parentRow);
                                                        origMaxColumnCopy.name = origMaxColumn.name;
                                                        origMaxColumnCopy.theValue = origMaxColumn.theValue;
                                                    }
                                                }
                                            }
                                        }
                                        //loop through for entries with this value with both parent_min and parent_max that are in range.  Add if not already contained
                                    }
                                    else
                                    {
                                        // A _min equal to its original minimum means this row
                                        // starts the original range. break leaves the column loop,
                                        // so the rest of this row's cells are not examined.
                                        break;
                                    }
                                }
                                else
                                {
                                    // Likewise, a _max equal to its original maximum ends the
                                    // original range, and break skips the rest of this row's
                                    // cells.
                                    if(theColumn.theValue.Equals(origMaxColumn.theValue))
                                    {
                                        break;
                                    }
                                    //do the same thing as listed above
                                    for (int k = 0; k < inputTable.rows.Count; k++)
                                    {
                                        PMRow parentRow = inputTable.rows[k] as PMRow;
                                        if (parentRow != theRow)
                                        {
                                            PMColumn baseColumn = parentRow.getCell(baseName);
                                            if (baseColumn != null &&
                                                baseColumn.theValue.Equals(theColumn.theValue))
                                            {
                                                if (parentRow.getCell(origMinName) == null
                                                    && doesRangeFit(
                                                        parentRow.getCell(minName),
                                                        parentRow.getCell(maxName),
                                                        origMinColumn, origMaxColumn))
                                                {
                                                    PMColumn origMinColumnCopy = PMColumn.AddNewColumn(inputTable.sheet, parentRow);
                                                    origMinColumnCopy.name = origMinColumn.name;
                                                    origMinColumnCopy.theValue = origMinColumn.theValue;
                                                }
                                                if (parentRow.getCell(origMaxName) == null
                                                    && doesRangeFit(
                                                        parentRow.getCell(minName),
                                                        parentRow.getCell(maxName),
                                                        origMinColumn, origMaxColumn))
                                                {
                                                    PMColumn origMaxColumnCopy = PMColumn.AddNewColumn(inputTable.sheet, parentRow);
                                                    origMaxColumnCopy.name = origMaxColumn.name;
                                                    origMaxColumnCopy.theValue = origMaxColumn.theValue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True only when all four cells exist and all parse as decimal under the current culture.
        /// Min must not exceed max, and min to max must lie inside origMin to origMax, equal ends
        /// allowed; for example, 5 to 8 fits 0 to 10, but 5 to 12 does not.
        /// </summary>
        private static bool doesRangeFit(PMColumn inputMin, PMColumn inputMax, PMColumn inputOrigMin, PMColumn inputOrigMax)
        {
            bool doesFit = false;
            decimal minValue;
            decimal maxValue;
            decimal origMinValue;
            decimal origMaxValue;

            if (inputMin != null && inputMax != null && inputOrigMin != null && inputOrigMax != null &&
                decimal.TryParse(inputMin.theValue, out minValue) && decimal.TryParse(inputMax.theValue, out maxValue) &&
                decimal.TryParse(inputOrigMin.theValue, out origMinValue) && decimal.TryParse(inputOrigMax.theValue, out origMaxValue))
            {
                if (minValue <= maxValue && origMinValue <= minValue && maxValue <= origMaxValue)
                {
                    doesFit = true;
                }
            }
            return doesFit;
        }

        /// <summary>
        /// Reduces the table to currentElement's columns. Rows are first grouped by sortTable, then
        /// each cell whose name does not start with the element id is removed. MakeRowsUnique
        /// merges rows left identical, and finally the element reconciles its columns against the
        /// result.
        /// </summary>
        public void RemoveParents(PMVisibleElement currentElement)
        {
            sortTable(currentElement);
            for(int i = rows.Count-1;i>=0;i--)
            {
                PMRow theRow = rows[i] as PMRow;
                for(int j = theRow.columns.Count-1;j>=0;j--)
                {
                    PMColumn theColumn = theRow.columns[j] as PMColumn;
                    // Prefix test: with id "Width", cells "Width" and "Width_min" stay and
                    // "Height" goes.
                    if(theColumn.name.Length < currentElement.id.Length ||
                        !theColumn.name.Substring(0,currentElement.id.Length).Equals(currentElement.id))
                    {
                        theColumn.RemoveElementNode();
                    }
                }
            }
            MakeRowsUnique(currentElement.id);
            currentElement.reconcileColumns(this);
        }

        public void sortTable()
        {
            sortTable(null);
        }
        /// <summary>
        /// Groups rows in place: each anchor row pulls every later row that agrees with it up to
        /// just after the rows already grouped. The final order is then passed to ReorderXml.
        /// </summary>
        public void sortTable(PMVisibleElement currentElement)
        {
            int i = 0;
            int lastEnd = 0;
            while(i < rows.Count)
            {
                lastEnd = i;
                PMRow theRow = placementChildList[i] as PMRow;
                for(int j = i+1; j< rows.Count;j++)
                {
                    PMRow comparisonRow = placementChildList[j] as PMRow;
                    bool allMatched = true;
                    // A later row agrees when, on every anchor column not ending in "_inc", it
                    // either lacks that cell or holds the same value. When currentElement is
                    // given, columns whose names start with its id are also ignored.
                    for(int k = 0; k < theRow.columns.Count; k++)
                    {
                        PMColumn theColumn = theRow.columns[k] as PMColumn;
                        if (!theColumn.name.Substring(theColumn.name.Length - 4).Equals("_inc"))
                        {
                            if (currentElement != null)
                            {
                                if (theColumn.name.Length < currentElement.id.Length ||
                                    !theColumn.name.Substring(0, currentElement.id.Length).Equals(currentElement.id))
                                {
                                    string theValue = comparisonRow.getCellValue(theColumn.name);
                                    if (theValue != null && !theColumn.theValue.Equals(theValue))
                                    {
                                        allMatched = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                string theValue = comparisonRow.getCellValue(theColumn.name);
                                if (theValue != null && !theColumn.theValue.Equals(theValue))
                                {
                                    allMatched = false;
                                    break;
                                }
                            }
                        }
                    }
                    if (allMatched)
                    {
                        // Removing at j and inserting at the smaller index i+1 leaves every row
                        // after j at its old index, so the j loop neither skips nor repeats a row.
                        this.placementChildList.RemoveAt(j);
                        this.placementChildList.Insert(++i, comparisonRow.id, comparisonRow);

                    }
                }
                // When nothing moved, the next row becomes the anchor. When rows moved, i sits on
                // the last moved row, which then anchors the rows after it.
                if (i == lastEnd)
                {
                    i++;
                }
                lastEnd = i;
            }
            PMElementNode.ReorderXml(this);
        }

        /// <summary>
        /// Builds a temporary local table from dataBehindTable with local defaults, then inserts a
        /// copy of each of its rows this table lacks, placed after the last matched row. Example:
        /// local rows A,B,C against this table's A,C: A matches index 0, B is inserted at 1, and C
        /// matches at 2.
        /// </summary>
        public void addMissingRows(PMTable dataBehindTable, PMVisibleElement theElement)
        {
            PMTable localTable = PMTable.AddNewTable(theElement.sheet, theElement.sheet.tables);
            PMTable.createTableFromDataBehindTable(localTable, dataBehindTable, theElement, true);
            int lastIndex = 0;
            for (int i = 0; i < localTable.rows.Count; i++)
            {
                bool found = false;
                PMRow localRow = localTable.rows[i] as PMRow;
                // The search only moves forward from lastIndex, so matched rows must appear in the
                // temporary table's order.
                for (int j = lastIndex; j < rows.Count; j++)
                {
                    PMRow dRow = this.rows[j] as PMRow;
                    if (PMRow.equalRows(localRow, dRow, theElement.CurrentDataParentList, true))
                    {
                        lastIndex = j+1;
                        found = true;
                        break;
                    }
                    if (found)
                    {
                        break;
                    }
                }
                if (!found)
                {
                    PMRow newRow = PMRow.AddNewRow(this.sheet, this, lastIndex);
                    PMRow.copyRow(localRow, newRow);
                    lastIndex++;
                }
            }
            // The temporary table is removed once the copies are made.
            localTable.RemoveElementNode();
        }

        /// <summary>
        /// First deletes every later row equal to an earlier one. Then, when localId is given, it
        /// moves each row with an empty or null localId-prefixed cell to just after the last later
        /// row it equals on localId, and finally syncs the XML order.
        /// </summary>
        public void MakeRowsUnique(string localId)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                PMRow anotherRow = rows[i] as PMRow;
                // Scanning j downwards means a deletion never shifts rows not yet tested.
                for (int j = rows.Count - 1; j > i; j--)
                {
                    PMRow testRow = rows[j] as PMRow;
                    if (PMRow.equalRows(anotherRow, testRow, "", false))
                    {
                        testRow.RemoveElementNode();
                    }
                }
            }
            if (localId != null && !localId.Equals(""))
            {
                for (int i = rows.Count - 1; i >= 0; i--)
                {
                    bool hasLocalIdMissingValue = false;
                    PMRow aRow = rows[i] as PMRow;
                    for (int j = 0; j < aRow.columns.Count; j++)
                    {
                        PMColumn theColumn = aRow.columns[j] as PMColumn;
                        if (theColumn.name.Length >= localId.Length &&
                            theColumn.name.Substring(0, localId.Length).Equals(localId))
                        {
                            if (theColumn.theValue == null || theColumn.theValue.Equals(""))
                            {
                                if (theColumn.theValue == null)
                                {
                                    theColumn.theValue = "";  //convert nulls to empty.
                                }
                                hasLocalIdMissingValue = true;
                            }
                        }
                    }
                    if (hasLocalIdMissingValue)
                    {
                        for (int j = rows.Count - 1; j > i; j--)
                        {
                            if (PMRow.equalRows(rows[j] as PMRow, aRow, localId, false))
                            {
                                // Removing aRow first shifts the rows above it down by one, so
                                // inserting at j places it right after the row that matched. For
                                // example, with rows P, Q, R where P is incomplete and R matches
                                // it, the order becomes Q, R, P.
                                rows.Remove(aRow.id);
                                rows.Insert(j, aRow.id, aRow);
                                break;
                            }
                        }
                    }
                }
            }
            PMElementNode.ReorderXml(this);
        }

        /// <summary>
        /// Does nothing when a row equal to oldRow on parentList already exists. Otherwise it
        /// appends a copy that keeps only cells whose names start with some parent id in
        /// parentList, then adds one cell per childColumnMap entry.
        /// </summary>
        public void copyRowIfUnique(PMRow oldRow, Dictionary<string,string> childColumnMap, OrderedDictionary parentList)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                PMRow aRow = rows[i] as PMRow;
                if (PMRow.equalRows(oldRow, aRow, parentList, false))
                {
                    return;
                }
            }
            //row is unique, add it
            PMRow newRow = PMRow.AddNewRow(sheet, this);
            PMRow.copyRow(oldRow, newRow);
            for (int i = newRow.columns.Count - 1; i >= 0; i--)
            {
                PMColumn theColumn = newRow.columns[i] as PMColumn;
                bool isWrong = false;
                for (int j = 0; j < parentList.Count; j++)
                {
                    string theId = (parentList[j] as PMVisibleElement).id;
                    if (theColumn.name.Length >= theId.Length && theColumn.name.Substring(0, theId.Length).Equals(theId))
                    {
                        isWrong = true;
                    }
                }
                if (!isWrong)
                {
                    theColumn.RemoveElementNode();
                }
            }
            foreach (string theColumnName in childColumnMap.Keys)
            {
                PMColumn theColumn = PMColumn.AddNewColumn(sheet, newRow);
                theColumn.name = theColumnName;
                theColumn.theValue = childColumnMap[theColumnName];
            }

        }
        

        public static void createTableFromDataBehindTable(PMTable theTable, PMTable dataBehindTable, PMVisibleElement visibleElement)
        {
            createTableFromDataBehindTable(theTable, dataBehindTable, visibleElement, false);
        }
        /// <summary>
        /// Rebuilds theTable from dataBehindTable: each data row contributes only the cells of the
        /// visible element's data parents. A row equal on visibleElement.id to an earlier one is
        /// dropped, and when addLocalDefaults is set, kept rows gain the element's initial lookup
        /// values as extra cells.
        /// </summary>
        public static void createTableFromDataBehindTable(PMTable theTable, PMTable dataBehindTable, PMVisibleElement visibleElement, bool addLocalDefaults)
        {
            OrderedDictionary theList = visibleElement.CurrentDataParentList;
            theTable.clearRows();
            for (int i = 0; i < dataBehindTable.rows.Count; i++)
            {
                PMRow dataRow = dataBehindTable.rows[i] as PMRow;
                PMRow declRow = PMRow.AddNewRow(visibleElement.sheet, theTable);
                for (int j = 0; j < visibleElement.CurrentDataParentList.Count; j++)
                {
                    PMVisibleElement pMVisible = visibleElement.CurrentDataParentList[j] as PMVisibleElement;
                    PMRow.copyRowById(dataRow, declRow, pMVisible.id,visibleElement.sheet);
                }
                bool unique = true;
                // The bound stops before the last row, where the row just added sits when
                // appended, so it is not compared with itself.
                for (int j = 0; j < theTable.rows.Count-1; j++)
                {
                    PMRow oldRow = theTable.rows[j] as PMRow;
                    if (PMRow.equalRows(declRow, oldRow, visibleElement.id, false))
                    {
                        //just remove this row
                        unique = false;
                        break;
                    }
                }
                if (!unique)
                {
                    declRow.RemoveElementNode();
                }
                else
                {
                    if (addLocalDefaults)
                    {
                        Dictionary<string,string> defaultsDictionary = new Dictionary<string, string>();
                        visibleElement.getInitialLookupRowValues(defaultsDictionary);
                        foreach(string key in defaultsDictionary.Keys)
                        {
                            PMColumn defaultColumn = PMColumn.AddNewColumn(visibleElement.sheet, declRow);
                            defaultColumn.name = key;
                            defaultColumn.theValue = defaultsDictionary[key];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folds the per-parent tables of visibleElement's data parents into one data-behind table
        /// and returns it, or returns null when the parent list is null. The returned object can
        /// differ from the one passed in, so callers must use the return value.
        /// </summary>
        public static PMTable createDataBehindTable(PMTable dataBehindTable, PMVisibleElement visibleElement)
        {
            OrderedDictionary ParentList = visibleElement.CurrentDataParentList;
            PMTable declTable = null;

            dataBehindTable.clearRows();
            if (ParentList != null && ParentList.Count >= 0 && dataBehindTable != null)
            {
                for (int i = 0; i < ParentList.Count; i++)
                {
                    PMVisibleElement pMVisible = ParentList[i] as PMVisibleElement;
                    PMTable oneTable = PMTable.AddNewTable(visibleElement.sheet, visibleElement.sheet.tables);
                    PMVisibleElement.createParentDataSetTable(pMVisible, oneTable);
                    // With the rows cleared above, the first parent's table replaces the
                    // data-behind table and takes over its id. The old node is removed first, so
                    // the id belongs to one node at a time.
                    if (dataBehindTable.rows.Count == 0 && i == 0)
                    {
                        string originalId = dataBehindTable.id;
                        dataBehindTable.RemoveElementNode();
                        oneTable.id = originalId;
                        dataBehindTable = oneTable;
                        continue;
                    }
                    else if (dataBehindTable.rows.Count == 0 && i != 0)
                    {
                        // Once the merged result is empty, each later parent table is discarded
                        // and the result stays empty.
                        oneTable.RemoveElementNode();
                        continue;
                    }
                    else if (oneTable.rows.Count == 0)
                    {
                        // A parent table with no rows empties the result.
                        dataBehindTable.clearRows();
                        oneTable.RemoveElementNode();
                        continue;
                    }
                    else
                    {
                        PMVisibleElement.mergeParentTableWithDataBehindTable(oneTable,dataBehindTable);
                        oneTable.RemoveElementNode();
                    }
                }
                
                declTable = dataBehindTable;
            }
            return declTable;
        }

        /// <summary>
        /// Copies every row into newTable, dropping the new row when copyRow reports a count of 0.
        /// </summary>
        public static void copyTable(PMTable oldTable, PMTable newTable)
        {
            for(int i = 0; i < oldTable.placementChildList.Count; i++)
            {
                PMRow oldRow = oldTable.placementChildList[i] as PMRow;
                PMRow newRow = PMRow.AddNewRow(oldTable.sheet, newTable);
                int count = PMRow.copyRow(oldRow, newRow);
                if(count == 0)
                {
                    newRow.RemoveElementNode();
                }
            }
        }

        /// <summary>
        /// Same as copyTable, but rows for which PMRow.hasBlanks is true are skipped.
        /// </summary>
        public static void copyTableNoBlanks(PMTable oldTable, PMTable newTable)
        {
            for (int i = 0; i < oldTable.placementChildList.Count; i++)
            {
                PMRow oldRow = oldTable.placementChildList[i] as PMRow;
                if (!PMRow.hasBlanks(oldRow))
                {
                    PMRow newRow = PMRow.AddNewRow(oldTable.sheet, newTable);
                    int count = PMRow.copyRow(oldRow, newRow);
                    if (count == 0)
                    {
                        newRow.RemoveElementNode();
                    }
                }
            }
        }

        

        /// <summary>
        /// Copies rows through copyRowConvert, skipping rows with blanks and rows equal on
        /// currentControlId to one already in newTable. Because newTable is checked as it grows,
        /// repeated rows in oldTable are copied only once.
        /// </summary>
        public static void copyTableConvert(PMTable oldTable, PMTable newTable, string currentControlId)
        {
            for (int i = 0; i < oldTable.placementChildList.Count; i++)
            {
                bool shouldCopy = true;
                PMRow oldRow = oldTable.placementChildList[i] as PMRow;

                if (PMRow.hasBlanks(oldRow))
                {
                    shouldCopy = false;
                }

                for (int j = 0; j < newTable.placementChildList.Count; j++)
                {
                    PMRow newRow = newTable.placementChildList[j] as PMRow;
                    if (PMRow.equalRows(oldRow, newRow,currentControlId,true))
                    {
                        shouldCopy = false;
                        break;
                    }
                }
                if (shouldCopy)
                {
                    PMRow newRow = PMRow.AddNewRow(oldTable.sheet, newTable);
                    int count = PMRow.copyRowConvert(oldRow, newRow, currentControlId);
                    if (count == 0)
                    {
                        newRow.RemoveElementNode();
                    }
                }
            }
        }

        /// <summary>
        /// Looks for another row, from index startCount on, that is equal to testRow on localId;
        /// testRow itself is skipped by reference.
        /// </summary>
        public bool doesTableHaveDuplicateRow(PMRow testRow, string localId, int startCount)
        {
            for(int i = startCount; i < this.rows.Count; i++)
            {
                PMRow oldRow = this.rows[i] as PMRow;
                if ((testRow != oldRow) && PMRow.equalRows(testRow, this.rows[i] as PMRow, localId, false))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Identical means the same row count, with each row equal to the row at the same index.
        /// </summary>
        public static bool areTablesIdentical(PMTable table1, PMTable table2)
        {
            if (table1.rows.Count != table2.rows.Count)
            {
                return false;
            }
            for(int i = 0; i < table1.rows.Count; i++)
            {
                PMRow row1 = table1.rows[i] as PMRow;
                PMRow row2 = table2.rows[i] as PMRow;
                if (!PMRow.equalRows(row1,row2,"",false))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Requires the same row count plus an equal in table2 for every row of table1. Order is
        /// ignored and repeats are not counted, so [A,A] and [A,B] pass.
        /// </summary>
        public static bool doTablesHaveSameRows(PMTable table1, PMTable table2)
        {
            if (table1.rows.Count != table2.rows.Count)
            {
                return false;
            }
            return isFirstSubsetOfSecond(table1, table2);
        }

        /// <summary>
        /// Each row of table1 must equal some row of table2. An empty table1 returns true, and the
        /// scan stops at the first row without a match.
        /// </summary>
        public static bool isFirstSubsetOfSecond(PMTable table1, PMTable table2)
        {
            bool isSubset = true;
            for (int i = 0; i < table1.rows.Count; i++)
            {
                PMRow row1 = table1.rows[i] as PMRow;
                isSubset = false;
                for (int j = 0; j < table2.rows.Count; j++)
                {
                    PMRow row2 = table2.rows[j] as PMRow;
                    if (PMRow.equalRows(row1, row2, "", false))
                    {
                        isSubset = true;
                    }
                }
                if (isSubset == false)
                {
                    break;
                }
            }
            return isSubset;
        }
    }
    public class PMTables : PMDataNode
    {

        /// <summary>
        /// Backing flag for readFromDesignTable, which exposes it as the strings "true" and
        /// "false".
        /// </summary>
        private bool m_readFromDesignTable;
        public string readFromDesignTable
        {
            get
            {
                if (!m_readFromDesignTable)
                {
                    return "false";
                }
                return "true";
            }
            // Only exactly "false" clears the flag. Any other text, including the empty string
            // GetAttribute returns for a missing attribute, sets the flag and writes "true" to the
            // XML, so loading an element without the attribute adds it.
            set
            {
                switch (value)
                {
                    case "false":
                        this.xmlElement.SetAttribute("readFromDesignTable", value);
                        m_readFromDesignTable = false;
                        break;
                    default:
                        this.xmlElement.SetAttribute("readFromDesignTable", "true");
                        m_readFromDesignTable = true;
                        break;
                }
            }
        }

        public PMTables(XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            this.m_id = this.sheet.GetNextLocalId();
            // xmlElement is assigned above first because the readFromDesignTable setter writes to
            // it.
            this.readFromDesignTable = element.GetAttribute("readFromDesignTable");
        }

        protected PMTables(PMSheet inputSheet, PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            this.xmlElement = (this.sheet.placementParent as PMDocument).document.CreateElement("Tables");
            parentNode.xmlElement.AppendChild(this.xmlElement);

            this.m_id = this.sheet.GetNextLocalId();
            // New Tables elements start with readFromDesignTable set to "true".
            this.readFromDesignTable = "true";
            this.placementParent = parentNode;
        }

        public static PMTables AddNewTables(PMSheet inputSheet, PMElementNode parentNode)
        {
            return PMTables.AddNewTables(inputSheet, parentNode, -1);
        }

        public static PMTables AddNewTables(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMTables newObject = new PMTables(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(newObject, inputSheet, parentNode, placementIndex);
            return newObject;
        }
        /// <summary>
        /// Always emits an empty core_data_tables element under parentElement and returns it.
        /// </summary>
        public override XmlElement LocalPopulate3DCC(XmlDocument xmlDocument, XmlElement parentElement)
        {
            XmlElement tablesElement = xmlDocument.CreateElement("core_data_tables");
            parentElement.AppendChild(tablesElement);
            return tablesElement;
        }
    }
}
