/*
 * Models an action button element of a sheet whose button type drives its look. Setting a known
 * type fills in a fixed style, tooltip, icon and name, and picks template names built from the
 * type; any other value collapses to generic with the standard templates. Properties mirror each
 * change into the backing XML element, and most raise change notifications for bound views. A
 * loaded button is read from its attributes, while a new one is created, appended under its parent
 * and registered through AddNewStyleActionButton.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMStyleActionButton : PMVisibleElement
    {
        private string m_buttonType;
        private string m_buttonStyle;
        private string m_tooltip;
        private string m_icon;

        public string icon { get { return m_icon; } set { m_icon = value; xmlElement.SetAttribute("icon", value); Notify("icon"); } }
        /// <summary>
        /// Also notifies name, so views bound to name refresh when the tooltip changes.
        /// </summary>
        public string tooltip { get { return m_tooltip; } set { m_tooltip = value; xmlElement.SetAttribute("tooltip", value); Notify("tooltip"); Notify("name"); } }

        /// <summary>
        /// Renaming recomputes xId from the new name and the current id, so id has to be set before
        /// name; the name is saved in the buttonTitle attribute.
        /// </summary>
        public override string name { get { return m_name; } set { m_name = value; xId = this.sheet.ConvertId(m_name, id, "StyleActionButton"); xmlElement.SetAttribute("buttonTitle", value); Notify("name"); } }
        public string buttonStyle { get { return m_buttonStyle; } set { m_buttonStyle = value; xmlElement.SetAttribute("buttonStyle", value); } }
        public string buttonType
        {
            get
            {
                return m_buttonType;
            }
            set
            {
                m_buttonType = value;
                // The raw value is stored first so the switch can test it; the default branch then
                // replaces an unknown value with generic.
                xmlElement.SetAttribute("buttonType", value);
                
                // Each known type overwrites style, tooltip and icon with fixed values, discarding
                // whatever was loaded; for example OnUndoButton gives PMButtonUndo, Undo_Button
                // and Undo.
                switch (m_buttonType)
                {
                    case "OnOKButton":
                        this.buttonStyle = "PMButtonOK";
                        this.tooltip = "OK_Button";
                        this.icon = "OKIcon";
                        break;
                    case "OnCancelButton":
                        this.buttonStyle = "PMButtonCancel";
                        this.tooltip = "Cancel_Button";
                        this.icon = "CancelIcon";
                        break;
                    case "OnPreviewButton":
                        this.buttonStyle = "PMButtonPreview";
                        this.tooltip = "Preview_Button";
                        this.icon = "Preview";
                        break;
                    case "OnUndoButton":
                        this.buttonStyle = "PMButtonUndo";
                        this.tooltip = "Undo_Button";
                        this.icon = "Undo";
                        break;
                    case "OnRedoButton":
                        this.buttonStyle = "PMButtonRedo";
                        this.tooltip = "Redo_Button";
                        this.icon = "Redo";
                        break;
                    case "OnBackButton":
                        this.buttonStyle = "PMButtonBack";
                        this.tooltip = "Back_Button";
                        this.icon = "Back";
                        break;
                    case "OnNextButton":
                        this.buttonStyle = "PMButtonNext";
                        this.tooltip = "Next_Button";
                        this.icon = "Next";
                        break;

                    // Anything unrecognised, including the empty string from a missing attribute,
                    // is stored and saved as generic.
                    case "generic":
                    default:
                        m_buttonType = "generic";
                        xmlElement.SetAttribute("buttonType", "generic");
                        break;
                }
                // Runs after the switch so the templates follow the normalised type; for special
                // types this also renames the button to its type.
                setTemplates(m_buttonType);
            }
        }

        public PMStyleActionButton(XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            // id must be read before name, since the name setter uses it to build xId.
            this.id = element.GetAttribute("id");
            this.name = element.GetAttribute("buttonTitle");
            this.buttonStyle = element.GetAttribute("buttonStyle");
            this.icon = element.GetAttribute("icon");
            // The name setter has already assigned xId, so this applies only when ConvertId
            // returned an empty or null value.
            if (this.xId == "" || this.xId == null)
            {
                this.xId = this.sheet.ConvertId(this.name, this.id, "StyleActionButton");
            }
            this.indentLevel = element.GetAttribute("indentLevel");
            // Stored tooltip, icon and style hold only for generic buttons; setting buttonType
            // next replaces them for any known type.
            this.tooltip = element.GetAttribute("tooltip");
            this.buttonType = element.GetAttribute("buttonType");
            setTemplates(this.buttonType);
        }
        protected PMStyleActionButton(PMSheet inputSheet,
                       PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            this.xmlElement = ((this.sheet.placementParent as PMDocument).document.CreateElement("StyleActionButton"));
            parentNode.xmlElement.AppendChild(this.xmlElement);
            // The new id is taken before name is set because the name setter derives xId from it.
            this.id = this.sheet.GetNextId();
            // need to do this after we get the parent node
            this.indentLevel = "0";
            this.name = "StyleActionButton";
            this.icon = "Help_Up";
            this.tooltip = "This is a default tooltip.";
            // Set before buttonStyle: generic leaves the style untouched, so the next line's style
            // stays.
            this.buttonType = "generic";
            this.buttonStyle = "autogenPMButtonIcon24x";
            this.placementParent = parentNode;

            // These come after buttonType, so they replace the StyleActionButton templates that
            // setTemplates chose for generic, giving new buttons the iconic templates.
            this.ControlTemplateName = "IconicActionButtonControlTemplate";
            this.ControlPreviewTemplateName = "IconicActionButtonControlTemplate";
            this.PropertiesTemplateName = "IconicActionButtonPropertiesTemplate";
        }
        public static PMStyleActionButton AddNewStyleActionButton(PMSheet inputSheet, PMElementNode parentNode)
        {
            // defaults to -1 so it is set to the last item
            return AddNewStyleActionButton(inputSheet, parentNode, -1);
        }
        public static PMStyleActionButton AddNewStyleActionButton(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMStyleActionButton newStyleActionButton = new PMStyleActionButton(inputSheet, parentNode);

            AddNewElementNode(newStyleActionButton, inputSheet, parentNode, placementIndex);

            return newStyleActionButton;
        }
        public override void LocalGenerateUI()
        {
            // For generic controls just generate the standard UI
            if (this.buttonType == "generic")
            {
                base.LocalGenerateUI();
                return;
            }

            // Special types return without calling the base method; only Back and Next get extra
            // work below.
            switch (this.buttonType)
            {
                // Some special buttons are docked to the right
                case "OnBackButton":
                case "OnNextButton":
                    // Docking takes effect only when the element's parent is a DockPanel; the edit
                    // and preview elements are both docked so they match.
                    System.Windows.Controls.DockPanel.SetDock(this.uiElement, System.Windows.Controls.Dock.Right);
                    System.Windows.Controls.DockPanel.SetDock(this.previewUIElement, System.Windows.Controls.Dock.Right);
                    break;
            }
        }
        public override void NotifyAll()
        {
            // Re-raises the three properties this class notifies on its own after the base set.
            base.NotifyAll();

            Notify("tooltip"); 
            Notify("name");
            Notify("icon");
        }
        private void setTemplates(string inputButtonType)
        {
            // Special control template string depends on type of action button
            switch (inputButtonType)
            {
                case "OnOKButton":
                case "OnCancelButton":
                case "OnPreviewButton":
                case "OnUndoButton":
                case "OnRedoButton":
                case "OnBackButton":
                case "OnNextButton":
                    // For example, OnBackButton yields OnBackButtonButtonControlTemplate for all
                    // three template names.
                    this.ControlTemplateName = inputButtonType + "ButtonControlTemplate";
                    this.ControlPreviewTemplateName = inputButtonType + "ButtonControlTemplate";
                    this.PropertiesTemplateName = inputButtonType + "ButtonControlTemplate";

                    // Renaming only when it differs avoids recomputing xId and rewriting
                    // buttonTitle; a special button's name ends up equal to its type.
                    if (this.name != inputButtonType)
                        this.name = inputButtonType;

                    break;

                case "generic":
                default:
                    // For generic controls just generate the standard UI
                    this.ControlTemplateName = "StyleActionButtonControlTemplate";
                    this.ControlPreviewTemplateName = "StyleActionButtonControlTemplate";
                    this.PropertiesTemplateName = "StyleActionButtonPropertiesTemplate";

                    xmlElement.SetAttribute("buttonType", "generic");
                    break;
            }

        }
    }
}
