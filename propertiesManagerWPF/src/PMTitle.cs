/*
 * Represents the sheet's title element, holding the title text, an icon through its base class,
 * and a help button flag. The visibility derived from that flag is kept for display but not saved.
 * Setting titleText writes the attribute and derives xId from the text and id, so id is assigned
 * first in both constructors. A new title takes its text from sheet.title. Both constructors pass
 * the sheet's helpButton value through the setter, so the saved attribute and helpVisibility
 * follow the sheet.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using System.Windows;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMTitle : PMVisibleElementWithIcon
    {
        private string m_titleText;
        private Visibility m_helpVisibility;

        public PMTitle(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            titleText = element.GetAttribute("titleText");
            // Passing through the setter turns the sheet's string into the helpButton attribute
            // and the matching visibility.
            helpButton = sheet.helpButton;
            if(xId == "" || xId == null)
            {
                xId = sheet.ConvertId(titleText, id, "TitleText");
            }
            ControlTemplateName = "TitleControlTemplate";
            ControlPreviewTemplateName = "TitleControlTemplate";
            PropertiesTemplateName = "TitlePropertiesTemplate";
        }

        protected PMTitle(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("Title");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            titleText = sheet.title;
            helpButton = sheet.helpButton;
            placementParent = parentNode;
            ControlTemplateName = "TitleControlTemplate";
            ControlPreviewTemplateName = "TitleControlTemplate";
            PropertiesTemplateName = "TitlePropertiesTemplate";
        }

        public static PMTitle AddNewTitle(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewTitle(inputSheet, parentNode, -1);
        }

        public static PMTitle AddNewTitle(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            var addedTitle = new PMTitle(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(addedTitle, inputSheet, parentNode, placementIndex);
            return addedTitle;
        }
        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("helpVisibility");
            Notify("titleText");
            Notify("iconName");
        }
        /// <summary>
        /// Left empty, so a title generates no extra UI in this step.
        /// </summary>
        public override void LocalGenerateUI()
        {
        }

        public override void EditPaneLocalLoad()
        {
            if (icon != null)
            {
                // Copies the icon's default into iconName when the edit pane loads; with no icon
                // the name is left unchanged.
                this.iconName = icon.theDefault;
            }
        }

        public string titleText
        {
            get
            {
                return m_titleText;
            }

            set
            {
                xmlElement.SetAttribute("titleText", value);
                m_titleText = value;
                this.xId = sheet.ConvertId(this.m_titleText, id, "TitleText");
                Notify("titleText");
            }
        }

        public Visibility helpVisibility
        {
            get
            {
                return m_helpVisibility;
            }

            set
            {
                m_helpVisibility = value;
                Notify("helpVisibility");
            }
        }

        public string helpButton
        {
            get
            {
                // Reads from the sheet rather than this element, so the getter can differ from
                // what the setter last wrote to the attribute.
                return sheet.helpButton;
            }

            set
            {
                // Only the exact string "true" shows the help button. Anything else, including
                // "True" or an empty string, saves "false" and collapses it.
                if(value == "true")
                {
                    xmlElement.SetAttribute("helpButton", "true");
                    helpVisibility = Visibility.Visible;
                }
                else
                {
                    xmlElement.SetAttribute("helpButton", "false");
                    helpVisibility = Visibility.Collapsed;
                }
            }
        }
    }
}
