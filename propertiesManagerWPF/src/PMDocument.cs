/*
 * Holds the loaded XmlDocument, the sheet built from it and two id counters. Populate must run
 * first. It finds the Sheet element, builds and fills the sheet, resolves references and drops
 * unused tables. Create3DCCXml later hands a second document to that sheet. The virtual create
 * methods send node construction to the element helper, so a subclass can replace the factory.
 */
using System;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMDocument : PMNode
    {
        private PMSheet m_sheet;
        private XmlDocument m_document;
		private XmlDocument m_ccdocument;
        private PMElementHelper m_elementHelper;
        private int m_localIdValue;
        private int m_newIdValue;


        public PMDocument(PMElementHelper helper)
        {
            m_elementHelper = helper;
            // Both counters start at 1, so the first local id and the first new id handed out are
            // both 1.
            m_localIdValue = 1;
            m_newIdValue = 1;
        }

        public PMElementHelper elementHelper
        {
            get { return m_elementHelper; }
        }

        public PMSheet sheet
        {
            get { return m_sheet; }
            set { m_sheet = value; }
        }

        public XmlDocument document
        {
            get { return m_document; }
            set { m_document = value; }
        }
		
		public XmlDocument ccdocument
        {
            get { return m_ccdocument; }
            set { m_ccdocument = value; }
        }

        public int localIdValue
        {
            get
            {
                // Each read advances the counter and returns 1, 2, 3 and so on, so every read must
                // be used as a distinct id.
                return this.m_localIdValue++;
            }
        }

        public int newIdValue
        {
            get
            {
                // 999 is skipped: after 998 is returned, the next read yields 1000 and then 1001.
                if (this.m_newIdValue == 999)
                {
                    this.m_newIdValue = 1000;
                }
                return this.m_newIdValue++;
            }
        }
		
		public void Create3DCCXml(XmlDocument the3DCCDocument)
        {
            // Needs sheet to have been set by an earlier Populate call.
            ccdocument = the3DCCDocument;
            sheet.Populate3DCC(ccdocument);
        }

        public void Populate(XmlDocument theDocument, DTFormsComponentWin_c theWindow)
        {
            document = theDocument;
            XmlNodeList tempNodeList = document.ChildNodes;
            // Only element children named Sheet are used; XML allows a single root element, so at
            // most one sheet is built.
            for (int tempCount = tempNodeList.Count, i = 0; i < tempCount; i++)
            {
                XmlElement elementTempNode = tempNodeList[i] as XmlElement;
                if (elementTempNode != null)
                {
                    if (elementTempNode.Name == "Sheet")
                    {
                        if(theWindow.commandType == eCommandType.cmd3DCCBuilder)
                        {
							var tablesChildCcNodeCc = elementTempNode.GetElementsByTagName("Tables");
							// Expects a Tables element under the sheet whose readFromDesignTable
							// attribute holds true or false in any letter case, otherwise
							// bool.Parse throws.
							propertyManagerWPFAppData.Instance.ReadFromDesignTable = bool.Parse(tablesChildCcNodeCc[0].Attributes["readFromDesignTable"].Value.ToString());
						}
                        
						sheet = makeNewSheet(elementTempNode, this, theWindow);
                        sheet.PopulateSheet(theWindow);
                        // References are resolved only after the whole sheet has been populated,
                        // and unused tables are removed after that.
                        sheet.PopulateReferences();
                        sheet.removeUnusedTables();
                    }
                }
            }
        }

        virtual protected PMSheet makeNewSheet(XmlElement elementTempNode, PMDocument doc, DTFormsComponentWin_c inputWindow)
        {
            return new PMSheet(elementTempNode, doc, inputWindow);
        }

        virtual public PMElementNode createDataNodeChild(XmlElement element, PMSheet inputSheet)
        {
            return m_elementHelper.dataNodeChild(element, inputSheet);
        }

        virtual public PMElementNode createLogicalNodeChild(XmlElement element, PMSheet inputSheet)
        {
            return m_elementHelper.logicalNodeChild(element, inputSheet);
        }

        virtual public PMElementNode createVisibleElementChild(XmlElement element, PMSheet inputSheet)
        {
            return m_elementHelper.visibleElementChild(element, inputSheet);
        }
    }
}
