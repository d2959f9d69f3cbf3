/*
 * Represents a Case node of a switch, holding a comparison operator and, as children, a
 * CaseOperand and a Result. theOperator converts between the text stored in the "operator"
 * attribute and a PMOperation field, and it falls back to EQ for any text it does not know. The
 * remaining methods read the children for 3DCC translation. They report whether the case is an EQ
 * case with a state definition under its result, and they return the operand text, flipped to "0"
 * or "1" when the switch reads a check box. They also report whether the case's state is enabled.
 */
namespace propertiesManagerWPF
{
  using System.Xml;

  public class PMCase : PMLogicalNode
  {
    /// <summary>
    /// Holds the parsed operator, and the getter rebuilds the string form from it.
    /// </summary>
    private PMOperation m_theOperator;

    public PMCase(XmlElement element, PMSheet inputSheet)
    {
      this.xmlElement = element;
      // xmlElement is assigned first because the setter writes the attribute. A missing attribute
      // comes back as "", which the setter turns into EQ and writes back as "EQ".
      this.theOperator = element.GetAttribute("operator");
      this.sheet = inputSheet;
      this.m_id = inputSheet.GetNextLocalId();
    }

    protected PMCase(PMSheet inputSheet, PMElementNode parentNode)
    {
      this.sheet = inputSheet;
      this.xmlElement = ((PMDocument) this.sheet.placementParent).document.CreateElement("Case");
      ((XmlNode) parentNode.xmlElement).AppendChild((XmlNode) this.xmlElement);
      this.m_id = this.sheet.GetNextLocalId();
      this.theOperator = "EQ";
      this.placementParent = (PMElementNode) parentNode;
    }

    public static PMCase AddNewCase(PMSheet inputSheet, PMElementNode parentNode)
    {
      // When the parent's first child is a switch operand, the case is placed at index 1 so that
      // it follows the operand, and otherwise at 0. The parent must have at least one child.
      return parentNode.placementChildList[0] is PMSwitchOperand ? PMCase.AddNewCase(inputSheet, parentNode, 1) : PMCase.AddNewCase(inputSheet, parentNode, 0);
    }

