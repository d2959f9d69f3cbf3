/*
 * Wraps a ColumnLookup XML element as a logical node of a sheet, keeping its name and map
 * attributes in fields that write straight back to the element. Instances come either from an
 * existing element during load or, through AddNewColumnLookup, from a fresh element appended under
 * a parent node and then registered by AddNewElementNode.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMColumnLookup : PMLogicalNode
    {
        private string m_name;
        /// <summary>
        /// Each set also writes the attribute, so xmlElement must be assigned before name or map
        /// is.
        /// </summary>
        public string name { get { return m_name; } set { m_name = value; xmlElement.SetAttribute("name", m_name); } }
        private string m_map;
        public string map { get { return m_map; } set { m_map = value; xmlElement.SetAttribute("map", m_map); } }

        public PMColumnLookup(XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            this.m_id = this.sheet.GetNextLocalId();

            // A missing attribute reads as an empty string and is then written back as an empty
            // attribute.
            this.name = element.GetAttribute("name");
            this.map = element.GetAttribute("map");
        }

        protected PMColumnLookup(PMSheet inputSheet, PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            this.xmlElement = ((this.sheet.placementParent as PMDocument).document.CreateElement("ColumnLookup"));
            parentNode.xmlElement.AppendChild(this.xmlElement);
            this.m_id = this.sheet.GetNextLocalId();

            this.name = "";
            this.map = "";

            this.placementParent = parentNode;
        }

        public static PMColumnLookup AddNewColumnLookup(PMSheet inputSheet, PMElementNode parentNode)
        {
            // defaults to -1 so it is set to the last item
            return AddNewColumnLookup(inputSheet, parentNode, -1);
        }

        public static PMColumnLookup AddNewColumnLookup(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMColumnLookup newLookup = new PMColumnLookup(inputSheet, parentNode);
            AddNewElementNode(newLookup, inputSheet, parentNode, placementIndex);
            return newLookup;
        }
    }
}
