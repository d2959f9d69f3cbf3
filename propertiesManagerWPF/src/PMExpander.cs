/*
 * Models an expander on a sheet as a view model over one XmlElement. Each persisted property's
 * setter writes its attribute back, stores a typed field and raises Notify, so bound WPF templates
 * refresh. The properties are coupled: firstExpanded, checkBox, checkBoxDefault and
 * previewIsChecked can all end by assigning expanded. expanded is the live open state and is never
 * written to XML. Instances come either from a loaded element or from AddNewExpander, which builds
 * a fresh element under a parent node. getContainedPanel finds the panel inside the rendered
 * template that holds child controls.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMExpander : PMVisibleContainerElement
    {
        /// <summary>
        /// Raises change notifications for every bindable property of the expander after the base
        /// class's own. This includes the computed ones such as headerText, checkBoxVisibility and
        /// checkBoxIsChecked, so a rebinding view sees all derived values at once.
        /// </summary>
        public override void NotifyAll()
        {
            base.NotifyAll();

            Notify("expanded");
            Notify("firstExpanded");
            Notify("title");
            Notify("checkBoxVisibility");
            Notify("headerText");
            Notify("checkBoxBoolean");
            Notify("notCheckBoxBoolean");
            Notify("checkBoxDefault");
            Notify("checkBoxIsChecked");
            Notify("backgroundColor");
        }

        /// <summary>
        /// Persisted initial open state, kept in the XML attribute named "expanded". Anything other
        /// than "false" counts as true, so a missing attribute (GetAttribute returns "") loads as
        /// expanded and is written back as "true".
        /// </summary>
        public string firstExpanded
        {
            get
            {
                if (m_firstExpanded)
                    return "true";
                else
                    return "false";
            }
            set
            {
                switch (value)
                {
                    case "false":
                        xmlElement.SetAttribute("expanded", value);
                        m_firstExpanded = false;
                        
                        // With a check box shown, the live open state is left alone here, because
                        // checkBox and checkBoxDefault drive it through previewIsChecked.
                        if (!checkBoxBoolean)
                            expanded = "false";
                        break;
                    case "true":
                    default:
                        xmlElement.SetAttribute("expanded", "true");
                        m_firstExpanded = true;

                        if (!checkBoxBoolean)
                            expanded = "true";
                        break;
                }

                Notify("firstExpanded");
            }
        }

        /// <summary>
        /// Live open state bound by the templates. It returns capitalized "True"/"False" and
        /// accepts either case. Unlike the other properties it writes no attribute, and
        /// unrecognized input opens the expander.
        /// </summary>
        public string expanded
        {
            get
            {                
                if (m_expanded)
                    return "True";
                else 
                    return "False";
            }
            set
            {
                switch (value)
                {
                    case "false":
                    case "False":
                        m_expanded = false;
                        break;
                    case "true":                       
                    case "True":
                    default:
                        m_expanded = true;
                        break;
                }

                Notify("expanded");
            }
        }

        /// <summary>
        /// Whether a check box is shown in the header. Turning it off resets checkBoxDefault to
        /// "isChecked" and then restores the preview state from firstExpanded. Turning it on takes
        /// the preview state from checkBoxDefault. Either way previewIsChecked then sets expanded.
        /// </summary>
        public string checkBox
        {
            get
            {
                if (m_checkBox)
                    return "true";
                else
                    return "false";
            }
            set
            {
                switch (value)
                {
                    case "false":
                        xmlElement.SetAttribute("checkBox", value);
                        m_checkBox = false;
                        checkBoxDefault = "isChecked";

                        // This runs after the checkBoxDefault reset above, whose setter forces
                        // previewIsChecked and expanded to true. The reassignment puts them back
                        // to the firstExpanded value, so firstExpanded "false" leaves the expander
                        // closed.
                        if (firstExpanded.Equals("true"))
                            previewIsChecked = true;
                        else
                            previewIsChecked = false;
                        break;
                    case "true":
                    default:
                        xmlElement.SetAttribute("checkBox", "true");
                        m_checkBox = true;

                        // The stored default is not changed on this path, only re-announced.
                        Notify("checkBoxDefault");

                        if (checkBoxDefault.Equals("isChecked"))
                            previewIsChecked = true;
                        else
                            previewIsChecked = false;
                        break;
                }
                // Visibility, header text and both boolean views derive from m_checkBox, so all
                // are re-announced after any change.
                Notify("checkBoxVisibility");
                Notify("headerText");
                Notify("checkBoxBoolean");
                Notify("notCheckBoxBoolean");
            }
        }

        /// <summary>
        /// Boolean form of checkBox, and notCheckBoxBoolean its inverse, for bindings that need a
        /// bool rather than the "true"/"false" string.
        /// </summary>
        public bool checkBoxBoolean
        {
            get
            {
                return m_checkBox;
            }
        }

        public bool notCheckBoxBoolean
        {
            get
            {
                return !m_checkBox;
            }
        }

        /// <summary>
        /// Only the exact string "true" shows the check box; anything else collapses it.
        /// </summary>
        public System.Windows.Visibility checkBoxVisibility
        {
            get
            {
                switch (checkBox)
                {
                    case "true":
                        return System.Windows.Visibility.Visible;
                    case "false":
                    default:
                        return System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Starting state of the check box, persisted as "checkBoxDefault", with unknown values
        /// falling back to "isUnchecked". Setting it also sets expanded and previewIsChecked to
        /// match, so a checked default opens the preview.
        /// </summary>
        public string checkBoxDefault
        {
            get
            {
                switch (m_checkBoxDefault)
                {
                    case PMCheckedState.isChecked:
                        return "isChecked";
                    default:
                    case PMCheckedState.isUnchecked:
                        return "isUnchecked";
                }
            }
            set
            {
                switch (value)
                {
                    case "isChecked":
                        xmlElement.SetAttribute("checkBoxDefault", value);
                        m_checkBoxDefault = PMCheckedState.isChecked;
                        expanded = "true";
                        previewIsChecked = true;
                        break;
                    case "isUnchecked":
                    default:
                        xmlElement.SetAttribute("checkBoxDefault", "isUnchecked");
                        m_checkBoxDefault = PMCheckedState.isUnchecked;
                        expanded = "false";
                        previewIsChecked = false;
                        break;
                }
                Notify("checkBoxDefault");
                Notify("checkBoxIsChecked");
            }
        }

        /// <summary>
        /// Options offered for checkBoxDefault. Each read builds a new list, and the property is
        /// virtual.
        /// </summary>
        public virtual System.Collections.Generic.List<string> CheckBoxCheckChoices
        {
            get
            {
                return new System.Collections.Generic.List<string>() { "isChecked", "isUnchecked" };
            }
        }
        
        /// <summary>
        /// The header shows the title only when there is no check box; with one, the header text is
        /// empty.
        /// </summary>
        public string headerText
        {
            get
            {
                switch (checkBox)
                {
                    case "false":
                        return title;
                    case "true":
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Checked state of the check box in the preview, starting true from its field initializer.
        /// Every assignment also opens or closes the expander to match.
        /// </summary>
        public bool previewIsChecked
        {
            get
            {
                return m_previewIsChecked;
            }
            set
            {
                m_previewIsChecked = value;
                if (m_previewIsChecked)
                    expanded = "true";
                else
                    expanded = "false";
                Notify("previewIsChecked");
            }
        }

        /// <summary>
        /// Read-only bool view of checkBoxDefault; anything other than "isUnchecked" reads as
        /// checked.
        /// </summary>
        public bool checkBoxIsChecked
        {
            get
            {
                switch (checkBoxDefault)
                {
                    case "isUnchecked":
                        return false;
                    default:
                    case "isChecked":
                        return true;
                }
            }
        }

        /// <summary>
        /// Persisted header color. Unknown or empty input is stored as "default", so loading an
        /// element without the attribute writes "default" back into it.
        /// </summary>
        public string backgroundColor
        {
            get
            {
                switch (m_backgroundColor)
                {
                    case PMBackgroundColor.green:
                        return "green";
                    case PMBackgroundColor.red:
                        return "red";
                    case PMBackgroundColor.yellow:
                        return "yellow";
                    default:
                    case PMBackgroundColor.theDefault:
                        return "default";
                }
            }
            set
            {
                switch (value)
                {
                    case "green":
                        xmlElement.SetAttribute("backgroundColor", value);
                        m_backgroundColor = PMBackgroundColor.green;
                        break;
                    case "red":
                        xmlElement.SetAttribute("backgroundColor", value);
                        m_backgroundColor = PMBackgroundColor.red;
                        break;
                    case "yellow":
                        xmlElement.SetAttribute("backgroundColor", value);
                        m_backgroundColor = PMBackgroundColor.yellow;
                        break;
                    default:
                    case "default":
                        xmlElement.SetAttribute("backgroundColor", "default");
                        m_backgroundColor = PMBackgroundColor.theDefault;
                        break;
                }

                Notify("backgroundColor");
            }
        }

        /// <summary>
        /// Setting the title writes it to XML and recomputes xId through sheet.ConvertId from the
        /// title and id. id must therefore be assigned before the first title assignment, as both
        /// constructors do.
        /// </summary>
        public string title
        {
            get
            {
                return m_title;
            }
            set
            {
                xmlElement.SetAttribute("title", value);
                m_title = value;

                xId = sheet.ConvertId(m_title, id, "Expander");

                Notify("title");
                Notify("headerText");
            }
        }



        /// <summary>
        /// m_previewIsChecked starts true; the other flags start false, and the enum fields hold
        /// their zero value, until the constructors assign them.
        /// </summary>
        private bool m_previewIsChecked = true;
        private string m_xmlName = "Expander";
        private bool m_expanded;
        private bool m_firstExpanded;
        private bool m_checkBox;
        private PMCheckedState m_checkBoxDefault;
        private PMBackgroundColor m_backgroundColor;
        private string m_title;

        /// <summary>
        /// Loads from an existing element. firstExpanded is read before checkBox because the
        /// checkBox setter consults it. id is read before title because title derives xId from it.
        /// Because the setters write back, loading also rewrites each attribute in normalized form.
        /// </summary>
        public PMExpander(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;

            id = element.GetAttribute("id");
            firstExpanded = element.GetAttribute("expanded");
            checkBox = element.GetAttribute("checkBox");
            // When checkBox is "false", its setter has already written "isChecked" into this
            // attribute, so that is the value read back here.
            checkBoxDefault = element.GetAttribute("checkBoxDefault");
            backgroundColor = element.GetAttribute("backgroundColor");
            title = element.GetAttribute("title");

            // Used when the title setter left xId empty or null; it passes xmlName rather than the
            // literal "Expander".
            if (xId == "" || xId == null)
                xId = sheet.ConvertId(title, id, xmlName);

            ControlTemplateName = "ExpanderControlTemplate";
            ControlPreviewTemplateName = "ExpanderControlPreviewTemplate";
            PropertiesTemplateName = "ExpanderPropertiesTemplate";
        }

        /// <summary>
        /// Builds a new expander. It creates an element named by xmlName in the document reached
        /// through the sheet's placementParent and attaches it under the parent node's element. It
        /// then assigns defaults through the setters so they are written as attributes. xmlName is
        /// virtual, so a subclass override names the element created here.
        /// </summary>
        protected PMExpander(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement(xmlName);
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            firstExpanded = "true";
            checkBox = "false";
            checkBoxDefault = "isChecked";
            backgroundColor = "default";
            title = "Expander Title";
            placementParent = parentNode;

            ControlTemplateName = "ExpanderControlTemplate";
            ControlPreviewTemplateName = "ExpanderControlPreviewTemplate";
            PropertiesTemplateName = "ExpanderPropertiesTemplate";
        }

        public static PMExpander AddNewExpander(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewExpander(inputSheet, parentNode, -1);
        }

        /// <summary>
        /// The constructor only attaches the XML element; the new node is then passed to
        /// AddNewElementNode with the requested placement index.
        /// </summary>
        public static PMExpander AddNewExpander(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMExpander newExpander = new PMExpander(inputSheet, parentNode);
            AddNewElementNode(newExpander, inputSheet, parentNode, placementIndex);
            return newExpander;
        }

        /// <summary>
        /// Finds the panel that holds child controls inside a rendered expander. The control's
        /// first visual child is taken as its ContentPresenter, and ExpanderInnerStackPanel is
        /// looked up by name in the ContentTemplate against it. It returns null when the control
        /// has no visual children yet, for example before its template is applied.
        /// </summary>
        public override System.Windows.Controls.Panel getContainedPanel(System.Windows.UIElement inputUiElement)
        {
            System.Windows.Controls.Panel returnPanel = null;

            System.Windows.Controls.ContentControl inputContentControl = inputUiElement as System.Windows.Controls.ContentControl;
            if (System.Windows.Media.VisualTreeHelper.GetChildrenCount(inputContentControl) > 0)
            {
                System.Windows.Controls.ContentPresenter inputPresenter = System.Windows.Media.VisualTreeHelper.GetChild(inputContentControl, 0) as System.Windows.Controls.ContentPresenter;
                returnPanel = inputContentControl.ContentTemplate.FindName("ExpanderInnerStackPanel", inputPresenter) as System.Windows.Controls.Panel;
            }

            return returnPanel;
        }

        /// <summary>
        /// Element name used when creating new nodes and as the kind passed to ConvertId in the xId
        /// fallback; virtual.
        /// </summary>
        public virtual string xmlName
        {
            get
            {
                return m_xmlName;
            }
        }
    }

}