    public static PMCase AddNewCase(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
    {
      PMCase pmCase = new PMCase(inputSheet, parentNode);
      PMElementNode.AddNewElementNode((PMElementNode) pmCase, inputSheet, parentNode, placementIndex);
      return pmCase;
    }

    public string theOperator
    {
      get
      {
        // Any field value not listed below, EQ included, reads as "EQ".
        switch (this.m_theOperator)
        {
          case PMOperation.EX:
            return "EX";
          case PMOperation.GT:
            return "GT";
          case PMOperation.GTE:
            return "GTE";
          case PMOperation.IN:
            return "IN";
          case PMOperation.LT:
            return "LT";
          case PMOperation.LTE:
            return "LTE";
          case PMOperation.NE:
            return "NE";
          default:
            return "EQ";
        }
      }
      set
      {
        switch (value)
        {
          case "EX":
            this.m_theOperator = PMOperation.EX;
            this.xmlElement.SetAttribute("operator", value);
            break;
          case "GT":
            this.m_theOperator = PMOperation.GT;
            this.xmlElement.SetAttribute("operator", value);
            break;
          case "GTE":
            this.m_theOperator = PMOperation.GTE;
            this.xmlElement.SetAttribute("operator", value);
            break;
          case "IN":
            this.m_theOperator = PMOperation.IN;
            this.xmlElement.SetAttribute("operator", value);
            break;
          case "LT":
            this.m_theOperator = PMOperation.LT;
            this.xmlElement.SetAttribute("operator", value);
            break;
          case "LTE":
            this.m_theOperator = PMOperation.LTE;
            this.xmlElement.SetAttribute("operator", value);
            break;
          case "NE":
            this.m_theOperator = PMOperation.NE;
            this.xmlElement.SetAttribute("operator", value);
            break;
          // The match is case-sensitive. For example, "eq" or "" is stored as EQ and the attribute
          // is rewritten to "EQ" rather than kept as the given text.
          default:
            this.xmlElement.SetAttribute("operator", "EQ");
            this.m_theOperator = PMOperation.EQ;
            break;
        }
      }
    }

    public PMResult result
    {
      get
      {
        PMResult theE = null;
        return this.getChild<PMResult>(theE);
      }
    }

    public PMCaseOperand CaseOperand
    {
      get
      {
        PMCaseOperand theE = null;
        return this.getChild<PMCaseOperand>(theE);
      }
    }

    public bool is3DCCActiveStateCase()
    {
      // Because the getter maps unknown values to "EQ", only a field equal to EQ, or to a value
      // outside the listed cases, passes this check.
      if (this.theOperator != "EQ")
        return false;
      bool hasStateDefinition = false;
      PMResult theE1 = null;
      PMResult child1 = this.getChild<PMResult>(theE1);
      if (child1 != null)
      {
        PMStateDefinition theE2 = null;
        // Only a state definition directly under the PMResult child that getChild returns counts,
        // and deeper nesting is not searched.
        if (child1.getChild<PMStateDefinition>(theE2) != null)
          hasStateDefinition = true;
      }
      return hasStateDefinition;
    }

    public string getCaseOperandText()
    {
      // The first CaseOperand child wins, and an empty string is returned when there is none.
      for (int index = 0; index < this.placementChildList.Count; ++index)
      {
        if (this.placementChildList[index] is PMCaseOperand)
          return ((PMCaseOperand) this.placementChildList[index]).fixedValue;
      }
      return "";
    }

    public string get3DCCTranslationCaseOperandText()
    {
      bool isCheckBoxSwitch = false;
      // The switch counts as a check-box switch only along one exact chain. The parent must be a
      // PMSwitch whose first child is a PMSwitchOperand. That operand's first child must be a
      // PMGetValue, and its controlId must resolve in the sheet to a PMCheckBox.
      switch (this.placementParent)
      {
        case PMSwitch _:
          PMSwitch placementParent = (PMSwitch) this.placementParent;
          if (placementParent.placementChildList[0] is PMSwitchOperand)
          {
            PMSwitchOperand placementChild = (PMSwitchOperand) placementParent.placementChildList[0];
            if (placementChild.placementChildList[0] is PMGetValue)
            {
              string controlId = ((PMGetValue) placementChild.placementChildList[0]).controlId;
              if (this.sheet.HasIdElement(controlId) && this.sheet.GetIdElement(controlId) is PMCheckBox)
                isCheckBoxSwitch = true;
            }
            break;
          }
          break;
      }
      for (int index = 0; index < this.placementChildList.Count; ++index)
      {
        if (this.placementChildList[index] is PMCaseOperand)
        {
          PMCaseOperand placementChild = (PMCaseOperand) this.placementChildList[index];
          if (isCheckBoxSwitch)
            return placementChild.fixedValue == "True" ? "0" : "1";
          return placementChild.fixedValue;
        }
      }
      return "";
    }

    public bool is3DCCStateVisible()
    {
      // The state stays visible when the case has no result or its result has no state definition.
      bool visible = true;
      for (int index = 0; index < this.placementChildList.Count; ++index)
      {
        if (this.placementChildList[index] is PMResult)
        {
          PMResult placementChild1 = (PMResult) this.placementChildList[index];
          for (int index1 = 0; index1 < placementChild1.placementChildList.Count; ++index1)
          {
            if (placementChild1.placementChildList[index1] is PMStateDefinition)
            {
              PMStateDefinition placementChild2 = (PMStateDefinition) placementChild1.placementChildList[index1];
              // Every state definition under every result is visited and each overwrites the flag,
              // so the last one decides. For example, the sequence "true" then "false" gives
              // false.
              visible = !(placementChild2.enabled == "true") ? false : true;
            }
          }
        }
      }
      return visible;
    }
  }
}
