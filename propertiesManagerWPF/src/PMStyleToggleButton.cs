/*
 * Models a toggle button element of a sheet that is either generic or a pin button, with its
 * checked state kept as a bool but exposed as the string true or false. Choosing the pin type sets
 * a fixed style, tooltip and name and a single pin template, and the pin button skips the base UI
 * generation. Every property writes through to the backing XML element, and most raise change
 * notifications; a new button is created under its parent and registered through
 * AddNewStyleToggleButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMStyleToggleButton : PMVisibleElementWithIcon
    {
        private bool m_down;
        private string m_tooltip;
        private string m_buttonType;
        private string m_buttonStyle;

        public string buttonStyle { get { return m_buttonStyle; } set { xmlElement.SetAttribute("buttonStyle", value); m_buttonStyle = value; } }
        /// <summary>
        /// The name is saved under the name attribute and xId is rebuilt from it and the current
        /// id, so id must be set first.
        /// </summary>
        public override string name { get { return m_name; } set { xmlElement.SetAttribute("name", value); m_name = value; xId = sheet.ConvertId(m_name, id, "StyleToggleButtonName"); Notify("name"); } }

        public string down
        {
            get{
                return m_down ? "true" : "false";
            }
            set
            {
                // Matching is exact: only the lowercase string true checks the button; anything
                // else, including True or the empty string from a missing isChecked attribute,
                // stores false.
                switch (value)
                {
                    case "true":
                        xmlElement.SetAttribute("isChecked", value);
                        m_down = true;
                        break;
                    case "false":
                    default:
                        xmlElement.SetAttribute("isChecked", "false");
                        m_down = false;
                        break;
                }
                Notify("down");
            }
        }
        public string buttonType
        {
            get
            {
                return m_buttonType;
            }
            set
            {
                // Only OnPinButton is recognised; every other value, empty included, is stored and
                // saved as generic.
                switch (value)
                {
                    case "OnPinButton":
                        xmlElement.SetAttribute("buttonType", value);
                        m_buttonType = value;
                        this.buttonStyle = "PMButtonPin";
                        this.tooltip = "Pin_Button";
                        // Checked first so an already named pin does not recompute xId or raise an
                        // extra name notification.
                        if (this.name != "PinToggle")
                            this.name = "PinToggle";
                        break;

                    case "generic":
                    default:
                        xmlElement.SetAttribute("buttonType", "generic");
                        m_buttonType = "generic";
                        break;
                }

                // Receives the raw value, but setTemplates treats any unknown value as generic, so
                // the result matches the stored type.
                setTemplates(value);
                Notify("buttonType");
            }
        }
        public string tooltip { get { return m_tooltip; } set { xmlElement.SetAttribute("tooltip", value); m_tooltip = value; Notify("tooltip"); } }

        public PMStyleToggleButton(XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            this.id = element.GetAttribute("id");
            this.indentLevel = element.GetAttribute("indentLevel");
            // Set after id because the name setter builds xId from it.
            this.name = element.GetAttribute("name");
            // Runs only if ConvertId in the name setter produced an empty or null value.
            if (this.xId == "" || this.xId == null)
            {
                this.xId = this.sheet.ConvertId(this.name, this.id, "StyleToggleButtonName");
            }
            string storedTooltip = element.GetAttribute("tooltip");
            // buttonType runs after the stored tooltip is captured; when none was stored, the
            // fallback read below gets what buttonType wrote: Pin_Button for a pin, still empty
            // for generic.
            this.buttonType = element.GetAttribute("buttonType");
            this.down = element.GetAttribute("isChecked");
            // The tooltip is read before buttonType and set after it, so a stored tooltip
            // overrides the pin default.
            this.tooltip = storedTooltip != "" ? storedTooltip : element.GetAttribute("tooltip");
            setTemplates(this.buttonType);
        }
        protected PMStyleToggleButton(PMSheet inputSheet, PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            this.xmlElement = ((this.sheet.placementParent as PMDocument).document.CreateElement("StyleToggleButton"));
            parentNode.xmlElement.AppendChild(this.xmlElement);
            this.id = this.sheet.GetNextId();
            // need to do this after we get the parent node
            this.indentLevel = "0";
            // Set after id and before buttonType, so the generic type leaves this default name in
            // place.
            this.name = "StyleToggleButtonName";
            this.down = "false";
            this.buttonType = "generic";
            this.tooltip = "StyleToggleButton tooltip";

            this.placementParent = parentNode;

            setTemplates(this.buttonType);
        }
        public static PMStyleToggleButton AddNewStyleToggleButton(PMSheet inputSheet, PMElementNode parentNode)
        {
            // defaults to -1 so it is set to the last item
            return AddNewStyleToggleButton(inputSheet, parentNode, -1);
        }
        public static PMStyleToggleButton AddNewStyleToggleButton(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMStyleToggleButton newStyleToggleButton = new PMStyleToggleButton(inputSheet, parentNode);

            AddNewElementNode(newStyleToggleButton, inputSheet, parentNode, placementIndex);

            return newStyleToggleButton;
        }
        public override void NotifyAll()
        {
            base.NotifyAll();
            // Re-raises each property this class notifies on change, plus indentLevel.
            Notify("indentLevel");
            Notify("down");
            Notify("buttonType");
            Notify("tooltip");
            Notify("name");
        }
        /// <summary>
        /// Pin buttons return without the base setup; every other type, generic included, goes
        /// through it.
        /// </summary>
        public override void LocalGenerateUI()
        {
            // The pin button does not get the standard UI
            if(this.buttonType != "OnPinButton")
                base.LocalGenerateUI();
        }
        private void setTemplates(string inputButtonType)
        {
            // Template depends on type of action button
            switch (inputButtonType)
            {
                case "OnPinButton":
                    // The pin button uses one template for control, preview and properties.
                    this.ControlTemplateName = "OnPinButtonToggleControlTemplate";
                    this.ControlPreviewTemplateName = "OnPinButtonToggleControlTemplate";
                    this.PropertiesTemplateName = "OnPinButtonToggleControlTemplate";
                    break;

                case "generic":
                default:
                    // For generic controls just generate the standard UI
                    this.ControlTemplateName = "StyleToggleButtonControlTemplate";
                    this.ControlPreviewTemplateName = "StyleToggleButtonControlTemplate";
                    this.PropertiesTemplateName = "StyleToggleButtonPropertiesTemplate";
                    break;
            }
        }
    }
}
