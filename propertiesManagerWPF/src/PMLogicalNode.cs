using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Derived Element that is placed on heigher level in these elements: Sheet, Group, and Page.
    /// </summary>
    public abstract class PMLogicalNode : PMElementNode
    {
        public override PMElementNode CreateChild(XmlElement element, PMNode placementParent, PMSheet sheet)
        {
            // The sheet decides which child type the element maps to, and a null result means the
            // element is skipped and not registered.
            PMElementNode child = sheet.createLogicalNodeChild(element);

            if (child != null)
            {
                // Only children that were actually created are added to the sheet's id registry
                // and attached to the placement parent.
                sheet.AddIdElement(child);
                child.placementParent = placementParent;
            }

            return child;
        }
    }
}
