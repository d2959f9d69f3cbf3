/*
 * Builds, in code, a two-column grid where the user picks, for each value of a controlling combo
 * box, whether the current control is shown. Changing CurrentVisibilityParent detaches the
 * control's active state and rebuilds the grid, and loading the control also builds it. Each
 * rebuild clears the grid and the cases of the active-state switch. It then adds, per value, a
 * text cell bound to that value's display property and a checkbox bound to the MonoState of a
 * newly made EQ case, carrying over flags from the old cases. The template selector always returns
 * the same visibilityTable resource.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace propertiesManagerWPF
{
    /// <summary>
    /// A plain label and show-flag pair with no change notification, so a binding reads its values
    /// once but is not told of later changes.
    /// </summary>
    public class VisibilityRow
    {
        public VisibilityRow() { }

        private string _label;
        public string Label
        {
            get { return _label; }
            set
            {
                _label = value;
            }
        }

        private bool _show;
        public bool Show
        {
            get { return _show; }
            set
            {
                _show = value;
            }
        }
    }

    /// <summary>
    /// Interaction logic for VisibilityTable.xaml
    /// </summary>
    public partial class VisibilityTable : UserControl
    {
        public PMElementNode CurrentControl
        {
            get { return (PMElementNode)GetValue(CurrentControlProperty); }
            set { SetValue(CurrentControlProperty, value); }
        }

        public string CurrentVisibilityParent
        {
            get { return (string)GetValue(CurrentVisibilityParentProperty); }
            set { SetValue(CurrentVisibilityParentProperty, value); }
        }


        /// <summary>
        /// CurrentControl has no change callback, so setting it alone does not rebuild the grid; a
        /// rebuild happens on load or when the visibility parent changes.
        /// </summary>
        public static DependencyProperty CurrentControlProperty =
            DependencyProperty.Register("CurrentControl", typeof(PMElementNode), typeof(VisibilityTable));

        public static DependencyProperty CurrentVisibilityParentProperty =
            DependencyProperty.Register("CurrentVisibilityParent", typeof(string), typeof(VisibilityTable), new FrameworkPropertyMetadata(updateVisibilityParent));


        /// <summary>
        /// Runs on every change of CurrentVisibilityParent. The control's existing active state, if
        /// any, is asked to remove its element node before buildGrid runs for the new parent.
        /// </summary>
        private static void updateVisibilityParent(DependencyObject depObj, DependencyPropertyChangedEventArgs dpc)
        {
            VisibilityTable vt = depObj as VisibilityTable;
            if (vt.CurrentControl != null && (vt.CurrentControl as PMComboBox3DCC).ActiveState != null)
            {
                (vt.CurrentControl as PMComboBox3DCC).ActiveState.RemoveElementNode();
            }
            (depObj as VisibilityTable).buildGrid();
        }

        public VisibilityTable()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs re)
        {
            buildGrid();
        }

        /// <summary>
        /// Does nothing when CurrentControl is null or has no visibility parent. The control is
        /// handled as a PMComboBox3DCC, and the parent id is resolved through its sheet to the
        /// controlling combo box whose value column list supplies the rows.
        /// </summary>
        private void buildGrid()
        {
            if (CurrentControl != null)
            {
                visibilityGrid.Children.Clear();
                visibilityGrid.RowDefinitions.Clear();

                // build grid header
                RowDefinition rd = new RowDefinition();
                visibilityGrid.RowDefinitions.Add(rd);
                // The first column's header cell is left without text.
                TextBlock valueHeader = new TextBlock();
                valueHeader.Height = 25;
                valueHeader.Width = 100;
                Grid.SetRow(valueHeader, 0);
                Grid.SetColumn(valueHeader, 0);
                visibilityGrid.Children.Add(valueHeader);

                TextBlock showHeader = new TextBlock();
                showHeader.Height = 25;
                showHeader.Width = 100;
                showHeader.Text = "Show";
                Grid.SetRow(showHeader, 0);
                Grid.SetColumn(showHeader, 1);
                visibilityGrid.Children.Add(showHeader);

                // build grid from control conteint
                PMComboBox3DCC u = CurrentControl as PMComboBox3DCC;
                string p = (CurrentControl as PMVisibleElement).CurrentVisibilityParent;
                if (p != null)
                {
                    PMComboBox3DCC controllingElement = u.sheet.GetIdElement(p) as PMComboBox3DCC;
                    if (controllingElement.valuesLookup != null)
                    {
                        // Each key is a row node of the controlling element, and its value names
                        // the property shown for that row; that name is used below as a binding
                        // path.
                        OrderedDictionary values = controllingElement.valueColumnList;

                        if (u.ActiveState == null)
                        {
                            u.setupActiveState(p);
                        }

                        // Row 0 holds the headers, so value rows start at 1; three values give
                        // rows 1 to 3 and four row definitions in all.
                        int r = 1;

                        // Existing cases are cleared first so each rebuild leaves exactly one case
                        // per value instead of duplicates. The shown flag of each value's first
                        // case is kept for the case made anew.
                        List<KeyValuePair<string, bool>> shownValues = new List<KeyValuePair<string, bool>>();
                        for (int i = 0; i < u.ActiveState.theSwitch.placementChildList.Count; ++i)
                        {
                            PMCase oldCase = u.ActiveState.theSwitch.placementChildList[i] as PMCase;
                            if (oldCase != null && oldCase.CaseOperand != null && oldCase.result != null && oldCase.result.stateDefinition != null)
                                shownValues.Add(new KeyValuePair<string, bool>(oldCase.CaseOperand.fixedValue, oldCase.result.stateDefinition.MonoState));
                        }
                        u.ActiveState.theSwitch.ClearCases();

                        foreach (PMElementNode valueRow in values.Keys) //members of the applicability group
                        {
                            RowDefinition rdb = new RowDefinition();
                            visibilityGrid.RowDefinitions.Add(rdb);

                            // The binding targets the named property on the row node itself, so
                            // the text cell follows that node.
                            Binding myBinding = new Binding(values[valueRow].ToString());
                            myBinding.Mode = BindingMode.TwoWay;
                            myBinding.Source = valueRow;

                            TextBlock rowTextBlock = new TextBlock();
                            rowTextBlock.Height = 25;
                            rowTextBlock.Width = 100;
                            Grid.SetRow(rowTextBlock, r);
                            Grid.SetColumn(rowTextBlock, 0);
                            rowTextBlock.SetBinding(TextBlock.TextProperty, myBinding);

                            visibilityGrid.Children.Add(rowTextBlock);

                            // Each value gets a fresh case in the switch: operator EQ, one operand
                            // fixed to the row's value, and a result holding the state definition
                            // whose MonoState the checkbox edits.
                            PMCase theCase = PMCase.AddNewCase(u.sheet, u.ActiveState.theSwitch);
                            theCase.theOperator = "EQ";

                            PMCaseOperand theCaseOp1 = PMCaseOperand.AddNewCaseOperand(u.sheet, theCase);
                            theCaseOp1.fixedValue = (valueRow as PMColumn).theValue;

                            PMResult res = PMResult.AddNewResult(u.sheet, theCase);

                            PMStateDefinition stateDef = PMStateDefinition.AddNewStateDefinition(u.sheet, res);
                            // A value that had no case yet starts shown until the checkbox is cleared.
                            int shownIndex = shownValues.FindIndex(pair => pair.Key == theCaseOp1.fixedValue);
                            // Example: if the old cases held value "A" as hidden, the new case for
                            // "A" starts false, while a value "C" with no old case starts true.
                            stateDef.MonoState = shownIndex < 0 || shownValues[shownIndex].Value;
                            Binding mBinding = new Binding("MonoState");
                            mBinding.Mode = BindingMode.TwoWay;
                            mBinding.Source = stateDef;

                            CheckBox theCheckBox = new CheckBox();
                            Grid.SetRow(theCheckBox, r);
                            Grid.SetColumn(theCheckBox, 1);

                            // The two-way binding writes checkbox clicks straight into the state
                            // definition's MonoState.
                            theCheckBox.SetBinding(CheckBox.IsCheckedProperty, mBinding);
                            visibilityGrid.Children.Add(theCheckBox);

                            r++;
                        }
                    }
                }
            }
        }

    }

    /// <summary> This class, DataTemplateSelector, can be used to return an appropriate 
    /// template based off the type as defined by the class being passed. </summary>
    public class visibilityTableTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// The item is ignored, and the template is looked up from the container upward, so the
        /// visibilityTable resource must be reachable from the container.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            return element.FindResource("visibilityTable") as DataTemplate;
        }
    }
}
