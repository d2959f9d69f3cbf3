/*
 * Implements a numeric field element whose settings live in two places at once: every property
 * setter writes an attribute on the backing XML element, updates a field and raises a change
 * notification. Typed values are checked against numberType and against the min, max and inc
 * limits. A values grid holds min, max and inc text boxes bound to those properties; focus and
 * drop handlers take a snapshot of the old text, check the edit when the box is left, then either
 * push the new range to data children or restore the snapshot. Lookup table rows carry id_min,
 * id_max and id_inc columns, which are split into halves, merged, and turned into GTE/LTE switch
 * cases. parseException turns comma-separated numbers and ranges into a sorted, merged list of
 * ranges.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Each setter below writes the XML attribute first, then the backing field, then notifies, so
    /// xmlElement must be assigned before any property is set.
    /// </summary>
    public class PMNumeric : PMVisibleElement
    {
        /// <summary>
        /// Parsed form of the numberType attribute; the setter only ever stores integer or
        /// doubleReal, and IsValidDefault and IsInRange choose their parser from it.
        /// </summary>
        private PMNumberType m_numberType;
        private string m_unitType;
        /// <summary>
        /// Whenever this is set through defaultValue it is also copied into CurrentValue, the value
        /// the live control is bound to.
        /// </summary>
        protected string m_defaultValue;
        private string m_tooltip;
        /// <summary>
        /// These starting limits of 1, 10 and 1 match the values written into new lookup rows by
        /// addTableRow and getInitialLookupRowValues. The element-creating constructor never sets
        /// min, max or inc, so a new element has them only as fields until a setter writes the
        /// attributes.
        /// </summary>
        protected string m_min = "1";
        protected string m_max = "10";
        protected string m_inc = "1";

        //Range row values for selected control
        private string m_rangeTextBoxMin = "";
        /// <summary>
        /// The three snapshots hold a grid box's text as it was when the box gained focus or a drag
        /// reached it. The updateRange handlers compare against them to detect a change and pass
        /// them to revertValue when an edit is rejected.
        /// </summary>
        private string m_rangeTextBoxMax = "";
        private string m_rangeTextBoxInc = "";
        //Track last numeric user value for bounds checking
        private string m_lastNumericValue = "";

        /// <summary>
        /// Loads an element from existing XML. XmlElement.GetAttribute returns an empty string for
        /// a missing attribute, so an absent min, max or inc becomes "" and is then written back as
        /// an empty attribute by its setter.
        /// </summary>
        public PMNumeric(System.Xml.XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            // id must be read before name, because the overridden name setter passes id to
            // ConvertId.
            this.id = element.GetAttribute("id");
            this.name = element.GetAttribute("name");
            // The name setter above already assigns xId from ConvertId; this branch only retries
            // when that left xId null or empty.
            if (this.xId == "" || this.xId == null)
            {
                this.xId = this.sheet.ConvertId(this.name, this.id, "Numeric");
            }
            this.indentLevel = element.GetAttribute("indentLevel");
            this.unitType = element.GetAttribute("unitType");
            // defaultValue is loaded before numberType on purpose: the numberType setter re-checks
            // the default and clears it when it does not parse. For example, a stored default of
            // "2.5" with numberType "integer" ends up as "".
            this.defaultValue = element.GetAttribute("defaultValue");
            this.numberType = element.GetAttribute("numberType");
            this.min = element.GetAttribute("min");
            this.max = element.GetAttribute("max");
            this.inc = element.GetAttribute("inc");
            this.tooltip = element.GetAttribute("tooltip");
            this.destination = element.GetAttribute("destination");

            ControlTemplateName = "NumericControlTemplate";
            ControlPreviewTemplateName = "NumericControlPreviewTemplate";
            PropertiesTemplateName = "NumericPropertiesTemplate";
            radioButtonType = "Numeric";
        }

        /// <summary>
        /// Builds a brand-new element. A "Numeric" XML element is created in the sheet's owning
        /// document and appended under the parent node before any property is set, because every
        /// setter writes to xmlElement.
        /// </summary>
        protected PMNumeric(PMSheet inputSheet, PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            PMDocument nodeDoc = this.sheet.placementParent as PMDocument;
            this.xmlElement = nodeDoc.document.CreateElement("Numeric");
            parentNode.xmlElement.AppendChild(this.xmlElement);
            this.id = this.sheet.GetNextId();
            this.indentLevel = "0";
            this.name = "NumberName";
            this.unitType = "";
            this.defaultValue = "";
            // With defaultValue already "", the numberType setter finds "" unparsable as a double
            // and assigns "" again, which also resets CurrentValue to "".
            this.numberType = "double";
            this.destination = "";
            this.tooltip = "Number tooltip";
            this.placementParent = parentNode;

            ControlTemplateName = "NumericControlTemplate";
            ControlPreviewTemplateName = "NumericControlPreviewTemplate";
            PropertiesTemplateName = "NumericPropertiesTemplate";
            radioButtonType = "Numeric";
        }
        public static PMNumeric AddNewNumeric(PMSheet inputSheet, PMElementNode parentNode)
        {
            // Passes -1 as the placement index on to the three-argument overload.
            return AddNewNumeric(inputSheet, parentNode, -1);
        }

        public static PMNumeric AddNewNumeric(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            // The constructor has already attached the XML; AddNewElementNode then registers the
            // node at placementIndex under parentNode.
            PMNumeric newNumeric = new PMNumeric(inputSheet, parentNode);
            AddNewElementNode(newNumeric, inputSheet, parentNode, placementIndex);
            return newNumeric;
        }

        /// <summary>
        /// Re-raises change notifications for every numeric property after the base ones.
        /// updateRange calls this so bound controls re-read min, max and inc after a grid edit.
        /// </summary>
        public override void NotifyAll()
        {
            base.NotifyAll();
            this.Notify("max");
            this.Notify("min");
            this.Notify("inc");
            this.Notify("defaultValue");
            this.Notify("indentLevel");
            this.Notify("numberType");
            this.Notify("unitType");
            this.Notify("tooltip");
        }

        /// <summary>
        /// Any enum value other than doubleReal reads back as "integer".
        /// </summary>
        public string numberType
        {
            get
            {
                switch (this.m_numberType)
                {
                    case PMNumberType.integer: return "integer";
                    case PMNumberType.doubleReal: return "double";
                    default: return "integer";
                }
            }
            set
            {
                switch (value)
                {
                    // Only the exact strings "double" and "integer" are recognised; any other
                    // value, including a differently cased one, is stored as "integer" in both the
                    // attribute and the field.
                    case "double": this.xmlElement.SetAttribute("numberType", value); this.m_numberType = PMNumberType.doubleReal; break;
                    case "integer": this.xmlElement.SetAttribute("numberType", value); this.m_numberType = PMNumberType.integer; break;
                    default: this.xmlElement.SetAttribute("numberType", "integer"); this.m_numberType = PMNumberType.integer; break;
                }
                // Changing the type re-validates the current default. For example, switching from
                // double to integer with a default of "2.5" fails Int32.TryParse, so the default
                // is cleared, which also clears CurrentValue.
                if (!IsValidDefault(this.defaultValue))
                {
                    this.defaultValue = "";
                }
                this.Notify("numberType");
            }
        }
        
        public string unitType
        {
            get
            {
                return this.m_unitType;
            }
            set
            {
                this.xmlElement.SetAttribute("unitType", value);
                this.m_unitType = value;
                this.Notify("unitType");
            }
        }
        /// <summary>
        /// The setter also overwrites CurrentValue, so committing a new default resets the value
        /// shown in the control bound by setBindings.
        /// </summary>
        public virtual string defaultValue
        {
            get
            {
                return this.m_defaultValue;
            }
            set
            {
                this.xmlElement.SetAttribute("defaultValue", value);
                this.m_defaultValue = value;
                this.CurrentValue = m_defaultValue;
                this.Notify("defaultValue");
            }
        }
        /// <summary>
        /// min, max and inc are kept as raw strings with no checks here. The grid boxes bind to
        /// them two-way with a PropertyChanged trigger, so each keystroke passes through these
        /// setters and the XML attribute. Checking happens afterwards in the updateRange handlers,
        /// and IsInRange parses the strings on every call.
        /// </summary>
        public virtual string min
        {
            get
            {
                return this.m_min;
            }
            set
            {
                this.xmlElement.SetAttribute("min", value);
                this.m_min = value;
                this.Notify("min");
            }
        }
        public virtual string max
        {
            get
            {
                return this.m_max;
            }
            set
            {
                this.xmlElement.SetAttribute("max", value);
                this.m_max = value;
                this.Notify("max");
            }
        }
        public virtual string inc
        {
            get
            {
                return this.m_inc;
            }
            set
            {
                this.xmlElement.SetAttribute("inc", value);
                this.m_inc = value;
                this.Notify("inc");
            }
        }
        public string tooltip
        {
            get
            {
                return this.m_tooltip;
            }
            set
            {
                this.xmlElement.SetAttribute("tooltip", value);
                this.m_tooltip = value;
                this.Notify("tooltip");
            }
        }
        /// <summary>
        /// Every rename recomputes xId from the new name and the existing id, tagged "Numeric".
        /// </summary>
        public override string name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.xmlElement.SetAttribute("name", value);
                this.m_name = value;
                this.xId = this.sheet.ConvertId(this.m_name, this.id, "Numeric");
                Notify("name");
            }
        }
        /// <summary>
        /// Returns the grid cell one row above the given row in the same column; getRangeChildMax
        /// looks one row below.
        /// </summary>
        public override ContentControl getRangeChildMin(int row, int col, Grid grid)
        {
            return this.getChildAt(row - 1, col, grid) as ContentControl;
        }
        public override ContentControl getRangeChildMax(int row, int col, Grid grid)
        {
            return this.getChildAt(row + 1, col, grid) as ContentControl;
        }
        /// <summary>
        /// valuesLookup is searched for among the children on each access rather than cached.
        /// </summary>
        public override PMValuesLookup getValuesLookup()
        {
            return this.valuesLookup;
        }
        /// <summary>
        /// Binds the templated inner control only once the template has produced a visual child;
        /// before that, only the base bindings are applied. The element named "InnerCtrl" has its
        /// text bound two-way to CurrentValue, updating on every keystroke. The focus handlers then
        /// take a snapshot on entry and check the range on exit.
        /// </summary>
        public override void setBindings(UIElement anElement)
        {
            ContentControl cc = anElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(cc) > 0)
            {
                ContentPresenter cp = VisualTreeHelper.GetChild(cc, 0) as ContentPresenter;
                // FindName looks the name up inside the template instance owned by the
                // ContentPresenter, so the template must define an element named "InnerCtrl".
                FrameworkElement element = cc.ContentTemplate.FindName("InnerCtrl", cp) as FrameworkElement;
                Binding ts = new Binding("CurrentValue");
                ts.Mode = System.Windows.Data.BindingMode.TwoWay;
                ts.Source = this;
                ts.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                element.SetBinding(TextBox.TextProperty, ts);
                element.AddHandler(TextBox.LostKeyboardFocusEvent, new RoutedEventHandler(CheckTextInput));
                element.AddHandler(TextBox.GotKeyboardFocusEvent, new RoutedEventHandler(GetCurrentValue));
            }
            base.setBindings(anElement);
        }
        /// <summary>
        /// Remembers the text at the moment the control gains focus; CheckTextInput restores it
        /// when the finished edit is out of range.
        /// </summary>
        private void GetCurrentValue(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox)
            {
                m_lastNumericValue = (sender as TextBox).Text;
            }
        }
        /// <summary>
        /// Runs when the control loses focus and uses the simple min/max check, so inc is ignored.
        /// For example, with min 1, max 10 and inc 3, a typed 5 is accepted even though it is not
        /// one of the steps 1, 4, 7 or 10. When min, max or inc is empty or not numeric, IsInRange
        /// returns false for any text, so every edit is rolled back.
        /// </summary>
        private void CheckTextInput(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox)
            {
                if (IsInRange((sender as TextBox).Text, true) == false)
                {
                    // The error message is skipped only when both the remembered value and the
                    // current text are empty; the box is still reset below.
                    if (m_lastNumericValue != "" || (sender as TextBox).Text != "")
                    {
                        System.Windows.MessageBox.Show(sheet.m_pmWindow.FindResource("valueOutOfRangeError").ToString());
                    }

                    // Restores the value from before the edit, or the default when there was none.
                    // Setting Text writes back to CurrentValue through the two-way binding.
                    if (m_lastNumericValue != "")
                    {
                        (sender as TextBox).Text =  m_lastNumericValue;
                    }
                    else
                    {
                        (sender as TextBox).Text = this.defaultValue;
                    }
                }
            }
        }
        /// <summary>
        /// Checks only that the text parses as the current number type, not the range. An empty box
        /// is invalid for both types, so clearing it restores the stored default. Valid text is
        /// committed through the defaultValue setter, which also resets CurrentValue.
        /// </summary>
        public void CheckDefaultTextInput(object sender, RoutedEventArgs e)
        {
            if (IsValidDefault((sender as TextBox).Text) == false)
            {
                (sender as TextBox).Text = this.defaultValue;
            }
            else
            {
                this.defaultValue = (sender as TextBox).Text;
            }
        }
        /// <summary>
        /// Only the pasted string itself is validated, not the box text it will merge with. A valid
        /// paste is committed as the default before it lands in the box, and a non-text or invalid
        /// paste is cancelled.
        /// </summary>
        public void CheckDefaultPastingInput(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string newText = (string)e.DataObject.GetData(typeof(string));

                if (IsValidDefault(newText) == false)
                {
                    e.CancelCommand();
                    return;
                }
                this.defaultValue = newText;
            }
            else
            {
                e.CancelCommand();
            }

        }
        /// <summary>
        /// Parses with the current culture. For an integer element "3" passes and "3.0" fails; for
        /// a double element both pass, and so does "1e3". Null or empty text fails for either type.
        /// </summary>
        public bool IsValidDefault(string text)
        {
            bool isValid = true;
            if (this.m_numberType == PMNumberType.integer)
            {
                int tempVal;
                if (!Int32.TryParse(text, out tempVal))
                {
                    isValid = false;
                }
            }
            if (this.m_numberType == PMNumberType.doubleReal)
            {
                double tempVal;
                if (!Double.TryParse(text, out tempVal))
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        /// <summary>
        /// Defaults to the step-aware check, which accepts only min plus whole multiples of inc.
        /// </summary>
        public bool IsInRange(string text)
        {
            return IsInRange(text, false);
        }
        /// <summary>
        /// Reports false for any text unless min, max and inc are all non-empty and parse as
        /// decimals. With doSimpleRangeCheck, or when inc is zero, the value must lie within min
        /// and max inclusive. Otherwise it must equal a point reached by stepping from min by inc
        /// without passing max.
        /// </summary>
        public bool IsInRange(string text, bool doSimpleRangeCheck)
        {
            decimal minVal = 0m;
            decimal maxVal = 0m;
            decimal incVal = 0m;
            bool validFound = true;

            if (!String.IsNullOrEmpty(this.min) && !String.IsNullOrEmpty(this.max) && !String.IsNullOrEmpty(this.inc) && decimal.TryParse(this.min, out minVal) && decimal.TryParse(this.max, out maxVal) && decimal.TryParse(this.inc, out incVal))
            {
                // From here on only an explicit match sets the result back to true, so text that
                // is not numeric ends up false.
                validFound = false;

                //Int Check
                if (this.m_numberType == PMNumberType.integer)
                {
                    // Integer elements must also parse as Int32, so "4.0" is rejected here even
                    // though it would equal 4 as a decimal.
                    int tempVal;
                    if(!Int32.TryParse(text, out tempVal))
                    {
                        return false;
                    }
                }


                // decimal equality ignores scale, so for a double element "4.0" matches a step
                // value of 4.
                decimal valTest;
                if (decimal.TryParse(text, out valTest))
                {

                    //If Inc is zero, can assume simple min/max...
                    //Or if we are checking typed values...
                    if(decimal.Parse(this.inc) == (decimal.Zero) || doSimpleRangeCheck == true)
                    { 
                    //Simple Check
                        if (decimal.Parse(this.min) <= valTest && valTest <= decimal.Parse(this.max)) 
                        { 
                            validFound = true;
                        }
                    }
                    else
                    {
                        //Complex Check
                        for (decimal curVal = decimal.Parse(this.min); curVal <= decimal.Parse(this.max); curVal = decimal.Add(curVal, decimal.Parse(this.inc)))
                        {
                            // Example: with min 1, max 10 and inc 3 the loop visits 1, 4, 7 and
                            // 10, so "7" is accepted and "8" is not. With min 0, max 1 and inc
                            // 0.25 it visits 0, 0.25, 0.5, 0.75 and 1. When max is below min the
                            // loop body never runs and the result is false.
                            if (valTest.Equals(curVal))
                            {
                                validFound = true;
                                break; //valid found, stop evaluating range
                            }
                        }
                    }
                }
            }
            else
            {
                validFound = false;
            }

            return validFound;
        }

        /// <summary>
        /// Rebuilt on every access from the lookup table. For each row it adds that row's id_min
        /// cell and then its id_max cell as keys, each with the placeholder value "theValue", so
        /// the keys alternate min, max row by row; addChildCase depends on that order. valuesLookup
        /// must not be null here.
        /// </summary>
        public override OrderedDictionary valueColumnList
        {
            get
            {
                OrderedDictionary returnList = new OrderedDictionary();
                foreach (PMRow aRow in (this.sheet.GetIdElement(this.valuesLookup.table) as PMTable).rows.Values)
                {
                    if (this.valuesLookup.HasColumn(this.id + "_min"))
                    {
                        PMColumn keyCol = aRow.getCell(this.id + "_min");
                        returnList.Add(keyCol, "theValue");
                    }
                    if (this.valuesLookup.HasColumn(this.id + "_max"))
                    {
                        PMColumn keyCol = aRow.getCell(this.id + "_max");
                        returnList.Add(keyCol, "theValue");
                    }
                }
                return returnList;
            }
        }

        public override void addChildCase(PMActiveState childActiveState)
        {
            // The getter always returns a new dictionary, possibly empty, so an empty lookup table
            // adds no cases.
            if (this.valueColumnList != null)
            {
                // The key order is copied into an array so each row's min and max cells can be
                // read in pairs.
                PMColumn[] theValues = new PMColumn[valueColumnList.Count];

                valueColumnList.Keys.CopyTo(theValues, 0);

                // Each pass handles one row: a GTE case on its min and an LTE case on its max. For
                // example, two rows give keys [r1min, r1max, r2min, r2max] and four cases: GTE
                // r1min, LTE r1max, GTE r2min, LTE r2max.
                for (int i = 0; i < theValues.Length; i++)
                {
                    //Limit checked: min
                    PMCase newCaseMin = PMCase.AddNewCase(this.sheet, childActiveState.theSwitch, childActiveState.theSwitch.placementChildList.Count - 1);
                    newCaseMin.theOperator = "GTE";
                    PMCaseOperand newOperand1 = PMCaseOperand.AddNewCaseOperand(this.sheet, newCaseMin);
                    newOperand1.fixedValue = theValues[i].theValue;

                    //Result
                    PMResult resultMin = PMResult.AddNewResult(this.sheet, newCaseMin);
                    PMStateDefinition.AddNewStateDefinition(this.sheet, resultMin);

                    // Moves on to the row's max key; the loop's own increment then lands on the
                    // next row's min key.
                    i++;

                    //Limit checked: max
                    PMCase newCaseMax = PMCase.AddNewCase(this.sheet, childActiveState.theSwitch, childActiveState.theSwitch.placementChildList.Count - 1);
                    newCaseMax.theOperator = "LTE";
                    PMCaseOperand newOperand2 = PMCaseOperand.AddNewCaseOperand(this.sheet, newCaseMax);
                    newOperand2.fixedValue = theValues[i].theValue;

                    //Result
                    PMResult resultMax = PMResult.AddNewResult(this.sheet, newCaseMax);
                    PMStateDefinition.AddNewStateDefinition(this.sheet, resultMax);
                }
            }
        }

        /// <summary>
        /// Starts finalRow with this element's own range columns at 1, 10 and 1, then appends a
        /// copy of every column of postChangeRow by name and value.
        /// </summary>
        public override void updateRowAddChangeFromDataParent(PMRow postChangeRow, PMRow finalRow, string colString)
        {
            PMColumn minAdd = PMColumn.AddNewColumn(this.sheet, finalRow);
            minAdd.name = this.id + "_min";
            minAdd.theValue = "1";

            PMColumn maxAdd = PMColumn.AddNewColumn(this.sheet, finalRow);
            maxAdd.name = this.id + "_max";
            maxAdd.theValue = "10";

            PMColumn incAdd = PMColumn.AddNewColumn(this.sheet, finalRow);
            incAdd.name = this.id + "_inc";
            incAdd.theValue = "1";

            for (int i = 0; i < postChangeRow.columns.Count; i++)
            {
                PMColumn copyCell = PMColumn.AddNewColumn(this.sheet, finalRow);
                copyCell.name = (postChangeRow.columns[i] as PMColumn).name;
                copyCell.theValue = (postChangeRow.columns[i] as PMColumn).theValue;
            }
        }

        /// <summary>
        /// Resolves the lookup table id through the sheet; returns null when there is no values
        /// lookup child.
        /// </summary>
        public override PMTable getParentTable()
        {
            if (this.valuesLookup != null)
            {
                return this.sheet.GetIdElement(this.valuesLookup.table) as PMTable;
            }
            else
            {
                return null;
            }
        }
        public override void addInitialLookupRows(OrderedDictionary parentList, PMTable lookupTable)
        {
            addInitialLookupRows(parentList, lookupTable, true);
        }
        public override PMTable addInitialLookupRows(OrderedDictionary parentList, PMTable lookupTable, bool addChildColumns)
        {
            // An empty parent list adds nothing and returns null.
            if (parentList.Count > 0)
            {
                Dictionary<string, string> childColumnMap = new Dictionary<string, string>();

                if (addChildColumns == true)
                {
                    // Fills in this element's default range columns so that addChildRows writes
                    // them into each new row; when addChildColumns is false the map stays empty.
                    getInitialLookupRowValues(childColumnMap);
                }

                return addChildRows(parentList, lookupTable, childColumnMap);
            }
            return null;
        }

        /// <summary>
        /// Overwrites any existing entries for this id with the default range 1 to 10, step 1, the
        /// same values used by addTableRow and the field defaults.
        /// </summary>
        public override void getInitialLookupRowValues(Dictionary<string, string> childColumnMap)
        {
            childColumnMap[this.id + "_min"] = "1";
            childColumnMap[this.id + "_max"] = "10";
            childColumnMap[this.id + "_inc"] = "1";
        }
        /// <summary>
        /// Inserts a row at rowIndex holding only this element's three range columns, always set to
        /// 1, 10 and 1.
        /// </summary>
        public override PMRow addTableRow(PMElementNode parentNode, int rowIndex)
        {
            PMRow row = PMRow.AddNewRow(sheet, parentNode, rowIndex);
            PMColumn numMin = PMColumn.AddNewColumn(this.sheet, row);
            numMin.name = this.id + "_min";
            numMin.theValue = "1";
            PMColumn numMax = PMColumn.AddNewColumn(this.sheet, row);
            numMax.name = this.id + "_max";
            numMax.theValue = "10";
            PMColumn numInc = PMColumn.AddNewColumn(this.sheet, row);
            numInc.name = this.id + "_inc";
            numInc.theValue = "1";

            return row;
        }

        /// <summary>
        /// Reads text such as "1-3,5,2-4" as the ranges 1–3, 5–5 and 2–4, then sorts and merges
        /// them into 1–4 and 5–5. A reversed pair such as "7-2" becomes 2–7. Any bad token rejects
        /// the whole input and returns an empty list. That includes a negative number, because "-1"
        /// splits into "" and "1", and also an empty input.
        /// </summary>
        public List<expRange> parseException(string expString)
        {
            List<expRange> parsedList = new List<expRange>();
            List<expRange> returnList = new List<expRange>();
            bool success = true;
            char commaSep = ',';
            string[] setList = expString.Split(commaSep);
            char minMaxSep = '-';

            //Validate exception format and read in ranges
            for (int setIndex = 0; setIndex < setList.Length; setIndex++)
            {
                string[] minMaxList = setList[setIndex].Split(minMaxSep);
                expRange newRange = new expRange();

                // Three or more parts, as in "1-2-3", end the parse at once with no result.
                if (minMaxList.Length > 2 || minMaxList.Length == 0)
                {
                    success = false;
                    break;
                }

                for (int minMaxIndex = 0; minMaxIndex < minMaxList.Length; minMaxIndex++)
                {
                    double dbl_val;

                    // A token that fails to parse marks the whole input as failed; the loop still
                    // finishes this set, but everything is thrown away below.
                    if (!Double.TryParse(minMaxList[minMaxIndex], out dbl_val))
                    {
                        success = false;
                    }
                    else
                    {
                        // A single number becomes a one-point range; a second number widens it,
                        // swapping the ends when it is the smaller one.
                        if (minMaxIndex == 0)
                        {
                            newRange.start = dbl_val;
                            newRange.end = dbl_val;
                        }
                        else
                        {
                            if (newRange.start > dbl_val)
                            {
                                newRange.end = newRange.start;
                                newRange.start = dbl_val;
                            }
                            else
                            {
                                newRange.end = dbl_val;
                            }
                        }
                    }
                }

                parsedList.Add(newRange);
            }

            if (!success)
            {
                parsedList.Clear();
            }

            if (parsedList.Count == 0)
            {
                return returnList;
            }

            // A default expRange acts only as the comparer: ranges are ordered by start, then by
            // end.
            parsedList.Sort(new expRange());

            //Merge overlapping ranges
            int maxPosition = 0;
            // maxPosition always indexes the last entry of returnList; it grows only when an entry
            // is appended, and a replacement removes and re-adds at the end.
            returnList.Add(parsedList[maxPosition]);

            // A sorted range touches the last merged one when the last end is at or beyond its
            // start. For example, "1-3,3-5" merges to 1–5, while 1–3 and 4–5 stay separate.
            for(int position = 1; position < parsedList.Count; position++)
            {
                //if overlapping
                if(returnList[maxPosition].end >= parsedList[position].start)
                {
                    //if compare (not equal) >= max
                    if (!(returnList[maxPosition].end >= parsedList[position].end))
                    {
                        //set new max
                        expRange newRange = returnList[maxPosition];
                        // expRange is a struct, so this changes a copy; the list entry is swapped
                        // for it by removing the last entry and appending the copy. A range
                        // already inside the last one changes nothing.
                        newRange.end = parsedList[position].end;
                        returnList.RemoveAt(maxPosition);
                        returnList.Add(newRange);
                    }
                }
                else
                {
                    //push to new pos
                    returnList.Add(parsedList[position]);
                    // A gap starts a new merged range, which becomes the one that later ranges are
                    // compared against.
                    maxPosition++;
                }
            }

            return returnList;
        }

        protected override void iClearDataGrid()
        {
            if (this.m_valuesGrid != null)
            {
                //Clear Events
                foreach (UIElement checkElement in this.m_valuesGrid.Children)
                {
                    // The header boxes are TextBoxes too; removing a handler that was never added
                    // to them has no effect. A new delegate for the same method and target matches
                    // the one added in addRangeRow, so each handler is removed.
                    if (checkElement is TextBox)
                    {
                        (checkElement as TextBox).RemoveHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeMin));
                        (checkElement as TextBox).RemoveHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeMax));
                        (checkElement as TextBox).RemoveHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeInc));
                    }
                }
            }
            // The handlers are detached before the base clear runs.
            base.iClearDataGrid();
        }
        /// <summary>
        /// Returns the id_origMin cell of the row, or "" when the cell or its value is missing.
        /// splitColumns writes these origin cells when a row is first split; getOriginMax does the
        /// same for id_origMax.
        /// </summary>
        public override string getOriginMin(PMRow theRow)
        {
            string returnVal = "";

            if (theRow.getCell(this.id + "_origMin") != null && theRow.getCellValue(this.id + "_origMin") != null)
            {
                returnVal = theRow.getCellValue(this.id + "_origMin");
            }

            return returnVal;
        }
        public override string getOriginMax(PMRow theRow)
        {
            string returnVal = "";

            if (theRow.getCell(this.id + "_origMax") != null && theRow.getCellValue(this.id + "_origMax") != null)
            {
                returnVal = theRow.getCellValue(this.id + "_origMax");
            }

            return returnVal;
        }
        public override void reconcileColumns(PMTable theTable)
        {
                // Walks from the last row down to the second, comparing each row with the one
                // before it. Going backwards means removing the current row never shifts a row
                // that is still to be visited.
                for (int curRowIndex = theTable.rows.Count - 1; curRowIndex >= 1; curRowIndex--)
                {
                    //Check for equivalent/combinable rows
                    PMRow curRow = theTable.rows[curRowIndex] as PMRow;
                    PMRow prevRow = theTable.rows[curRowIndex - 1] as PMRow;
                    // PMRow.equalRows, given this element's id, decides whether the two rows can
                    // be combined.
                    bool rowsMerge = PMRow.equalRows(curRow, prevRow, id, false);

                    if (rowsMerge)
                    {
                        // When the rows can be combined but are not fully equal, the surviving
                        // previous row has its range reset to the defaults 1, 10 and 1.
                        if (!PMRow.equalRows(curRow, prevRow, "", false))
                        {
                        //Update id columns to full range
                        Dictionary <string, string> childColumnMap = new Dictionary<string, string>();

                        getInitialLookupRowValues(childColumnMap);

                        string myMin = id + "_min";
                        string myMax = id + "_max";
                        string myInc = id + "_inc";

                        // Each range cell is reset only when the previous row actually has it.
                        PMColumn theColumnPrev = prevRow.getCell(myMin);
                        if (theColumnPrev != null)
                            theColumnPrev.theValue = childColumnMap[myMin];

                        theColumnPrev = prevRow.getCell(myMax);
                        if (theColumnPrev != null)
                            theColumnPrev.theValue = childColumnMap[myMax];

                        theColumnPrev = prevRow.getCell(myInc);
                        if (theColumnPrev != null)
                            theColumnPrev.theValue = childColumnMap[myInc];


                        }
                        //Remove current row
                        curRow.RemoveElementNode();
                    }
                }
        }

        protected override bool iBuildDataGrid()
        {
            {

                // A fresh grid is created on every build, so the values getter replaces any
                // earlier grid. Row 0 is the header and row 1 the range row, across four columns.
                this.m_valuesGrid = new Grid();


                m_valuesGrid.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ValuesGridStyle") as Style; 

                // Column 0 of the header row holds only an empty spacer.
                TextBlock rowSpacer = new TextBlock() { Text = "" };
                Grid.SetRow(rowSpacer, 0);
                Grid.SetColumn(rowSpacer, 0);

                this.m_valuesGrid.Children.Add(rowSpacer);

                //setup grid row
                this.m_valuesGrid.RowDefinitions.Add(new RowDefinition());
                // addRangeRow puts its boxes in row 1 using attached properties, so the columns
                // can be defined after it runs.
                addRangeRow();

                //setup grid columns
                ColumnDefinition infoCol = new ColumnDefinition();
                ColumnDefinition emptyArea = new ColumnDefinition();
                ColumnDefinition valuesCol = new ColumnDefinition();
                ColumnDefinition incCol = new ColumnDefinition();
                this.m_valuesGrid.ColumnDefinitions.Add(infoCol);
                this.m_valuesGrid.ColumnDefinitions.Add(emptyArea);
                this.m_valuesGrid.ColumnDefinitions.Add(valuesCol);
                this.m_valuesGrid.ColumnDefinitions.Add(incCol);

                //Create Column Headers
                TextBox stateTextBox = new TextBox(), minTextBox = new TextBox(), maxTextBox = new TextBox();

                stateTextBox.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ColHeader_TextBoxStyle") as Style;
                minTextBox.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ColHeader_TextBoxStyle") as Style;
                maxTextBox.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ColHeader_TextBoxStyle") as Style;

                // Header cells are TextBoxes filled from string resources and placed in columns 1
                // to 3, above the range boxes.
                stateTextBox.Text = propertyManagerWPFAppData.Instance.AppUI.FindStringResource("MinimumLabel");
                minTextBox.Text = propertyManagerWPFAppData.Instance.AppUI.FindStringResource("MaximumLabel");
                maxTextBox.Text = propertyManagerWPFAppData.Instance.AppUI.FindStringResource("IncrementLabel");

                Grid.SetRow(stateTextBox, 0);
                Grid.SetColumn(stateTextBox, 1);

                Grid.SetRow(minTextBox, 0);
                Grid.SetColumn(minTextBox, 2);

                Grid.SetRow(maxTextBox, 0);
                Grid.SetColumn(maxTextBox, 3);

                m_valuesGrid.Children.Add(stateTextBox);
                m_valuesGrid.Children.Add(minTextBox);
                m_valuesGrid.Children.Add(maxTextBox);

                // The build is always reported as successful.
                return true;
            }
         }

        /// <summary>
        /// Adds row 1 with text boxes for min, max and inc in columns 1, 2 and 3. The handlers find
        /// their sibling boxes by column offset, so this order must stay in place: the max box is
        /// at +1 from min, inc at +2, and so on. Each box snapshots its text on focus or on a drag
        /// arriving, checks the edit on leaving focus or on a drop, spreads pasted text over the
        /// grid, and highlights on focus.
        /// </summary>
        public virtual void addRangeRow()
        {
            //Create controls
            Binding bdMin = new Binding("min");
            // Two-way with a PropertyChanged trigger, so the element's min changes on every
            // keystroke; revertValue restores it through the same binding.
            bdMin.Mode = System.Windows.Data.BindingMode.TwoWay;
            bdMin.Source = this;
            bdMin.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TextBox minTextBox = new TextBox();

            minTextBox.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("PlainCellStretched_TextBoxStyle") as Style;

            //Locations within grid
            Grid.SetRow(minTextBox, 1);
            Grid.SetColumn(minTextBox, 1);

            minTextBox.SetBinding(TextBox.TextProperty, bdMin);

            //Event Handling
            minTextBox.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeMin));
            minTextBox.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(preUpdateRangeMin));
            minTextBox.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(highlightCell));
            minTextBox.AddHandler(DataObject.PastingEvent, new DataObjectPastingEventHandler(FormatPastingInput));

            //Stop drop events
            minTextBox.PreviewDrop += new DragEventHandler(minTextBox_PreviewDrop);
            minTextBox.Drop += new DragEventHandler(minTextBox_Drop);

            //Create controls
            Binding bdMax = new Binding("max");
            bdMax.Mode = System.Windows.Data.BindingMode.TwoWay;
            bdMax.Source = this;
            bdMax.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TextBox maxTextBox = new TextBox();

            maxTextBox.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("PlainCellStretched_TextBoxStyle") as Style;

            //Locations within grid
            Grid.SetRow(maxTextBox, 1);
            Grid.SetColumn(maxTextBox, 2);

            maxTextBox.SetBinding(TextBox.TextProperty, bdMax);

            //Event Handling
            maxTextBox.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeMax));
            maxTextBox.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(preUpdateRangeMax));
            maxTextBox.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(highlightCell));
            maxTextBox.AddHandler(DataObject.PastingEvent, new DataObjectPastingEventHandler(FormatPastingInput));

            //Stop drop events
            maxTextBox.PreviewDrop += new DragEventHandler(maxTextBox_PreviewDrop);
            maxTextBox.Drop += new DragEventHandler(maxTextBox_Drop);

            //Create controls
            Binding bdInc = new Binding("inc");
            bdInc.Mode = System.Windows.Data.BindingMode.TwoWay;
            bdInc.Source = this;
            bdInc.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TextBox incTextBox = new TextBox();
            
            incTextBox.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("PlainCellStretched_TextBoxStyle") as Style;

            //Locations within grid
            Grid.SetRow(incTextBox, 1);
            Grid.SetColumn(incTextBox, 3);

            incTextBox.SetBinding(TextBox.TextProperty, bdInc);

            //Event Handling
            incTextBox.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeInc));
            incTextBox.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(preUpdateRangeInc));
            incTextBox.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(highlightCell));
            incTextBox.AddHandler(DataObject.PastingEvent, new DataObjectPastingEventHandler(FormatPastingInput));

            //Stop drop events
            incTextBox.PreviewDrop += new DragEventHandler(incTextBox_PreviewDrop);
            incTextBox.Drop += new DragEventHandler(incTextBox_Drop);

            //set up grid row
            RowDefinition rowRange = new RowDefinition();

            // This is the grid's second row definition, matching the row index 1 given to the
            // three boxes.
            this.m_valuesGrid.RowDefinitions.Add(rowRange);

            //Add controls
            this.m_valuesGrid.Children.Add(minTextBox);
            this.m_valuesGrid.Children.Add(maxTextBox);
            this.m_valuesGrid.Children.Add(incTextBox);
        }
        /// <summary>
        /// Drag and drop reuse the focus snapshot and leave-check logic. The handlers ignore their
        /// event arguments, so a fresh empty RoutedEventArgs is enough.
        /// </summary>
        protected void minTextBox_PreviewDrop(object sender, DragEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs();
            preUpdateRangeMin(sender, eventArgs);
        }
        protected void maxTextBox_PreviewDrop(object sender, DragEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs();
            preUpdateRangeMax(sender, eventArgs);
        }
        protected void incTextBox_PreviewDrop(object sender, DragEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs();
            preUpdateRangeInc(sender, eventArgs);
        }
        protected void minTextBox_Drop(object sender, DragEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs();
            updateRangeMin(sender, eventArgs);
        }
        protected void maxTextBox_Drop(object sender, DragEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs();
            updateRangeMax(sender, eventArgs);
        }
        protected void incTextBox_Drop(object sender, DragEventArgs e)
        {
            RoutedEventArgs eventArgs = new RoutedEventArgs();
            updateRangeInc(sender, eventArgs);
        }

        /// <summary>
        /// Takes a snapshot of the min box text, then starts the data-children update. Every exit
        /// from updateRangeMin ends with removeUpdateMyDataChildrenTempTables, either directly or
        /// through updateRange.
        /// </summary>
        public void preUpdateRangeMin(object sender, RoutedEventArgs re)
        {
            TextBox theBox = sender as TextBox;
 
            if (theBox != null)
            {
                m_rangeTextBoxMin = theBox.Text;
            }
            preUpdateMyDataChildren();
        }

        public void preUpdateRangeMax(object sender, RoutedEventArgs re)
        {
            TextBox theBox = sender as TextBox;
 
            if (theBox != null)
            {
                m_rangeTextBoxMax = theBox.Text;
            }
            preUpdateMyDataChildren();
        }
        public void preUpdateRangeInc(object sender, RoutedEventArgs re)
        {
            TextBox theBox = sender as TextBox;
 
            if (theBox != null)
            {
                m_rangeTextBoxInc = theBox.Text;
            }
            preUpdateMyDataChildren();
        }

        /// <summary>
        /// Writes the old text back both to the box and to its bound item. A box bound to this
        /// element gets the old text back through its own binding.
        /// </summary>
        public void revertValue(TextBox senderBox, string oldValue)
        {
            senderBox.Text = oldValue;
            BindingExpression bindingExpression = senderBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null && bindingExpression.DataItem is PMColumn)
            {
                (bindingExpression.DataItem as PMColumn).theValue = oldValue;
            }
        }

        /// <summary>
        /// Finds the max and inc boxes one and two columns to the right. An unchanged value only
        /// clears the pending update. A changed one is either committed through updateRange,
        /// possibly after moving max, or rolled back to the snapshot.
        /// </summary>
        public void updateRangeMin(object sender, RoutedEventArgs re)
        {
            TextBox theBox = sender as TextBox;
            int row = Grid.GetRow(theBox);
            int col = Grid.GetColumn(theBox);
            TextBox opBox = getChildAt(row, col + 1  , m_valuesGrid) as TextBox;
            TextBox incBox = getChildAt(row, col + 2, m_valuesGrid) as TextBox;

            if (m_rangeTextBoxMin != theBox.Text && theBox != null && opBox != null && incBox != null)
            {
                if (adjustForMinRange(theBox, opBox, incBox))
                {
                    updateRange(theBox, opBox, incBox);
                }
                else
                {
                    //Update values (if required)
                    revertValue(theBox, m_rangeTextBoxMin);
                    removeUpdateMyDataChildrenTempTables();
                }
            }
            else
            {
                removeUpdateMyDataChildrenTempTables();
            }
        }

        /// <summary>
        /// Both min and max must parse and be greater than zero, so 0 or a negative min is
        /// rejected. When min is at or above max, max is moved to min plus inc: for example, typing
        /// 12 with max 10 and inc 1 sets the max box to "13". If inc does not parse, the edit is
        /// rejected.
        /// </summary>
        public bool adjustForMinRange(TextBox minBox, TextBox maxBox, TextBox incBox)
        {
            decimal minVal = 0;
            decimal maxVal = 0;
            decimal incVal = 0;
            bool isValid = false;

            if (decimal.TryParse(minBox.Text, out minVal) && minVal > 0 && decimal.TryParse(maxBox.Text, out maxVal) && maxVal > 0)
            {
                if(minVal < maxVal)
                {
                    isValid = true;
                }
                else if(decimal.TryParse(incBox.Text, out incVal))
                {
                    // Setting the max box text passes the new value to the max property through
                    // that box's two-way binding.
                    maxBox.Text = Convert.ToString(minVal + incVal);
                    isValid = true;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Mirrors updateRangeMin: the min box is one column to the left and the inc box one column
        /// to the right.
        /// </summary>
        public void updateRangeMax(object sender, RoutedEventArgs re)
        {
            TextBox theBox = sender as TextBox;
            int row = Grid.GetRow(theBox);
            int col = Grid.GetColumn(theBox);
            TextBox pnBox, incBox;
            pnBox = getChildAt(row, col -1, m_valuesGrid) as TextBox;
            incBox = getChildAt(row, col + 1, m_valuesGrid) as TextBox;

            if (m_rangeTextBoxMax != theBox.Text && theBox != null && pnBox != null && incBox != null)
            {
                if(adjustForMaxRange(pnBox, theBox, incBox))
                { 
                    updateRange(pnBox, theBox, incBox);
                }
                else
                {
                    //Update values (if required)
                    revertValue(theBox, m_rangeTextBoxMax);
                    removeUpdateMyDataChildrenTempTables();
                }
            }
            else
            {
                    removeUpdateMyDataChildrenTempTables();
            }
        }
        /// <summary>
        /// Both values must be positive. When max is at or below min, min is moved to max minus
        /// inc, but only if the result is not negative. For example, max 3, min 5 and inc 1 set the
        /// min box to "2"; max 1, min 5 and inc 2 would give -1, so the edit is rejected.
        /// </summary>
        public bool adjustForMaxRange(TextBox minBox, TextBox maxBox, TextBox incBox)
        {
            decimal minVal = 0;
            decimal maxVal = 0;
            decimal incVal = 0;
            bool isValid = false;

            if (decimal.TryParse(maxBox.Text, out maxVal) && maxVal > 0 && decimal.TryParse(minBox.Text, out minVal) && minVal > 0)
            {
                if(minVal < maxVal)
                {
                    isValid = true;
                }
                else if(decimal.TryParse(incBox.Text, out incVal) && (maxVal - incVal) >= 0) 
                { 
                    minBox.Text = Convert.ToString(maxVal - incVal);
                    isValid = true;
                }
            }

            return isValid;
        }
        /// <summary>
        /// Accepts any changed positive decimal, with no check against the width of the range.
        /// Unchanged, zero, negative or non-numeric text is put back to the snapshot.
        /// </summary>
        public void updateRangeInc(object sender, RoutedEventArgs re)
        {
            TextBox theBox = sender as TextBox;
            int row = Grid.GetRow(theBox);
            int col = Grid.GetColumn(theBox);
            TextBox minBox, maxBox;
            minBox = getChildAt(row, col - 2, m_valuesGrid) as TextBox;
            maxBox = getChildAt(row, col - 1, m_valuesGrid) as TextBox;

            decimal incVal = 0;

            if (m_rangeTextBoxInc != theBox.Text 
                && decimal.TryParse(theBox.Text, out incVal)
                && incVal > 0  
                && minBox != null && maxBox != null && theBox != null)
            {
                updateRange(minBox, maxBox, theBox);
            }
            else
            {                
                //Update values (if required)
                revertValue(theBox, m_rangeTextBoxInc);
                removeUpdateMyDataChildrenTempTables();
            }
        }

        /// <summary>
        /// Refreshes every bound property first, then pushes a range change to the data children,
        /// then drops the temporary tables that preUpdateMyDataChildren set up.
        /// </summary>
        public void updateRange(TextBox minBox, TextBox maxBox, TextBox incBox)
        {
            NotifyAll();
            updateMyDataChildren(PMVisibleElement.parentUpdateType.rangeChangeValue);
            removeUpdateMyDataChildrenTempTables();
        }

        /// <summary>
        /// Spreads pasted text over the grid like a spreadsheet: lines end at CRLF and cells are
        /// separated by tabs, starting at the focused box. For example, pasting "5\t20\t2" into the
        /// min box (row 1, column 1) fills min 5, max 20 and inc 2.
        /// </summary>
        protected void FormatPastingInput(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                //Get rect on paste
                TextBox focusBox = (sender as TextBox);
                int startRow = Grid.GetRow(focusBox);
                int startCol = Grid.GetColumn(focusBox);

                string newRowSep = "\r\n", newColSep = "\t";

                string newText = (string)e.DataObject.GetData(typeof(string));

                // Empty lines are dropped, so a trailing CRLF does not add a row.
                string[] newRows = newText.Split(new string[] { newRowSep }, StringSplitOptions.RemoveEmptyEntries);

                for (int rowIdx = 0; rowIdx < newRows.Length; rowIdx++)
                {
                    int rowPos = startRow + rowIdx;
                    if (rowPos > m_valuesGrid.RowDefinitions.Count)
                    {
                        RowDefinition newRow = new RowDefinition();
                        newRow.MaxHeight = 30.0;
                        m_valuesGrid.RowDefinitions.Add(newRow);
                    }

                    string[] vals = newRows[rowIdx].Split(new string[] { newColSep }, StringSplitOptions.None);

                    for (int colIdx = 0; colIdx < vals.Length; colIdx++)
                    {
                        int colPos = colIdx + startCol;
                        int cellRow = rowPos;
                        // A column past the last index, 3, wraps back by 3 and moves one row down.
                        // For example, pasting "5\t20" into the inc box puts 5 in column 3 and
                        // then 20 in column 1 of the next row.
                        while(colPos > 0 && colPos > m_valuesGrid.ColumnDefinitions.Count - 1)
                        {
                            colPos -= m_valuesGrid.ColumnDefinitions.Count - 1;
                            cellRow++;
                        }
                        
                        UIElement tempCell = getChildAt(cellRow, colPos, m_valuesGrid);

                        // Positions with no child element are skipped, so values that land beyond
                        // the existing boxes are dropped.
                        if(tempCell != null)
                        (tempCell as TextBox).Text = vals[colIdx];
                    }
                }

                // The pasted data is replaced with an empty string so the focused box does not
                // also insert the whole clipboard text itself.
                e.Handled = true;

                DataObject myDataObject = new DataObject();
                myDataObject.SetData(System.Windows.DataFormats.Text, String.Empty);
                e.DataObject = myDataObject;

            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Works out which parent the clicked split button belongs to, defaulting to the last data
        /// parent. The button's border gives the grid row, and the table row is that row minus one
        /// because grid row 0 is the header. Nothing is split when no border is found.
        /// </summary>
        public override void splitRange(object sender, RoutedEventArgs re)
        {
            int parentIndex = -1;
            ContentControl splitButton = findLabelFromButton(sender, out parentIndex);

            if (parentIndex == -1)
            {
                parentIndex = this.CurrentDataParentList.Count - 1;
            }
            Border splitBorder = null;

            if(splitButton != null)
            { 
                splitBorder = findBorderFromLabel(splitButton);
            }

            if (splitBorder != null)
            {
                ColumnDefinition incCol = new ColumnDefinition() { };
                this.m_valuesGrid.ColumnDefinitions.Add(incCol);

                int splitRow = Grid.GetRow(splitBorder);
                int splitCol = Grid.GetColumn(splitBorder);

                PMTable parentTable = this.sheet.GetIdElement(this.valuesLookup.table) as PMTable;
                PMRow splitTableRow = parentTable.rows[splitRow-1] as PMRow;

                iSplitRow(parentTable, splitTableRow, parentIndex);
            }

        }


        /// <summary>
        /// Overridable hook; by default it splits the row's columns in two.
        /// </summary>
        protected virtual void iSplitRow(PMTable splitTable, PMRow splitRow, int parentIndex)
        {
            splitColumns(splitTable, splitRow, parentIndex);
        }

        /// <summary>
        /// Replaces splitRow with two rows that halve the parent's range for that row. For example,
        /// min 1 and max 10 give a midpoint of 1 + 4.5 = 5.5, so the rows become 1–5.5 and 5.5–10.
        /// All other cells are copied to both rows. Returns false, leaving the table untouched,
        /// when the width is not greater than the parent's inc; min 1 and max 2 with inc 1 is one
        /// such case.
        /// </summary>
        public bool splitColumns(PMTable splitTable, PMRow splitRow, int parentIndex)
        {
            //Extract current range for one or more columns

            PMElementNode parentNode = this.CurrentDataParentList[parentIndex] as PMElementNode;

            string tempMin = splitRow.getCellValue(parentNode.id + "_min");
            string tempMax = splitRow.getCellValue(parentNode.id + "_max");
            string tempMin2 = "";
            string tempMax2 = "";

            decimal curMinVal = 0, curMaxVal = 0;

            // When either cell fails to parse as a decimal, the width test is skipped and the
            // split goes ahead with the empty midpoint strings.
            if (decimal.TryParse(tempMin, out curMinVal) && decimal.TryParse(tempMax, out curMaxVal))
            {

                decimal incVal = 1;
                // decimal.TryParse sets its out value to 0 on failure, so an unparsable inc
                // becomes 0 and any positive width is split.
                decimal.TryParse((parentNode as PMNumeric).inc, out incVal);

                if (curMaxVal - curMinVal > incVal)
                {
                    decimal diffVal = (curMaxVal - curMinVal) / 2;
                    tempMin2 = (curMinVal + diffVal).ToString();
                    tempMax2 = (curMinVal + diffVal).ToString();
                }
                else
                {
                    return false;
                }
            }

            //Insert new Rows
            int insertRow = splitTable.getRowIndex(splitRow);

            // A row not found in the table means the new rows go in at the top.
            if (insertRow == -1)
            {
                insertRow = 0;
            }

            //Get ranges at moment

            string myMin = m_min;
            // The element's own limits are saved and replaced with the split row's values while
            // addTableRow runs, then restored.
            string myMax = m_max;
            string myInc = m_inc;

            //Replace with cell values
            m_min = splitRow.getCellValue(this.id + "_min");
            m_max = splitRow.getCellValue(this.id + "_max");
            m_inc = splitRow.getCellValue(this.id + "_inc");

            //Add Rows
            PMRow newRow1 = this.addTableRow(splitTable, insertRow);
            PMRow newRow2 = this.addTableRow(splitTable, insertRow + 1);

            //Replace ranges
            m_min = myMin;
            m_max = myMax;
            m_inc = myInc;

            //Copy values from split row to new rows, update this ids
            foreach (PMColumn theCol in splitRow.columns.Values)
            {
                // Columns of other elements are added to both new rows. This element's own range
                // columns already exist from addTableRow and only have their values overwritten.
                if (!theCol.name.StartsWith(this.id + "_"))
                {
                    //Copy all values over, regular
                    PMColumn addedCol = PMColumn.AddNewColumn(this.sheet, newRow1);
                    addedCol.name = theCol.name;
                    addedCol.theValue = theCol.theValue;

                    PMColumn addedCol2 = PMColumn.AddNewColumn(this.sheet, newRow2);
                    addedCol2.name = theCol.name;
                    addedCol2.theValue = theCol.theValue;

                }
                else
                {
                    //Copy all values over, adjusting ids
                    PMColumn addedCol = newRow1.getCell(theCol.name);

                    if (addedCol != null)
                    {
                        addedCol.theValue = theCol.theValue;
                    }

                    PMColumn addedCol2 = newRow2.getCell(theCol.name);
                    if (addedCol2 != null)
                    {
                        addedCol2.theValue = theCol.theValue;
                    }
                }
            }

            // The original row is removed only after its cells have been copied.
            splitRow.RemoveElementNode();
           

            //Set ids for new rows
            newRow1.getCell(parentNode.id + "_min").theValue = tempMin;
            // The first row keeps the original min and ends at the midpoint.
            newRow1.getCell(parentNode.id + "_max").theValue = tempMax2;

            //Update origin min/max if necessary
            if (newRow1.getCell(parentNode.id + "_origMin") == null)
            {
                // Origin cells are added only when the new row lacks them, so an origin copied
                // from an earlier split keeps the range from before the first split.
                PMColumn addedMinCol2 = PMColumn.AddNewColumn(this.sheet, newRow1);
                addedMinCol2.name = parentNode.id + "_origMin";
                addedMinCol2.theValue = tempMin;
            }
            if (newRow1.getCell(parentNode.id + "_origMax") == null)
            {
                PMColumn addedMaxCol2 = PMColumn.AddNewColumn(this.sheet, newRow1);
                addedMaxCol2.name = parentNode.id + "_origMax";
                addedMaxCol2.theValue = tempMax;
            }

            // The second row starts at the midpoint and keeps the original max.
            newRow2.getCell(parentNode.id + "_min").theValue = tempMin2;
            newRow2.getCell(parentNode.id + "_max").theValue = tempMax;

            //Update origin min/max if necessary
            if (newRow2.getCell(parentNode.id + "_origMin") == null)
            {
                PMColumn addedMinCol2 = PMColumn.AddNewColumn(this.sheet, newRow2);
                addedMinCol2.name = parentNode.id + "_origMin";
                addedMinCol2.theValue = tempMin;
            }
            if (newRow2.getCell(parentNode.id + "_origMax") == null)
            {
                PMColumn addedMaxCol2 = PMColumn.AddNewColumn(this.sheet, newRow2);
                addedMaxCol2.name = parentNode.id + "_origMax";
                addedMaxCol2.theValue = tempMax;
            }

            // Reading valuesGrid rebuilds the grid, so this notification makes bound views show
            // the new rows.
            this.Notify("valuesGrid");
            return true;
        }

        /// <summary>
        /// Every read calls buildDataGrid before returning the field.
        /// </summary>
        public Grid valuesGrid
        {
            get
            {
                this.buildDataGrid();
                return this.m_valuesGrid;
            }
            set
            {
                this.m_valuesGrid = value;
            }
        }
        public override PMValuesLookup valuesLookup
        {
            get
            {
                PMValuesLookup theChild = null;
                return this.getChild<PMValuesLookup>(theChild);
            }
        }
        public PMSlider slider
        {
            get
            {
                PMSlider theChild = null;
                return this.getChild<PMSlider>(theChild);
            }
        }
        public PMThumbWheel thumbWheel
        {
            get
            {
                PMThumbWheel theChild = null;
                return this.getChild<PMThumbWheel>(theChild);
            }
        }

        /// <summary>
        /// The number of rows in the lookup table, or 1 when the element has no values lookup.
        /// </summary>
        public override int ParentRowCount
        {
            get
            {
                if (valuesLookup != null)
                {
                    PMTable parentTable = this.sheet.GetIdElement(this.valuesLookup.table) as PMTable;
                    return parentTable.rows.Count;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// A start/end pair of doubles that also serves as its own comparer. Compare orders by
        /// start, then by end: (1,3) comes before (1,5), and (2,2) comes after (1,9).
        /// </summary>
        public struct expRange : IComparer<expRange>
        {
            private double _start, _end;

            public double start { get { return _start; } set { _start = value; } }
            public double end { get { return _end; } set { _end = value; } }
            
            public int Compare (expRange first, expRange second)
            {
            if (first.start == second.start && first.end == second.end){
                return 0;
            }

            if (first.start == second.start && first.end < second.end){
                return -1;
            }
            if (first.start < second.start)
            {
                return -1;
            }

            // This covers a greater start, and also an equal start with a greater end.
            return 1;
        }
        }
    }
}
