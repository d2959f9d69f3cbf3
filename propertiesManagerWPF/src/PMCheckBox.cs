/*
 * Keeps a check box control's XML element, its bound properties and a lookup table of
 * "True"/"False" rows in step with one another. Property setters write each change back to the XML
 * attribute and raise change notifications for the bound WPF controls. When the check box depends
 * on data parents, iBuildDataGrid rebuilds a grid with one label strip and one check box per
 * distinct lookup row; toggling one of those check boxes runs the data and visibility child
 * updates. splitColumns and reconcileColumns reshape that table by halving a numeric range or
 * merging neighbouring rows. PMColumn supplies the named cells that every table row is made of.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMCheckBox : PMVisibleElement
    {
        /// <summary>
        /// Backing field for isChecked; checkBoxValue reads and writes CurrentValue instead, so the
        /// two can differ until one setter syncs them.
        /// </summary>
        private bool m_isChecked;
        /// <summary>
        /// Backing field for gridVisibility, which the valuesGrid getter sets on every read.
        /// </summary>
        private Visibility m_gridVisibility;

        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("indentLevel");
            Notify("isChecked");
            Notify("checkBoxValue");
        }

        /// <summary>
        /// Exposes the checked state as the lowercase strings "true"/"false", while the XML
        /// attribute and CurrentValue are stored as "True"/"False".
        /// </summary>
        public string isChecked
        {
            get
            {
                if (m_isChecked)
                    return "true";
                else
                    return "false";
            }
            set
            {
                // The match is case-sensitive: "TRUE", "" or null go to the default branch and
                // become unchecked, so any unrecognised input reads as false.
                switch (value)
                {
                    case "True":
                    case "true":
                        m_isChecked = true;
                        xmlElement.SetAttribute("isChecked", "True");
                        CurrentValue = "True";
                        break;
                    case "False":
                    case "false":
                    // An unrecognised value is also rewritten into the XML as "False", so a bad
                    // attribute is corrected on the next load.
                    default:
                        xmlElement.SetAttribute("isChecked", "False");
                        m_isChecked = false;
                        CurrentValue = "False";
                        break;
                }
                Notify("isChecked");
                Notify("CurrentValue");
                Notify("checkBoxValue");
            }
        }

        /// <summary>
        /// Reads CurrentValue rather than m_isChecked, so only the exact string "True" counts as
        /// checked; lowercase "true" returns false.
        /// </summary>
        public virtual bool checkBoxValue
        {
            get
            {
                switch (CurrentValue)
                {
                    case "True":
                        return true;
                    case "False":
                    default:
                        return false;
                }
            }
            // Updates only CurrentValue; the isChecked attribute in the XML is left unchanged.
            set
            {
                if (value)
                {
                    CurrentValue = "True";
                }
                else
                {
                    CurrentValue = "False";
                }
                Notify("CurrentValue");
                Notify("checkBoxValue");
            }
        }

        /// <summary>
        /// For a check box the display name is kept in the XML "Content" attribute.
        /// </summary>
        public override string name
        {
            get
            {
                return m_name;
            }
            set
            {
                xmlElement.SetAttribute("Content", value);
                m_name = value;
                // xId is derived from both the name and the id, so id must already be set before
                // name is assigned, as the constructors do.
                xId = sheet.ConvertId(m_name, id, "CheckBox");
                Notify("name");
            }
        }

        /// <summary>
        /// Loads an existing check box from its XML element; every value assigned below comes from
        /// an attribute of that element.
        /// </summary>
        public PMCheckBox(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            // Assigns the field directly instead of the name setter, so the xId already stored in
            // the file is not recomputed.
            m_name = element.GetAttribute("Content");
            Notify("name");
            xId = element.GetAttribute("xId");
            if (xId == "" || xId == null)
            {
                // xId is not set when opening an older version of the properties Manager file:
                xId = sheet.ConvertId(name, id, "CheckBox");
            }
            indentLevel = element.GetAttribute("indentLevel");
            // Passes through the setter, which normalises the attribute to "True"/"False" and sets
            // CurrentValue to match.
            isChecked = element.GetAttribute("isChecked");
            destination = element.GetAttribute("destination");
            ControlTemplateName = "CheckBoxControlTemplate";
            ControlPreviewTemplateName = "CheckBoxControlPreviewTemplate";
            PropertiesTemplateName = "CheckBoxPropertiesTemplate";
            radioButtonType = "CheckBox";
        }

        /// <summary>
        /// Builds a brand-new element in the owning document and appends it under the parent's XML
        /// before any attribute setter runs, because those setters write to xmlElement.
        /// </summary>
        protected PMCheckBox(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            // The element is created by the document reached through sheet.placementParent, so the
            // sheet must already be placed in a PMDocument.
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("CheckBox");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            indentLevel = "0";
            // Runs after id is assigned, since the name setter uses id to compute xId.
            name = "CheckboxName";
            // With a null design-table variable iGetDefaultValue always returns "True", so a new
            // check box starts checked.
            isChecked = iGetDefaultValue(null);
            destination = "";
            placementParent = parentNode;
            ControlTemplateName = "CheckBoxControlTemplate";
            ControlPreviewTemplateName = "CheckBoxControlPreviewTemplate";
            PropertiesTemplateName = "CheckBoxPropertiesTemplate";
            radioButtonType = "CheckBox";
        }

        /// <summary>
        /// Convenience overload that passes -1 as the placement index.
        /// </summary>
        public static PMCheckBox AddNewCheckBox(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewCheckBox(inputSheet, parentNode, -1);
        }

        /// <summary>
        /// The lookup table is generated before the node is registered through AddNewElementNode.
        /// </summary>
        public static PMCheckBox AddNewCheckBox(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMCheckBox newCheckBox = new PMCheckBox(inputSheet, parentNode);
            newCheckBox.generateLookupTable();
            AddNewElementNode(newCheckBox, inputSheet, parentNode, placementIndex);
            return newCheckBox;
        }

        /// <summary>
        /// The typed null local is only the argument getChild takes; the result is null when no
        /// PMValuesLookup child is found.
        /// </summary>
        public override PMValuesLookup valuesLookup
        {
            get
            {
                PMValuesLookup nullValue = null;
                return getChild<PMValuesLookup>(nullValue);
            }
        }

        /// <summary>
        /// Makes sure the lookup table exists and, in the cases where addDT is set, refills it with
        /// one "True" row and one "False" row.
        /// </summary>
        public override void createInitalTable()
        {
            bool addDT = false;
            // addDT is false only when the app is in 3DCC mode and the design table has multiple
            // cases; then the existing table is neither cleared nor refilled.
            if (!propertyManagerWPFAppData.Instance.is3DCC ||
                !DesignTable.Instance.isMultipleCase)
            {
                addDT = true;
            }
            PMValuesLookup myValueLookup = valuesLookup;
            // A missing lookup is added as the last child, at index placementChildList.Count.
            if (valuesLookup == null)
            {
                myValueLookup = PMValuesLookup.AddNewValuesLookup(sheet, this, placementChildList.Count);
            }

            // The companion table is found by the same id plus dataBehindString; for table "T5"
            // that is "T5" followed by that suffix.
            PMTable holdingTable = (PMTable)sheet.GetIdElement(myValueLookup.table);
            PMTable holdingTableDT = null;
            if (addDT)
            {
                holdingTableDT = (PMTable)sheet.GetIdElement(myValueLookup.table + dataBehindString);
            }
            // An empty table id means no table was ever created, so a fresh table is made and,
            // when needed, its companion is given the matching suffixed id.
            if (myValueLookup.table == null || myValueLookup.table == "")
            {
                holdingTable = PMTable.AddNewTable(sheet, sheet.tables);
                myValueLookup.table = holdingTable.id;
                if (addDT)
                {
                    if (holdingTableDT == null)
                    {
                        holdingTableDT = PMTable.AddNewTable(sheet, sheet.tables);
                    }
                    holdingTableDT.id = holdingTable.id + dataBehindString;
                }
            }
            else if (addDT)
            {
                // An existing table is emptied first so the two rows added below are not appended
                // to old ones.
                holdingTable.clearRows();
                holdingTableDT.clearRows();
            }
            // Only the main table gets rows here; for id "7" both cells are named
            // "7_lookupColumn", with values "True" then "False".
            if (addDT)
            {
                PMRow myRow = PMRow.AddNewRow(sheet, holdingTable);
                PMColumn myColumn = PMColumn.AddNewColumn(sheet, myRow);
                myColumn.name = id + "_lookupColumn";
                myColumn.theValue = "True";

                PMRow myRow2 = PMRow.AddNewRow(sheet, holdingTable);
                PMColumn myColumn2 = PMColumn.AddNewColumn(sheet, myRow2);
                myColumn2.name = id + "_lookupColumn";
                myColumn2.theValue = "False";

                myValueLookup.table = holdingTable.id;
                myValueLookup.column = id + "_lookupColumn";
            }
        }

        /// <summary>
        /// Builds a filter that picks the row of lookupTable whose ancestorId_lookupColumn cell
        /// equals the value read from the control ancestorId, via a PMGetValue child.
        /// </summary>
        public override void addChildFilter(PMRulesSet rulesSetNode, string lookupTable, string ancestorId, bool parentFilter)
        {
            PMFilter miniFilter = PMFilter.AddNewFilter(rulesSetNode.sheet, rulesSetNode);
            miniFilter.table = lookupTable;
            string miniColumn = ancestorId + "_lookupColumn";
            miniFilter.column = miniColumn;
            miniFilter.theOperator = "EQ";
            PMGetValue miniControl = PMGetValue.AddNewGetValue(rulesSetNode.sheet, miniFilter);
            miniControl.controlId = ancestorId;
            // parentFilter is stored as the lowercase strings "true"/"false".
            if (parentFilter)
            {
                miniFilter.parentFilter = "true";
            }
            else
            {
                miniFilter.parentFilter = "false";
            }
        }

        /// <summary>
        /// Builds finalRow by adding this control's default value under colName first, then copying
        /// every column of postChangeRow in order.
        /// </summary>
        public override void updateRowAddChangeFromDataParent(PMRow postChangeRow, PMRow finalRow, string colName)
        {
            PMColumn valueColumn = PMColumn.AddNewColumn(sheet, finalRow);
            valueColumn.name = colName;
            valueColumn.theValue = iGetDefaultValue(destination);

            for (int j = 0; j < postChangeRow.columns.Count; j++)
            {
                PMColumn newColumn = PMColumn.AddNewColumn(sheet, finalRow);
                newColumn.name = ((PMColumn)postChangeRow.columns[j]).name;
                newColumn.theValue = ((PMColumn)postChangeRow.columns[j]).theValue;
            }
        }

        /// <summary>
        /// Resolves the lookup's table id through the sheet; returns null when no lookup exists.
        /// </summary>
        public override PMTable getParentTable()
        {
            if (valuesLookup != null)
            {
                return (PMTable)sheet.GetIdElement(this.valuesLookup.table);
            }
            return null;
        }

        /// <summary>
        /// Adds a case to the child's switch for each value that appears in the lookup cells: at
        /// most one "True" case and one "False" case.
        /// </summary>
        public override void addChildCase(PMActiveState childActiveState)
        {
            OrderedDictionary columnList = this.valueColumnList;
            if (columnList != null)
            {
                bool foundTrue = false;
                bool foundFalse = false;
                // Only the keys, the lookup cells, are read; the dictionary values are the
                // property name string.
                foreach (PMElementNode tempCol in columnList.Keys)
                {
                    if ((tempCol as PMColumn).theValue == "True")
                    {
                        foundTrue = true;
                    }
                    if ((tempCol as PMColumn).theValue == "False")
                    {
                        foundFalse = true;
                    }
                }
                for (int i = 0; i < 2; i++)
                {
                    // && binds tighter than ||, so this reads (i == 0 && foundTrue) || (i == 1 &&
                    // foundFalse).
                    if (i == 0 && foundTrue || (i == 1 && foundFalse))
                    {
                        // Each case goes before the switch's last child; with both values present
                        // the order becomes True, False, then that last child.
                        PMCase newCase = PMCase.AddNewCase(sheet, childActiveState.theSwitch,
                            childActiveState.theSwitch.placementChildList.Count - 1);
                        newCase.theOperator = "EQ";
                        PMCaseOperand newOperand = PMCaseOperand.AddNewCaseOperand(sheet, newCase);
                        if (i == 0)
                        {
                            newOperand.fixedValue = "True";
                            PMResult newResult = PMResult.AddNewResult(sheet, newCase);
                            PMStateDefinition.AddNewStateDefinition(sheet, newResult);
                        }
                        else
                        {
                            newOperand.fixedValue = "False";
                            PMResult newResult = PMResult.AddNewResult(sheet, newCase);
                            PMStateDefinition newStateDef = PMStateDefinition.AddNewStateDefinition(sheet, newResult);
                            // Only the "False" case turns MonoState off; the "True" case keeps the
                            // state definition as it was created.
                            newStateDef.MonoState = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Focus arrives before the check state changes, so this prepares the children before the
        /// Checked/Unchecked handlers update them.
        /// </summary>
        public void OnFocus(object sender, RoutedEventArgs re)
        {
            preUpdateMyDataChildren();
        }

        /// <summary>
        /// Handles a grid check box going from unchecked to checked, passing the old value "false"
        /// and the new value "true".
        /// </summary>
        public void OnCheckedEvent(object sender, RoutedEventArgs re)
        {
            splitDuplicateCase retValue;
            // When checkSplitDuplicates returns true, its out value picks the structural update;
            // any other out value triggers no update, but the temp tables are still removed.
            if (checkSplitDuplicates(sender as FrameworkElement, "false", "true", parentUpdateType.changeValue, out retValue))
            {
                if (retValue == splitDuplicateCase.sdAddAndReorder)
                {
                    updateMyDataChildren(parentUpdateType.addValue);
                    updateMyVisibilityChildren(parentUpdateType.addValue);
                }
                else if (retValue == splitDuplicateCase.sdSubtractAndReorder)
                {
                    updateMyDataChildren(parentUpdateType.subtractReorder);
                    updateMyVisibilityChildren(parentUpdateType.subtractReorder);
                }
                else if (retValue == splitDuplicateCase.sdReorder)
                {
                    updateMyDataChildren(parentUpdateType.reorder);
                    updateMyVisibilityChildren(parentUpdateType.reorder);
                }
            }
            else
            {
                // Plain value change: data children get changeValue while visibility children get
                // the checkBoxValue update type.
                updateMyDataChildren(parentUpdateType.changeValue);
                updateMyVisibilityChildren(parentUpdateType.checkBoxValue);
            }
            // Runs on every path, so the temporary tables from the update pass are always
            // discarded.
            removeUpdateMyDataChildrenTempTables();
        }

        /// <summary>
        /// Mirror of OnCheckedEvent with the old and new values swapped.
        /// </summary>
        public void OnUncheckedEvent(object sender, RoutedEventArgs re)
        {
            splitDuplicateCase retValue;
            if (checkSplitDuplicates(sender as FrameworkElement, "true", "false", parentUpdateType.changeValue, out retValue))
            {
                if (retValue == splitDuplicateCase.sdAddAndReorder)
                {
                    updateMyDataChildren(parentUpdateType.addValue);
                    updateMyVisibilityChildren(parentUpdateType.addValue);
                }
                else if (retValue == splitDuplicateCase.sdSubtractAndReorder)
                {
                    updateMyDataChildren(parentUpdateType.subtractReorder);
                    updateMyVisibilityChildren(parentUpdateType.subtractReorder);
                }
                else if (retValue == splitDuplicateCase.sdReorder)
                {
                    updateMyDataChildren(parentUpdateType.reorder);
                    updateMyVisibilityChildren(parentUpdateType.reorder);
                }
            }
            else
            {
                updateMyDataChildren(parentUpdateType.changeValue);
                updateMyVisibilityChildren(parentUpdateType.checkBoxValue);
            }
            removeUpdateMyDataChildrenTempTables();
        }

        /// <summary>
        /// Rebuilds the values grid from scratch: one label strip and one bound check box per
        /// distinct lookup row; returns true only when there is at least one data parent.
        /// </summary>
        protected override bool iBuildDataGrid()
        {
            bool retValue = false;
            // A new Grid replaces the old one on every call, so the label maps are cleared below
            // to drop entries for controls no longer shown.
            m_valuesGrid = new Grid();
            m_valuesGrid.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ValuesGridStyle") as Style;


            // Ensures valuesLookup is non-null before its table is read below.
            if (valuesLookup == null)
            {
                generateLookupTable();
            }
            PMTable checkTable = (PMTable)sheet.GetIdElement(valuesLookup.table);

            m_labelRows.Clear();
            m_labelParents.Clear();
            m_labelBorders.Clear();
            // With no data parents the grid stays empty and false is returned, which valuesGrid
            // turns into a collapsed grid.
            if (CurrentDataParentList.Count > 0)
            {
                retValue = true;
                ColumnDefinition mcol1 = new ColumnDefinition();
                ColumnDefinition mcol2 = new ColumnDefinition();
                m_valuesGrid.ColumnDefinitions.Add(mcol1);
                m_valuesGrid.ColumnDefinitions.Add(mcol2);

                PMTable tempTable = (PMTable)sheet.GetIdElement(valuesLookup.table);
                int i = 0;
                List<string> labelList = new List<string>();
                List<List<labelStruct>> labelStructList = new List<List<labelStruct>>();
                // Each row is checked for a duplicate label set; i advances only when a row is
                // kept, so grid rows stay contiguous.
                foreach (PMRow tempRow in tempTable.rows.Values)
                {
                    List<labelStruct> labelRowStructList = new List<labelStruct>();
                    OrderedDictionary tempChildren = new OrderedDictionary();
                    StackPanel m_stackLabel = new StackPanel();
                    Border m_Border = createBorderForGrid(m_stackLabel);
                    m_stackLabel.Orientation = Orientation.Horizontal;
                    string labelString = "";
                    string origMax = "";
                    string origMin = "";
                    for (int j = 0; j < CurrentDataParentList.Count; j++)
                    {
                        PMVisibleElement masterNode = (PMVisibleElement)CurrentDataParentList[j];
                        string tempLabel = masterNode.getLabelValue(tempRow);
                        FrameworkElement tempNewLabel = null;
                        // Only the last parent's label has its final two characters removed before
                        // it is appended to labelString.
                        if (j == (CurrentDataParentList.Count - 1))
                        {
                            tempLabel = tempLabel.Substring(0, tempLabel.Length - 2);
                        }
                        labelString += tempLabel;
                        if (masterNode is PMNumeric)
                        {
                            tempNewLabel = ((PMNumeric)masterNode).getNumericLabel() as FrameworkElement;
                        }
                        else
                        {
                            tempNewLabel = masterNode.getLabel(tempLabel) as FrameworkElement;
                        }
                        origMin = masterNode.getOriginMin(tempRow);
                        origMax = masterNode.getOriginMax(tempRow);

                        tempChildren.Add(masterNode, tempNewLabel);
                        labelStruct tempLabelStruct = new labelStruct();
                        tempLabelStruct.labelString = tempLabel;
                        tempLabelStruct.origMinString = origMin;
                        tempLabelStruct.origMaxString = origMax;
                        labelRowStructList.Add(tempLabelStruct);
                    }
                    // A row is skipped when its label set matches one already added or when its
                    // combined label is empty.
                    if (!hasLabel(labelStructList, labelRowStructList) && !labelString.Equals(""))
                    {
                        labelStructList.Add(labelRowStructList);
                        labelList.Add(labelString);
                        for (int l = 0; l < CurrentDataParentList.Count; l++)
                        {
                            PMVisibleElement masterNode = (PMVisibleElement)CurrentDataParentList[l];
                            FrameworkElement tempLabel = tempChildren[masterNode] as FrameworkElement;
                            // The three maps tie each label to its table row, its data parent and
                            // its border; splitRange reads the row back through m_labelRows.
                            m_labelRows.Add(tempLabel, tempRow);
                            m_labelParents.Add(tempLabel, masterNode);
                            m_labelBorders.Add(tempLabel, m_Border);
                            m_stackLabel.Children.Add(tempLabel);
                        }

                        Grid.SetColumn(m_Border, 0);
                        Grid.SetRow(m_Border, i);
                        m_valuesGrid.Children.Add(m_Border);

                        // The check box is bound two-way to the theValue of this row's lookup
                        // cell, so toggling it writes straight into the table.
                        Binding theCheckValueBinding = new Binding("theValue");
                        theCheckValueBinding.Mode = BindingMode.TwoWay;
                        theCheckValueBinding.Source = tempRow.getCell(valuesLookup.column);

                        CheckBox theCheckBox = new CheckBox();
                        Grid.SetRow(theCheckBox, i);
                        Grid.SetColumn(theCheckBox, 1);
                        theCheckBox.SetBinding(CheckBox.IsCheckedProperty, theCheckValueBinding);
                        theCheckBox.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ValuesCheckBoxStyle") as Style;
                        theCheckBox.AddHandler(Control.GotFocusEvent, new RoutedEventHandler(OnFocus));
                        theCheckBox.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(OnCheckedEvent));
                        theCheckBox.AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(OnUncheckedEvent));

                        RowDefinition ddef = new RowDefinition();

                        m_valuesGrid.RowDefinitions.Add(ddef);
                        m_valuesGrid.Children.Add(theCheckBox);

                        // Numeric parents need their label bindings set once the label has loaded.
                        for (int l = 0; l < CurrentDataParentList.Count; l++)
                        {
                            PMNumeric masterNode = CurrentDataParentList[l] as PMNumeric;
                            if (masterNode != null)
                            {
                                (tempChildren[masterNode] as FrameworkElement).AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(setLabelBindings));
                                // The height fix is only wired when there is exactly one numeric
                                // parent and the table has fewer than two rows.
                                if (CurrentDataParentList.Count == 1 && tempTable.rows.Values.Count < 2)
                                {
                                    theCheckBox.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(onCheckBoxLoaded));
                                }
                            }
                        }

                        i++;
                    }
                }
            }
            // True whenever there were data parents, even if every row was skipped.
            return retValue;
        }

        private void onCheckBoxLoaded(object sender, RoutedEventArgs re)
        {
            // This is needed to re-calculate the height of the labels and make sure they match the height of the checkbox.
            CheckBox cb = sender as CheckBox;
            // The handler does nothing unless the sender is a CheckBox and a grid exists.
            if (cb != null && m_valuesGrid != null)
            {
                int row = Grid.GetRow(cb);
                // The label sits in the column left of the check box in the same grid row; the
                // check box is placed in column 1.
                int column = Grid.GetColumn(cb) - 1;
                if (column >= 0)
                {
                    ContentControl label = getChildAt(row, column, m_valuesGrid) as ContentControl;
                    if (label != null)
                    {
                        ContentPresenter myPresenter = VisualTreeHelper.GetChild(label, 0) as ContentPresenter;
                        // labelGrid is looked up inside the content template applied to the
                        // label's ContentPresenter.
                        FrameworkElement grid = label.ContentTemplate.FindName("labelGrid", myPresenter) as FrameworkElement;
                        if (grid != null)
                        {
                            grid.Height = cb.ActualHeight;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a grid column, then finds the label and data-parent index that belong to the
        /// clicked button and splits that label's table row.
        /// </summary>
        public override void splitRange(object sender, RoutedEventArgs re)
        {
            // Add a column to the grid
            ColumnDefinition mcol1 = new ColumnDefinition();
            m_valuesGrid.ColumnDefinitions.Add(mcol1);

            int index;
            // index is the position of the label's data parent in CurrentDataParentList and is
            // used to pick the parent below.
            ContentControl tempLabel = findLabelFromButton(sender, out index);
            Border origBorder = null;
            if (tempLabel != null)
            {
                origBorder = findBorderFromLabel(tempLabel);
            }
            if (origBorder != null)
            {
                int col2 = Grid.GetColumn(origBorder);

                PMTable columnTable = (PMTable)sheet.GetIdElement(valuesLookup.table);
                // The table row is the one recorded for this label when the grid was built, so
                // rows skipped as duplicates do not shift it.
                PMRow oldRow = m_labelRows[tempLabel] as PMRow;
                splitColumns(columnTable, oldRow, CurrentDataParentList[index] as PMVisibleElement);
            }
        }

        /// <summary>
        /// Replaces splitRow with two rows that halve the parent's numeric range; returns false
        /// without changes when the range is too narrow to split.
        /// </summary>
        public bool splitColumns(PMTable splitTable, PMRow splitRow, PMVisibleElement theParent)
        {
            string origMin = splitRow.getCellValue((theParent.id + "_min"));
            string origMax = splitRow.getCellValue((theParent.id + "_max"));
            string tempIncrement = splitRow.getCellValue((theParent.id + "_inc"));

            string newMax1 = "";
            string newMin2 = "";
            decimal boolMinTemp = 0;
            decimal boolMaxTemp = 0;
            decimal incTemp = 1;
            // If any of min, max or increment fails to parse, newMax1 and newMin2 stay "" and the
            // split still goes ahead with empty boundaries.
            if (decimal.TryParse(origMin, out boolMinTemp) && decimal.TryParse(origMax, out boolMaxTemp) && decimal.TryParse(tempIncrement, out incTemp))
            {
                // Example: min 0, max 1, increment 1 gives a span of 1, which is not above the
                // increment, so nothing is split.
                if (boolMaxTemp - boolMinTemp <= incTemp)
                {
                    // The values are too close, can't split:
                    return false;
                }
                // Example: min 0, max 10 gives middle 5, so the first row covers 0 to 5 and the
                // second 5 to 10.
                decimal middle = boolMaxTemp - boolMinTemp;
                middle = middle / 2;
                newMax1 = (boolMinTemp + middle).ToString();
                newMin2 = (boolMinTemp + middle).ToString();
            }
            // A row not found in the table falls back to index 0.
            int rowIdx = splitTable.getRowIndex(splitRow);
            if (rowIdx == -1)
            {
                rowIdx = 0;
            }
            // Both rows are inserted ahead of splitRow, which moves down to rowIdx + 2 and is
            // removed later, so the new rows take its place; each already holds this control's
            // lookup column with the default value.
            PMRow newRow = addTableRow(splitTable, rowIdx);
            PMRow newRow2 = addTableRow(splitTable, rowIdx + 1);

            // Copies every cell of the old row into both new rows.
            foreach (PMColumn tempCol in (splitRow.columns.Values))
            {
                // The "_" keeps this control's own cells apart from other ids that merely start
                // with the same digits, such as "12_" for id "1".
                if (!tempCol.name.StartsWith(id + "_"))
                {
                    PMColumn column2 = PMColumn.AddNewColumn(sheet, newRow);
                    column2.name = tempCol.name;
                    column2.theValue = tempCol.theValue;

                    PMColumn column4 = PMColumn.AddNewColumn(sheet, newRow2);
                    column4.name = tempCol.name;
                    column4.theValue = tempCol.theValue;
                }
                else
                {
                    // This control's cells already exist in the new rows, so only their values are
                    // overwritten to keep the original check state.
                    PMColumn myCol = newRow.getCell(tempCol.name);
                    if (myCol != null)
                    {
                        myCol.theValue = tempCol.theValue;
                    }
                    PMColumn myCol2 = newRow2.getCell(tempCol.name);
                    if (myCol2 != null)
                    {
                        myCol2.theValue = tempCol.theValue;
                    }
                }
            }

            // Remove split row:
            splitRow.RemoveElementNode();

            // The first row keeps the original minimum and ends at the midpoint.
            newRow.getCell(theParent.id + "_min").theValue = origMin;
            newRow.getCell(theParent.id + "_max").theValue = newMax1;
            // origMin/origMax are added only if missing, so after repeated splits they still hold
            // the first range that was split.
            if (newRow.getCell(theParent.id + "_origMin") == null)
            {
                PMColumn newColumn = PMColumn.AddNewColumn(sheet, newRow);
                newColumn.name = theParent.id + "_origMin";
                newColumn.theValue = origMin;
            }
            if (newRow.getCell(theParent.id + "_origMax") == null)
            {
                PMColumn newColumn = PMColumn.AddNewColumn(sheet, newRow);
                newColumn.name = theParent.id + "_origMax";
                newColumn.theValue = origMax;
            }

            // The second row starts at the midpoint and keeps the original maximum.
            newRow2.getCell(theParent.id + "_min").theValue = newMin2;
            newRow2.getCell(theParent.id + "_max").theValue = origMax;
            if (newRow2.getCell(theParent.id + "_origMin") == null)
            {
                PMColumn newColumn = PMColumn.AddNewColumn(sheet, newRow2);
                newColumn.name = theParent.id + "_origMin";
                newColumn.theValue = origMin;
            }
            if (newRow2.getCell(theParent.id + "_origMax") == null)
            {
                PMColumn newColumn = PMColumn.AddNewColumn(sheet, newRow2);
                newColumn.name = theParent.id + "_origMax";
                newColumn.theValue = origMax;
            }
            // Notifying valuesGrid makes bound views read the getter again, which rebuilds the
            // grid from the changed table.
            Notify("valuesGrid");
            return true;
        }

        /// <summary>
        /// Merges neighbouring rows that equalRows reports as matching for this id: the later row
        /// is removed, and if the full rows differ, the earlier row's columns whose names start
        /// with id are set to "True".
        /// </summary>
        public override void reconcileColumns(PMTable theTable)
        {
            // Go backwards since we're deleting nodes.
            for (int i = theTable.rows.Count - 1; i >= 1; i--)
            {
                // Walking from the end means removing row i leaves the indices of rows 0 to i - 1,
                // which are still to be visited, unchanged.
                PMRow thisRow = theTable.rows[i] as PMRow;
                PMRow prevRow = theTable.rows[i - 1] as PMRow;
                if (PMRow.equalRows(thisRow, prevRow, id, false))
                {
                    // With "" as the key equalRows compares the rows without this id; when they
                    // still differ, the surviving row is forced to "True" before the later row is
                    // dropped.
                    if (!PMRow.equalRows(thisRow, prevRow, "", false))
                    {
                        for (int colIdx = 0; colIdx < prevRow.columns.Count; colIdx++)
                        {
                            PMColumn tempColumn = prevRow.columns[colIdx] as PMColumn;
                            if (tempColumn.name.Length >= id.Length)
                            {
                                if (tempColumn.name.Substring(0, id.Length).Equals(id))
                                {
                                    tempColumn.theValue = "True";
                                }
                            }
                        }
                    }

                    // The later row is removed in both cases once it matched the earlier row for
                    // this id.
                    thisRow.RemoveElementNode();
                }
            }
        }

        /// <summary>
        /// Returns the grid child one row above in the same column, or null when it is not a
        /// ContentControl.
        /// </summary>
        public override ContentControl getRangeChildMin(int row, int col, Grid grid)
        {
            // This function is called by combobox's getRangeChildMinNode.
            return getChildAt(row - 1, col, grid) as ContentControl;
        }

        public override ContentControl getRangeChildMax(int row, int col, Grid grid)
        {
            // This function is called by combobox's getRangeChildMaxNode.
            return getChildAt(row + 1, col, grid) as ContentControl;
        }

        /// <summary>
        /// Returns the same PMValuesLookup child that the valuesLookup property finds.
        /// </summary>
        public override PMValuesLookup getValuesLookup()
        {
            return valuesLookup;
        }

        /// <summary>
        /// Bound visibility of the values grid; the valuesGrid getter sets it on each read.
        /// </summary>
        public Visibility gridVisibility
        {
            get
            {
                return m_gridVisibility;
            }
            set
            {
                m_gridVisibility = value;
                Notify("gridVisibility");
            }
        }

        /// <summary>
        /// Every read calls buildDataGrid, so binding to this property rebuilds the grid and
        /// updates gridVisibility as a side effect.
        /// </summary>
        public virtual Grid valuesGrid
        {
            get
            {
                // Visible only when the build reports true; otherwise the grid is collapsed.
                if (buildDataGrid() == true)
                {
                    gridVisibility = Visibility.Visible;
                }
                else
                {
                    gridVisibility = Visibility.Collapsed;
                }
                return m_valuesGrid;
            }
            set
            {
                m_valuesGrid = value;
            }
        }

        /// <summary>
        /// Maps each row's lookup cell to the name of its bound property, "theValue"; the result is
        /// empty when no lookup or table id exists.
        /// </summary>
        public override OrderedDictionary valueColumnList
        {
            get
            {
                OrderedDictionary retVal = new OrderedDictionary();
                // A lookup whose table id is still null yields an empty dictionary instead of a
                // failed lookup.
                if (valuesLookup != null && valuesLookup.table != null)
                {
                    PMTable lookupTable = (PMTable)sheet.GetIdElement(valuesLookup.table);
                    foreach (PMRow tempRow in lookupTable.rows.Values)
                    {
                        PMColumn tempColumn = tempRow.getCell(valuesLookup.column);
                        if (tempColumn != null)
                        {
                            // Rows without a cell in the lookup column are left out.
                            retVal.Add(tempColumn, "theValue");
                        }
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Binds the template's InnerCtrl to checkBoxValue, then seeds checkBoxValue from
        /// isChecked, before the base class sets its own bindings.
        /// </summary>
        public override void setBindings(UIElement anElement)
        {
            // This has to happen before the base class's setBindings, because listUpdate may have already set the correct value.
            ContentControl cont = anElement as ContentControl;
            // Without visual children the template has not been applied yet, so only the base
            // bindings are set.
            if (VisualTreeHelper.GetChildrenCount(cont) > 0)
            {
                ContentPresenter myPresenter = VisualTreeHelper.GetChild(cont, 0) as ContentPresenter;
                FrameworkElement innerControl = cont.ContentTemplate.FindName("InnerCtrl", myPresenter) as FrameworkElement;

                // PropertyChanged pushes each click into checkBoxValue at once instead of waiting
                // for focus loss.
                Binding theCheckBoxBinding = new Binding("checkBoxValue");
                theCheckBoxBinding.Mode = BindingMode.TwoWay;
                theCheckBoxBinding.Source = this;
                theCheckBoxBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                innerControl.SetBinding(ToggleButton.IsCheckedProperty, theCheckBoxBinding);
                // isChecked always returns "true" or "false", so the fallback to true only applies
                // if parsing ever fails.
                if (!bool.TryParse(isChecked, out bool temp))
                {
                    temp = true;
                }
                checkBoxValue = temp;
            }
            base.setBindings(anElement);
        }

        /// <summary>
        /// Joins the window's two explanation resources with a newline.
        /// </summary>
        public string checkBoxExplanation
        {
            get
            {
                return ((FrameworkElement)sheet.m_pmWindow).FindResource("checkBoxExplanation1").ToString() + '\n' + ((FrameworkElement)sheet.m_pmWindow).FindResource("checkBoxExplanation2").ToString();
            }
        }

        /// <summary>
        /// Overload that always adds child columns and ignores the returned table.
        /// </summary>
        public override void addInitialLookupRows(OrderedDictionary parentList, PMTable lookupTable)
        {
            addInitialLookupRows(parentList, lookupTable, true);
        }

        /// <summary>
        /// Returns null without touching the table when there are no parents or no lookup exists.
        /// </summary>
        public override PMTable addInitialLookupRows(OrderedDictionary parentList, PMTable lookupTable, bool addChildColumns)
        {
            // With addChildColumns set, the map carries this control's default value for its
            // lookup column into addChildRows.
            if (parentList.Count > 0 && valuesLookup != null)
            {
                Dictionary<string, string> childColumnMap = new Dictionary<string, string>();
                if (addChildColumns)
                {
                    getInitialLookupRowValues(childColumnMap);
                }
                return addChildRows(parentList, lookupTable, childColumnMap);
            }
            return null;
        }

        public override void getInitialLookupRowValues(Dictionary<string, string> childColumnMap)
        {
            // Example: with no destination variable the lookup column defaults to "True".
            childColumnMap[valuesLookup.column] = iGetDefaultValue(destination);
        }

        /// <summary>
        /// Inserts a row at rowIndex whose only cell is this control's lookup column, set to the
        /// default value.
        /// </summary>
        public override PMRow addTableRow(PMElementNode parentNode, int rowIndex)
        {
            PMRow newRow = PMRow.AddNewRow(sheet, parentNode, rowIndex);
            PMColumn newColumn = PMColumn.AddNewColumn(sheet, newRow);
            newColumn.name = id + "_lookupColumn";
            newColumn.theValue = iGetDefaultValue(destination);
            return newRow;
        }

        /// <summary>
        /// With no data parent the values loop is reset.
        /// </summary>
        protected override void updateValuesLoopNoParent()
        {
            resetValuesLoop();
        }

        /// <summary>
        /// Returns "True" unless a non-empty design-table variable is given and the design table
        /// has multiple cases, in which case that variable's value is used.
        /// </summary>
        protected static string iGetDefaultValue(string dtVariable)
        {
            string defValue = "True";
            // Null or empty names and single-case tables all keep the "True" default.
            if (dtVariable != null && dtVariable.Length > 0 && DesignTable.Instance.isMultipleCase)
            {
                defValue = DesignTable.Instance.getDTValue(dtVariable);
            }
            return defValue;
        }
    }
}
