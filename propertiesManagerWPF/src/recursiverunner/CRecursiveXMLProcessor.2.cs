/*
 * Runs the rows of an XML design table through the model and records the results in the same
 * document. load pulls the XML from the XML coupler into memory, and initialize finds the header,
 * table and count elements and builds driving and driven variable lists keyed by control id.
 * generatePartNumbers and testModels both pass rows to iProcess, which backs up the model state,
 * calls a per-row handler, and restores the state in a finally block. Calculation copies driven
 * results back into each row's column elements, while testing marks each row's status and adds to
 * the stored counters. load, or setXmlDocument followed by initialize, must succeed before other
 * members are used, because the node fields stay null until then.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;

using CmdInterface;
using System.Threading;

namespace propertiesManagerWPF.recursiverunner {
    public class CRecursiveXMLProcessor {
        /// <summary>
        /// Column header names shared by every instance because they are static; the status name
        /// heads the status column in saved logs.
        /// </summary>
        public static string configurationColumnName {
            get { return m_configurationColumnName; }
            set { m_configurationColumnName = value; }
        }
        public static string partNumberColumnName {
            get { return m_partnumberColumnName; }
            set { m_partnumberColumnName = value; }
        }
        public static string statusColumnName {
            get { return m_statusColumnName; }
            set { m_statusColumnName = value; }
        }

        public static string logFileExtension { get { return m_logFileExtension; } }

        private static String m_configurationColumnName = "Configuration";
        private static String m_partnumberColumnName = "Part Number";
        private static String m_statusColumnName = "Status";
        private static String m_logFileExtension = ".log";
        

        /// <summary>
        /// Takes the couplers and the design table from the runner; no document is read here, so
        /// load, or setXmlDocument plus initialize, must follow.
        /// </summary>
        public CRecursiveXMLProcessor(CRecursiveRunner runner) {
            m_xmlCoupler = runner.xmlCoupler;
            m_dtCoupler = runner.dtCoupler;
            m_designTable = runner.designTable;
		    m_fileCoupler = runner.fileCoupler;
        }

        public XmlDocument getXmlDocument() {
            return m_xmlDocument;
        }

        public void setXmlDocument(XmlDocument xml) {
            m_xmlDocument = xml;
        }

        public long getCount(String countType) {
            return iGetCount(countType);
        }

        public long getProcessedCount() {
            return m_processedCount;
        }

        public long getFailedCount() {
            return m_failedCount;
        }

        public Boolean initialize() {
            return iInitialize();
        }

        /// <summary>
        /// True when the design table reports the multiple case or when any driving or driven
        /// variable has control id 999; both lists must already be built by initialize.
        /// </summary>
        public Boolean isMultipleRowCase() {
            if (m_designTable.isMultipleCase) {
                return true;
            }

            foreach (CDTVariable var in m_drivingVariableList) {
                if (((long)999) == var.id()) {
                    return true;
                }
            }

            foreach (CDTVariable var in m_drivenVariableList) {
                if (((long)999) == var.id()) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the coupler filled the stream with XML that parses and passes
        /// initialize; an empty stream leaves the document null, and any exception is swallowed so
        /// the result is false.
        /// </summary>
        public Boolean load() {
            try {
                m_xmlDocument = null;
                
                if (m_xmlDocument==null) {
                    MemoryStream stream = new MemoryStream(100);
                    m_xmlCoupler.setMemoryStream(stream);

                    m_xmlCoupler.loadPartNumberXml();

                    if (stream.Length>0) {
                        XmlDocument loadedXml = new XmlDocument();
                        loadedXml.Load(stream);
                        setXmlDocument(loadedXml);
                        // A document that fails the format or element checks is dropped, so load
                        // returns false for it.
                        if (!initialize()) {
                            setXmlDocument(null);
                        }
                    }
                }
            }
            catch (Exception) {
                //  Do nothing
            }

            return (m_xmlDocument != null);
        }

        /// <summary>
        /// A null document still hands an empty stream to the coupler before the save call.
        /// </summary>
        public void save(XmlDocument xml) {
            MemoryStream stream = new MemoryStream(1024);
            
            if (xml != null) {
                xml.Save(stream);
            }

            m_xmlCoupler.setMemoryStream(stream);

            m_xmlCoupler.savePartNumberXml();
        }

        /// <summary>
        /// Does nothing when no document is loaded.
        /// </summary>
        public void save(String filename) {
            if (m_xmlDocument != null) {
                m_xmlDocument.Save(filename);
            }
        }

        public void saveLog(String logfile) {
            iSaveLog(logfile);
        }

        public void setPartNumberGenerated(Boolean gGenerated) {
            iSetPartNumberGenerated(gGenerated);
        }

        /// <summary>
        /// Tests only whether the attribute exists, not its value; iSetPartNumberGenerated removes
        /// the attribute instead of writing a false value.
        /// </summary>
        public Boolean isPartNumberGenerated {
            get { return (null != m_headerNode.GetAttributeNode(CRecursiveXMLDefinition.HEAD_ATTR_PARTNUMBERGENERATED)); }
        }

        public void generatePartNumbers(CProgressMonitor.theStepObserver observer) {
            using (var timer = new PerformanceTimerHelper("CRecursiveXMLProcessor::generatePartNumbers", true))
            {
                // The cap equals the number of table rows, so every row is processed unless the
                // observer stops early.
                m_maxProcessCount = m_tableNode.ChildNodes.Count;
                m_failedCount = 0;
                m_processedCount = 0;

                //  Calculate rows to process
                List<XmlElement> rows = iCalculateRowSelector();

                //  Process
                iProcess(rows, observer, new theProcessHandler(iCalculateRow),
                         new theBackupHandler(iBackup),
                         new theRestoreHandler(iRestore),
                         false);
            }
        }

        /// <summary>
        /// Processes at most maxTestCount untested rows, chosen by weight when more are available;
        /// multiple-case tables switch configuration per row and revert afterwards, others write
        /// each row into the design table.
        /// </summary>
        public void testModels(CProgressMonitor.theStepObserver observer, long maxTestCount) {
            using (var timer = new PerformanceTimerHelper("CRecursiveXMLProcessor::testModels", true))
            {
                try
                {
                    m_maxProcessCount = maxTestCount;
                    m_failedCount = 0;
                    m_processedCount = 0;

                    //  Test row selector
                    List<XmlElement> rows = iTestRowSelector();

                    //  Process
                    if (m_designTable.isMultipleCase)
                    {
                        iProcess(rows, observer, new theProcessHandler(iTestMultipleRow),
                             new theBackupHandler(iMultipleRowBackup),
                             new theRestoreHandler(iMultipleRowRestore),
                             true);
                    }
                    else
                    {
                        iProcess(rows, observer, new theProcessHandler(iTestSingleRow),
                             new theBackupHandler(iBackup),
                             new theRestoreHandler(iRestore),
                             true);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // Runs even when processing throws, so the stored tested and failed totals
                    // grow by this run's counts (stored tested 10 plus 4 processed gives 14), and
                    // the test time is stamped.
                    iUpdateCount(CRecursiveXMLDefinition.COUNT_ATTR_TESTED, m_processedCount);
                    iUpdateCount(CRecursiveXMLDefinition.COUNT_ATTR_FAILED, m_failedCount);
                    iUpdateTestTimeStamp();
                }
           }
        }

        delegate void theBackupHandler();
        public delegate void theProcessHandler(XmlElement row);
        delegate void theRestoreHandler(Boolean bUpdateModel);

        /// <summary>
        /// Shared by calculation and testing: backupHandler runs once before the loop and
        /// restoreHandler runs in finally, so the model is put back even when a handler throws.
        /// </summary>
        private void iProcess(List<XmlElement> rows, CProgressMonitor.theStepObserver observer,
                                                     theProcessHandler handler,
                                                     theBackupHandler backupHandler,
                                                     theRestoreHandler restoreHandler, bool bUpdateModel) {
            backupHandler();

            try
            {
                m_processedCount = 0;

                foreach (XmlElement row in rows)
                {
                    handler(row);

                    m_processedCount++;

                    // Stops when the observer returns false or the cap is reached; with a cap of 3
                    // the loop breaks right after the third row and leaves later rows untouched.
                    if ((observer != null && !observer(m_processedCount)) || m_processedCount >= m_maxProcessCount) {
                        break;
                    }
                }

                if (observer != null) {
                    //  let the pigs finish
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception e) {
                throw e;
            }
            finally {
                restoreHandler(bUpdateModel);
            }
        }

        private void iBackup() {
            m_designTable.backupDefaultValues();
        }

        /// <summary>
        /// Restores the saved defaults and writes them as row -1, passing bUpdateModel through so
        /// testing refreshes the model and calculation does not.
        /// </summary>
        private void iRestore(Boolean bUpdateModel) {
            m_designTable.restoreDefaultValues();
            m_dtCoupler.writeRow(m_designTable.defaultValueMap, (long)(-1), true, bUpdateModel);
        }

        //  Multiple Row use model 999
        private void iMultipleRowBackup() {
        }
        /// <summary>
        /// Multiple-row testing changes configurations instead of design-table values, so restoring
        /// reverts the configuration rather than rewriting defaults.
        /// </summary>
        private void iMultipleRowRestore(Boolean bUpdateModel) {
            m_fileCoupler.revertConfig(true);
        }

        /// <summary>
        /// Any exception, such as a non-numeric control id hit in iSetupVariables, is turned into
        /// false.
        /// </summary>
        private Boolean iInitialize() {
            try {
                if (m_xmlDocument == null || !CRecursiveXMLDefinition.isValidFormat(m_xmlDocument)) {
                    return false;
                }

                // XmlDocument.GetElementById matches only attributes that the document's DTD
                // declares as ID type, so these lookups depend on that declaration.
                m_headerNode = m_xmlDocument.GetElementById(CRecursiveXMLDefinition.HEADTAG);
                m_tableNode = m_xmlDocument.GetElementById(CRecursiveXMLDefinition.TABLETAG);
                m_countNode = m_xmlDocument.GetElementById(CRecursiveXMLDefinition.COUNTTAG);

                if (m_headerNode == null || m_tableNode == null || m_countNode == null) {
                    return false;
                }

                // Counters start from zero for each newly initialized document.
                m_failedCount = 0;
                m_processedCount = 0;
                m_maxProcessCount = 0;

                if (!iSetupVariables()) {
                    return false;
                }

                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds both lists and the id map from the control list's children. An element with the
        /// driven attribute becomes a driven variable, typed as part number or configuration when
        /// those attributes are present; every other element becomes driving.
        /// </summary>
        private Boolean iSetupVariables() {
            m_drivingVariableList = new List<CDTVariable>();
            m_drivenVariableList = new List<CDTVariable>();

            m_idMap = new Dictionary<long, CDTVariable>();

            XmlElement process = m_xmlDocument.GetElementById(CRecursiveXMLDefinition.CONTROLLISTTAG);
            if (process == null) {
                return false;
            }

            foreach (XmlElement element in process.ChildNodes) {
	            long id = long.Parse(element.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID));
                String name = element.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_NAME);
                String dtName = element.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_DTNAME);

                CDTVariable variable = null;
	            if (null != element.GetAttributeNode(CRecursiveXMLDefinition.CONTROL_ATTR_DRIVEN)) {
	                variable = new CDTVariable(null, id, name, dtName);
                    variable.isDriving = false;
		            if (null != element.GetAttributeNode(CRecursiveXMLDefinition.CONTROL_ATTR_PARTNUMBER)) {
                        variable.type = CDTVariable.variableType_e.DVT_PARTNUMBER;
                    }
		            else if (null != element.GetAttributeNode(CRecursiveXMLDefinition.CONTROL_ATTR_CONFIGURATION)) {
                        variable.type = CDTVariable.variableType_e.DVT_CONFIGURATION;
                    }

                    m_drivenVariableList.Add(variable);
                }
	            else {
	                variable = new CDTVariable(null, id, name, dtName);
                    m_drivingVariableList.Add(variable);
                }

                // Every variable starts with a single empty value; a repeated control id replaces
                // the earlier map entry, while both variables stay in their list.
                if (variable != null) {
                    CDTValue values = new CDTValue();
	                values.addValue("");
                
	                variable.setDTValues(values);
                    m_idMap[id] = variable;
                }
            }

            return true;
        }

        /// <summary>
        /// Calculation takes every table row in document order; the typed foreach requires the
        /// table's children to be elements.
        /// </summary>
        private List<XmlElement> iCalculateRowSelector() {
            XmlNodeList nodelist = m_tableNode.ChildNodes;
            List <XmlElement> list = new List<XmlElement>();

            foreach (XmlElement element in nodelist) {
                list.Add(element);
            }
	        return list;
        }

        /// <summary>
        /// Pushes the row's driving values into the design table and writes the default row without
        /// updating the model, then reads the driven values back into the row's XML.
        /// </summary>
        private void iCalculateRow(XmlElement row) {
            try {
                Dictionary<XmlElement, CDTVariable> drivenMap = iUpdateVariables(row);

                m_dtCoupler.writeRow(m_designTable.defaultValueMap, (long)(-1), true, false);

                iRefreshDTDrivenVariables(drivenMap);
            }
            catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Only rows without a status attribute are candidates, so rows given a status by an
        /// earlier test are skipped.
        /// </summary>
        private List<XmlElement> iTestRowSelector() {
            XmlNodeList nodelist = m_tableNode.ChildNodes;

            List<XmlElement> list = new List<XmlElement>();

            int rowCount = 0;
            foreach (XmlElement element in nodelist) {
                if (null == element.GetAttributeNode(CRecursiveXMLDefinition.ROW_ATTR_STATUS)) {
                    list.Add(element);
                }
                rowCount++;
            }

            // When candidates exceed the cap, rows are grouped by weight and taken from the
            // heaviest group down: whole groups are added while they fit, and the first group that
            // does not fit is sampled at random. Example with cap 4 and weights 3,3,2,2,2,1: both
            // 3s are added (fill 2), the three 2s exceed the remaining 2, so two of them are
            // picked at random and fill reaches 4.
            if (list.Count > m_maxProcessCount) {
                //  Do stratified random sampling
                Dictionary<int, int> pdfMap = new Dictionary<int, int>();

                List<XmlElement> sortedList = new List<XmlElement>();
                foreach (XmlElement element in list) {
                    int weight = int.Parse(element.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT));
                    if (pdfMap.ContainsKey(weight)) {
		                int count = pdfMap[weight] + 1;
		                pdfMap[weight] = count;
	                }
                    else {
		                pdfMap[weight] = 1;
	                }

	                sortedList.Add(element);
                }
                // Sorting in descending order makes each weight group a contiguous run starting at
                // fillCount, which the index arithmetic below relies on.
                sortedList.Sort(new Comparison<XmlElement>(iTestRowComparer));

                list.Clear();

                int fillCount = 0;
                do {
	                int weight = int.Parse(sortedList[fillCount].GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT));
	                int weightCount = pdfMap[weight];
	                if (weightCount <= (m_maxProcessCount - fillCount)) {
		                //  Insert the rows
		                int count = 0;
		                for (int index = fillCount; index < sortedList.Count && count < weightCount; count++, index++) {
			                XmlElement element = sortedList[index];
			                list.Add(element);
		                }

		                fillCount = fillCount + count;
	                }
                    else {
		                //  Randomly select from the rows
                        Dictionary<int, Boolean> selectionMap = new Dictionary<int, bool>();
		                Random random = new Random();
		                int lowerLimit = 0;
		                int upperLimit = weightCount;

		                int selectedCount = 0;
		                do {
			                // Next excludes its upper bound, so index stays inside the current
			                // group; the map rejects repeats, so each row is picked at most once.
			                int index = random.Next(lowerLimit, upperLimit);
			                if (!selectionMap.ContainsKey(index)) {
				                selectionMap[index] = true;

				                //  Insert the selected row
				                int rowIndex = fillCount + index;
				                XmlElement element = sortedList[rowIndex];
				                list.Add(element);

				                selectedCount++;
			                }
                        }
                        while (((fillCount + selectedCount) < m_maxProcessCount));
		
		                //  wipe out the rest of rows
		                fillCount = fillCount + selectedCount;
	                }
                }
                while (fillCount < m_maxProcessCount && fillCount < sortedList.Count);
            }

            return list;
        }

        static Int32 iTestRowComparer(XmlElement x, XmlElement y) {
            int weight1 = int.Parse(x.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT));
	        int weight2 = int.Parse(y.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT));
            // Compares weights as numbers in descending order, so 10 sorts before 9.
            return weight2.CompareTo(weight1);
        }

        /// <summary>
        /// Takes the configuration name from the column with control id 999 and activates it; a
        /// missing column or a false return from setConfig marks the row failed.
        /// </summary>
        private void iTestMultipleRow(XmlElement row) {
            //  Write the values
            try {
                string configurationName = iGetConfigurationName(row);
                if (configurationName == null || !m_fileCoupler.setConfig(configurationName, true)) {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_FAILED);
		            m_failedCount++;
                }
                else {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_SUCCEEDED);
                }
            }
            catch (Exception e) {
                throw e;
            }
        }

	    /// <summary>
	    /// Writes the row with model update enabled and records success or failure from writeRow's
	    /// result, then copies the driven values back into the row.
	    /// </summary>
	    private void iTestSingleRow(XmlElement row) {
            //  Write the values
            Dictionary<XmlElement, CDTVariable> drivenMap = iUpdateVariables(row);

	        try {
                if (!m_dtCoupler.writeRow(m_designTable.defaultValueMap, (long)(-1), true, true)) {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_FAILED);
		            m_failedCount++;
                } else {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_SUCCEEDED);
                }

                iRefreshDTDrivenVariables(drivenMap);
            }
            catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Sets each driving column's value into its variable and the design table, and collects
        /// driven columns with their variables so results can be written back. Columns whose id is
        /// not in the map are ignored, and any exception yields null instead of a map.
        /// </summary>
        private Dictionary<XmlElement, CDTVariable> iUpdateVariables(XmlElement row) {
	        try {
                Dictionary<XmlElement, CDTVariable> drivenMap = new Dictionary<XmlElement, CDTVariable>();

                foreach (XmlElement element in row.ChildNodes) {
                    long id = long.Parse(element.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID));

                    if (m_idMap.ContainsKey(id)) {
                        CDTVariable var = m_idMap[id];
                        if (var.isDriving) {
		                    CDTValue values = var.values() as CDTValue;
                            String value = element.GetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE);
                            values.setCurrentValue(value);

                            var.setToDesignTable(m_designTable);
                        }
                        else {
                            drivenMap[element] = var;
                        }
                    }
                }

		    return drivenMap;
	}
	catch (Exception) {
		return null;
	}
}


        private void iRefreshDTDrivenVariables(Dictionary<XmlElement, CDTVariable> drivenmap) {
            //  Only the driving variables used to be pushed into the Design Table for speed sake.  The drivens weren't used; however
            //  we now do have to push in the drivens, since they'll be used to determine if overconstrained.  But we can't just
            //  test the value returned.  Because if overconstrained, it'll just get the last one used.  Need to pull back from the DT to see if they
            //  changed.

            m_designTable.loadDefaultValues(m_dtCoupler.getDefaultValues());

            foreach (CDTVariable var in m_drivenVariableList) {
                var.getFromDesignTable(m_designTable);

		        // Configuration-type driven variables other than id 999 take the design table's
		        // row name when exactly one row is reported.
		        if (CDTVariable.variableType_e.DVT_CONFIGURATION == var.type && (((long)999)!=var.id())) {
                    List<string> rowNames = m_dtCoupler.getRowNames();
                    if (rowNames != null && 1 == rowNames.Count) {
				        var.setConfigurationName(rowNames[0]);
                    }
                }
            }

            // Writes each variable's current value into the matching column element of the
            // processed row.
            foreach (XmlElement element in drivenmap.Keys) {
                CDTVariable var = drivenmap[element];
                element.SetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE, var.current);
            }
        }

        /// <summary>
        /// A missing attribute counts as 0; a non-numeric value makes Int64.Parse throw.
        /// </summary>
        private long iGetCount(String attrName) {
            long ct = 0;

            if (null != m_countNode.GetAttributeNode(attrName)) {
                ct = Int64.Parse(m_countNode.GetAttribute(attrName));
	        }

	        return ct;
        }

        /// <summary>
        /// Adds delta to the stored total rather than replacing it, so counts accumulate over runs.
        /// </summary>
        private void iUpdateCount(String attrName, long delta) {
            long ct = iGetCount(attrName) + delta;
	        m_countNode.SetAttribute(attrName, ct.ToString());
        }

        private void iUpdateTestTimeStamp() {
            DateTime now = DateTime.Now;
            // The F format gives the full date and long time in the current culture, taken from
            // local time.
            String tm = now.ToString("F");
            m_countNode.SetAttribute(CRecursiveXMLDefinition.COUNT_ATTR_LASTTESTTIME, tm);
        }

        public void iSetPartNumberGenerated(Boolean gGenerated) {	
	        if (gGenerated) {
		        m_headerNode.SetAttribute(CRecursiveXMLDefinition.HEAD_ATTR_PARTNUMBERGENERATED, CRecursiveXMLDefinition.TRUEVALUE);
            }
	        else {
                m_headerNode.RemoveAttribute(CRecursiveXMLDefinition.HEAD_ATTR_PARTNUMBERGENERATED);
            }
        }


        //  Log functions
        private void iSaveLog(String logfile) {
            // Overwrites the file as UTF-16 with a 40 KB buffer; any failure, such as an
            // unwritable path, is ignored. The status column appears only when the stored tested
            // count is above 0.
            try {
                using (StreamWriter writer = new StreamWriter(logfile, false, Encoding.Unicode, 1024*40)) {
                    //  Stream
                    Boolean bTested = (iGetCount(CRecursiveXMLDefinition.COUNT_ATTR_TESTED) > 0);
                    iSaveColumnNames(writer, bTested);
                    iSaveRows(writer, bTested);

                    writer.Close();
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Header order is driven names, then the status name when tested, then driving names. Each
        /// driven name already ends with a tab, so the first driving name gets no leading tab
        /// unless status was written. Example with driven A and B, driving X, tested: A tab B tab
        /// Status tab X.
        /// </summary>
        private void iSaveColumnNames(StreamWriter writer, Boolean bTested) {
            StringBuilder sb = new StringBuilder();

            foreach (CDTVariable var in m_drivenVariableList) {
                sb.Append(var.name());
                sb.Append("\t");
            }

            if (bTested) {
                if (m_drivenVariableList.Count > 0) {
                    sb.Append(m_statusColumnName);
                }
                else {
                    sb.Append(m_statusColumnName);
                }
            }

            Boolean bInsert = bTested;
            foreach (CDTVariable var in m_drivingVariableList) {
                if (bInsert) {
                    sb.Append("\t");
                }
                else {
                    bInsert = true;
                }

                sb.Append(var.name());
            }

	        writer.WriteLine(sb.ToString());
        }

        private void iSaveRows(StreamWriter writer, Boolean bTested) {
            foreach (XmlElement row in m_tableNode.ChildNodes) {
                iSaveRow(writer, row, bTested);
            }
        }

        /// <summary>
        /// Writes the column values in XML order and inserts the status before the column whose
        /// index equals the driven count, so a row must list its driven columns first to line up
        /// with the header. Example with two driven columns and one driving column, tested: a, tab
        /// b, tab status, tab x.
        /// </summary>
        private void iSaveRow(StreamWriter writer, XmlElement row, Boolean bTested) {
            StringBuilder sb = new StringBuilder();

            String status = row.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS);
            int colCount = row.ChildNodes.Count;
        
            int drivenCount = m_drivenVariableList.Count;

            for (int index = 0; index < colCount; index++) {
                if (bTested) {
                    if (index == drivenCount) {
                        if (index > 0) {
                            sb.Append("\t");
                        }
                        sb.Append(status);
                        // With no driven columns the status comes first and needs its own trailing
                        // tab, because index 0 adds no separator.
                        if (index == 0) {
		                    sb.Append("\t");
                        }
                    }
                }

                if (index > 0) {
                    sb.Append("\t");
                }

                XmlElement col = (row.ChildNodes[index] as XmlElement);

                String value = col.GetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE);
                sb.Append(value);
            }

            writer.WriteLine(sb.ToString());
        }

        /// <summary>
        /// Returns the value of the first column whose control id is 999, or null when the row has
        /// no such column.
        /// </summary>
        private String iGetConfigurationName(XmlElement row) {
            foreach (XmlElement element in row.ChildNodes) {
                long id = long.Parse(element.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID));
                if (((long)999) == id) {
                    return element.GetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE);
			    }
		    }
	        return null;
        }


        /// <summary>
        /// Couplers and design table taken from the runner in the constructor.
        /// </summary>
        private IContentXml m_xmlCoupler = null;
        private IContentDT m_dtCoupler = null;
        private IContentFile m_fileCoupler = null;
        private DesignTable m_designTable = null;

        private XmlDocument m_xmlDocument = null;
        /// <summary>
        /// Table, header and count elements found by initialize; each is null until it succeeds.
        /// </summary>
        private XmlElement m_tableNode = null;
        private XmlElement m_headerNode = null;
        private XmlElement m_countNode = null;

        /// <summary>
        /// m_maxProcessCount caps both iProcess and the sampling in iTestRowSelector;
        /// m_processedCount counts the rows handled in the current run.
        /// </summary>
        private long m_failedCount;
        private long m_processedCount;
        private long m_maxProcessCount;

        /// <summary>
        /// Built by iSetupVariables; m_idMap maps a control id to its variable so row columns can
        /// be matched.
        /// </summary>
        private List<CDTVariable> m_drivingVariableList = null;
        private List<CDTVariable> m_drivenVariableList = null;
        private Dictionary<long, CDTVariable> m_idMap;
    }
}
