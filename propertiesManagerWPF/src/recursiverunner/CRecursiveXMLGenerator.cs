/*
 * Builds one XML document that lists the columns of a table of variable values and then one row
 * per call. The document holds a declaration, a document type and a root element, with a header
 * that describes the columns followed by a table of rows. Callers must call initialize first,
 * because addRow appends to the table element it creates. They then call addRow once per row and
 * done last, which appends a row count and a time stamp to the header and drops the element
 * references. The same column filter is used in the header and in each row, so row cells match
 * header controls by id.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace propertiesManagerWPF.recursiverunner
{
    class CRecursiveXMLGenerator
    {
        public CRecursiveXMLGenerator()
        {

        }

        /// <summary>
        /// Returns the same document instance every time, and it stays readable after done.
        /// </summary>
        public XmlDocument xmlDocument
        {
            get
            {
                return m_xmlDocument;
            }
        }

        /// <summary>
        /// Call once, before any addRow or done call, because both rely on the header and table
        /// elements this creates.
        /// </summary>
        public void initialize(List<CDTVariable> drivenVars, List<CDTVariable> drivingVars)
        {
            iInitialize(drivenVars, drivingVars);
        }

        /// <summary>
        /// Must come after initialize. Afterwards the element fields are null, so a later addRow or
        /// a second done throws NullReferenceException.
        /// </summary>
        public void done()
        {
            iAddCount();
            iAddTimeStamp();

            m_headerNode = null;
            m_tableNode = null;
            m_rootNode = null;
        }

        /// <summary>
        /// The counter goes up before the row is written, so after three calls the count written by
        /// done reads "3".
        /// </summary>
        public void addRow(List<CDTVariable> drivenVars, List<CDTVariable> drivingVars)
        {
            m_partNumberCount++;
            iAddRow(drivenVars, drivingVars);
        }

        /// <summary>
        /// The order matters: the declaration has to be the document's first node, and the header
        /// is added before the table so it comes first under the root.
        /// </summary>
        private void iInitialize(List<CDTVariable> drivenVars, List<CDTVariable> drivingVars)
        {
            try
            {
                iAddDTD();
                iAddRootNode();
                iAddHeader(drivenVars, drivingVars);
                iAddTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void iAddDTD()
        {
            XmlDeclaration xmlDeclaration = m_xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            m_xmlDocument.AppendChild(xmlDeclaration);

            // The document type is named "data", has no public or system id, and takes its
            // internal subset from the definitions.
            XmlDocumentType dtype = m_xmlDocument.CreateDocumentType("data", null, null, CRecursiveXMLDefinition.DTD);
            m_xmlDocument.AppendChild(dtype);
        }

        private void iAddRootNode()
        {
            m_rootNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.ROOTTAG);
            m_xmlDocument.AppendChild(m_rootNode);
        }

        private void iAddHeader(List<CDTVariable> drivenVars, List<CDTVariable> drivingVars)
        {
            m_headerNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.HEADTAG);
            m_headerNode.SetAttribute(CRecursiveXMLDefinition.ATTRID, CRecursiveXMLDefinition.HEADTAG);
            m_rootNode.AppendChild(m_headerNode);

            XmlElement controlListNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.CONTROLLISTTAG);
            controlListNode.SetAttribute(CRecursiveXMLDefinition.ATTRID, CRecursiveXMLDefinition.CONTROLLISTTAG);
            m_headerNode.AppendChild(controlListNode);

            foreach (CDTVariable var in drivenVars)
            {
                // Configuration variables are listed even when their dtname is empty. Any other
                // driven variable needs a non-empty dtname to become a column.
                if (CDTVariable.variableType_e.DVT_CONFIGURATION == var.type || !string.IsNullOrEmpty(var.dtname()))
                {
                    XmlElement controlNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.CONTROLTAG);
                    controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID, var.id().ToString());
                    controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_NAME, var.name());
                    controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_DTNAME, var.dtname());
                    controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_DRIVEN, CRecursiveXMLDefinition.TRUEVALUE);

                    // Only part-number and configuration variables get an extra flag; every other
                    // type gets none.
                    switch (var.type)
                    {
                        case CDTVariable.variableType_e.DVT_PARTNUMBER:
                            controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_PARTNUMBER, CRecursiveXMLDefinition.TRUEVALUE);
                            break;
                        case CDTVariable.variableType_e.DVT_CONFIGURATION:
                            controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONFIGURATION, CRecursiveXMLDefinition.TRUEVALUE);
                            break;
                    }

                    controlListNode.AppendChild(controlNode);
                }
            }

            // Driving variables need a non-empty dtname and get no driven flag.
            foreach (CDTVariable var in drivingVars)
            {
                if (!string.IsNullOrEmpty(var.dtname()))
                {
                    XmlElement controlNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.CONTROLTAG);
                    controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_CONTROLID, var.id().ToString());
                    controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_NAME, var.name());
                    controlNode.SetAttribute(CRecursiveXMLDefinition.CONTROL_ATTR_DTNAME, var.dtname());
                    controlListNode.AppendChild(controlNode);
                }
            }
        }

        /// <summary>
        /// Called from done, so the count comes after the control list inside the header.
        /// </summary>
        private void iAddCount()
        {
            XmlElement countNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.COUNTTAG);
            countNode.SetAttribute(CRecursiveXMLDefinition.ATTRID, CRecursiveXMLDefinition.COUNTTAG);
            countNode.SetAttribute(CRecursiveXMLDefinition.COUNT_ATTR_TOTAL, m_partNumberCount.ToString());
            m_headerNode.AppendChild(countNode);
        }

        private void iAddTimeStamp()
        {
            // The time is converted to UTC, but ToLongTimeString keeps only the time of day,
            // formatted for the current culture, with no date.
            DateTime dateTime = DateTime.Now;
            dateTime = dateTime.ToUniversalTime();

            XmlElement timeStampNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.TIMESTAMP);
            timeStampNode.SetAttribute(CRecursiveXMLDefinition.ATTRID, CRecursiveXMLDefinition.TIMESTAMP);
            timeStampNode.SetAttribute(CRecursiveXMLDefinition.TIMESTAMP_ATTR_VALUE, dateTime.ToLongTimeString());
            m_headerNode.AppendChild(timeStampNode);
        }

        private void iAddTable()
        {
            m_tableNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.TABLETAG);
            m_tableNode.SetAttribute(CRecursiveXMLDefinition.ATTRID, CRecursiveXMLDefinition.TABLETAG);
            m_rootNode.AppendChild(m_tableNode);
        }


        /// <summary>
        /// Columns use the same filters and order as the header, so each cell's id matches a header
        /// control.
        /// </summary>
        private void iAddRow(List<CDTVariable> drivenVars, List<CDTVariable> drivingVars)
        {
            XmlElement rowNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.ROWTAG);
            m_tableNode.AppendChild(rowNode);

            foreach (CDTVariable variable in drivenVars)
            {
                if (CDTVariable.variableType_e.DVT_CONFIGURATION == variable.type || !string.IsNullOrEmpty(variable.dtname()))
                {
                    XmlElement columnNode = iCreateColumn(variable.id().ToString(), variable.current);
                    rowNode.AppendChild(columnNode);
                }
            }

            // The weight adds up currentWeight for every driving variable, including those left
            // out as columns. For example, weights 2, 0 and 3 give "5".
            int rowWeight = 0;

            foreach (CDTVariable variable in drivingVars)
            {
                rowWeight += variable.currentWeight;

                if (!string.IsNullOrEmpty(variable.dtname()))
                {
                    XmlElement columnNode = iCreateColumn(variable.id().ToString(), variable.current);
                    rowNode.AppendChild(columnNode);
                }
            }

            rowNode.SetAttribute(CRecursiveXMLDefinition.ROW_ATTR_WEIGHT, rowWeight.ToString());
        }

        /// <summary>
        /// Creates the element but does not attach it; the caller appends it to the row.
        /// </summary>
        private XmlElement iCreateColumn(string xid, string value)
        {
            XmlElement columnNode = m_xmlDocument.CreateElement(CRecursiveXMLDefinition.COLUMNTAG);
            columnNode.SetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_ID, xid);
            columnNode.SetAttribute(CRecursiveXMLDefinition.COLUMN_ATTR_VALUE, value);
            return columnNode;
        }



        private XmlDocument m_xmlDocument = new XmlDocument();
        private XmlElement m_rootNode;
        private XmlElement m_tableNode;
        private XmlElement m_headerNode;
        
        /// <summary>
        /// Counts addRow calls over the whole life of the instance; nothing resets it.
        /// </summary>
        private long m_partNumberCount;
    }

}
