/*
 * Models a switch node in a sheet's XML-backed tree. A SwitchOperand child supplies a value,
 * PMCase children test it, and a PMDefault child is the fallback. evaluateSwitch reads the
 * operand's current value and returns the result of the first case, in placement order, that
 * accepts it; otherwise it returns the default. set3DCCActiveStateElement turns the same children
 * into the text of an output element: either the plain control type or a nested conditional built
 * from the hidden cases, tried only when isDefaultStateTrue allows it.
 */
using System;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMSwitch : PMLogicalNode
    {
        /// <summary>
        /// Removes each PMCase child through its own RemoveElementNode, leaving other children such
        /// as the operand and the default in place.
        /// </summary>
        public void ClearCases()
        {
            // Walks from the last index down, so that as cases leave placementChildList, the
            // indices still to visit keep pointing at the same children.
            for (int i = this.placementChildList.Values.Count - 1; i >= 0; i--)
            {
                PMCase theCase = (this.placementChildList[i] as PMCase);
                if (theCase != null)
                {
                    theCase.RemoveElementNode();
                }
            }
        }

        /// <summary>
        /// Wraps an XmlElement already present in the loaded document; this constructor assigns
        /// only a local id and sets no parent link.
        /// </summary>
        public PMSwitch(XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            this.m_id = this.sheet.GetNextLocalId();
        }

        /// <summary>
        /// Creates a fresh "Switch" element from the owning PMDocument's XmlDocument and appends it
        /// under the parent's element, so the XML exists before AddNewElementNode registers the
        /// node.
        /// </summary>
        protected PMSwitch(PMSheet inputSheet, PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            this.xmlElement = (this.sheet.placementParent as PMDocument).document.CreateElement("Switch");
            parentNode.xmlElement.AppendChild(this.xmlElement);

            this.m_id = this.sheet.GetNextLocalId();
            this.placementParent = parentNode;
        }

        public static PMSwitch AddNewSwitch(PMSheet inputSheet, PMElementNode parentNode)
        {
            // Passes -1 as the default placement index.
            return PMSwitch.AddNewSwitch(inputSheet, parentNode, -1);
        }

        public static PMSwitch AddNewSwitch(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMSwitch newObject = new PMSwitch(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(newObject, inputSheet, parentNode, placementIndex);
            return newObject;
        }

        /// <summary>
        /// Looked up through getChild on every access rather than cached, so it reflects the
        /// children as they are now.
        /// </summary>
        public PMSwitchOperand switchOperand
        {
            get
            {
                PMSwitchOperand isPMClass = null;
                return getChild<PMSwitchOperand>(isPMClass);
            }
        }

        public PMDefault theDefault
        {
            get
            {
                PMDefault isPMClass = null;
                return getChild<PMDefault>(isPMClass);
            }
        }

        /// <summary>
        /// Returns the result of the first matching case. It returns the default when the operand
        /// value is null or empty or no case matches, and null in those situations when no default
        /// child exists.
        /// </summary>
        public PMLogicalNode evaluateSwitch()
        {
            // The operand's PMGetValue is evaluated on each call, so the outcome follows the
            // current control value.
            string value = switchOperand.getValue.evaluate(); 
            if (value == null || value == "")
            {
                return theDefault;
            }
            else
            {
                foreach (object caseObj in placementChildList.Values)
                {
                    PMCase aCase = caseObj as PMCase;
                    if (aCase != null)
                    {
                        PMCaseOperand caseOperand = aCase.CaseOperand;
                        
                        if (caseOperand != null)
                        {
                            // A case compares against either the list its valuesLookup produces
                            // or, when it has no lookup, a one-item list holding its fixedValue.
                            System.Collections.Generic.List<string> caseValues = new System.Collections.Generic.List<string>(); ;
                            if (caseOperand.valuesLookup != null)
                            {
                                caseValues = caseOperand.valuesLookup.evaluate();
                            }
                            else
                            {
                                caseValues.Add(caseOperand.fixedValue);
                            }
                            if (value != null)
                            {
                                // An operator string outside the eight listed here matches
                                // nothing, and the loop moves on to the next case.
                                switch (aCase.theOperator)
                                {
                                    // EQ and NE compare the text exactly against the first value
                                    // only; for example, value "A" with lookup values ["B","A"]
                                    // fails EQ and passes NE.
                                    case "EQ":
                                        if (value == caseValues[0])
                                        {
                                            return aCase.result;
                                        }
                                        break;
                                    // The four ordering operators parse both sides with int.Parse,
                                    // so text such as "3.5" or "" throws FormatException rather
                                    // than failing the case; value "5" with fixedValue "3" passes
                                    // GTE and GT.
                                    case "GTE":
                                        if (int.Parse(value) >= int.Parse(caseValues[0]))
                                        {
                                            return aCase.result;
                                        }
                                        break;
                                    case "LTE":
                                        if (int.Parse(value) <= int.Parse(caseValues[0]))
                                        {
                                            return aCase.result;
                                        }
                                        break;
                                    case "GT":
                                        if (int.Parse(value) > int.Parse(caseValues[0]))
                                        {
                                            return aCase.result;
                                        }
                                        break;
                                    case "LT":
                                        if (int.Parse(value) < int.Parse(caseValues[0]))
                                        {
                                            return aCase.result;
                                        }
                                        break;
                                    case "NE":
                                        if (value != caseValues[0])
                                        {
                                            return aCase.result;
                                        }
                                        break;
                                    // IN and EX test the value against the whole list, so value
                                    // "c" with values ["a","b"] fails IN and passes EX.
                                    case "IN":
                                        if (caseValues.Contains(value))
                                        {
                                            return aCase.result;
                                        }
                                        break;
                                    case "EX":
                                        if (!caseValues.Contains(value))
                                        {
                                            return aCase.result;
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                // No case matched, so fall back to the default child, which is null when the
                // switch has none.
                if (theDefault != null)
                {
                    return theDefault;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes controlType unless every precondition for a state expression holds: the default
        /// has an enabled state definition, a SwitchOperand child exists, and every PMCase is an
        /// active-state case.
        /// </summary>
        public void set3DCCActiveStateElement(XmlElement switchElement,string controlType)
        {
            if (isDefaultStateTrue() == false) //just display the control type
            {
                switchElement.InnerText = controlType;
                return;
            }
            
            string switchControlId = "";
            bool foundId = false;//make sure there is an id
            // Only the first SwitchOperand child supplies the control id, which getId3DCC
            // converts.
            for(int i = 0; i < placementChildList.Count;i++)
            {
                if (placementChildList[i] is PMSwitchOperand)
                {
                    PMSwitchOperand theOperand = placementChildList[i] as PMSwitchOperand;
                    switchControlId = getId3DCC(theOperand.getControlId());
                    foundId = true;
                    break;
                }
            }
            if (foundId == false)
            {
                switchElement.InnerText = controlType;
                return;
            }
            // A single case that is not an active-state case makes the method fall back to the
            // plain control type.
            bool isAllStateCases = true;
            for (int i = 0; i < placementChildList.Count; i++)
            {
                if ((placementChildList[i] is PMCase) && (placementChildList[i] as PMCase).is3DCCActiveStateCase() == false)
                {
                    isAllStateCases = false;
                    break;
                }
            }
            if (isAllStateCases == false)
            {
                switchElement.InnerText = controlType;
                return;
            }
            else
            {
                // Each hidden case wraps the text built so far. With control id X and hidden cases
                // A then B, the first gives SwxIf(SwxRuleValue(X) = "A",Hidden,controlType) and
                // the second gives SwxIf(SwxRuleValue(X) = "B",Hidden,<first>), so the last hidden
                // case ends up outermost.
                string theValue = "SwxIf(";
                string theValue2 = "";
                string theValue3 =",Hidden,";
                string theValue4 = "SwxRuleValue(";
                for (int i = 0; i < placementChildList.Count; i++)
                {
                    if (placementChildList[i] is PMCase)
                    {
                        PMCase aCase = placementChildList[i] as PMCase;
                        if (aCase.is3DCCStateVisible() == false)
                        {
                            if (theValue2 == "")
                            {
                                theValue2 = theValue + theValue4 + switchControlId + ") = \"" + aCase.get3DCCTranslationCaseOperandText() + "\"" + theValue3 + controlType + ")";
                            }
                            else
                            {
                                theValue2 = theValue + theValue4 + switchControlId + ") = \"" + aCase.get3DCCTranslationCaseOperandText() + "\"" + theValue3 + theValue2 + ")";
                            }
                        }
                    }
                }
                // When no case is hidden, theValue2 stays empty and the plain control type is
                // written.
                if (theValue2 == "")
                {
                    switchElement.InnerText = controlType;
                    return;
                }
                else
                {
                    switchElement.InnerText = theValue2;
                    return;
                }
            }
        }

        /// <summary>
        /// True when any PMDefault child holds a PMStateDefinition whose enabled text is exactly
        /// "true". The loops keep scanning after a hit, but the result cannot turn back to false.
        /// </summary>
        public bool isDefaultStateTrue()
        {
            bool retValue = false;
            for(int i = 0; i < placementChildList.Count;i++)
            {
                if (placementChildList[i] is PMDefault)
                {
                    PMDefault theDefault = placementChildList[i] as PMDefault;
                    for (int j = 0; j < theDefault.placementChildList.Count; j++)
                    {
                        if(theDefault.placementChildList[j] is PMStateDefinition && (theDefault.placementChildList[j] as PMStateDefinition).enabled == "true")
                        {
                            retValue = true;
                        }
                    }
                }
            }
            return retValue;
        }
    }
}
