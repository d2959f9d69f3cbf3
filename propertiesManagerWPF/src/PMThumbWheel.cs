/*
 * Represents a thumb wheel element whose only own property is a tooltip, mirrored into the XML
 * element's tooltip attribute. The loading constructor wraps an existing element, while
 * AddNewThumbWheel creates one under the parent node with a default tooltip and registers it. The
 * preview uses the same template as the live control.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMThumbWheel : PMVisibleElement
    {
        private string m_tooltip;
        public string tooltip
        {
            get
            {
                return m_tooltip;
            }

            set
            {
                xmlElement.SetAttribute("tooltip", value);
                // Unlike the text box and toggle button setters, this one raises no change
                // notification.
                m_tooltip = value;
            }
        }

        public PMThumbWheel(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            tooltip = element.GetAttribute("tooltip");
            ControlTemplateName = "ThumbWheelControlTemplate";
            ControlPreviewTemplateName = "ThumbWheelControlTemplate";
            PropertiesTemplateName = "ThumbWheelPropertiesTemplate";
        }

        protected PMThumbWheel(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            // Requires the sheet's placementParent to be a PMDocument. The element is appended to
            // the parent's XML before the tooltip setter writes to it.
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("ThumbWheel");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            tooltip = "ThumbWheel tooltip";
            placementParent = parentNode;
            ControlTemplateName = "ThumbWheelControlTemplate";
            ControlPreviewTemplateName = "ThumbWheelControlTemplate";
            PropertiesTemplateName = "ThumbWheelPropertiesTemplate";
        }

        public static PMThumbWheel AddNewThumbWheel(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewThumbWheel(inputSheet, parentNode, -1);
        }
        public static PMThumbWheel AddNewThumbWheel(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            var addedThumbWheel = new PMThumbWheel(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(addedThumbWheel, inputSheet, parentNode, placementIndex);
            return addedThumbWheel;
        }
    }
}
