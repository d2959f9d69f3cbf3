/*
 * Models a combo-box element of a property-manager sheet: setters mirror its settings into an XML
 * element, and a child values lookup names the table holding its choices. Its values grid is a WPF
 * Grid of TextBoxes bound to the lookup table's value cells. With data parents, row 0 holds one
 * label per distinct parent-value combination, and each column lists that combination's values.
 * Key, focus, paste and menu handlers keep table rows and grid cells in step, wrapping value edits
 * in preUpdateMyDataChildren and removeUpdateMyDataChildrenTempTables, with checkSplitDuplicates
 * choosing the child update type. valueListCount, refreshed when value lists are read, picks which
 * control shows.
 */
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
    /// Derived types can replace combo-type handling through the virtual LoadComboType and
    /// ComboType. They can replace the value lists through evaluateValueList, initialValueList and
    /// getInitialValueList, and the grid layout through iGenerateDTRangeGrid, which returns false
    /// here.
    /// </summary>
    public class PMComboBox : PMVisibleElement
    {
        private string m_tooltip;
        /// <summary>
        /// Kept as text because it mirrors the XML attribute; intInitialIndex parses it on each
        /// read.
        /// </summary>
        private string m_initialIndex;
        /// <summary>
        /// Cached size of the latest value list. Only the valueList and getInitialValueList getters
        /// write it, so whichever ran last decides the three visibility properties.
        /// </summary>
        private int m_valueListCount;
        /// <summary>
        /// Stays null until the ComboType getter supplies the default, or LoadComboType or the
        /// ComboType setter stores a value. showDTRangeExample and listValueLabel read it raw and
        /// treat null like the list type.
        /// </summary>
        protected string m_comboType;
        /// <summary>
        /// Text a grid TextBox held when it gained focus. textboxLostFocus compares against it, and
        /// the menu deleteRow passes it to checkSplitDuplicates as the old value.
        /// </summary>
        private string m_textBoxValue;
        /// <summary>
        /// Loads an existing element with every value taken from XML attributes. The name goes
        /// straight into m_name, so it skips the duplicate-name check and XML write that the name
        /// setter performs. initialIndex and tooltip go through their setters, which write the same
        /// value back to the element. XmlElement.GetAttribute returns an empty string for a missing
        /// attribute, which is why an empty xId is treated like a missing one and derived with
        /// ConvertId.
        /// </summary>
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
        /// <summary>
        /// Creates a fresh element for a new combo: a ComboBox XML node is made from the owning
        /// PMDocument and appended under the parent's node. xmlElement must be set before any
        /// setter runs, because setters write attributes to it. id must be taken before name,
        /// because the name setter passes id to ConvertId. Unlike the XML constructor, the default
        /// name goes through the setter, so nameExists decides whether it is stored.
        /// </summary>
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
        /// <summary>
        /// Convenience overload that passes -1 as placementIndex to the three-argument form.
        /// </summary>
        public static PMComboBox AddNewComboBox(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewComboBox(inputSheet, parentNode, -1);
        }
        /// <summary>
        /// The protected constructor already attaches the XML node; AddNewElementNode then
        /// registers the element in the element tree at placementIndex.
        /// </summary>
        public static PMComboBox AddNewComboBox(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMComboBox comboBox = new PMComboBox(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(comboBox, inputSheet, parentNode, placementIndex);
            return comboBox;
        }
        /// <summary>
        /// Adds notices for the properties this class introduces, after the base ones. Bound views
        /// then refresh the selected index, indent, tooltip and the combo, text box and label
        /// visibilities.
        /// </summary>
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
        /// <summary>
        /// The setter writes the XML attribute, then the field, then notifies intInitialIndex,
        /// which setBindings binds one-way to the combo's SelectedIndex.
        /// </summary>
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
        /// Maps the stored index to an entry of getInitialValueList, which has blanks removed.
        /// Example: choices ["A", "", "B"] become ["A", "B"]. initialIndex "1" then yields "B",
        /// while "2" is past the end and yields an empty string.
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
                // Null, empty and unknown values leave initialIndex unchanged. A known value
                // stores the index of its first occurrence, so setting "B" in ["A", "B"] stores
                // "1".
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
        /// Parsed on every read with Convert.ToInt32, which turns a null string into 0 and throws
        /// FormatException for text that is not an integer.
        /// </summary>
        public int intInitialIndex
        {
            get
            {
                return Convert.ToInt32(initialIndex);
            }
        }
        /// <summary>
        /// The setter writes the XML attribute before updating the field and notifying, keeping the
        /// element and the property in step.
        /// </summary>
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
        /// A name already in use is rejected without touching the field, the Text attribute or xId.
        /// Notify runs in both cases, so a bound editor re-reads the property and shows the name
        /// that was kept.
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
                    // xId is recomputed from the new name and the element id, so it follows
                    // renames.
                    xId = sheet.ConvertId(m_name, id, "ComboBox");
                }
                Notify("name");
            }
        }
        /// <summary>
        /// Returns the raw field, possibly null, without the default that the ComboType getter
        /// fills in.
        /// </summary>
        public string currentComboType
        {
            get
            {
                return m_comboType;
            }
        }
        /// <summary>
        /// Write-only path for loading. It stores the type without the notifications, the
        /// save-state change and the child clearing that the ComboType setter performs.
        /// </summary>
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
                // A null field is filled with the text of the comboTypeList resource, so after the
                // first read it is no longer null.
                if (m_comboType == null)
                {
                    m_comboType = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("comboTypeList").ToString();
                }
                return m_comboType;
            }
            set
            {
                // Only a real change has effects. Dependent properties are re-read, the document
                // is marked unsaved, and data and visibility children are told to clear their
                // values, since values chosen under the old type no longer match.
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
        /// <summary>
        /// Visible only when the stored type equals the comboTypeRange resource text. A null type,
        /// which this getter does not default, counts as the list type.
        /// </summary>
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
        /// <summary>
        /// Chooses the caption over the values grid: the listValues resource for the list type or
        /// an unset type, and DTRangeLabel for the range type.
        /// </summary>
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
        /// Lists the selectable types. The list type is always first. The range type is offered
        /// only when is3DCCElement holds and the design table is not in multiple-case mode.
        /// </summary>
        public List<string> ComboTypes
        {
            get
            {
                List<string> types = new List<string>();
                types.Add(propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("comboTypeList").ToString());
                if (is3DCCElement && !DesignTable.Instance.isMultipleCase)
                {
                    types.Add(propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("comboTypeRange").ToString());
                }
                return types;
            }
        }
        /// <summary>
        /// Adds a filter under rulesSetNode for lookupTable. Its column is ancestorId plus
        /// "_lookupColumn" (ancestor "c5" gives "c5_lookupColumn", the name addTableRow creates),
        /// its operator is "EQ", and a PMGetValue child reads control ancestorId. The parentFilter
        /// flag is stored as the text "true" or "false".
        /// </summary>
        public override void addChildFilter(PMRulesSet rulesSetNode, string lookupTable, string ancestorId, bool parentFilter)
        {
            PMFilter theFilter = PMFilter.AddNewFilter(rulesSetNode.sheet, rulesSetNode);
            theFilter.table = lookupTable;
            string lookupColumnName = ancestorId + "_lookupColumn";
            theFilter.column = lookupColumnName;
            theFilter.theOperator = "EQ";
            PMGetValue theGetValue = PMGetValue.AddNewGetValue(rulesSetNode.sheet, theFilter);
            theGetValue.controlId = ancestorId;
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
        /// Builds finalRow as one empty column named colName, followed by copies of every column of
        /// postChangeRow in the same order. With postChangeRow holding two columns, finalRow ends
        /// with three.
        /// </summary>
        public override void updateRowAddChangeFromDataParent(PMRow postChangeRow, PMRow finalRow, string colName)
        {
            PMColumn emptyCol = PMColumn.AddNewColumn(sheet, finalRow);
            emptyCol.name = colName;
            emptyCol.theValue = "";
            for (int i = 0; i < postChangeRow.columns.Count; i++)
            {
                PMColumn copiedCol = PMColumn.AddNewColumn(sheet, finalRow);
                copiedCol.name = (postChangeRow.columns[i] as PMColumn).name;
                copiedCol.theValue = (postChangeRow.columns[i] as PMColumn).theValue;
            }
        }
        /// <summary>
        /// Delegates with addChildColumns true; the table returned by the three-argument form is
        /// discarded.
        /// </summary>
        public override void addInitialLookupRows(System.Collections.Specialized.OrderedDictionary parentList, PMTable lookupTable)
        {
            addInitialLookupRows(parentList, lookupTable, true);
        }
        /// <summary>
        /// Returns null and adds nothing when there are no parents or no values lookup. Otherwise
        /// the map names the columns new rows get: with addChildColumns it holds the lookup's value
        /// column with an empty default, and without it the map is empty. addChildRows then creates
        /// the rows from parentList.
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
        /// <summary>
        /// Registers this combo's value column with an empty default; an existing entry of that
        /// name is overwritten.
        /// </summary>
        public override void getInitialLookupRowValues(Dictionary<string, string> childColumnMap)
        {
            childColumnMap[valuesLookup.column] = "";
        }
        /// <summary>
        /// Each new row gets a single empty column named with this id and "_lookupColumn";
        /// getLabelValue later reads that same column to label rows.
        /// </summary>
        public override PMRow addTableRow(PMElementNode parentNode, int rowIndex)
        {
            PMRow newRow = PMRow.AddNewRow(sheet, parentNode, rowIndex);
            PMColumn lookupCol = PMColumn.AddNewColumn(sheet, newRow);
            lookupCol.name = id + "_lookupColumn";
            lookupCol.theValue = "";
            return newRow;
        }
        /// <summary>
        /// Resolves the lookup's table id through the sheet. The result is null when there is no
        /// lookup or the id resolves to something other than a PMTable.
        /// </summary>
        public override PMTable getParentTable()
        {
            if (valuesLookup != null)
            {
                return sheet.GetIdElement(valuesLookup.table) as PMTable;
            }
            return null;
        }
        /// <summary>
        /// InnerCtrl is bound only once the ContentControl has a visual child, meaning its template
        /// is applied, and only when a lookup exists. Items come one-way from valueList through
        /// duplicateFilterConvertor, SelectedItem is two-way with CurrentValue, and SelectedIndex
        /// follows intInitialIndex one-way. The base bindings are applied whether or not these
        /// were.
        /// </summary>
        public override void setBindings(UIElement anElement)
        {
            ContentControl contentControl = anElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(contentControl) > 0)
            {
                ContentPresenter contentPresenter = VisualTreeHelper.GetChild(contentControl, 0) as ContentPresenter;
                FrameworkElement innerCtrl = contentControl.ContentTemplate.FindName("InnerCtrl", contentPresenter) as FrameworkElement;
                if (valuesLookup != null)
                {
                    Binding itemsBinding = new Binding("valueList");
                    itemsBinding.Mode = BindingMode.OneWay;
                    itemsBinding.Source = this;
                    itemsBinding.Converter = duplicateFilterConvertor.Instance;
                    innerCtrl.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, itemsBinding);
                    Binding selectedItemBinding = new Binding("CurrentValue");
                    selectedItemBinding.Mode = BindingMode.TwoWay;
                    selectedItemBinding.Source = this;
                    innerCtrl.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, selectedItemBinding);
                    Binding selectedIndexBinding = new Binding("intInitialIndex");
                    selectedIndexBinding.Mode = BindingMode.OneWay;
                    selectedIndexBinding.Source = this;
                    innerCtrl.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedIndexProperty, selectedIndexBinding);
                }
            }
            base.setBindings(anElement);
        }
        /// <summary>
        /// Recomputed on each access from the child nodes; getChild receives a null argument
        /// declared as PMValuesLookup.
        /// </summary>
        public override PMValuesLookup valuesLookup
        {
            get
            {
                PMValuesLookup result = null;
                return this.getChild(result);
            }
        }
        /// <summary>
        /// Evaluates the lookup and drops empty entries unless the lookup table is a design table,
        /// then passes the rest through duplicateFilterConvertor. It returns null when there is no
        /// lookup or evaluation yields null or nothing. The loop runs backward so removals do not
        /// shift entries not yet checked. For ["a", "", "b"] from an ordinary table, the converter
        /// receives ["a", "b"].
        /// </summary>
        public virtual List<string> evaluateValueList()
        {
            List<string> result = null;
            if (valuesLookup != null)
            {
                List<string> values = valuesLookup.evaluate();
                PMTable lookupTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                if (values != null && values.Count > 0)
                {
                    for (int i = values.Count - 1; i >= 0; i--)
                    {
                        if (values[i].Equals("") && !lookupTable.isDesignTable())
                        {
                            values.Remove(values[i]);
                        }
                    }
                    result = (List<string>)duplicateFilterConvertor.Instance.Convert(values, null, null, null);
                }
            }
            return result;
        }
        /// <summary>
        /// Reading this has side effects. It stores the list size in valueListCount and raises
        /// notices for the three visibilities, which read that count. A null list from the app data
        /// counts as zero.
        /// </summary>
        public override List<string> valueList
        {
            get
            {
                List<string> theValueList = propertyManagerWPFAppData.Instance.getValueList(this);
                if (theValueList != null)
                {
                    valueListCount = theValueList.Count;
                }
                else
                {
                    valueListCount = 0;
                }
                Notify("comboComboVisibility");
                Notify("comboTextBoxVisibility");
                Notify("comboLabelVisibility");
                return theValueList;
            }
        }
        /// <summary>
        /// Plain storage with no change notice. The visibility properties refresh only through the
        /// notices that the value-list getters raise.
        /// </summary>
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
        /// <summary>
        /// Notifies initialValue after fetching, so a bound initial value is re-read against the
        /// fresh choices.
        /// </summary>
        public virtual List<string> initialValueList
        {
            get
            {
                List<string> theValueList = getInitialValueList();
                Notify("initialValue");
                return theValueList;
            }
        }
        /// <summary>
        /// Collects all choices with empty strings removed, iterating backward so removals skip
        /// nothing. valueListCount is taken from the list after duplicateFilterConvertor, but the
        /// list returned is the one before conversion. Example: ["a", "", "a"] is returned as ["a",
        /// "a"], while the count comes from the converted list. Without a lookup, the result is an
        /// empty list and a count of 0.
        /// </summary>
        public virtual List<string> getInitialValueList()
        {
            List<string> choices = new List<string>();
            if (valuesLookup != null)
            {
                choices = valuesLookup.getAllChoices();
                for (int i = choices.Count - 1; i >= 0; i--)
                {
                    if (choices[i].Equals(""))
                    {
                        choices.Remove(choices[i]);
                    }
                }
                List<string> myArray = (List<string>)duplicateFilterConvertor.Instance.Convert(choices, null, null, null);
                valueListCount = myArray.Count;
            }
            else
            {
                valueListCount = 0;
            }
            return choices;
        }
        /// <summary>
        /// The drop-down shows only when there is more than one value to choose from.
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
        /// <summary>
        /// With at most one value, a text box takes the drop-down's place, but only while the
        /// window's current tab is "SW".
        /// </summary>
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
        /// <summary>
        /// The label form of the same case applies on the "3DCC" tab. On any other tab with at most
        /// one value, all three controls are collapsed.
        /// </summary>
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
        /// <summary>
        /// Maps each lookup-table row's value cell, in row order, to the property name "theValue".
        /// The dictionary is empty when there is no lookup or no table id.
        /// </summary>
        public override System.Collections.Specialized.OrderedDictionary valueColumnList
        {
            get
            {
                System.Collections.Specialized.OrderedDictionary valueColumns = new System.Collections.Specialized.OrderedDictionary();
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
                            valueColumns.Add(cell, "theValue");
                        }
                    }
                }
                return valueColumns;
            }
        }
        /// <summary>
        /// Number of rows in the lookup table, or 1 when there is no lookup.
        /// </summary>
        public override int ParentRowCount
        {
            get
            {
                if (valuesLookup != null)
                {
                    PMTable aTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                    return aTable.rows.Count;
                }
                return 1;
            }
        }
        /// <summary>
        /// Returns the row's lookup-column value followed by ", ", or just ", " when the column is
        /// missing. Callers that join labels strip the last two characters for the final parent, so
        /// "Red" contributes "Red, " mid-label and "Red" at the end.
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
        /// Detaches textboxLostFocus from each TextBox before the base clears the grid, so removed
        /// boxes stop running the lost-focus logic against this element.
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
        /// Rebuilds the values grid from the lookup table. The text box pool is reset first, then
        /// the grid is created with its style or emptied. iUpdateLookupTable must run before the
        /// labels because it may create the table and its first rows. Labels come before value rows
        /// because value rows find their grid column by label index. A derived range grid, when
        /// built, replaces the value rows.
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
                PMTable lookupTable = iUpdateLookupTable();
                List<List<PMVisibleElement.labelStruct>> labelStructs = iAddLabelRow(lookupTable);
                if (!iGenerateDTRangeGrid(lookupTable, labelStructs))
                {
                    iAddValueRows(lookupTable, labelStructs);
                }
            }
            return true;
        }
        /// <summary>
        /// Hook for a range layout: returning true tells iBuildDataGrid that the grid is filled and
        /// value rows are skipped.
        /// </summary>
        protected virtual bool iGenerateDTRangeGrid(PMTable lookupTable, List<List<PMVisibleElement.labelStruct>> labelStructs)
        {
            return false;
        }
        /// <summary>
        /// Keeps an empty entry slot at the bottom of each grid column. Wherever the last
        /// non-button cell is a TextBox with text, a new lookup row is appended and a trailing box
        /// added. When parents exist, the new row copies the parent columns of that box's row.
        /// </summary>
        public void ensureFinalBlankRows()
        {
            PMTable lookupTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            for (int i = 0; i < m_valuesGrid.ColumnDefinitions.Count; i++)
            {
                TextBox textBox = getChildAt(findLastRow(i), i, m_valuesGrid) as TextBox;
                if (textBox != null && !textBox.Text.Equals(""))
                {
                    PMRow aRow = PMRow.AddNewRow(sheet, lookupTable);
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
        /// Prepares the lookup table and a companion table whose id is the lookup table id plus
        /// dataBehindString, creating the lookup first if it is missing. Without parents, it
        /// ensures one grid column, seeds an empty table with one row holding the value column, and
        /// creates or empties the companion. With parents, it seeds rows from the parent list only
        /// when the table is empty, after creating or emptying the companion; a populated table is
        /// left as is.
        /// </summary>
        private PMTable iUpdateLookupTable()
        {
            if (valuesLookup == null)
            {
                generateLookupTable();
            }
            PMTable lookupTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            PMTable dataBehindTable = sheet.GetIdElement(valuesLookup.table + dataBehindString) as PMTable;
            if (CurrentDataParentList.Count <= 0)
            {
                if (m_valuesGrid.ColumnDefinitions.Count < 1)
                {
                    ColumnDefinition columnDefinition = new ColumnDefinition();
                    m_valuesGrid.ColumnDefinitions.Add(columnDefinition);
                }
                if (lookupTable.rows.Count == 0)
                {
                    PMRow firstRow = PMRow.AddNewRow(sheet, lookupTable);
                    PMColumn valueCol = PMColumn.AddNewColumn(sheet, firstRow);
                    valueCol.name = valuesLookup.column;
                }
                if (dataBehindTable == null)
                {
                    dataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                    dataBehindTable.id = valuesLookup.table + dataBehindString;
                }
                else if (dataBehindTable.rows.Count > 0)
                {
                    dataBehindTable.clearRows();
                }
            }
            else if (lookupTable.rows.Count <= 0)
            {
                if (dataBehindTable == null)
                {
                    dataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                    dataBehindTable.id = valuesLookup.table + dataBehindString;
                }
                else if (dataBehindTable.rows.Count > 0)
                {
                    dataBehindTable.clearRows();
                }
                addInitialLookupRows(CurrentDataParentList, lookupTable);
            }
            return lookupTable;
        }
        /// <summary>
        /// Builds grid row 0 when parents exist: one column per distinct, non-empty combination of
        /// parent labels across the lookup rows. With parents giving "Red, " and "10, ", the last
        /// is trimmed and the joined label is "Red, 10". The returned list is indexed by grid
        /// column, which iAddValueRows relies on. With no parents nothing is added and the list is
        /// empty.
        /// </summary>
        protected List<List<PMVisibleElement.labelStruct>> iAddLabelRow(PMTable lookupTable)
        {
            List<string> labelTexts = new List<string>();
            List<List<PMVisibleElement.labelStruct>> labelStructs = new List<List<PMVisibleElement.labelStruct>>();
            if (CurrentDataParentList.Count <= 0)
            {
                return labelStructs;
            }
            RowDefinition rowDefinition = new RowDefinition();
            m_valuesGrid.RowDefinitions.Add(rowDefinition);
            int col = 0;
            // The three label maps are rebuilt from scratch on each build; each placed label
            // element maps to the first row showing its combination, its parent and its border.
            m_labelRows.Clear();
            m_labelParents.Clear();
            m_labelBorders.Clear();
            foreach (PMRow aRow in lookupTable.rows.Values)
            {
                List<PMVisibleElement.labelStruct> rowLabels = new List<PMVisibleElement.labelStruct>();
                System.Collections.Specialized.OrderedDictionary parentLabels = new System.Collections.Specialized.OrderedDictionary();
                StackPanel stackPanel = new StackPanel();
                Border border = createBorderForGrid(stackPanel);
                stackPanel.Orientation = Orientation.Horizontal;
                string joinedLabel = "";
                string origMin = "";
                string origMax = "";
                for (int i = 0; i < CurrentDataParentList.Count; i++)
                {
                    PMVisibleElement theParent = CurrentDataParentList[i] as PMVisibleElement;
                    string labelValue = theParent.getLabelValue(aRow);
                    // Only the last parent drops its trailing ", ", so the joined label reads as a
                    // comma-separated list.
                    if (i == CurrentDataParentList.Count - 1)
                    {
                        labelValue = labelValue.Substring(0, labelValue.Length - 2);
                    }
                    joinedLabel += labelValue;
                    FrameworkElement labelElement = null;
                    // Numeric parents supply their own label control; further down it gets a
                    // Loaded handler, so setLabelBindings runs once the control exists.
                    if (theParent is PMNumeric)
                    {
                        labelElement = (theParent as PMNumeric).getNumericLabel() as FrameworkElement;
                    }
                    else
                    {
                        labelElement = theParent.getLabel(labelValue) as FrameworkElement;
                    }
                    origMin = theParent.getOriginMin(aRow);
                    origMax = theParent.getOriginMax(aRow);
                    parentLabels.Add(theParent, labelElement);
                    PMVisibleElement.labelStruct labelItem = default(PMVisibleElement.labelStruct);
                    labelItem.labelString = labelValue;
                    labelItem.origMinString = origMin;
                    labelItem.origMaxString = origMax;
                    rowLabels.Add(labelItem);
                }
                // A row repeating a combination already shown, or with no label text, adds no
                // column.
                if (!hasLabel(labelStructs, rowLabels) && !joinedLabel.Equals(""))
                {
                    labelStructs.Add(rowLabels);
                    labelTexts.Add(joinedLabel);
                    for (int j = 0; j < CurrentDataParentList.Count; j++)
                    {
                        PMVisibleElement aParent = CurrentDataParentList[j] as PMVisibleElement;
                        FrameworkElement parentLabelElement = parentLabels[aParent] as FrameworkElement;
                        m_labelRows.Add(parentLabelElement, aRow);
                        m_labelParents.Add(parentLabelElement, aParent);
                        m_labelBorders.Add(parentLabelElement, border);
                        stackPanel.Children.Add(parentLabelElement);
                    }
                    ColumnDefinition columnDefinition = new ColumnDefinition();
                    m_valuesGrid.ColumnDefinitions.Add(columnDefinition);
                    Grid.SetColumn(border, col);
                    Grid.SetRow(border, 0);
                    m_valuesGrid.Children.Add(border);
                    for (int k = 0; k < CurrentDataParentList.Count; k++)
                    {
                        PMNumeric numericParent = CurrentDataParentList[k] as PMNumeric;
                        if (numericParent != null)
                        {
                            (parentLabels[numericParent] as FrameworkElement).AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(setLabelBindings));
                        }
                    }
                    col++;
                }
            }
            return labelStructs;
        }
        /// <summary>
        /// Places a TextBox for each lookup row. Without parents, every row goes in column 0 in
        /// table order, and if that column then has no empty box, a new row and trailing box are
        /// added. With parents, each row's labels are recomputed as in iAddLabelRow, and its column
        /// is the matching label's index. Rows whose labels match no column get no box.
        /// </summary>
        protected void iAddValueRows(PMTable lookupTable, List<List<PMVisibleElement.labelStruct>> labelStructs)
        {
            if (CurrentDataParentList.Count <= 0)
            {
                if (m_valuesGrid.ColumnDefinitions.Count < 1)
                {
                    ColumnDefinition columnDefinition = new ColumnDefinition();
                    columnDefinition.MaxWidth = 100.0;
                    m_valuesGrid.ColumnDefinitions.Add(columnDefinition);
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
            // Counts boxes placed per column, below the label in row 0. Rows labelled for columns
            // 0, 1, 0 land at (row 1, col 0), (row 1, col 1) and (row 2, col 0).
            Dictionary<int, int> myDictionary = new Dictionary<int, int>();
            foreach (PMRow lookupRow in lookupTable.rows.Values)
            {
                List<PMVisibleElement.labelStruct> rowLabels = new List<PMVisibleElement.labelStruct>();
                for (int j = 0; j < CurrentDataParentList.Count; j++)
                {
                    PMVisibleElement theParent = CurrentDataParentList[j] as PMVisibleElement;
                    string labelValue = theParent.getLabelValue(lookupRow);
                    if (j == CurrentDataParentList.Count - 1)
                    {
                        labelValue = labelValue.Substring(0, labelValue.Length - 2);
                    }
                    PMVisibleElement.labelStruct labelItem = default(PMVisibleElement.labelStruct);
                    labelItem.labelString = labelValue;
                    labelItem.origMinString = theParent.getOriginMin(lookupRow);
                    labelItem.origMaxString = theParent.getOriginMax(lookupRow);
                    rowLabels.Add(labelItem);
                }
                if (hasLabel(labelStructs, rowLabels))
                {
                    int labelIndex = getLabelIndex(labelStructs, rowLabels);
                    int placedCount = 0;
                    if (myDictionary.ContainsKey(labelIndex))
                    {
                        placedCount = myDictionary[labelIndex];
                    }
                    addTextBoxRow(placedCount + 1, labelIndex, lookupRow);
                    myDictionary[labelIndex] = placedCount + 1;
                }
            }
            // Each column whose last box holds text gets an empty row carrying the same parent
            // columns. It is inserted in the table right after the row that box is bound to, or
            // appended when the box has no binding.
            for (int k = 0; k < m_valuesGrid.ColumnDefinitions.Count; k++)
            {
                TextBox textBox = getChildAt(findLastRow(k), k, m_valuesGrid) as TextBox;
                if (textBox != null && !textBox.Text.Equals(""))
                {
                    BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                    int insertIndex = -1;
                    if (bindingExpression != null)
                    {
                        PMColumn aCol = bindingExpression.DataItem as PMColumn;
                        if (aCol != null)
                        {
                            PMRow boundRow = aCol.placementParent as PMRow;
                            insertIndex = lookupTable.getRowIndex(boundRow) + 1;
                        }
                    }
                    PMRow blankRow = PMRow.AddNewRow(sheet, lookupTable, insertIndex);
                    addRowWithDependency(textBox, blankRow, k);
                }
            }
        }
        /// <summary>
        /// Typing a letter or digit may add a row so an empty slot stays available. Since
        /// &amp;&amp; binds tighter than ||, a row is added when the box is empty and the column
        /// has fewer than two empty boxes, or when the column has none. Example: if a column's only
        /// empty box is this one, typing into it adds a row. The new table row goes right after
        /// this box's row, or at the end when the box is unbound.
        /// </summary>
        public void textboxKeyAction(object sender, KeyEventArgs ke)
        {
            int column = Grid.GetColumn(sender as System.Windows.Controls.TextBox);
            int row = Grid.GetRow(sender as System.Windows.Controls.TextBox);
            PMTable lookupTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            if (ke.Key >= Key.A && ke.Key <= Key.Z || (ke.Key >= Key.D0 && ke.Key <= Key.D9) || (ke.Key >= Key.NumPad0 && ke.Key <= Key.NumPad9))
            {
                System.Windows.Controls.TextBox textBox = (System.Windows.Controls.TextBox)sender;
                if (textBox.Text.Equals("") && blankRows(column) < 2 || blankRows(column) < 1)
                {
                    BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
                    int rowIndex = -1;
                    if (bindingExpression != null)
                    {
                        PMRow theRow = (bindingExpression.DataItem as PMColumn).placementParent as PMRow;
                        rowIndex = lookupTable.getRowIndex(theRow);
                    }
                    PMRow newRow = null;
                    if (rowIndex >= 0)
                    {
                        newRow = PMRow.AddNewRow(sheet, lookupTable, rowIndex + 1);
                    }
                    else
                    {
                        newRow = PMRow.AddNewRow(sheet, lookupTable);
                    }
                    if (CurrentDataParentList.Count <= 0)
                    {
                        addTrailingTextboxRow(column, newRow);
                    }
                    else
                    {
                        addRowWithDependency(sender as System.Windows.Controls.TextBox, newRow, column);
                    }
                }
            }
            else
            {
                // Other keys move focus around the grid and mark the event handled, so the
                // TextBox's own handling, such as Tab leaving the grid, does not run. Left and
                // Right move only when the caret is already at the start or end of the text. The
                // Shift test needs Shift alone; with Ctrl also held, the forward direction is
                // used.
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
        /// Moves to the box above; when there is none, it moves to row 0 of the previous column.
        /// </summary>
        public void gridMoveUp(int row, int col)
        {
            System.Windows.UIElement target = null;
            if (row >= 0 && col >= 0)
            {
                target = getChildAt(row - 1, col, m_valuesGrid);
                if (target == null)
                {
                    target = getChildAt(0, col - 1, m_valuesGrid);
                }
            }
            if (target != null)
            {
                target.Focus();
            }
        }
        /// <summary>
        /// Does nothing from the last occupied row of the last column. Otherwise it moves down, or
        /// to row 0 of the next column when nothing is below.
        /// </summary>
        public void gridMoveDown(int row, int col)
        {
            System.Windows.UIElement target = null;
            if (row != findLastRow(col) || col != m_valuesGrid.ColumnDefinitions.Count - 1)
            {
                target = getChildAt(row + 1, col, m_valuesGrid);
                if (target == null)
                {
                    target = getChildAt(0, col + 1, m_valuesGrid);
                }
            }
            if (target != null)
            {
                target.Focus();
            }
        }
        /// <summary>
        /// Moves to the same row in the previous column; when that cell is empty, it moves to the
        /// previous row of column 0.
        /// </summary>
        public void gridMoveLeft(int row, int col)
        {
            System.Windows.UIElement target = null;
            if (row >= 0 && col >= 0)
            {
                target = getChildAt(row, col - 1, m_valuesGrid);
                if (target == null)
                {
                    target = getChildAt(row - 1, 0, m_valuesGrid);
                }
            }
            if (target != null)
            {
                target.Focus();
            }
        }
        /// <summary>
        /// Mirrors gridMoveLeft: the same row in the next column, else the next row of column 0. It
        /// does nothing from the last occupied row of the last column.
        /// </summary>
        public void gridMoveRight(int row, int col)
        {
            System.Windows.UIElement target = null;
            if (row != findLastRow(col) || col != m_valuesGrid.ColumnDefinitions.Count - 1)
            {
                target = getChildAt(row, col + 1, m_valuesGrid);
                if (target == null)
                {
                    target = getChildAt(row + 1, 0, m_valuesGrid);
                }
            }
            if (target != null)
            {
                target.Focus();
            }
        }
        /// <summary>
        /// Menu handler; the target box is the ContextMenu's PlacementTarget, which
        /// onPreviewRMBTextBox sets.
        /// </summary>
        public void insertRowAbove(object sender, RoutedEventArgs e)
        {
            TextBox belowBox = (((sender as System.Windows.Controls.MenuItem).Parent as ContextMenu).PlacementTarget as System.Windows.Controls.TextBox);
            int column = Grid.GetColumn(belowBox);
            int row = Grid.GetRow(belowBox);
            insertRowAbove(belowBox, column, row);
        }
        /// <summary>
        /// Inserts a table row at the position of the box's bound row, so it comes before that row.
        /// It copies every column except the value column, placing the new row in the same parent
        /// group. addMiddleTextboxRow then adds the empty value cell and pushes this column's boxes
        /// from row downward by one. An unbound box inserts nothing.
        /// </summary>
        public void insertRowAbove(System.Windows.Controls.TextBox belowBox, int col, int row)
        {
            BindingExpression bindingExpression = belowBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                PMRow belowRow = (bindingExpression.DataItem as PMColumn).placementParent as PMRow;
                int placementChildIndex = (belowRow.placementParent as PMTable).GetPlacementChildIndex(belowRow.id);
                PMRow newRow = PMRow.AddNewRow(sheet, belowRow.placementParent as PMElementNode, placementChildIndex);
                foreach (PMColumn srcCol in belowRow.columns.Values)
                {
                    if (!srcCol.name.Equals(valuesLookup.column))
                    {
                        PMColumn newCol = PMColumn.AddNewColumn(sheet, newRow);
                        newCol.name = srcCol.name;
                        newCol.theValue = srcCol.theValue;
                    }
                }
                addMiddleTextboxRow(row, col, newRow);
            }
        }
        /// <summary>
        /// The empty trailing slot at the bottom of a column cannot be deleted, matching the
        /// disabled menu item. For a box with text, the split case and the child snapshot are taken
        /// before the row goes, since both read the state before deletion. Afterwards, a split
        /// updates children only for sdReorder, and a plain delete sends deleteValue. Focus then
        /// moves to the box that shifted into the same cell.
        /// </summary>
        public void deleteRow(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = (((sender as System.Windows.Controls.MenuItem).Parent as ContextMenu).PlacementTarget as System.Windows.Controls.TextBox);
            int column = Grid.GetColumn(textBox);
            int row = Grid.GetRow(textBox);
            if (!(textBox.Text.Length <= 0 && row >= findLastRow(column)))
            {
                bool hadText = false;
                PMVisibleElement.splitDuplicateCase theSplitCase = PMVisibleElement.splitDuplicateCase.sdNoChange;
                bool isSplit = false;
                if (textBox.Text.Length > 0)
                {
                    hadText = true;
                    isSplit = checkSplitDuplicates(textBox, m_textBoxValue, "", PMVisibleElement.parentUpdateType.deleteValue, out theSplitCase);
                    preUpdateMyDataChildren();
                }
                deleteRow(textBox);
                if (hadText)
                {
                    if (isSplit)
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
                UIElement nextFocus = getChildAt(row, column, m_valuesGrid);
                if (nextFocus != null)
                {
                    nextFocus.Focus();
                }
            }
        }
        /// <summary>
        /// Deletes only when another table row shares every non-value column of the bound row, so
        /// the last row of a parent group is kept and its box stays. Label entries pointing at the
        /// row are repointed first. After the box is removed, the final row definition is dropped
        /// only if every column's last occupied row, buttons included, lies above it. Boxes below
        /// it in the same column then move up one row, with row 0 excepted.
        /// </summary>
        public void deleteRow(System.Windows.Controls.TextBox delBox)
        {
            int column = Grid.GetColumn(delBox);
            int row = Grid.GetRow(delBox);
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
                    List<PMColumn> parentCols = new List<PMColumn>();
                    foreach (PMColumn otherCol in aRow.columns.Values)
                    {
                        if ((object)otherCol != aCol)
                        {
                            parentCols.Add(otherCol);
                        }
                    }
                    List<PMRow> matchingRows = theTable.findMatchingRows(parentCols);
                    isMultipleRows &= (matchingRows.Count > 1);
                }
                if (isMultipleRows)
                {
                    iUpdateLabelMap(aRow);
                    aRow.RemoveElementNode();
                }
            }
            if (isMultipleRows)
            {
                m_valuesGrid.Children.Remove(delBox);
                bool canDropLastRow = true;
                for (int i = 0; i < m_valuesGrid.ColumnDefinitions.Count; i++)
                {
                    if (findLastRowWithSplit(i) + 1 >= m_valuesGrid.RowDefinitions.Count)
                    {
                        canDropLastRow = false;
                    }
                }
                if (canDropLastRow)
                {
                    m_valuesGrid.RowDefinitions.RemoveAt(m_valuesGrid.RowDefinitions.Count - 1);
                }
                for (int belowRow = row + 1; belowRow < m_valuesGrid.RowDefinitions.Count; belowRow++)
                {
                    UIElement element = getChildAt(belowRow, column, m_valuesGrid);
                    if (element != null && Grid.GetRow(element) > 0)
                    {
                        Grid.SetRow(element, Grid.GetRow(element) - 1);
                    }
                }
            }
        }
        /// <summary>
        /// Before a row is removed, label elements mapped to it are repointed to another
        /// lookup-table row with the same non-value columns, so handlers such as splitRange still
        /// find a row that exists. Nothing changes when no label uses the row, the table is
        /// missing, or no other matching row exists.
        /// </summary>
        private void iUpdateLabelMap(PMRow toBeDeleted)
        {
            if (m_labelRows != null && valuesLookup != null)
            {
                List<FrameworkElement> staleLabels = new List<FrameworkElement>();
                foreach (FrameworkElement key in m_labelRows.Keys)
                {
                    if (m_labelRows[key] == toBeDeleted)
                    {
                        staleLabels.Add(key);
                    }
                }
                if (staleLabels.Count == 0)
                {
                    return;
                }
                PMTable table = sheet.GetIdElement(valuesLookup.table) as PMTable;
                if (table == null)
                {
                    return;
                }
                PMColumn cell = toBeDeleted.getCell(valuesLookup.column);
                List<PMColumn> parentCols = new List<PMColumn>();
                foreach (PMColumn otherCol in toBeDeleted.columns.Values)
                {
                    if ((object)otherCol != cell)
                    {
                        parentCols.Add(otherCol);
                    }
                }
                List<PMRow> matchingRows = table.findMatchingRows(parentCols);
                PMRow replacement = null;
                foreach (PMRow candidate in matchingRows)
                {
                    if (candidate != toBeDeleted)
                    {
                        replacement = candidate;
                        break;
                    }
                }
                if (replacement != null)
                {
                    for (int i = 0; i < staleLabels.Count; i++)
                    {
                        m_labelRows[staleLabels[i]] = replacement;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the parent columns of the row bound to parentTextBox into aRow, so the new row
        /// joins the same group, then adds the value cell and trailing box in col. With an unbound
        /// parentTextBox, aRow gets no columns and no box is added.
        /// </summary>
        public void addRowWithDependency(System.Windows.Controls.TextBox parentTextBox, PMRow aRow, int col)
        {
            BindingExpression bindingExpression = parentTextBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                foreach (PMColumn srcCol in ((bindingExpression.DataItem as PMColumn).placementParent as PMRow).columns.Values)
                {
                    if (!srcCol.name.Equals(valuesLookup.column))
                    {
                        PMColumn newCol = PMColumn.AddNewColumn(sheet, aRow);
                        newCol.name = srcCol.name;
                        newCol.theValue = srcCol.theValue;
                    }
                }
                addTrailingTextboxRow(col, aRow);
            }
        }
        /// <summary>
        /// Records the text at focus time and snapshots the children. textboxLostFocus compares
        /// against the recorded text and always ends by removing the snapshot tables.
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
        /// Classifies the edit by old and new text. A cleared box is checked for a split as a
        /// delete, its row is removed unless it is the column's last, and reorder or deleteValue
        /// updates follow. A box filled from empty reverts to empty if the value is a duplicate,
        /// else it counts as an add. A changed box reverts to its old text if the value is a
        /// duplicate, else its split case selects addReorder, subtractReorder or reorder. Unchanged
        /// text only drops the snapshot.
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
                    bool isSplit = checkSplitDuplicates(textBox, m_textBoxValue, "", PMVisibleElement.parentUpdateType.deleteValue, out theSplitCase);
                    if (row < findLastRow(column))
                    {
                        deleteRow(textBox);
                    }
                    if (isSplit)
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
                        bool isSplit = checkSplitDuplicates(textBox, m_textBoxValue, textBox.Text, PMVisibleElement.parentUpdateType.addValue, out theSplitCase);
                        if (isSplit)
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
                    bool isSplit = checkSplitDuplicates(textBox, m_textBoxValue, textBox.Text, PMVisibleElement.parentUpdateType.changeValue, out theSplitCase);
                    if (isSplit)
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
                // Entries may have changed, so bound views re-read the choice list and the
                // selected index.
                Notify("initialValueList");
                Notify("intInitialIndex");
            }
            removeUpdateMyDataChildrenTempTables();
        }
        /// <summary>
        /// Looks for the same text in other boxes of the same grid column. The scan starts at row 1
        /// when the grid has more than one column and at row 0 otherwise. Each match shows the
        /// duplicate message, so several matches show it several times. A null box or empty text is
        /// never a duplicate.
        /// </summary>
        private bool isThisDuplicateValue(System.Windows.Controls.TextBox theBox)
        {
            bool result = false;
            if (theBox != null && theBox.Text != "")
            {
                int column = Grid.GetColumn(theBox);
                int firstRow = 0;
                if (m_valuesGrid.ColumnDefinitions.Count > 1)
                {
                    firstRow = 1;
                }
                for (int i = firstRow; i < m_valuesGrid.RowDefinitions.Count; i++)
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
        /// Replaces the TextBox's paste with a grid paste of tab-separated lines.
        /// iProcessRawPasteData picks per-column values, then four passes run, each inside its own
        /// child snapshot: fill empty boxes (addValue), overwrite existing boxes and note where
        /// each column runs out (changeValue), append rows for the rest (addValue), and clear boxes
        /// whose pasted value is empty (deleteValue). Non-split edits are batched into one update
        /// per pass, while an sdReorder split updates at once and retakes the snapshot.
        /// </summary>
        protected void FormatPastingInput(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                int theStartingRow = Grid.GetRow(sender as System.Windows.Controls.TextBox);
                int theStartingColumn = Grid.GetColumn(sender as System.Windows.Controls.TextBox);
                // Example: "a\tb\r\nc\td\r\n" gives lines ["a\tb", "c\td", ""] and cells [[a, b],
                // [c, d], [""]]; the trailing empty line is dropped later.
                string[] lines = ((string)e.DataObject.GetData(typeof(string))).Split(new string[]
                {
                    "\r\n"
                }, StringSplitOptions.None);
                string[][] cells = new string[lines.Length][];
                for (int j = 0; j < lines.Length; j++)
                {
                    cells[j] = lines[j].Split(new string[]
                    {
                        "\t"
                    }, StringSplitOptions.None);
                }
                Dictionary<int, List<string>> pasteDataGrid = iProcessRawPasteData(cells, theStartingRow, theStartingColumn);
                preUpdateMyDataChildren();
                bool hasAdds = false;
                foreach (int col in pasteDataGrid.Keys)
                {
                    List<string> values = pasteDataGrid[col];
                    int k = 0;
                    int row = theStartingRow;
                    for (; k < values.Count; k++)
                    {
                        TextBox textBox = getChildAt(row, col, m_valuesGrid) as TextBox;
                        // The first pass fills only boxes that are empty, and only with non-empty
                        // values.
                        if (textBox != null && textBox.Text.Length == 0 && values[k].Length > 0)
                        {
                            textBox.Text = values[k];
                            PMVisibleElement.splitDuplicateCase theSplitCase;
                            if (checkSplitDuplicates(textBox, "", textBox.Text, PMVisibleElement.parentUpdateType.addValue, out theSplitCase))
                            {
                                if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                                {
                                    updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                                    removeUpdateMyDataChildrenTempTables();
                                    preUpdateMyDataChildren();
                                }
                            }
                            else
                            {
                                hasAdds = true;
                            }
                        }
                        row++;
                    }
                }
                if (hasAdds)
                {
                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.addValue);
                    updateMyDataChildren(PMVisibleElement.parentUpdateType.addValue);
                }
                removeUpdateMyDataChildrenTempTables();
                preUpdateMyDataChildren();
                bool hasChanges = false;
                Dictionary<int, int> appendStart = new Dictionary<int, int>();
                foreach (int col in pasteDataGrid.Keys)
                {
                    List<string> values = pasteDataGrid[col];
                    int pasteIndex = 0;
                    int row = theStartingRow;
                    // In the second pass, the first missing box in a column records the paste
                    // index where appending starts, which also ends the loop for that column.
                    // Boxes filled in the first pass are written again with the same text.
                    for (; pasteIndex < values.Count && !appendStart.ContainsKey(col); pasteIndex++)
                    {
                        TextBox textBox = getChildAt(row, col, m_valuesGrid) as TextBox;
                        if (textBox != null)
                        {
                            if (values[pasteIndex].Length > 0)
                            {
                                string oldText = textBox.Text;
                                textBox.Text = values[pasteIndex];
                                PMVisibleElement.splitDuplicateCase theSplitCase;
                                if (checkSplitDuplicates(textBox, oldText, textBox.Text, PMVisibleElement.parentUpdateType.changeValue, out theSplitCase))
                                {
                                    if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdAddAndReorder)
                                    {
                                        updateMyDataChildren(PMVisibleElement.parentUpdateType.addValue);
                                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.addValue);
                                        removeUpdateMyDataChildrenTempTables();
                                        preUpdateMyDataChildren();
                                    }
                                    else if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdSubtractAndReorder)
                                    {
                                        updateMyDataChildren(PMVisibleElement.parentUpdateType.subtractReorder);
                                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.subtractReorder);
                                        removeUpdateMyDataChildrenTempTables();
                                        preUpdateMyDataChildren();
                                    }
                                    else if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                                    {
                                        updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                                        removeUpdateMyDataChildrenTempTables();
                                        preUpdateMyDataChildren();
                                    }
                                }
                                else
                                {
                                    hasChanges = true;
                                }
                            }
                        }
                        else
                        {
                            appendStart[col] = pasteIndex;
                        }
                        row++;
                    }
                }
                if (hasChanges)
                {
                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.changeValue);
                    updateMyDataChildren(PMVisibleElement.parentUpdateType.changeValue);
                }
                removeUpdateMyDataChildrenTempTables();
                bool hasAppends = false;
                if (appendStart.Count > 0)
                {
                    // dummyCount numbers the text given to appended rows whose pasted value is
                    // empty, across the whole paste, producing "dummy0", "dummy1" and so on.
                    int dummyCount = 0;
                    preUpdateMyDataChildren();
                    foreach (int col in pasteDataGrid.Keys)
                    {
                        if (appendStart.ContainsKey(col))
                        {
                            List<string> values = pasteDataGrid[col];
                            int startIndex = appendStart[col];
                            int l = startIndex;
                            // The new row goes right after the row bound to the box above (row -
                            // 1), copying its parent columns so it joins the same group.
                            int row = theStartingRow + startIndex;
                            for (; l < values.Count; l++)
                            {
                                System.Windows.Controls.TextBox aboveBox = getChildAt(row - 1, col, m_valuesGrid) as System.Windows.Controls.TextBox;
                                if (aboveBox != null && aboveBox.GetBindingExpression(TextBox.TextProperty) != null)
                                {
                                    PMRow aboveRow = (aboveBox.GetBindingExpression(TextBox.TextProperty).DataItem as PMColumn).placementParent as PMRow;
                                    int placementChildIndex = (aboveRow.placementParent as PMTable).GetPlacementChildIndex(aboveRow.id);
                                    PMRow newRow = PMRow.AddNewRow(sheet, aboveRow.placementParent as PMElementNode, placementChildIndex + 1);
                                    foreach (PMColumn srcCol in aboveRow.columns.Values)
                                    {
                                        if (!srcCol.name.Equals(valuesLookup.column))
                                        {
                                            PMColumn newCol = PMColumn.AddNewColumn(sheet, newRow);
                                            newCol.name = srcCol.name;
                                            newCol.theValue = srcCol.theValue;
                                        }
                                    }
                                    PMColumn valueCol = PMColumn.AddNewColumn(sheet, newRow);
                                    valueCol.name = valuesLookup.column;
                                    string placeholder = "";
                                    if (values[l].Length > 0)
                                    {
                                        valueCol.theValue = values[l];
                                    }
                                    else
                                    {
                                        string dummyPrefix = "dummy";
                                        int dummyIndex = dummyCount++;
                                        placeholder = dummyPrefix + dummyIndex.ToString();
                                        valueCol.theValue = placeholder;
                                    }
                                    System.Windows.Controls.TextBox theBox = addTextBoxRow(row, col, newRow);
                                    // Only a real pasted value gets a split check; rows given
                                    // dummy text count as plain appends. The fourth pass later
                                    // clears the boxes at those positions, since their pasted
                                    // value is empty.
                                    if (valueCol.theValue != null && !valueCol.theValue.Equals("") && !valueCol.theValue.Equals(placeholder))
                                    {
                                        PMVisibleElement.splitDuplicateCase theSplitCase;
                                        if (checkSplitDuplicates(theBox, "", valueCol.theValue, PMVisibleElement.parentUpdateType.addValue, out theSplitCase))
                                        {
                                            if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                                            {
                                                updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                                updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                                                removeUpdateMyDataChildrenTempTables();
                                                preUpdateMyDataChildren();
                                            }
                                        }
                                        else
                                        {
                                            hasAppends = true;
                                        }
                                    }
                                    else
                                    {
                                        hasAppends = true;
                                    }
                                }
                                row++;
                            }
                        }
                    }
                    if (hasAppends)
                    {
                        updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.addValue);
                        updateMyDataChildren(PMVisibleElement.parentUpdateType.addValue);
                    }
                    removeUpdateMyDataChildrenTempTables();
                }
                bool hasDeletes = false;
                preUpdateMyDataChildren();
                foreach (int col in pasteDataGrid.Keys)
                {
                    List<string> values = pasteDataGrid[col];
                    int pasteIndex = 0;
                    int row = theStartingRow;
                    for (; pasteIndex < values.Count; pasteIndex++)
                    {
                        System.Windows.Controls.TextBox textBox = getChildAt(row, col, m_valuesGrid) as System.Windows.Controls.TextBox;
                        // In the fourth pass, each empty pasted value clears the box at its
                        // position, whether the box existed before or was appended in the third
                        // pass.
                        if (textBox != null && values[pasteIndex].Length == 0)
                        {
                            string oldText = textBox.Text;
                            textBox.Text = values[pasteIndex];
                            PMVisibleElement.splitDuplicateCase theSplitCase;
                            if (checkSplitDuplicates(textBox, oldText, "", PMVisibleElement.parentUpdateType.deleteValue, out theSplitCase))
                            {
                                if (theSplitCase == PMVisibleElement.splitDuplicateCase.sdReorder)
                                {
                                    updateMyDataChildren(PMVisibleElement.parentUpdateType.reorder);
                                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.reorder);
                                    removeUpdateMyDataChildrenTempTables();
                                    preUpdateMyDataChildren();
                                }
                            }
                            else
                            {
                                hasDeletes = true;
                            }
                        }
                        row++;
                    }
                }
                if (hasDeletes)
                {
                    updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.deleteValue);
                    updateMyDataChildren(PMVisibleElement.parentUpdateType.deleteValue);
                }
                removeUpdateMyDataChildrenTempTables();
                // After all passes, each column gets back a trailing empty slot.
                ensureFinalBlankRows();
                e.Handled = true;
                // The paste is marked handled and its data replaced with empty text, so the
                // TextBox's own paste inserts nothing over the values already set.
                DataObject dataObject = new DataObject();
                dataObject.SetData(DataFormats.Text, "");
                e.DataObject = dataObject;
            }
            else
            {
                // Non-text data is refused.
                e.CancelCommand();
            }
        }
        /// <summary>
        /// Turns pasted cells into per-column lists, pairing grid column offsetCol with pasted
        /// column 0 and moving right; pasted columns beyond the grid are ignored. A trailing empty
        /// line, left by a final CRLF, is dropped. Only a column whose first box (row 1, else row
        /// 0) is bound gets values; the others get an empty list. Lines too short for a column add
        /// nothing to it, yet the target row still advances.
        /// </summary>
        private Dictionary<int, List<string>> iProcessRawPasteData(string[][] pastedGrid, int offsetRow, int offsetCol)
        {
            int lineCount = pastedGrid.Length;
            if (lineCount > 0)
            {
                string[] lastLine = pastedGrid[lineCount - 1];
                if (lastLine == null || lastLine.Length == 0 || (1 == lastLine.Length && lastLine[0].Length == 0))
                {
                    lineCount--;
                }
            }
            Dictionary<int, List<string>> columnValues = new Dictionary<int, List<string>>();
            int col = offsetCol;
            int pasteCol = 0;
            while (col < m_valuesGrid.ColumnDefinitions.Count)
            {
                columnValues[col] = new List<string>();
                System.Windows.Controls.TextBox firstBox = getChildAt(1, col, m_valuesGrid) as System.Windows.Controls.TextBox;
                if (firstBox == null)
                {
                    firstBox = (getChildAt(0, col, m_valuesGrid) as System.Windows.Controls.TextBox);
                }
                if (firstBox != null && firstBox.GetBindingExpression(TextBox.TextProperty) != null)
                {
                    PMColumn aCol = firstBox.GetBindingExpression(TextBox.TextProperty).DataItem as PMColumn;
                    PMRow boundRow = aCol.placementParent as PMRow;
                    PMTable theTable = boundRow.placementParent as PMTable;
                    List<PMColumn> parentCols = new List<PMColumn>();
                    foreach (PMColumn otherCol in boundRow.columns.Values)
                    {
                        if ((object)otherCol != aCol)
                        {
                            parentCols.Add(otherCol);
                        }
                    }
                    List<PMRow> matchingRows = theTable.findMatchingRows(parentCols);
                    // The set starts with the non-empty values already in the bound row's parent
                    // group. For each line, the target box's current text leaves the set first,
                    // since it will be overwritten. Empty pasted values are always accepted;
                    // non-empty ones are accepted only if not already present. Accepted values are
                    // appended without gaps, so a rejected duplicate moves later values up: with
                    // "x" in the group and empty target boxes, pasting "x", "y" yields ["y"].
                    Dictionary<string, int> presentValues = new Dictionary<string, int>();
                    foreach (PMRow groupRow in matchingRows)
                    {
                        PMColumn cell = groupRow.getCell(aCol.name);
                        if (cell != null && cell.theValue.Length > 0)
                        {
                            presentValues[cell.theValue] = 0;
                        }
                    }
                    int pasteRow = 0;
                    int row = offsetRow;
                    for (; pasteRow < lineCount; pasteRow++)
                    {
                        if (pasteCol < pastedGrid[pasteRow].Length)
                        {
                            System.Windows.Controls.TextBox targetBox = getChildAt(row, col, m_valuesGrid) as System.Windows.Controls.TextBox;
                            if (targetBox != null && targetBox.Text.Length > 0)
                            {
                                presentValues.Remove(targetBox.Text);
                            }
                            if (pastedGrid[pasteRow][pasteCol] != null && (pastedGrid[pasteRow][pasteCol].Length == 0 || !presentValues.ContainsKey(pastedGrid[pasteRow][pasteCol])))
                            {
                                if (pastedGrid[pasteRow][pasteCol].Length > 0)
                                {
                                    presentValues[pastedGrid[pasteRow][pasteCol]] = 0;
                                }
                                columnValues[col].Add(pastedGrid[pasteRow][pasteCol]);
                            }
                        }
                        row++;
                    }
                }
                col++;
                pasteCol++;
            }
            return columnValues;
        }
        /// <summary>
        /// Removes blank rows from the lookup table through removeBlankRows. It skips this when
        /// there is no lookup, no table id, or the table id is "DesignTable".
        /// </summary>
        public void cleanupEmptyRows()
        {
            if (valuesLookup != null && valuesLookup.table != null && valuesLookup.table != "DesignTable")
            {
                PMTable aTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                removeBlankRows(aTable, valuesLookup, CurrentDataParentList);
            }
        }
        /// <summary>
        /// Counts empty TextBoxes in a column from its last non-button row up to row 0; buttons and
        /// label borders are not counted.
        /// </summary>
        public int blankRows(int col)
        {
            int count = 0;
            for (int row = findLastRow(col); row >= 0; row--)
            {
                UIElement element = getChildAt(row, col, m_valuesGrid);
                if (element is System.Windows.Controls.TextBox && (element as System.Windows.Controls.TextBox).Text.Equals(""))
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Bottom-most row of a column holding anything other than a Button; 0 when the column is
        /// empty.
        /// </summary>
        public int findLastRow(int col)
        {
            for (int row = m_valuesGrid.RowDefinitions.Count - 1; row >= 0; row--)
            {
                UIElement element = getChildAt(row, col, m_valuesGrid);
                if (element != null && !(element is System.Windows.Controls.Button))
                {
                    return row;
                }
            }
            return 0;
        }
        /// <summary>
        /// Like findLastRow, except that Buttons count as content.
        /// </summary>
        public int findLastRowWithSplit(int col)
        {
            for (int row = m_valuesGrid.RowDefinitions.Count - 1; row >= 0; row--)
            {
                if (getChildAt(row, col, m_valuesGrid) != null)
                {
                    return row;
                }
            }
            return 0;
        }
        /// <summary>
        /// Gives newRow an empty value cell. It adds a row definition when the grid has no row
        /// below the column's last content, counting a Button directly under it. It then moves
        /// every child of this column at row or below down one and places the new box at row.
        /// Example: with boxes at rows 1 to 3, no Button and four row definitions, a fifth is
        /// added, boxes from row onward shift down one, and the new box takes row.
        /// </summary>
        public void addMiddleTextboxRow(int row, int col, PMRow newRow)
        {
            PMTable lookupTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            PMColumn valueCol = PMColumn.AddNewColumn(sheet, newRow);
            valueCol.name = valuesLookup.column;
            valueCol.theValue = "";
            int splitButtonRows = 0;
            System.Windows.UIElement afterLast = getChildAt(findLastRow(col) + 1, col, m_valuesGrid);
            if (afterLast != null && afterLast is System.Windows.Controls.Button)
            {
                splitButtonRows = 1;
            }
            if (m_valuesGrid.RowDefinitions.Count <= findLastRow(col) + 1 + splitButtonRows)
            {
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.MaxHeight = 30.0;
                m_valuesGrid.RowDefinitions.Add(rowDefinition);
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
        /// <summary>
        /// Adds a trailing box whose value is empty.
        /// </summary>
        public void addTrailingTextboxRow(int col, PMRow newRow)
        {
            addTrailingTextboxRow(col, newRow, "");
        }
        /// <summary>
        /// Gives newRow a value cell holding value and places its box one row below the column's
        /// last TextBox, ignoring other controls. In a column with no TextBox, the box goes to row
        /// 1, leaving row 0 for labels.
        /// </summary>
        public void addTrailingTextboxRow(int col, PMRow newRow, string value)
        {
            PMTable lookupTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
            PMColumn valueCol = PMColumn.AddNewColumn(sheet, newRow);
            valueCol.name = valuesLookup.column;
            valueCol.theValue = value;
            int lastBoxRow = 0;
            for (int row = m_valuesGrid.RowDefinitions.Count - 1; row >= 0; row--)
            {
                if (getChildAt(row, col, m_valuesGrid) is System.Windows.Controls.TextBox)
                {
                    lastBoxRow = row;
                    break;
                }
            }
            addTextBoxRow(lastBoxRow + 1, col, newRow);
        }
        /// <summary>
        /// Wraps the four-argument form. Any exception is shown through PMDebug.messageBox, and
        /// null is returned instead of a box.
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
        /// Takes a TextBox from PMComboBoxCellManager's pool, which iBuildDataGrid and onDeselected
        /// reset, and places it at row and col. Text is bound two-way to the row's value cell with
        /// PropertyChanged updates, so each keystroke writes to the table. Both focus handlers are
        /// attached, highlightCell before textboxGotFocus. At most one row definition is added, so
        /// row must not exceed the current row count.
        /// </summary>
        public System.Windows.Controls.TextBox addTextBoxRow(int row, int col, PMRow bindingRow, bool bCheckSplit)
        {
            int rowOffset = 0;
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
            if (m_valuesGrid.RowDefinitions.Count <= row + rowOffset)
            {
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.MaxHeight = 30.0;
                m_valuesGrid.RowDefinitions.Add(rowDefinition);
            }
            m_valuesGrid.Children.Add(textBox);
            return textBox;
        }
        /// <summary>
        /// Handles a split button. findLabelFromButton gives the label and the parent index, which
        /// defaults to the last parent when it reports -1. The label's border gives the grid
        /// column, m_labelRows gives a row of the label's group, and the row bound to that column's
        /// last box is the insertion anchor for splitColumns. Nothing happens without a label, a
        /// border or a label row.
        /// </summary>
        public override void splitRange(object sender, RoutedEventArgs re)
        {
            int minOnly = -1;
            System.Windows.Controls.ContentControl labelControl = findLabelFromButton(sender, out minOnly);
            if (minOnly == -1)
            {
                minOnly = CurrentDataParentList.Count - 1;
            }
            System.Windows.Controls.Border border = null;
            if (labelControl != null)
            {
                border = findBorderFromLabel(labelControl);
            }
            if (border != null)
            {
                int row = Grid.GetRow(border);
                int column = Grid.GetColumn(border);
                PMTable sPTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                PMRow labelRow = null;
                labelRow = (m_labelRows[labelControl] as PMRow);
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
                if (labelRow != null)
                {
                    splitColumns(sPTable, labelRow, lastRow, minOnly);
                }
            }
        }
        /// <summary>
        /// Splits one parent's range for a group of rows. The parent's _min, _max and _inc cells
        /// are read from splitRow; when all parse and max minus min is at most the increment,
        /// nothing is split. Example: min 0, max 10 and increment 1 give median 5, so existing
        /// group rows get max 5 and their copies get min 5, max 10. If any value fails to parse,
        /// median stays empty and the split still runs with it.
        /// </summary>
        public bool splitColumns(PMTable splitTable, PMRow splitRow, PMRow lastRow, int parentIndex)
        {
            splitTable.sortTable(this);
            PMElementNode theParent = CurrentDataParentList[parentIndex] as PMElementNode;
            string min = splitRow.getCellValue(theParent.id + "_min");
            string max = splitRow.getCellValue(theParent.id + "_max");
            string incVal = splitRow.getCellValue(theParent.id + "_inc");
            string median = "";
            decimal minNum;
            minNum = Decimal.Zero;
            decimal maxNum;
            maxNum = Decimal.Zero;
            decimal incNum;
            incNum = Decimal.One;
            if (Decimal.TryParse(min, out minNum) && Decimal.TryParse(max, out maxNum) && Decimal.TryParse(incVal, out incNum))
            {
                if (maxNum - minNum <= incNum)
                {
                    return false;
                }
                decimal halfRange;
                halfRange = (maxNum - minNum) / 2;
                decimal medianNum;
                medianNum = minNum + halfRange;
                median = medianNum.ToString();
            }
            // The group is every row matching splitRow on all columns this combo does not own,
            // meaning columns whose names do not start with its id and an underscore.
            List<PMColumn> parentCols = new List<PMColumn>();
            foreach (PMColumn otherCol in splitRow.columns.Values)
            {
                if (!otherCol.name.StartsWith(id + "_"))
                {
                    parentCols.Add(otherCol);
                }
            }
            List<PMRow> groupRows = splitTable.findMatchingRows(parentCols);
            string origMinName = theParent.id + "_origMin";
            string origMaxName = theParent.id + "_origMax";
            string minName = theParent.id + "_min";
            string maxName = theParent.id + "_max";
            foreach (PMRow groupRow in groupRows)
            {
                // Original bounds are recorded once per row, before copying, so the copies carry
                // them too.
                if (groupRow.getCell(origMinName) == null && groupRow.getCell(minName) != null)
                {
                    PMColumn origMinCol = PMColumn.AddNewColumn(sheet, groupRow);
                    origMinCol.name = origMinName;
                    origMinCol.theValue = groupRow.getCellValue(minName);
                }
                if (groupRow.getCell(origMaxName) == null && groupRow.getCell(maxName) != null)
                {
                    PMColumn origMaxCol = PMColumn.AddNewColumn(sheet, groupRow);
                    origMaxCol.name = origMaxName;
                    origMaxCol.theValue = groupRow.getCellValue(maxName);
                }
                groupRow.getCell(maxName).theValue = median;
            }
            int anchorIndex = 0;
            PMRow firstRow = groupRows[0];
            if (lastRow != null)
            {
                anchorIndex = splitTable.getRowIndex(lastRow);
            }
            else
            {
                anchorIndex = splitTable.getRowIndex(firstRow);
            }
            if (anchorIndex == -1)
            {
                anchorIndex = 0;
            }
            // Copies are inserted at the same index in reverse order, so each insertion pushes the
            // earlier ones down and they end up in group order: g0, g1 become g0', g1' after the
            // anchor.
            for (int i = groupRows.Count - 1; i >= 0; i--)
            {
                PMRow srcRow = groupRows[i];
                PMRow newRow = PMRow.AddNewRow(sheet, splitTable, anchorIndex + 1);
                foreach (PMColumn srcCol in srcRow.columns.Values)
                {
                    PMColumn newCol = PMColumn.AddNewColumn(sheet, newRow);
                    newCol.name = srcCol.name;
                    if (newCol.name == minName)
                    {
                        newCol.theValue = median;
                    }
                    else if (newCol.name == maxName)
                    {
                        newCol.theValue = max;
                    }
                    else
                    {
                        newCol.theValue = srcCol.theValue;
                    }
                }
            }
            // Notifying valuesGrid makes bound views re-read the getter, which rebuilds the grid.
            Notify("valuesGrid");
            return true;
        }
        /// <summary>
        /// Reading the getter rebuilds the grid through buildDataGrid, unless the design table is
        /// in multiple-case mode or destination is a valid design-table state variable. A grid that
        /// was never built is still created with its style, so callers do not get null.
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
        /// <summary>
        /// In a range layout, the min cell sits one column left of the given cell and the max cell
        /// one column right.
        /// </summary>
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
        /// Empties the grid and resets the text box pool, so the next selection rebuilds everything
        /// from the lookup table.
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
        /// Builds a new context menu on each right-button press, before it opens, with Delete and
        /// Insert Above wired to deleteRow and insertRowAbove. For an empty box, Insert Above is
        /// disabled. Delete is disabled too when that box is at or below the column's last row, the
        /// same guard deleteRow applies.
        /// </summary>
        private void onPreviewRMBTextBox(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
            int column = Grid.GetColumn(textBox);
            int row = Grid.GetRow(textBox);
            System.Windows.Controls.MenuItem deleteItem = new System.Windows.Controls.MenuItem();
            deleteItem.Header = propertyManagerWPFAppData.Instance.AppUI.FindStringResource.Invoke("rightClickDelete").ToString();
            deleteItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(deleteRow));
            System.Windows.Controls.MenuItem insertItem = new System.Windows.Controls.MenuItem();
            insertItem.Header = propertyManagerWPFAppData.Instance.AppUI.FindStringResource.Invoke("rightClickInsertAbove").ToString();
            insertItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(insertRowAbove));
            if (textBox.Text.Length == 0)
            {
                insertItem.IsEnabled = false;
                if (row >= findLastRow(column))
                {
                    deleteItem.IsEnabled = false;
                }
            }
            System.Windows.Controls.ContextMenu contextMenu = new System.Windows.Controls.ContextMenu();
            contextMenu.Items.Add(deleteItem);
            contextMenu.Items.Add(insertItem);
            textBox.ContextMenu = contextMenu;
        }
    }
}
