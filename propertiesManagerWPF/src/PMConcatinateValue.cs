/*
 * Represents a ConcatinateValue logical node. It either wraps an XML element read from a loaded
 * sheet or creates a new element under a parent node through the static factory. In both cases the
 * node takes a sheet-local id from the sheet.
 */
using System.Collections.Specialized;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMConcatinateValue : PMLogicalNode
    {
        /// <summary>
        /// Keeps entries in insertion order with lookup by key or by position; 10 is only the
        /// starting capacity.
        /// </summary>
        public OrderedDictionary values = new OrderedDictionary(10);

        public PMConcatinateValue(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            m_id = inputSheet.GetNextLocalId();
        }

        protected PMConcatinateValue(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            // Requires the sheet's placement parent to be a PMDocument with a loaded document,
            // because the new element is created from that document.
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("ConcatinateValue");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            placementParent = parentNode;
        }

        public static PMConcatinateValue AddNewConcatinateValue(PMSheet inputSheet, PMElementNode parentNode)
        {
            // Passes -1 as the placement index, whereas PMDefault passes the parent's child count.
            return AddNewConcatinateValue(inputSheet, parentNode, -1);
        }

        public static PMConcatinateValue AddNewConcatinateValue(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMConcatinateValue newConcatinateValue = new PMConcatinateValue(inputSheet, parentNode);
            AddNewElementNode(newConcatinateValue, inputSheet, parentNode, placementIndex);
            return newConcatinateValue;
        }
    }
}
