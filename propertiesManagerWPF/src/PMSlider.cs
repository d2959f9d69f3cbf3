
/*
 * Represents a slider whose property setters each write their XML attribute directly and keep a
 * field copy. One constructor reads an existing element. The other creates a new Slider element
 * under the parent with defaults and a fresh id, and AddNewSlider then places it through
 * AddNewElementNode. A rename regenerates the xId through the sheet.
 */
using System;
using System.Xml;
namespace propertiesManagerWPF
{
  #region PMSlider

  /// <summary>
  /// Slider control whose value, tick count and tooltip mirror its XML attributes.
  /// </summary>
  public class PMSlider : PMVisibleElement
  {
    private string m_theValue;
    private string m_tooltip;
    private int m_tickCount;

    #region constructors
    public PMSlider(XmlElement element, PMSheet inputSheet)
    {
      xmlElement = element;
      // sheet and id must be assigned before name, because the name setter calls sheet.ConvertId
      // with both.
      sheet = inputSheet;
      id = element.GetAttribute("id");
      name = element.GetAttribute("name");
      if ((xId == "") || (xId == null))
      {
          // The name setter above has already set xId, so this only runs if that produced nothing.
          xId = sheet.ConvertId(name, id, "SliderName");
      }
      theValue = element.GetAttribute("value");
      tickCount = element.GetAttribute("tickCount");
      indentLevel = element.GetAttribute("indentLevel");
      tooltip = element.GetAttribute("tooltip");

            ControlTemplateName = "SliderControlTemplate";
            ControlPreviewTemplateName = "SliderControlTemplate";
            PropertiesTemplateName = "SliderPropertiesTemplate";
    }

    protected PMSlider(PMSheet inputSheet, PMElementNode parentNode)
    {
      sheet = inputSheet;
      // The element is created and appended before any setter runs, since every setter writes to
      // xmlElement.
      xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("Slider");
      parentNode.xmlElement.AppendChild(xmlElement);
      // The id comes before the name so that ConvertId can use its part after '_' when the default
      // name is already taken.
      id = sheet.GetNextId();
      name = "SliderName";
      indentLevel = "0";
      theValue = "Value";
      tickCount = "6";
      tooltip = "Slider tooltop";
      placementParent = parentNode;
      ControlTemplateName = "SliderControlTemplate";
      ControlPreviewTemplateName = "SliderControlTemplate";
      PropertiesTemplateName = "SliderPropertiesTemplate";
    }

    public static PMSlider AddNewSlider(PMSheet inputSheet, PMElementNode parentNode)
    {
      return AddNewSlider(inputSheet, parentNode, -1);
    }

    public static PMSlider AddNewSlider(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
    {
      // The constructor has already attached the XML; AddNewElementNode puts the node into the
      // element tree at placementIndex.
      PMSlider newElementNode = new PMSlider(inputSheet, parentNode);
      PMElementNode.AddNewElementNode(newElementNode, inputSheet, parentNode, placementIndex);
      return newElementNode;
    }
    #endregion constructors
    #region actual properties
    public override string name
    {
      get { return m_name; }
      set
      {
        xmlElement.SetAttribute("name", value);
        m_name = value;
        // Every rename recomputes the xId so that it stays unique among identifiers.
        xId = sheet.ConvertId(m_name, id, "SliderName");
        Notify("name");
      }
    }
    public string theValue
    {
      get { return m_theValue; }
      set
      {
        xmlElement.SetAttribute("value", value);
        m_theValue = value;
      }
    }
    public string tooltip
    {
      get { return m_tooltip; }
      set
      {
        xmlElement.SetAttribute("tooltip", value);
        m_tooltip = value;
      }
    }
    public string tickCount
    {
      // Reads back the parsed integer, so "06" is returned as "6"; before any valid value is set
      // it reads "0".
      get { return m_tickCount.ToString(); }
      set
      {
        string theNumber = value;
        // A missing tickCount attribute gives an empty string, which is not a number, so the
        // current value is kept; null gives 0.
        int parsed = 0;
        if (theNumber != null && !int.TryParse(theNumber, out parsed))
        {
          return;
        }
        // Only input that parsed reaches this point; for example "6" writes "6" and stores 6.
        xmlElement.SetAttribute("tickCount", value);
        m_tickCount = parsed;
      }
    }
    #endregion actual properties
  }
  #endregion PMSlider
}
