/*
 * Stores image names for an icon in six visual states, each mirrored into an XML attribute; the
 * default state uses the "default" attribute. Each icon carries a sheet id and an xId, which
 * sheet.ConvertId derives when none is stored. AddNewIcon places a new icon near the top of its
 * parent, and SetAll points every state at one image.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMIcon : PMLogicalNode
    {
        /// <summary>
        /// Image for the default state, stored in the "default" attribute.
        /// </summary>
        public string theDefault
        {
            get
            {
                return m_theDefault;
            }
            set
            {
                xmlElement.SetAttribute("default", value);
                m_theDefault = value;
            }
        }

        public string up
        {
            get
            {
                return m_up;
            }
            set
            {
                xmlElement.SetAttribute("up", value);
                m_up = value;
            }
        }

        public string down
        {
            get
            {
                return m_down;
            }
            set
            {
                xmlElement.SetAttribute("down", value);
                m_down = value;
            }
        }

        public string hover
        {
            get
            {
                return m_hover;
            }
            set
            {
                xmlElement.SetAttribute("hover", value);
                m_hover= value;
            }
        }

        public string hoverdown
        {
            get
            {
                return m_hoverdown;
            }
            set
            {
                xmlElement.SetAttribute("hoverdown", value);
                m_hoverdown = value;
            }
        }

        public string disabled
        {
            get
            {
                return m_disabled;
            }
            set
            {
                xmlElement.SetAttribute("disabled", value);
                m_disabled = value;
            }
        }

        //existing icon
        public PMIcon(XmlElement element, PMSheet inputSheet) : base()
        {
            xmlElement = element;
            sheet = inputSheet;
            
            // Id and xId come from the element; xId is derived from the id only when the attribute
            // is empty or missing.
            id = element.GetAttribute("id");
            xId = element.GetAttribute("xId");

            if (xId == "" || xId == null)
                xId = sheet.ConvertId("Icon", id, "Icon");

            theDefault = element.GetAttribute("default");
            up = element.GetAttribute("up");
            down = element.GetAttribute("down");
            hover = element.GetAttribute("hover");
            hoverdown = element.GetAttribute("hoverdown");
            disabled = element.GetAttribute("disabled");             
        }

        //new icon
        protected PMIcon(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("Icon");
            parentNode.xmlElement.AppendChild(xmlElement);
            // A new icon gets the next sheet id and its xId immediately, a placeholder default
            // image, and empty names for the other states.
            id = sheet.GetNextId();
            xId = sheet.ConvertId("Icon", id, "Icon");
            theDefault = "defaultValue";
            up = "";
            down = "";
            hover = "";
            hoverdown = "";
            disabled = "";
            placementParent = parentNode;
        }

        public static PMIcon AddNewIcon(PMSheet inputSheet, PMElementNode parentNode)
        {
            //add icon at the top level just below the activeState object
            if (parentNode.placementChildList.Count > 0)
            {
                // Index 1 keeps an existing PMActiveState first; an empty list or any other first
                // child puts the icon at index 0.
                if (parentNode.placementChildList[0] is PMActiveState)
                    return AddNewIcon(inputSheet, parentNode, 1);
                else
                    return AddNewIcon(inputSheet, parentNode, 0);
            }
            else
                return AddNewIcon(inputSheet, parentNode, 0);
        }

        public static PMIcon AddNewIcon(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMIcon newIcon = new PMIcon(inputSheet, parentNode);
            AddNewElementNode(newIcon, inputSheet, parentNode, placementIndex);
            return newIcon;
        }

        /// <summary>
        /// Points all six states at one image; each setter writes its attribute, so the XML ends up
        /// with six identical values.
        /// </summary>
        public void SetAll(string iconName)
        {
            theDefault = iconName;
            up = iconName;
            down = iconName;
            hover = iconName;
            hoverdown = iconName;
            disabled = iconName;
        }

        private string m_theDefault;
        private string m_up;
        private string m_down;
        private string m_hover;
        private string m_hoverdown;
        private string m_disabled;
    }
}
