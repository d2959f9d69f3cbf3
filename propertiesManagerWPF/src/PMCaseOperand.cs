/*
 * Represents a CaseOperand node whose fixed value is kept as the element's inner text. Loading
 * reads that text straight into the field. Creating a node appends an empty CaseOperand element
 * under the parent and sets the value through the setter, which writes it back as inner text.
 * valuesLookup returns a PMValuesLookup child through getChild.
 */
namespace propertiesManagerWPF
{
  using System.Xml;

  public class PMCaseOperand : PMLogicalNode
  {
    /// <summary>
    /// Mirrors the element's inner text, and the setter keeps the two in step.
    /// </summary>
    private string m_fixedValue;

    public PMCaseOperand(XmlElement element, PMSheet inputSheet)
    {
      this.xmlElement = element;
      this.sheet = inputSheet;
      this.m_id = inputSheet.GetNextLocalId();
      // On load the value comes from the inner text. It is not written back through the setter,
      // which would replace a ValuesLookup child before it is loaded.
      this.m_fixedValue = element.InnerText;
    }

    protected PMCaseOperand(PMSheet inputSheet, PMElementNode parentNode)
    {
      this.sheet = inputSheet;
      this.xmlElement = ((PMDocument) this.sheet.placementParent).document.CreateElement("CaseOperand");
      ((XmlNode) parentNode.xmlElement).AppendChild((XmlNode) this.xmlElement);
      this.m_id = this.sheet.GetNextLocalId();
      // The element has just been created and has no children yet, so setting it to "" through the
      // setter loses nothing.
      this.fixedValue = "";
      this.placementParent = (PMElementNode) parentNode;
    }

    public static PMCaseOperand AddNewCaseOperand(PMSheet inputSheet, PMElementNode parentNode)
    {
      // Passes -1 as the placement index, as ActionButton does.
      return PMCaseOperand.AddNewCaseOperand(inputSheet, parentNode, -1);
    }

    public static PMCaseOperand AddNewCaseOperand(
      PMSheet inputSheet,
      PMElementNode parentNode,
      int placementIndex)
    {
      PMCaseOperand pmCaseOperand = new PMCaseOperand(inputSheet, parentNode);
      PMElementNode.AddNewElementNode((PMElementNode) pmCaseOperand, inputSheet, parentNode, placementIndex);
      return pmCaseOperand;
    }

    public PMValuesLookup valuesLookup
    {
      get
      {
        PMValuesLookup theE = null;
        return this.getChild<PMValuesLookup>(theE);
      }
    }

    public string fixedValue
    {
      get => this.m_fixedValue;
      set
      {
        this.m_fixedValue = value;
        // Assigning InnerText replaces all child nodes of the element with a single text node, so
        // a ValuesLookup child under this element would be removed.
        this.xmlElement.InnerText = value;
      }
    }
  }
}
