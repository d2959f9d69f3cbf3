/*
 * Holds a literal text value in the element's "value" attribute. A new node is created under a
 * parent with "Default Text", and both loaded and new nodes take a sheet-local id instead of
 * reading one from XML.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMGetText : PMLogicalNode
    {
        public PMGetText(XmlElement element, PMSheet inputSheet) : base()
        {
            xmlElement = element;
            sheet = inputSheet;
            m_id = inputSheet.GetNextLocalId();
            theValue = element.GetAttribute("value");
        }

        protected PMGetText(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("GetText");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            theValue = "Default Text";
            placementParent = parentNode;
        }

        public static PMGetText AddNewGetText(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewGetText(inputSheet, parentNode, -1);
        }

        public static PMGetText AddNewGetText(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMGetText newGetText = new PMGetText(inputSheet, parentNode);
            AddNewElementNode(newGetText, inputSheet, parentNode, placementIndex);
            return newGetText;
        }

        /// <summary>
        /// Each assignment writes the attribute before the field, so the XML and the property stay
        /// in step.
        /// </summary>
        public string theValue
        {
            get
            {               
                return m_theValue; 
            }
            set
            {
                xmlElement.SetAttribute("value", value);
                m_theValue = value;
            }
        }

        private string m_theValue;
    }
}
