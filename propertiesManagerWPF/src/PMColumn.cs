/*
 * Wraps a "Column" XML element as a named table cell, with name, value and icon kept in fields and
 * mirrored into XML attributes. Changing the value notifies bindings and clears the app's
 * saved-state flag, and get3DCCName gives the column's name as written to the output table.
 */
using Microsoft.VisualBasic;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMColumn : PMDataNode
    {
        public const int KATAKANA_RANGE_MIN = 65381;
        public const int KATAKANA_RANGE_MAX = 65439;

        /// <summary>
        /// Name, value and icon fields mirror the XML attributes of the same names; the id is not
        /// stored in the XML.
        /// </summary>
        private string m_name;
        private string m_theValue = "";
        private string m_icon;

        public string name
        {
            get
            {
                return m_name;
            }
            set
            {
                xmlElement.SetAttribute("name", value);
                m_name = value;
            }
        }

        /// <summary>
        /// For design tables the "RowName" column maps to "configurationname"; every other name is
        /// converted to full-width characters and recorded against its original.
        /// </summary>
        public string get3DCCName(bool bDesignTable)
        {
            // The column name in the output table is different in design tables than regular 3DCC.
            if (bDesignTable == true && m_name == "RowName")
            {
                // Don't translate row name column for design tables.
                return "configurationname";
            }
            else
            {
                // The converted name is added to stringConvertor's map together with the original
                // name.
                string m_name_converted = stringConvertor.convertHalfWidthToFullWidth(m_name);
                stringConvertor.addConvertedStringsToMap(m_name_converted, m_name);
                return m_name_converted;
            }
        }

        /// <summary>
        /// The value setter always rewrites the attribute and notifies, but clears isSaveUpToDate
        /// only when the value really changes.
        /// </summary>
        public string theValue
        {
            get
            {
                return m_theValue;
            }
            set
            {
                // Assigning the value it already holds leaves the saved state untouched.
                if (value != m_theValue)
                {
                    propertyManagerWPFAppData.Instance.isSaveUpToDate = false;
                }
                xmlElement.SetAttribute("value", value);
                m_theValue = value;
                Notify("theValue");
            }
        }

        public string icon
        {
            get
            {
                return m_icon;
            }
            set
            {
                xmlElement.SetAttribute("icon", value);
                m_icon = value;
            }
        }

        /// <summary>
        /// Loads a cell from its XML element; the id is a local id taken from the sheet.
        /// </summary>
        public PMColumn(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            name = element.GetAttribute("name");
            theValue = element.GetAttribute("value");
            icon = element.GetAttribute("icon");
            // A fresh local id is drawn on each load, so ids are not kept across saves.
            m_id = inputSheet.GetNextLocalId();
        }

        /// <summary>
        /// Creates and appends a new element under the parent's XML before the setters run, since
        /// they write into xmlElement.
        /// </summary>
        protected PMColumn(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            // Like the check box, the element comes from the document reached through
            // sheet.placementParent.
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("Column");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            name = "ColumnName";
            theValue = "";
            icon = "";
            placementParent = parentNode;
        }

        public static PMColumn AddNewColumn(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewColumn(inputSheet, parentNode, -1);
        }

        /// <summary>
        /// placementIndex is passed on unchanged to AddNewElementNode; the two-argument overload
        /// passes -1.
        /// </summary>
        public static PMColumn AddNewColumn(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMColumn newColumn = new PMColumn(inputSheet, parentNode);
            AddNewElementNode(newColumn, inputSheet, parentNode, placementIndex);
            return newColumn;
        }
    }
}
