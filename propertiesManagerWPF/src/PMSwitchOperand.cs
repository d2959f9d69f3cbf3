/*
 * Models a switch's operand: a node wrapping a "SwitchOperand" XML element whose PMGetValue child
 * supplies both the value a switch tests and the control id it refers to.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMSwitchOperand : PMLogicalNode
    {
        public PMSwitchOperand(XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            this.m_id = this.sheet.GetNextLocalId();
        }

        /// <summary>
        /// Creates a new "SwitchOperand" element and appends it under the parent's XML element
        /// before the node is registered.
        /// </summary>
        protected PMSwitchOperand(PMSheet inputSheet, PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            this.xmlElement = (this.sheet.placementParent as PMDocument).document.CreateElement("SwitchOperand");
            parentNode.xmlElement.AppendChild(this.xmlElement);

            this.m_id = this.sheet.GetNextLocalId();
            this.placementParent = parentNode;
        }

        public static PMSwitchOperand AddNewSwitchOperand(PMSheet inputSheet, PMElementNode parentNode)
        {
            // The default placement index here is 0.
            return PMSwitchOperand.AddNewSwitchOperand(inputSheet, parentNode, 0);
        }

        public static PMSwitchOperand AddNewSwitchOperand(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMSwitchOperand newObject = new PMSwitchOperand(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(newObject, inputSheet, parentNode, placementIndex);
            return newObject;
        }

        public PMGetValue getValue
        {
            get
            {
                PMGetValue isPMClass = null;
                return getChild<PMGetValue>(isPMClass);
            }
        }

        /// <summary>
        /// Returns the controlId of the first PMGetValue child, or an empty string when no such
        /// child exists.
        /// </summary>
        public string getControlId()
        {
            for(int i = 0; i < placementChildList.Count;i++)
            {
                if (placementChildList[i] is PMGetValue)
                {
                    return (placementChildList[i] as PMGetValue).controlId;
                }
            }
            return "";
        }
    }
}
