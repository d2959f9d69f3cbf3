/*
 * A numeric element whose value is a range, given as a minimum, a maximum and an increment,
 * instead of a single number, and which is written out as a 3DCC rule definition. The min, max and
 * inc getters prefer the first value of the `<id>_min`, `<id>_max` and `<id>_inc` lookup columns,
 * which generateLookupTable creates. iBuildDataGrid builds a WPF grid from the lookup table. The
 * grid has one label cell per distinct data-parent combination and three two-way bound text boxes
 * per table row, which addRangeRow creates. Row splitting runs from iSplitRow through a modal
 * PMMessageBox back into splitAt, and the two share m_splitParentIndex. LocalPopulate3DCC emits
 * the rule_def XML, using an SwxRange expression when there are no data parents.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Each bound getter may overwrite its stored field with a lookup value when it is read, so the
    /// m_min, m_max and m_inc fields only act as a fallback when the lookup lacks the column or
    /// returns nothing.
    /// </summary>
    public class PMNumeric3DCC : PMNumeric
    {

        #region "GetValue 3DCC Type Stuff"
        /// <summary>
        /// After the base notifications, rangeText is refreshed. A non-empty CurrentValue that
        /// IsInRange rejects is then cleared to "". A null or empty value is never tested. The
        /// extra Notify lets bound controls see the cleared value.
        /// </summary>
        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("rangeText");
            if (CurrentValue != null && !CurrentValue.Equals("") && !IsInRange(CurrentValue))
            {
                CurrentValue = "";
                Notify("CurrentValue");
            }
        }
        /// <summary>
        /// Always true for this type, which marks it as a 3DCC element to callers that check the
        /// flag.
        /// </summary>
        public override bool is3DCCElement
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Reads through the min, max and inc getters, so lookup-driven bounds appear in the text.
        /// For example, min "0", max "10" and inc "2" give "0-10 (" + the localized increments text
        /// + " 2)". Each setter below raises rangeText so bound displays refresh.
        /// </summary>
        public string rangeText
        {
            get
            {
                return min + "-" + max + " (" + propertyManagerWPFAppData.Instance.AppUI.FindStringResource.Invoke("byIncrementsOfText") + " " + inc + ")";
            }
        }

        /// <summary>
        /// The setter stores through the base and then raises rangeText. The getter evaluates the
        /// `&lt;id&gt;_min` lookup column when it exists, and its first value replaces m_min on
        /// every read. An empty result keeps whatever m_min held before.
        /// </summary>
        public override string min
        {
            set
            {
                base.min = value;
                Notify("rangeText");
            }
            get
            {
                if (valuesLookup != null && valuesLookup.HasColumn(id + "_min"))
                {
                    List<string> minList = valuesLookup.evaluate(id + "_min");
                    if (minList.Count > 0)
                        m_min = minList[0];
                }
                return m_min;
            }
        }
        /// <summary>
        /// Same pattern as min, using the `&lt;id&gt;_max` column and the m_max field.
        /// </summary>
        public override string max
        {
            set
            {
                base.max = value;
                Notify("rangeText");
            }
            get
            {
                if (valuesLookup != null && valuesLookup.HasColumn(id + "_max"))
                {
                    List<string> maxList = valuesLookup.evaluate(id + "_max");
                    if (maxList.Count > 0)
                        m_max = maxList[0];
                }
                return m_max;
            }
        }
        /// <summary>
        /// Same pattern as min, using the `&lt;id&gt;_inc` column and the m_inc field.
        /// </summary>
        public override string inc
        {
            set
            {
                base.inc = value;
                Notify("rangeText");
            }
            get
            {
                if (valuesLookup != null && valuesLookup.HasColumn(id + "_inc"))
                {
                    List<string> incList = valuesLookup.evaluate(id + "_inc");
                    if (incList.Count > 0)
                        m_inc = incList[0];
                }
                return m_inc;
            }
        }
        /// <summary>
        /// The name is kept in i3DCCElementName, which is the value LocalPopulate3DCC writes as
        /// display_name.
        /// </summary>
        public override string name
        {
            get { return i3DCCElementName; }
            set { i3DCCElementName = value; }
        }
        #endregion
        /// <summary>
        /// Loading from XML takes the name from the "name" attribute. If the attribute is absent,
        /// XmlElement.GetAttribute yields an empty string. The three template names select the
        /// control, preview and properties templates for this type.
        /// </summary>
        public PMNumeric3DCC(XmlElement element, PMSheet inputSheet) : base(element, inputSheet)
        {
            name = element.GetAttribute("name");

            ControlTemplateName = "Numeric3DCCControlTemplate";
            ControlPreviewTemplateName = "Numeric3DCCControlPreviewTemplate";
            PropertiesTemplateName = "Numeric3DCCPropertiesTemplate";
        }
        /// <summary>
        /// New elements get the name "Number&lt;n&gt;". Only siblings under parentNode whose
        /// runtime type is exactly this type are counted, so subclasses are not included. Counting
        /// then continues upward until nameExists reports a free name. For example, two existing
        /// siblings give index 2, the first try is "Number3", and "Number4" follows if "Number3" is
        /// taken.
        /// </summary>
        protected PMNumeric3DCC(PMSheet inputSheet, PMElementNode parentNode) : base(inputSheet, parentNode)
        {
            int index = 0;
            foreach(PMElementNode node in parentNode.placementChildList.Values)
            {
                if (node.GetType().Equals(GetType()))
                    index += 1;
            }

            string iIndex = "";
            do
            {
                index += 1;
                iIndex = "Number" + index.ToString();
            }
            while (nameExists(iIndex));
            name = iIndex;

            ControlTemplateName = "Numeric3DCCControlTemplate";
            ControlPreviewTemplateName = "Numeric3DCCControlPreviewTemplate";
            PropertiesTemplateName = "Numeric3DCCPropertiesTemplate";
        }
        /// <summary>
        /// Convenience overload that passes -1 as the placement index to the full overload.
        /// </summary>
        public new static PMNumeric3DCC AddNewNumeric3DCC(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewNumeric3DCC(inputSheet, parentNode, -1);
        }
        /// <summary>
        /// Hides the base factory with `new`. It constructs the element first, which picks a unique
        /// name, and then registers it with the sheet and parent through AddNewElementNode at
        /// placementIndex.
        /// </summary>
        public static new PMNumeric3DCC AddNewNumeric3DCC(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMNumeric3DCC iPMNumeric3DCC = new PMNumeric3DCC(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(iPMNumeric3DCC, inputSheet, parentNode, placementIndex);
            return iPMNumeric3DCC;
        }
        /// <summary>
        /// Callback shape that PMMessageBox invokes with the typed end of the first range and start
        /// of the second, plus the row's old bounds.
        /// </summary>
        public delegate void splitDelegate(PMTable splitTable, PMRow splitRow, string startMax, string endMin, string oldMin, string oldMax);
        /// <summary>
        /// The data-parent index being split. iSplitRow stores it and splitAt reads it, because the
        /// delegate signature carries no index, so splitAt depends on iSplitRow having run first.
        /// </summary>
        private int m_splitParentIndex;
        /// <summary>
        /// A 3DCC numeric asks where its data parent's range is split: PMMessageBox shows the row's
        /// min and max and hands the typed end of the first part and start of the second to splitAt.
        /// </summary>
        protected override void iSplitRow(PMTable splitTable, PMRow splitRow, int parentIndex)
        {
            // The index must be stored before the dialog opens, because the dialog calls splitAt
            // through the delegate while ShowDialog is blocking.
            m_splitParentIndex = parentIndex;
            // The parent's id selects that parent's `_min` and `_max` cells in the row, whose
            // current values the dialog shows.
            string parentId = (CurrentDataParentList[parentIndex] as PMElementNode).id;
            PMMessageBox splitBox = new PMMessageBox(new splitDelegate(splitAt), splitTable, splitRow,
                splitRow.getCellValue(parentId + "_min"), splitRow.getCellValue(parentId + "_max"));
            splitBox.ShowDialog();
        }
        /// <summary>
        /// Splits the row as splitColumns does, then gives the two new rows the typed bounds.
        /// </summary>
        public void splitAt(PMTable splitTable, PMRow splitRow, string startMax, string endMin, string oldMin, string oldMax)
        {
            // The parent id is looked up again from the stored index, so it names the same columns
            // that iSplitRow showed.
            string parentId = (CurrentDataParentList[m_splitParentIndex] as PMElementNode).id;
            // The row position is captured before splitColumns changes the table. Math.Max clamps
            // a negative index to 0.
            int rowIndex = System.Math.Max(0, splitTable.getRowIndex(splitRow));
            // Only a successful split writes the new bounds. The code takes the first part to be
            // at rowIndex and the second at rowIndex + 1. For example, splitting 0 to 10 with
            // startMax "5" and endMin "6" gives rows 0 to 5 and 6 to 10.
            if (splitColumns(splitTable, splitRow, m_splitParentIndex))
            {
                (splitTable.rows[rowIndex] as PMRow).getCell(parentId + "_max").theValue = startMax;
                (splitTable.rows[rowIndex + 1] as PMRow).getCell(parentId + "_min").theValue = endMin;
                // Raising valuesGrid lets the view pick up the changed rows.
                Notify("valuesGrid");
            }
        }
        #region Current Data
        /// <summary>
        /// Lists the elements that come before this one, in page order, as candidate parents. The
        /// first entry is always an empty option. The scan stops at this element, so later
        /// elements are never offered. Labels are excluded. Other numeric 3DCC elements are
        /// offered only when isData is true.
        /// </summary>
        private List<ParentListOptions> getPossibleParents(bool isData)
        {
            // Built fresh on every call, so the list reflects the current page order.
            List<ParentListOptions> listOptions = new List<ParentListOptions>();

            // A default-constructed option serves as the leading "none" entry.
            ParentListOptions noOption = new ParentListOptions();
            listOptions.Add(noOption);

            foreach (PMElementNode iNode in sheet.placementChildList.Values)
            {
                // Only children of the three page types are searched. Other top-level children of
                // the sheet are skipped.
                if (iNode is PMPage || iNode is PMPage3DCC || iNode is PMPreviewPage)
                {
                    foreach (PMElementNode jElement in iNode.placementChildList.Values)
                    {
                        // Reaching this element ends the whole scan; later pages are not scanned.
                        if (jElement == this)
                            return listOptions;
                        // Controls that are not PMVisibleElement, labels, and (when isData is
                        // false) other numeric 3DCC elements are not offered.
                        if (jElement is PMVisibleElement && (isData || !(jElement is PMNumeric3DCC)) && !(jElement is PMLabel))
                        {
                            ParentListOptions option = new ParentListOptions();
                            option.id = jElement.id;
                            option.name = (jElement as PMVisibleElement).name;
                            listOptions.Add(option);
                        }
                    }
                }
            }
            return listOptions;
        }

        /// <summary>
        /// Visibility parents pass false, so other numeric 3DCC elements cannot control this
        /// element's visibility.
        /// </summary>
        public override List<ParentListOptions> CurrentVisibilityParents
        {
            get
            {
                return getPossibleParents(false);
            }
        }

        /// <summary>
        /// Adds two filters on lookupTable to rulesSetNode. The first pairs the ancestor's `_min`
        /// column with operator "GTE", and the second pairs its `_max` column with "LTE". Each
        /// filter has a GetValue child whose controlId is the ancestor. The parentFilter flag is
        /// stored on both filters as the string "true" or "false".
        /// </summary>
        public override void addChildFilter(PMRulesSet rulesSetNode, string lookupTable, string ancestorId, bool parentFilter)
        {
            PMFilter filter1 = PMFilter.AddNewFilter(rulesSetNode.sheet, rulesSetNode);
            filter1.table = lookupTable;
            string column1 = ancestorId + "_min";
            filter1.column = column1;
            filter1.theOperator = "GTE";
            PMGetValue getValue1 = PMGetValue.AddNewGetValue(rulesSetNode.sheet, filter1);
            getValue1.controlId = ancestorId;

            PMFilter filter2 = PMFilter.AddNewFilter(rulesSetNode.sheet, rulesSetNode);
            filter2.table = lookupTable;
            string column2 = ancestorId + "_max";
            filter2.column = column2;
            filter2.theOperator = "LTE";
            PMGetValue getValue2 = PMGetValue.AddNewGetValue(rulesSetNode.sheet, filter2);
            getValue2.controlId = ancestorId;

            if (parentFilter == true)
            {
                filter1.parentFilter = "true";
                filter2.parentFilter = "true";
            }
            else
            {
                filter1.parentFilter = "false";
                filter2.parentFilter = "false";
            }
        }

        /// <summary>
        /// The base creates valuesLookup. Three column lookups are then added and named
        /// `&lt;id&gt;_min`, `&lt;id&gt;_max` and `&lt;id&gt;_inc`, which are the names the
        /// getters, getLabelValue and addRangeRow use. If valuesLookup is still null, no columns
        /// are added.
        /// </summary>
        public override void generateLookupTable()
        {
            base.generateLookupTable();
            if (valuesLookup != null)
            {
                PMColumnLookup minLookup = PMColumnLookup.AddNewColumnLookup(sheet, valuesLookup);
                minLookup.name = id + "_min";
                minLookup.map = "min";

                PMColumnLookup maxLookup = PMColumnLookup.AddNewColumnLookup(sheet, valuesLookup);
                maxLookup.name = id + "_max";
                maxLookup.map = "max";

                PMColumnLookup incrementLookup = PMColumnLookup.AddNewColumnLookup(sheet, valuesLookup);
                incrementLookup.name = id + "_inc";
                incrementLookup.map = "inc";
            }
        }

        /// <summary>
        /// Used as this element's label part when it is another element's data parent. For min "2"
        /// and max "8" it returns "2&lt;=x&lt;=8, ". iBuildDataGrid trims the trailing ", " when
        /// this is the last parent.
        /// </summary>
        public override string getLabelValue(PMRow childRow)
        {
            PMColumn minCell = childRow.getCell(id + "_min");
            PMColumn maxCell = childRow.getCell(id + "_max");

            return minCell.theValue + "<=x<=" + maxCell.theValue + ", ";
        }
        /// <summary>
        /// Rebuilds the grid from scratch each time, so the three label maps are cleared to drop
        /// entries for controls from the old grid. A missing lookup is generated first because the
        /// table is found through valuesLookup.table.
        /// </summary>
        protected override bool iBuildDataGrid()
        {
            m_valuesGrid = new Grid();
            m_valuesGrid.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("ValuesGridStyle") as Style;
            m_labelParents.Clear();
            m_labelRows.Clear();
            m_labelBorders.Clear();
            int startColumn = 0;
            if (valuesLookup == null)
            {
                generateLookupTable();
            }
            PMTable valuesTable = sheet.GetIdElement(valuesLookup.table) as PMTable;

            // With an empty table and no data parents, one row is added so there is always a range
            // row to edit.
            if (valuesTable.rows.Count == 0 && CurrentDataParentList.Count <= 0)
            {
                addTableRow(valuesTable);
            }
            // With data parents, column 0 gets one label cell per row whose combined parent label
            // is non-empty and not already shown. rowCount still advances for skipped rows, so
            // each label stays on the same grid row that addRangeRow later uses for that table row
            // (iRow + 1).
            if (CurrentDataParentList.Count > 0)
            {
                int rowCount = 1;
                // Check each row
                //        Match all the non-data parents with the parent cell values and columns
                //        Also, check if there was already a row (from the the filtered table) matching.
                List<string> labelsList = new List<string>();
                List<List<PMVisibleElement.labelStruct>> bindingList = new List<List<PMVisibleElement.labelStruct>>();
                foreach (PMRow pmRow in valuesTable.rows.Values)
                {
                    List<PMVisibleElement.labelStruct> binding = new List<PMVisibleElement.labelStruct>();
                    OrderedDictionary labels = new OrderedDictionary();
                    StackPanel labelPanel = new StackPanel();
                    Border border = createBorderForGrid(labelPanel);
                    labelPanel.Orientation = Orientation.Horizontal;
                    string valueString = "";
                    string originMin = "";
                    string originMax = "";
                    for (int i=0; i< CurrentDataParentList.Count; i++)
                    {
                        PMVisibleElement currentParentElement = CurrentDataParentList[i] as PMVisibleElement;
                        string parentString = currentParentElement.getLabelValue(pmRow);
                        // The last parent's text loses its final two characters, the ", "
                        // separator. For example, "2<=x<=8, " becomes "2<=x<=8", so the joined
                        // valueString has no trailing comma.
                        if (i == CurrentDataParentList.Count -1)
                        {
                            parentString = parentString.Substring(0, parentString.Length - 2);
                        }
                        valueString += parentString;


                        FrameworkElement labelElement = null;
                        // Numeric parents get a numeric label whose content is filled by
                        // setLabelBindings once it loads. Other parents get a label built from the
                        // parent's text.
                        if (currentParentElement is PMNumeric)
                        {
                            labelElement = (currentParentElement as PMNumeric).getNumericLabel() 
                                                                            as FrameworkElement;
                        }
                        else
                        {
                            labelElement = currentParentElement.getLabel(parentString) as FrameworkElement;
                        }
                        
                        // The origin bounds are read per parent and recorded in that parent's
                        // labelStruct, which hasLabel uses when comparing rows.
                        originMin = currentParentElement.getOriginMin(pmRow);
                        originMax = currentParentElement.getOriginMax(pmRow);

                        // Keyed by parent element, so the second loop below can fetch each
                        // parent's label in parent order.
                        labels.Add(currentParentElement, labelElement);

                        PMVisibleElement.labelStruct aStruct = new PMVisibleElement.labelStruct();
                        aStruct.labelString = parentString;
                        aStruct.origMinString = originMin;
                        aStruct.origMaxString = originMax;
                        binding.Add(aStruct);
                    }
                    // hasLabel compares this row's labelStruct list with those already accepted,
                    // so rows that repeat a parent combination share the earlier label cell.
                    if (!hasLabel(bindingList, binding) && !valueString.Equals(""))
                    {
                        bindingList.Add(binding);
                        labelsList.Add(valueString);
                        for (int i = 0; i < CurrentDataParentList.Count; i++)
                        {
                            PMVisibleElement currentParentElement = CurrentDataParentList[i] as PMVisibleElement;
                            FrameworkElement labelElement = labels[currentParentElement] as FrameworkElement;

                            // These three maps tie each label control to its row, its parent and
                            // its border, which later handlers look up by label.
                            m_labelRows.Add(labelElement, pmRow);
                            m_labelParents.Add(labelElement, currentParentElement);
                            m_labelBorders.Add(labelElement, border);
                            labelPanel.Children.Add(labelElement);
                        }
                        ColumnDefinition labelColumn = new ColumnDefinition();
                        m_valuesGrid.ColumnDefinitions.Add(labelColumn);

                        Grid.SetColumn(border, 0);
                        Grid.SetRow(border, rowCount);
                        m_valuesGrid.Children.Add(border);
                        for (int i = 0; i < CurrentDataParentList.Count; i++)
                        {
                            PMVisibleElement currentParentElement = CurrentDataParentList[i] as PMVisibleElement;
                            // Only numeric parents' labels get the Loaded handler, matching the
                            // getNumericLabel branch above.
                            if (currentParentElement is PMNumeric)
                            {
                                (labels[currentParentElement] as FrameworkElement).AddHandler(FrameworkElement.LoadedEvent,
                                                                        new RoutedEventHandler(setLabelBindings));
                            }
                        }
                    }
                    rowCount++;

                }
                // A final column is added after the label columns, and startColumn becomes 1, so
                // the min, max and inc columns start to the right of label column 0.
                ColumnDefinition emptyColumn = new ColumnDefinition();
                m_valuesGrid.ColumnDefinitions.Add(emptyColumn);
                startColumn = 1;
            }
            // An empty cell fills header row 0 above the label column.
            TextBlock blankMetaData = new TextBlock();
            blankMetaData.Text = "";
            Grid.SetRow(blankMetaData, 0);
            Grid.SetColumn(blankMetaData, 0);
            m_valuesGrid.Children.Add(blankMetaData);
            // Row 0 holds the headers, so table row iRow goes to grid row iRow + 1.
            for (int iRow = 0; iRow < valuesTable.rows.Count; iRow++)
            {
                addRangeRow(iRow + 1, startColumn, valuesTable.rows[iRow] as PMRow, id);
            }

            // addRangeRow adds one RowDefinition per table row. This one brings the total to rows
            // + 1, which covers header row 0.
            RowDefinition emptyRow = new RowDefinition();
            m_valuesGrid.RowDefinitions.Add(emptyRow);

            ColumnDefinition minColumn = new ColumnDefinition();
            ColumnDefinition maxColumn = new ColumnDefinition();
            ColumnDefinition incColumn = new ColumnDefinition();

            m_valuesGrid.ColumnDefinitions.Add(minColumn);
            m_valuesGrid.ColumnDefinitions.Add(maxColumn);
            m_valuesGrid.ColumnDefinitions.Add(incColumn);

            TextBox minDisplay = new TextBox();
            TextBox maxDisplay = new TextBox();
            TextBox incDisplay = new TextBox();

            minDisplay.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("ColHeader_TextBoxStyle") as Style;
            maxDisplay.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("ColHeader_TextBoxStyle") as Style;
            incDisplay.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("ColHeader_TextBoxStyle") as Style;

            // The header texts are localized strings placed at row 0 in the three columns that
            // start at startColumn.
            minDisplay.Text = propertyManagerWPFAppData.Instance.AppUI.FindStringResource.Invoke("MinimumLabel");
            maxDisplay.Text = propertyManagerWPFAppData.Instance.AppUI.FindStringResource.Invoke("MaximumLabel");
            incDisplay.Text = propertyManagerWPFAppData.Instance.AppUI.FindStringResource.Invoke("IncrementLabel");

            Grid.SetRow(minDisplay, 0);
            Grid.SetColumn(minDisplay, startColumn);
            Grid.SetRow(maxDisplay, 0);
            Grid.SetColumn(maxDisplay, startColumn+1);
            Grid.SetRow(incDisplay, 0);
            Grid.SetColumn(incDisplay, startColumn+2);

            m_valuesGrid.Children.Add(minDisplay);
            m_valuesGrid.Children.Add(maxDisplay);
            m_valuesGrid.Children.Add(incDisplay);

            return true;
        }

        /// <summary>
        /// Creates one grid row of three TextBoxes bound two-way to the `&lt;bindingId&gt;_min`,
        /// `_max` and `_inc` cells of bindingRow. With UpdateSourceTrigger.PropertyChanged, each
        /// keystroke writes to the cell rather than waiting for focus loss. Each box runs its
        /// updateRange handler on LostFocus, its preUpdateRange handler and highlightCell on
        /// GotFocus, FormatPastingInput on paste, and its own PreviewDrop and Drop handlers.
        /// </summary>
        public virtual void addRangeRow(int row, int startCol, PMRow bindingRow, string bindingId)
        {
            Binding minBinding = new Binding("theValue");
            minBinding.Mode = BindingMode.TwoWay;
            minBinding.Source = bindingRow.getCell(bindingId + "_min");
            minBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            TextBox minValue = new TextBox();
            // Each box gets the window's resources so that resource lookups from the box resolve
            // against them.
            minValue.Resources = sheet.m_pmWindow.Resources;
            minValue.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("PlainCellStretched_TextBoxStyle") as Style;
            Grid.SetRow(minValue, row);
            Grid.SetColumn(minValue, startCol);
            minValue.SetBinding(System.Windows.Controls.TextBox.TextProperty, minBinding);
            minValue.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeMin));
            minValue.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(preUpdateRangeMin));
            minValue.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(highlightCell));
            DataObject.AddPastingHandler(minValue, new DataObjectPastingEventHandler(FormatPastingInput));
            minValue.PreviewDrop += new DragEventHandler(minTextBox_PreviewDrop);
            minValue.Drop += new DragEventHandler(minTextBox_Drop);

            Binding maxBinding = new Binding("theValue");
            maxBinding.Mode = BindingMode.TwoWay;
            maxBinding.Source = bindingRow.getCell(bindingId + "_max");
            maxBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            TextBox maxValue = new TextBox();
            maxValue.Resources = sheet.m_pmWindow.Resources;
            maxValue.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("PlainCellStretched_TextBoxStyle") as Style;
            Grid.SetRow(maxValue, row);
            Grid.SetColumn(maxValue, startCol + 1);
            maxValue.SetBinding(System.Windows.Controls.TextBox.TextProperty, maxBinding);
            maxValue.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeMax));
            maxValue.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(preUpdateRangeMax));
            maxValue.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(highlightCell));
            DataObject.AddPastingHandler(maxValue, new DataObjectPastingEventHandler(FormatPastingInput));
            maxValue.PreviewDrop += new DragEventHandler(maxTextBox_PreviewDrop);
            maxValue.Drop += new DragEventHandler(maxTextBox_Drop);

            Binding incBinding = new Binding("theValue");
            incBinding.Mode = BindingMode.TwoWay;
            incBinding.Source = bindingRow.getCell(bindingId + "_inc");
            incBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            TextBox incValue = new TextBox();
            incValue.Resources = sheet.m_pmWindow.Resources;
            incValue.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource.Invoke("PlainCellStretched_TextBoxStyle") as Style;
            Grid.SetRow(incValue, row);
            Grid.SetColumn(incValue, startCol + 2);
            incValue.SetBinding(System.Windows.Controls.TextBox.TextProperty, incBinding);
            incValue.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(updateRangeInc));
            incValue.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(preUpdateRangeInc));
            incValue.AddHandler(TextBox.GotFocusEvent, new RoutedEventHandler(highlightCell));
            DataObject.AddPastingHandler(incValue, new DataObjectPastingEventHandler(FormatPastingInput));
            incValue.PreviewDrop += new DragEventHandler(incTextBox_PreviewDrop);
            incValue.Drop += new DragEventHandler(incTextBox_Drop);

            // One RowDefinition is added per range row, and the grid's last line of this pattern
            // is the extra definition in iBuildDataGrid.
            RowDefinition aRow = new RowDefinition();
            m_valuesGrid.RowDefinitions.Add(aRow);

            m_valuesGrid.Children.Add(minValue);
            m_valuesGrid.Children.Add(maxValue);
            m_valuesGrid.Children.Add(incValue);
        }
        #endregion
        #region 3DCC Stuff
        /// <summary>
        /// Appends a rule_def to parentElement with the id3DCC id, a display_name from name, a
        /// control element, and display_data. An swparameter element is added only when destination
        /// is non-empty.
        /// </summary>
        public override XmlElement LocalPopulate3DCC(XmlDocument xmlDocument, XmlElement parentElement)
        {
            XmlElement rule_def = xmlDocument.CreateElement("rule_def");
            parentElement.AppendChild(rule_def);

            List<string> localIdList = new List<string>();
            if (CurrentDataParentList.Count > 0)
            {
                // Three fresh 3DCC ids are drawn only when there are data parents. They are handed
                // to each PMValuesLookup child to build its data.
                for(int i = 0; i < 3; i++)
                {
                    localIdList.Add(sheet.getNext3DCCId());
                }
            }

            rule_def.SetAttribute("id", id3DCC);

            XmlElement display_name = xmlDocument.CreateElement("display_name");
            rule_def.AppendChild(display_name);
            display_name.InnerText = name;

            XmlElement control = xmlDocument.CreateElement("control");
            rule_def.AppendChild(control);

            bool hasDefault = false;
            // Every PMActiveState child resolves the control element with "Edit" as the default.
            // When there is none, the control text is simply "Edit".
            for (int iActive = 0; iActive < placementChildList.Count; iActive++)
            {
                if (placementChildList[iActive] is PMActiveState)
                {
                    hasDefault = true;
                    (placementChildList[iActive] as PMActiveState).resolveControl3DCC("Edit", control);
                }
            }
            if (!hasDefault)
            {
                control.InnerText = "Edit";
            }
            XmlElement display_data = xmlDocument.CreateElement("display_data");

            // The SwxRange prefix is only used when there are no data parents. Otherwise the text
            // is never assigned, and display_data is filled by the lookup children.
            string diplayDataString = "SwxRange(\"";
            for (int iLookup = 0; iLookup < placementChildList.Count; iLookup++)
            {
                // Each PMValuesLookup child writes display_data and may append to parentElement,
                // using the three ids drawn above.
                if (placementChildList[iLookup] is PMValuesLookup && CurrentDataParentList.Count > 0)
                {
                    (placementChildList[iLookup] as PMValuesLookup).resolveNumeric3DCC(display_data, xmlDocument, parentElement, localIdList);
                }
            }
            if (CurrentDataParentList.Count <= 0)
            {
                // Quotes each bound. For example, min 0, max 10, inc 2 and default 4 give
                // SwxRange("0", "10", "2", "4").
                diplayDataString += min + "\", \"" + max + "\", \"" + inc + "\"";
                // Only a null defaultValue drops the fourth argument. An empty string is still
                // written as "".
                if (!(defaultValue == null))
                {
                    diplayDataString += ", \"" + defaultValue + "\"";
                }
                diplayDataString += ")";
                display_data.InnerText = diplayDataString;
            }
            rule_def.AppendChild(display_data);

            if (!(destination == null) && !(destination == ""))
            {
                XmlElement destination_def = xmlDocument.CreateElement("swparameter");
                rule_def.AppendChild(destination_def);
                destination_def.InnerText = destination;
            }


            // rule_def is already a child of parentElement. XmlNode.AppendChild removes an
            // existing child and re-adds it at the end, so this moves rule_def after anything the
            // lookup children appended.
            parentElement.AppendChild(rule_def);
            return rule_def;
        }
        #endregion
        #region Delegate Functions
        /// <summary>
        /// Event-handler form of NotifyAll, so a routed event can refresh rangeText and clear an
        /// out-of-range value.
        /// </summary>
        public void updateRangeText(object sender, RoutedEventArgs re)
        {
            NotifyAll();
        }
        #endregion
    }
}
