/*
 * Represents a text label element whose displayed text lives in the XML element's Content
 * attribute and is exposed as name. The parsing constructor wraps an existing Label element, and
 * the protected one builds a new element under a parent node with defaults. AddNewLabel pairs that
 * constructor with AddNewElementNode. Setting name rewrites the attribute, recomputes xId and
 * raises a notification, and three getters look up optional sub-elements.
 */
using System;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Label element that places some text onto the owner page.
    /// </summary>
    public class PMLabel : PMVisibleElement
    {
        /// <summary>
        /// Parse a Label element
        /// </summary>
        /// <param name="element">Xml Label element</param>
        /// <param name="inputSheet">Sheet Object that owns the Label element</param>
        public PMLabel(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;

            id = element.GetAttribute("id");
            // name maps to the Content attribute, not to a name attribute; its setter writes the
            // value back and derives xId, so id must already be set.
            name = element.GetAttribute("Content");
            indentLevel = element.GetAttribute("indentLevel");
            // The name setter has already set xId; this recomputes it only when that left it empty
            // or null.
            if (xId == "" || xId == null)
                xId = sheet.ConvertId(name, id, "Label");
            ControlTemplateName = "LabelControlTemplate";
            ControlPreviewTemplateName = "LabelControlPreviewTemplate";
            PropertiesTemplateName = "LabelPropertiesTemplate";
        }

        protected PMLabel(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("Label");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            // The default text "LabelName" is stored as the new element's Content attribute
            // through the name setter.
            name = "LabelName";
            indentLevel = "0";
            placementParent = parentNode;

            ControlTemplateName = "LabelControlTemplate";
            ControlPreviewTemplateName = "LabelControlPreviewTemplate";
            PropertiesTemplateName = "LabelPropertiesTemplate";
        }

        public static PMLabel AddNewLabel(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewLabel(inputSheet, parentNode, -1);
        }

        public static PMLabel AddNewLabel(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMLabel newLabel = new PMLabel(inputSheet, parentNode);
            AddNewElementNode(newLabel, inputSheet, parentNode, placementIndex);
            return newLabel;
        }

        public override void NotifyAll()
        {
            // The base class raises its notifications first, then the two properties Label adds.
            base.NotifyAll();
            Notify("name");
            Notify("indentLevel");
        }

        #region Label element properties
        public override string name
        {
            get { return m_name; }   // Value of the Label
            set
            {
                xmlElement.SetAttribute("Content", value);
                m_name = value;
                // xId follows the text, so changing the label's Content also changes the
                // identifier that ConvertId derives from it and id.
                xId = sheet.ConvertId(m_name, id, "Label");
                Notify("name");
            }
        }

        /// <summary>
        /// Concatinate value sub-element (if any) of the Label element.
        /// </summary>
        public PMConcatinateValue concatinateValue
        {
            get
            {
                // The three sub-element getters differ only in the type argument given to
                // getChild; the local passed in is always null.
                PMConcatinateValue child = null;
                return getChild<PMConcatinateValue>(child);
            }
        }

        /// <summary>
        /// GetValue sub_element (if any) of the Label element.
        /// </summary>
        public PMGetValue getValue
        {
            get
            {
                PMGetValue child = null;
                return getChild<PMGetValue>(child);
            }
        }

        /// <summary>
        /// GetText sub-element (if any) of the Label element.
        /// </summary>
        public PMGetText getText
        {
            get
            {
                PMGetText child = null;
                return getChild<PMGetText>(child);
            }
        }
        #endregion
    }
}
