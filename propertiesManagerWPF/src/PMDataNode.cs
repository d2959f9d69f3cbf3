/*
 * Gives data nodes a child factory that builds each child through the sheet, registers it with the
 * sheet by id and links it to its placement parent.
 */
using System.Xml;

namespace propertiesManagerWPF
{
    public abstract class PMDataNode : PMElementNode
    {
        override public PMElementNode CreateChild(XmlElement element, PMNode placementParent, PMSheet sheet)
        {
            PMElementNode child = sheet.createDataNodeChild(element);
            // A null child is returned as is, without registration.
            if (child != null)
            {
                sheet.AddIdElement(child);
                child.placementParent = placementParent;
            }
            return child;
        }
    }
}
