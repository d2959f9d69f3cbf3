using System;
using System.Collections.Generic;
using System.Collections.Specialized;


namespace propertiesManagerWPF
{
    /// <summary>
    /// Builds lookup table rows from design table ranges, using the table's existing rows as
    /// per-parent templates.
    /// </summary>
    class DTRangeTableGenerator {
        private PMSheet m_sheet;

        public DTRangeTableGenerator(PMSheet sheet) {
            m_sheet = sheet;
        }

        //---Public methods-----------------------------------------------------------------------------
        public void generate(PMTable table, List<DTRange> dtRangeArray, OrderedDictionary parentList, string lookupColumn) {
            // A null dtRangeArray is not guarded and throws here; an empty one leaves the table
            // untouched, template rows included.
            if(table == null || dtRangeArray.Count == 0) {  //nothing to do, return
                return;
            }

            // Duplicate rows are removed inside this call, so the table is already changed before
            // any range is read.
            List<PMRow> templateRows = iGetTemplateRows(table, parentList, lookupColumn, dtRangeArray.Count);
            //for each template row, for each data type range, generate a table table row
            if (templateRows.Count > 0 && dtRangeArray.Count == templateRows.Count) {
                //read values for each data type range
                //write these values into the same index table row as dtRange
                for (int j = 0; j < templateRows.Count; j++) {
                    // Ranges and templates pair by index: range j fills from template j, so both
                    // lists must share one order.
                    iProcessDTRange(table, templateRows[j], dtRangeArray[j], lookupColumn);
                }
            } else if (dtRangeArray.Count > 0) {  //no parent or mismatched number of data type and templates.  Only have one data range, use it to populate
                // On a count mismatch only the first range is used and the other ranges are
                // ignored.
                iProcessDTRange(table, null, dtRangeArray[0], lookupColumn);
            }

            //removed templated rows
            foreach (PMRow row in templateRows) {
                // Templates are removed only after every range has copied from them; removing
                // earlier would lose the copied columns.
                row.RemoveElementNode();
            }
        }


        //private methods

        /// <summary>
        /// Find all template rows in the parentList.  This is similar to the isRepeatInstance property in 
        /// 3DCC measurements
        /// Keep one row for each distinct combination of parent label values and remove the other rows.
        /// Keep all templateRows so they can be used as templates to populate excel data type ranges
        /// </summary>
        /// <param name="parentList"></param>
        /// <returns></returns>
        List<PMRow> iGetTemplateRows(PMTable table, OrderedDictionary parentList, string lookupColumn, int expectTemplatedRowCount) {
            // Null parentList leaves the table as is and returns no templates; an empty one clears
            // all rows.
            List<PMRow> templatedRows = new List<PMRow>();
            if(parentList != null) {
                if (parentList.Count > 0) {
                    Dictionary<string, int> contentList = new Dictionary<string, int>();
                    List<PMRow> removedRowList = new List<PMRow>();
                    foreach (PMRow aRow in table.rows.Values) {
                        //foreach parent, create a key including all parent labels values concatenated together
                        string key = "";
                        foreach (PMVisibleElement vElement in parentList.Values) {
                            // Labels are concatenated with no separator, so "a"+"bc" and "ab"+"c"
                            // give the same key and merge into one template.
                            key += vElement.getLabelValue(aRow);
                        }
                        //test if key already exist.  KeyValue should all be empty since we setup the xls with template options from headers.
                        //if this row is not already in the key, add the row to not be deleted and add the key
                        if (!contentList.ContainsKey(key)) {
                            // The first row seen for each key is the one kept, so table order
                            // picks the template.
                            contentList[key] = 0;
                            templatedRows.Add(aRow);
                        } else {
                            //save the row in the to be removed list (can't remove row here or there will be a runtime error)
                            removedRowList.Add(aRow);
                        }
                    }

                    //removed rows not being kept as templates
                    foreach (PMRow aRow in removedRowList) {
                        // Removal waits until after the loop because the rows collection is being
                        // enumerated above.
                        aRow.RemoveElementNode();
                    }
                    // PMDebug.messageBox shows nothing, so a count mismatch here is silent and
                    // generate falls back to the first range.
                    PMDebug.assert(templatedRows.Count == expectTemplatedRowCount, "iGetTemplateRows: expect "+expectTemplatedRowCount.ToString()+" but got "+templatedRows.Count.ToString());
                } else {
                    //wipe out any existing rows if there are no templated parents, it is now const
                    table.clearRows();
                }
            }

            return templatedRows;
        }

