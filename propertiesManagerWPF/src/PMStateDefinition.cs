/*
 * Holds an enabled flag and a visibility string for a StateDefinition XML element and writes each
 * normalized value back to its attribute. MonoState sets both at once: enabled and visible when
 * true, disabled and collapsed when false. The XML constructor derives MonoState from the values
 * it reads.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    #region PMStateDefinition
    public class PMStateDefinition : PMLogicalNode
    {
        #region actual properties
        private bool m_enabled;
        private string m_visibility;
        private bool m_monoState;
        #endregion actual properties

        /// <summary>
        /// Only "false" disables; anything else, including null or empty, is written and reported
        /// as "true".
        /// </summary>
        public string enabled
        {
            get
            {
                if (!m_enabled)
                    return "false";
                else
                    return "true";
            }
            set
            {
                switch (value)
                {
                    case "false":
                        xmlElement.SetAttribute("enabled", value);
                        m_enabled = false;
                        break;
                    default:
                        xmlElement.SetAttribute("enabled", "true");
                        m_enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Accepts "visible", "collapsed" or "disabled"; any other value, null included, becomes
        /// "visible".
        /// </summary>
        public string visibility
        {
            get { return m_visibility; }
            set
            {
                if (value == "visible" || value == "collapsed" || value == "disabled")
                {
                    xmlElement.SetAttribute("visibility", value);
                    m_visibility = value;
                }
                else
                {
                    xmlElement.SetAttribute("visibility", "visible");
                    m_visibility = "visible";
                }


            }
        }

        public bool MonoState
        {
            get { return m_monoState; }
            set
            {
                m_monoState = value;
                if (value)
                {
                    this.enabled = "true";
                    this.visibility = "visible";
                }
                else
                {
                    this.enabled = "false";
                    this.visibility = "collapsed";
                }
            }
        }
        #region constructors
        /// <summary>
        /// xmlElement is assigned first because the setters write to it. MonoState is set through
        /// its field so that the attributes just read are not overwritten. It is true only for
        /// enabled and visible, so enabled with collapsed gives false.
        /// </summary>
        public PMStateDefinition(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            m_id = sheet.GetNextLocalId();
            enabled = element.GetAttribute("enabled");
            visibility = element.GetAttribute("visibility");
            if (enabled == "true" && visibility == "visible")
                m_monoState = true;
            else
                m_monoState = false;
        }

        /// <summary>
        /// The new element gets enabled "true" and visibility "visible" through the MonoState
        /// setter.
        /// </summary>
        protected PMStateDefinition(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("StateDefinition");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            placementParent = parentNode;
            MonoState = true;
        }

        public static PMStateDefinition AddNewStateDefinition(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewStateDefinition(inputSheet, parentNode, -1);
        }

        public static PMStateDefinition AddNewStateDefinition(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMStateDefinition newElementNode = new PMStateDefinition(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(newElementNode, inputSheet, parentNode, placementIndex);
            return newElementNode;
        }
        #endregion constructors
    }
    #endregion PMStateDefinition
}
