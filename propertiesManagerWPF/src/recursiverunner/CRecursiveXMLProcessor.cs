/*
 * Runs batches over an XML table whose rows hold cell values keyed by control id, and records the
 * results back into the same document. load fetches the XML through the XML coupler, then
 * initialize finds the header, table and count elements and builds the driving and driven variable
 * lists from the control list. generatePartNumbers, testModels and saveModels each select rows and
 * pass them to iProcess, which backs up state, runs a per-row handler and restores. A handler
 * either pushes driving values into the design table and reads driven values back, or switches the
 * active configuration. Per-row status attributes and the count node's running totals feed saveLog
 * and saveModelLog, which write tab-separated logs.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using CmdInterface;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// Each instance keeps its own document and counters, but the column headings below are static
    /// and shared by every instance.
    /// </summary>
    public class CRecursiveXMLProcessor
    {
        /// <summary>
        /// Static backing field, so a value set through the property applies to every processor.
        /// </summary>
        static string m_configurationColumnName = "Configuration";
        public static string configurationColumnName
        {
            get { return m_configurationColumnName; }
            set { m_configurationColumnName = value; }
        }

        static string m_partnumberColumnName = "Part Number";
        public static string partNumberColumnName
        {
            get { return m_partnumberColumnName; }
            set { m_partnumberColumnName = value; }
        }

        /// <summary>
        /// Heading that iSaveColumnNames writes for the status column when the log includes test or
        /// save results.
        /// </summary>
        static string m_statusColumnName = "Status";
        public static string statusColumnName
        {
            get { return m_statusColumnName; }
            set { m_statusColumnName = value; }
        }

        /// <summary>
        /// Heading for the extra column that only model logs get; it has no property, so it cannot
        /// be changed from outside.
        /// </summary>
        static string m_filePathColumnName = "File Path";

        /// <summary>
        /// Exposed read-only; nothing in this class reads it.
        /// </summary>
        static string m_logFileExtension = ".log";
        public static string logFileExtension
        {
            get { return m_logFileExtension; }
        }
        /// <summary>
        /// Copies the runner's couplers and design table only; the document, nodes and variable
        /// lists stay unset until load, or setXmlDocument followed by initialize, succeeds.
        /// </summary>
        public CRecursiveXMLProcessor(CRecursiveRunner runner)
        {
            m_xmlCoupler = runner.xmlCoupler;
            m_dtCoupler = runner.dtCoupler;
            m_designTable = runner.designTable;
            m_fileCoupler = runner.fileCoupler;
        }

        public XmlDocument getXmlDocument() { return m_xmlDocument; }
        public void setXmlDocument(XmlDocument xml)
        {
			m_xmlDocument = xml;
        }

        /// <summary>
        /// Reads a named total from the count node and returns 0 when the attribute is absent; it
        /// needs an initialized document because m_countNode is only set there.
        /// </summary>
        public long getCount(string countType) { return iGetCount(countType); }

        /// <summary>
        /// Both counters are reset at the start of every run, so they describe the most recent run
        /// only.
        /// </summary>
        public long getProcessedCount() { return m_processedCount; }
        public long getFailedCount() { return m_failedCount; }
        public bool initialize()
        {
            return iInitialize();
        }

        /// <summary>
        /// True when the design table reports the multiple case, or when any driving or driven
        /// variable has control id 999. It needs a successful initialize, because the variable
        /// lists are created there.
        /// </summary>
        public bool isMultipleRowCase()
        {
            if (m_designTable.isMultipleCase)
            {
                return true;
            }
            foreach (CDTVariable driver in m_drivingVariableList)
            {
                if (driver.id() == 999L)
                {
                    return true;
                }
            }
            foreach (CDTVariable driven in m_drivenVariableList)
            {
                if (driven.id() == 999L)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the coupler filled the stream with parseable XML and initialize
        /// accepted it. An empty stream or any exception leaves the document null.
        /// </summary>
        public bool load()
        {
            try
            {
                m_xmlDocument = null;
                if (m_xmlDocument == null)
                {
                    MemoryStream mstream = new MemoryStream(100);
                    // The coupler fills the given stream, which is then parsed by
                    // XmlDocument.Load.
                    m_xmlCoupler.setMemoryStream(mstream);
                    m_xmlCoupler.loadPartNumberXml();
                    if (mstream.Length > 0)
                    {
                        XmlDocument xml = new XmlDocument();
                        xml.Load(mstream);
                        setXmlDocument(xml);
                        // A document that parses but fails the format, element or variable checks
                        // is dropped, so later calls see no document.
                        if (!initialize())
                        {
                            setXmlDocument(null);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // don't do anything;
            }
            return m_xmlDocument != null;
        }
        /// <summary>
        /// Serializes the given document, not the loaded one, into a fresh stream and hands that
        /// stream to the coupler. A null argument still sends an empty stream.
        /// </summary>
        public void save(XmlDocument xml)
        {
            MemoryStream mstream = new MemoryStream(1024);
            if (xml != null)
                xml.Save(mstream);
            m_xmlCoupler.setMemoryStream(mstream);
            m_xmlCoupler.savePartNumberXml();
        }
        /// <summary>
        /// Writes the loaded document to a file path and does nothing when no document is loaded.
        /// </summary>
        public void save(string filename)
        {
            if (m_xmlDocument != null) { m_xmlDocument.Save(filename); }
        }
        public void saveLog(string logfile) { iSaveLog(logfile); }
        public void saveModelLog(string logfile) { iSaveModelLog(logfile); }
        public void setPartNumberGenerated(bool gGenerated) { iSetPartNumberGenerated(gGenerated); }
        /// <summary>
        /// Tests only whether the header attribute exists, whatever its value;
        /// iSetPartNumberGenerated sets or removes it.
        /// </summary>
        public bool isPartNumberGenerated
        {
            get { return (m_headerNode.GetAttributeNode(CRecursiveXMLDefinition.HEAD_ATTR_PARTNUMBERGENERATED) != null); }
        }

        /// <summary>
        /// Runs every table row through iCalculateRow without model updates, then restores the
        /// backed-up defaults. Its counters are not added to the count node.
        /// </summary>
        public void generatePartNumbers(CProgressMonitor.theStepObserver observer)
        {
            using (PerformanceTimerHelper pth = new PerformanceTimerHelper("CRecursiveXMLProcessor::generatePartNumbers", true))
            {
                // The cap equals the row count, so only the end of the list or the observer can
                // stop the loop.
                m_maxProcessCount = (long)(m_tableNode.ChildNodes.Count);

                m_failedCount = 0;
                m_processedCount = 0;

                List<XmlElement> xList = iCalculateRowSelector();
                iProcess(xList, observer, iCalculateRow, iBackup, iRestore,
                    false); // no model update
            }
        }

        /// <summary>
        /// Tests rows that have no status yet. Their number is capped by maxTestCount, and when
        /// there are more candidates than that, a weighted selection is made. The tested and failed
        /// totals are added to the count node in finally, even when a row handler throws.
        /// </summary>
        public void testModels(CProgressMonitor.theStepObserver observer, long maxTestCount)
        {
            using (PerformanceTimerHelper pth = new PerformanceTimerHelper("CRecursiveXMLProcessor::testModels", true))
            {
                try
                {
                    m_maxProcessCount = maxTestCount;

                    m_failedCount = 0;
                    m_processedCount = 0;

                    List<XmlElement> xList = iTestRowSelector();
                    // The multiple case switches configurations and reverts the configuration at
                    // the end. Otherwise rows are written through the design table and the default
                    // values are restored.
                    if (m_designTable.isMultipleCase)
                    {
                        iProcess(xList, observer, iTestMultipleRow, iMultipleRowBackup, iMultipleRowRestore,
                            true); // model update
                    }
                    else
                    {
                        iProcess(xList, observer, iTestSingleRow, iBackup, iRestore,
                            true); // model update
                    }
                }
                catch (Exception exc) { throw exc; }
                finally
                {
                    // iUpdateCount adds to the stored value, so totals build up across runs; for
                    // example, a stored 10 tested plus 5 in this run gives 15.
                    iUpdateCount(CRecursiveXMLDefinition.COUNT_ATTR_TESTED, m_processedCount);
                    iUpdateCount(CRecursiveXMLDefinition.COUNT_ATTR_FAILED, m_failedCount);
                    iUpdateTestTimeStamp();
                }
            }
        }

        /// <summary>
        /// Saves a model for each row whose 1-based position is between fromCount and toCount
        /// inclusive, into folders under destPath. skipFiles controls whether existing output
        /// folders are reused or replaced.
        /// </summary>
        public void saveModels(CProgressMonitor.theStepObserver observer, long fromCount, long toCount, bool skipFiles, string destPath)
        {
            using (PerformanceTimerHelper pth = new PerformanceTimerHelper("CRecursiveXMLProcessor::saveModels", true))
            {
                try
                {
                    // The range is inclusive, so from 3 to 7 gives a cap of 5 rows.
                    m_maxProcessCount = toCount - fromCount + 1;
                    m_fromCount = fromCount;
                    m_toCount = toCount;
                    m_skipFiles = skipFiles;
                    m_saveDestPath = destPath;


                    m_failedCount = 0;
                    m_processedCount = 0;
                    m_skipReplaceCount = 0;

                    // Must run before rows are handled, because iGetFolderName compares each
                    // cell's control id with partNumXid and configXid.
                    iDetermineXids();
                    List<XmlElement> xList = iSaveRowSelector();
                    if (m_designTable.isMultipleCase)
                    {
                        iProcess(xList, observer, iSaveMultipleRow, iMultipleRowBackup, iMultipleRowRestore,
                            true); // model update
                    }
                    else
                    {
                        iProcess(xList, observer, iSaveSingleRow, iBackup, iRestore,
                                true); // model update
                    }
                }
                catch (Exception exc) { throw exc; }
                finally
                {
                    // The first save run adds every processed row. Later runs subtract rows that
                    // reused or replaced an existing folder; for example, a stored 20 plus 8
                    // processed with 3 replaced gives 25.
                    if (iGetCount(CRecursiveXMLDefinition.COUNT_ATTR_SAVED) == 0)
                    {
                        iUpdateCount(CRecursiveXMLDefinition.COUNT_ATTR_SAVED, m_processedCount);
                    }
                    else
                    {
                        iUpdateCount(CRecursiveXMLDefinition.COUNT_ATTR_SAVED, m_processedCount - m_skipReplaceCount);
                    }
                    iUpdateCount(CRecursiveXMLDefinition.COUNT_ATTR_SAVE_FAILED, m_failedCount);
                    iUpdateSaveTimeStamp();
                }
            }
        }

        /// <summary>
        /// Backup runs before the try, so a backup failure skips restore. After each handled row
        /// the processed count rises, and the loop ends when the observer returns false or the cap
        /// is reached. The restore handler runs in finally, whether the run ends normally, by
        /// cancel or by exception.
        /// </summary>
        void iProcess(List<XmlElement> rows, CProgressMonitor.theStepObserver observer, theProcessHandler handler,
            theBackupHandler backupHandler, theRestoreHandler restoreHandler, bool bUpdateModel)
        {
            backupHandler();
            try
            {
                m_processedCount = 0;
                foreach (XmlElement row in rows)
                {
                    handler(row);
                    ++m_processedCount;
                    // The observer gets the running count after each row. For example, with a cap
                    // of 5 the loop stops after the fifth row even when more rows were selected.
                    if ((observer != null && !observer(m_processedCount)) || m_processedCount >= m_maxProcessCount) { break; }
                }
                // Reached only when the loop completes without an exception, and skipped entirely
                // when no observer is given.
                if (observer != null) { System.Threading.Thread.Sleep(500); }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                restoreHandler(bUpdateModel);
            }
        }
        /// <summary>
        /// In the single-row case, restore puts the snapshot back into the design table and writes
        /// it as a row, with the caller's model-update flag.
        /// </summary>
        void iBackup() { m_designTable.backupDefaultValues(); }
        void iRestore(bool bUpdateModel) {
            m_designTable.restoreDefaultValues();
            m_dtCoupler.writeRow(m_designTable.defaultValueMap, -1, true, bUpdateModel); }
        /// <summary>
        /// The multiple case takes no snapshot; restore relies on the file coupler reverting the
        /// configuration instead.
        /// </summary>
        void iMultipleRowBackup() { return; }
        void iMultipleRowRestore(bool bUpdateModel) { m_fileCoupler.revertConfig(true); }

        /// <summary>
        /// Returns false for no document, an invalid format, a missing header, table or count
        /// element, failed variable setup, or any exception. XmlDocument.GetElementById only finds
        /// elements whose attribute is declared as an ID type in the document's DTD, so the lookups
        /// depend on that declaration.
        /// </summary>
        bool iInitialize()
        {
            try
            {
                if (m_xmlDocument == null) { return false; }
                if (!CRecursiveXMLDefinition.isValidFormat(m_xmlDocument)) { return false; }

                m_headerNode = m_xmlDocument.GetElementById(CRecursiveXMLDefinition.HEADTAG);
                m_tableNode = m_xmlDocument.GetElementById(CRecursiveXMLDefinition.TABLETAG);
                m_countNode = m_xmlDocument.GetElementById(CRecursiveXMLDefinition.COUNTTAG);
                if (m_headerNode == null || m_tableNode == null || m_countNode == null) { return false; }

                m_failedCount = 0;
                m_processedCount = 0;
                m_maxProcessCount = 0;
                // Counters are reset before the variables are rebuilt, so a reinitialized document
                // starts from zero.
                if (!iSetupVariables()) { return false; }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Each control-list child becomes a variable. It goes to the driven list when it carries
        /// the driven attribute, and to the driving list otherwise. A driven variable is typed as
        /// part number when it has that attribute, otherwise as configuration when it has that one,
        /// and part number wins when both are present.
        /// </summary>
        bool iSetupVariables()
        {
            m_drivingVariableList = new List<CDTVariable>();
            m_drivenVariableList = new List<CDTVariable>();
            m_idMap = new Dictionary<long, CDTVariable>();
            XmlElement ctrllist = m_xmlDocument.GetElementById(CRecursiveXMLDefinition.CONTROLLISTTAG);
            if (ctrllist == null) { return false; }

            // Casting every child to XmlElement means a non-element child throws, and iInitialize
            // turns that into false, as it does for a missing or non-numeric control id.
            foreach (XmlElement ctrl in ctrllist.ChildNodes)
            {
                long id = long.Parse(ctrl.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID));
                string name = ctrl.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_NAME);
                string dtname = ctrl.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_DTNAME);

                CDTVariable variable = null;
                if (ctrl.GetAttributeNode(CRecursiveXMLDefinition.CONTROL_ATTR_DRIVEN) != null)
                {
                    variable = new CDTVariable(null, id, name, dtname);
                    variable.isDriving = false;
                    if (ctrl.GetAttributeNode(CRecursiveXMLDefinition.CONTROL_ATTR_PARTNUMBER) != null)
                    {
                        variable.type = CDTVariable.variableType_e.DVT_PARTNUMBER;
                    }
                    else if (ctrl.GetAttributeNode(CRecursiveXMLDefinition.CONTROL_ATTR_CONFIGURATION) != null)
                    {
                        variable.type = CDTVariable.variableType_e.DVT_CONFIGURATION;
                    }
                    m_drivenVariableList.Add(variable);
                }
                else
                {
                    variable = new CDTVariable(null, id, name, dtname);
                    m_drivingVariableList.Add(variable);
                }
                if (variable != null)
                {
                    // Gives the variable one placeholder value, so iUpdateVariables later finds a
                    // CDTValue on which to set the current value.
                    CDTValue values = new CDTValue();
                    values.addValue(""); // add one fake value
                    variable.setDTValues(values);

                    // A duplicate control id replaces the earlier map entry, while both variables
                    // stay in their lists.
                    m_idMap[id] = variable;
                }
            }
            return true;
        }

        /// <summary>
        /// All table rows in document order, with no filtering.
        /// </summary>
        List<XmlElement> iCalculateRowSelector()
        {
            XmlNodeList xnList = m_tableNode.ChildNodes;
            List<XmlElement> list = new List<XmlElement>();
            foreach (XmlElement xLin in xnList) { list.Add(xLin); }
            return list;
        }


        public delegate void theProcessHandler(XmlElement row);
        /// <summary>
        /// Pushes the row's driving values into the design table, writes the defaults without a
        /// model update, and then copies the resulting driven values into the row's cells.
        /// </summary>
        void iCalculateRow(XmlElement row)
        {
            try
            {
                Dictionary<XmlElement, CDTVariable> drivenmap = iUpdateVariables(row);
                m_dtCoupler.writeRow(m_designTable.defaultValueMap, -1, true, false); // no model update
                iRefreshDTDrivenVariables(drivenmap);
            }
            catch (Exception exc) { throw exc; }
        }

        /// <summary>
        /// Keeps rows with no status attribute. Both test outcomes set that attribute, so a
        /// repeated testModels call only picks rows not yet tested.
        /// </summary>
        List<XmlElement> iSelectedNodeList()
        {
            XmlNodeList xnList = m_tableNode.ChildNodes;
            List<XmlElement> list = new List<XmlElement>();
            int count = 0;
            foreach (XmlElement xLin in xnList)
            {
                if (xLin.GetAttributeNode(CRecursiveXMLDefinition.ROW_ATTR_STATUS) == null)
                {
                    list.Add(xLin);
                }
                ++count;
            }
            return list;
        }

        /// <summary>
        /// When the candidates fit under the cap, all of them are returned. Otherwise rows are
        /// sorted by weight, heaviest first, and whole weight groups are taken while they fit. The
        /// first group that doesn't fit is randomly sampled to fill the remainder. For example,
        /// with cap 4 and weights 3,3,2,2,2,1, both weight-3 rows are taken, then 2 of the 3
        /// weight-2 rows at random.
        /// </summary>
        List<XmlElement> iTestRowSelector()
        {
            // get total numbers for each weight category
            List<XmlElement> list = iSelectedNodeList();
            if (list.Count <= m_maxProcessCount) { return list; } // test the entire list

            Dictionary<int, int> stats = new Dictionary<int, int>();
            List<XmlElement> olist = new List<XmlElement>();
            foreach (XmlElement xLin in list)
            {
                // The weight attribute must parse as an int; a missing or non-numeric value throws
                // out through testModels after its finally block updates the totals.
                int weight = int.Parse(xLin.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT));
                if (stats.ContainsKey(weight))
                {
                    int delta = stats[weight] + 1;
                    stats[weight] = delta;
                }
                else
                {
                    stats[weight] = 1;
                }
                olist.Add(xLin);
            }

            // Sorting keeps rows of equal weight contiguous, which the index arithmetic olist[cnt
            // + index] relies on. List.Sort is unstable, so the order within a weight is not
            // fixed.
            olist.Sort(iTestRowComparer);
            list.Clear();
            int cnt = 0;
            do
            {
                int weight = int.Parse(olist[cnt].GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT));
                int wsize = stats[weight];

                // The whole group fits in what is left of the budget; for example, a group of 3
                // fits when the cap is 5 and 2 rows are already taken.
                if (wsize <= (m_maxProcessCount - cnt))
                {
                    int scount = 0;
                    for (int i = cnt; i < olist.Count && scount < wsize; ++scount, ++i)
                    {
                        XmlElement xl = olist[i];
                        list.Add(xl);
                    }
                    cnt += scount;
                }
                else // some in this weight category need to run
                {
                    Dictionary<int, bool> usedDic = new Dictionary<int, bool>();
                    // Indexes are drawn in [0, wsize), relative to the group's first row, and
                    // usedDic rejects repeats, so each row is added at most once.
                    Random rXs = new Random();

                    int rMax = wsize;
                    int rMin = 0;
                    int rcount = 0;
                    do
                    {
                        int index = rXs.Next(rMin, rMax);
                        if (!usedDic.ContainsKey(index))
                        {
                            usedDic[index] = true;
                            int oindex = cnt + index;
                            XmlElement xl = olist[oindex];
                            list.Add(xl);
                            ++rcount;
                        }
                    } while ((cnt + rcount) < m_maxProcessCount);
                    cnt += rcount;
                }
            } while ((cnt < m_maxProcessCount) && (cnt < olist.Count));
            return list;
        }

        /// <summary>
        /// True when the directory is missing, or when it has neither files nor subdirectories.
        /// </summary>
        bool isFolderEmpty(string folderPath)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
            if (!dirInfo.Exists)
            {
                return true;
            }
            if ((dirInfo.GetFiles().Length == 0) && (dirInfo.GetDirectories().Length == 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selects rows by 1-based position from m_fromCount to m_toCount and writes each selected
        /// row's position into it as its configuration id. For example, from 3 to 4 stamps "3" and
        /// "4", which iGetFolderName then appends. The stamps remain in the document.
        /// </summary>
        List<XmlElement> iSaveRowSelector()
        {
            XmlNodeList xnList = m_tableNode.ChildNodes;
            List<XmlElement> list = new List<XmlElement>();
            long count = 1;
            foreach (XmlElement xLin in xnList)
            {
                if (count > m_toCount) { break; }
                if (count >= m_fromCount)
                {

                    xLin.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_CONFIG_ID, count.ToString());
                    list.Add(xLin);
                }
                ++count;
            }
            return list;
        }

        /// <summary>
        /// Descending order by weight: for weights 1 and 3 it returns a positive value, so the
        /// weight-3 row sorts first.
        /// </summary>
        static int iTestRowComparer(XmlElement x, XmlElement y)
        {
            int w1 = int.Parse(x.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT));
            int w2 = int.Parse(y.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT));
            return w2.CompareTo(w1); // reverse ordering: large -> small
        }

        delegate void theBackupHandler();
        delegate void theRestoreHandler(bool bUpdateModel);
        /// <summary>
        /// Activates the configuration named by the row's id-999 cell. A missing cell or a failed
        /// switch marks the row failed and counts it; otherwise the row is marked succeeded.
        /// </summary>
        void iTestMultipleRow(XmlElement row)
        {
            try
            {
                string configname = iGetConfigurationName(row);
                if (configname == null || !m_fileCoupler.setConfig(configname, true)) // skip model update
                {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_FAILED);
                    m_failedCount += 1;
                    return;
                }
                row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_SUCCEEDED);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Driving values are applied before the write, and the driven values are read back into
        /// the row's cells after either outcome, so the logs show what the design table produced.
        /// </summary>
        void iTestSingleRow(XmlElement row)
        {
            Dictionary<XmlElement, CDTVariable> drivenmap = iUpdateVariables(row);
            try
            {
                if (!m_dtCoupler.writeRow(m_designTable.defaultValueMap, -1, true, true)) // model update
                {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_FAILED);
                    m_failedCount += 1;
                    iRefreshDTDrivenVariables(drivenmap);
                    return;
                }
                row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_SUCCEEDED);
                iRefreshDTDrivenVariables(drivenmap);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }


        /// <summary>
        /// Switches to the row's configuration, then either reuses an existing saved file or saves
        /// the active configuration. A reused file counts as success and records that file's
        /// location on the row.
        /// </summary>
        void iSaveMultipleRow(XmlElement row)
        {
            try
            {
                string configname = iGetConfigurationName(row);
                if (configname == null || !m_fileCoupler.setConfig(configname, true)) // skip model update
                {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_SAVE_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_FAILED);
                    m_failedCount += 1;
                    return;
                }
                string existingFile;
                if (!iProceedWithFileSave(row, out existingFile))
                {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_SAVE_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_SUCCEEDED);
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_FILE_LOC, existingFile);
                    return;
                }
                iSaveToFile(row, true);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Saves the active configuration into a newly created unique folder. A missing path or a
        /// failed save marks the row failed. When the failed save left no file or an empty one, the
        /// failure is taken back out of the count and an exception is thrown. That exception runs
        /// iProcess's restore and ends saveModels, whose finally still updates the totals.
        /// </summary>
        void iSaveToFile(XmlElement row, bool multiconfig)
        {
            string filename = iGetTargetFilePath(row);
            if (String.IsNullOrEmpty(filename))
            {
                row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_SAVE_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_FAILED);
                m_failedCount += 1;
                return;
            }

            if (!m_fileCoupler.saveActiveConfig(filename, multiconfig, !m_skipFiles, true)) // model update
            {
                row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_SAVE_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_FAILED);
                m_failedCount += 1;

                FileInfo fi = new FileInfo(filename);
                if (!fi.Exists || fi.Length == 0L)
                {
                    m_failedCount -= 1; // don't count it as an error; treat it as skipped out
                    throw new Exception("Empty file");
                }
                return;
            }
            row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_SAVE_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_SUCCEEDED);
            row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_FILE_LOC, filename);
        }

        /// <summary>
        /// Returns true when the caller should save and false when an existing file is to be reused
        /// through existingFile. There is no folder name or folder: save. Replacing is chosen:
        /// delete the folder, ignoring errors, count it and save. Skipping is chosen and the titled
        /// file exists: reuse it and count it. Otherwise: delete the folder and save, without
        /// counting.
        /// </summary>
        bool iProceedWithFileSave(XmlElement row, out string existingFile)
        {
            existingFile = null;
            string folderName = iGetFolderName(row);
            if (String.IsNullOrEmpty(folderName))
            {
                return true;
            }

            string folderpath = Path.Combine(m_saveDestPath, folderName);
            if (!Directory.Exists(folderpath))
            {
                return true;
            }

            if (!m_skipFiles) // do not skip existing but replace it;
            {
                try
                {
                    // Deletion errors are ignored; if the folder survives, iMakeUniquePath then
                    // picks a suffixed folder name such as name_1.
                    Directory.Delete(folderpath, true); // make sure the organization is neat
                }
                catch
                {
                }
                ++m_skipReplaceCount;
                return true;
            }
            string foundfile = Path.Combine(folderpath, m_fileCoupler.getTitle());
            if (File.Exists(foundfile))
            {
                existingFile = foundfile;
                ++m_skipReplaceCount;
                return false;
            }
            try { Directory.Delete(folderpath, true); } catch { }
            return true;
        }

        /// <summary>
        /// Driven values are refreshed into the row before iProceedWithFileSave runs, because the
        /// folder name is built from the part number and configuration cells that the refresh just
        /// wrote.
        /// </summary>
        void iSaveSingleRow(XmlElement row)
        {
            Dictionary<XmlElement, CDTVariable> drivenmap = iUpdateVariables(row);
            try
            {
                if (!m_dtCoupler.writeRow(m_designTable.defaultValueMap, -1, true, true)) // model update
                {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_SAVE_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_FAILED);
                    m_failedCount += 1;
                    iRefreshDTDrivenVariables(drivenmap);
                    return;
                }
                iRefreshDTDrivenVariables(drivenmap);
                
                string existingFile;
                if (!iProceedWithFileSave(row, out existingFile))
                {
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_SAVE_STATUS, CRecursiveXMLDefinition.ROW_ATTR_STATUS_SUCCEEDED);
                    row.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_FILE_LOC, existingFile);
                    return;
                }
                iSaveToFile(row, false);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Returns the unique folder path combined with the model title, after creating that
        /// folder. It returns null when no folder name can be built or when creating the folder
        /// throws.
        /// </summary>
        string iGetTargetFilePath(XmlElement row)
        {
            string subfoldername = iMakeUniquePath(iGetFolderName(row));
            if (String.IsNullOrEmpty(subfoldername)) { return null; }
            try
            {
                Directory.CreateDirectory(subfoldername);
                return Path.Combine(subfoldername, m_fileCoupler.getTitle());
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Appends _1, _2 and so on until no such directory exists; for example, when Part_3 exists
        /// it tries Part_3_1, then Part_3_2.
        /// </summary>
        string iMakeUniquePath(string subFolderName)
        {
            if (String.IsNullOrEmpty(subFolderName)) { return null; }
            string basepath = Path.Combine(m_saveDestPath, subFolderName);
            int count = 1;
            while (Directory.Exists(basepath))
            {
                basepath = Path.Combine(m_saveDestPath, String.Format("{0}_{1}", subFolderName, count));
                ++count;
            }
            return basepath;
        }

        /// <summary>
        /// Replaces each invalid file-name character with an underscore, then trims; for example,
        /// "A/B " becomes "A_B".
        /// </summary>
        string iGetSafeFolderName(string folderName)
        {
            if (String.IsNullOrEmpty(folderName)) { return null; }
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                folderName = folderName.Replace(c.ToString(), "_");
            }
            return folderName.Trim();
        }

        /// <summary>
        /// Builds the name from the title without its extension, then "_" and the row's
        /// configuration id if stamped, then each non-empty configuration cell value, then the
        /// first non-empty part-number cell value, where it stops. Cell order matters. For example,
        /// title Bracket.part, id 4 and cells Long then PN-12 give Bracket_4_Long_PN-12, but with
        /// PN-12 first the result is Bracket_4_PN-12.
        /// </summary>
        string iGetFolderName(XmlElement row)
        {
            string folderName = Path.GetFileNameWithoutExtension(m_fileCoupler.getTitle());
            if (folderName == null) { return folderName; }
            if (row.GetAttributeNode(CRecursiveXMLDefinition.ROW_ATTR_CONFIG_ID) != null)
            {
                long cID = long.Parse(row.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_CONFIG_ID));
                folderName = folderName + "_" + cID.ToString();
            }
            foreach (XmlElement cel in row.ChildNodes)
            {

                long ctrlID = long.Parse(cel.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID));
                string value = cel.GetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE);
                // if values are empty just ignore, otherwise may mess up the file name;
                if (String.IsNullOrEmpty(value)) { continue; }
                if (ctrlID == partNumXid)
                {
                    folderName = folderName + "_" + value;
                    break;
                }
                if (ctrlID == configXid)
                {
                    folderName = folderName + "_" + value;
                }
            }
            return iGetSafeFolderName(folderName);
        }

        /// <summary>
        /// For cells whose control id is known, it sets driving values as current and pushes them
        /// into the design table, and maps driven cells to their variables. Unknown ids are
        /// ignored. Any exception, such as a non-numeric control id, makes it return null.
        /// </summary>
        Dictionary<XmlElement, CDTVariable> iUpdateVariables(XmlElement row)
        {
            try
            {
                Dictionary<XmlElement, CDTVariable> drivenmap = new Dictionary<XmlElement, CDTVariable>();
                foreach (XmlElement cel in row.ChildNodes)
                {
                    long ctrlID = long.Parse(cel.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID));
                    if (m_idMap.ContainsKey(ctrlID))
                    {
                        CDTVariable v = m_idMap[ctrlID];
                        if (v.isDriving)
                        {
                            CDTValue values = (v.values() as CDTValue);
                            string value = cel.GetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE);
                            values.setCurrentValue(value);
                            v.setToDesignTable(m_designTable);
                        }
                        else
                        {
                            // Only driven cells present in this row are mapped, so
                            // iRefreshDTDrivenVariables updates just those cells.
                            drivenmap[cel] = v; // note values map only contains the values that drive the design table
                        }
                    }
                }
                return drivenmap;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Reloads the defaults from the coupler, lets every driven variable read its value, and
        /// writes the current values into the mapped cells. A configuration-type variable whose id
        /// is not 999 also takes the row name as its configuration name when the coupler reports
        /// exactly one row.
        /// </summary>
        void iRefreshDTDrivenVariables(Dictionary<XmlElement, CDTVariable> drivenmap)
        {
            m_designTable.loadDefaultValues(m_dtCoupler.getDefaultValues());
            foreach (CDTVariable v in m_drivenVariableList)
            {
                v.getFromDesignTable(m_designTable);
                if (CDTVariable.variableType_e.DVT_CONFIGURATION == v.type && v.id() != 999L)
                {
                    List<string> rowNames = m_dtCoupler.getRowNames();
                    if (rowNames != null && rowNames.Count == 1)
                    {
                        v.setConfigurationName(rowNames[0]);
                    }
                }
            }
            foreach (XmlElement cel in drivenmap.Keys)
            {
                CDTVariable v = drivenmap[cel];
                cel.SetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE, v.current);
            }
        }
        /// <summary>
        /// Returns 0 when the attribute is missing; a non-numeric value makes long.Parse throw.
        /// </summary>
        long iGetCount(string attrName)
        {
            long value = 0;
            if (m_countNode.GetAttributeNode(attrName) != null)
            {
                value = long.Parse(m_countNode.GetAttribute(attrName));
            }
            return value;
        }
        /// <summary>
        /// Adds to the stored value instead of replacing it; an absent attribute starts from 0.
        /// </summary>
        void iUpdateCount(string attrName, long delta)
        {
            long value = iGetCount(attrName) + delta;
            m_countNode.SetAttribute(attrName, value.ToString());
        }
        /// <summary>
        /// Formatted with the "F" full date and time pattern of the current culture, using local
        /// time.
        /// </summary>
        void iUpdateTestTimeStamp()
        {
            DateTime dt = System.DateTime.Now;
            string v = dt.ToString("F");
            m_countNode.SetAttribute(CRecursiveXMLDefinition.COUNT_ATTR_LASTTESTTIME, v);
        }
        void iUpdateSaveTimeStamp()
        {
            DateTime dt = System.DateTime.Now;
            string v = dt.ToString("F");
            m_countNode.SetAttribute(CRecursiveXMLDefinition.COUNT_ATTR_LASTSAVETIME, v);
        }
        /// <summary>
        /// Public, and does the same as setPartNumberGenerated; false removes the attribute instead
        /// of storing a false value.
        /// </summary>
        public void iSetPartNumberGenerated(bool gGenerated)
        {
            if (gGenerated)
            {
                m_headerNode.SetAttribute(CRecursiveXMLDefinition.HEAD_ATTR_PARTNUMBERGENERATED, CRecursiveXMLDefinition.TRUEVALUE);
            }
            else
            {
                m_headerNode.RemoveAttribute(CRecursiveXMLDefinition.HEAD_ATTR_PARTNUMBERGENERATED);
            }
        }
        /// <summary>
        /// Overwrites the file as UTF-16 with a byte order mark. The status column is included only
        /// when the stored tested total is above 0. Any exception, including one from opening the
        /// file, is swallowed, so the caller gets no signal.
        /// </summary>
        void iSaveLog(string logfile)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(logfile, false, System.Text.Encoding.Unicode, 40960))
                {
                    bool bTested = (iGetCount(CRecursiveXMLDefinition.COUNT_ATTR_TESTED) > 0);
                    iSaveColumnNames(sw, bTested);
                    iSaveRows(sw, bTested);
                    sw.Close();
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Same layout as the test log, except that it uses the saved total and the save status,
        /// and adds the file-path column.
        /// </summary>
        void iSaveModelLog(string logfile)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(logfile, false, System.Text.Encoding.Unicode, 40960))
                {
                    bool bTested = (iGetCount(CRecursiveXMLDefinition.COUNT_ATTR_SAVED) > 0);

                    iSaveColumnNames(sw, bTested, true);
                    iSaveRows(sw, bTested, true);
                    sw.Close();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Header layout: each driven name followed by a tab, then the status heading if tested,
        /// then the driving names joined by tabs, then the file-path heading for tested model logs.
        /// For example, driven P,C and driving A,B, tested, give P, C, Status, A, B, File Path,
        /// separated by tabs.
        /// </summary>
        void iSaveColumnNames(StreamWriter writer, bool bTested, bool bCreateModelLog = false)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            foreach (CDTVariable v in m_drivenVariableList)
            {
                str.Append(v.name());
                str.Append("\t");
            }
            if (bTested)
            {
                if (m_drivenVariableList.Count > 0)
                {
                    str.Append(m_statusColumnName);
                }
                else
                {
                    str.Append(m_statusColumnName);
                }
            }
            // When not tested, the trailing tab after the last driven name already separates it
            // from the first driving name, so no extra tab is added.
            bool mustAppendTab = bTested;
            foreach (CDTVariable v in m_drivingVariableList)
            {
                if (mustAppendTab)
                {
                    str.Append("\t");
                }
                else
                {
                    mustAppendTab = true;
                }
                str.Append(v.name());
            }

            if (bTested & bCreateModelLog)
            {
                str.Append("\t");
                str.Append(m_filePathColumnName);
            }

            writer.WriteLine(str.ToString());
        }
        /// <summary>
        /// Writes one line per table row in document order, including rows never tested, whose
        /// status is empty.
        /// </summary>
        void iSaveRows(StreamWriter writer, bool bTested,
            bool bCreateModelLog = false)
        {
            foreach (XmlElement xLin in m_tableNode.ChildNodes)
            {
                iSaveRow(writer, xLin, bTested, bCreateModelLog);
            }
        }
        /// <summary>
        /// Writes cell values in child order and inserts the status before the cell at index
        /// drivenCount, matching the header only when cells list driven controls first. For
        /// example, 2 driven cells p,c then a,b with status S give p, c, S, a, b. When nothing is
        /// driven, S comes first.
        /// </summary>
        void iSaveRow(StreamWriter writer, XmlElement row, bool bTested,
            bool bCreateModelLog)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            string status = bCreateModelLog ?
                row.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_SAVE_STATUS)
                : row.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_STATUS);
            int rowChilder = row.ChildNodes.Count;
            int drivenCount = m_drivenVariableList.Count;
            for (int i = 0; i < rowChilder; ++i)
            {
                if (bTested && i == drivenCount)
                {
                    if (i > 0)
                    {
                        str.Append("\t");
                    }
                    str.Append(status);
                    if (i == 0)
                    {
                        // status does not appear together with driven variables;
                        str.Append("\t");
                    }
                }
                if (i > 0)
                {
                    str.Append("\t");
                }
                XmlElement cel = (row.ChildNodes[i] as XmlElement);

                str.Append(cel.GetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE));
            }

            // Only succeeded rows get the file-path column, so failed rows end one column shorter.
            if (bCreateModelLog && status == (CRecursiveXMLDefinition.ROW_ATTR_STATUS_SUCCEEDED))
            {
                string file_path = row.GetAttribute(CRecursiveXMLDefinition.ROW_ATTR_FILE_LOC);
                str.Append("\t");
                str.Append(file_path);
            }
            writer.WriteLine(str.ToString());
        }

        /// <summary>
        /// Returns the value of the first cell whose control id is 999, or null when the row has
        /// none.
        /// </summary>
        string iGetConfigurationName(XmlElement row)
        {
            foreach (XmlElement cel in row.ChildNodes)
            {
                long ctrlID = long.Parse(cel.GetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID));
                if (999L == ctrlID)
                {
                    return cel.GetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE);
                }
            }
            return null;
        }
        /// <summary>
        /// Set by iDetermineXids; when several driven variables share a type, the last one in the
        /// list wins.
        /// </summary>
        long configXid
        {
            get { return m_configXid; }
            set { m_configXid = value; }
        }

        long partNumXid
        {
            get { return m_partNumXid; }
            set { m_partNumXid = value; }
        }

        void iDetermineXids()
        {
            foreach (CDTVariable v in m_drivenVariableList)
            {
                switch (v.type)
                {
                    case CDTVariable.variableType_e.DVT_PARTNUMBER:
                        partNumXid = v.id();
                        break;

                    case CDTVariable.variableType_e.DVT_CONFIGURATION:
                        configXid = v.id();
                        break;
                }
            }
        }

        /// <summary>
        /// Both start at 0 and stay there until iDetermineXids finds a variable of that type.
        /// </summary>
        long m_configXid = 0;
        long m_partNumXid = 0;

        private CmdInterface.IContentXml m_xmlCoupler;
        private CmdInterface.IContentDT m_dtCoupler;
        private CmdInterface.IContentFile m_fileCoupler;
        private DesignTable m_designTable;
        /// <summary>
        /// Overwritten by each saveModels call and read by iProceedWithFileSave and iSaveToFile.
        /// </summary>
        bool m_skipFiles = true;
        private XmlDocument m_xmlDocument;
        private XmlElement m_tableNode;
        private XmlElement m_headerNode;
        private XmlElement m_countNode;
        private long m_failedCount;
        private long m_processedCount;
        private long m_skipReplaceCount = 0;
        /// <summary>
        /// Cap read by iProcess and iTestRowSelector; it is set separately by each run.
        /// </summary>
        private long m_maxProcessCount;
        /// <summary>
        /// Inclusive 1-based row range used by iSaveRowSelector.
        /// </summary>
        private long m_fromCount;
        private long m_toCount;

        /// <summary>
        /// Base directory for output folders; it stays null until saveModels sets it.
        /// </summary>
        string m_saveDestPath = null;
        /// <summary>
        /// Rebuilt by iSetupVariables on each initialize; m_idMap indexes the variables of both
        /// lists by control id.
        /// </summary>
        List<CDTVariable> m_drivingVariableList;
        List<CDTVariable> m_drivenVariableList;
        Dictionary<long, CDTVariable> m_idMap;
    }
}
