using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace propertiesManagerWPF {
	/// <summary>
	/// Checkbox bound to a design table column; its name is stored as the 3DCC element name.
	/// </summary>
	public class PMCheckBox3DCC : PMCheckBox {

		//---Interfaces ---------------------------------------------------------------------------------

        public override void NotifyAll() {
            base.NotifyAll();

            //custom visibility types
            Notify("checkBoxValue");
            Notify("checkable");
        }

		//---Properties ---------------------------------------------------------------------------------
        /// <summary>
        /// is3DCCElement
        /// </summary>
        public override bool is3DCCElement{
			get {return true;}
		}

        //---Constructors, Factories, Destructor---------------------------------------------------------
        public PMCheckBox3DCC(XmlElement element, PMSheet inputSheet) : base(element, inputSheet) {
			name = element.GetAttribute("name");

			ControlTemplateName = "CheckBox3DCCControlTemplate";
            ControlPreviewTemplateName = "CheckBox3DCCControlPreviewTemplate";
            PropertiesTemplateName = "CheckBox3DCCPropertiesTemplate";
		}

        protected PMCheckBox3DCC(PMSheet inputSheet, PMElementNode parentNode) : base(inputSheet, parentNode) {
			// Counting starts at the number of sibling checkboxes of this exact type, so with two
			// siblings the first name tried is "CheckBox3".
			int cbCnt = 0;
			foreach (PMElementNode node in parentNode.placementChildList.Values) {
				if (node.GetType().Equals(this.GetType()))
					cbCnt++;
			}

			string cbName;

			// Increments until nameExists is false, so the default name never collides with an
			// existing one.
			do {
				cbCnt ++;
				cbName = "CheckBox" + cbCnt.ToString();
			} while (nameExists(cbName));

			name = cbName;
			ControlTemplateName = "CheckBox3DCCControlTemplate";
            ControlPreviewTemplateName = "CheckBox3DCCControlPreviewTemplate";
            PropertiesTemplateName = "CheckBox3DCCPropertiesTemplate";
		}

		//---Properties ---------------------------------------------------------------------------------
		/// <summary>
		/// name
		/// </summary>
		public override string name {
			get {return i3DCCElementName;}
			set {i3DCCElementName = value;}
		}
	
        //---Published properties-----------------------------------------------------------------------
        /// <summary>
        /// destination
        /// </summary>
        public override string destination {
            get {return base.destination;}
            set {
                base.destination = value;
                
               // Setting a non-empty destination reloads isChecked from the design table value.
               if (destination != null && destination.Length > 0)
                    isChecked = DesignTable.Instance.getDTValue(destination);
            }
        }

        //---Published methods--------------------------------------------------------------------------
        public List<string> evaluateValueList() {
            // Returns null, not an empty list, when there is no lookup or it yields no values.
            List<string> filteredValues = null;
            if (valuesLookup != null) {
                List<string> rawValues = valuesLookup.evaluate();
                if (rawValues != null && rawValues.Count > 0) {
                    // Drops duplicates and empty strings, keeping first-seen order.
                    filteredValues = (List<string>) duplicateFilterConvertor.Instance.Convert(rawValues, null, null, null);
                }
            }
            return filteredValues;
        }

        //oveerride the checkbox box value so we can notify XAML when it is used
        //don't know why I need to do the notification, it doesn't get updated otherwise
        public override bool checkBoxValue{
            // The getter may write CurrentValue: if it is not in the value list it is reset to the
            // first entry.
            get {
                List<string> valueList = propertyManagerWPFAppData.Instance.getValueList(this);
                if (valueList != null && valueList.Count > 0 && !valueList.Contains(CurrentValue)) {
                    CurrentValue = valueList[0];
                }
                return base.checkBoxValue;
            }
            set {
                base.checkBoxValue = value;
                // Both properties are raised because checkable is shown together with the value.
                Notify("checkBoxValue");
                Notify("checkable");
            }
        }

        //don't allow the check bock value to be changed if there is only one value in the list
        //it doesn't make sense to let checkbox from being selected if there is no choice to make
        public bool checkable{
            get {
                List<string> valueList = propertyManagerWPFAppData.Instance.getValueList(this);
                // False only when there is exactly one value, since with one value there is no
                // choice to make.
                return (valueList == null || valueList.Count <= 0 || valueList.Count > 1);
            }
        }

        //---Factories, Etc. ----------------------------------------------------------------------------

        public static PMCheckBox3DCC AddNewCheckBox3DCC(PMSheet inputSheet, PMElementNode parentNode) {
			return AddNewCheckBox3DCC(inputSheet, parentNode, -1);
		}
		

		public static PMCheckBox3DCC AddNewCheckBox3DCC(PMSheet inputSheet, PMElementNode parentNode, int placementIndex) {
			PMCheckBox3DCC newCheckBox3DCC = new PMCheckBox3DCC(inputSheet, parentNode);
			PMElementNode.AddNewElementNode(newCheckBox3DCC, inputSheet, parentNode, placementIndex);

            // Multiple-case design tables bind the lookup to the design table itself; otherwise a
            // separate lookup table is generated.
            if (DesignTable.Instance.isMultipleCase)
                newCheckBox3DCC.generateDTLookup();
            else
                newCheckBox3DCC.generateLookupTable();

            return newCheckBox3DCC;
		}

        //---Published methods--------------------------------------------------------------------------
        public override void generateDTLookup() {
            // The reference is held here because removing the rules node can set valuesLookup back
            // to null.
            PMValuesLookup dtValuesList = valuesLookup;     //valuesList may get reset to null when we delete the rules node
            if (valuesLookup != null) {
                if (valuesLookup.rules != null) {
                    valuesLookup.rules.RemoveElementNode();
                }
            } else {
                dtValuesList = PMValuesLookup.AddNewValuesLookup(sheet, this, placementChildList.Count);
            }

            //make sure that old named table gets removed if we switch between single-multiple case designtable
            if (dtValuesList.table != null && sheet.HasIdElement(dtValuesList.table) && dtValuesList.table != DesignTable.Instance.xmlId) {
                sheet.GetIdElement(dtValuesList.table).RemoveElementNode();
            }

            dtValuesList.table = DesignTable.Instance.xmlId;
            if (destination != null && !destination.Equals("")) {
                // Strips everything but word characters and hyphens: "Hole <1>" becomes "Hole1".
                dtValuesList.column = Regex.Replace(destination, @"[^\w-]+", "");
            }
        }

        //needed to add special rule set just for multi-row dt with checkbox where the currently
        //not active default value is added to the table.
        public override void multiRowDTSetup() {
            // Must run first so valuesLookup exists; the code below dereferences it without a null
            // check.
            generateDTLookup();

            //chg the rules to be intersect so that we don't populate the table if the set of parents has
            //no rows in intersect list.
            if (valuesLookup.rules == null) {
                // Intersect join means a parent set with no matching rows leaves the table empty.
                PMRules.AddNewRules(sheet, valuesLookup).join = "intersect";
            }

            //need to add parents' rules to the combobox rules
            foreach (PMVisibleElement parent in CurrentDataParentList.Values) {
                parent.addMultiRowDTRulesSet(valuesLookup.rules, valuesLookup.table);
            }
        }

        //---Save Methods---------------------------------------------------------------------------
        public override XmlElement LocalPopulate3DCC(XmlDocument xmlDocument, XmlElement parentElement) {
            // Writes two rule_defs: the checkbox itself and a hidden rule that maps its value to a
            // suppression state.
            string sCoreDataFieldValue = "SwxCoreDataFieldValue(\"";

            //named table value lookup
            XmlElement newRuleDef = xmlDocument.CreateElement("rule_def");
            parentElement.AppendChild(newRuleDef);
            newRuleDef.SetAttribute("id", id3DCC);

            //write display name
            XmlElement displayName = xmlDocument.CreateElement("display_name");
            newRuleDef.AppendChild(displayName);
            displayName.InnerText = name;

            XmlElement control = xmlDocument.CreateElement("control");
            newRuleDef.AppendChild(control);

            bool haveActiveState = false;
            for (int childI = 0; childI < placementChildList.Count; childI++) {
                // Every active state child resolves into the same control element; "Checkbox" is
                // written directly only when there are none.
                if (placementChildList[childI] is PMActiveState) {
                    haveActiveState = true;
                    (placementChildList[childI] as PMActiveState).resolveControl3DCC("Checkbox", control);
                }
            }
            if (!haveActiveState) {
                control.InnerText = "Checkbox";
            }
            XmlElement displayData = xmlDocument.CreateElement("display_data");
            newRuleDef.AppendChild(displayData);

            //this is only write both table and column
            if (valuesLookup != null && valuesLookup.column != "") {
                string fullString = sCoreDataFieldValue + valuesLookup.get3DCCTableName() + "\", \"" + valuesLookup.get3DCCColumnName() + "\")";
                displayData.InnerText = fullString;
            }
            XmlElement displayRules = xmlDocument.CreateElement("rule");
            newRuleDef.AppendChild(displayRules);

            if (valuesLookup != null && valuesLookup.rules != null) {
                valuesLookup.resolveComboRules3DCC(displayRules);
            }

            //write the hidden 3dcc rule to compute a visibility state even in this little special case
            //create visibility rule for suppressed/unsuppressed
            XmlElement vizdef = xmlDocument.CreateElement("rule_def");
            parentElement.AppendChild(vizdef);
            // The hidden rule takes a fresh id so it cannot clash with id3DCC.
            string vizid = sheet.getNext3DCCId();             //need a new unique 3dcc id
            vizdef.SetAttribute("id", vizid);

            XmlElement vizdisplayName = xmlDocument.CreateElement("display_name");
            vizdef.AppendChild(vizdisplayName);
            vizdisplayName.InnerText = "Suppress State Value" + vizid;

            XmlElement vizcontrol = xmlDocument.CreateElement("control");
            vizdef.AppendChild(vizcontrol);
            vizcontrol.InnerText = "Hidden";

            XmlElement vizdisplayData = xmlDocument.CreateElement("display_data");
            vizdef.AppendChild(vizdisplayData);


            // In assembly mode, a destination holding "<" maps the checked state to the resolved
            // keyword instead of unsuppressed.
            if (propertyManagerWPFAppData.Instance.isAssembly && destination != null && destination.Contains("<")) {
                //assembly mode and has to insert the value to the suppress state rather than source explicitely
                string suppressedPh = DesignTable.Instance.getShortValueKeyword(dtValueKeyWords_e.dtv_suppressedKywd);
                string resolvedPh = DesignTable.Instance.getShortValueKeyword(dtValueKeyWords_e.dtv_resolvedKywd);
                vizdisplayData.InnerText = "SwxIf(SwxRuleValue("+this.id3DCC+")" + " = \"1\"" + ",SwxString(\"" + suppressedPh + "\"),SwxString(\"" + resolvedPh + "\"))";
            } else {
                string suppressedPh = DesignTable.Instance.getShortValueKeyword(dtValueKeyWords_e.dtv_suppressedKywd);
                string unsuppressedPh = DesignTable.Instance.getShortValueKeyword(dtValueKeyWords_e.dtv_unsuppressedKywd);
                vizdisplayData.InnerText = "SwxIf(SwxRuleValue("+this.id3DCC+")" + " = \"1\"" + ",SwxString(\"" + suppressedPh + "\"),SwxString(\"" + unsuppressedPh + "\"))";
            }

            // Without a destination the hidden rule has no parameter to drive.
            if (destination != null && destination != "") {
                //write the parameter to control suppression state for the table
                XmlElement vizswDim = xmlDocument.CreateElement("swparameter");
                vizdef.AppendChild(vizswDim);
                vizswDim.InnerText = destination;
            }
            return newRuleDef;
        }

        //override the default value grid which is boolean because we really want a name value pair DC will show both
        public override Grid valuesGrid {
            // In single-case mode the grid is rebuilt on every get, so this getter costs a rebuild
            // each time.
            get {
                bool validVariable = false;
                if (!DesignTable.Instance.isMultipleCase) {
                    //need to rebuild the grid every time this accessed because we don't know if we have a valid dt variable
                    //should be only executed once per page load
                    validVariable = buildDataGrid();
                }

                // The Grid is created lazily once and reused.
                if (m_valuesGrid == null) {
                    m_valuesGrid = new Grid();
                    m_valuesGrid.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ValuesGridStyle") as Style;
                }

                if (validVariable && !DesignTable.Instance.isMultipleCase) {
                    gridVisibility = Visibility.Visible;
                } else {
                    gridVisibility = Visibility.Collapsed;
                }
                return m_valuesGrid;
			}
			set { m_valuesGrid = value; }
		}
        //---virtus method overidden by subclass--------------------------------------------------------
        public override List<ParentListOptions> CurrentVisibilityParents{
            get {
                return getPossibleParents(false);
            }
        }

        /// <summary>
        /// Offers elements that come before this one, so a parent can never be a later element or
        /// the element itself.
        /// </summary>
        private List<ParentListOptions> getPossibleParents(bool isData) {
            List<ParentListOptions> visiblePMNumericParents = new List<ParentListOptions>();
            ParentListOptions none = new ParentListOptions();
            //Put on he blank one
            visiblePMNumericParents.Add(none);
            foreach (PMElementNode parentPage in sheet.placementChildList.Values) {  //the list of apply, save , etc
                if (parentPage is PMPage || parentPage is PMPage3DCC || parentPage is PMPreviewPage) {
                    foreach (PMElementNode element in parentPage.placementChildList.Values) {//for every page
                        // Returning here ends the scan, so later elements and pages are not
                        // offered.
                        if (element == this) { return visiblePMNumericParents; }   //don't show things below item itself..don't alow seem circular dependency
                        if (element is PMVisibleElement) { //potential parent
                            // Numeric 3DCC elements are offered only as data parents, never as
                            // visibility parents.
                            if (isData || !(element is PMNumeric3DCC)) {   //numeric show only visibility parents
                                if (!(element is PMLabel)) { //labels don't have a valuesLookup
                                    ParentListOptions possValue = new ParentListOptions();
                                    possValue.id = element.id;
                                    possValue.name = (element as PMVisibleElement).name;
                                    visiblePMNumericParents.Add(possValue);
                                }
                            }
                        }
                    }
                }
            }
            return visiblePMNumericParents;
        }
    }
}
