/*
 * Wraps a Page3DCC XML element, either read from an existing element or created new under a parent
 * node, and supplies its control and properties template names. Unlike the page types, it derives
 * no xId. When populating, it contributes an empty rules element under the given parent.
 */
using System.Windows;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Represents a Page3DCC element. When populated it writes a "rules" element.
    /// </summary>
    public class PMPage3DCC : PMVisibleContainerElement
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="PMPage3DCC"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="inputSheet">The input sheet.</param>
        public PMPage3DCC(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;

            sheet = inputSheet;

            id = element.GetAttribute("id");

            ControlTemplateName = "Page3DCCControlTemplate";
            ControlPreviewTemplateName = "Page3DCCControlTemplate";
            PropertiesTemplateName = "Page3DCCPropertiesTemplate";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PMPage3DCC"/> class.
        /// </summary>
        /// <param name="inputSheet">The input sheet.</param>
        /// <param name="parentNode">The parent node.</param>
        protected PMPage3DCC(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;

            // The element is created in the sheet's document, which requires the sheet's
            // placementParent to be a PMDocument, and is appended last under the parent's XML
            // element.
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("Page3DCC");

            parentNode.xmlElement.AppendChild(xmlElement);

            id = sheet.GetNextId();

            // The placement parent is set here; the final position among the parent's placement
            // children is left to AddNewElementNode.
            placementParent = parentNode;

            ControlTemplateName = "Page3DCCControlTemplate";
            ControlPreviewTemplateName = "Page3DCCControlTemplate";
            PropertiesTemplateName = "Page3DCCPropertiesTemplate";
        }

        public static PMPage3DCC AddNewPage3DCC(
            PMSheet inputSheet,
            PMElementNode parentNode)
        {
            // The default placement index here is 0, not -1 as in the other AddNew methods of this
            // kind.
            return AddNewPage3DCC(
                inputSheet,
                parentNode,
                0);
        }

        public static PMPage3DCC AddNewPage3DCC(
            PMSheet inputSheet,
            PMElementNode parentNode,
            int placementIndex)
        {
            PMPage3DCC newnode =
                new PMPage3DCC(
                inputSheet,
                parentNode);

            AddNewElementNode(
                newnode,
                inputSheet,
                parentNode,
                placementIndex);
            return newnode;
        }

        public override XmlElement LocalPopulate3DCC(XmlDocument xmlDocument, XmlElement parentElement)
        {
            // Adds a new empty rules element as the last child of parentElement and returns that
            // new element, not parentElement, to the caller.
            XmlElement rulesElem = xmlDocument.CreateElement("rules");
            parentElement.AppendChild(rulesElem);
            return rulesElem;
        }
    }
}
