/*
 * Acts as the root element of a property sheet and holds the id registries that nested nodes use
 * to allocate and look up identifiers. GetNextId and ConvertId draw numbers from the parent
 * PMDocument and retry until they find an id or xId not already taken, while idElements maps ids
 * to nodes for GetIdElement. PopulateSheet builds the children and upgrades version 1.00 tables
 * before stamping the version as 2.00. The sheet also prunes tables that no page references and
 * seeds the 3DCC rules export, numbering its ids through a counter that Populate3DCC resets.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;


using System.Xml;
using System.Text.RegularExpressions;

namespace propertiesManagerWPF
{
    #region PMSheet
    public class PMSheet : PMVisibleContainerElement
    {
        /// <summary>
        /// Cleared at the start of each Populate3DCC run.
        /// </summary>
        public OrderedDictionary id3DCCDictionary = new OrderedDictionary(50);
        private OrderedDictionary idElements = new OrderedDictionary(50);
        /// <summary>
        /// Read by ConvertId to see whether a candidate xId is already held by an element other
        /// than this sheet.
        /// </summary>
        public OrderedDictionary xIdElements = new OrderedDictionary(50);
        public OrderedDictionary m_childrenUpdateTables = new OrderedDictionary();
        private int m_3DCCIdCounter;
        public PMTables tables
        {
            get { PMTables tempModel = null; return getChild<PMTables>(tempModel); }
        }
        /// <summary>
        /// Typed child lookups through getChild; removeUnusedTables treats a null result from the
        /// page lookups as an absent page.
        /// </summary>
        public PMPage3DCC page3DCC
        {
            get { PMPage3DCC tempModel = null; return getChild<PMPage3DCC>(tempModel); }
        }
        public PMPage pmPage
        {
            get { PMPage tempModel = null; return getChild<PMPage>(tempModel); }
        }
        public PMPreviewPage pmPreviewPage
        {
            get { PMPreviewPage tempModel = null; return getChild<PMPreviewPage>(tempModel); }
        }
        private string m_version;
        public DTFormsComponentWin_c m_pmWindow;

        public string version
        {
            get { return m_version; }
            set
            {
                m_version = value;
                xmlElement.SetAttribute("version", value);
            }
        }

        /// <summary>
        /// OrderedDictionary.Add throws ArgumentException if child.id is already registered and
        /// ArgumentNullException for a null id.
        /// </summary>
        public void AddIdElement(PMElementNode child)
        {
            idElements.Add(child.id, child);
        }

        public bool HasIdElement(string inputId)
        {
            return idElements.Contains(inputId);
        }

        /// <summary>
        /// Ids that are not registered are ignored.
        /// </summary>
        public void RemoveIdElement(string id)
        {
            if (idElements.Contains(id))
                idElements.Remove(id);
        }

        /// <summary>
        /// Returns null for a null id or one that is not registered, instead of throwing.
        /// </summary>
        public PMElementNode GetIdElement(string id)
        {
            if ((id != null) && idElements.Contains(id))
            {
                return idElements[id] as PMElementNode;
            }
            return null;
        }

        /// <summary>
        /// Builds ids of the form "_localStringId__N" from the document's localIdValue; unlike
        /// GetNextId, it does not check idElements.
        /// </summary>
        public string GetNextLocalId()
        {

            int newIdValue = (placementParent as PMDocument).localIdValue;
            return "_localStringId__" + Convert.ToString(newIdValue);
        }

        /// <summary>
        /// Produces "id_N" from the document's newIdValue and retries while the candidate is
        /// registered or equals the sheet's own id. The loop ends only when newIdValue yields an
        /// unused number, and sheet must already be set because its id is compared.
        /// </summary>
        public string GetNextId()
        {
            int newIdValue = (placementParent as PMDocument).newIdValue;
            string newId = "id_" + Convert.ToString(newIdValue);

            while (idElements.Contains(newId) || newId == sheet.id)
            {
                newIdValue = (placementParent as PMDocument).newIdValue;
                newId = "id_" + Convert.ToString(newIdValue);
            }

            return newId;
        }

        /// <summary>
        /// Uses "Dummy" as the fallback prefix.
        /// </summary>
        public string ConvertId(string inputPrepend, string inputId)
        {
            return ConvertId(inputPrepend, inputId, "Dummy");
        }

        /// <summary>
        /// Derives a readable identifier from a name. Non-word characters are stripped, and an
        /// empty result falls back to alternate. If the id has no underscore, the bare name is used
        /// unless another element holds it, and after that name_N with fresh numbers. Otherwise the
        /// bare name is tried, then the name plus the id's second underscore part, then name_N.
        /// Example: name "My Sheet!" with id "id_7" tries "MySheet", then "MySheet_7", then
        /// "MySheet_" plus a new number. An existing entry counts as free only when it maps to this
        /// sheet, and the method only reads xIdElements.
        /// </summary>
        public string ConvertId(string inputPrepend, string inputId, string alternate)
        {
            if ((inputPrepend == "") || (inputPrepend == null))
            {
                inputPrepend = alternate;
            }

            char separator = '_';
            string retId;

            string inputPrependSanitized = Regex.Replace(inputPrepend, @"[^\w]+", "");
            if ((inputPrependSanitized == "") || (inputPrependSanitized == null))
            {
                inputPrependSanitized = alternate;
            }

            int newIdValue = 0;
            string[] tempArray = inputId.Split(separator);
            if (tempArray.Length <= 1)
            {
                retId = inputPrependSanitized;
                while (xIdElements.Contains(retId) && (xIdElements[retId] != this))
                {
                    newIdValue = (placementParent as PMDocument).newIdValue;
                    retId = inputPrependSanitized + "_" + Convert.ToString(newIdValue);
                }
            }
            else
            {
                retId = inputPrependSanitized;
                if (xIdElements.Contains(retId) && (xIdElements[retId] != this))
                {
                    retId = inputPrependSanitized + "_" + tempArray[1];
                    while (xIdElements.Contains(retId) && (xIdElements[retId] != this))
                    {
                        newIdValue = (placementParent as PMDocument).newIdValue;
                        retId = inputPrependSanitized + "_" + Convert.ToString(newIdValue);
                    }
                }
            }
            return retId;
        }

        #region creation and population
        /// <summary>
        /// id is read before title because the title setter computes xId from both. The version and
        /// helpButton setters write their values back, so a missing helpButton is written as
        /// "false".
        /// </summary>
        public PMSheet(XmlElement element, PMNode parent, DTFormsComponentWin_c inputWindow)
        {
            xmlElement = element;
            id = element.GetAttribute("id");
            version = element.GetAttribute("version");
            theClass = element.GetAttribute("class");
            title = element.GetAttribute("title");
            helpButton = element.GetAttribute("helpButton");
            if ((xId == "") || (xId == null))
            {
                xId = this.ConvertId(title, id, "Sheet");
            }

            m_pmWindow = inputWindow;
            placementParent = parent;
            ControlTemplateName = "SheetControlTemplate";
            ControlPreviewTemplateName = "SheetControlTemplate";
            PropertiesTemplateName = "SheetPropertiesTemplate";
        }
        #endregion
        #region constructors
        /// <summary>
        /// Appending to the XmlDocument itself makes the new Sheet element the document element,
        /// which XmlDocument allows only while it has none. The defaults mark the sheet as version
        /// 2.00 with a help button.
        /// </summary>
        protected PMSheet(PMDocument parentDocument)
        {
            xmlElement = parentDocument.document.CreateElement("Sheet");
            parentDocument.document.AppendChild(xmlElement);
            placementParent = parentDocument;
            version = "2.00";
            helpButton = "true";
            theClass = "TemplateWPF.UcPrimaryNameSubWin_c";
            ControlTemplateName = "SheetControlTemplate";
            ControlPreviewTemplateName = "SheetControlTemplate";
            PropertiesTemplateName = "SheetPropertiesTemplate";
        }

        /// <summary>
        /// sheet is set to the new node first because GetNextId compares against sheet.id, and id
        /// is assigned before title so the title setter can derive xId. The sheet then registers
        /// itself in idElements like any other element.
        /// </summary>
        public static PMSheet AddNewSheet(PMDocument parentDocument, DTFormsComponentWin_c pmWindow)
        {
            PMSheet newElementNode = new PMSheet(parentDocument);

            newElementNode.sheet = newElementNode;
            parentDocument.sheet = newElementNode;
            newElementNode.id = newElementNode.GetNextId();
            newElementNode.title = "TemplateWPF";
            newElementNode.AddIdElement(newElementNode);
            newElementNode.m_pmWindow = pmWindow;
            return newElementNode;
        }

        /// <summary>
        /// ConvertTables runs on the version read from XML before that version is overwritten with
        /// "2.00"; swapping the two lines would skip the table upgrade for 1.00 files.
        /// </summary>
        public void PopulateSheet(DTFormsComponentWin_c theWindow)
        {
            sheet = this;
            this.Populate(theWindow);
            ConvertTables(sheet.version, "2.00");
            sheet.version = "2.00";
        }

        public void ConvertTables(string oldVersion, string newVersion)
        {
            if (oldVersion.Equals("1.00") && newVersion.Equals("2.00"))
            {
                for (int i = 0; i < this.placementChildList.Count; i++)
                    recursiveConvertTables(this.placementChildList[i] as PMElementNode, oldVersion, newVersion);
                }
        }

        /// <summary>
        /// Descends through the children but stops at each PMValuesLookup, whose table is converted
        /// instead; nodes below a lookup are not visited.
        /// </summary>
        private void recursiveConvertTables(PMElementNode currentNode, string oldVersion, string newVersion)
        {
            if (currentNode is PMValuesLookup)
                convertValuesLookupTable(currentNode as PMValuesLookup, oldVersion, newVersion);
            else
                for (int j = 0; j < currentNode.placementChildList.Count; j++)
                    recursiveConvertTables(currentNode.placementChildList[j] as PMElementNode, oldVersion, newVersion);
        }

        /// <summary>
        /// The lookup's table attribute is an id resolved through idElements; if it is missing or
        /// not a PMTable, null is passed on as historicTable. Conversion happens only when the
        /// lookup's parent is a visible element, whose id is passed to convertTable.
        /// </summary>
        private void convertValuesLookupTable(PMValuesLookup localValuesLookup, string oldVersion, string newVersion)
        {
            if (oldVersion == "1.00" && newVersion == "2.00")
            {
                string historicTableId = localValuesLookup.table;
                PMTable historicTable = sheet.GetIdElement(historicTableId) as PMTable;
                if (localValuesLookup.placementParent is PMVisibleElement)
                    PMTable.convertTable((localValuesLookup.placementParent as PMVisibleElement).id, historicTable, oldVersion, newVersion);
                 }
             }

        /// <summary>
        /// Runs three passes over the tree in a fixed order: references, then current data parent
        /// lists, then visibility.
        /// </summary>
        public void PopulateReferences()
        {
            RecursePopulateReference(false);
            RecursivePopulateCurrentDataParentLists();
            RecursePopulateVisibility();
        }



        /// <summary>
        /// Gathers the table ids referenced from the 3DCC page, the page and the preview page,
        /// skipping pages that are absent, and always keeps DesignTable and DesignTable_dataBehind.
        /// Tables are removed from the end of the list backwards, so each removal leaves the
        /// indexes still to be checked unchanged.
        /// </summary>
        public void removeUnusedTables()
        {
            List<String> usedTables = new List<string>();//this is a list of tables to keep
            if (sheet.page3DCC != null)
                sheet.page3DCC.RecurseFindUsedTables(usedTables);
            if (sheet.pmPage != null)
                sheet.pmPage.RecurseFindUsedTables(usedTables);
            if (sheet.pmPreviewPage != null)
                sheet.pmPreviewPage.RecurseFindUsedTables(usedTables);
            if (!usedTables.Contains("DesignTable"))
            {
                usedTables.Add("DesignTable");
            }
            if (!usedTables.Contains("DesignTable_dataBehind"))
            {
                usedTables.Add("DesignTable_dataBehind");
            }
            for (int index = sheet.tables.placementChildList.Count - 1; index >= 0; index--)
            {
                PMTable localTable = sheet.tables.placementChildList[index] as PMTable;
                if (!usedTables.Contains(localTable.id))
                    localTable.RemoveElementNode();
            }
        }

        /// <summary>
        /// Returns the current counter and then advances it by 5, so after Populate3DCC resets it
        /// to 1 the ids run "1", "6", "11" and so on.
        /// </summary>
        public virtual string getNext3DCCId()
        {
            string localString = Convert.ToString(m_3DCCIdCounter);
            m_3DCCIdCounter += 5;
            return localString;
        }

        /// <summary>
        /// Resets the counter and id3DCCDictionary so each run numbers from 1. It then appends a
        /// "rules_data" root to xmlDocument, which must not already have a document element, and
        /// lets each child write into it.
        /// </summary>
        public virtual void Populate3DCC(XmlDocument xmlDocument)
        {
            m_3DCCIdCounter = 1;
            sheet.id3DCCDictionary.Clear();
            XmlElement rulesElement = xmlDocument.CreateElement("rules_data");
            xmlDocument.AppendChild(rulesElement);
            for (int i = 0; i < this.placementChildList.Count; i++)
              (this.placementChildList[i] as PMElementNode).Populate3DCC(xmlDocument, rulesElement);
        }

        /// <summary>
        /// These create methods delegate to the parent PMDocument's factory, passing this sheet;
        /// they return null when the parent is not a PMDocument.
        /// </summary>
        public virtual PMElementNode createVisibleElementChild(XmlElement element)
        {
            if (placementParent is PMDocument)
                return (placementParent as PMDocument).createVisibleElementChild(element, this);
            else return null;
        }

        public virtual PMElementNode createDataNodeChild(XmlElement element)
        {
            if (placementParent is PMDocument)
                return (placementParent as PMDocument).createDataNodeChild(element, this);
            else return null;
        }
        public virtual PMElementNode createLogicalNodeChild(XmlElement element)
        {
            if (placementParent is PMDocument)
                return (placementParent as PMDocument).createLogicalNodeChild(element, this);
            else
                return null;
        }
        #endregion
        #region actual properties
        private string m_class;
        public string theClass
        {
            get { return m_class; }
            set
            {
                xmlElement.SetAttribute("class", value);
                m_class = value;
            }
        }
        private string m_helpButton;
        /// <summary>
        /// The attribute is always written as "true" or "false", but the getter returns the value
        /// exactly as given, so an empty input reads back as empty while the XML says "false".
        /// </summary>
        public string helpButton
        {
            get { return m_helpButton; }
            set
            {
                if (value == "true")
                {
                    xmlElement.SetAttribute("helpButton", "true");
                }
                else
                {
                    xmlElement.SetAttribute("helpButton", "false");
                }
                m_helpButton = value;
            }
        }
        private string m_title;
        /// <summary>
        /// Changing the title recomputes xId from the title and id, with "Sheet" as the fallback
        /// prefix.
        /// </summary>
        public string title
        {
            get { return m_title; }
            set
            {
                xmlElement.SetAttribute("title", value);
                m_title = value;
                xId = ConvertId(m_title, id, "Sheet");
            }
        }
        public PMNumeric m_splitNumericParent;
        #endregion actual properties
    }
    #endregion PMSheet
}
