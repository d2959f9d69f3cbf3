/*
 * Represents a selector control in the sheet's XML, keeping typed copies of its attributes that
 * the setters write back to the element and, for bound properties, announce through Notify.
 * Setting selectionColor picks a brush through setColor, which also sets selectorVisibility.
 * Setting firstFocus to "true" walks up the parents to tell the enclosing page. Instances are
 * built from parsed XML by the public constructor or fresh through AddNewSelector. Several setters
 * turn unexpected input into a default, such as rowcount to "1" or selectionColor to
 * "PMSelectionList_1".
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Automation;

using System.Xml;
namespace propertiesManagerWPF
{
  #region PMSelector

  public class PMSelector : PMVisibleElement
  {
    #region constructors
    /// <summary>
    /// id is read before name because the name setter derives xId from name and id through
    /// sheet.ConvertId, with "SelectionList" as the fallback prefix. Each setter also rewrites its
    /// attribute, so reading a file turns values such as a missing maxSelections into "0".
    /// </summary>
    public PMSelector(XmlElement element, PMSheet inputSheet)
    {
        xmlElement = element;
        sheet = inputSheet;
        id = element.GetAttribute("id");
        indentLevel = element.GetAttribute("indentLevel");
        name = element.GetAttribute("name");
        tooltip = element.GetAttribute("tooltip");
        // Runs only when xId is still empty or null after the name setter has computed it.
        if ((xId == "") || (xId == null))
        {
            xId = sheet.ConvertId(name, id, "SelectionList");
        }
        selectionColor = element.GetAttribute("selectionListId");
        firstFocus = element.GetAttribute("firstFocus");
        rowcount = element.GetAttribute("rowcount");
        maxSelections = element.GetAttribute("maxSelections");
        ControlTemplateName = "SelectorControlTemplate";
        ControlPreviewTemplateName = "SelectorControlPreviewTemplate";
        PropertiesTemplateName = "SelectorPropertiesTemplate";
        radioButtonType = "Selector";
    }

    /// <summary>
    /// Builds a new Selector element under parentNode's element with default attributes. id comes
    /// from sheet.GetNextId, so it differs from the sheet's registered ids, and it is set before
    /// name so that ConvertId can use it.
    /// </summary>
    protected PMSelector(PMSheet inputSheet, PMElementNode parentNode)
    {
        sheet = inputSheet;
        xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("Selector");
        parentNode.xmlElement.AppendChild(xmlElement);
        id = sheet.GetNextId();
        indentLevel = "0";
        name = "SelectorName";
        selectionColor = "PMSelectionList_1";
        firstFocus = "false";
        rowcount = "1";
        maxSelections = "";
        tooltip = "selection tooltip";
        placementParent = parentNode;
        ControlTemplateName = "SelectorControlTemplate";
        ControlPreviewTemplateName = "SelectorControlPreviewTemplate";
        PropertiesTemplateName = "SelectorPropertiesTemplate";
        radioButtonType = "Selector";
    }
    public static PMSelector AddNewSelector(PMSheet inputSheet, PMElementNode parentNode)
    {
      return AddNewSelector(inputSheet, parentNode, -1);
    }
    public static PMSelector AddNewSelector(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
    {
      PMSelector newElementNode = new PMSelector(inputSheet, parentNode);
      PMElementNode.AddNewElementNode(newElementNode, inputSheet, parentNode, placementIndex);
      return newElementNode;
    }
    #endregion constructors
    #region update from property window methods

    /// <summary>
    /// Adds selectionColor and the two properties it drives, so bindings on all three refresh as
    /// well.
    /// </summary>
    public override void NotifyAll()
    {
      base.NotifyAll();
      Notify("selectionColor");
      Notify("colorValue");
      Notify("selectorVisibility");
    }
    #endregion

    #region actual properties
    private string m_tooltip;
    public string tooltip
    {
      get { return m_tooltip; }
      set
      {
        m_tooltip = value;
        xmlElement.SetAttribute("tooltip", value);
        Notify("tooltip");
      }
    }

    private string m_selectionListId;
    private bool m_firstFocus;
    private System.Windows.Visibility m_selectorVisibility;
    private SolidColorBrush m_colorValue = new SolidColorBrush();
    private int m_maxSelections;
    private PMRowCount m_rowcount;
    public override string name
    {
      get { return m_name; }
      set
      {
        xmlElement.SetAttribute("name", value);
        m_name = value;
        // Renaming recomputes xId, so the derived identifier follows the name; a clash with
        // another element gets a numbered suffix from ConvertId.
        xId = sheet.ConvertId(m_name, id, "SelectionList");
        Notify("name");
      }
    }


    /// <summary>
    /// The setter keeps the value only as a SolidColorBrush; any other Brush type is stored as null
    /// by the as cast.
    /// </summary>
    public Brush colorValue
    {
      get { return m_colorValue; }
      set
      {
        m_colorValue = value as SolidColorBrush;
        Notify("colorValue");
      }
    }
    /// <summary>
    /// Builds an opaque brush from the list number and, as a side effect, sets selectorVisibility.
    /// 0 (used for "None") gives white and Collapsed, 2 to 4 give their own colors, and any other
    /// number, including 1, takes the default branch; all non-zero cases are Visible.
    /// </summary>
    Brush setColor(int colorValue)
    {
      System.Windows.Media.Color mediaColor = new System.Windows.Media.Color();
      mediaColor.A = (byte)255;
      mediaColor.R = (byte)0;
      mediaColor.G = (byte)0;
      mediaColor.B = (byte)0;
      switch (colorValue)
      {
        case 0:
          mediaColor.R = (byte)255; mediaColor.G = (byte)255; mediaColor.B = (byte)255;
          selectorVisibility = System.Windows.Visibility.Collapsed;
          break;
        case 2:
          mediaColor.R = (byte)255; mediaColor.G = (byte)128; mediaColor.B = (byte)192;
          selectorVisibility = System.Windows.Visibility.Visible;
          break;
        case 3:
          mediaColor.R = (byte)128; mediaColor.B = (byte)255;
          selectorVisibility = System.Windows.Visibility.Visible;
          break;
        case 4:
          mediaColor.G = (byte)204; mediaColor.B = (byte)51;
          selectorVisibility = System.Windows.Visibility.Visible;
          break;
        default:
          mediaColor.R = (byte)83; mediaColor.G = (byte)169; mediaColor.B = (byte)255;
          selectorVisibility = System.Windows.Visibility.Visible;
          break;
      }
      return new SolidColorBrush(mediaColor);
    }

    public System.Windows.Visibility selectorVisibility
    {
      get { return m_selectorVisibility; }
      set { m_selectorVisibility = value; Notify("selectorVisibility"); }
    }
    /// <summary>
    /// Only "None" and "PMSelectionList_2" to "PMSelectionList_4" are kept as given; anything else,
    /// including null, is stored as "PMSelectionList_1". Example: "PMSelectionList_9" writes
    /// "PMSelectionList_1" and gets the brush from setColor(1), which is the default branch.
    /// </summary>
    public string selectionColor
    {
      get { return m_selectionListId; }
      set
      {
        switch (value)
        {
          case "None":
            xmlElement.SetAttribute("selectionListId", value);
            m_selectionListId = value;
            colorValue = (setColor(0));
            break;
          case "PMSelectionList_2":
            xmlElement.SetAttribute("selectionListId", value);
            m_selectionListId = value;
            colorValue = (setColor(2));
            break;
          case "PMSelectionList_3":
            xmlElement.SetAttribute("selectionListId", value);
            m_selectionListId = value;
            colorValue = (setColor(3));
            break;
          case "PMSelectionList_4":
            xmlElement.SetAttribute("selectionListId", value);
            m_selectionListId = value;
            colorValue = (setColor(4));
            break;
          default:
            xmlElement.SetAttribute("selectionListId", "PMSelectionList_1");
            m_selectionListId = "PMSelectionList_1";
            colorValue = (setColor(1));
            break;
        }
        Notify("selectionColor");
      }
    }

    public string firstFocus
    {
      get
      {
        if (m_firstFocus)
          return "true";
        return "false";
      }
      // Only "true" turns first focus on and reports it to the enclosing page; any other value,
      // null included, stores and writes "false".
      set
      {
        switch (value)
        {
          case "true":
            xmlElement.SetAttribute("firstFocus", value);
            m_firstFocus = true;
            gotFirstFocus();
            break;
          default:
            m_firstFocus = false;
            xmlElement.SetAttribute("firstFocus", "false");
            break;
        }
      }
    }
    /// <summary>
    /// Climbs placementParent links from the selector until it reaches the sheet, calling
    /// firstFocusSet on the first PMPage or PMPreviewPage found. It does nothing when the selector
    /// has no parent.
    /// </summary>
    public void gotFirstFocus()
    {
      if (placementParent != null)
      {
        PMVisibleElement visparent = placementParent as PMVisibleElement;
        while (!(visparent is PMSheet))
        {
          if (visparent is PMPage)
          {
            ((visparent as PMPage) as PMPage).firstFocusSet(this);
            break;
          }
          else if (visparent is PMPreviewPage)

          {
            (visparent as PMPreviewPage).firstFocusSet(this);
            break;
          }
          visparent = visparent.placementParent as PMVisibleElement;
        }
      }
    }

    /// <summary>
    /// Null or empty becomes 0 and writes "0". Other text goes through Convert.ToInt32, which
    /// throws FormatException or OverflowException for non-numeric or out-of-range text; the
    /// attribute already holds that text by then.
    /// </summary>
    public string maxSelections
    {
      get { return m_maxSelections.ToString(); }
      set
      {
        if (value != null && value != "")
        {
          xmlElement.SetAttribute("maxSelections", value);
          string theNumber = value;
          m_maxSelections = Convert.ToInt32(theNumber);
        }
        else
        {
          xmlElement.SetAttribute("maxSelections", "0");
          m_maxSelections = 0;
        }
      }
    }
    /// <summary>
    /// Only "many" is kept; any other value is stored and written as "1", and the getter reports
    /// "1" for every state other than many.
    /// </summary>
    public string rowcount
    {
      get
      {
        if (m_rowcount == PMRowCount.one)
          return "1";
        else if (m_rowcount == PMRowCount.many)
          return "many";
        else
        {
          return "1";
        }

      }
      set
      {
        switch (value)
        {
          case "many":
            xmlElement.SetAttribute("rowcount", value);
            m_rowcount = PMRowCount.many;
            break;
          default:
            xmlElement.SetAttribute("rowcount", "1");
            m_rowcount = PMRowCount.one;
            break;
        }
      }
    }
    /// <summary>
    /// Returns the PMValuesLookup child found by getChild, passing a null variable of that type.
    /// </summary>
    public override PMValuesLookup valuesLookup
    {
      get { PMValuesLookup tempModel = null; return getChild<PMValuesLookup>(tempModel); }
    }
    #endregion actual properties
  }
  #endregion PMSelector
}
