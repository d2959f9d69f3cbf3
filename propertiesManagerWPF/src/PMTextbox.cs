/*
 * Models a text box element of a sheet, keeping each property in step with an XML element: setting
 * a property updates the in-memory value, writes the matching attribute and raises a change
 * notification for bindings. One constructor wraps an existing XML element when a sheet is loaded.
 * The other, reached through AddNewTextBox, creates a fresh element under the parent node's XML
 * element with default values. Because setters write to xmlElement and the name setter calls
 * sheet.ConvertId with id, xmlElement, sheet and id must be assigned before the other properties.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMTextBox : PMVisibleElement
    {
        private string m_tooltip;
        private PMRowCount m_boxLineCount;
        /// <summary>
        /// Starts as an empty string so the getter does not return null before the setter has run.
        /// </summary>
        private string m_defaultValue = "";
        public PMTextBox(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            name = element.GetAttribute("name");
            // Going through the setter also copies the default into CurrentValue, so a loaded text
            // box starts out holding its default.
            defaultValue = element.GetAttribute("defaultValue");
            if(xId == "" || xId == null)
            {
                xId = sheet.ConvertId(name, id, "TextBoxName");
            }
            indentLevel = element.GetAttribute("indentLevel");
            tooltip = element.GetAttribute("tooltip");
            boxLineCount = element.GetAttribute("boxLineCount");
            ControlTemplateName = "TextBoxControlTemplate";
            ControlPreviewTemplateName = "TextBoxControlPreviewTemplate";
            PropertiesTemplateName = "TextBoxPropertiesTemplate";
            radioButtonType = "TextBox";
        }

        protected PMTextBox(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            // The new element is created from the document that owns the sheet, so the sheet's
            // placementParent must be a PMDocument. It is attached to the parent's XML element
            // before any setter writes attributes to it.
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("TextBox");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            indentLevel = "0";
            tooltip = "TextBox tooltip";
            defaultValue = "";
            name = "TextBox Name";
            boxLineCount = "1";
            placementParent = parentNode;
            ControlTemplateName = "TextBoxControlTemplate";
            ControlPreviewTemplateName = "TextBoxControlPreviewTemplate";
            PropertiesTemplateName = "TextBoxPropertiesTemplate";
            radioButtonType = "TextBox";
        }

        public static PMTextBox AddNewTextBox(PMSheet inputSheet, PMElementNode parentNode)
        {
            // A placement index of -1 is passed on to AddNewElementNode unchanged.
            return AddNewTextBox(inputSheet, parentNode, -1);
        }

        public static PMTextBox AddNewTextBox(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            var addedTextBox = new PMTextBox(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(addedTextBox, inputSheet, parentNode, placementIndex);
            return addedTextBox;
        }

        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("tooltip");
            Notify("boxLineCount");
            Notify("name");
        }


        public virtual string defaultValue
        {
            get
            {
                return m_defaultValue;
            }

            set
            {
                xmlElement.SetAttribute("defaultValue", value);
                m_defaultValue = value;
                // Keeps the current value in step with the default each time the default changes,
                // replacing whatever value was there.
                this.CurrentValue = m_defaultValue;
                Notify("defaultValue");
            }
        }

        public override string name
        {
            get
            {
                return m_name;
            }

            set
            {
                xmlElement.SetAttribute("name", value);
                m_name = value;
                // The xId is derived again from the new name and the existing id, so id has to be
                // set before the first name assignment.
                this.xId = sheet.ConvertId(m_name, id, "TextBoxName");
                Notify("name");
            }
        }

        public string tooltip
        {
            get
            {
                return m_tooltip;
            }

            set
            {
                xmlElement.SetAttribute("tooltip", value);
                m_tooltip = value;
                Notify("tooltip");
            }
        }

        public string boxLineCount
        {
            get
            {
                var switchExpr = this.m_boxLineCount;
                switch (switchExpr)
                {
                    case PMRowCount.one:
                        {
                            return "1";
                        }

                    case PMRowCount.many:
                        {
                            return "many";
                        }
                }

                return "1";
            }

            set
            {
                // Only the exact string "many" selects a multi-line box. Any other input,
                // including an empty attribute, falls back to a single line and is saved as "1".
                // For example, "3" is stored as "1" and read back as "1".
                var switchExpr = value;
                switch (switchExpr)
                {
                    case "many":
                        {
                            xmlElement.SetAttribute("boxLineCount", value);
                            m_boxLineCount = PMRowCount.many;
                            break;
                        }

                    case "1":
                    default:
                        {
                            xmlElement.SetAttribute("boxLineCount", "1");
                            m_boxLineCount = PMRowCount.one;
                            break;
                        }
                }

                Notify("boxLineCount");
            }
        }
    }
}
