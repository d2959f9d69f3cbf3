/*
 * Wraps an ActionButton XML element as an editable node whose title and tooltip write straight
 * through to the element's attributes and raise change notifications. A node is built in one of
 * two ways. The public constructor reads an element that already exists. AddNewActionButton
 * creates a fresh element under a parent, fills in defaults and passes the node to
 * PMElementNode.AddNewElementNode. Every change to buttonTitle also recomputes xId through the
 * sheet's ConvertId, so the derived id follows the title.
 */
namespace propertiesManagerWPF
{
  using System.Xml;

  public class PMActionButton : PMVisibleElement
  {
    private string m_tooltip;
    private string m_buttonTitle;

    public PMActionButton(XmlElement element, PMSheet inputSheet)
    {
      this.xmlElement = element;
      this.sheet = inputSheet;
      // id must be read before buttonTitle is assigned, because the buttonTitle setter passes
      // this.id to ConvertId.
      this.id = element.GetAttribute(nameof (id));
      // The value goes through the setter, so besides storing the title this already derives xId
      // and writes the attribute back to the same element.
      this.buttonTitle = element.GetAttribute(nameof (buttonTitle));
      if (this.xId == "" || this.xId == null)
        this.xId = this.sheet.ConvertId(this.buttonTitle, this.id, "ActionButton");
      this.indentLevel = element.GetAttribute(nameof (indentLevel));
      this.tooltip = element.GetAttribute(nameof (tooltip));
      this.ControlTemplateName = "ActionButtonControlTemplate";
      this.ControlPreviewTemplateName = "ActionButtonControlPreviewTemplate";
      this.PropertiesTemplateName = "ActionButtonPropertiesTemplate";
    }

    protected PMActionButton(PMSheet inputSheet, PMElementNode parentNode)
    {
      this.sheet = inputSheet;
      // The element is created from the sheet's owning PMDocument and appended before any property
      // is set, because the setters below write attributes on xmlElement.
      this.xmlElement = ((PMDocument) this.sheet.placementParent).document.CreateElement("ActionButton");
      ((XmlNode) parentNode.xmlElement).AppendChild((XmlNode) this.xmlElement);
      this.id = this.sheet.GetNextId();
      // sheet and id are already assigned here, as the buttonTitle setter needs both for
      // ConvertId.
      this.buttonTitle = "More...";
      this.indentLevel = "0";
      this.tooltip = "This is a default tooltip.";
      this.placementParent = (PMElementNode) parentNode;
      this.ControlTemplateName = "ActionButtonControlTemplate";
      this.ControlPreviewTemplateName = "ActionButtonControlPreviewTemplate";
      this.PropertiesTemplateName = "ActionButtonPropertiesTemplate";
    }

    public static PMActionButton AddNewActionButton(PMSheet inputSheet, PMElementNode parentNode)
    {
      return PMActionButton.AddNewActionButton(inputSheet, parentNode, -1);
    }

    public static PMActionButton AddNewActionButton(
      PMSheet inputSheet,
      PMElementNode parentNode,
      int placementIndex)
    {
      // The constructor has already appended the XML element under the parent, and the node is
      // then passed to AddNewElementNode with the placement index.
      PMActionButton pmActionButton = new PMActionButton(inputSheet, parentNode);
      PMElementNode.AddNewElementNode((PMElementNode) pmActionButton, inputSheet, parentNode, placementIndex);
      return pmActionButton;
    }

    public override void NotifyAll()
    {
      // Base notifications come first, then the two properties this class adds.
      base.NotifyAll();
      this.Notify(nameof (tooltip));
      this.Notify(nameof (buttonTitle));
    }

    public string tooltip
    {
      get => this.m_tooltip;
      set
      {
        this.m_tooltip = value;
        // The attribute is written on every set, so the XML stays in step with the field.
        this.xmlElement.SetAttribute("tooltip", value);
        this.Notify(nameof (tooltip));
      }
    }

    public string buttonTitle
    {
      get => this.m_buttonTitle;
      set
      {
        this.m_buttonTitle = value;
        // xId is rebuilt from the new title and the unchanged id each time the title changes.
        this.xId = this.sheet.ConvertId(this.m_buttonTitle, this.id, "ActionButton");
        this.xmlElement.SetAttribute("buttonTitle", value);
        this.Notify(nameof (buttonTitle));
      }
    }
  }
}
