/*
 * Wraps a Result XML element as a logical node, built either from existing XML or as a new element
 * appended under a parent node and registered with it. Both paths take a fresh local id from the
 * sheet instead of reading one from the XML.
 */
using System.Xml;
using System.Windows;
using System.Windows.Controls;

namespace propertiesManagerWPF
{
  public class PMResult : PMLogicalNode
  {   	
    public PMResult(XmlElement element, PMSheet inputSheet)
    {
      xmlElement = element;
      sheet = inputSheet;
      m_id = sheet.GetNextLocalId();
    }
    protected PMResult(PMSheet inputSheet, PMElementNode parentNode)
    {
      sheet = inputSheet;
      xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("Result");
      parentNode.xmlElement.AppendChild(xmlElement);
      m_id = sheet.GetNextLocalId();
      placementParent = parentNode;
    }
    public static PMResult AddNewResult(PMSheet inputSheet, PMElementNode parentNode)
    {
      return AddNewResult(inputSheet, parentNode, -1);
    }
    public static PMResult AddNewResult(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
    {
      PMResult rslt = new PMResult(inputSheet, parentNode);
      PMElementNode.AddNewElementNode(rslt, inputSheet, parentNode, placementIndex);
      return rslt;
    }

    /// <summary>
    /// Both accessors look up a child of the named type through getChild.
    /// </summary>
    public PMStateDefinition stateDefinition
    {
      get
      {
        PMStateDefinition lPSD = null;
        return (getChild<PMStateDefinition>(lPSD));
      }
    }
    public PMGetValue getValue
    {
      get
      {
        PMGetValue lGV = null;
        return (getChild<PMGetValue>(lGV));
      }
    }
  }
}
