/*
 * Implements a combo box element for the 3DCC path, built either from an XML element (reading an
 * optional excelRange attribute into DTRange objects) or fresh with a generated "ListN" name. Its
 * values lookup is tied to a per-element lookup table or to the design table, depending on
 * DesignTable.Instance.isMultipleCase. In the range combo type, the values grid holds one
 * two-way-bound text box per DTRange. Leaving an edited box validates the text, rebuilds the
 * lookup table from the ranges, remaps row labels and clears dependent children. LocalPopulate3DCC
 * writes the element as a rule_def XML block. m_excelRangeArray is shared state indexed by grid
 * column.
 */
using System.Windows;
using System.Xml;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace propertiesManagerWPF
{
    #region --- PMComboBox3DCC

    /// <summary>
    /// Adds to PMComboBox a list of Excel ranges, an auto-config mode, 3DCC-specific naming,
    /// design-table lookup wiring and rule_def export.
    /// </summary>
    public class PMComboBox3DCC : PMComboBox
        // Constructor called when read from XML file
    {
        /// <summary>
        /// Text of a range box captured when it gets focus; on lost focus it detects an unchanged
        /// entry and is the text restored after an invalid one.
        /// </summary>
        private string m_textBoxExcelRange;
        /// <summary>
        /// When true, the lookup column becomes the design table's configId, setBindings skips the
        /// base bindings, and NotifyAll re-hosts this element in both preview content controls.
        /// </summary>
        private bool m_isAutoConfig;
        /// <summary>
        /// One DTRange per range column; the list index equals the Grid column of the text box
        /// bound to it, and iGetDTRange grows it one entry at a time.
        /// </summary>
        private List<DTRange> m_excelRangeArray = new List<DTRange>();

        public PMComboBox3DCC(XmlElement element, PMSheet inputSheet) : base(element, inputSheet)
        {
            // The name setter below stores into i3DCCElementName, so the XML name lands in the
            // 3DCC name field.
            name = element.GetAttribute("name");

            //SetGenericAPI protocol 
            ControlTemplateName = "ComboBox3DCCControlTemplate";
            ControlPreviewTemplateName = "ComboBox3DCCControlPreviewTemplate";
            PropertiesTemplateName = "ComboBox3DCCPropertiesTemplate";

            if (element.HasAttribute("excelRange"))
            {
                // Fills m_excelRangeArray from the attribute text before any grid cells are built,
                // so the boxes created later bind to these ranges.
                iParseDTRangeAttribute(element.GetAttribute("excelRange"));

                // Going through ComboType would, on a change to the range type, call
                // generateLookupTable or generateDTLookup while the element is still being read.
                LoadComboType = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("comboTypeRange").ToString(); // set it to the correct value rather than running through setter code
            }
        }

        // Constructor called when created fresh and not yet added to the XML file
        protected PMComboBox3DCC(PMSheet inputSheet, PMElementNode parentNode) : base(inputSheet, parentNode)
        {
            // Counts siblings whose runtime type is exactly this class; subclasses and plain combo
            // boxes are not counted.
            int cnt = 0;
            foreach (PMElementNode thisChild in parentNode.placementChildList.Values)
            {
                if (thisChild.GetType().Equals(this.GetType()))
                {
                    cnt++;
                }
            }

            string newName;
            // Starts one past the sibling count and steps up until the name is free; with two such
            // siblings it tries "List3", then "List4" if that is taken.
            do
            {
                newName = "List" + (++cnt).ToString();
            } while (nameExists(newName) == true);

            name = newName;

            //SetGenericAPI protocol 
            ControlTemplateName = "ComboBox3DCCControlTemplate";
            ControlPreviewTemplateName = "ComboBox3DCCControlPreviewTemplate";
            PropertiesTemplateName = "ComboBox3DCCPropertiesTemplate";

        }

        /// <summary>
        /// Same as the three-argument overload with placement index -1.
        /// </summary>
        public static PMComboBox3DCC AddNewComboBox3DCC(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewComboBox3DCC(inputSheet, parentNode, -1);
        }

        public static PMComboBox3DCC AddNewComboBox3DCC(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMComboBox3DCC newComboBox3DCC = new PMComboBox3DCC(inputSheet, parentNode);
            // The new element is placed in the tree before its lookup is generated, so
            // generateDTLookup can attach a values lookup as its child.
            PMElementNode.AddNewElementNode(newComboBox3DCC, inputSheet, parentNode, placementIndex);

            // Multi-case design tables bind the lookup to the shared design table; otherwise the
            // inherited per-element lookup table is generated.
            if (DesignTable.Instance.isMultipleCase)
            {
                newComboBox3DCC.generateDTLookup();
            }
            else
            {
                newComboBox3DCC.generateLookupTable();
            }

            return newComboBox3DCC;
        }

        public override void NotifyAll()
        {
            //Please leave the Base.NotifyAll() at the top
            base.NotifyAll();
            // Content is set to null before reassigning this, because reassigning the same object
            // would not change the property and the control would keep its old presentation.
            if (IsAutoConfig == true)
            {
                //ComboBoxAuto in 3D content preview using ContentControl
                ((previewUIElement as ContentControl).Content) = null;
                (previewUIElement as ContentControl).Content = this;
                setBindings(previewUIElement);

                //ComboBoxAuto in 3DCC preview panel using ContentControl
                ((preview3DCCUIElement as ContentControl).Content) = null;
                (preview3DCCUIElement as ContentControl).Content = this;
                setBindings(preview3DCCUIElement);
            }
        }

        /// <summary>
        /// Always true for this class.
        /// </summary>
        public override bool is3DCCElement { get { return true; } }


        public bool IsAutoConfig
        {
            get
            {
                return m_isAutoConfig;
            } set
            {
                m_isAutoConfig = value;
            }
        }

        public override string name
        {
            // Name is kept in i3DCCElementName rather than in the base class's storage.
            get { return i3DCCElementName; }
            set
            {
                i3DCCElementName = value;
            }
        }

        
        /// <summary>
        /// Points the values lookup at the design table. It reuses the existing lookup or creates
        /// one, drops any rules node, removes a previously referenced table unless it is the design
        /// table, then sets table and column. The column is the destination with every character
        /// other than word characters and hyphens stripped ("D1@Sketch 1" becomes "D1Sketch1"), or
        /// configId in auto-config mode.
        /// </summary>
        public override void generateDTLookup()
        {
       
            PMValuesLookup thisValuesLookup = this.valuesLookup;
            if (thisValuesLookup != null)
            {
                if (thisValuesLookup.rules != null)
                {
                    this.valuesLookup.rules.RemoveElementNode();
                }
            }
            else
            {
                // The new lookup is placed after the current children.
                thisValuesLookup = PMValuesLookup.AddNewValuesLookup(sheet, this, placementChildList.Count);
            }

            if (thisValuesLookup.table != null)
            {
                if (sheet.HasIdElement(thisValuesLookup.table))
                {
                    PMElementNode theTableElement = sheet.GetIdElement(thisValuesLookup.table);
                    // The design table itself is never removed, only another table the lookup used
                    // to reference.
                    if (thisValuesLookup.table != DesignTable.Instance.xmlId)
                    {
                        theTableElement.RemoveElementNode();
                    }
                }
            }


            thisValuesLookup.table = DesignTable.Instance.xmlId;



            if (this.destination != null && !this.destination.Equals(""))
            {
                thisValuesLookup.column = Regex.Replace(this.destination, @"[^\w\-]+", "");
            }

            // Auto-config overrides the destination-derived column even when a destination is set.
            if (IsAutoConfig == true)
            {
                // set auto generated to _config
                thisValuesLookup.column = DesignTable.Instance.configId;
            }
        }

        

        /// <summary>
        /// Returns the cell text followed by ", " so parents' values can be concatenated into a
        /// composite row label; a cell value "Red" gives "Red, ", and a missing cell or lookup
        /// gives ", " alone. Single-case tables read the column named id + "_lookupColumn";
        /// multi-case ones read the lookup's column.
        /// </summary>
        public override string getLabelValue(PMRow childRow)
        {
            PMColumn theColumn = null;

            if (!DesignTable.Instance.isMultipleCase)
            {
                theColumn = childRow.getCell(this.id + "_lookupColumn");
            }
            else if (this.valuesLookup != null)
            {
                theColumn = childRow.getCell(valuesLookup.column);
            }

            if (theColumn != null)
            {
                return theColumn.theValue + ", ";
            }

            return ", ";
        }


        /// <summary>
        /// Rebuilds the multi-row design-table wiring: generateDTLookup first removes any earlier
        /// rules node; a rules node with join "intersect" is created if none is present, and each
        /// data parent then adds its rules set against the lookup's table.
        /// </summary>
        public override void multiRowDTSetup()
        {
            this.generateDTLookup();

            if (valuesLookup.rules == null)
            {
                PMRules theRules = PMRules.AddNewRules(sheet, valuesLookup);
                theRules.join = "intersect";
            }

            foreach (PMVisibleElement parentElement in this.CurrentDataParentList.Values)
            {
                parentElement.addMultiRowDTRulesSet(this.valuesLookup.rules, valuesLookup.table);
            }

        }

        /// <summary>
        /// The getter reads m_destination directly; the setter rebuilds the design-table wiring
        /// only in multi-case mode and only once DTFinished is set, so loading does not trigger it.
        /// </summary>
        public override string destination
        {
            get { return m_destination; }
            set
            {
                base.destination = value;

                if (DesignTable.Instance.isMultipleCase)
                {
                    if (propertyManagerWPFAppData.Instance.DTFinished)
                    {
                        multiRowDTSetup();
                    }
                }
            }
        }

      
        public override string ComboType
        {
            get { return base.ComboType; }
            // Acts only on a real change. Leaving the range type, or setting null, removes the
            // excelRange attribute and empties the range data, keeping the structure; switching to
            // it regenerates the lookup. base.ComboType is assigned last, so m_comboType still
            // holds the old type during these calls; when leaving the range type,
            // generateTableFromExcel inside the clear still sees the range type and runs with
            // blanked ranges.
            set
            {
                if (value != m_comboType) // comboType changed
                {
                    if ((value == null) || (value != propertyManagerWPFAppData.Instance.AppUI.FindSwResource("comboTypeRange").ToString() )) // migrating away from comboTypeDTRange
                    {
                        this.xmlElement.RemoveAttribute("excelRange");
                        iClearDTRangeDataTable(true);
                    }
                    else // new values or migrating TO comboTypeDTRange
                    {
                        if (!DesignTable.Instance.isMultipleCase)
                        {
                            this.generateLookupTable();
                        }
                        else
                        {
                            this.generateDTLookup();
                        }
                    }
                }
                base.ComboType = value;
            
            }
        }

        /// <summary>
        /// With bRefresh the in-memory ranges are converted to raw form using the row offset and
        /// count; without it they are written into the excelRange XML attribute instead.
        /// </summary>
        public void appendRowInfoToDTRange(int newrowoffset, int newrowcount, bool bRefresh)
        {
            if (bRefresh)
            {
                iAppendRowInfoToDTRanges(newrowoffset, newrowcount);
            }
            else
            {
                iPrepareDTRangeAttribute(newrowoffset, newrowcount);
            }

        }


         public void stripRowInfoFromDTRange(int newrowoffset, int newrowcount)
        {
        }


        /// <summary>
        /// ORs together whether any range changed during validation. A range that throws is
        /// emptied, and the method returns false at once, leaving later ranges unchecked and
        /// sending no notification; "theRange" is notified only when something changed and bRefresh
        /// is set.
        /// </summary>
        public bool updateExcelRange(int newrowoffset, int newrowcount, bool bRefresh)
        {
            bool bUpdated = false;
            for (int i = 0; i < m_excelRangeArray.Count; i++)
            {
                DTRange theRange = m_excelRangeArray[i];
                try
                {
                    bUpdated |= theRange.validateRawRange(newrowoffset, newrowcount);
                }
                catch (Exception)
                {
                    theRange.theRange = ""; // nuke the range
                    return false;
                }
            }

            if (bUpdated && bRefresh) // refresh tables
            {
                Notify("theRange");
            }
            return bUpdated;
        }

        public void refreshFromExcel()
        {
            generateTableFromExcel();
        }

        /// <summary>
        /// Auto-config elements get no base bindings; their preview hosting is handled in
        /// NotifyAll.
        /// </summary>
        public override void setBindings(UIElement anElement)
        {
             if (IsAutoConfig == false)
            {
                base.setBindings(anElement);
            }

        }

        /// <summary>
        /// Falls back to the first list value when the list is non-empty and auto-config has
        /// exactly one value, no value is set, or the set value is not in the list; with list
        /// ["A","B"] and stored "C" it returns "A". An empty list returns the stored value, even
        /// null.
        /// </summary>
        public override string CurrentValue
        {
            get
            {
                List<string> theValues = valueList;
                if (theValues.Count > 0)
                {
                    if ((IsAutoConfig && theValues.Count == 1) || (base.CurrentValue == null) || !theValues.Contains(base.CurrentValue))
                    {
                        return theValues[0];
                    }
                }
                return base.CurrentValue;
            }
            set
            {
                base.CurrentValue = value;
            }
        }




        #region Private Methods

        /// <summary>
        /// Lists candidate parents: a default entry, then visible elements that come before this
        /// one, minus labels. For visibility parents, PMNumeric3DCC is also excluded. The scan ends
        /// at this element, so later elements and pages are not offered.
        /// </summary>
        private List<ParentListOptions> getPossibleParents(bool isData)
        {
            List<ParentListOptions> possibleParents =
                new List<ParentListOptions>();
            ParentListOptions defaultOption =
                new ParentListOptions();
            possibleParents.Add(defaultOption);
            foreach (PMElementNode thePage in sheet.placementChildList.Values)
            {
                if ((thePage is PMPage) ||
                    (thePage is PMPage3DCC) ||
                    (thePage is PMPreviewPage))
                {
                    foreach (PMElementNode thisNode in thePage.placementChildList.Values)
                    {
                        if (thisNode == this)
                        {
                            return possibleParents;
                        }
                        else if (thisNode is PMVisibleElement)
                        {
                            if (!isData)
                            {
                                if ((thisNode is PMNumeric3DCC)) continue;
                            }
                            if ((thisNode is PMLabel)) continue;

                            ParentListOptions onePMVisibleElement =
                                new ParentListOptions();
                            onePMVisibleElement.id = thisNode.id;
                            onePMVisibleElement.name = (thisNode as PMVisibleElement).name;
                            possibleParents.Add(onePMVisibleElement);
                        }
                    }
                }
            }
            return possibleParents;
        }
        #endregion

        #region Overridden  Property Accessors

        /// <summary>
        /// Recomputed on every read from the current page layout, excluding numeric 3DCC elements.
        /// </summary>
        public override List<ParentListOptions> CurrentVisibilityParents
        {
            get
            {
                return getPossibleParents(false);
            }
        }


        #endregion

        #region DesignTable support

        /// <summary>
        /// Rebuilds the lookup table from the range list only in the range combo type with a values
        /// lookup, passing the ranges, data parents and lookup column to DTRangeTableGenerator. Any
        /// exception is swallowed, so callers such as onDeselected and the lost-focus handler
        /// continue regardless.
        /// </summary>
        public void generateTableFromExcel()
        {

            try
            {
                if ((m_comboType != null) && (propertyManagerWPFAppData.Instance.AppUI.FindSwResource("comboTypeRange").ToString() == m_comboType) && (valuesLookup != null))
                {
                    PMTable theTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                    PMElementNode.parentListType theList = CurrentDataParentList;
                    DTRangeTableGenerator theGenerator = new DTRangeTableGenerator(sheet);
                    theGenerator.generate(theTable, m_excelRangeArray, theList, valuesLookup.column);
                }

            }
            catch (Exception)
            {
            }

        }

        #endregion

        #region populate3DCC

        /// <summary>
        /// Emits a rule_def with id3DCC containing display_name, control, display_data and rule
        /// elements, plus swparameter when a destination is set. display_data reads
        /// SwxCoreDataFieldValue("table", "column") from the lookup's 3DCC names.
        /// </summary>
        public override XmlElement LocalPopulate3DCC(XmlDocument xmlDocument, XmlElement parentElement) // may be overridden by derived class
        {
            string swFuncString = "SwxCoreDataFieldValue(\"";

            //rule_def
            XmlElement rule_defElement =
                   xmlDocument.CreateElement("rule_def");
            parentElement.AppendChild(rule_defElement);
            rule_defElement.SetAttribute(
                "id", id3DCC);

            XmlElement displayName =
                xmlDocument.CreateElement("display_name");
            rule_defElement.AppendChild(displayName);
            displayName.InnerText = name;

            XmlElement controlElement =
                xmlDocument.CreateElement("control");
            rule_defElement.AppendChild(controlElement);
            bool bActiveState = false;
            // Until an active-state child is met, each child pass writes "Combo"; from that child
            // on the control is resolved by it. With no children the control element stays empty.
            for (int i = 0; i < placementChildList.Count; i++)
            {
                if (placementChildList[i] is PMActiveState)
                {
                    bActiveState = true;
                    (placementChildList[i] as PMActiveState).resolveControl3DCC("Combo", controlElement);
                }
                if (!bActiveState)
                {
                    controlElement.InnerText = "Combo";
                }
            }

            XmlElement displayDataElement =
                xmlDocument.CreateElement("display_data");
            rule_defElement.AppendChild(displayDataElement);
            // display_data is left empty when there is no lookup or its column is the empty
            // string.
            if ((valuesLookup != null) && (valuesLookup.column != ""))
            {
                string sDisplayData = swFuncString + valuesLookup.get3DCCTableName() + "\", \""
                    + valuesLookup.get3DCCColumnName() + "\")";
                displayDataElement.InnerText = sDisplayData;
            }

            XmlElement ruleElement =
                xmlDocument.CreateElement("rule");
            rule_defElement.AppendChild(ruleElement);
            // valuesLookup is checked for null here as for display_data above.
            if ((valuesLookup != null) && (valuesLookup.rules != null))
            {
                valuesLookup.resolveComboRules3DCC(ruleElement);
            }

            // swparameter is written only for a non-empty destination.
            if ((null != destination) && (destination != ""))
            {
                //swparameter
                XmlElement swparameterElement =
                    xmlDocument.CreateElement("swparameter");
                rule_defElement.AppendChild(swparameterElement);
                swparameterElement.InnerText =
                    destination;
            }

            return rule_defElement;

        }
        #endregion

        #region --- DTRange

        /// <summary>
        /// In the range type the lost-focus handlers are detached before the children are removed,
        /// then the base clearing runs in every case.
        /// </summary>
        protected override void iClearDataGrid()
        {
            if (m_valuesGrid != null)
            {
                if ((m_comboType != null) && (m_comboType.Equals(propertyManagerWPFAppData.Instance.AppUI.FindSwResource("comboTypeRange").ToString())))
                {
                    // clear existing elements
                    foreach (UIElement elt in m_valuesGrid.Children)
                    {
                        if (elt is TextBox)
                        {
                            (elt as TextBox).RemoveHandler(TextBox.LostFocusEvent, new RoutedEventHandler(excelRangeLostFocus));
                        }
                    }
                    m_valuesGrid.Children.Clear();
                }

            }
            base.iClearDataGrid();
        }

        /// <summary>
        /// Returns false when there is no grid or the type is not range. It returns true without
        /// adding cells when data parents exist but no labels are ready. Otherwise it adds one
        /// range box per label group, or one box with no labels, in row 1 when labels exist and row
        /// 0 otherwise; three label groups give boxes at row 1, columns 0 to 2.
        /// </summary>
        protected override bool iGenerateDTRangeGrid(PMTable lookupTable, List<List<PMVisibleElement.labelStruct>> labels)
        {
            if (m_valuesGrid == null)
            {
                return false;
            }

            if (!this.ComboType.Equals(propertyManagerWPFAppData.Instance.AppUI.FindSwResource("comboTypeRange").ToString()))
            {
                return false;
            }

            if ((CurrentDataParentList.Count > 0) && (labels.Count == 0))
            {
                return true;
            }

            int nIndent = labels.Count > 0 ? 1 : 0;
            int nColumns = labels.Count > 0 ? labels.Count : 1;

            if (m_valuesGrid.ColumnDefinitions.Count < 1)
            {
                ColumnDefinition theColumn = new ColumnDefinition();
                // Only the first column definition is created here, capped at 100 wide.
                theColumn.MaxWidth = 100; // max this at 100
                m_valuesGrid.ColumnDefinitions.Add(theColumn);
            }

            for (int col = 0; col < nColumns; col++)
            {
                iAddDTRangeCell(nIndent, col);
            }

            return true;
        }

        /// <summary>
        /// Maps label elements in the grid to table rows. Each row's label is the concatenation of
        /// every data parent's getLabelValue, so "Red, " and "Small, " give "Red, Small, ". Each
        /// new distinct label claims the next block of as many label elements as there are data
        /// parents; with 6 label elements and 2 parents, the first three distinct rows take
        /// elements 0-1, 2-3 and 4-5, and later distinct rows are not mapped.
        /// </summary>
        private void iUpdateDTRangeLabelMap()
        {
            // 1. Handle the general situations in which the label map should be nuked
            if ((m_labelRows == null) || (this.valuesLookup == null) || (m_valuesGrid == null))
            {
                return;
            }

            if (m_labelRows.Count == 0)
            {
                return;
            }

            PMTable theTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            if (theTable == null)
            {
                return;
            }

            List<FrameworkElement> rowLabels = new List<FrameworkElement>();
            foreach (FrameworkElement row in m_labelRows.Keys)
            {
                rowLabels.Add(row);
            }

            List<string> uniqueLabels = new List<string>();

            int curUniqueLabelIndex = 0;
            foreach (PMRow aRow in theTable.rows.Values)
            {
                // construct labels out of all parent values for this row
                string curLabel = "";
                for (int p = 0; p < CurrentDataParentList.Count; p++)
                {
                    PMVisibleElement curParent = (CurrentDataParentList[p] as PMVisibleElement);
                    curLabel += curParent.getLabelValue(aRow);
                }

                // add the value to the combo, and set the mapping
                if (!uniqueLabels.Contains(curLabel))
                {
                    uniqueLabels.Add(curLabel);

                    // No data parents gives zero blocks, so nothing is mapped.
                    int nElementsPerRow = CurrentDataParentList.Count > 0 ? ((rowLabels.Count) / CurrentDataParentList.Count) : 0;
                    if (curUniqueLabelIndex < nElementsPerRow)
                    {
                        for (int index = (curUniqueLabelIndex * CurrentDataParentList.Count); index < (curUniqueLabelIndex + 1) * CurrentDataParentList.Count; index++)
                        {
                            FrameworkElement curChild = rowLabels[index];
                            m_labelRows[curChild] = aRow;
                        }
                        curUniqueLabelIndex++;
                    } // endif
                } // endif
            }
        }

        /// <summary>
        /// The Grid column of the label's border selects the range to drop; out-of-range columns
        /// are ignored, and later ranges shift down one index.
        /// </summary>
        protected override void iOnDeleteSplitColumn(FrameworkElement aLabel)
        {
            // the container is a border. The border is a child of the container, since it's the first element
            // that's painted in the cell
            // ((aLabel as ContentControl).Parent as Grid).Children is the Grid of elements in this cell
            int columnSearch = Grid.GetColumn(findBorderFromLabel(aLabel as ContentControl));

            if ((columnSearch >= 0) && (columnSearch < m_excelRangeArray.Count))
            {
                m_excelRangeArray.RemoveAt(columnSearch);
            }
        }

        protected void iAddDTRangeCell(int row, int col)
        {
            // A Button already in the target cell is moved one row down; increment then makes the
            // row check below cover its new row.
            UIElement anElement = getChildAt(row, col, m_valuesGrid);

            const int defaultIncrement = 0;
            int increment = defaultIncrement;
            if ((anElement != null) && (anElement is Button))
            {
                Grid.SetRow(anElement, row + 1);
                increment = 1;
            }

            TextBox theBox = new TextBox();
            theBox.Resources = sheet.m_pmWindow.Resources;

            theBox.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("PlainCellStretched_TextBoxStyle") as Style;
            Grid.SetRow(theBox, row);
            Grid.SetColumn(theBox, col);

            // add on lost focus event handlers
            DTRange theRange = iGetDTRange(col);

            // Two-way binding to DTRange.theRange, so edits flow into m_excelRangeArray;
            // iGetDTRange appends a blank range when col equals the list length.
            Binding theData = new Binding("theRange");
            theData.Mode = BindingMode.TwoWay;
            theData.Source = theRange;
            theBox.SetBinding(TextBox.TextProperty, theData);

            theBox.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(excelRangeLostFocus));
            theBox.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(excelRangeGotFocus));


            // make sure we have enough rows
            if (m_valuesGrid.RowDefinitions.Count <= (row + increment))
            {
                RowDefinition theRow = new RowDefinition();
                theRow.MaxHeight = 30;
                m_valuesGrid.RowDefinitions.Add(theRow);
            }

            m_valuesGrid.Children.Add(theBox);


        }
        #endregion


        /// <summary>
        /// An unchanged entry only removes the temporary tables made on focus. A valid entry is
        /// normalized, the table is rebuilt from the ranges, labels are remapped and dependent
        /// visibility and data children have their values cleared. An invalid non-empty entry is
        /// replaced by the focus-time text. Unchanged entries return early; every other case marks
        /// the save out of date.
        /// </summary>
        public void excelRangeLostFocus(object sender, RoutedEventArgs re)
        {
            TextBox theBox = sender as TextBox;
            if (theBox.Text.Equals(m_textBoxExcelRange))
            {
                removeUpdateMyDataChildrenTempTables();
                return;
            }

            int columnSearch = Grid.GetColumn(theBox);

            if (theBox.Text.Length > 0)
            {
                if (DTRange.checkDTRangeFormat(theBox.Text))
                {
                    theBox.Text = DTRange.normalizeDTRangeText(theBox.Text);
                    generateTableFromExcel();
                    iUpdateDTRangeLabelMap();
                    updateMyVisibilityChildren(parentUpdateType.clearValue);
                    updateMyDataChildren(parentUpdateType.clearValue);
                    removeUpdateMyDataChildrenTempTables();

                }
                else
                {
                    // restore
                    if (m_textBoxExcelRange != null)
                    {
                        theBox.Text = m_textBoxExcelRange;
                    }
                    else
                    {
                        theBox.Text = "";
                    }
                    // A TextBox's Text binding by default updates its source on lost focus, so the
                    // restored text is also written straight to the bound DTRange.
                    BindingExpression exp = theBox.GetBindingExpression(TextBox.TextProperty);
                    if (exp != null)
                    {
                        DTRange theRange = exp.DataItem as DTRange;
                        if (theRange != null)
                        {
                            theRange.theRange = theBox.Text;
                        }
                    }

                }
            }
            propertyManagerWPFAppData.Instance.isSaveUpToDate = false;

            removeUpdateMyDataChildrenTempTables();

        }

        /// <summary>
        /// Records the current text, empty when there is none, for the change check in
        /// excelRangeLostFocus, and prepares the temporary tables that the lost-focus handler
        /// removes.
        /// </summary>
        public void excelRangeGotFocus(object sender, RoutedEventArgs re)
        {
            TextBox theBox = sender as TextBox;
            if (theBox.Text.Length > 0)
            {
                m_textBoxExcelRange = theBox.Text;
            }
            else
            {
                m_textBoxExcelRange = "";
            }
            preUpdateMyDataChildren();

        }

        public override void onDeselected()
        {
            // The table is rebuilt from the ranges before the base deselection runs.
            generateTableFromExcel();
            base.onDeselected();
        }

        public override parentUpdateType updateFromDataParent(parentUpdateType updateType, PMTable preChangeTable, PMVisibleElement theParentCausingTheUpdate, bool thisLevel, bool minimizeCalls, out PMTable newPreTable)
        {
            parentUpdateType thisLevelUpdate = base.updateFromDataParent(updateType, preChangeTable, theParentCausingTheUpdate, thisLevel, minimizeCalls, out newPreTable);

            // In the range type with data parents, a clearValue update from a parent drops every
            // stored range after the base update has run.
            if ((CurrentDataParentList.Count > 0) && (propertyManagerWPFAppData.Instance.AppUI.FindSwResource("comboTypeRange").ToString() == m_comboType) && (updateType == parentUpdateType.clearValue))
            {
                m_excelRangeArray.Clear();
            }

            return thisLevelUpdate;
        }


        /// <summary>
        /// Returns the range for a column, appending a blank one when col equals the list length;
        /// the assert expects columns to be requested in order, so with two ranges col 2 appends
        /// and col 0 returns the first.
        /// </summary>
        private DTRange iGetDTRange(int col)
        {
            DTRange theRange = null;
            if (m_excelRangeArray.Count <= col)
            {
                PMDebug.assert((m_excelRangeArray.Count == col), "invalid excel range array");
                theRange = new DTRange();
                theRange.theRange = "";
                m_excelRangeArray.Add(theRange);
            }
            else
            {
                theRange = m_excelRangeArray[col];
            }
            return theRange;
        }

        private void iSetDTRange(int col, string range)
        {
            DTRange theRange = iGetDTRange(col);
            theRange.theRange = range;
        }

        /// <summary>
        /// Serializes every range, with the row offset and count, into the excelRange attribute of
        /// this element's XML.
        /// </summary>
        private void iPrepareDTRangeAttribute(int newrowoffset, int newrowcount)
        {
            string xmlAttrText = DTRange.prepareDTRangeAttribute(m_excelRangeArray, newrowoffset, newrowcount);
            (xmlElement as XmlElement).SetAttribute("excelRange", xmlAttrText);
        }

        private void iParseDTRangeAttribute(string rangeAttribute)
        {
            DTRange.parseDTRangeAttribute(m_excelRangeArray, rangeAttribute);
        }

        /// <summary>
        /// Converts each range to its raw form using the given row offset and count.
        /// </summary>
        private void iAppendRowInfoToDTRanges(int newrowoffset, int newrowcount)
        {
            for (int i = 0; i < m_excelRangeArray.Count; i++)
            {
                m_excelRangeArray[i].convertToRawRange(newrowoffset, newrowcount);
            }
        }

        /// <summary>
        /// Empties the range list on every path. With no table or no rows nothing else happens.
        /// With bKeepStructure the ranges are blanked first and the table rebuilt from them;
        /// otherwise the table's rows are cleared unless it is the design table.
        /// </summary>
        public void iClearDTRangeDataTable(bool bKeepStructure)
        {
            if (this.valuesLookup != null)
            {
                PMTable theTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                if ((theTable == null) || (theTable.rows.Count == 0))
                {
                    // nothing to do
                    m_excelRangeArray.Clear();
                    return;
                }

                if (bKeepStructure)
                {
                    foreach (DTRange aRange in m_excelRangeArray)
                    {
                        aRange.theRange = "";
                    }

                    generateTableFromExcel(); // really will just delete the rows
                }
                else if (!theTable.isDesignTable())
                {
                    theTable.clearRows();
                }
            }
            m_excelRangeArray.Clear();  // and totally clear
        }

    }
    #endregion
}
