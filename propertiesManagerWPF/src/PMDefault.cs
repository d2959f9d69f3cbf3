/*
 * Models a Default logical node, either loaded from XML or created under a parent, with a
 * sheet-local id. Its stateDefinition property looks up a PMStateDefinition child.
 */
using System;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMDefault : PMLogicalNode
    {
        public PMDefault(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            m_id = inputSheet.GetNextLocalId();
        }

        protected PMDefault(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("Default");
            parentNode.xmlElement.AppendChild(xmlElement);
            m_id = sheet.GetNextLocalId();
            placementParent = parentNode;
        }

        public static PMDefault AddNewDefault(PMSheet inputSheet, PMElementNode parentNode)
        {
            // This overload passes the parent's current child count as the placement index, for
            // example 3 for a parent with three children, where the other factories pass -1.
            return AddNewDefault(inputSheet, parentNode, parentNode.placementChildList.Count);
        }

        public static PMDefault AddNewDefault(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMDefault newDefault = new PMDefault(inputSheet, parentNode);
            AddNewElementNode(newDefault, inputSheet, parentNode, placementIndex);
            return newDefault;
        }

        public PMStateDefinition stateDefinition
        {
            get
            {
                // The null local only carries its type, PMStateDefinition, into getChild.
                PMStateDefinition w = null;
                return getChild(w);
            }
        }
    }
}