        /// <summary>
        /// Adds one row per distinct non-empty value of the range, copying templaterow's other
        /// columns when it is given.
        /// </summary>
        void iProcessDTRange(PMTable table, PMRow templaterow, DTRange dtRange, string lookupColumn) {
            List<string> uniqueValues = iGetDataFromExcel(dtRange.theRange);
            if(uniqueValues.Count == 0) {
                // The table always ends up with at least one row for the range, even when the
                // range is unreadable or empty.
                uniqueValues.Add("");     //put in one blank so we get one row in the table (and our table row check succeeds)
            }
            iAddValueToTable(table, templaterow, uniqueValues, lookupColumn);
        }

        void iAddValueToTable(PMTable excelTable, PMRow templaterow, List<string> excelValues, string lookupColumn) {
            foreach(string excelRowValue in excelValues) {
                // One new row per value; with templaterow null each row holds only the lookup
                // column.
                PMRow row = PMRow.AddNewRow(m_sheet, excelTable);

                //copy other column in row if from template node
                if (templaterow != null) {
                    foreach (PMColumn templateColumn in templaterow.columns.Values) {
                        // The lookup column is skipped here and written last with the range value,
                        // so a row never holds it twice.
                        if (!templateColumn.name.Equals(lookupColumn)) {  //don't copy so we can replace the blank one with the DT range value
                            PMColumn col = PMColumn.AddNewColumn(m_sheet, row);
                            col.name = templateColumn.name;
                            col.theValue = templateColumn.theValue;
                        }
                    }
                }

                //make new row with data type range value for lookup column
                PMColumn newcol = PMColumn.AddNewColumn(m_sheet, row);
                newcol.name = lookupColumn;
                newcol.theValue = excelRowValue;
            }
        }

        /// <summary>
        /// Returns an empty list when the range string does not parse, which iProcessDTRange turns
        /// into one blank row.
        /// </summary>
        List<string> iGetDataFromExcel(string range) {
            //parse out the excel sheet and cell coordinates
            int sheetIndex = 0, fromRow = 0, fromColumn = 0, maxRowIndex = 0;

            //convert range string into integer values
            if (!DTRange.parseDTRange(range, out sheetIndex, out fromRow, out fromColumn, out maxRowIndex)) {
                return new List<string>();  //return empty list
            }

            //read excel sheet
            OrderedDictionary values = propertyManagerWPFAppData.Instance.ContentDT.getRange(sheetIndex, fromRow, fromColumn, maxRowIndex);
            return iRemoveDuplicateExcelValues(values);
        }

        /// <summary>
        /// Excel usually has duplicate values.  
        /// We remove these duplicate because there isn't any point in having repeated table lookup rows.
        /// Empty values are dropped as well.
        /// </summary>
        /// <param name="rawValues"></param>
        /// <returns></returns>
        List<string> iRemoveDuplicateExcelValues(OrderedDictionary rawValues) {
            // Keeps first-seen order: values "A","B","A","" give ["A","B"].
            Dictionary<string, bool> uniqueList = new Dictionary<string, bool>();
            List<string> result = new List<string>();

            foreach(string excelValue in rawValues.Values) {
                // A null cell value would throw on Length; empty strings are dropped.
                if(excelValue.Length > 0 && !uniqueList.ContainsKey(excelValue)) {
                    uniqueList[excelValue] = true;
                    result.Add(excelValue);
                }
            }

            return result;
        }
    }
}
