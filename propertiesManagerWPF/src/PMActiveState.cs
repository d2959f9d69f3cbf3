/*
 * Represents an ActiveState logical node, either loaded from an existing element or created under
 * a parent with a fresh local id. The node's first child decides how resolveControl3DCC fills the
 * text of a target element. A switch child writes that text itself. A state definition gives the
 * control type when enabled and "Hidden" when it is not. Any other child gives the control type.
 */
namespace propertiesManagerWPF
{
  using System.Xml;

  public class PMActiveState : PMLogicalNode
  {
    public PMActiveState(XmlElement element, PMSheet inputSheet)
    {
      this.xmlElement = element;
      this.sheet = inputSheet;
      // Logical nodes take ids from GetNextLocalId, not from GetNextId, which visible elements
      // use.
      this.m_id = inputSheet.GetNextLocalId();
    }

    protected PMActiveState(PMSheet inputSheet, PMElementNode parentNode)
    {
      this.sheet = inputSheet;
      this.xmlElement = ((PMDocument) this.sheet.placementParent).document.CreateElement("ActiveState");
      ((XmlNode) parentNode.xmlElement).AppendChild((XmlNode) this.xmlElement);
      this.m_id = this.sheet.GetNextLocalId();
      this.placementParent = (PMElementNode) parentNode;
    }

    public static PMActiveState AddNewActiveState(PMSheet inputSheet, PMElementNode parentNode)
    {
      // The default placement index here is 0, where ActionButton passes -1.
      return PMActiveState.AddNewActiveState(inputSheet, parentNode, 0);
    }

    public static PMActiveState AddNewActiveState(
      PMSheet inputSheet,
      PMElementNode parentNode,
      int placementIndex)
    {
      PMActiveState pmActiveState = new PMActiveState(inputSheet, parentNode);
      PMElementNode.AddNewElementNode((PMElementNode) pmActiveState, inputSheet, parentNode, placementIndex);
      return pmActiveState;
    }

    public PMSwitch theSwitch
    {
      get
      {
        PMSwitch theE = null;
        return this.getChild<PMSwitch>(theE);
      }
    }

    public void resolveControl3DCC(string controlType, XmlElement element)
    {
      // Index 0 is read without a count check, so the node must have at least one child.
      switch (this.placementChildList[0])
      {
        case PMSwitch _:
          ((PMSwitch) this.placementChildList[0]).set3DCCActiveStateElement(element, controlType);
          break;
        case PMStateDefinition _:
          // The comparison is an exact string match, so an enabled value of "True" or "1" gives
          // "Hidden".
          if (((PMStateDefinition) this.placementChildList[0]).enabled == "true")
          {
            element.InnerText = controlType;
            break;
          }
          element.InnerText = "Hidden";
          break;
        default:
          element.InnerText = controlType;
          break;
      }
    }
  }
}
