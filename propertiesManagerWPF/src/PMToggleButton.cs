/*
 * Represents a toggle button element whose state is kept in three linked forms: the boolean behind
 * down, the isChecked XML attribute ("True" or "False"), and the base CurrentValue string that
 * toggleValue exposes to bindings. Setting down updates all three, while setting toggleValue
 * changes only CurrentValue. Every button type is stored as "generic" with a fixed button style,
 * and setTemplates picks the control, preview and properties templates. New buttons come from
 * AddNewToggleButton, which creates the XML element under the parent with default values and
 * registers the node.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMToggleButton : PMVisibleElementWithIcon
    {
        private bool m_down;
        private string m_tooltip;
        private string m_buttonType;
        private string m_buttonStyle;
        /// <summary>
        /// Assignment order matters here. id must come before name for ConvertId. buttonStyle must
        /// be read before buttonType and assigned after it, because the buttonType setter
        /// overwrites buttonStyle with a fixed value.
        /// </summary>
        public PMToggleButton(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            indentLevel = element.GetAttribute("indentLevel");
            name = element.GetAttribute("name");
            if(xId == "" || xId == null)
            {
                xId = sheet.ConvertId(name, id, "ToggleButtonName");
            }
            var savedButtonStyle = element.GetAttribute("buttonStyle");
            buttonType = element.GetAttribute("buttonType");
            buttonStyle = savedButtonStyle;
            // The isChecked attribute feeds the down property, which also sets CurrentValue.
            down = element.GetAttribute("isChecked");
            tooltip = element.GetAttribute("tooltip");
            setTemplates(buttonType);
            
        }

        protected PMToggleButton(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            // Requires the sheet's placementParent to be a PMDocument. The element joins the
            // parent's XML before the setters add attributes to it.
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("ToggleButton");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            indentLevel = "0";
            name = "ToggleButtonName";
            down = "false";
            // Assigned before buttonStyle because the buttonType setter overwrites the style.
            buttonType = "generic";
            buttonStyle = "autogenPMButtonIcon24x";
            tooltip = "ToggleButton tooltip";
            placementParent = parentNode;
            setTemplates(buttonType);
        }

        public static PMToggleButton AddNewToggleButton(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewToggleButton(inputSheet, parentNode, -1);
        }

        public static PMToggleButton AddNewToggleButton(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            var addedToggleButton = new PMToggleButton(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(addedToggleButton, inputSheet, parentNode, placementIndex);
            return addedToggleButton;
        }

        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("indentLevel");
            Notify("down");
            Notify("buttonType");
            Notify("tooltip");
            Notify("name");
            Notify("iconName");
            // Raises a notification for every bound property so an attached view can refresh all
            // of them in one call.
            Notify("toggleValue");
        }

        public override string name
        {
            get { return m_name; }
            set
            {
                xmlElement.SetAttribute("name", value);
                m_name = value;
                // Deriving xId needs id to be set already; both constructors assign id before
                // name.
                this.xId = sheet.ConvertId(this.m_name, id, "ToggleButtonName");
                Notify("name");
            }
        }

        public string buttonStyle {
            get {
                return m_buttonStyle;
            }
            set {
                m_buttonStyle = value;
                // Writes the attribute but raises no change notification.
                xmlElement.SetAttribute("buttonStyle", value);
            }
        }

        public string down
        {
            get
            {
                // Returns lowercase "true" or "false", while the setter saves "True" or "False" to
                // the attribute.
                if (m_down)
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }

            set
            {
                // Accepts "true" or "True" as checked. Any other string, null included, unchecks
                // the button; for example, "TRUE" or "1" gives unchecked and saves "False".
                switch (value)
                {
                    case "true":
                    case "True":
                        {
                            xmlElement.SetAttribute("isChecked", "True");
                            CurrentValue = "True";
                            m_down = true;
                            break;
                        }

                    case "false":
                    case "False":
                    default:
                        {
                            xmlElement.SetAttribute("isChecked", "False");
                            CurrentValue = "False";
                            m_down = false;
                            break;
                        }
                }

                Notify("down");
                Notify("CurrentValue");
                Notify("toggleValue");
            }
        }

        public virtual bool toggleValue
        {
            get
            {
                // Only the exact string "True" counts as on, so a CurrentValue of "true" reads as
                // false.
                var switchExpr = this.CurrentValue;
                switch (switchExpr)
                {
                    case "True":
                        {
                            return true;
                        }

                    case "False":
                    default:
                        {
                            return false;
                        }
                }
            }

            set
            {
                // Changes only CurrentValue; m_down and the isChecked attribute keep their
                // previous values.
                if (value)
                {
                    CurrentValue = "True";
                }
                else
                {
                    CurrentValue = "False";
                }

                Notify("CurrentValue");
                Notify("toggleValue");
            }
        }

        public string buttonType
        {
            get { return m_buttonType; }
            set
            {
                // Whatever value is given, the stored type becomes "generic" and buttonStyle is
                // reset to the fixed icon style. Only setTemplates receives the value as passed.
                if (value == "pushpull")
                {
                    xmlElement.SetAttribute("buttonType", "generic");
                    m_buttonType = "generic";
                    this.buttonStyle = "autogenPMButtonIcon24x";
                }
                else
                {
                    xmlElement.SetAttribute("buttonType", "generic");
                    m_buttonType = "generic";
                    this.buttonStyle = "autogenPMButtonIcon24x";
                }

                setTemplates(value);
                Notify("buttonType");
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

        private void setTemplates(string inputButtonType)
        {
            if (inputButtonType == "pushpull")
            {
                ControlTemplateName = "ToggleButtonControlTemplate";
                ControlPreviewTemplateName = "ToggleButtonControlPreviewTemplate";
                PropertiesTemplateName = "ToggleButtonPropertiesTemplate";
            }
            else
            {
                ControlTemplateName = "ToggleButtonControlTemplate";
                ControlPreviewTemplateName = "ToggleButtonControlPreviewTemplate";
                PropertiesTemplateName = "ToggleButtonPropertiesTemplate";
            }
        }

    }
}
