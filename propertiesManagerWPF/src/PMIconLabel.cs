/*
 * Represents an icon-bearing label element of a sheet and keeps it in step with its XML node,
 * because the name and tooltip setters write each value back as an attribute and raise a change
 * notification. The public constructor wraps an existing IconLabel element. AddNewIconLabel uses
 * the protected constructor to build a new element with default values under a parent node.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// IconLabel element is a control that can have an icon and needs some text written beside it.
    /// </summary>
    public class PMIconLabel : PMVisibleElementWithIcon
    {
        /// <summary>
        /// Backing value for tooltip; the setter keeps it equal to the tooltip attribute of
        /// xmlElement.
        /// </summary>
        private string m_tooltip;

        /// <summary>
        /// Parse
        /// </summary>
        /// <param name="element">Xml IconLabel element</param>
        /// <param name="inputSheet">Sheet element that is parent of the IconLabel element</param>
        public PMIconLabel(XmlElement element, PMSheet inputSheet)
        {
            // xmlElement and sheet must be assigned first, because the name and tooltip setters
            // below write to the element and call sheet.ConvertId.
            xmlElement = element;
            sheet = inputSheet;

            // id is read before name because the name setter passes it to ConvertId; a missing
            // attribute yields an empty string.
            id = element.GetAttribute("id");
            name = element.GetAttribute("name");
            // Assigning name has already derived xId, so this fallback recomputes it only if that
            // result was empty or null.
            if (xId == "" || xId == null)
                xId = sheet.ConvertId(name, id, "IconLabel");

            indentLevel = element.GetAttribute("indentLevel");
            tooltip = element.GetAttribute("tooltip");

            ControlTemplateName = "IconLabelControlTemplate";
            ControlPreviewTemplateName = "IconLabelControlPreviewTemplate";
            PropertiesTemplateName = "IconLabelPropertiesTemplate";
        }

        protected PMIconLabel(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            // The element is created by the XML document of the sheet's placement parent, which
            // must be a PMDocument or the cast throws. It is appended to the parent's element
            // before the setters below write any attributes.
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("IconLabel");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            tooltip = "IconLabel tooltip";
            name = "IconLabel";
            indentLevel = "0";
            placementParent = parentNode;

            ControlTemplateName = "IconLabelControlTemplate";
            ControlPreviewTemplateName = "IconLabelControlPreviewTemplate";
            PropertiesTemplateName = "IconLabelPropertiesTemplate";
        }

        public static PMIconLabel AddNewIconLabel(PMSheet inputSheet, PMElementNode parentNode)
        {
            // Delegates to the overload with placementIndex -1.
            return AddNewIconLabel(inputSheet, parentNode, -1);
        }

        public static PMIconLabel AddNewIconLabel(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMIconLabel newIconLabel = new PMIconLabel(inputSheet, parentNode);
            AddNewElementNode(newIconLabel, inputSheet, parentNode, placementIndex);
            return newIconLabel;
        }

        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("indentLevel");
            Notify("name");
            Notify("tooltip");
            Notify("iconName");
        }

        #region IconLabel element properties
        public override string name
        {
            get { return m_name; }
            set
            {
                xmlElement.SetAttribute("name", value);
                m_name = value;
                xId = sheet.ConvertId(m_name, id, "IconLabel");
                Notify("name");
            }
        }
        
        public string tooltip
        {
            get { return m_tooltip; }
            set
            {
                xmlElement.SetAttribute("tooltip", value);
                m_tooltip = value;
                Notify("tooltip");
            }
        }
        #endregion
    }
}
