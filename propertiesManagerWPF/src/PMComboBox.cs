using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Editor model for a drop-down control. Its choices come from one column of a lookup table;
    /// when the control has data parents, the values grid shows one column per distinct combination
    /// of parent values, with the parent labels in row 0 and the values below.
    /// </summary>
    public class PMComboBox : PMVisibleElement
    {
        private string m_tooltip;
        private string m_initialIndex;
        private int m_valueListCount;
        protected string m_comboType;
        private string m_textBoxValue;
        public PMComboBox(System.Xml.XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            m_name = element.GetAttribute("Text");
            Notify("name");
            xId = element.GetAttribute("xId");
            if (xId == "" || xId == null)
            {
                xId = sheet.ConvertId(name, id, "ComboBox");
            }
            indentLevel = element.GetAttribute("indentLevel");
            initialIndex = element.GetAttribute("initialIndex");
            tooltip = element.GetAttribute("tooltip");
            destination = element.GetAttribute("destination");
            ControlTemplateName = "ComboBoxControlTemplate";
            ControlPreviewTemplateName = "ComboBoxControlPreviewTemplate";
            PropertiesTemplateName = "ComboBoxPropertiesTemplate";
            radioButtonType = "ComboBox";
        }
        protected PMComboBox(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            xmlElement = ((PMDocument)sheet.placementParent).document.CreateElement("ComboBox");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            indentLevel = "0";
            initialIndex = "0";
            name = "ComboBoxName";
            Notify("name");
            tooltip = "List tooltip";
            destination = "";
            placementParent = parentNode;
            ControlTemplateName = "ComboBoxControlTemplate";
            ControlPreviewTemplateName = "ComboBoxControlPreviewTemplate";
            PropertiesTemplateName = "ComboBoxPropertiesTemplate";
            radioButtonType = "ComboBox";
        }
        public static PMComboBox AddNewComboBox(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewComboBox(inputSheet, parentNode, -1);
        }
        public static PMComboBox AddNewComboBox(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMComboBox pMComboBox = new PMComboBox(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(pMComboBox, inputSheet, parentNode, placementIndex);
            return pMComboBox;
        }
        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("intInitialIndex");
            Notify("indentLevel");
            Notify("tooltip");
            Notify("comboComboVisibility");
            Notify("comboTextBoxVisibility");
            Notify("comboLabelVisibility");
        }
        public string initialIndex
        {
            get
            {
                return m_initialIndex;
            }
            set
            {
                xmlElement.SetAttribute("initialIndex", value);
                m_initialIndex = value;
                Notify("intInitialIndex");
            }
        }
        /// <summary>
        /// An unknown or empty value leaves initialIndex unchanged. The getter returns "" when the
        /// index is outside the list.
        /// </summary>
        public string initialValue
        {
            get
            {
                List<string> theValueList = getInitialValueList();
                if (theValueList != null && theValueList.Count > 0 && theValueList.Count > intInitialIndex)
                {
                    return theValueList[intInitialIndex];
                }
                return "";
            }
            set
            {
                if (value != null && value != "")
                {
                    List<string> theValueList = getInitialValueList();
                    if (theValueList.Contains(value))
                    {
                        initialIndex = theValueList.IndexOf(value).ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Throws if the initialIndex attribute is not an integer string. Convert.ToInt32 maps null
        /// to 0.
        /// </summary>
        public int intInitialIndex
        {
            get
            {
                return Convert.ToInt32(initialIndex);
            }
        }
        public string tooltip
        {
            get
            {
                return m_tooltip;
            }
            set
            {
                xmlElement.SetAttribute("tooltip", value);
                m_tooltip = value;
                Notify("tooltip");
            }
        }
        /// <summary>
        /// A name already in use is ignored. Notify still fires so the binding shows the unchanged
        /// name again.
        /// </summary>
        public override string name
        {
            get
            {
                return m_name;
            }
            set
            {
                if (!nameExists(value))
                {
                    xmlElement.SetAttribute("Text", value);
                    m_name = value;
                    xId = sheet.ConvertId(m_name, id, "ComboBox");
                }
                Notify("name");
            }
        }
        public string currentComboType
        {
            get
            {
                return m_comboType;
            }
        }
        public virtual string LoadComboType
        {
            set
            {
                m_comboType = value;
            }
        }
        public virtual string ComboType
        {
            get
            {
                if (m_comboType == null)
                {
                    m_comboType = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("comboTypeList").ToString();
                }
                return m_comboType;
            }
            // Changing the type clears dependent children's data and visibility. Assigning the
            // same type again does nothing.
            set
            {
                if (m_comboType != value)
                {
                    m_comboType = value;
                    Notify("showDTRangeExample");
                    Notify("listValueLabel");
                    Notify("valuesGrid");
                    propertyManagerWPFAppData.Instance.isSaveUpToDate = false;
                    updateMyDataChildren(PMVisibleElement.parentUpdateType.clearValue);
                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.clearValue);
                }
            }
        }
        public Visibility showDTRangeExample
        {
            get
            {
                if (m_comboType == null || m_comboType != propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("comboTypeRange").ToString())
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        public string listValueLabel
        {
            get
            {
                if (m_comboType == null || m_comboType != propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("comboTypeRange").ToString())
                {
                    return propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("listValues").ToString();
                }
                return propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("DTRangeLabel").ToString();
            }
        }
        /// <summary>
        /// Range is offered only for 3DCC elements when the design table is not in multiple-case
        /// mode.
        /// </summary>
        public List<string> ComboTypes
        {
            get
            {
                List<string> list = new List<string>();
                list.Add(propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("comboTypeList").ToString());
                if (is3DCCElement && !DesignTable.Instance.isMultipleCase)
                {
                    list.Add(propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("comboTypeRange").ToString());
                }
                return list;
            }
        }
        /// <summary>
        /// Adds a filter that matches the ancestor's lookup column to its current value.
        /// </summary>
        public override void addChildFilter(PMRulesSet rulesSetNode, string lookupTable, string ancestorId, bool parentFilter)
        {
            PMFilter theFilter = PMFilter.AddNewFilter(rulesSetNode.sheet, rulesSetNode);
            theFilter.table = lookupTable;
            string text = ancestorId + "_lookupColumn";
            theFilter.column = text;
            theFilter.theOperator = "EQ";
            PMGetValue pMGetValue = PMGetValue.AddNewGetValue(rulesSetNode.sheet, theFilter);
            pMGetValue.controlId = ancestorId;
            if (parentFilter)
            {
                theFilter.parentFilter = "true";
            }
            else
            {
                theFilter.parentFilter = "false";
            }
        }
        /// <summary>
        /// The new row starts with an empty column named colName, then copies every column of
        /// postChangeRow.
        /// </summary>
        public override void updateRowAddChangeFromDataParent(PMRow postChangeRow, PMRow finalRow, string colName)
        {
            PMColumn pMColumn = PMColumn.AddNewColumn(sheet, finalRow);
            pMColumn.name = colName;
            pMColumn.theValue = "";
            for (int i = 0; i < postChangeRow.columns.Count; i++)
            {
                PMColumn pMColumn2 = PMColumn.AddNewColumn(sheet, finalRow);
                pMColumn2.name = (postChangeRow.columns[i] as PMColumn).name;
                pMColumn2.theValue = (postChangeRow.columns[i] as PMColumn).theValue;
            }
        }
        public override void addInitialLookupRows(System.Collections.Specialized.OrderedDictionary parentList, PMTable lookupTable)
        {
            addInitialLookupRows(parentList, lookupTable, true);
        }
        /// <summary>
        /// Returns null when there are no parents or no lookup. The two-argument overload discards
        /// the result.
        /// </summary>
        public override PMTable addInitialLookupRows(System.Collections.Specialized.OrderedDictionary parentList, PMTable lookupTable, bool addChildColumns)
        {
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
            childColumnMap[valuesLookup.column] = "";
        }
        public override PMRow addTableRow(PMElementNode parentNode, int rowIndex)
        {
            PMRow pMRow = PMRow.AddNewRow(sheet, parentNode, rowIndex);
            PMColumn pMColumn = PMColumn.AddNewColumn(sheet, pMRow);
            pMColumn.name = id + "_lookupColumn";
            pMColumn.theValue = "";
            return pMRow;
        }
        public override PMTable getParentTable()
        {
            if (valuesLookup != null)
            {
                return sheet.GetIdElement(valuesLookup.table) as PMTable;
            }
            return null;
        }
        /// <summary>
        /// The SelectedIndex binding to intInitialIndex is set after SelectedItem, so the initial
        /// index can override the bound current value.
        /// </summary>
        public override void setBindings(UIElement anElement)
        {
            ContentControl contentControl = anElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(contentControl) > 0)
            {
                ContentPresenter contentPresenter = VisualTreeHelper.GetChild(contentControl, 0) as ContentPresenter;
                FrameworkElement frameworkElement = contentControl.ContentTemplate.FindName("InnerCtrl", contentPresenter) as FrameworkElement;
                if (valuesLookup != null)
                {
                    Binding binding = new Binding("valueList");
                    binding.Mode = BindingMode.OneWay;
                    binding.Source = this;
                    binding.Converter = duplicateFilterConvertor.Instance;
                    frameworkElement.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, binding);
                    Binding binding2 = new Binding("CurrentValue");
                    binding2.Mode = BindingMode.TwoWay;
                    binding2.Source = this;
                    frameworkElement.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, binding2);
                    Binding binding3 = new Binding("intInitialIndex");
                    binding3.Mode = BindingMode.OneWay;
                    binding3.Source = this;
                    frameworkElement.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedIndexProperty, binding3);
                }
            }
            base.setBindings(anElement);
        }
        public override PMValuesLookup valuesLookup
        {
            get
            {
                PMValuesLookup result = null;
                return this.getChild(result);
            }
        }
        /// <summary>
        /// Lookup results with empty strings removed, except for design tables, then passed through
        /// the duplicate filter. It returns null when there is no lookup or no results.
        /// </summary>
        public virtual List<string> evaluateValueList()
        {
            List<string> result = null;
            if (valuesLookup != null)
            {
                List<string> list = valuesLookup.evaluate();
                PMTable pMTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                if (list != null && list.Count > 0)
                {
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        if (list[i].Equals("") && !pMTable.isDesignTable())
                        {
                            list.Remove(list[i]);
                        }
                    }
                    result = (List<string>)duplicateFilterConvertor.Instance.Convert(list, null, null, null);
                }
            }
            return result;
        }
        /// <summary>
        /// Reading this refreshes valueListCount and the three visibility properties, which depend
        /// on it.
        /// </summary>
        public override List<string> valueList
        {
            get
            {
                List<string> array = propertyManagerWPFAppData.Instance.getValueList(this);
                if (array != null)
                {
                    valueListCount = array.Count;
                }
                else
                {
                    valueListCount = 0;
                }
                Notify("comboComboVisibility");
                Notify("comboTextBoxVisibility");
                Notify("comboLabelVisibility");
                return array;
            }
        }
        public int valueListCount
        {
            get
            {
                return m_valueListCount;
            }
            set
            {
                m_valueListCount = value;
            }
        }
        public virtual List<string> initialValueList
        {
            get
            {
                List<string> array = getInitialValueList();
                Notify("initialValue");
                return array;
            }
        }
        /// <summary>
        /// Returns every choice except empties, with duplicates kept. valueListCount, however, is
        /// the count after duplicate filtering, so indexes into this list can differ from the
        /// displayed list.
        /// </summary>
        public virtual List<string> getInitialValueList()
        {
            List<string> list = new List<string>();
            if (valuesLookup != null)
            {
                list = valuesLookup.getAllChoices();
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (list[i].Equals(""))
                    {
                        list.Remove(list[i]);
                    }
                }
                List<string> myArray = (List<string>)duplicateFilterConvertor.Instance.Convert(list, null, null, null);
                valueListCount = myArray.Count;
            }
            else
            {
                valueListCount = 0;
            }
            return list;
        }
        /// <summary>
        /// The drop-down shows only with two or more choices. With zero or one, a text box appears
        /// on the "SW" tab or a label on the "3DCC" tab.
        /// </summary>
        public Visibility comboComboVisibility
        {
            get
            {
                if (valueListCount > 1)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public Visibility comboTextBoxVisibility
        {
            get
            {
                if (valueListCount <= 1 && sheet.m_pmWindow.currentTab == "SW")
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public Visibility comboLabelVisibility
        {
            get
            {
                if (valueListCount <= 1 && sheet.m_pmWindow.currentTab == "3DCC")
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public override System.Collections.Specialized.OrderedDictionary valueColumnList
        {
            get
            {
                System.Collections.Specialized.OrderedDictionary orderedDictionary = new System.Collections.Specialized.OrderedDictionary();
                if (valuesLookup != null && valuesLookup.table != null)
                {
                    PMTable aTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                    foreach (PMRow theRow in aTable.rows.Values)
                    {
                        PMColumn cell = theRow.getCell(valuesLookup.column);
                        if (cell == null)
                        {
                            string theValue = "";
                            // When the named column is missing, stringConvertor's map supplies an
                            // alternate column name. The cell may still be null and is then
                            // skipped.
                            if (stringConvertor.tryGetValueInMap(valuesLookup.column, ref theValue))
                            {
                                cell = theRow.getCell(theValue);
                            }
                        }
                        if (cell != null)
                        {
                            orderedDictionary.Add(cell, "theValue");
                        }
                    }
                }
                return orderedDictionary;
            }
        }
        public override int ParentRowCount
        {
            get
            {
                if (valuesLookup != null)
                {
                    PMTable aTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                    return aTable.rows.Count;
                }
                // With no lookup, the control counts as one row.
                return 1;
            }
        }
        /// <summary>
        /// The trailing ", " is expected by callers, which trim it from the last parent.
        /// </summary>
        public override string getLabelValue(PMRow childRow)
        {
            PMColumn cell = childRow.getCell(id + "_lookupColumn");
            if (cell != null)
            {
                return cell.theValue + ", ";
            }
            return ", ";
        }
        /// <summary>
        /// Only LostFocus is detached here. The other handlers stay on the boxes, which the cell
        /// manager reuses.
        /// </summary>
        protected override void iClearDataGrid()
        {
            if (m_valuesGrid != null)
            {
                foreach (UIElement child in m_valuesGrid.Children)
                {
                    if (child as object is TextBox)
                    {
                        (child as TextBox).RemoveHandler(UIElement.LostFocusEvent, new RoutedEventHandler(textboxLostFocus));
                    }
                }
            }
            base.iClearDataGrid();
        }
        /// <summary>
        /// Rebuilds the grid from the lookup table. The cell pool is reset first so pooled
        /// TextBoxes are reissued. When the derived type builds a range grid, the normal value rows
        /// are skipped.
        /// </summary>
        protected override bool iBuildDataGrid()
        {
            using (new CmdInterface.PerformanceTimerHelper("iBuildDataGrid", PMDebug.isTimerEnabled()))
            {
                PMComboBoxCellManager.Instance.reset();
                if (m_valuesGrid == null)
                {
                    m_valuesGrid = new Grid();
                    m_valuesGrid.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("ValuesGridStyle") as System.Windows.Style;
                }
                else
                {
                    m_valuesGrid.Children.Clear();
                    m_valuesGrid.RowDefinitions.Clear();
                    m_valuesGrid.ColumnDefinitions.Clear();
                }
                PMTable pMTable = iUpdateLookupTable();
                List<List<PMVisibleElement.labelStruct>> list = iAddLabelRow(pMTable);
                if (!iGenerateDTRangeGrid(pMTable, list))
                {
                    iAddValueRows(pMTable, list);
                }
            }
            return true;
        }
        protected virtual bool iGenerateDTRangeGrid(PMTable lookupTable, List<List<PMVisibleElement.labelStruct>> labelStructs)
        {
            return false;
        }
        /// <summary>
        /// Every column whose last box has text gets a new empty row after it. With parents, the
        /// new row copies that box's parent columns.
        /// </summary>
        public void ensureFinalBlankRows()
        {
            PMTable pMTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            for (int i = 0; i < m_valuesGrid.ColumnDefinitions.Count; i++)
            {
                TextBox textBox = getChildAt(findLastRow(i), i, m_valuesGrid) as TextBox;
                if (textBox != null && !textBox.Text.Equals(""))
                {
                    PMRow aRow = PMRow.AddNewRow(sheet, pMTable);
                    if (CurrentDataParentList.Count <= 0)
                    {
                        addTrailingTextboxRow(i, aRow);
                    }
                    else
                    {
                        addRowWithDependency(textBox, aRow, i);
                    }
                }
            }
        }
        /// <summary>
        /// Makes sure the lookup table and its data-behind companion table exist before the grid is
        /// built. The companion is created if missing and emptied otherwise. Without parents, an
        /// empty table gets one row with an empty value column. With parents, an empty table is
        /// seeded from the parent values. A table with parents and existing rows is left unchanged.
        /// </summary>
        private PMTable iUpdateLookupTable()
        {
            if (valuesLookup == null)
            {
                generateLookupTable();
            }
            PMTable pMTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            PMTable pMTable2 = sheet.GetIdElement(valuesLookup.table + dataBehindString) as PMTable;
            if (CurrentDataParentList.Count <= 0)
            {
                if (m_valuesGrid.ColumnDefinitions.Count < 1)
                {
                    ColumnDefinition item = new ColumnDefinition();
                    m_valuesGrid.ColumnDefinitions.Add(item);
                }
                if (pMTable.rows.Count == 0)
                {
                    PMRow pMRow = PMRow.AddNewRow(sheet, pMTable);
                    PMColumn pMColumn = PMColumn.AddNewColumn(sheet, pMRow);
                    pMColumn.name = valuesLookup.column;
                }
                if (pMTable2 == null)
                {
                    pMTable2 = PMTable.AddNewTable(sheet, sheet.tables);
                    pMTable2.id = valuesLookup.table + dataBehindString;
                }
                else if (pMTable2.rows.Count > 0)
                {
                    pMTable2.clearRows();
                }
            }
            else if (pMTable.rows.Count <= 0)
            {
                if (pMTable2 == null)
                {
                    pMTable2 = PMTable.AddNewTable(sheet, sheet.tables);
                    pMTable2.id = valuesLookup.table + dataBehindString;
                }
                else if (pMTable2.rows.Count > 0)
                {
                    pMTable2.clearRows();
                }
                addInitialLookupRows(CurrentDataParentList, pMTable);
            }
            return pMTable;
        }
        /// <summary>
        /// Adds row 0 with one bordered label per distinct parent-value combination, and one grid
        /// column for each. It returns the label structs in column order, which iAddValueRows uses
        /// to map rows to columns. With no data parents it adds nothing and returns an empty list.
        /// </summary>
        protected List<List<PMVisibleElement.labelStruct>> iAddLabelRow(PMTable lookupTable)
        {
            List<string> list = new List<string>();
            List<List<PMVisibleElement.labelStruct>> list2 = new List<List<PMVisibleElement.labelStruct>>();
            if (CurrentDataParentList.Count <= 0)
            {
                return list2;
            }
            RowDefinition rowDefinition = new RowDefinition();
            m_valuesGrid.RowDefinitions.Add(rowDefinition);
            int num = 0;
            m_labelRows.Clear();
            m_labelParents.Clear();
            m_labelBorders.Clear();
            foreach (PMRow aRow in lookupTable.rows.Values)
            {
                List<PMVisibleElement.labelStruct> list3 = new List<PMVisibleElement.labelStruct>();
                System.Collections.Specialized.OrderedDictionary orderedDictionary = new System.Collections.Specialized.OrderedDictionary();
                StackPanel stackPanel = new StackPanel();
                Border border = createBorderForGrid(stackPanel);
                stackPanel.Orientation = Orientation.Horizontal;
                string text = "";
                string origMin = "";
                string origMax = "";
                for (int i = 0; i < CurrentDataParentList.Count; i++)
                {
                    PMVisibleElement theParent = CurrentDataParentList[i] as PMVisibleElement;
                    string text2 = theParent.getLabelValue(aRow);
                    if (i == CurrentDataParentList.Count - 1)
                    {
                        // getLabelValue appends ", ". The last parent's two-character separator is
                        // cut so the joined label has none at the end. For example, "A, " + "B, "
                        // gives "A, B".
                        text2 = text2.Substring(0, text2.Length - 2);
                    }
                    text += text2;
                    FrameworkElement frameworkElement = null;
                    if (theParent is PMNumeric)
                    {
                        frameworkElement = (theParent as PMNumeric).getNumericLabel() as FrameworkElement;
                    }
                    else
                    {
                        frameworkElement = theParent.getLabel(text2) as FrameworkElement;
                    }
                    origMin = theParent.getOriginMin(aRow);
                    origMax = theParent.getOriginMax(aRow);
                    orderedDictionary.Add(theParent, frameworkElement);
                    PMVisibleElement.labelStruct item = default(PMVisibleElement.labelStruct);
                    item.labelString = text2;
                    item.origMinString = origMin;
                    item.origMaxString = origMax;
                    list3.Add(item);
                }
                // Repeated combinations and rows whose joined label is empty get no column.
                if (!hasLabel(list2, list3) && !text.Equals(""))
                {
                    list2.Add(list3);
                    list.Add(text);
                    for (int j = 0; j < CurrentDataParentList.Count; j++)
                    {
                        PMVisibleElement aParent = CurrentDataParentList[j] as PMVisibleElement;
                        FrameworkElement frameworkElement2 = orderedDictionary[aParent] as FrameworkElement;
                        m_labelRows.Add(frameworkElement2, aRow);
                        m_labelParents.Add(frameworkElement2, aParent);
                        m_labelBorders.Add(frameworkElement2, border);
                        stackPanel.Children.Add(frameworkElement2);
                    }
                    ColumnDefinition item2 = new ColumnDefinition();
                    m_valuesGrid.ColumnDefinitions.Add(item2);
                    Grid.SetColumn(border, num);
                    Grid.SetRow(border, 0);
                    m_valuesGrid.Children.Add(border);
                    for (int k = 0; k < CurrentDataParentList.Count; k++)
                    {
                        PMNumeric pMNumeric = CurrentDataParentList[k] as PMNumeric;
                        if (pMNumeric != null)
                        {
                            (orderedDictionary[pMNumeric] as FrameworkElement).AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(setLabelBindings));
                        }
                    }
                    num++;
                }
            }
            return list2;
        }
        /// <summary>
        /// Places one TextBox per lookup row. With no parents everything goes in column 0 from row
        /// 0. Otherwise each row goes to its label's column, starting at row 1 below the labels.
        /// Each column then gets a trailing blank row if its last box has text.
        /// </summary>
        protected void iAddValueRows(PMTable lookupTable, List<List<PMVisibleElement.labelStruct>> labelStructs)
        {
            if (CurrentDataParentList.Count <= 0)
            {
                if (m_valuesGrid.ColumnDefinitions.Count < 1)
                {
                    ColumnDefinition item = new ColumnDefinition();
                    item.MaxWidth = 100.0;
                    m_valuesGrid.ColumnDefinitions.Add(item);
                }
                for (int i = 0; i < lookupTable.rows.Count; i++)
                {
                    addTextBoxRow(i, 0, lookupTable.rows[i] as PMRow);
                }
                if (blankRows(0) < 1)
                {
                    PMRow aRow = PMRow.AddNewRow(sheet, lookupTable);
                    addTrailingTextboxRow(0, aRow);
                }
                return;
            }
            Dictionary<int, int> myDictionary = new Dictionary<int, int>();
            foreach (PMRow pMRow in lookupTable.rows.Values)
            {
                List<PMVisibleElement.labelStruct> list = new List<PMVisibleElement.labelStruct>();
                for (int j = 0; j < CurrentDataParentList.Count; j++)
                {
                    PMVisibleElement pMVisibleElement = CurrentDataParentList[j] as PMVisibleElement;
                    string text = pMVisibleElement.getLabelValue(pMRow);
                    if (j == CurrentDataParentList.Count - 1)
                    {
                        text = text.Substring(0, text.Length - 2);
                    }
                    PMVisibleElement.labelStruct item = default(PMVisibleElement.labelStruct);
                    item.labelString = text;
                    item.origMinString = pMVisibleElement.getOriginMin(pMRow);
                    item.origMaxString = pMVisibleElement.getOriginMax(pMRow);
                    list.Add(item);
                }
                if (hasLabel(labelStructs, list))
                {
                    int labelIndex = getLabelIndex(labelStructs, list);
                    int value = 0;
                    if (myDictionary.ContainsKey(labelIndex))
                    {
                        value = myDictionary[labelIndex];
                    }
                    // myDictionary counts the rows already placed per label column, so row indexes
                    // start at 1 under the label.
                    addTextBoxRow(value + 1, labelIndex, pMRow);
                    myDictionary[labelIndex] = value + 1;
                }
            }
            for (int k = 0; k < m_valuesGrid.ColumnDefinitions.Count; k++)
            {
                TextBox textBox = getChildAt(findLastRow(k), k, m_valuesGrid) as TextBox;
                if (textBox != null && !textBox.Text.Equals(""))
                {
                    BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                    int num = -1;
                    if (bindingExpression != null)
                    {
                        PMColumn aCol = bindingExpression.DataItem as PMColumn;
                        if (aCol != null)
                        {
                            PMRow aRow2 = aCol.placementParent as PMRow;
                            // The blank row is inserted directly after the table row bound to the
                            // last box, keeping the table order in step with the grid.
                            num = lookupTable.getRowIndex(aRow2) + 1;
                        }
                    }
                    PMRow pMRow2 = PMRow.AddNewRow(sheet, lookupTable, num);
                    addRowWithDependency(textBox, pMRow2, k);
                }
            }
        }
        /// <summary>
        /// Typing a character ensures an empty row exists to type into next. Enter, Tab and the
        /// arrow keys move between cells, wrapping across columns. Left and Right move only at the
        /// caret ends.
        /// </summary>
        public void textboxKeyAction(object sender, KeyEventArgs ke)
        {
            int column = Grid.GetColumn(sender as System.Windows.Controls.TextBox);
            int row = Grid.GetRow(sender as System.Windows.Controls.TextBox);
            PMTable pMTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            if (ke.Key >= Key.A && ke.Key <= Key.Z || (ke.Key >= Key.D0 && ke.Key <= Key.D9) || (ke.Key >= Key.NumPad0 && ke.Key <= Key.NumPad9))
            {
                System.Windows.Controls.TextBox textBox = (System.Windows.Controls.TextBox)sender;
                // The && binds tighter than ||. A row is added when the box is empty and fewer
                // than 2 blanks remain, or when no blank remains. This way the box being typed
                // into is not counted as the spare row.
                if (textBox.Text.Equals("") && blankRows(column) < 2 || blankRows(column) < 1)
                {
                    BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                    int num = -1;
                    if (bindingExpression != null)
                    {
                        PMRow theRow = (bindingExpression.DataItem as PMColumn).placementParent as PMRow;
                        num = pMTable.getRowIndex(theRow);
                    }
                    PMRow pMRow = null;
                    if (num >= 0)
                    {
                        pMRow = PMRow.AddNewRow(sheet, pMTable, num + 1);
                    }
                    else
                    {
                        pMRow = PMRow.AddNewRow(sheet, pMTable);
                    }
                    if (CurrentDataParentList.Count <= 0)
                    {
                        addTrailingTextboxRow(column, pMRow);
                    }
                    else
                    {
                        addRowWithDependency(sender as System.Windows.Controls.TextBox, pMRow, column);
                    }
                }
            }
            else
            {
                switch (ke.Key)
                {
                    case Key.Enter:
                        if (Keyboard.Modifiers == ModifierKeys.Shift)
                        {
                            gridMoveUp(row, column);
                        }
                        else
                        {
                            gridMoveDown(row, column);
                        }
                        ke.Handled = true;
                        break;
                    case Key.Tab:
                        if (Keyboard.Modifiers == ModifierKeys.Shift)
                        {
                            gridMoveLeft(row, column);
                        }
                        else
                        {
                            gridMoveRight(row, column);
                        }
                        ke.Handled = true;
                        break;
                    case Key.Up:
                        gridMoveUp(row, column);
                        ke.Handled = true;
                        break;
                    case Key.Down:
                        gridMoveDown(row, column);
                        ke.Handled = true;
                        break;
                    case Key.Left:
                        if ((sender as System.Windows.Controls.TextBox).CaretIndex == 0)
                        {
                            gridMoveLeft(row, column);
                            ke.Handled = true;
                        }
                        break;
                    case Key.Right:
                        if ((sender as System.Windows.Controls.TextBox).Text.Length <= (sender as System.Windows.Controls.TextBox).CaretIndex)
                        {
                            gridMoveRight(row, column);
                            ke.Handled = true;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Moves focus up one row. At the top it goes to row 0 of the previous column.
        /// </summary>
        public void gridMoveUp(int row, int col)
        {
            System.Windows.UIElement uIElement = null;
            if (row >= 0 && col >= 0)
            {
                uIElement = getChildAt(row - 1, col, m_valuesGrid);
                if (uIElement == null)
                {
                    uIElement = getChildAt(0, col - 1, m_valuesGrid);
                }
            }
            if (uIElement != null)
            {
                uIElement.Focus();
            }
        }
        /// <summary>
        /// Moves focus down one row, wrapping to row 0 of the next column. It stays put on the last
        /// row of the last column.
        /// </summary>
        public void gridMoveDown(int row, int col)
        {
            System.Windows.UIElement uIElement = null;
            if (row != findLastRow(col) || col != m_valuesGrid.ColumnDefinitions.Count - 1)
            {
                uIElement = getChildAt(row + 1, col, m_valuesGrid);
                if (uIElement == null)
                {
                    uIElement = getChildAt(0, col + 1, m_valuesGrid);
                }
            }
            if (uIElement != null)
            {
                uIElement.Focus();
            }
        }
        /// <summary>
        /// Moves focus left one column, wrapping to column 0 of the previous row.
        /// </summary>
        public void gridMoveLeft(int row, int col)
        {
            System.Windows.UIElement uIElement = null;
            if (row >= 0 && col >= 0)
            {
                uIElement = getChildAt(row, col - 1, m_valuesGrid);
                if (uIElement == null)
                {
                    uIElement = getChildAt(row - 1, 0, m_valuesGrid);
                }
            }
            if (uIElement != null)
            {
                uIElement.Focus();
            }
        }
        /// <summary>
        /// Moves focus right one column, wrapping to column 0 of the next row. It stays put at the
        /// last cell.
        /// </summary>
        public void gridMoveRight(int row, int col)
        {
            System.Windows.UIElement uIElement = null;
            if (row != findLastRow(col) || col != m_valuesGrid.ColumnDefinitions.Count - 1)
            {
                uIElement = getChildAt(row, col + 1, m_valuesGrid);
                if (uIElement == null)
                {
                    uIElement = getChildAt(row + 1, 0, m_valuesGrid);
                }
            }
            if (uIElement != null)
            {
                uIElement.Focus();
            }
        }
        public void insertRowAbove(object sender, RoutedEventArgs e)
        {
            TextBox belowBox = (((sender as System.Windows.Controls.MenuItem).Parent as ContextMenu).PlacementTarget as System.Windows.Controls.TextBox);
            int column = Grid.GetColumn(belowBox);
            int row = Grid.GetRow(belowBox);
            insertRowAbove(belowBox, column, row);
        }
        /// <summary>
        /// Inserts a new table row before the bound row with the same parent columns and an empty
        /// value. In the grid, the boxes at and below this row in this column shift down.
        /// </summary>
        public void insertRowAbove(System.Windows.Controls.TextBox belowBox, int col, int row)
        {
            BindingExpression bindingExpression = belowBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                PMRow pMRow = (bindingExpression.DataItem as PMColumn).placementParent as PMRow;
                int placementChildIndex = (pMRow.placementParent as PMTable).GetPlacementChildIndex(pMRow.id);
                PMRow pMRow2 = PMRow.AddNewRow(sheet, pMRow.placementParent as PMElementNode, placementChildIndex);
                foreach (PMColumn value in pMRow.columns.Values)
                {
                    if (!value.name.Equals(valuesLookup.column))
                    {
                        PMColumn pMColumn = PMColumn.AddNewColumn(sheet, pMRow2);
                        pMColumn.name = value.name;
                        pMColumn.theValue = value.theValue;
                    }
                }
                addMiddleTextboxRow(row, col, pMRow2);
            }
        }
        /// <summary>
        /// Context-menu delete. The trailing empty entry box cannot be deleted. Child and
        /// duplicate-split updates happen only when the box had text.
        /// </summary>
        public void deleteRow(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = (((sender as System.Windows.Controls.MenuItem).Parent as ContextMenu).PlacementTarget as System.Windows.Controls.TextBox);
            int column = Grid.GetColumn(textBox);
            int row = Grid.GetRow(textBox);
            if (!(textBox.Text.Length <= 0 && row >= findLastRow(column)))
            {
                bool flag = false;
                PMVisibleElement.splitDuplicateCase theSplitCase = PMVisibleElement.splitDuplicateCase.sdNoChange;
                bool flag2 = false;
                if (textBox.Text.Length > 0)
                {
                    flag = true;
                    // m_textBoxValue was set when this box gained focus, which a right-click
                    // normally causes, so it holds the value being deleted.
                    flag2 = checkSplitDuplicates(textBox, m_textBoxValue, "", PMVisibleElement.parentUpdateType.deleteValue, out theSplitCase);
                    preUpdateMyDataChildren();
                }
                deleteRow(textBox);
                if (flag)
                {
                    if (flag2)
                    {
                        if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                        {
                            updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                            updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                        }
                    }
                    else
                    {
                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.deleteValue);
                        updateMyDataChildren(PMVisibleElement.parentUpdateType.deleteValue);
                    }
                    removeUpdateMyDataChildrenTempTables();
                }
                UIElement uIElement = getChildAt(row, column, m_valuesGrid);
                if (uIElement != null)
                {
                    uIElement.Focus();
                }
            }
        }
        /// <summary>
        /// Removes the box's table row only when other rows share its parent values, so each parent
        /// group keeps at least one row. Otherwise the box and row stay, and only the text is
        /// cleared by the caller.
        /// </summary>
        public void deleteRow(System.Windows.Controls.TextBox delBox)
        {
            int column = Grid.GetColumn(delBox);
            int num = Grid.GetRow(delBox);
            BindingExpression bindingExpression = delBox.GetBindingExpression(TextBox.TextProperty);
            bool isMultipleRows = false;
            if (bindingExpression != null)
            {
                PMColumn aCol = bindingExpression.DataItem as PMColumn;
                PMRow aRow = aCol.placementParent as PMRow;
                PMTable theTable = aRow.placementParent as PMTable;
                isMultipleRows = (aCol != null && theTable != null);
                if (isMultipleRows)
                {
                    List<PMColumn> list = new List<PMColumn>();
                    foreach (PMColumn value in aRow.columns.Values)
                    {
                        if ((object)value != aCol)
                        {
                            list.Add(value);
                        }
                    }
                    List<PMRow> list2 = theTable.findMatchingRows(list);
                    isMultipleRows &= (list2.Count > 1);
                }
                if (isMultipleRows)
                {
                    // The label map must be moved to a surviving row before removal, so label
                    // clicks such as splitRange still resolve to a live row.
                    iUpdateLabelMap(aRow);
                    aRow.RemoveElementNode();
                }
            }
            if (isMultipleRows)
            {
                m_valuesGrid.Children.Remove(delBox);
                bool flag = true;
                for (int i = 0; i < m_valuesGrid.ColumnDefinitions.Count; i++)
                {
                    // The last grid row is dropped only if no column, counting split buttons,
                    // reaches it.
                    if (findLastRowWithSplit(i) + 1 >= m_valuesGrid.RowDefinitions.Count)
                    {
                        flag = false;
                    }
                }
                if (flag)
                {
                    m_valuesGrid.RowDefinitions.RemoveAt(m_valuesGrid.RowDefinitions.Count - 1);
                }
                // Shifts the boxes below the deleted one up by one within the same column. Row 0
                // labels are never moved.
                for (int num2 = num + 1; num2 < m_valuesGrid.RowDefinitions.Count; num2++)
                {
                    UIElement uIElement = getChildAt(num2, column, m_valuesGrid);
                    if (uIElement != null && Grid.GetRow(uIElement) > 0)
                    {
                        Grid.SetRow(uIElement, Grid.GetRow(uIElement) - 1);
                    }
                }
            }
        }
        /// <summary>
        /// Repoints label elements that reference the row about to be deleted to another row with
        /// the same parent values. If there is none, the entries are left as they are.
        /// </summary>
        private void iUpdateLabelMap(PMRow toBeDeleted)
        {
            if (m_labelRows != null && valuesLookup != null)
            {
                List<FrameworkElement> list = new List<FrameworkElement>();
                foreach (FrameworkElement key in m_labelRows.Keys)
                {
                    if (m_labelRows[key] == toBeDeleted)
                    {
                        list.Add(key);
                    }
                }
                if (list.Count == 0)
                {
                    return;
                }
                PMTable table = sheet.GetIdElement(valuesLookup.table) as PMTable;
                if (table == null)
                {
                    return;
                }
                PMColumn cell = toBeDeleted.getCell(valuesLookup.column);
                List<PMColumn> list2 = new List<PMColumn>();
                foreach (PMColumn value in toBeDeleted.columns.Values)
                {
                    if ((object)value != cell)
                    {
                        list2.Add(value);
                    }
                }
                List<PMRow> list3 = table.findMatchingRows(list2);
                PMRow pMRow = null;
                foreach (PMRow pMRow2 in list3)
                {
                    if (pMRow2 != toBeDeleted)
                    {
                        pMRow = pMRow2;
                        break;
                    }
                }
                if (pMRow != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        m_labelRows[list[i]] = pMRow;
                    }
                }
            }
        }
        public void addRowWithDependency(System.Windows.Controls.TextBox parentTextBox, PMRow aRow, int col)
        {
            BindingExpression bindingExpression = parentTextBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                foreach (PMColumn value in ((bindingExpression.DataItem as PMColumn).placementParent as PMRow).columns.Values)
                {
                    if (!value.name.Equals(valuesLookup.column))
                    {
                        PMColumn pMColumn = PMColumn.AddNewColumn(sheet, aRow);
                        pMColumn.name = value.name;
                        pMColumn.theValue = value.theValue;
                    }
                }
                addTrailingTextboxRow(col, aRow);
            }
        }
        /// <summary>
        /// Records the text before editing, for textboxLostFocus and deleteRow to compare against.
        /// It also prepares the child-update temporary tables that textboxLostFocus releases.
        /// </summary>
        public void textboxGotFocus(object sender, RoutedEventArgs re)
        {
            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
            m_textBoxValue = "";
            if (textBox.Text.Length > 0)
            {
                m_textBoxValue = textBox.Text;
            }
            preUpdateMyDataChildren();
        }
        /// <summary>
        /// Commits an edit when the box loses focus. The old text is compared with the value
        /// recorded on focus to pick delete, add or change, and that choice drives duplicate
        /// splitting and updates to dependent children. Duplicates within a column are reverted to
        /// the old text.
        /// </summary>
        public void textboxLostFocus(object sender, RoutedEventArgs re)
        {
            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
            if (!m_textBoxValue.Equals(textBox.Text))
            {
                if (textBox.Text.Length == 0)
                {
                    int row = Grid.GetRow(textBox);
                    int column = Grid.GetColumn(textBox);
                    PMVisibleElement.splitDuplicateCase theSplitCase;
                    bool flag = checkSplitDuplicates(textBox, m_textBoxValue, "", PMVisibleElement.parentUpdateType.deleteValue, out theSplitCase);
                    // A blanked box is removed only if it is above the last row, so the trailing
                    // blank entry row stays.
                    if (row < findLastRow(column))
                    {
                        deleteRow(textBox);
                    }
                    if (flag)
                    {
                        if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                        {
                            updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                            updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                        }
                    }
                    else
                    {
                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.deleteValue);
                        updateMyDataChildren(PMVisibleElement.parentUpdateType.deleteValue);
                    }
                }
                else if (m_textBoxValue.Equals(""))
                {
                    if (isThisDuplicateValue(textBox))
                    {
                        textBox.Text = m_textBoxValue;
                    }
                    else
                    {
                        PMVisibleElement.splitDuplicateCase theSplitCase;
                        bool flag = checkSplitDuplicates(textBox, m_textBoxValue, textBox.Text, PMVisibleElement.parentUpdateType.addValue, out theSplitCase);
                        if (flag)
                        {
                            if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                            {
                                updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                            }
                        }
                        else
                        {
                            updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.addValue);
                            updateMyDataChildren(PMVisibleElement.parentUpdateType.addValue);
                        }
                    }
                }
                else if (isThisDuplicateValue(textBox))
                {
                    textBox.Text = m_textBoxValue;
                }
                else
                {
                    PMVisibleElement.splitDuplicateCase theSplitCase;
                    bool flag = checkSplitDuplicates(textBox, m_textBoxValue, textBox.Text, PMVisibleElement.parentUpdateType.changeValue, out theSplitCase);
                    if (flag)
                    {
                        if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdAddAndReorder)
                        {
                            updateMyDataChildren(PMVisibleElement.parentUpdateType.addReorder);
                            updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.addReorder);
                        }
                        else if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdSubtractAndReorder)
                        {
                            updateMyDataChildren(PMVisibleElement.parentUpdateType.subtractReorder);
                            updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.subtractReorder);
                        }
                        else if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                        {
                            updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                            updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                        }
                    }
                    else
                    {
                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.changeValue);
                        updateMyDataChildren(PMVisibleElement.parentUpdateType.changeValue);
                    }
                }
                Notify("initialValueList");
                Notify("intInitialIndex");
            }
            // This runs even when nothing changed, to release the temporary tables that
            // textboxGotFocus prepared.
            removeUpdateMyDataChildrenTempTables();
        }
        /// <summary>
        /// Returns true, and shows a message box, when another box in the same grid column has
        /// identical text. Row 0 is skipped when there is more than one column, since it then holds
        /// labels. Empty text is never a duplicate.
        /// </summary>
        private bool isThisDuplicateValue(System.Windows.Controls.TextBox theBox)
        {
            bool result = false;
            if (theBox != null && theBox.Text != "")
            {
                int column = Grid.GetColumn(theBox);
                int num = 0;
                if (m_valuesGrid.ColumnDefinitions.Count > 1)
                {
                    num = 1;
                }
                for (int i = num; i < m_valuesGrid.RowDefinitions.Count; i++)
                {
                    System.Windows.Controls.TextBox textBox = getChildAt(i, column, m_valuesGrid) as System.Windows.Controls.TextBox;
                    if (textBox != null && (object)textBox != theBox && textBox.Text == theBox.Text)
                    {
                        result = true;
                        System.Windows.MessageBox.Show(sheet.m_pmWindow.FindResource("duplicateValueText").ToString(), sheet.m_pmWindow.FindResource("duplicateValueTitle").ToString());
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Pastes a tab- and line-separated block across the grid. It runs in four passes: fill
        /// empty boxes, overwrite non-empty boxes, append rows where the grid runs out, then clear
        /// boxes for empty pasted cells. Each pass brackets its child updates with
        /// preUpdateMyDataChildren and removeUpdateMyDataChildrenTempTables. A reorder split
        /// flushes immediately. Plain adds, changes and deletes are batched into one update per
        /// pass.
        /// </summary>
        protected void FormatPastingInput(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                int theStartingRow = Grid.GetRow(sender as System.Windows.Controls.TextBox);
                int theStartingColumn = Grid.GetColumn(sender as System.Windows.Controls.TextBox);
                string[] array = ((string)e.DataObject.GetData(typeof(string))).Split(new string[]
                {
                    "\r\n"
                }, StringSplitOptions.None);
                string[][] array2 = new string[array.Length][];
                for (int j = 0; j < array.Length; j++)
                {
                    array2[j] = array[j].Split(new string[]
                    {
                        "\t"
                    }, StringSplitOptions.None);
                }
                Dictionary<int, List<string>> pasteDataGrid = iProcessRawPasteData(array2, theStartingRow, theStartingColumn);
                preUpdateMyDataChildren();
                bool flag = false;
                foreach (int num in pasteDataGrid.Keys)
                {
                    List<string> list = pasteDataGrid[num];
                    int k = 0;
                    int num2 = theStartingRow;
                    for (; k < list.Count; k++)
                    {
                        TextBox textBox = getChildAt(num2, num, m_valuesGrid) as TextBox;
                        // Pass 1 fills only empty boxes, so those count as additions rather than
                        // changes.
                        if (textBox != null && textBox.Text.Length == 0 && list[k].Length > 0)
                        {
                            textBox.Text = list[k];
                            PMVisibleElement.splitDuplicateCase splitDuplicateCase;
                            if (checkSplitDuplicates(textBox, "", textBox.Text, PMVisibleElement.parentUpdateType.addValue, out splitDuplicateCase))
                            {
                                if (splitDuplicateCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                                {
                                    updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                                    removeUpdateMyDataChildrenTempTables();
                                    preUpdateMyDataChildren();
                                }
                            }
                            else
                            {
                                flag = true;
                            }
                        }
                        num2++;
                    }
                }
                if (flag)
                {
                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.addValue);
                    updateMyDataChildren(PMVisibleElement.parentUpdateType.addValue);
                }
                removeUpdateMyDataChildrenTempTables();
                preUpdateMyDataChildren();
                bool flag2 = false;
                Dictionary<int, int> dictionary = new Dictionary<int, int>();
                foreach (int num3 in pasteDataGrid.Keys)
                {
                    List<string> list2 = pasteDataGrid[num3];
                    int num4 = 0;
                    int num5 = theStartingRow;
                    // Pass 2 stops a column at the first row with no box. It records the pasted
                    // index there so pass 3 can create rows from that point on.
                    for (; num4 < list2.Count && !dictionary.ContainsKey(num3); num4++)
                    {
                        TextBox textBox2 = getChildAt(num5, num3, m_valuesGrid) as TextBox;
                        if (textBox2 != null)
                        {
                            if (list2[num4].Length > 0)
                            {
                                string text = textBox2.Text;
                                textBox2.Text = list2[num4];
                                PMVisibleElement.splitDuplicateCase splitDuplicateCase;
                                if (checkSplitDuplicates(textBox2, text, textBox2.Text, PMVisibleElement.parentUpdateType.changeValue, out splitDuplicateCase))
                                {
                                    if (splitDuplicateCase == PMVisibleElement.splitDuplicateCase.sdAddAndReorder)
                                    {
                                        // An add-and-reorder split here triggers an addValue
                                        // update, while textboxLostFocus uses addReorder for the
                                        // same case.
                                        updateMyDataChildren(PMVisibleElement.parentUpdateType.addValue);
                                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.addValue);
                                        removeUpdateMyDataChildrenTempTables();
                                        preUpdateMyDataChildren();
                                    }
                                    else if (splitDuplicateCase == PMVisibleElement.splitDuplicateCase.sdSubtractAndReorder)
                                    {
                                        updateMyDataChildren(PMVisibleElement.parentUpdateType.subtractReorder);
                                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.subtractReorder);
                                        removeUpdateMyDataChildrenTempTables();
                                        preUpdateMyDataChildren();
                                    }
                                    else if (splitDuplicateCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                                    {
                                        updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                                        removeUpdateMyDataChildrenTempTables();
                                        preUpdateMyDataChildren();
                                    }
                                }
                                else
                                {
                                    flag2 = true;
                                }
                            }
                        }
                        else
                        {
                            dictionary[num3] = num4;
                        }
                        num5++;
                    }
                }
                if (flag2)
                {
                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.changeValue);
                    updateMyDataChildren(PMVisibleElement.parentUpdateType.changeValue);
                }
                removeUpdateMyDataChildrenTempTables();
                bool flag3 = false;
                if (dictionary.Count > 0)
                {
                    int num6 = 0;
                    preUpdateMyDataChildren();
                    foreach (int num7 in pasteDataGrid.Keys)
                    {
                        if (dictionary.ContainsKey(num7))
                        {
                            List<string> list3 = pasteDataGrid[num7];
                            int num8 = dictionary[num7];
                            int l = num8;
                            // The new row goes right after the row bound to the box above (num9 -
                            // 1), copying its parent columns so it joins the same group.
                            int num9 = theStartingRow + num8;
                            for (; l < list3.Count; l++)
                            {
                                System.Windows.Controls.TextBox textBox3 = getChildAt(num9 - 1, num7, m_valuesGrid) as System.Windows.Controls.TextBox;
                                if (textBox3 != null && textBox3.GetBindingExpression(TextBox.TextProperty) != null)
                                {
                                    PMRow pMRow = (textBox3.GetBindingExpression(TextBox.TextProperty).DataItem as PMColumn).placementParent as PMRow;
                                    int placementChildIndex = (pMRow.placementParent as PMTable).GetPlacementChildIndex(pMRow.id);
                                    PMRow pMRow2 = PMRow.AddNewRow(sheet, pMRow.placementParent as PMElementNode, placementChildIndex + 1);
                                    foreach (PMColumn value in pMRow.columns.Values)
                                    {
                                        if (!value.name.Equals(valuesLookup.column))
                                        {
                                            PMColumn pMColumn = PMColumn.AddNewColumn(sheet, pMRow2);
                                            pMColumn.name = value.name;
                                            pMColumn.theValue = value.theValue;
                                        }
                                    }
                                    PMColumn pMColumn2 = PMColumn.AddNewColumn(sheet, pMRow2);
                                    pMColumn2.name = valuesLookup.column;
                                    string text2 = "";
                                    if (list3[l].Length > 0)
                                    {
                                        pMColumn2.theValue = list3[l];
                                    }
                                    else
                                    {
                                        // An empty pasted cell still needs a row to keep later
                                        // pasted values aligned. It gets a numbered placeholder
                                        // value, and the placeholder is not sent through duplicate
                                        // splitting.
                                        string text3 = "dummy";
                                        int num10 = num6++;
                                        text2 = text3 + num10.ToString();
                                        pMColumn2.theValue = text2;
                                    }
                                    System.Windows.Controls.TextBox theBox = addTextBoxRow(num9, num7, pMRow2);
                                    if (pMColumn2.theValue != null && !pMColumn2.theValue.Equals("") && !pMColumn2.theValue.Equals(text2))
                                    {
                                        PMVisibleElement.splitDuplicateCase splitDuplicateCase;
                                        if (checkSplitDuplicates(theBox, "", pMColumn2.theValue, PMVisibleElement.parentUpdateType.addValue, out splitDuplicateCase))
                                        {
                                            if (splitDuplicateCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                                            {
                                                updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                                updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                                                removeUpdateMyDataChildrenTempTables();
                                                preUpdateMyDataChildren();
                                            }
                                        }
                                        else
                                        {
                                            flag3 = true;
                                        }
                                    }
                                    else
                                    {
                                        flag3 = true;
                                    }
                                }
                                num9++;
                            }
                        }
                    }
                    if (flag3)
                    {
                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.addValue);
                        updateMyDataChildren(PMVisibleElement.parentUpdateType.addValue);
                    }
                    removeUpdateMyDataChildrenTempTables();
                }
                bool flag4 = false;
                preUpdateMyDataChildren();
                // Pass 4 handles empty pasted cells. It blanks the box and treats the change as a
                // deletion.
                foreach (int num11 in pasteDataGrid.Keys)
                {
                    List<string> list4 = pasteDataGrid[num11];
                    int num12 = 0;
                    int num13 = theStartingRow;
                    for (; num12 < list4.Count; num12++)
                    {
                        System.Windows.Controls.TextBox textBox4 = getChildAt(num13, num11, m_valuesGrid) as System.Windows.Controls.TextBox;
                        if (textBox4 != null && list4[num12].Length == 0)
                        {
                            string text4 = textBox4.Text;
                            textBox4.Text = list4[num12];
                            PMVisibleElement.splitDuplicateCase splitDuplicateCase;
                            if (checkSplitDuplicates(textBox4, text4, "", PMVisibleElement.parentUpdateType.deleteValue, out splitDuplicateCase))
                            {
                                if (splitDuplicateCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                                {
                                    updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                                    removeUpdateMyDataChildrenTempTables();
                                    preUpdateMyDataChildren();
                                }
                            }
                            else
                            {
                                flag4 = true;
                            }
                        }
                        num13++;
                    }
                }
                if (flag4)
                {
                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.deleteValue);
                    updateMyDataChildren(PMVisibleElement.parentUpdateType.deleteValue);
                }
                removeUpdateMyDataChildrenTempTables();
                // Appending and blanking may leave a column without an empty last box. This
                // restores the trailing blank entry row in each column.
                ensureFinalBlankRows();
                // The paste is handled here. The data object is replaced with empty text, so the
                // TextBox's own paste inserts nothing.
                e.Handled = true;
                DataObject dataObject = new DataObject();
                dataObject.SetData(DataFormats.Text, "");
                e.DataObject = dataObject;
            }
            else
            {
                e.CancelCommand();
            }
        }
        /// <summary>
        /// Turns the pasted cell matrix into one list per grid column, starting at offsetCol. Grid
        /// column offsetCol + n takes pasted column n. Values already present in the same parent
        /// group are dropped, but a value in a target box counts as present only if it is not being
        /// overwritten. Empty strings are kept so that blanking a cell still lines up by row.
        /// </summary>
        private Dictionary<int, List<string>> iProcessRawPasteData(string[][] pastedGrid, int offsetRow, int offsetCol)
        {
            int num = pastedGrid.Length;
            if (num > 0)
            {
                // Copied spreadsheet text ends with a line break, so splitting on "\r\n" leaves a
                // trailing empty line. It is dropped so it does not paste as a blank row.
                string[] array = pastedGrid[num - 1];
                if (array == null || array.Length == 0 || (1 == array.Length && array[0].Length == 0))
                {
                    num--;
                }
            }
            Dictionary<int, List<string>> dictionary = new Dictionary<int, List<string>>();
            int num2 = offsetCol;
            int num3 = 0;
            while (num2 < m_valuesGrid.ColumnDefinitions.Count)
            {
                dictionary[num2] = new List<string>();
                // Row 1 is tried first because row 0 holds the parent label border when parents
                // exist. Row 0 is used when there are no parents.
                System.Windows.Controls.TextBox textBox = getChildAt(1, num2, m_valuesGrid) as System.Windows.Controls.TextBox;
                if (textBox == null)
                {
                    textBox = (getChildAt(0, num2, m_valuesGrid) as System.Windows.Controls.TextBox);
                }
                if (textBox != null && textBox.GetBindingExpression(TextBox.TextProperty) != null)
                {
                    PMColumn aCol = textBox.GetBindingExpression(TextBox.TextProperty).DataItem as PMColumn;
                    PMRow pMRow = aCol.placementParent as PMRow;
                    PMTable pMTable = pMRow.placementParent as PMTable;
                    List<PMColumn> list = new List<PMColumn>();
                    foreach (PMColumn value in pMRow.columns.Values)
                    {
                        if ((object)value != aCol)
                        {
                            list.Add(value);
                        }
                    }
                    // These are the rows that share this box's parent values, so duplicates are
                    // checked only within one parent group.
                    List<PMRow> list2 = pMTable.findMatchingRows(list);
                    Dictionary<string, int> dictionary2 = new Dictionary<string, int>();
                    foreach (PMRow pMRow2 in list2)
                    {
                        PMColumn cell = pMRow2.getCell(aCol.name);
                        if (cell != null && cell.theValue.Length > 0)
                        {
                            dictionary2[cell.theValue] = 0;
                        }
                    }
                    int num4 = 0;
                    int num5 = offsetRow;
                    for (; num4 < num; num4++)
                    {
                        // A pasted line with fewer tab-separated cells than this column index adds
                        // nothing to this column. The target row still advances.
                        if (num3 < pastedGrid[num4].Length)
                        {
                            System.Windows.Controls.TextBox textBox2 = getChildAt(num5, num2, m_valuesGrid) as System.Windows.Controls.TextBox;
                            if (textBox2 != null && textBox2.Text.Length > 0)
                            {
                                dictionary2.Remove(textBox2.Text);
                            }
                            if (pastedGrid[num4][num3] != null && (pastedGrid[num4][num3].Length == 0 || !dictionary2.ContainsKey(pastedGrid[num4][num3])))
                            {
                                if (pastedGrid[num4][num3].Length > 0)
                                {
                                    dictionary2[pastedGrid[num4][num3]] = 0;
                                }
                                dictionary[num2].Add(pastedGrid[num4][num3]);
                            }
                        }
                        num5++;
                    }
                }
                num2++;
                num3++;
            }
            return dictionary;
        }
        public void cleanupEmptyRows()
        {
            if (valuesLookup != null && valuesLookup.table != null && valuesLookup.table != "DesignTable")
            {
                PMTable aTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                removeBlankRows(aTable, valuesLookup, CurrentDataParentList);
            }
        }
        /// <summary>
        /// Counts empty TextBoxes anywhere in the column, not just at the end.
        /// </summary>
        public int blankRows(int col)
        {
            int num = 0;
            for (int num2 = findLastRow(col); num2 >= 0; num2--)
            {
                UIElement uIElement = getChildAt(num2, col, m_valuesGrid);
                if (uIElement is System.Windows.Controls.TextBox && (uIElement as System.Windows.Controls.TextBox).Text.Equals(""))
                {
                    num++;
                }
            }
            return num;
        }
        /// <summary>
        /// Returns the last row in the column that holds something other than a split Button. It
        /// returns 0 if the column is empty.
        /// </summary>
        public int findLastRow(int col)
        {
            for (int num = m_valuesGrid.RowDefinitions.Count - 1; num >= 0; num--)
            {
                UIElement uIElement = getChildAt(num, col, m_valuesGrid);
                if (uIElement != null && !(uIElement is System.Windows.Controls.Button))
                {
                    return num;
                }
            }
            return 0;
        }
        /// <summary>
        /// Same as findLastRow, but split Buttons count.
        /// </summary>
        public int findLastRowWithSplit(int col)
        {
            for (int num = m_valuesGrid.RowDefinitions.Count - 1; num >= 0; num--)
            {
                if (getChildAt(num, col, m_valuesGrid) != null)
                {
                    return num;
                }
            }
            return 0;
        }
        /// <summary>
        /// Inserts a box at the given row in this column, shifting the existing boxes down. A grid
        /// row is added only if the column, counting a trailing split button, would overflow.
        /// </summary>
        public void addMiddleTextboxRow(int row, int col, PMRow newRow)
        {
            PMTable pMTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            PMColumn pMColumn = PMColumn.AddNewColumn(sheet, newRow);
            pMColumn.name = valuesLookup.column;
            pMColumn.theValue = "";
            int num = 0;
            System.Windows.UIElement uIElement = getChildAt(findLastRow(col) + 1, col, m_valuesGrid);
            if (uIElement != null && uIElement is System.Windows.Controls.Button)
            {
                num = 1;
            }
            if (m_valuesGrid.RowDefinitions.Count <= findLastRow(col) + 1 + num)
            {
                RowDefinition item = new RowDefinition();
                item.MaxHeight = 30.0;
                m_valuesGrid.RowDefinitions.Add(item);
            }
            foreach (System.Windows.UIElement child in m_valuesGrid.Children)
            {
                if (Grid.GetRow(child) >= row && Grid.GetColumn(child) == col)
                {
                    Grid.SetRow(child, Grid.GetRow(child) + 1);
                }
            }
            addTextBoxRow(row, col, newRow, false);
        }
        public void addTrailingTextboxRow(int col, PMRow newRow)
        {
            addTrailingTextboxRow(col, newRow, "");
        }
        /// <summary>
        /// Gives the row its value column and places its box one below the last TextBox in this
        /// column. When there is none, it goes at row 1.
        /// </summary>
        public void addTrailingTextboxRow(int col, PMRow newRow, string value)
        {
            PMTable pMTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            PMColumn pMColumn = PMColumn.AddNewColumn(sheet, newRow);
            pMColumn.name = valuesLookup.column;
            pMColumn.theValue = value;
            int num = 0;
            for (int num2 = m_valuesGrid.RowDefinitions.Count - 1; num2 >= 0; num2--)
            {
                if (getChildAt(num2, col, m_valuesGrid) is System.Windows.Controls.TextBox)
                {
                    num = num2;
                    break;
                }
            }
            addTextBoxRow(num + 1, col, newRow);
        }
        /// <summary>
        /// Wraps the four-argument version. Exceptions are shown in a debug message box and null is
        /// returned.
        /// </summary>
        public System.Windows.Controls.TextBox addTextBoxRow(int row, int col, PMRow bindingRow)
        {
            System.Windows.Controls.TextBox result = null;
            try
            {
                result = addTextBoxRow(row, col, bindingRow, false);
            }
            catch (Exception ex)
            {
                PMDebug.messageBox(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Binds a pooled TextBox two-way to the row's value cell, updating on each keystroke, and
        /// wires the editing handlers. A grid row is added only when the row index is past the end.
        /// bCheckSplit is not read.
        /// </summary>
        public System.Windows.Controls.TextBox addTextBoxRow(int row, int col, PMRow bindingRow, bool bCheckSplit)
        {
            int num = 0;
            PMColumn cell = bindingRow.getCell(valuesLookup.column);
            System.Windows.Controls.TextBox textBox = PMComboBoxCellManager.Instance.getOrAddTextBox(sheet.m_pmWindow.Resources);
            Grid.SetRow(textBox, row);
            Grid.SetColumn(textBox, col);
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding("theValue");
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            binding.Source = cell;
            textBox.SetBinding(TextBox.TextProperty, binding);
            textBox.AddHandler(UIElement.PreviewKeyDownEvent, new KeyEventHandler(textboxKeyAction));
            textBox.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(textboxLostFocus));
            textBox.AddHandler(UIElement.GotFocusEvent, new RoutedEventHandler(highlightCell));
            textBox.AddHandler(UIElement.GotFocusEvent, new RoutedEventHandler(textboxGotFocus));
            textBox.AddHandler(DataObject.PastingEvent, new DataObjectPastingEventHandler(FormatPastingInput));
            textBox.PreviewMouseRightButtonDown += new MouseButtonEventHandler(onPreviewRMBTextBox);
            if (m_valuesGrid.RowDefinitions.Count <= row + num)
            {
                RowDefinition item = new RowDefinition();
                item.MaxHeight = 30.0;
                m_valuesGrid.RowDefinitions.Add(item);
            }
            m_valuesGrid.Children.Add(textBox);
            return textBox;
        }
        /// <summary>
        /// Split button handler. findLabelFromButton reports which parent's range to split. If it
        /// reports none (-1), the last data parent is used.
        /// </summary>
        public override void splitRange(object sender, RoutedEventArgs re)
        {
            int minOnly = -1;
            System.Windows.Controls.ContentControl contentControl = findLabelFromButton(sender, out minOnly);
            if (minOnly == -1)
            {
                minOnly = CurrentDataParentList.Count - 1;
            }
            System.Windows.Controls.Border border = null;
            if (contentControl != null)
            {
                border = findBorderFromLabel(contentControl);
            }
            if (border != null)
            {
                int row = Grid.GetRow(border);
                int column = Grid.GetColumn(border);
                PMTable sPTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                PMRow pMRow = null;
                pMRow = (m_labelRows[contentControl] as PMRow);
                // This assumes the last item in the column is a bound TextBox. A null result there
                // would throw.
                BindingExpression bindingExpression = (getChildAt(findLastRow(column), column, m_valuesGrid) as System.Windows.Controls.TextBox).GetBindingExpression(TextBox.TextProperty);
                PMRow lastRow = null;
                if (bindingExpression != null)
                {
                    PMColumn aCol = bindingExpression.DataItem as PMColumn;
                    if (aCol != null)
                    {
                        lastRow = (aCol.placementParent as PMRow);
                    }
                }
                if (pMRow != null)
                {
                    splitColumns(sPTable, pMRow, lastRow, minOnly);
                }
            }
        }
        /// <summary>
        /// Splits a numeric parent range at its midpoint. Every row in the group gets max equal to
        /// the median, and a copy of each row is inserted with min equal to the median and max
        /// equal to the old max. For example, min 0, max 10, inc 2 gives a median of 5, producing
        /// ranges 0-5 and 5-10. It returns false when max - min &lt;= inc, for example 0, 2, 2. If
        /// min, max or inc does not parse, the median stays "" and the split still proceeds.
        /// </summary>
        public bool splitColumns(PMTable splitTable, PMRow splitRow, PMRow lastRow, int parentIndex)
        {
            splitTable.sortTable(this);
            PMElementNode pMElementNode = CurrentDataParentList[parentIndex] as PMElementNode;
            string min = splitRow.getCellValue(pMElementNode.id + "_min");
            string max = splitRow.getCellValue(pMElementNode.id + "_max");
            string incVal = splitRow.getCellValue(pMElementNode.id + "_inc");
            string median = "";
            decimal num;
            num = Decimal.Zero;
            decimal num2;
            num2 = Decimal.Zero;
            decimal decimal3;
            decimal3 = Decimal.One;
            if (Decimal.TryParse(min, out num) && Decimal.TryParse(max, out num2) && Decimal.TryParse(incVal, out decimal3))
            {
                if (num2 - num <= decimal3)
                {
                    return false;
                }
                decimal num4;
                num4 = (num2 - num) / 2;
                decimal num5;
                num5 = num + num4;
                median = num5.ToString();
            }
            List<PMColumn> list = new List<PMColumn>();
            foreach (PMColumn value in splitRow.columns.Values)
            {
                // Columns starting with this control's id are its own values. Excluding them
                // matches every row in the same parent group.
                if (!value.name.StartsWith(id + "_"))
                {
                    list.Add(value);
                }
            }
            List<PMRow> list2 = splitTable.findMatchingRows(list);
            string text = pMElementNode.id + "_origMin";
            string text2 = pMElementNode.id + "_origMax";
            string text3 = pMElementNode.id + "_min";
            string text4 = pMElementNode.id + "_max";
            foreach (PMRow pMRow in list2)
            {
                // The original bounds are saved once, before the first split overwrites min and
                // max, so getOriginMin and getOriginMax keep the unsplit range.
                if (pMRow.getCell(text) == null && pMRow.getCell(text3) != null)
                {
                    PMColumn pMColumn = PMColumn.AddNewColumn(sheet, pMRow);
                    pMColumn.name = text;
                    pMColumn.theValue = pMRow.getCellValue(text3);
                }
                if (pMRow.getCell(text2) == null && pMRow.getCell(text4) != null)
                {
                    PMColumn pMColumn2 = PMColumn.AddNewColumn(sheet, pMRow);
                    pMColumn2.name = text2;
                    pMColumn2.theValue = pMRow.getCellValue(text4);
                }
                pMRow.getCell(text4).theValue = median;
            }
            int num6 = 0;
            PMRow pMRow2 = list2[0];
            if (lastRow != null)
            {
                num6 = splitTable.getRowIndex(lastRow);
            }
            else
            {
                num6 = splitTable.getRowIndex(pMRow2);
            }
            if (num6 == -1)
            {
                num6 = 0;
            }
            // Inserting at the same index in reverse order leaves the copies in their original
            // group order after the anchor row.
            for (int i = list2.Count - 1; i >= 0; i--)
            {
                PMRow pMRow3 = list2[i];
                PMRow pMRow4 = PMRow.AddNewRow(sheet, splitTable, num6 + 1);
                foreach (PMColumn value2 in pMRow3.columns.Values)
                {
                    PMColumn pMColumn3 = PMColumn.AddNewColumn(sheet, pMRow4);
                    pMColumn3.name = value2.name;
                    if (pMColumn3.name == text3)
                    {
                        pMColumn3.theValue = median;
                    }
                    else if (pMColumn3.name == text4)
                    {
                        pMColumn3.theValue = max;
                    }
                    else
                    {
                        pMColumn3.theValue = value2.theValue;
                    }
                }
            }
            Notify("valuesGrid");
            return true;
        }
        /// <summary>
        /// Reading this property rebuilds the grid each time, except in multiple-case mode or when
        /// destination is a valid design-table state variable.
        /// </summary>
        public Grid valuesGrid
        {
            get
            {
                if (!DesignTable.Instance.isMultipleCase && !DesignTable.Instance.isValidDTStateVariable(destination))
                {
                    buildDataGrid();
                }
                if (m_valuesGrid == null)
                {
                    m_valuesGrid = new Grid();
                    m_valuesGrid.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("ValuesGridStyle") as System.Windows.Style;
                }
                return m_valuesGrid;
            }
            set
            {
                m_valuesGrid = value;
            }
        }
        public override ContentControl getRangeChildMin(int row, int col, Grid grid)
        {
            return getChildAt(row, col - 1, grid) as ContentControl;
        }
        public override ContentControl getRangeChildMax(int row, int col, Grid grid)
        {
            return getChildAt(row, col + 1, grid) as ContentControl;
        }
        public override PMValuesLookup getValuesLookup()
        {
            return valuesLookup;
        }
        /// <summary>
        /// Clears the grid and the cell pool so a later selection builds fresh.
        /// </summary>
        public override void onDeselected()
        {
            PMComboBoxCellManager.Instance.reset();
            if (m_valuesGrid != null)
            {
                m_valuesGrid.Children.Clear();
                m_valuesGrid.RowDefinitions.Clear();
                m_valuesGrid.ColumnDefinitions.Clear();
            }
            base.onDeselected();
        }
        /// <summary>
        /// Builds the context menu on each right-click. Insert-above is disabled for empty boxes.
        /// Delete is also disabled for the trailing empty box.
        /// </summary>
        private void onPreviewRMBTextBox(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
            int column = Grid.GetColumn(textBox);
            int row = Grid.GetRow(textBox);
            System.Windows.Controls.MenuItem menuItem = new System.Windows.Controls.MenuItem();
            menuItem.Header = propertyManagerWPFAppData.Instance.AppUI.FindStringResource.Invoke("rightClickDelete").ToString();
            menuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(deleteRow));
            System.Windows.Controls.MenuItem menuItem2 = new System.Windows.Controls.MenuItem();
            menuItem2.Header = propertyManagerWPFAppData.Instance.AppUI.FindStringResource.Invoke("rightClickInsertAbove").ToString();
            menuItem2.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(insertRowAbove));
            if (textBox.Text.Length == 0)
            {
                menuItem2.IsEnabled = false;
                if (row >= findLastRow(column))
                {
                    menuItem.IsEnabled = false;
                }
            }
            System.Windows.Controls.ContextMenu contextMenu = new System.Windows.Controls.ContextMenu();
            contextMenu.Items.Add(menuItem);
            contextMenu.Items.Add(menuItem2);
            textBox.ContextMenu = contextMenu;
        }
    }
}
