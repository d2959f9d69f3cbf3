/*
 * Holds the state and behaviour that every designer control shares: its name, indentation, icon
 * and option lists, preview bindings, and its data parent and visibility parent links. A data
 * parent edit runs in three steps. preUpdateMyDataChildren snapshots each descendant's lookup
 * table into sheet.m_childrenUpdateTables. updateMyDataChildren then classifies and applies the
 * change child by child and recurses. removeUpdateMyDataChildrenTempTables finally drops the
 * snapshots, so the order of these calls matters. Visibility parents drive each control's active
 * state switch, whose cases follow the parent's non-blank values and are kept in step by
 * updateFromVisibilityParent. Lookup tables, their data-behind copies (table id plus
 * dataBehindString) and rule sets are built and rebuilt by the values loop methods, and split
 * numeric ranges are edited through label bindings, range change handlers and split deletion.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using System.Windows.Markup;
using System.Collections.Specialized;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Base for every control the designer can place and show. It holds naming, indentation, icon
    /// choices, data parent and visibility parent links, the lookup and data behind tables, split
    /// numeric ranges, the visibility grid and the missing design-table variable warning.
    /// </summary>
    public abstract class PMVisibleElement : PMElementNode
    {
        /// <summary>
        /// Results of compareDataBehindTables. updateFromDataParentThisLevel maps each result to a
        /// change, reorder, add or subtract handler and to the parentUpdateType it returns to the
        /// caller. dbDoNothing is also the fallback for any unexpected result, and the caller turns
        /// it into updateDataBehind, which refreshes only the hidden table.
        /// </summary>
        public enum dataBehindCompareResult
        {
            dbChangeValue = 40,
            dbReorder,
            dbAddReorder,
            dbSubtractReorder,
            dbDoNothing
        }

        /// <summary>
        /// Kinds of change a parent passes to its data and visibility children.
        /// updateFromDataParentThisLevel acts on changeValue, rangeChangeValue, clearValue,
        /// addValue, deleteValue, the three reorder kinds and updateDataBehind, and returns
        /// doNothing for the rest. updateFromVisibilityParent handles reorder, subtractReorder,
        /// addReorder, checkBoxValue, clearValue, changeValue, addValue and deleteValue.
        /// </summary>
        public enum parentUpdateType
        {
            changeValue = 10,
            addValue,
            deleteValue,
            clearValue,
            checkBoxValue,
            /// <summary>
            /// The numbering jumps here from 14 to 16, so values from this point on cannot be found
            /// by counting up from changeValue.
            /// </summary>
            splitChangeValue = 16,
            splitDeleteValue,
            rangeChangeValue,
            addValueIndirect,
            addLevelOne,
            addSkipLevelOne,
            addLevelTwo,
            deleteLevelOne,
            deleteSkipLevelOne,
            deleteLevelTwo,
            changeLevelOne,
            changeSkipLevelOne,
            changeLevelTwo,
            reorder,
            subtractReorder,
            addReorder,
            doNothing,
            updateDataBehind
        }

        /// <summary>
        /// Result of getRangeType for one end of a split label. End means the endpoint equals its
        /// origin value, so it is an outer end of the whole range. Match means another label on a
        /// matching row has the same value in the same column. rangeUnknown is returned only when
        /// the label has no recorded parent.
        /// </summary>
        public enum rangeEndpointType
        {
            rangeEndMatch = 30,
            rangeEndNoMatch,
            rangeMatch,
            rangeNoMatch,
            rangeUnknown
        }

        /// <summary>
        /// Outcome of checkSplitDuplicates. It tells the caller whether an edit on a split row only
        /// reorders rows, changes nothing, or also adds or removes a distinct row that children
        /// must follow.
        /// </summary>
        public enum splitDuplicateCase
        {
            sdReorder = 10,
            sdNoChange,
            sdAddAndReorder,
            sdSubtractAndReorder
        }

        /// <summary>
        /// One piece of a drill-down label: its text plus the origin min and max of a split numeric
        /// range. getLabelIndex and hasLabel compare all three fields, so two pieces with the same
        /// text but different origins count as different labels.
        /// </summary>
        public struct labelStruct
        {
            private string _labelString;
            private string _origMinString;
            private string _origMaxString;

            public string labelString {
                get { return _labelString; }
                set { _labelString = value; }
            }

            /// <summary>
            /// Null is turned into an empty string both on read and on write. The label comparisons
            /// therefore never see null, and a default struct reads as empty.
            /// </summary>
            public string origMinString {
                get {
                    if (_origMinString == null) {
                        _origMinString = "";
                    }
                    return _origMinString;
                }
                set {
                    _origMinString = value;
                    if (_origMinString == null) {
                        _origMinString = "";
                    }
                }
            }

            /// <summary>
            /// Same null-to-empty rule as origMinString, applied to the origin maximum.
            /// </summary>
            public string origMaxString {
                get {
                    if (_origMaxString == null) {
                        _origMaxString = "";
                    }
                    return _origMaxString;
                }
                set {
                    _origMaxString = value;
                    if (_origMaxString == null) {
                        _origMaxString = "";
                    }
                }
            }
        }

        /// <summary>
        /// Data parents of this control, in order, with PMVisibleElement values. Entry 0 is
        /// recorded as the split numeric parent by preUpdateMyDataChildren. The values grid labels
        /// are grouped in blocks of this list's Count, and each label row holds one label per
        /// parent.
        /// </summary>
        public OrderedDictionary CurrentDataParentList = new OrderedDictionary();
        /// <summary>
        /// Controls that use this one as a data parent, keyed by the child's id. updateDataChildren
        /// keeps it in step on the old and new parent. The update cascade, the snapshot walk and
        /// drillDataNotify all walk it.
        /// </summary>
        public OrderedDictionary CurrentDataChildren = new OrderedDictionary();
        /// <summary>
        /// Controls that use this one as a visibility parent, keyed by the child's id.
        /// updateVisibilityChildren maintains it, and updateMyVisibilityChildren sends the parent's
        /// values to each entry.
        /// </summary>
        public OrderedDictionary CurrentVisibilityChildren = new OrderedDictionary();
        public OrderedDictionary dataParentDictionary = new OrderedDictionary();
        public OrderedDictionary referenceParentList = new OrderedDictionary(5);
        /// <summary>
        /// Backing value for indentLevel. It stays undefined until the setter runs, and the
        /// getter's default branch reads undefined as "0".
        /// </summary>
        protected PMIndentLevel m_indentLevel = PMIndentLevel.undefined;   
        protected PMIndentLevel m_lastIndentLevel = PMIndentLevel.undefined;
        /// <summary>
        /// Thickness string "left 0 0 0" written by the indentLevel setter and exposed through
        /// margin for binding.
        /// </summary>
        private String m_margin;
        protected String m_name;
        //  tempoarary "backup name". During manual column renaming the user chooses a name which might later be invalidated.
        //  So we save a copy of the name in a 'temp' and restore it afterwards.  (Actually we only save a copy when we
        //  ensure the old name is still valid.)
        protected String m_backupname;
        /// <summary>
        /// Starts as an empty string rather than null, because hasWarning reads its Length.
        /// </summary>
        protected String m_destination =        "";
        /// <summary>
        /// Rendering of the control in the editing pane. LocalGenerateUI and
        /// setEditPanelIconLoading treat it as a ContentControl.
        /// </summary>
        protected UIElement m_uiElement;
        /// <summary>
        /// The two preview renderings. setBindings binds their Visibility to ActiveState, and
        /// clearing the visibility parent makes both visible again.
        /// </summary>
        protected UIElement m_previewUIElement;
        protected UIElement m_preview3DCCUIElement;
        protected String m_currentDataParent;
        /// <summary>
        /// Id of the visibility parent, or null. updateFromVisibilityParent and isAncestor also
        /// treat an empty string as no parent.
        /// </summary>
        protected String m_currentVisibilityParent;
        /// <summary>
        /// Filled by buildVisibilityGrid, addVisibilityColumn and iAddHideAllVisitilityButton,
        /// which all expect it to be non-null. The visibilityGrid getter creates it anew on each
        /// read, and the visibility parent setter sets it to null.
        /// </summary>
        protected Grid m_visibilityGrid;
        protected String m_controlUIElementName;
        protected String m_controlTemplateName;
        protected String m_controlPreviewTemplateName;
        protected String m_propertiesTemplateName;
        /// <summary>
        /// The initial "None" is also the first entry of RadioButtonControls.
        /// </summary>
        protected String m_radioButtonType = "None";

        /// <summary>
        /// Compared in the CurrentValue setter, so writing the same value again triggers no
        /// notifications.
        /// </summary>
        protected String m_currentValue;
        /// <summary>
        /// Set by the destination setter when a null value arrives while a destination exists, and
        /// cleared by any real destination change. hasWarning and warningTooltip read it.
        /// </summary>
        protected Boolean m_bMissingDTVariable = false;

        /// <summary>
        /// Built by subclasses in iBuildDataGrid. iClearDataGrid empties it and sets it back to
        /// null before each rebuild.
        /// </summary>
        protected Grid m_valuesGrid;

        /// <summary>
        /// Text of a split min or max box when it got focus, saved by preRangeChange. rangeChange
        /// compares the new text with it and writes it back when the edit is rejected.
        /// </summary>
        private string m_rangeChangeBox = "";
        /// <summary>
        /// Together with uiElementWithLoadMethod this remembers which element already has the
        /// Loaded handler. setEditPanelIconLoading then attaches the handler only once per element.
        /// </summary>
        private RoutedEventHandler setEditPanelIconHandler;
        private UIElement uiElementWithLoadMethod;

        // new panel code
        private Panel m_currentPanel;

        // Used to store labels so that the right click event comes back to
        // parent.
        protected OrderedDictionary m_labelRows = new OrderedDictionary();
        /// <summary>
        /// Maps each label element to the data parent control whose value it shows. rangeChange,
        /// getRangeType, iIsSplitNumericalLabel and findLabelFromButton use it to find the labels
        /// that belong to one parent.
        /// </summary>
        protected OrderedDictionary m_labelParents = new OrderedDictionary();
        /// <summary>
        /// Keyed by label, with the label's Border as value, as findBorderFromLabel reads it.
        /// iDeleteSplitDataColumn reads its keys by position to find the block of the deleted
        /// label's row.
        /// </summary>
        protected OrderedDictionary m_labelBorders = new OrderedDictionary();

        // Used to toggle on and off all visibility button states
        private bool m_bShowAllVisibilityState;


        /// <summary>
        /// The new child is registered by id on the sheet before its placement parent is set.
        /// </summary>
        public override PMElementNode CreateChild(XmlElement element, PMNode placementParent, PMSheet sheet)
        {
            // The sheet builds the concrete control type from the XML element. A null result is
            // returned to the caller without anything being registered.
            PMElementNode localPMElementNode = sheet.createVisibleElementChild(element);

            if (localPMElementNode != null) {
                sheet.AddIdElement(localPMElementNode);
                localPMElementNode.placementParent = placementParent;
            }
            return localPMElementNode;
        }

        public virtual PMElementNode CreateChild(XmlElement element, string placementParentId, PMSheet sheet)
        {
            // The placement parent is resolved by id on the sheet, then the work is passed to the
            // overload above.
            PMElementNode placementParent = sheet.GetIdElement(placementParentId);
            return CreateChild(element, placementParent, sheet);
        }

        public virtual System.Windows.Controls.Panel currentPanel {
            get { return m_currentPanel; }
            set { m_currentPanel = value; }
        }

        /// <summary>
        /// The margin is 4 plus 12 per level (0.5 gives 16, 4 gives 100). Level "0" and unknown
        /// strings give 0. The XML keeps the string as given, even when it is unknown.
        /// </summary>
        public virtual string indentLevel {
            // Maps the stored level back to the string used in the XML and the IndentLevels list.
            // Both undefined and zero read as "0".
            get {
                switch (m_indentLevel) {
                    case PMIndentLevel.one: return "0.5";
                    case PMIndentLevel.two: return "1";
                    case PMIndentLevel.three: return "1.5";
                    case PMIndentLevel.four: return "2";
                    case PMIndentLevel.five: return "2.5";
                    case PMIndentLevel.six: return "3";
                    case PMIndentLevel.seven: return "3.5";
                    case PMIndentLevel.eight: return "4";
                    default:
                    case PMIndentLevel.zero: return "0";
                }
            }
            set {
                String indentLevelString = value;
                // margin stays 0 for "0" and for any unknown string, because neither branch
                // assigns it.
                int margin = 0;
                switch (value) {
                    case "0":
                        m_indentLevel = PMIndentLevel.zero;
                        break;
                    case "0.5":
                        m_indentLevel = PMIndentLevel.one;
                        margin = 16;
                        break;
                    case "1":
                        m_indentLevel = PMIndentLevel.two;
                        margin = 28;
                        break;
                    case "1.5":
                        m_indentLevel = PMIndentLevel.three;
                        margin = 40;
                        break;
                    case "2":
                        m_indentLevel = PMIndentLevel.four;
                        margin = 52;
                        break;
                    case "2.5":
                        m_indentLevel = PMIndentLevel.five;
                        margin = 64;
                        break;
                    case "3":
                        m_indentLevel = PMIndentLevel.six;
                        margin = 76;
                        break;
                    case "3.5":
                        m_indentLevel = PMIndentLevel.seven;
                        margin = 88;
                        break;
                    case "4":
                        m_indentLevel = PMIndentLevel.eight;
                        margin = 100;
                        break;
                    default:
                        m_indentLevel = PMIndentLevel.zero;
                        break;
                }
                // The attribute gets the string exactly as passed in, so the XML and the enum can
                // disagree for strings not in the switch.
                xmlElement.SetAttribute("indentLevel", indentLevelString);
                // Only the left side is indented. For "1" the margin string becomes "28 0 0 0", a
                // Thickness in left, top, right, bottom order.
                this.margin = (System.Convert.ToString(margin)) + " 0 0 0";
                Notify("indentLevel");
            }
        }

        public void backupName()
        {
            // Saves the current name so that a rejected rename in i3DCCElementName can fall back
            // to it. Nothing else in this class writes m_backupname.
            this.m_backupname = this.m_name;
        }

        public string restoreName()
        {
            // Without an earlier backupName call the name is left as it is and returned unchanged.
            if (this.m_backupname != null)
            {
                this.m_name = this.m_backupname;
            }

            return this.m_name;
        }

        /// <summary>
        /// A rename is accepted only if no other control has the name. Otherwise the backup name is
        /// restored. Both names are notified either way so bound editors show the current name.
        /// </summary>
        protected string i3DCCElementName {
            get { 
                return m_name; 
            }
            set {
                // Setting the same name again does nothing and sends no notifications. A null
                // current name always counts as a change.
                if (m_name == null || !m_name.Equals(value)) {
                    // check if another control already has the same name
                    if ( !nameExists(value) ) {
                        // The XML attribute, the field and the app-wide controlNameChanged flag
                        // are updated together, and only when the name is free.
                        xmlElement.SetAttribute("name", value);
                        m_name = value;
                        propertyManagerWPFAppData.Instance.controlNameChanged = true;
                    }
                    else {
                        // duplicate name error; restore name to backup
                        this.restoreName();
                    }
                    Notify("name");
                    Notify("swPreviewName");
                }
            }
        }

        /// <summary>
        /// The base name is empty and ignores writes. nameExists compares against this property, so
        /// controls that keep the base behaviour all read as having an empty name.
        /// </summary>
        public virtual string name {
            get { 
                return ""; 
            }
            set { 
                // base does nothing
            }
        }

        public string swPreviewName {
            get { 
                // 3DCC elements get a ": " suffix. For example, a control named Width previews as
                // "Width: ".
                string aString = name;
                if ( is3DCCElement ) 
                    aString += ": ";
                return aString; 
            }
        }

        /// <summary>
        /// Notifies on every write, even when the value has not changed.
        /// </summary>
        public string margin {
            get { return m_margin; }
            set {
                m_margin = value;
                Notify("margin");
            }
        }

        // virtual
        public virtual UIElement uiElement {
            get { return m_uiElement; }
            set { m_uiElement = value; }
        }

        // virtual
        public virtual UIElement previewUIElement {
            get { return m_previewUIElement; }
            set { m_previewUIElement = value; }
        }

        // virtual
        public virtual UIElement preview3DCCUIElement {
            get { return m_preview3DCCUIElement; }
            set { m_preview3DCCUIElement = value; }
        }

        // virtual
        public virtual List<string> TextPositions {
            // Each read builds a new list, so a caller may change the result without affecting
            // later reads. The same holds for the other option lists below.
            get { 
                return new List<string> {"Left",
                                         "Center",
                                         "Right"};
            }
        }

        // virtual
        public virtual List<string> IconNamesWithNone {
            // "None" comes first so it is the top choice. setIconBinding treats the key "None" as
            // a request to collapse the icon.
            get {
                List<string> list = new List<String>();
                list.Add("None");
                list = getNamesOfIcons(list);

                return list;
            }
        }

        // virtual
        public virtual List<string> IconNames {
            get {
                List<string> list = new List<String>();
                // The same icon names as IconNamesWithNone, without the "None" entry.
                list = getNamesOfIcons(list);

                return list;
            }
        }

        /// <summary>
        /// Appends the fixed icon names to the given list in place, in this order, and returns the
        /// same list object.
        /// </summary>
        private List<string> getNamesOfIcons(List<string> theList) {

            theList.Add("Blank24x");
            theList.Add("Angle");
            theList.Add("Assembly");
            theList.Add("CalloutError");
            theList.Add("CalloutWarning");
            theList.Add("Coincident");
            theList.Add("Concentric");
            theList.Add("Construction_Geometry");
            theList.Add("Convert_Entities");
            theList.Add("Dim_AlignCollinear");
            theList.Add("Dim_AlignPar");
            theList.Add("Dim_AlignTextHor");
            theList.Add("Dim_AlignTextVer");
            theList.Add("Dim_SpaceAcross");
            theList.Add("Dim_SpaceDown");
            theList.Add("Dim_SpaceTightAcross");
            theList.Add("Dim_SpaceTightDown");
            theList.Add("Dim_centered");
            theList.Add("Dim_inspection");
            theList.Add("Dim_justifyBottom");
            theList.Add("Dim_justifyCenter");
            theList.Add("Dim_justifyLeft");
            theList.Add("Dim_justifyMiddle");
            theList.Add("Dim_justifyRight");
            theList.Add("Dim_justifyTop");
            theList.Add("Dim_offset");
            theList.Add("Dim_parenthesis");
            theList.Add("Dim_fitTolStackedLineUp");
            theList.Add("Dim_fitTolStackedUp");
            theList.Add("Dim_fitTolLinearUp");
            theList.Add("Distance");
            theList.Add("Dve_DeleteFace");
            theList.Add("Dve_Revolve");
            theList.Add("Dve_Shrinkwrap");
            theList.Add("Dve_Solid_Sheetmetal");
            theList.Add("Edges_Only");
            theList.Add("Faces_Bodies");
            theList.Add("Faces_Only");
            theList.Add("Gap");
            theList.Add("GapOverlapRatio");
            theList.Add("HEM_BA");
            theList.Add("HEM_BD");
            theList.Add("HEM_Kfactor");
            theList.Add("HEM_angle");
            theList.Add("HEM_closed");
            theList.Add("HEM_edges");
            theList.Add("HEM_extend");
            theList.Add("HEM_gap");
            theList.Add("HEM_in");
            theList.Add("HEM_length");
            theList.Add("HEM_open");
            theList.Add("HEM_out");
            theList.Add("HEM_rDepth");
            theList.Add("HEM_rWidth");
            theList.Add("HEM_radius");
            theList.Add("HEM_rip");
            theList.Add("HEM_ripGap");
            theList.Add("HEM_roll");
            theList.Add("HEM_teardrop");
            theList.Add("HEM_titleImg");
            theList.Add("Intersection_Curve");
            theList.Add("Jog_Line");
            theList.Add("Midplane");
            theList.Add("Parallel");
            theList.Add("Pattern");
            theList.Add("Perpendicular");
            theList.Add("Projection");
            theList.Add("Radius");
            theList.Add("Refplane");
            theList.Add("Revolve_Angle1");
            theList.Add("Revolve_Angle2");
            theList.Add("Revolve_Axis");
            theList.Add("Revolve_Contours");
            theList.Add("Revolve_Direction");
            theList.Add("Revolve_Reverse");
            theList.Add("Revolve_Thickness");
            theList.Add("SelectEdgeFaceVertex");
            theList.Add("Sketch");
            theList.Add("Split_Entities");
            theList.Add("Tangent");
            theList.Add("Thickness");
            theList.Add("Throughaxis");
            theList.Add("ParallelToScreen");

            return theList;
        }

        // virtual
        public virtual List<string> IndentLevels {
            // The same strings, in the same order, that the indentLevel setter recognises. Each
            // step of 0.5 adds 12 to the left margin, from 16 at "0.5" to 100 at "4".
            get {
                return new List<string> {"0",
                                         "0.5",
                                         "1",
                                         "1.5",
                                         "2",
                                         "2.5",
                                         "3",
                                         "3.5",
                                         "4",
                                        };
            }
        }
        // virtual
        public virtual List<string> ExpanderColors {
            get {
                return new List<string> {"green",
                                         "red",
                                         "yellow",
                                         "default"
                                        };
            }
        }

        // virtual
        public virtual List<string> NumberTypes {
            get {
                return new List<string> {"integer",
                                         "double"
                                        };
            }
        }

        // virtual
        public virtual List<string> RowCount {
            get {
                return new List<string> {"1",
                                        "many"
                                        };
            }
        }

        // virtual
        public virtual List<string> TrueFalse {
            get {
                return new List<string> {"true",
                                         "false"
                                        };
            }
        }

        // virtual
        public virtual List<string> Orientations {
            get {
                return new List<string> {
                    "horizontal",
                    "vertical"
                };
            }
        }
          // virtual
        public virtual List<string> RadioButtonControls {
          // The first entry, "None", matches the initial value of m_radioButtonType.
          get {
            return new List<string> {
              "None",
              "TextBox",
              "Selector",
              "CheckBox",
              "RadioButtons",
              "IconicRadioButtons",
              "ComboBox",
              "Numeric"
            };
          }
        }



        // virtual
        public virtual List<string> SelectionColors {
            get {
                return new List<string>() {
                    "None",
                    "PMSelectionList_1",
                    "PMSelectionList_2",
                    "PMSelectionList_3",
                    "PMSelectionList_4"
                };
            }
        }

        /*******************ui element generate*******************/

        // virtual
        public virtual void LocalGenerateUI() {

            // The mouse-down handler is registered with handledEventsToo set to true, so selection
            // still happens when an inner control has already handled the click. The move and key
            // handlers only see unhandled events. The context menu step that follows requires
            // uiElement to be a ContentControl.
            uiElement.AddHandler(UIElement.PreviewMouseDownEvent, new MouseButtonEventHandler(this.sheet.m_pmWindow.selectObject), true);
            uiElement.AddHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(sheet.m_pmWindow.moveObject));
            uiElement.AddHandler(UIElement.PreviewKeyDownEvent, new KeyEventHandler(sheet.m_pmWindow.keyboardCommands));
            (uiElement as ContentControl).ContextMenu = sheet.m_pmWindow.getControlContextMenu();
        }

        /// <summary>
        /// Clears firstFocus on every selector below this element except the chosen one, so at most
        /// that one keeps it.
        /// </summary>
        public void recursiveFirstFocusSet(PMSelector firstFocusSelector)
        {
            // A selector is a leaf for this walk. Its own children are not visited, so selectors
            // placed under another selector are not reached.
            if (this is PMSelector)
            {
                if (this != firstFocusSelector)
                {
                    (this as PMSelector).firstFocus = "false";
                }
            }
            else
            {
                // Non-selector nodes pass the call to each visible child. Other child node types
                // are skipped.
                for (int i = 0; i < placementChildList.Count; ++i)
                {
                    if (placementChildList[i] is PMVisibleElement)
                    {
                        (placementChildList[i] as PMVisibleElement).recursiveFirstFocusSet(firstFocusSelector);
                    }
                }
            }
        }

        /*******************edit pane*******************/

        // virtual
        public virtual void EditPaneLocalLoad() {
        }

        // virtual
        public virtual void setUIBindingAndContraints() {
            // The bindings are set only when the preview control raises Loaded. previewUIElement
            // must be a ContentControl here.
            ContentControl localPreviewUIControl = previewUIElement as ContentControl;
            localPreviewUIControl.Loaded += new RoutedEventHandler(setBindings); 
        }

        // virtual
        public virtual void setUI3DCCBindingAndContraints() {
            ContentControl local3DCCPreviewUIControl = preview3DCCUIElement as ContentControl;
            local3DCCPreviewUIControl.Loaded += new RoutedEventHandler(set3DCCBindings);
        }

        // virtual
        public virtual void setBindings(object sender, RoutedEventArgs re) {
            // The sender is ignored; this always binds previewUIElement. set3DCCBindings does the
            // same for the 3DCC preview.
            setBindings(previewUIElement);
        }

        // virtual
        public virtual void set3DCCBindings(object sender, RoutedEventArgs re) {
            setBindings(preview3DCCUIElement);
        }

        // virtual
        public virtual void setBindings(UIElement anElement) {
            // Visibility is bound only when an active state child exists, which is the case once a
            // visibility parent has been set. The binding is one-way from this object, so raising
            // ActiveState, as drillVisibilityNotify does, re-evaluates it through the converter.
            if (ActiveState != null) {
                Binding localActiveStateBinding = new Binding("ActiveState");
                localActiveStateBinding.Mode = BindingMode.OneWay;
                localActiveStateBinding.Source = this;
                localActiveStateBinding.Converter = VisibilityBindingConverter.Instance;
                (anElement as FrameworkElement).SetBinding(UIElement.VisibilityProperty, localActiveStateBinding);
            }
        }

        public void setIconBinding(UIElement anElement, String imageXName, String key) {
            ContentControl cc = (anElement as ContentControl);
            // The template child is needed before a named part can be found. Before the first
            // layout nothing happens.
            if (VisualTreeHelper.GetChildrenCount(cc) > 0) {
                // The first visual child of a templated ContentControl is its ContentPresenter,
                // and FindName needs it to locate parts of the content template.
                ContentPresenter ccp = VisualTreeHelper.GetChild(cc, 0) as ContentPresenter;
                Image icon = cc.ContentTemplate.FindName(imageXName, ccp) as Image;
                if (icon != null) {
                    if (key == "None") {
                        icon.Visibility = Visibility.Collapsed;
                    }
                    else {
                        icon.Visibility = Visibility.Visible;
                        // A resource reference, not a one-time lookup, so the image follows later
                        // changes to the resource with that key.
                        icon.SetResourceReference(Image.SourceProperty, key);
                    }
                }
            }
        }

        /// <summary>
        /// Looked up among the children on every read instead of being cached. It therefore
        /// reflects setupActiveState adding a node and the visibility parent setter removing one.
        /// </summary>
        public virtual PMActiveState ActiveState {
            get {
                PMActiveState thePMActiveState = null;
                return getChild<PMActiveState>(thePMActiveState);
            }
        }

        // new active state code
        public virtual void setupActiveState(String refId) {
            // Builds the chain ActiveState, switch, switch operand, get-value reading refId's
            // value, default, state definition. Each step attaches to the node made by the step
            // before, so the order cannot change. The default state is enabled, visible and
            // checked. Last, the visibility parent adds one case per non-blank value, which
            // requires CurrentVisibilityParent to already name an existing visible element.
            PMActiveState.AddNewActiveState(sheet, this, 0);
            PMSwitch.AddNewSwitch(sheet, ActiveState);
            PMSwitchOperand.AddNewSwitchOperand(sheet, ActiveState.theSwitch);
            PMGetValue.AddNewGetValue(sheet, ActiveState.theSwitch.switchOperand);
            ActiveState.theSwitch.switchOperand.getValue.controlId = refId;
            PMDefault.AddNewDefault(sheet, ActiveState.theSwitch, ActiveState.placementChildList.Count);
            PMStateDefinition.AddNewStateDefinition(sheet, ActiveState.theSwitch.theDefault);
            ActiveState.theSwitch.theDefault.stateDefinition.enabled = "true";
            ActiveState.theSwitch.theDefault.stateDefinition.visibility = "visible";
            ActiveState.theSwitch.theDefault.stateDefinition.MonoState = true;
            (sheet.GetIdElement(CurrentVisibilityParent) as PMVisibleElement).addChildCase(ActiveState);
        }

        // new active state code
        public virtual void addChildCase(PMActiveState childActiveState) {
            // Blank parent values get no case.
            if (valueColumnList != null) {
                // Each case is inserted before the switch's last child, which after
                // setupActiveState is the default. Cases therefore keep the parent's value order
                // between the leading operand and the default. Repeated values each get their own
                // EQ case, and updateFromVisibilityParent later keeps their mono states in step.
                foreach (PMColumn scbe in valueColumnList.Keys) {
                    if ((scbe as PMColumn).theValue != null && (scbe as PMColumn).theValue != "") {
                        PMCase localPMCase = PMCase.AddNewCase(sheet, childActiveState.theSwitch, childActiveState.theSwitch.placementChildList.Count-1);
                        localPMCase.theOperator = "EQ";
                        PMCaseOperand localPMCaseOperand = PMCaseOperand.AddNewCaseOperand(sheet, localPMCase);
                        localPMCaseOperand.fixedValue = (scbe as PMColumn).theValue;
                        PMResult localPMResult = PMResult.AddNewResult(sheet, localPMCase);
                        PMStateDefinition localPMStateDefinition = PMStateDefinition.AddNewStateDefinition(sheet, localPMResult);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the parent's non-blank values to each visibility child. Nothing is sent when all
        /// are blank or there is no value list.
        /// </summary>
        public virtual void updateMyVisibilityChildren(parentUpdateType updateType) {
                // Nothing happens without visibility children. vclKeys keeps the parent's value
                // order with blanks removed; for example, values A, "", B give [A, B]. Each child
                // compares this list with the order of its own cases.
                if (CurrentVisibilityChildren.Count > 0) {
                    OrderedDictionary valueColumnList = this.valueColumnList;
                    PMColumn[] vclKeys = null;
                    if (valueColumnList != null) {
                        // All keys are copied to an array first, because OrderedDictionary keys
                        // cannot be read by index directly.
                        PMColumn[] allKeys = new PMColumn[valueColumnList.Count];
                        valueColumnList.Keys.CopyTo(allKeys, 0);
                        int nExtraEntries = 0;
                        for (int i = 0; i < valueColumnList.Count; ++i) {
                            // The test is against "" only, so a null value counts as non-blank and
                            // is passed on.
                            if (allKeys[i].theValue == "") {
                                ++nExtraEntries;
                            }
                        }
                        if (valueColumnList.Count - nExtraEntries > 0) {
                            vclKeys = new PMColumn[valueColumnList.Count - nExtraEntries];
                            int nCurrentBacking = 0;
                            for (int i = 0; i < valueColumnList.Count; ++i) {
                                if (allKeys[i].theValue != "") {
                                    vclKeys[nCurrentBacking++] = allKeys[i];
                                }
                            }
                        }
                    }
                    if (vclKeys != null) {
                        if (valueColumnList != null || updateType == parentUpdateType.clearValue) {
                            for (int i = 0; i < CurrentVisibilityChildren.Count; ++i) {
                                PMVisibleElement child = CurrentVisibilityChildren[i] as PMVisibleElement;
                                if (child != null) {
                                    child.updateFromVisibilityParent(updateType, vclKeys);
                                }
                            }
                        }
                    }
                }
        }

        // when the parent control has a change it will cycle through all of its children and rerender thier creates children within
        // this the table which shows the values
        // we have to do some saving because we want the control to remember the values they had selected before the user changed a parent
        //
        // new active state code
        public virtual void preUpdateMyDataChildren() {
            // Starts from an empty map. Its keys are child controls and its values their
            // pre-change tables, which updateMyDataChildren reads and replaces.
            sheet.m_childrenUpdateTables.Clear();

            if (CurrentDataParentList.Count > 0) {
                // The first data parent, when it is a numeric, is recorded on the sheet for range
                // split handling. The cleanup method clears it again.
                sheet.m_splitNumericParent = CurrentDataParentList[0] as PMNumeric;
            }

            // Snapshots every descendant reachable through data-child links, not only direct
            // children. updateMyDataChildren recurses, and each level compares against its own
            // snapshot.
            recursivePreUpdateMyDataChildren(this);

        }

        // new active state code
        private void recursivePreUpdateMyDataChildren(PMVisibleElement parent) {
            // Each snapshot is a new table. It stays empty for a child without a lookup or
            // data-behind table, but it is still registered so later steps find an entry for that
            // child.
            if (parent.CurrentDataChildren.Count > 0) {
                for (int i = 0; i < parent.CurrentDataChildren.Count; ++i) {
                    PMVisibleElement child = parent.CurrentDataChildren[i] as PMVisibleElement;
                    // A child reachable through several parents gets a snapshot only once. This
                    // also stops the recursion on shared descendants.
                    if (child != null && (!sheet.m_childrenUpdateTables.Contains(child))) {
                        // Added to sheet.tables, so the snapshot is part of the document until
                        // removeUpdateMyDataChildrenTempTables removes it.
                        PMTable localTable = PMTable.AddNewTable(sheet, sheet.tables);

                        if (child.valuesLookup != null && child.valuesLookup.table != null &&
                            sheet.HasIdElement(child.valuesLookup.table + dataBehindString)) {
                            PMTable dataBehindTable = sheet.GetIdElement(child.valuesLookup.table + dataBehindString) as PMTable;
                            // Fills localTable with the unique rows of the child's data-behind
                            // table. It also stores a copy of that table under localTable.id plus
                            // dataBehindString, which updateFromDataParentThisLevel later reads as
                            // the before state.
                            child.createPrecompareTable(localTable, dataBehindTable);
                            // valuesLookup here is this control's, not the child's, and blank rows
                            // are always removed because doAllRows is true.
                            removeBlankRows(localTable, valuesLookup, parent, true);
                        }

                        
                        // Registered before recursing, so a path that loops back to this child
                        // stops at the Contains check.
                        sheet.m_childrenUpdateTables.Add(child, localTable);
                        recursivePreUpdateMyDataChildren(child);
                    }
                }
            }
        }

        // removes badly formed rows
        protected void removeBlankRows(PMTable lookupTable, PMValuesLookup theValuesLookup, PMElementNode currentParent, bool doAllRows)
        {
            // Only whether a parent exists matters; the node itself is not read.
            bool bHasParent = false;
            if (currentParent != null)
                bHasParent = true;
            removeBlankRows(lookupTable, theValuesLookup, bHasParent, doAllRows);

        }
     
        // removes badly formed rows
        protected void removeBlankRows(PMTable lookupTable, PMValuesLookup theValuesLookup, OrderedDictionary currentParentList, bool doAllRows) {
            // The list must not be null. An empty list means there are no parents.
            bool bHasParent = false;
            if (currentParentList.Count > 0) 
                bHasParent = true;
            removeBlankRows(lookupTable,theValuesLookup,bHasParent,doAllRows);
        }

        // removes badly formed rows
        private void removeBlankRows(PMTable lookupTable, PMValuesLookup theValuesLookup, bool hasParents, bool doAllRows) {
            //the user didn't enter in a file name, so the destination was left blank - we need to ignore that row
            propertyManagerWPFAppData.Instance.allowMarkDirty = false;
            // Without a lookup there is no column to test, so no rows are removed. Dirty marking
            // is still switched back on afterwards.
            if (theValuesLookup != null) {
                // Iterates backwards because rows are removed during the loop.
                for (int i = lookupTable.rows.Count - 1; i >= 0; i--) {
                    PMRow currentRow = lookupTable.rows[i] as PMRow;
                    // The cell is taken from the lookup's column. Rows that lack this cell are
                    // always kept.
                    PMColumn destinationNameCol = currentRow.getCell(theValuesLookup.column);
                    bool removeRow = destinationNameCol != null && destinationNameCol.theValue.Equals("");

                    //only delete blank rows if a parent has forced this blank row - if another row is formed using the
                    //same parent, delete it
                    if (removeRow && hasParents && !doAllRows) {
                        List<PMColumn> colsToMatch = new List<PMColumn>();

                        foreach (PMColumn aColumn in currentRow.columns.Values) {
                            if (aColumn != destinationNameCol) {
                                colsToMatch.Add(aColumn);
                            }
                        }
                        // The blank row is removed only when findMatchingRows returns more than
                        // one row with the same values in every other column. A blank row that at
                        // most one row shares these values with stays.
                        List<PMRow> matchingRows = lookupTable.findMatchingRows(colsToMatch);
                        removeRow = removeRow && (matchingRows.Count > 1);
                    }

                    if (removeRow) {
                        currentRow.RemoveElementNode();
                    }
                }
            }
            propertyManagerWPFAppData.Instance.allowMarkDirty = true;
        }

        // new active state code
        protected void removeBlankRows(PMTable lookupTable, PMValuesLookup theValuesLookup, OrderedDictionary currentParentList)
        {
            // Passes doAllRows as false, so a blank row is dropped only when another row shares
            // its parent values.
            removeBlankRows(lookupTable, theValuesLookup, currentParentList, false);
        }

        // removes the temporary tables created for the children by preUpdateMyDataChildren
        public virtual void removeUpdateMyDataChildrenTempTables() {
            // The keys are copied first because entries are removed during the loop. Walking
            // backwards keeps index i aligned with both the copy and the shrinking map.
            if (sheet.m_childrenUpdateTables.Count > 0) {
                PMVisibleElement[] commandControlNames = new PMVisibleElement[sheet.m_childrenUpdateTables.Count];
                sheet.m_childrenUpdateTables.Keys.CopyTo(commandControlNames, 0);
                for (int i = sheet.m_childrenUpdateTables.Count - 1; i >= 0; i--) {
                    PMTable localTable = sheet.m_childrenUpdateTables[i] as PMTable;
                    // The table's data-behind copy is found through the id plus dataBehindString
                    // naming and removed with it when present.
                    PMTable dataBehindTable = sheet.GetIdElement(localTable.id + dataBehindString) as PMTable;
                    sheet.m_childrenUpdateTables.Remove(commandControlNames[i]);
                    localTable.RemoveElementNode();
                    if (dataBehindTable != null) {
                        dataBehindTable.RemoveElementNode();
                    }
                }

            }
            // Cleared even when there were no snapshots, so the split numeric parent does not
            // carry over into the next edit.
            sheet.m_splitNumericParent = null;
        }

        // new active state code
        public void updateMyDataChildren(parentUpdateType updateType) {

            // The wait cursor is always reset after the update, but not if the update throws.
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            updateMyDataChildren(updateType, false);
            System.Windows.Input.Mouse.OverrideCursor = null;
        
        }
       
        // new active state code
        public void updateMyDataChildren(parentUpdateType updateType, bool minimizeCalls) {
            // Runs in two passes. The first classifies each child at its own level (thisLevel
            // true), updating its tables and returning the kind of update its own children must
            // get. The second passes that kind down (thisLevel false), which recurses into
            // updateMyDataChildren on the child. Every child is therefore updated before any
            // grandchild.
            if (CurrentDataChildren.Count > 0) {
                parentUpdateType pgpdUpdateType = updateType;
                List<parentUpdateType> childUpdateTypes = new List<parentUpdateType>();
                int val = CurrentDataChildren.Count;
                // With minimizeCalls set and several children, only the first child is handled in
                // this call.
                if (minimizeCalls && CurrentDataChildren.Count > 1) {
                    val = 1;
                }
                for (int i = 0; i < val; ++i) {
                    PMVisibleElement child = CurrentDataChildren[i] as PMVisibleElement;
                    if (child != null) {
                        PMTable postUpdateBehind = null;
                        // A clear needs no snapshot. Every other kind works only for children that
                        // preUpdateMyDataChildren registered.
                        if (updateType != parentUpdateType.clearValue) {
                            if (sheet.m_childrenUpdateTables.Contains(child)) {
                                PMTable childPreUpdatePMTable = sheet.m_childrenUpdateTables[child] as PMTable;
                                pgpdUpdateType = child.updateFromDataParent(updateType, childPreUpdatePMTable, this, true, false, out postUpdateBehind);
                            }
                        }
                        else {
                            pgpdUpdateType = child.updateFromDataParent(updateType, null, this, true, false, out postUpdateBehind);
                        }
                        // Replaces the child's pre-update table with the rebuilt one. The old
                        // table and its data behind copy are then removed from the sheet so
                        // temporary tables do not pile up.
                        if (sheet.m_childrenUpdateTables.Contains(child) && (postUpdateBehind != null)) {
                            PMTable temp = sheet.m_childrenUpdateTables[child] as PMTable;
                            sheet.m_childrenUpdateTables[child] = postUpdateBehind;
                            string behindName = temp.id + dataBehindString;
                            if (sheet.HasIdElement(behindName)) {
                                ((sheet.GetIdElement(behindName)) as PMTable).RemoveElementNode();
                            }
                            temp.RemoveElementNode();
                        }
                    }
                    // One entry is recorded per index handled, so the second loop reads
                    // childUpdateTypes[i] for the same i.
                    childUpdateTypes.Add(pgpdUpdateType);
                }
                for (int i = 0; i < val; ++i) {
                    pgpdUpdateType = childUpdateTypes[i];

                    PMVisibleElement child = CurrentDataChildren[i] as PMVisibleElement;
                    if (child != null) {
                        PMTable postUpdateBehind = null;
                        if (updateType != parentUpdateType.clearValue) {
                            if (sheet.m_childrenUpdateTables.Contains(child)) {
                                PMTable childPreUpdatePMTable = sheet.m_childrenUpdateTables[child] as PMTable;
                                // Second pass: the child now only forwards the recorded kind to
                                // its own children. minimizeCalls is passed on only for clears;
                                // every other kind reaches all grandchildren.
                                child.updateFromDataParent(pgpdUpdateType, childPreUpdatePMTable, this, false, false, out postUpdateBehind);
                            }
                        }
                        else {
                            child.updateFromDataParent(pgpdUpdateType, null, this, false, minimizeCalls, out postUpdateBehind);
                        }
                    }
                }
            }
        }

        // pass all the information and determine what kind of change grid I should do? reorder? addReoder? etc
        // will enumerate through all of its children if it has none or does nothing it returns 'doNothing'
        // pass the information to the children and collect there change grid
        // finally update based on 
        public virtual parentUpdateType updateFromDataParent(parentUpdateType updateType, PMTable preChangeTable, PMVisibleElement theParentCausingtheUpdate, bool thisLevel, bool minimizeCalls, out PMTable newPreChangeTable) {
            // newPreChangeTable is set only on the this-level path for updates other than clears.
            // The next-level path returns the incoming kind unchanged.
            newPreChangeTable = null;
            if (thisLevel) {
                return updateFromDataParentThisLevel(updateType, preChangeTable, theParentCausingtheUpdate, out newPreChangeTable);
            }
            else {
                updateFromDataParentNextlevel(updateType, minimizeCalls);
                return updateType;
            }
        }

        public void updateFromDataParentNextlevel(parentUpdateType updateType, bool minimizeCalls) {
            // Forwards clearValue, changeValue, the three reorder kinds and updateDataBehind down
            // one more level. doNothing and every other kind stop the cascade at this control, and
            // only a clear keeps minimizeCalls.
            switch (updateType) {
                case parentUpdateType.clearValue:
                    updateMyDataChildren(parentUpdateType.clearValue, minimizeCalls);
                    break;
                case parentUpdateType.changeValue:
                    updateMyDataChildren(parentUpdateType.changeValue, false);
                    break;
                case parentUpdateType.reorder:
                    updateMyDataChildren(parentUpdateType.reorder, false);
                    break;
                case parentUpdateType.subtractReorder:
                    updateMyDataChildren(parentUpdateType.subtractReorder, false);
                    break;
                case parentUpdateType.addReorder:
                    updateMyDataChildren(parentUpdateType.addReorder, false);
                    break;
                case parentUpdateType.updateDataBehind:
                    updateMyDataChildren(parentUpdateType.updateDataBehind, false);
                    break;
                case parentUpdateType.doNothing:
                default:
                    break;
            }
        }

        // pass all the information and determine what kind of change grid I should do? reorder? addReoder? etc
        // will enumerate through all of its children if it has none or does nothing it returns 'doNothing'
        // pass the information to the children and collect there change grid
        // finally update based on the parent changes
        public parentUpdateType updateFromDataParentThisLevel(parentUpdateType updateType, PMTable preChangeTable, PMVisibleElement theParentCausingtheUpdate, out PMTable tempTable) {

            // Defaults to the incoming kind, which is returned unchanged when this control has no
            // data parents and the update is not a clear.
            parentUpdateType returnVal = updateType;
            tempTable = null;
            PMTable dataBehindSelfTable = null;
            if (CurrentDataParentList.Count > 0 || updateType == parentUpdateType.clearValue) {
                PMTable tempPreUpdateDataBehind = null;
                if (updateType != parentUpdateType.clearValue) {
                    // The caller takes over tempTable through the out parameter and swaps it into
                    // m_childrenUpdateTables as the new pre-change table for the next level.
                    tempTable = PMTable.AddNewTable(sheet, sheet.tables);
                    // The subclass override fills tempTable with the new lookup rows and returns
                    // the new data-behind table. The false argument is passed through to that
                    // override.
                    dataBehindSelfTable = addInitialLookupRows(CurrentDataParentList, tempTable,false);
                    if (preChangeTable != null) {
                        // The previous data-behind state is the copy stored with the snapshot
                        // under preChangeTable.id plus dataBehindString.
                        string dataBehindPreUpdateTableName = preChangeTable.id + dataBehindString;
                        tempPreUpdateDataBehind = sheet.GetIdElement(dataBehindPreUpdateTableName) as PMTable;
                    }
                }
                dataBehindCompareResult dbResult = dataBehindCompareResult.dbChangeValue;
                switch (updateType) {
                    case parentUpdateType.rangeChangeValue:
                        // The change is classified by comparing the old and new data-behind tables
                        // rather than trusting the incoming kind. A range edit that really adds or
                        // removes rows is therefore handled as an add or a subtract.
                        dbResult = compareDataBehindTables(tempPreUpdateDataBehind, dataBehindSelfTable);
                        switch (dbResult) {
                            case dataBehindCompareResult.dbChangeValue:
                                updateRangeChangeFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                                returnVal = parentUpdateType.changeValue;
                                updateMyVisibilityChildren(parentUpdateType.changeValue);
                                break;
                            case dataBehindCompareResult.dbReorder:
                                reorderValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                                returnVal = parentUpdateType.reorder;
                                updateMyVisibilityChildren(parentUpdateType.reorder);
                                break;
                            case dataBehindCompareResult.dbAddReorder:
                                reorderAddValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                                returnVal = parentUpdateType.addReorder;
                                updateMyVisibilityChildren(parentUpdateType.addReorder);
                                break;
                            case dataBehindCompareResult.dbSubtractReorder:
                                reorderSubtractValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                                returnVal = parentUpdateType.subtractReorder;
                                updateMyVisibilityChildren(parentUpdateType.subtractReorder);
                                break;
                            case dataBehindCompareResult.dbDoNothing:
                            default:
                                // The tables are identical, so the rows are left alone and
                                // children are only told to refresh their data-behind tables.
                                returnVal = parentUpdateType.updateDataBehind;
                                break;
                        }
                        break;
                    case parentUpdateType.clearValue:
                        // Rebuilds the whole lookup through resetValuesLoop. No snapshot or
                        // temporary table is used, so tempTable stays null.
                        clearValueFromDataParent();
                        returnVal = parentUpdateType.clearValue;
                        updateMyVisibilityChildren(parentUpdateType.clearValue);
                        break;
                    case parentUpdateType.changeValue:
                        dbResult = compareDataBehindTables(tempPreUpdateDataBehind, dataBehindSelfTable);
                        switch (dbResult) {
                            case dataBehindCompareResult.dbChangeValue:
                                changeValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                                returnVal = parentUpdateType.changeValue;
                                updateMyVisibilityChildren(parentUpdateType.changeValue);
                                break;
                            case dataBehindCompareResult.dbReorder:
                                reorderValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                                returnVal = parentUpdateType.reorder;
                                updateMyVisibilityChildren(parentUpdateType.reorder);
                                break;
                            case dataBehindCompareResult.dbAddReorder:
                                reorderAddValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                                returnVal = parentUpdateType.addReorder;
                                updateMyVisibilityChildren(parentUpdateType.addReorder);
                                break;
                            case dataBehindCompareResult.dbSubtractReorder:
                                reorderSubtractValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                                returnVal = parentUpdateType.subtractReorder;
                                updateMyVisibilityChildren(parentUpdateType.subtractReorder);
                                break;
                            case dataBehindCompareResult.dbDoNothing:
                            default:
                                returnVal = parentUpdateType.updateDataBehind;
                                break;
                        }
                        break;
                    // Explicit adds and deletes skip the comparison and go straight to the add or
                    // subtract handler. They report the reorder form so that children take the
                    // same path.
                    case parentUpdateType.addValue:
                        reorderAddValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                        returnVal = parentUpdateType.addReorder;
                        updateMyVisibilityChildren(parentUpdateType.addReorder);
                        break;
                    case parentUpdateType.deleteValue:
                        reorderSubtractValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                        returnVal = parentUpdateType.subtractReorder;
                        updateMyVisibilityChildren(parentUpdateType.subtractReorder);
                        break;
                    case parentUpdateType.reorder:
                        reorderValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                        returnVal = parentUpdateType.reorder;
                        updateMyVisibilityChildren(parentUpdateType.reorder);
                        break;
                    case parentUpdateType.subtractReorder:
                        reorderSubtractValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                        returnVal = parentUpdateType.subtractReorder;
                        updateMyVisibilityChildren(parentUpdateType.subtractReorder);
                        break;
                    case parentUpdateType.addReorder:
                        reorderAddValueFromDataParent(tempTable, preChangeTable, theParentCausingtheUpdate);
                        returnVal = parentUpdateType.addReorder;
                        updateMyVisibilityChildren(parentUpdateType.addReorder);
                        break;
                    case parentUpdateType.updateDataBehind:
                        // Only the data-behind table is refreshed. The lookup rows and the
                        // visibility children are left unchanged.
                        updateDataBehindFromDataParent(dataBehindSelfTable);
                        returnVal = parentUpdateType.updateDataBehind;
                        break;
                    //split control updates appear to be inert at this level, they only involve
                    //the children.
                    case parentUpdateType.checkBoxValue:
                    case parentUpdateType.splitChangeValue:
                    case parentUpdateType.splitDeleteValue:
                    case parentUpdateType.addValueIndirect:
                    case parentUpdateType.addLevelOne:
                    case parentUpdateType.addSkipLevelOne:
                    case parentUpdateType.addLevelTwo:
                    case parentUpdateType.deleteLevelOne:
                    case parentUpdateType.deleteSkipLevelOne:
                    case parentUpdateType.deleteLevelTwo:
                    case parentUpdateType.changeLevelOne:
                    case parentUpdateType.changeSkipLevelOne:
                    case parentUpdateType.changeLevelTwo:
                    case parentUpdateType.doNothing:
                    default:
                        returnVal = parentUpdateType.doNothing;
                        break;
                }
            }
            return returnVal;
        }

        //
        // generates and sends down the dataBehindLookup table
        //
        private void updateDataBehindFromDataParent(PMTable tempDataBehindTable) {
            // The data-behind table is created on demand under the working table's id plus
            // dataBehindString. Freshly built data from the caller replaces its rows; without such
            // data, createDataBehindTable rebuilds it from this control.
            PMValuesLookup localValuesLookup = getValuesLookup();
            if (localValuesLookup != null) {
                PMTable parentTable = sheet.GetIdElement(localValuesLookup.table) as PMTable;
                if (parentTable != null) {
                    PMTable dataBehindTable = sheet.GetIdElement(parentTable.id + dataBehindString) as PMTable;
                    if (dataBehindTable == null) {
                        dataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                        dataBehindTable.id = parentTable.id + dataBehindString;
                    }
                    if (tempDataBehindTable != null) {
                        dataBehindTable.clearRows();
                        PMTable.copyTable(tempDataBehindTable, dataBehindTable);
                    }
                    else {
                        dataBehindTable = PMTable.createDataBehindTable(dataBehindTable, this);
                    }
                }
            }
        }

        /// <summary>
        /// Classifies how the data behind table changed by comparing the tables built from the old
        /// and new versions. nDropPre and nDropPost count the rows that table creation dropped on
        /// each side. A drop only on the old side means rows were added, and a drop only on the new
        /// side means rows were removed. The table contents decide the other cases.
        /// </summary>
        private dataBehindCompareResult compareDataBehindTables(PMTable preDataBehind, PMTable postDataBehind) {
            dataBehindCompareResult dbResult = dataBehindCompareResult.dbDoNothing;
            // Both sides are reduced by createTableFromDataBehindTable into temporary tables on
            // the sheet, so the comparison uses this control's view of each table.
            PMTable tempTable = PMTable.AddNewTable(sheet, sheet.tables);
            PMTable tempTable2 = PMTable.AddNewTable(sheet, sheet.tables);
            PMTable.createTableFromDataBehindTable(tempTable, preDataBehind, this);
            PMTable.createTableFromDataBehindTable(tempTable2, postDataBehind, this);
            // preDataBehind and postDataBehind are dereferenced without a check, so callers must
            // pass both tables. The temporary tables are removed before returning.
            int nDropPre = preDataBehind.rows.Count - tempTable.rows.Count;
            // Example: 6 old rows reduce to 4 (nDropPre 2) while 5 new rows reduce to 5 (nDropPost
            // 0). The result is then dbAddReorder, without the contents being compared.
            int nDropPost = postDataBehind.rows.Count - tempTable2.rows.Count;
            // With no drops on either side, same rows in another order give a reorder. For
            // example, A, B against B, A gives dbReorder.
            if ((nDropPre == 0) && (nDropPost == 0)) {

                if (PMTable.areTablesIdentical(tempTable, tempTable2)) {
                    dbResult = dataBehindCompareResult.dbDoNothing;
                } else if (PMTable.doTablesHaveSameRows(tempTable, tempTable2)) {
                    dbResult = dataBehindCompareResult.dbReorder;
                } else {
                    dbResult = dataBehindCompareResult.dbChangeValue;
                }
            }
            else if (nDropPost == 0) {
                dbResult = dataBehindCompareResult.dbAddReorder;
            }
            else if (nDropPre == 0) {
                dbResult = dataBehindCompareResult.dbSubtractReorder;
            }
            else if (PMTable.areTablesIdentical(tempTable, tempTable2)) {
                dbResult = dataBehindCompareResult.dbDoNothing;
            }
            else if (PMTable.doTablesHaveSameRows(tempTable, tempTable2)) {
                dbResult = dataBehindCompareResult.dbReorder;
            }
            else if (PMTable.isFirstSubsetOfSecond(tempTable, tempTable2)) {
                // Subset tests tell growth from shrinkage. For example, old A, B against new A, B,
                // C gives dbAddReorder, and the reverse gives dbSubtractReorder.
                dbResult = dataBehindCompareResult.dbAddReorder;
            }
            else if (PMTable.isFirstSubsetOfSecond(tempTable2, tempTable)) {
                dbResult = dataBehindCompareResult.dbSubtractReorder;
            }
            else {
                dbResult = dataBehindCompareResult.dbChangeValue;
            }
            // Both temporary tables are removed on every path, because the result is decided
            // before this point.
            tempTable.RemoveElementNode();
            tempTable2.RemoveElementNode();
            return dbResult;
        }

        /// <summary>
        /// Collects the distinct _min and _max values of the given rows and keeps them in ascending
        /// numeric order. The order follows the parsed decimal, not the string. Values that do not
        /// parse are dropped.
        /// </summary>
        private List<string> sortSplits(List<PMRow> splitRows, PMNumeric numericNode) {

            // Two parallel lists are kept. localSplitList holds the exact strings, so later
            // IndexOf lookups by text work, and localDecList holds the parsed values used for
            // ordering. Every insert goes to the same index in both.
            List<String> localSplitList = new List<String>();
            List<decimal> localDecList = new List<decimal>();

            foreach (PMRow aRow in splitRows) {
                PMColumn minCol = aRow.getCell(numericNode.id + "_min");
                PMColumn maxCol = aRow.getCell(numericNode.id + "_max");
                decimal decMin = 0;
                decimal decMax = 0;
                if (minCol != null && maxCol != null) {
                    // The first row seeds the list with its min and then its max, with no ordering
                    // check. This assumes that row has min not greater than max.
                    if (localSplitList.Count == 0) {
                        if (decimal.TryParse(minCol.theValue, out decMin)) {
                            localSplitList.Add(minCol.theValue);
                            localDecList.Add(decMin);
                        }
                        if (decimal.TryParse(maxCol.theValue, out decMax)) {
                            localSplitList.Add(maxCol.theValue);
                            localDecList.Add(decMax);
                        }
                    }
                    else {
                        // Duplicates are detected by string text only, so "2" and "2.0" would both
                        // be kept as entries of equal value.
                        if (!localSplitList.Contains(minCol.theValue) && decimal.TryParse(minCol.theValue, out decMin)) {
                            bool foundSpot = false;
                            // Insertion sort from the end: a value goes right after the last entry
                            // smaller than it, or at the front. Example: inserting 5 into 2, 8
                            // gives 2, 5, 8.
                            for (int i = localDecList.Count - 1; i >= 0; i--) {
                                // An equal decimal value is not greater, so a new entry equal to
                                // an existing one is placed in front of it.
                                if (decMin > localDecList[i]) {
                                    localDecList.Insert(i + 1, decMin);
                                    localSplitList.Insert(i + 1, minCol.theValue);
                                    foundSpot = true;
                                    break;
                                }
                            }
                            if (!foundSpot) {
                                localDecList.Insert(0, decMin);
                                localSplitList.Insert(0, minCol.theValue);
                            }
                        }
                        if (!localSplitList.Contains(maxCol.theValue) && decimal.TryParse(maxCol.theValue, out decMax)) {
                            bool foundSpot = false;
                            for (int i = localDecList.Count - 1; i >= 0; i--) {
                                if (decMax > localDecList[i]) {
                                    localDecList.Insert(i + 1, decMax);
                                    localSplitList.Insert(i + 1, maxCol.theValue);
                                    foundSpot = true;
                                    break;
                                }
                            }
                            if (!foundSpot) {
                                localDecList.Insert(0, decMax);
                                localSplitList.Insert(0, maxCol.theValue);
                            }
                        }
                    }
                }
            }
            return localSplitList;
        }

        /// <summary>
        /// Applies a parent numeric's range edit to every row of the child table whose parent
        /// columns matched the old row. If the matching rows hold more than one distinct split
        /// label, the split points are respread across the new range. Otherwise only the min, max
        /// and increment values are copied over.
        /// </summary>
        private void makeRangeChangeFromDataParent(PMTable preChangeBehindTable, PMTable postChangeBehindTable, PMRow newRow, PMRow oldRow, PMTable tableToChange, PMNumeric numericNode) {

            // column values of interest, use them to test for a matching row
            PMColumn newMinCol = newRow.getCell(numericNode.id + "_min");
            PMColumn newMaxCol = newRow.getCell(numericNode.id + "_max");
            PMColumn newIncCol = newRow.getCell(numericNode.id + "_inc");
            PMColumn oldMinCol = oldRow.getCell(numericNode.id + "_min");
            PMColumn oldMaxCol = oldRow.getCell(numericNode.id + "_max");
            PMColumn oldIncCol = oldRow.getCell(numericNode.id + "_inc");

            // a flag to detect a non match, uses the origin column values as well to prevent a duplicate row creation where we should be splitting the column
            bool splitValues = false;

            // our list of matching rows
            List<PMRow> preRowVals = new List<PMRow>();
            // preRowVals collects every matching row that must be updated. prepreSplitRowVals
            // keeps one row per distinct min and max pair and is what sortSplits receives.
            List<PMRow> prepreSplitRowVals = new List<PMRow>();

            // special column names to be used when originizing a split range - if we have a duplicate row where only the absolute min max is changed
            //             we need to split the label in place rather than generate a duplicate row
            string origMaxColName = numericNode.id + "_origMax";
            string origMinColName = numericNode.id + "_origMin";

            // A working row matches when all of oldRow's columns agree with it. For _min and _max
            // columns the row's origin value is compared when it has one, so split portions still
            // match the parent's old whole range.
            foreach (PMRow tempRow in tableToChange.rows.Values) {

                // we need to test if each value corresponds to a matching each for a match prior to changing values
                bool isMatching = true;
                foreach (PMColumn tempCol in oldRow.columns.Values) {
                    PMColumn cellToTest = null;
                    // here we test the origin values, not the updated ranged values, because the updated range will blank out the origin fields if they are not filled in
                    if (tempCol.name.Length >= 4 && tempCol.name.Substring(tempCol.name.Length - 4, 4).Equals("_min")) {
                        // Example: for oldRow column N1_min the candidate's N1_origMin is tested
                        // when present, otherwise its N1_min.
                        string origMinCandidateName = tempCol.name.Substring(0, tempCol.name.Length - 4) + "_origMin";
                        PMColumn tempMinCol = tempRow.getCell(origMinCandidateName);
                        if (tempMinCol != null) {
                            cellToTest = tempMinCol;
                        } else {
                            cellToTest = tempRow.getCell(tempCol.name);
                        }
                    } else if (tempCol.name.Length >= 4 && tempCol.name.Substring(tempCol.name.Length - 4, 4).Equals("_max")) {
                        string origMaxCandidateName = tempCol.name.Substring(0, tempCol.name.Length - 4) + "_origMax";
                        PMColumn tempMaxCol = tempRow.getCell(origMaxCandidateName);
                        if (tempMaxCol != null) {
                            cellToTest = tempMaxCol;
                        } else {
                            cellToTest = tempRow.getCell(tempCol.name);
                        }
                    } else {
                        cellToTest = tempRow.getCell(tempCol.name);
                    }
                    // A missing cell counts as a mismatch, except for the orig columns, which only
                    // split rows carry. The _inc values are never compared, so an increment change
                    // does not stop a match.
                    if ((cellToTest == null && tempCol.name != origMinColName && tempCol.name != origMaxColName) || (cellToTest != null && cellToTest.theValue != tempCol.theValue && !(cellToTest.name.Length >= 4 && cellToTest.name.Substring(cellToTest.name.Length - 4).Equals("_inc")))) {
                        isMatching = false;
                        break;
                    }
                }
                if (isMatching) {

                    // if this row has the origin fields, we have to consider splitting a pre-existing label rather than adding a new one
                    PMColumn copyOrigMin = tempRow.getCell(origMinColName);
                    PMColumn copyOrigMax = tempRow.getCell(origMaxColName);
                    // splitValues becomes true as soon as any matching row carries both origin
                    // columns for this numeric.
                    if (copyOrigMin != null && copyOrigMax != null) {
                        splitValues = true;
                    }
                    preRowVals.Add(tempRow);

                    PMColumn copyMin = tempRow.getCell(numericNode.id + "_min");
                    PMColumn copyMax = tempRow.getCell(numericNode.id + "_max");

                    // here we construct a unqiue set of split row candidates - that is we remove any potential row candidates where the cell label is
                    // already represented
                    if (copyMax != null && copyMin != null) {
                        bool addToSplitPreRowVals = true;
                        foreach (PMRow candidateRow in prepreSplitRowVals) {
                            PMColumn candMinCol = candidateRow.getCell(numericNode.id + "_min");
                            PMColumn candMaxCol = candidateRow.getCell(numericNode.id + "_max");
                            if (candMinCol != null && candMaxCol != null) {
                               
                                // Two rows are the same split label when both their min and max
                                // strings agree.
                                if (candMaxCol.theValue == copyMax.theValue && candMinCol.theValue == copyMin.theValue) {
                                    addToSplitPreRowVals = false;
                                    break;
                                }
                            }
                        }
                        if (addToSplitPreRowVals) {
                            prepreSplitRowVals.Add(tempRow);
                        }
                    }
                }
            }

            // when we have more than one modifiable value we have a numeric label and therefore want to enact splitting behavior
            // more common behavior should still be to update single row/label, since this whole method triggers on a range update (instead of a full sweeping parent-type change)
            if (splitValues && prepreSplitRowVals.Count > 1) {

                // splitsList is in ascending order. For example, portions 0-4 and 4-10 give the
                // splits 0, 4, 10.
                List<string> splitsList = sortSplits(prepreSplitRowVals, numericNode);
                List<string> vbList = new List<string>();
                // These are indexes into splitsList. They default to the first and last split when
                // no split lies beyond the new bounds.
                int minValueValid = 0;
                int maxValueValid = splitsList.Count - 1;
                decimal testValueDec = 0;
                decimal maxValueDec = 0;
                decimal minValueDec = 0;

                // first split at or above the new maximum
                for (int s = 0; s < splitsList.Count; s++) {
                    if (decimal.TryParse(splitsList[s], out testValueDec) && newMaxCol != null &&
                        decimal.TryParse(newMaxCol.theValue, out maxValueDec) && maxValueDec <= testValueDec) {
                        maxValueValid = s;
                        break;
                    }
                }
                // last split at or below the new minimum
                for (int s = splitsList.Count - 1; s >= 0; s--) {
                    if (decimal.TryParse(splitsList[s], out testValueDec) && newMinCol != null &&
                        decimal.TryParse(newMinCol.theValue, out minValueDec) && minValueDec >= testValueDec) {
                        minValueValid = s;
                        break;
                    }
                }

                // When keepDefaultSpans holds, these defaults give lowEnd 1 and highStart 0.
                // lowEnd is then greater than highStart, so the even spread branch below always
                // runs.
                int lowStart = 0;
                int lowEnd = 1;
                int highStart = 0;
                int highEnd = splitsList.Count - 1;
                // The computed spans are kept only when the new minimum falls in the top two
                // splits, the new maximum falls in the bottom two, or the two lie at most one
                // split apart. Otherwise the span below the new minimum ends just above it, and
                // the span above the new maximum starts just below it.
                bool keepDefaultSpans = (minValueValid >= 0 && minValueValid >= splitsList.Count - 2) ||
                                        (maxValueValid >= 0 && maxValueValid <= 1) ||
                                        (maxValueValid - minValueValid <= 1 && maxValueValid >= minValueValid);
                // Example: splits 0, 4, 10 and a new range 2..8 give minValueValid 0 and
                // maxValueValid 2, so the defaults are not kept. lowEnd becomes 1 and highStart
                // becomes 1.
                if (!keepDefaultSpans) {
                    lowEnd = minValueValid + 1;
                    highStart = maxValueValid - 1;
                }

                // When the low span ends beyond the point where the high span starts, no split can
                // be kept. All split values are then spread evenly between the new minimum and
                // maximum.
                if (lowEnd > highStart) {
                    // spread the splits evenly across the new range
                    minValueDec = 0;
                    maxValueDec = 1;
                    if (newMinCol != null) {
                        decimal.TryParse(newMinCol.theValue, out minValueDec);
                    }
                    if (newMaxCol != null) {
                        decimal.TryParse(newMaxCol.theValue, out maxValueDec);
                    }
                    // Example: a new range of 0..10 over 5 stored splits gives a step of 2. The
                    // list becomes 0, 2, 4, 6, 10. The last value is the new maximum itself, so
                    // the final gap can differ from the step.
                    decimal step = decimal.Divide(maxValueDec - minValueDec, splitsList.Count);
                    // vbList must end up with exactly splitsList.Count entries so the indexes line
                    // up in the update loop. Here those are the new min, Count minus 2 inner
                    // points, and the new max.
                    vbList.Add(newMinCol != null ? newMinCol.theValue : "0");
                    for (decimal d = 1; d < splitsList.Count - 1; d++) {
                        vbList.Add(System.Convert.ToString(minValueDec + step * d));
                    }
                    vbList.Add(newMaxCol != null ? newMaxCol.theValue : "1");
                } else {
                    // respread the splits below the new minimum, keep the ones in between and respread the ones above the new maximum
                    vbList.Add(newMinCol != null ? newMinCol.theValue : "0");
                    // Continuing the example splits 0, 4, 10 with range 2..8: lowStep is (4 - 2) /
                    // 1 and highStep is (8 - 4) / 1, and no inner points are added. vbList becomes
                    // 2, 4, 8, so the outer splits move to the new bounds and 4 is kept.
                    minValueDec = 0;
                    if (newMinCol != null) {
                        decimal.TryParse(newMinCol.theValue, out minValueDec);
                    }
                    decimal lowEndDec = 1;
                    if (lowEnd < splitsList.Count) {
                        decimal.TryParse(splitsList[lowEnd], out lowEndDec);
                    }
                    decimal lowStep = 1;
                    if (lowEnd > lowStart) {
                        // Spreads the splits below lowEnd evenly between the new min and the split
                        // at lowEnd.
                        lowStep = decimal.Divide(lowEndDec - minValueDec, lowEnd - lowStart);
                    }
                    for (int s = lowStart + 1; s < lowEnd; s++) {
                        vbList.Add(System.Convert.ToString(minValueDec + (s - lowStart) * lowStep));
                    }
                    vbList.Add(splitsList[lowEnd]);
                    if (lowEnd < highStart) {
                        for (int s = lowEnd + 1; s < highStart; s++) {
                            vbList.Add(splitsList[s]);
                        }
                        vbList.Add(splitsList[highStart]);
                    }
                    // These fallbacks (0, 1, 2, 3) apply only when the new bound column is missing
                    // or its value does not parse. In that case a steadily increasing sequence is
                    // still produced.
                    maxValueDec = 3;
                    if (newMaxCol != null) {
                        decimal.TryParse(newMaxCol.theValue, out maxValueDec);
                    }
                    decimal highStep = 1;
                    decimal highStartDec = 2;
                    if (highStart < splitsList.Count) {
                        decimal.TryParse(splitsList[highStart], out highStartDec);
                    }
                    if (highEnd > highStart) {
                        // Spreads the splits above highStart evenly between that split and the new
                        // max.
                        highStep = decimal.Divide(maxValueDec - highStartDec, highEnd - highStart);
                    }
                    for (int s = highStart + 1; s < highEnd; s++) {
                        vbList.Add(System.Convert.ToString(highStartDec + (s - highStart) * highStep));
                    }
                    vbList.Add(newMaxCol != null ? newMaxCol.theValue : "3");
                }

                // Every matching row is updated, duplicates of the same label included, so those
                // rows stay consistent with each other.
                foreach (PMRow localRow in preRowVals) {
                    foreach (PMColumn localCol in localRow.columns.Values) {

                        // when we actually update our columns to reflect the split change, some column values must be left unaltered to preserve unique behavior,
                        // such as the origin values
                        if (localCol.name == numericNode.id + "_min" || localCol.name == numericNode.id + "_max") {
                            // vbList is built in the same order as splitsList. A split value found
                            // at index k is therefore replaced by the respread value at the same
                            // index.
                            if (splitsList.Contains(localCol.theValue)) {
                                int gulp = splitsList.IndexOf(localCol.theValue);
                                if (vbList[gulp] != localCol.theValue) {
                                    localCol.theValue = vbList[gulp];
                                }
                            }
                        } else if (localCol.name == numericNode.id + "_inc") {
                            // The increment and the origin columns follow the parent's new values
                            // only when that value actually changed in the parent's row.
                            if (newIncCol != null && oldIncCol != null && newIncCol.theValue != oldIncCol.theValue) {
                                localCol.theValue = newIncCol.theValue;
                            }
                        } else if (localCol.name == numericNode.id + "_origMin") {
                            if (newMinCol != null && oldMinCol != null && newMinCol.theValue != oldMinCol.theValue) {
                                localCol.theValue = newMinCol.theValue;
                            }
                        } else if (localCol.name == numericNode.id + "_origMax") {
                            if (newMaxCol != null && oldMaxCol != null && newMaxCol.theValue != oldMaxCol.theValue) {
                                localCol.theValue = newMaxCol.theValue;
                            }
                        }
                    }
                }
            } else {
                // One label, or no origin columns: the bounds and the increment are copied
                // straight from the parent's new row. An origin bound is moved only while it still
                // equals the parent's old bound; an origin that already differs is left alone.
                foreach (PMRow aRow in preRowVals) {
                    PMColumn minOrigCol = aRow.getCell(origMinColName);
                    PMColumn maxOrigCol = aRow.getCell(origMaxColName);
                    // newMinCol and oldMinCol are dereferenced here without a null check. Only a
                    // row that has an _origMin cell reaches this point.
                    if (minOrigCol != null && newMinCol.theValue != oldMinCol.theValue) {
                        if (minOrigCol.theValue == oldMinCol.theValue) {
                            if (aRow.getCell(numericNode.id + "_min") != null) {
                                minOrigCol.theValue = newMinCol.theValue;
                            }
                        }
                    }
                    if (maxOrigCol != null && newMaxCol.theValue != oldMaxCol.theValue) {
                        if (maxOrigCol.theValue == oldMaxCol.theValue) {
                            if (aRow.getCell(numericNode.id + "_max") != null) {
                                maxOrigCol.theValue = newMaxCol.theValue;
                            }
                        }
                    }
                    if (newMinCol != null && oldMinCol != null && newMinCol.theValue != oldMinCol.theValue) {
                        PMColumn rowMinCol = aRow.getCell(numericNode.id + "_min");
                        if (rowMinCol != null) {
                            rowMinCol.theValue = newMinCol.theValue;
                        }
                    }
                    if (newMaxCol != null && oldMaxCol != null && newMaxCol.theValue != oldMaxCol.theValue) {
                        PMColumn rowMaxCol = aRow.getCell(numericNode.id + "_max");
                        if (rowMaxCol != null) {
                            rowMaxCol.theValue = newMaxCol.theValue;
                        }
                    }
                    if (newIncCol != null && oldIncCol != null && newIncCol.theValue != oldIncCol.theValue) {
                        PMColumn rowIncCol = aRow.getCell(numericNode.id + "_inc");
                        if (rowIncCol != null) {
                            rowIncCol.theValue = newIncCol.theValue;
                        }
                    }
                }
            }
        }

        // new active state code
        public virtual void updateRangeChangeFromDataParent(PMTable postChangeTable, PMTable preChangeTable, PMVisibleElement theParentCausingTheChange) {
            // Only a numeric parent can cause a range change; other parents leave the tables
            // untouched. Rows are paired by index, so the old and new snapshots must have the same
            // count and order. Otherwise only the data-behind copy below is refreshed.
            if (theParentCausingTheChange != null) {
                PMNumeric parentNumeric = theParentCausingTheChange as PMNumeric;
                if (parentNumeric != null) {
                    PMValuesLookup localValuesLookup = getValuesLookup();
                    if (localValuesLookup != null) {
                        PMTable parentWorkingTable = sheet.GetIdElement(localValuesLookup.table) as PMTable;
                        if (parentWorkingTable != null) {
                            if (preChangeTable.rows.Count == postChangeTable.rows.Count) {
                                for (int i = 0; i < postChangeTable.rows.Count; i++) {
                                    PMRow postRow = postChangeTable.rows[i] as PMRow;
                                    PMRow preRow = preChangeTable.rows[i] as PMRow;
                                    if (preRow != null && postRow != null) {

                                        // compare that both preChangeTable and postChangeTable have the same 'matchable columns' (ie. rows have multiple columns 
                                        // but some columns may be changed without meaning the rows don't match)
                                        PMColumn newMinCol = postRow.getCell(parentNumeric.id + "_min");
                                        PMColumn newMaxCol = postRow.getCell(parentNumeric.id + "_max");
                                        PMColumn oldMinCol = preRow.getCell(parentNumeric.id + "_min");
                                        PMColumn oldMaxCol = preRow.getCell(parentNumeric.id + "_max");

                                        // Only rows whose parent min or max text changed are
                                        // processed. A change to the increment alone does not
                                        // reach makeRangeChangeFromDataParent here.
                                        if ((oldMinCol != null && newMinCol != null && oldMinCol.theValue != newMinCol.theValue) ||
                                            (oldMaxCol != null && newMaxCol != null && oldMaxCol.theValue != newMaxCol.theValue)) {
                                            makeRangeChangeFromDataParent(preChangeTable, postChangeTable, postRow, preRow,
                                            parentWorkingTable, parentNumeric);
                                        }
                                    }
                                }
                            }
                            // The working table's data behind copy is replaced by the new one, or
                            // rebuilt if none exists.
                            PMTable parentWorkingDataBehindTable = sheet.GetIdElement(parentWorkingTable.id + dataBehindString) as PMTable;
                            if (parentWorkingDataBehindTable == null) {
                                parentWorkingDataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                                parentWorkingDataBehindTable.id = parentWorkingTable.id + dataBehindString;
                            }
                            
                            if (sheet.HasIdElement(postChangeTable.id + dataBehindString)) {
                                parentWorkingDataBehindTable.clearRows();
                                PMTable.copyTable(sheet.GetIdElement(postChangeTable.id + dataBehindString) as PMTable, parentWorkingDataBehindTable);
                            } else {
                                parentWorkingDataBehindTable = PMTable.createDataBehindTable(parentWorkingDataBehindTable, this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows are paired by index. The first differing column marks the pair as changed, and the
        /// pair is applied once through makeChangeFromDataParent.
        /// </summary>
        public virtual void changeValueFromDataParent(PMTable postChangeTable, PMTable preChangeTable, PMVisibleElement theParentCausingTheChange) {
            if (theParentCausingTheChange != null) {
                PMVisibleElement parentCompatible = theParentCausingTheChange as PMVisibleElement;
                if (parentCompatible != null) {
                    PMValuesLookup localValuesLookup = getValuesLookup();
                    if (localValuesLookup != null) {
                        PMTable parentWorkingTable = sheet.GetIdElement(localValuesLookup.table) as PMTable;
                        if (parentWorkingTable != null) {
                            // Row counts must match for a plain value change. Otherwise only the
                            // data behind table is refreshed.
                            if (preChangeTable.rows.Count == postChangeTable.rows.Count) {
                                for (int i = 0; i < postChangeTable.rows.Count; i++) {
                                    PMRow postRow = postChangeTable.rows[i] as PMRow;
                                    PMRow preRow = preChangeTable.rows[i] as PMRow;
                                    if (preRow != null && postRow != null) {
                                        for (int j = 0; j < postRow.columns.Count; j++) {
                                            // Columns are compared by position, so both rows must
                                            // list their columns in the same order.
                                            if (preRow.columns[j] is PMColumn && postRow.columns[j] is PMColumn && ((preRow.columns[j] as PMColumn).theValue != (postRow.columns[j] as PMColumn).theValue)) {
                                                makeChangeFromDataParent(postRow, preRow,
                                                parentWorkingTable, parentCompatible);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            PMTable parentWorkingDataBehindTable = sheet.GetIdElement(parentWorkingTable.id + dataBehindString) as PMTable;
                            if (parentWorkingDataBehindTable == null) {
                                parentWorkingDataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                                parentWorkingDataBehindTable.id = parentWorkingTable.id + dataBehindString;
                            }
                            if (sheet.HasIdElement(postChangeTable.id + dataBehindString)) {
                                parentWorkingDataBehindTable.clearRows();
                                PMTable.copyTable(sheet.GetIdElement(postChangeTable.id + dataBehindString) as PMTable, parentWorkingDataBehindTable);
                            } else {
                                parentWorkingDataBehindTable = PMTable.createDataBehindTable(parentWorkingDataBehindTable, this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves every working row that matches the new parent row up to the position of the first
        /// row that matches the old parent row. Rows are inserted in reverse so their relative
        /// order is kept.
        /// </summary>
        private void reorderChangeFromDataParent(PMRow postChangeRow, PMRow preChangeRow, PMTable localTable, PMVisibleElement parent) {
            // Example: working rows A1, B1, A2, B2 with old parent row A and new parent row B. The
            // first A row is at index 0, and the B rows after it move in front of it, giving B1,
            // B2, A1, A2.
            int localChangeAt = 0;
            for (int i = 0; i < localTable.rows.Count; i++) {
                PMRow localRow = localTable.rows[i] as PMRow;
                if (localRow != null) {
                    if (PMRow.equalRows(localRow, preChangeRow, id,true)) {
                        localChangeAt = i;
                        OrderedDictionary reorderedRows = new OrderedDictionary();
                        for (int j = i + 1; j < localTable.rows.Count; j++) {
                            PMRow currRow = localTable.rows[j] as PMRow;
                            if (PMRow.equalRows(postChangeRow, currRow, id,true)) {
                                reorderedRows.Add(currRow.id, currRow);
                            }
                        }
                        for (int j = reorderedRows.Count - 1; j >= 0; j--) {
                            PMRow reorderedPMRow = reorderedRows[j] as PMRow;
                            localTable.rows.Remove(reorderedPMRow.id);
                            localTable.rows.Insert(localChangeAt, reorderedPMRow.id, reorderedPMRow);
                        }
                        break;
                    }
                }
            }
            // Brings the table's XML into line with the moved rows in memory.
            PMElementNode.ReorderXml(localTable);
        }

        /// <summary>
        /// Copies the new values onto every working row whose columns match the old row. The
        /// _origMin and _origMax columns are skipped while matching so split rows still match.
        /// </summary>
        private void makeChangeFromDataParent(PMRow postChangeRow, PMRow preChangeRow, PMTable localTable, PMVisibleElement parent) {
            // Any column whose name ends in origMin or origMax is left out of the match; names of
            // 7 characters or fewer are always compared. A matching row gets every value of the
            // new row for columns it already has; columns it lacks are not added.
            foreach (PMRow currentRow in localTable.rows.Values) {
                bool doesRowMatch = true;
                foreach (PMColumn theColumn in preChangeRow.columns.Values) {
                    if (theColumn.name.Length > 7) {
                        string colSuffix = theColumn.name.Substring(theColumn.name.Length - 7);
                        if (colSuffix == "origMin") {
                            continue;
                        }
                        if (colSuffix == "origMax") {
                            continue;
                        }
                    }
                    PMColumn colToCompare = currentRow.getCell(theColumn.name);
                    if (colToCompare == null) {
                        doesRowMatch = false;
                        break;
                    }
                    if (theColumn.theValue != colToCompare.theValue) {
                        doesRowMatch = false;
                        break;
                    }
                }
                if (doesRowMatch) {
                    foreach (PMColumn theColumn in postChangeRow.columns.Values) {
                        PMColumn colToChange = currentRow.getCell(theColumn.name);
                        if (colToChange != null && theColumn.theValue != colToChange.theValue) {
                            colToChange.theValue = theColumn.theValue;
                        }
                    }
                }
            }
        }

        // new active state code
        public virtual void reorderValueFromDataParent(PMTable postChangeTable, PMTable preChangeTable, PMVisibleElement theParentCausingTheChange) {
            // Rows are walked in order. At the first mismatched position the working table is
            // reordered, and the snapshot is patched by moving the matching later row up to i.
            // Later positions therefore compare against the order as already changed.
            PMVisibleElement parentCompatible = theParentCausingTheChange as PMVisibleElement;
            if (parentCompatible != null) {
                PMValuesLookup localValuesLookup = getValuesLookup();
                if (localValuesLookup != null) {
                    PMTable parentWorkingTable = sheet.GetIdElement(localValuesLookup.table) as PMTable;
                    if (parentWorkingTable != null) {
                        if (preChangeTable.rows.Count == postChangeTable.rows.Count) {
                            for (int i = 0; i < postChangeTable.rows.Count; i++) {
                                PMRow postRow = postChangeTable.rows[i] as PMRow;
                                PMRow preRow = preChangeTable.rows[i] as PMRow;
                                if (preRow != null && postRow != null && !PMRow.equalRows(preRow, postRow, id,false)) {
                                    reorderChangeFromDataParent(postRow, preRow,
                                    parentWorkingTable, parentCompatible);

                                    // keep the prechange table in step with the reordering, as the other reorder methods below do
                                    for (int k = i + 1; k < preChangeTable.rows.Count; k++) {
                                        PMRow currRow = preChangeTable.rows[k] as PMRow;
                                        if (PMRow.equalRows(postRow, currRow,id, false)) {
                                            preChangeTable.rows.Remove(currRow.id);
                                            preChangeTable.rows.Insert(i, currRow.id, currRow);
                                            break;
                                        }
                                    }
                                }
                            }
                            // The snapshot's XML is brought into line with the reordered rows.
                            PMElementNode.ReorderXml(preChangeTable);
                        }
                        PMTable parentWorkingDataBehindTable = sheet.GetIdElement(parentWorkingTable.id + dataBehindString) as PMTable;
                        if (parentWorkingDataBehindTable == null) {
                            parentWorkingDataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                            parentWorkingDataBehindTable.id = parentWorkingTable.id + dataBehindString;
                        }
                        if (sheet.HasIdElement(postChangeTable.id + dataBehindString)) {
                            parentWorkingDataBehindTable.clearRows();
                            PMTable.copyTable(sheet.GetIdElement(postChangeTable.id + dataBehindString) as PMTable, parentWorkingDataBehindTable);
                        } else {
                            parentWorkingDataBehindTable = PMTable.createDataBehindTable(parentWorkingDataBehindTable, this);
                        }
                    }
                }
            }
        }

        // new active state code
        public virtual void reorderSubtractValueFromDataParent(PMTable postChangeTable, PMTable preChangeTable, PMVisibleElement theParentCausingTheChange) {
            PMVisibleElement parentCompatible = theParentCausingTheChange as PMVisibleElement;
            if (parentCompatible != null) {
                PMValuesLookup localValuesLookup = getValuesLookup();
                if (localValuesLookup != null) {
                    PMTable parentWorkingTable = sheet.GetIdElement(localValuesLookup.table) as PMTable;
                    if (parentWorkingTable != null) {
                        // Walks old rows (j) and new rows (k) in step. An old row found nowhere
                        // later in the new list is marked deleted, and k steps back so the same
                        // new row meets the next old row. An old row found later has only moved;
                        // the old row that matches the new row is pulled up to j and the working
                        // table reordered.
                        OrderedDictionary deletedRows = new OrderedDictionary();
                        if (preChangeTable.rows.Count >= postChangeTable.rows.Count) {
                            // When no new rows remain, every old row is deleted from the working
                            // table.
                            if (postChangeTable.rows.Count == 0) {
                                for (int i = 0; i < preChangeTable.rows.Count; i++) {
                                    PMRow preRow = preChangeTable.rows[i] as PMRow;
                                    deleteValueFromDataParent(preRow,
                                    parentWorkingTable, parentCompatible);
                                }
                            }
                            else {
                                int j = -1; int k = -1;
                                // Example: old A, B, C and new A, C. B is not found after index 1
                                // of the new list, so it is marked deleted, k steps back, and C is
                                // then compared with C.
                                while ((j < preChangeTable.rows.Count - 1) && (k < postChangeTable.rows.Count - 1)) {
                                    j++;
                                    k++;
                                    PMRow postRow = postChangeTable.rows[k] as PMRow;
                                    PMRow preRow = preChangeTable.rows[j] as PMRow;

                                    if (preRow != null && postRow != null && !PMRow.equalRows(preRow, postRow, id,false)) {
                                        bool foundInRestOfPost = false;
                                        for (int m = k + 1; m < postChangeTable.rows.Count; m++) {
                                            PMRow currRow = postChangeTable.rows[m] as PMRow;
                                            if (PMRow.equalRows(preRow, currRow,id, false)) {
                                                foundInRestOfPost = true;
                                                break;
                                            }
                                        }
                                        if (!foundInRestOfPost) {
                                            deletedRows.Add(preRow.id, preRow);
                                            k--;
                                        }
                                        else {
                                            bool foundInRestOfPre = false;
                                            for (int m = j + 1; m < preChangeTable.rows.Count; m++) {
                                                PMRow currRow = preChangeTable.rows[m] as PMRow;
                                                if (PMRow.equalRows(postRow, currRow,id, false)) {
                                                    preChangeTable.rows.Remove(currRow.id);
                                                    preChangeTable.rows.Insert(j, currRow.id, currRow);
                                                    foundInRestOfPre = true;
                                                    break;
                                                }
                                            }
                                            if (foundInRestOfPre) {
                                                reorderChangeFromDataParent(postRow, preRow,
                                                parentWorkingTable, parentCompatible);
                                            }
                                        }
                                    }
                                }

                                // the remaining prechange rows were removed as well
                                if (j < preChangeTable.rows.Count - 1) {
                                    for (int m = j + 1; m < preChangeTable.rows.Count; m++) {
                                        PMRow currRow = preChangeTable.rows[m] as PMRow;
                                        deletedRows.Add(currRow.id, currRow);
                                    }
                                }
                                // The marked deletions are applied to the working table only after
                                // the walk, one row at a time through deleteValueFromDataParent.
                                PMElementNode.ReorderXml(preChangeTable);
                                for (int i = 0; i < deletedRows.Count; i++) {
                                    deleteValueFromDataParent(deletedRows[i] as PMRow,
                                    parentWorkingTable, parentCompatible);

                                }
                            }
                        }
                        PMTable parentWorkingDataBehindTable = sheet.GetIdElement(parentWorkingTable.id + dataBehindString) as PMTable;
                        if (parentWorkingDataBehindTable == null) {
                            parentWorkingDataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                            parentWorkingDataBehindTable.id = parentWorkingTable.id + dataBehindString;
                        }
                        if (sheet.HasIdElement(postChangeTable.id + dataBehindString)) {
                            parentWorkingDataBehindTable.clearRows();
                            PMTable.copyTable(sheet.GetIdElement(postChangeTable.id + dataBehindString) as PMTable, parentWorkingDataBehindTable);
                        } else {
                            parentWorkingDataBehindTable = PMTable.createDataBehindTable(parentWorkingDataBehindTable, this);
                        }
                    }
                }
            }
        }

        // new active state code
        public virtual void reorderAddValueFromDataParent(PMTable postChangeTable, PMTable preChangeTable, PMVisibleElement theParentCausingTheChange) {
            PMVisibleElement parentCompatible = theParentCausingTheChange as PMVisibleElement;
            if (parentCompatible != null) {
                PMValuesLookup localValuesLookup = getValuesLookup();
                if (localValuesLookup != null) {
                    PMTable parentWorkingTable = sheet.GetIdElement(localValuesLookup.table) as PMTable;
                    if (parentWorkingTable != null) {
                        // Mirror of the subtract walk. A new row that has no later match among the
                        // old rows is recorded as added, together with the old index it belongs in
                        // front of. Example: old A, C and new A, B, C. B is added with index 1, so
                        // it is inserted before the rows matching C.
                        OrderedDictionary addedRows = new OrderedDictionary();
                        List<int> postChangeAtList = new List<int>();
                        if (preChangeTable.rows.Count <= postChangeTable.rows.Count) {
                            if (preChangeTable.rows.Count == 0) {
                                for (int i = 0; i < postChangeTable.rows.Count; i++) {
                                    PMRow postRow = postChangeTable.rows[i] as PMRow;
                                    addChangeFromDataParent(null,
                                    postRow, parentWorkingTable);
                                }
                            }
                            else {
                                // j is the last row read from preChange
                                // i is the last row read from postChange
                                int i = -1; int j = -1;
                                // i and j are always advanced together, and only a step back of j
                                // lets the new list get ahead of the old one.
                                while ((j < preChangeTable.rows.Count - 1) && (i < postChangeTable.rows.Count - 1)) {
                                    i++;
                                    j++;
                                    PMRow postRow = postChangeTable.rows[i] as PMRow;
                                    PMRow preRow = preChangeTable.rows[j] as PMRow;

                                    if (preRow != null && postRow != null && !PMRow.equalRows(preRow, postRow, id,false)) {

                                        bool foundInRestOfPre = false;
                                        for (int k = j + 1; k < preChangeTable.rows.Count; k++) {
                                            PMRow currRow = preChangeTable.rows[k] as PMRow;
                                            if (PMRow.equalRows(postRow, currRow,id, false)) {
                                                foundInRestOfPre = true;
                                                break;
                                            }
                                        }
                                        // The old row matching the new row is moved up to j in the
                                        // snapshot, and the working table is then reordered to
                                        // match.
                                        if (foundInRestOfPre) {
                                            bool foundInRestOfPost = false;
                                            for (int k = j + 1; k < preChangeTable.rows.Count; k++) {
                                                PMRow currRow = preChangeTable.rows[k] as PMRow;
                                                if (PMRow.equalRows(postRow, currRow,id, false)) {
                                                    preChangeTable.rows.Remove(currRow.id);
                                                    preChangeTable.rows.Insert(j, currRow.id, currRow);
                                                    foundInRestOfPost = true;
                                                    PMElementNode.ReorderXml(preChangeTable);
                                                    break;
                                                }
                                            }
                                            if (foundInRestOfPost) {
                                                reorderChangeFromDataParent(postRow, preRow,
                                                parentWorkingTable, parentCompatible);
                                            }
                                        } 
                                        else {
                                            // j is stepped back so the same old row is compared
                                            // with the next new row.
                                            postChangeAtList.Add(j);
                                            addedRows.Add(postRow.id, postRow);
                                            j--;
                                        }
                                    }
                                }

                                // the remaining postchange rows were added as well
                                if (i < postChangeTable.rows.Count - 1) {
                                    for (int k = i + 1; k < postChangeTable.rows.Count; k++) {
                                        PMRow currRow = postChangeTable.rows[k] as PMRow;
                                        addedRows.Add(currRow.id, currRow);
                                    }
                                }

                                PMElementNode.ReorderXml(preChangeTable);
                                // Added rows are paired with the recorded indexes in order. Rows
                                // added at the tail have no index and go to the end of the working
                                // table.
                                for (int k = 0; k < addedRows.Count; k++) {
                                    if (postChangeAtList.Count > k) {
                                        // The recorded index points into preChangeTable, which has
                                        // been reordered by now. It gives the row that the new row
                                        // is inserted in front of.
                                        PMRow prev = preChangeTable.rows[postChangeAtList[k]] as PMRow;
                                        addChangeFromDataParent(prev, addedRows[k] as PMRow,
                                        parentWorkingTable);
                                    }
                                    else {
                                        addChangeFromDataParent(null,
                                        addedRows[k] as PMRow, parentWorkingTable);
                                    }
                                }

                            }
                        }
                        PMTable parentWorkingDataBehindTable = sheet.GetIdElement(parentWorkingTable.id + dataBehindString) as PMTable;
                        if (parentWorkingDataBehindTable == null) {
                            parentWorkingDataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                            parentWorkingDataBehindTable.id = parentWorkingTable.id + dataBehindString;
                        }
                        if (sheet.HasIdElement(postChangeTable.id + dataBehindString)) {
                            parentWorkingDataBehindTable.clearRows();
                            PMTable.copyTable(sheet.GetIdElement(postChangeTable.id + dataBehindString) as PMTable, parentWorkingDataBehindTable);
                        } else {
                            parentWorkingDataBehindTable = PMTable.createDataBehindTable(parentWorkingDataBehindTable, this);
                        }
                    }
                }
            }
        }

        private void deleteValueFromDataParent(PMRow preChangeRow, PMTable localTable, PMVisibleElement parent) {
            // Removes every working row equal to the old parent row, walking backwards because
            // rows are removed during the loop. The parent argument is not read.
            for (int i = localTable.rows.Count - 1; i >= 0; i--) {
                PMRow currentRow = localTable.rows[i] as PMRow;
                if (PMRow.equalRows(currentRow, preChangeRow,id, true)) {
                    currentRow.RemoveElementNode();
                }
            }
        }

        // Do nothing in base class
        public virtual void updateRowAddChangeFromDataParent(PMRow postChangeRow, PMRow finalRow, string colString) {
           
        }

        /// <summary>
        /// Inserts an empty row in front of the row that matches preChangeRow, or at the end when
        /// there is none or when preChangeRow is null. A subclass fills its values through
        /// updateRowAddChangeFromDataParent.
        /// </summary>
        private void addChangeFromDataParent(PMRow preChangeRow, PMRow postChangeRow, PMTable localTable) {
            if (valuesLookup != null) {
                // Example: if preChangeRow matches working rows at indexes 3 and 4, pos becomes 3,
                // the first match, and the new row goes in front of both.
                int pos = 0;
                PMRow finalRow;
                if (preChangeRow == null) {
                    pos = localTable.rows.Count;
                }
                else {
                    bool foundRowWithSameValues = false;
                    for (int i = 0; i < localTable.rows.Count; i++) {
                        pos = i;
                        PMRow localRow = localTable.rows[i] as PMRow;
                        foundRowWithSameValues = PMRow.equalRows(preChangeRow, localRow, id,true);
                        if (foundRowWithSameValues) {
                            break;
                        }
                    }
                    if (!foundRowWithSameValues) {
                        pos = localTable.rows.Count;
                    }
                }
                // An empty row is inserted at pos. updateRowAddChangeFromDataParent receives this
                // control's lookup column name to fill it.
                finalRow = PMRow.AddNewRow(sheet, localTable, pos);
                updateRowAddChangeFromDataParent(postChangeRow, finalRow, valuesLookup.column);
            }
        }

        // new active state code
        public virtual void clearValueFromDataParent() {
            resetValuesLoop();
        }

        // new active state code
        public virtual void updateFromVisibilityParent(parentUpdateType updateType, PMColumn[] vclKeys) {
            if ((CurrentVisibilityParent != null && CurrentVisibilityParent != "")
                || updateType == parentUpdateType.clearValue) {
                // dictionary2 maps each case operand to its value and dictionary3 each case to the
                // same value, both in switch order. Index i therefore refers to the same case in
                // both and in operandKeys and pmCaseKeys. dictionary maps a value to the state
                // definition of its first case.
                OrderedDictionary dictionary = new OrderedDictionary();
                OrderedDictionary dictionary2 = new OrderedDictionary();
                OrderedDictionary dictionary3 = new OrderedDictionary();
                // Index snapshots of the dictionary keys. The reorder branches copy them again
                // after each move, because moving entries changes the order of the keys.
                PMCaseOperand[] operandKeys = null;
                PMCase[] pmCaseKeys = null;
                if (updateType != parentUpdateType.clearValue) {
                    if (ActiveState != null && ActiveState.theSwitch != null) {
                        for (int i = 0; i < ActiveState.theSwitch.placementChildList.Count; ++i) {
                            PMCase localCase = ActiveState.theSwitch.placementChildList[i] as PMCase;
                            if (localCase != null && localCase.CaseOperand != null) {
                                dictionary2.Add(localCase.CaseOperand, localCase.CaseOperand.fixedValue);
                                dictionary3.Add(localCase, localCase.CaseOperand.fixedValue);
                                if (localCase.result != null && localCase.result.stateDefinition != null) {
                                    // Cases with the same value share the mono state of the first
                                    // such case. This keeps duplicate values showing the same
                                    // visibility.
                                    if (dictionary.Contains(localCase.CaseOperand.fixedValue)) {
                                        localCase.result.stateDefinition.MonoState = 
                                            (dictionary[localCase.CaseOperand.fixedValue] as PMStateDefinition).MonoState;  
                                    }
                                    else {
                                      dictionary.Add(localCase.CaseOperand.fixedValue, localCase.result.stateDefinition);
                                      }
                                }
                            }
                        }
                    }
                    else {
                        // Without an active state switch there is nothing to sync, except when
                        // clearing.
                        return;
                    }

                    operandKeys = new PMCaseOperand[dictionary2.Count];
                    dictionary2.Keys.CopyTo(operandKeys, 0);
                    pmCaseKeys = new PMCase[dictionary3.Count];
                    dictionary3.Keys.CopyTo(pmCaseKeys, 0);
                }

                // a and b hold the old and the new value of the one case that changed, and
                // variableChangedNumber holds its index, or -1 while none is found.
                string a = "";
                string b = "";
                int variableChangedNumber = -1;
                switch (updateType) {
                    case parentUpdateType.reorder:
                       
                        // Handled only when the counts are equal, which makes it a pure reorder.
                        // At each mismatched index the case with the wanted value moves up in the
                        // dictionaries and among the switch children. Example: cases A, B, C with
                        // parent values B, A, C; at index 0 the B case moves from 1 to 0, giving
                        // B, A, C.
                        if (vclKeys.Length == dictionary2.Count) {
                            for (int i = 0; i < dictionary2.Count; i++) {
                                if (!dictionary2[i].Equals(vclKeys[i].theValue)) {
                                    for (int j = i + 1; j < dictionary2.Count; j++) {
                                        if (dictionary2[j].Equals(vclKeys[i].theValue)) {
                                            PMCaseOperand caseOp = operandKeys[j];
                                            PMCase tempCase = pmCaseKeys[j];
                                            string keyString = dictionary2[caseOp] as string;
                                            string caseValueString = dictionary3[tempCase] as string;
                                            dictionary2.RemoveAt(j);
                                            dictionary3.RemoveAt(j);
                                            dictionary2.Insert(i, caseOp, keyString);
                                            dictionary3.Insert(i, tempCase, caseValueString);
                                            operandKeys = new PMCaseOperand[dictionary2.Count];
                                            dictionary2.Keys.CopyTo(operandKeys, 0);
                                            pmCaseKeys = new PMCase[dictionary3.Count];
                                            dictionary3.Keys.CopyTo(pmCaseKeys, 0);
                                            if (ActiveState != null && ActiveState.theSwitch != null) {
                                                // The +1 skips the leading switch child, so
                                                // dictionary index j matches switch child j + 1.
                                                PMCase tempPmCase = ActiveState.theSwitch.placementChildList[j + 1] as PMCase;
                                                if (tempPmCase != null) {
                                                    ActiveState.theSwitch.placementChildList.RemoveAt(j + 1);
                                                    ActiveState.theSwitch.placementChildList.Insert(i + 1, tempPmCase.id, tempPmCase);
                                                }
                                            }
                                        }
                                    }
                                }
                            } 
                        // After the moves, the switch's XML is brought into line with its
                        // children's order.
                        if (ActiveState != null && ActiveState.theSwitch != null) {
                            PMElementNode.ReorderXml(ActiveState.theSwitch);
                        }
                            break;
                        }
                        break;
                    case parentUpdateType.subtractReorder:
                        if (vclKeys.Length <= dictionary2.Count) {
                            int preIndex = -1;
                            int postIndex = -1;
                            OrderedDictionary preChildrenToErase = new OrderedDictionary();
                            // Walks the old case values and the new parent values in step, the
                            // same way as the table subtract. A case whose value is gone is marked
                            // for removal, and postIndex steps back so the new value is compared
                            // again.
                            while (preIndex < (dictionary2.Count - 1) && postIndex < (vclKeys.Length - 1)) {
                                preIndex++;
                                postIndex++;
                                if (!dictionary2[preIndex].Equals(vclKeys[postIndex].theValue)) {
                                bool preRowInPostRange = false;
                                    for (int i = postIndex + 1; i < vclKeys.Length; i++) {
                                        if (vclKeys[i].theValue.Equals(dictionary2[preIndex] as string)) {
                                            preRowInPostRange = true;
                                        }
                                    }
                                // A case whose value reappears later among the parent's values has
                                // only moved, so the case matching the current parent value is
                                // pulled up to preIndex.
                                if (preRowInPostRange) {
                                    for (int i = preIndex + 1; i < dictionary2.Count; i++) {
                                            if (dictionary2[i].Equals(vclKeys[postIndex].theValue)) {
                                                preRowInPostRange = true;
                                                // move to pair at i to replace ia
                                                PMCaseOperand caseOp = operandKeys[i];
                                                PMCase tempCase = pmCaseKeys[i];
                                                string keyString = dictionary2[caseOp] as string;
                                                string caseValueString = dictionary3[tempCase] as string;
                                                dictionary2.RemoveAt(i);
                                                dictionary3.RemoveAt(i);
                                                dictionary2.Insert(preIndex, caseOp, keyString);
                                                dictionary3.Insert(preIndex, tempCase, caseValueString);
                                                operandKeys = new PMCaseOperand[dictionary2.Count];
                                                dictionary2.Keys.CopyTo(operandKeys, 0);
                                                pmCaseKeys = new PMCase[dictionary3.Count];
                                                dictionary3.Keys.CopyTo(pmCaseKeys, 0);
                                            if (ActiveState != null && ActiveState.theSwitch != null) {
                                                PMCase tempPmCase = ActiveState.theSwitch.placementChildList[i + 1] as PMCase;
                                                if (tempPmCase != null) {
                                                    ActiveState.theSwitch.placementChildList.RemoveAt(i + 1);
                                                    ActiveState.theSwitch.placementChildList.Insert(preIndex + 1, tempPmCase.id, tempPmCase);
                                                }
                                            }
                                            }
                                        }
                            }
                                    else {
                        if (ActiveState != null && ActiveState.theSwitch != null) {
                                                // The +1 maps the dictionary index to the switch
                                                // child index, past the leading operand.
                                                PMCase tempPmCase = ActiveState.theSwitch.placementChildList[preIndex + 1] as PMCase;
                                                preChildrenToErase.Add(tempPmCase.id, tempPmCase);
                                                postIndex--;
                                            }
                                    }
                                }
                            }
                            if (ActiveState != null && ActiveState.theSwitch != null) {
                                PMElementNode.ReorderXml(ActiveState.theSwitch);
                            }
                            // Cases are removed only after the XML has been reordered, so the
                            // indexes used during the walk stay valid.
                            for(int i = 0; i < preChildrenToErase.Count; i++){
                                (preChildrenToErase[i] as PMCase).RemoveElementNode();

                            }

                            break;
                        }
                        break;
                    case parentUpdateType.addReorder:
                        if (vclKeys.Length >= dictionary2.Count) {
                            PMCase newPMCase = null;
                            // reorder in variable
                            // push extraneous in variables to the end
                            //batch remove and add pmcase with reorder
                            int preIndex = -1;
                            int postIndex = -1;
                            // Same in-step walk as the subtract case, but an unmatched parent
                            // value gets a new case instead of an old case being removed.
                            while (preIndex < (dictionary2.Count - 1) && postIndex < (vclKeys.Length - 1)) {
                                preIndex++;
                                postIndex++;
                                if (!dictionary2[preIndex].Equals(vclKeys[postIndex].theValue)) {
                                    //found in Rest of Post
                                    bool preRowInPostRange = false;
                                    for (int i = postIndex + 1; i < vclKeys.Length; i++) {
                                        if (vclKeys[i].theValue.Equals(dictionary2[preIndex] as string)) {
                                            preRowInPostRange = true;
                                        }
                                    }
                                    if (preRowInPostRange) {
                                        // Should just reorder
                                        for (int i = preIndex + 1; i < dictionary2.Count; i++) {
                                            if (dictionary2[i].Equals(vclKeys[postIndex].theValue)) {
                                                preRowInPostRange = true;
                                                // move to pair at i to replace ia
                                                PMCaseOperand caseOp = operandKeys[i];
                                                PMCase tempCase = pmCaseKeys[i];
                                                string keyString = dictionary2[caseOp] as string;
                                                string caseValueString = dictionary3[tempCase] as string;
                                                dictionary2.RemoveAt(i);
                                                dictionary3.RemoveAt(i);
                                                dictionary2.Insert(preIndex, caseOp, keyString);
                                                dictionary3.Insert(preIndex, tempCase, caseValueString);
                                                operandKeys = new PMCaseOperand[dictionary2.Count];
                                                dictionary2.Keys.CopyTo(operandKeys, 0);
                                                pmCaseKeys = new PMCase[dictionary3.Count];
                                                dictionary3.Keys.CopyTo(pmCaseKeys, 0);
                                            if (ActiveState != null && ActiveState.theSwitch != null) {
                                                PMCase tempPmCase = ActiveState.theSwitch.placementChildList[i + 1] as PMCase;
                                                if (tempPmCase != null) {
                                                    ActiveState.theSwitch.placementChildList.RemoveAt(i + 1);
                                                    ActiveState.theSwitch.placementChildList.Insert(postIndex + 1, tempPmCase.id, tempPmCase);
                                                }
                                            }

                                            }
                                        }
                                    }
                                    else {
                                        // Should just add one in front go until match found.
                                        if (ActiveState != null && ActiveState.theSwitch != null) {
                                            PMElementNode.ReorderXml(ActiveState.theSwitch);
                                            // A new parent value with no case gets a case inserted
                                            // at its position. preIndex steps back so the same old
                                            // case is compared with the next new value.
                                            newPMCase = PMCase.AddNewCase(sheet, ActiveState.theSwitch, postIndex+1);
                                            // The new case is an EQ test on the parent's value.
                                            // Its state definition stays as AddNewStateDefinition
                                            // creates it; no mono state is copied from another
                                            // case.
                                            newPMCase.theOperator = "EQ";
                                            PMCaseOperand localPMCaseOperand = PMCaseOperand.AddNewCaseOperand(sheet, newPMCase);
                                            localPMCaseOperand.fixedValue = vclKeys[postIndex].theValue;
                                            PMResult localPMResult = PMResult.AddNewResult(sheet, newPMCase);
                                            PMStateDefinition localPMStateDefinition = PMStateDefinition.AddNewStateDefinition(sheet, localPMResult);
                                            preIndex--;
                                        }
                                    }
                                }
                            }
                            if (ActiveState != null && ActiveState.theSwitch != null) {
                                PMElementNode.ReorderXml(ActiveState.theSwitch);
                            }
                            break;
                        }
                        break;
                    case parentUpdateType.checkBoxValue:
                        // Check box parents have only the values "True" and "False". A True case
                        // is added or removed at the front and a False case at the back whenever
                        // the parent gains or loses that value. A new False case starts hidden.
                        bool foundTrueEntry = false;
                        // Only presence matters, so reordered or repeated True or False entries
                        // cause no change.
                        bool foundFalseEntry = false;
                        for (int i = 0; i < dictionary2.Count; ++i) {
                            if (dictionary2[i] as string == "False") {
                                foundFalseEntry = true;
                            }
                            if (dictionary2[i] as string == "True") {
                                foundTrueEntry = true;
                            }
                            if ((foundTrueEntry) && (foundFalseEntry)) {
                                break;
                            }
                        }

                        bool cbFoundTrueEntry = false;
                        bool cbFoundFalseEntry = false;
                        for (int i = 0; i < vclKeys.Length; i++) {
                            if (vclKeys[i].theValue == "True") {
                                cbFoundTrueEntry = true;
                            }
                            if (vclKeys[i].theValue == "False") {
                                cbFoundFalseEntry = true;
                            }
                            if ((cbFoundTrueEntry) && (cbFoundFalseEntry)) {
                                break;
                            }
                        }

                        // A True case is added or removed only when the parent gained or lost the
                        // True value.
                        if (cbFoundTrueEntry != foundTrueEntry) {
                            if (cbFoundTrueEntry) {
                                if (ActiveState != null && ActiveState.theSwitch != null) {
                                    // Index 1 puts the True case right after the leading switch
                                    // child, ahead of the other cases.
                                    PMCase localPMCase = PMCase.AddNewCase(sheet, ActiveState.theSwitch, 1);
                                    localPMCase.theOperator = "EQ";
                                    PMCaseOperand localPMCaseOperand = PMCaseOperand.AddNewCaseOperand(sheet, localPMCase);
                                    localPMCaseOperand.fixedValue = "True";
                                    PMResult localPMResult = PMResult.AddNewResult(sheet, localPMCase);
                                    PMStateDefinition localPMStateDefinition = PMStateDefinition.AddNewStateDefinition(sheet, localPMResult);
                                }
                            }
                            else {
                                if (ActiveState != null && ActiveState.theSwitch != null) {
                                    // Every case with the value True is removed, scanning
                                    // backwards because removing shrinks the child list.
                                    for (int i = ActiveState.theSwitch.placementChildList.Count - 1; i >= 0; i--) {
                                        if (ActiveState.theSwitch.placementChildList[i] is PMCase) {
                                            if ((ActiveState.theSwitch.placementChildList[i] as PMCase).CaseOperand != null) {
                                                if ((ActiveState.theSwitch.placementChildList[i] as PMCase).CaseOperand.fixedValue == "True") {
                                                    (ActiveState.theSwitch.placementChildList[i] as PMCase).RemoveElementNode();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (cbFoundFalseEntry != foundFalseEntry) {
                            if (cbFoundFalseEntry) {
                                if (ActiveState != null && ActiveState.theSwitch != null) {
                                    // Count minus 1 puts the False case before the switch's last
                                    // child, after the other cases.
                                    PMCase localPMCase = PMCase.AddNewCase(sheet, ActiveState.theSwitch, ActiveState.theSwitch.placementChildList.Count - 1);
                                    localPMCase.theOperator = "EQ";
                                    PMCaseOperand localPMCaseOperand = PMCaseOperand.AddNewCaseOperand(sheet, localPMCase);
                                    localPMCaseOperand.fixedValue = "False";
                                    PMResult localPMResult = PMResult.AddNewResult(sheet, localPMCase);
                                    PMStateDefinition localPMStateDefinition = PMStateDefinition.AddNewStateDefinition(sheet, localPMResult);
                                    localPMStateDefinition.MonoState = false;
                                }
                            }
                            else {
                                if (ActiveState != null && ActiveState.theSwitch != null) {
                                    for (int i = ActiveState.theSwitch.placementChildList.Count - 1; i >= 0; i--) {
                                        if (ActiveState.theSwitch.placementChildList[i] is PMCase) {
                                            if ((ActiveState.theSwitch.placementChildList[i] as PMCase).CaseOperand != null) {
                                                if ((ActiveState.theSwitch.placementChildList[i] as PMCase).CaseOperand.fixedValue == "False") {
                                                    (ActiveState.theSwitch.placementChildList[i] as PMCase).RemoveElementNode();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case parentUpdateType.clearValue:
                        // All cases are dropped and rebuilt from the visibility parent's current
                        // values, so earlier check box states are not kept.
                        if (ActiveState != null && ActiveState.theSwitch != null) {
                            ActiveState.theSwitch.ClearCases();
                            // Only a visible-element parent can add cases.
                            if (visibilityParent != null) {
                                if ((visibilityParent as PMVisibleElement) is PMVisibleElement) {
                                    (visibilityParent as PMVisibleElement).addChildCase(ActiveState);
                                }
                            }
                        }
                        break;
                    case parentUpdateType.changeValue:
                        // I don't need to inspect all the values, all I need is changed name and target name
                        //store replaced value
                        if (vclKeys.Length == dictionary2.Count) {
                            // Example: cases A, B, C and values A, X, C. The second operand is set
                            // to X, with a set to B and b set to X.
                            for (int i = 0; i < vclKeys.Length; i++) {
                                if (!dictionary2[i].Equals(vclKeys[i].theValue)) {
                                    a = operandKeys[i].fixedValue;
                                    b = vclKeys[i].theValue;
                                    operandKeys[i].fixedValue = vclKeys[i].theValue;
                                    variableChangedNumber = i;
                                    break;
                                }
                            }
                        }
                        // Mono states are then kept in step with repeated values. A later case
                        // still holding the old value a takes the changed case's state, and if a
                        // later case already has the new value b, the changed case takes that
                        // case's state.
                        if (-1 != variableChangedNumber) {
                            bool foundReplaced = false;
                            bool foundAdd = false;
                            if ((null != pmCaseKeys[variableChangedNumber]) && (null != pmCaseKeys[variableChangedNumber].result) &&
                                (null != pmCaseKeys[variableChangedNumber].result.stateDefinition)) {
                                for (int i = variableChangedNumber + 1; i < dictionary2.Count; i++) {
                                    if ((null != pmCaseKeys[i]) && (null != pmCaseKeys[i].result) && (null != pmCaseKeys[i].result.stateDefinition)) {
                                        if (a == operandKeys[i].fixedValue) {
                                            foundReplaced = true;
                                            pmCaseKeys[i].result.stateDefinition.MonoState = pmCaseKeys[variableChangedNumber].result.stateDefinition.MonoState;
                                        }
                                        if (b == operandKeys[i].fixedValue) {
                                            foundAdd = true;
                                            pmCaseKeys[variableChangedNumber].result.stateDefinition.MonoState = pmCaseKeys[i].result.stateDefinition.MonoState;
                                        }
                                    }
                                    if (foundReplaced && foundAdd) {
                                        break;
                                    }
                                }

                            }
                            break;
                        }
                        break;
                    case parentUpdateType.addValue:
                        PMCase newCase = null;
                        // Exactly one value was added. A case is inserted before the first case
                        // whose value differs, or appended when the new value is last. It copies
                        // the mono state of a later case with the same value.
                        if (vclKeys.Length == dictionary2.Count + 1) {
                            for (int i = 0; i < dictionary2.Count; i++) {
                                if (!dictionary2[i].Equals(vclKeys[i].theValue)) {
                                    if ((null != ActiveState) && (null != ActiveState.theSwitch)) {
                                        for (int j = 0; j < ActiveState.theSwitch.placementChildList.Count; j++) {
                                            // The differing case is located among the switch
                                            // children so that the new case goes directly in front
                                            // of it.
                                            if (ActiveState.theSwitch.placementChildList[j] == pmCaseKeys[i]) {
                                                newCase = PMCase.AddNewCase(sheet, ActiveState.theSwitch, j);
                                                newCase.theOperator = "EQ";
                                                PMCaseOperand localPMCaseOperand = PMCaseOperand.AddNewCaseOperand(sheet, newCase);
                                                localPMCaseOperand.fixedValue = vclKeys[i].theValue;
                                                PMResult localPMResult = PMResult.AddNewResult(sheet, newCase);
                                                PMStateDefinition localPMStateDefinition = PMStateDefinition.AddNewStateDefinition(sheet, localPMResult);
                                                b = vclKeys[i].theValue;
                                                variableChangedNumber = i;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (variableChangedNumber != -1) {
                                    break;
                                }
                            }
                            // No index differs, so the new value is the last one. Its case goes
                            // before the switch's last child.
                            if (variableChangedNumber == -1) {
                                if (ActiveState != null && ActiveState.theSwitch != null) {
                                    newCase = PMCase.AddNewCase(sheet, ActiveState.theSwitch, ActiveState.theSwitch.placementChildList.Count - 1);
                                    newCase.theOperator = "EQ";
                                    PMCaseOperand localPMCaseOperand = PMCaseOperand.AddNewCaseOperand(sheet, newCase);
                                    localPMCaseOperand.fixedValue = (vclKeys[vclKeys.Length - 1].theValue);
                                    PMResult localPMResult = PMResult.AddNewResult(sheet, newCase);
                                    PMStateDefinition localPMStateDefinition = PMStateDefinition.AddNewStateDefinition(sheet, localPMResult);
                                    b = localPMCaseOperand.fixedValue;
                                    variableChangedNumber = vclKeys.Length - 1;
                                }
                            }

                            if (newCase != null) {
                                // Only cases at or after the insertion index are searched for a
                                // value shared with the new one.
                                for (int i = variableChangedNumber; i < dictionary2.Count; i++) {
                                    if ((null != pmCaseKeys[i]) && (null != pmCaseKeys[i].result) && (null != pmCaseKeys[i].result.stateDefinition)) {
                                        if (b == operandKeys[i].fixedValue) {
                                            newCase.result.stateDefinition.MonoState = pmCaseKeys[i].result.stateDefinition.MonoState;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case parentUpdateType.deleteValue:
                        variableChangedNumber = -1;
                        bool foundMatchingDeletedMonoState = true;
                        // Exactly one value was removed. The first differing case, or the last
                        // case if none differ, is deleted. Its mono state passes to a later case
                        // that shares its value.
                        if (vclKeys.Length == dictionary2.Count - 1) {
                            for (int i = 0; i < vclKeys.Length; i++) {
                                if (!dictionary2[i].Equals(vclKeys[i].theValue)) {
                                    variableChangedNumber = i;
                                    a = dictionary2[i] as string;
                                    if ((null != pmCaseKeys[i]) && (null != pmCaseKeys[i].result) && (null != pmCaseKeys[i].result.stateDefinition)) {
                                        foundMatchingDeletedMonoState = pmCaseKeys[i].result.stateDefinition.MonoState;
                                        pmCaseKeys[i].RemoveElementNode();
                                    }
                                    break;
                                }
                                if (variableChangedNumber != -1) {
                                    break;
                                }
                            }
                            // Example: cases A, B, C with values A, B. No index differs, so the C
                            // case is removed.
                            if (variableChangedNumber == -1) {
                                a = dictionary2[dictionary2.Count - 1] as string;
                                variableChangedNumber = dictionary2.Count - 1;
                                if ((null != pmCaseKeys[dictionary2.Count - 1]) && (null != pmCaseKeys[dictionary2.Count - 1].result) &&
                                    (null != pmCaseKeys[dictionary2.Count - 1].result.stateDefinition)) {
                                    foundMatchingDeletedMonoState = pmCaseKeys[dictionary2.Count - 1].result.stateDefinition.MonoState;
                                    pmCaseKeys[dictionary2.Count - 1].RemoveElementNode();
                                }

                            }
                            for (int i = variableChangedNumber + 1; i < dictionary2.Count; i++) {
                                if ((null != pmCaseKeys[i]) && (null != pmCaseKeys[i].result) &&
                                    (null != pmCaseKeys[i].result.stateDefinition)) {
                                    if (a == operandKeys[i].fixedValue) {
                                        pmCaseKeys[i].result.stateDefinition.MonoState = foundMatchingDeletedMonoState;
                                        break;
                                    }
                                }
                            }
                        }
                        // Several values were removed. Cases are matched against the new values in
                        // order and every unmatched case is deleted. Each deleted case's mono
                        // state then passes to a later case with the same value.
                        if (vclKeys.Length < dictionary2.Count - 1) {
                            List<string> deletedStates = new List<string>();
                            List<int> deletedIndexes = new List<int>();
                            List<bool> foundMatchingDeletedMonoStates = new List<bool>();
                            List<bool> hasBeenUpdated = new List<bool>();
                            int j = 0; int i = 0;
                            // i walks the cases and j the parent values. Cases that do not match
                            // between two matches are removed, and their value and state are
                            // recorded in the parallel lists.
                            while((j < vclKeys.Length) && (i < dictionary2.Count)){
                                // The equality check reads dictionary2[i] before the bounds test,
                                // so i must stay within range of the caller's data.
                                while(!dictionary2[i].Equals(vclKeys[j].theValue) && i < dictionary2.Count) {
                                    deletedStates.Add(dictionary2[i] as string);
                                    deletedIndexes.Add(i);
                                    hasBeenUpdated.Add(false);
                                    if ((null != pmCaseKeys[i]) && (null != pmCaseKeys[i].result) && (null != pmCaseKeys[i].result.stateDefinition))
                                    {
                                        foundMatchingDeletedMonoStates.Add(pmCaseKeys[i].result.stateDefinition.MonoState);
                                        pmCaseKeys[i].RemoveElementNode();
                                    }
                                    i++;
                                }
                                j++;
                                i++;
                            }
                            // now reassign the mono states of the deleted cases
                            bool foundMatch = true;
                            // variableChangedNumber is still -1 on this path, so the scan starts
                            // at the first case.
                            for (int v = variableChangedNumber + 1; v < dictionary2.Count; v++) {
                                if ((null != pmCaseKeys[v]) && (null != pmCaseKeys[v].result) &&
                                    (null != pmCaseKeys[v].result.stateDefinition)) {
                                    foundMatch = true;
                                    for (int k = 0; k < deletedStates.Count; k++) {
                                        if(deletedStates[k] == operandKeys[v].fixedValue && !hasBeenUpdated[k]){
                                            hasBeenUpdated[k] = true;
                                            pmCaseKeys[v].result.stateDefinition.MonoState = foundMatchingDeletedMonoStates[k];
                                        }
                                        // foundMatch ends as the flag of the last recorded
                                        // deletion, so the scan stops once that deletion has been
                                        // given to a case.
                                        foundMatch = hasBeenUpdated[k];
                                    }
                                }
                                if (foundMatch) {
                                    break;
                                }
                            }

                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// A subclass builds its values grid and returns true when it built one. The base builds
        /// nothing.
        /// </summary>
        protected virtual Boolean iBuildDataGrid() {
            return false;
        }

        /// <summary>
        /// The grid's children are removed before the reference is dropped, so the old label
        /// elements leave the visual tree.
        /// </summary>
        protected virtual void iClearDataGrid() {
            if (m_valuesGrid != null) {
                m_valuesGrid.Children.Clear();
                m_valuesGrid = null;
            }
        }

        /// <summary>
        /// Clears and rebuilds the values grid with dirty marking switched off. Split range menu
        /// items are attached only when a grid was built.
        /// </summary>
        protected bool buildDataGrid() {
            propertyManagerWPFAppData.Instance.allowMarkDirty = false;
            iClearDataGrid();
            bool gridBuilt = iBuildDataGrid();
            if (gridBuilt) {
                // The context menu step reads m_labelRows, m_labelParents and
                // CurrentDataParentList, which iBuildDataGrid must have filled in a matching
                // layout.
                iSetupDataGridLabelContextMenu();
            }
            propertyManagerWPFAppData.Instance.allowMarkDirty = true;
            return gridBuilt;
        }


        #region SplitRangeFeature

        /// <summary>
        /// A numeric label counts as split when its row has orig columns and its current min or max
        /// differs from them. A label equal to its origin is the whole range and cannot be deleted
        /// as a split.
        /// </summary>
        bool iIsSplitNumericalLabel(FrameworkElement aLabel) {
            // The label must be registered in m_labelParents, and its row is taken from
            // m_labelRows. Example: origin 0..10 with a current range of 0..4 is split; 0..10 is
            // not.
            PMVisibleElement theParent = m_labelParents[aLabel] as PMVisibleElement;
            if (theParent is PMNumeric) {
                PMRow theRow = m_labelRows[aLabel] as PMRow;
                string controlID = theParent.id;
                string minColName = controlID + "_min";
                string maxColName = controlID + "_max";
                string origMaxColName = controlID + "_origMax";
                string origMinColName = controlID + "_origMin";
                PMColumn minCol = theRow.getCell(minColName);
                PMColumn maxCol = theRow.getCell(maxColName);
                PMColumn origMinCol = theRow.getCell(origMinColName);
                PMColumn origMaxCol = theRow.getCell(origMaxColName);

                if (origMinCol != null && origMaxCol != null) {
                    if (minCol != null && maxCol != null) {
                        if (minCol.theValue == origMinCol.theValue && maxCol.theValue == origMaxCol.theValue) {
                            return false;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Labels are stored row by row, one per data parent. A row whose labels include a split
        /// numeric gets a delete split menu item on every label in that row.
        /// </summary>
        void iSetupDataGridLabelContextMenu() {
            // Labels beyond a whole multiple of the parent count are ignored by the integer
            // division below.
            if (m_labelRows.Count < 1 || CurrentDataParentList.Count == 0) {
                return;
            }
            FrameworkElement[] labelKeys = new FrameworkElement[m_labelRows.Count];
            m_labelRows.Keys.CopyTo(labelKeys, 0);
            // Example: 6 labels with 3 data parents gives 2 label rows.
            int numRows = m_labelRows.Count / CurrentDataParentList.Count;

            for (int r = 0; r < numRows; ++r) {
                int start_index = r * CurrentDataParentList.Count;
                int end_index = start_index + CurrentDataParentList.Count;
                bool bRangeSplit = false;
                // The scan of a row stops at its first split label. Then every label in that row,
                // split or not, gets its own new menu item.
                for (int i = start_index; (bRangeSplit == false) && (i < end_index); ++i) {
                    FrameworkElement aLabel = labelKeys[i];
                    bRangeSplit |= iIsSplitNumericalLabel(aLabel);
                }
                if (bRangeSplit) {
                    for (int i = start_index; i < end_index; ++i) {
                        FrameworkElement aLabel = labelKeys[i];
                        ContextMenu aContextMenu = aLabel.ContextMenu;
                        // An existing context menu is extended rather than replaced, so items
                        // already on it stay.
                        if (aContextMenu == null) {
                            aContextMenu = new ContextMenu();
                            aLabel.ContextMenu = aContextMenu;
                        }
                        MenuItem aMenuItem = new MenuItem();
                        aMenuItem.Header = propertyManagerWPFAppData.Instance.AppUI.FindStringResource("deleteNumericSplitColumn").ToString();
                        aMenuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnDeleteSplitColumn));
                        aContextMenu.Items.Add(aMenuItem);
                    }
                }
            }
        }

        public void OnDeleteSplitColumn(Object sender, RoutedEventArgs e) {
            // The label is recovered from the menu's PlacementTarget, the element the context menu
            // was opened on.
            FrameworkElement aLabel = ((sender as MenuItem).Parent as ContextMenu).PlacementTarget as FrameworkElement;
            if (valuesLookup != null) {
                PMTable table = sheet.GetIdElement(valuesLookup.table) as PMTable;
                if (m_labelRows.Contains(aLabel)) {
                    PMRow theRow = m_labelRows[aLabel] as PMRow;
                    bool bDel = iDeleteSplitDataColumn(table, aLabel, theRow);
                    if (!bDel) {
                        Notify("valuesGrid");
                    }
                }
            }
        }

        /// <summary>
        /// Hook called after a split deletion, with the label that was used. The base does nothing.
        /// </summary>
        protected virtual void iOnDeleteSplitColumn(FrameworkElement aLabel) {
        }

        /// <summary>
        /// Deletes one split portion of a numeric range. Duplicate rows are removed and the
        /// neighbouring portions' bounds are stretched to cover the gap. Then the template row is
        /// removed, the table is resorted and deduplicated, and children are told about the
        /// subtraction.
        /// </summary>
        protected Boolean iDeleteSplitDataColumn(PMTable table, FrameworkElement theLabel, PMRow templateRow) {
            List<String> prevList = new List<String>();
            List<String> newList = new List<String>();
            List<String> colArray = new List<string>();
            List<PMRow> duplicateRows = new List<PMRow>();

            // Gather Duplicates
            foreach (PMRow aRow in table.rows.Values) {
                // Rows equal to the template row, other than the template itself, are collected
                // and then removed. Only the template is left to represent the deleted portion
                // until it is removed below.
                if ((templateRow != aRow) && (PMRow.equalRows(templateRow, aRow, id, false))) {
                    duplicateRows.Add(aRow);
                }
            }
            // extra code to prevent parents from updating data and resizing split label portions
            preUpdateMyDataChildren();
            // The snapshots are taken before any row is touched, so children compare against the
            // state before the deletion.
            foreach (PMRow currentRow in duplicateRows) {
                currentRow.RemoveElementNode();
            }

            // Set Front and back Column
            UIElement[] borderArray = new UIElement[m_labelBorders.Count];
            m_labelBorders.Keys.CopyTo(borderArray, 0);
            // If theLabel is not among the border keys, border_index stays 0 and the first label
            // row is used.
            int border_index = 0;
            for (int i = 0; i < borderArray.Length; ++i) {
                if (borderArray[i] == theLabel) {
                    border_index = i;
                    break;
                }
            }
            // Rounds down to the first label of this label's row. Example: border index 7 with 3
            // parents gives 6.
            int border_parentIndex = border_index / CurrentDataParentList.Count;
            border_parentIndex *= CurrentDataParentList.Count;
            // Only numeric parents in this row are handled. Each parent's label in this row sits
            // at border_parentIndex plus i.
            for (int i = 0; i < CurrentDataParentList.Count; ++i) {
                PMVisibleElement theParent = CurrentDataParentList[i] as PMVisibleElement;
                if (theParent is PMNumeric) {
                    int index = i + border_parentIndex;
                    UIElement currBorder = borderArray[index];
                    // labelList collects the other labels of the same parent on rows that match
                    // the template. These are the neighbouring portions of the same range.
                    List<UIElement> labelList = new List<UIElement>();
                    for (int j = 0; j < borderArray.Length; ++j) {
                        if (m_labelParents.Contains(borderArray[j]) &&
                            m_labelParents[borderArray[j]] == theParent &&
                            borderArray[j] != currBorder &&
                            m_labelRows.Contains(borderArray[j]) &&
                            PMRow.equalRows(m_labelRows[borderArray[j]] as PMRow, templateRow,id,true))
                        {
                                labelList.Add(borderArray[j]);
                            }
                    }
                    // type refers to range inclusion
                    rangeEndpointType minType = getRangeType(currBorder, labelList, templateRow, "_min", "_origMin");
                    // Example: portions 0-4, 4-7, 7-10 with origin 0..10, deleting 4-7. Neither 4
                    // nor 7 is an origin, and no other label has min 4 or max 7, so both ends are
                    // rangeNoMatch.
                    rangeEndpointType maxType = getRangeType(currBorder, labelList, templateRow, "_max", "_origMax");

                    string thisMax = "";
                    string thisMin = "";
                    if (templateRow.getCell(theParent.id + "_min") != null) {
                        thisMin = templateRow.getCellValue(theParent.id + "_min");
                    }
                    if (templateRow.getCell(theParent.id + "_max") != null) {
                        thisMax = templateRow.getCellValue(theParent.id + "_max");
                    }

                    // When both endpoints are shared with other portions nothing needs stretching.
                    if (minType == rangeEndpointType.rangeEndMatch || 
                        minType == rangeEndpointType.rangeMatch) {
                        switch (maxType) {
                            case rangeEndpointType.rangeEndMatch:
                            case rangeEndpointType.rangeMatch:
                                continue;
                        }
                    }

                    // The remaining combinations pick the neighbour to stretch.
                    // findMinMakeEqualMax extends the portion above down to this min, and
                    // findMaxMakeEqualMin extends the portion below up to this max. In the
                    // example, NoMatch and NoMatch give the 0-4 portion max 7, which leaves 0-7
                    // and 7-10.
                    if (minType == rangeEndpointType.rangeEndMatch && maxType == rangeEndpointType.rangeNoMatch) {
                        findMinMakeEqualMax(thisMax, thisMin, labelList, theParent, templateRow);

                    }
                    else if (minType == rangeEndpointType.rangeMatch && maxType == rangeEndpointType.rangeNoMatch) {
                        findMinMakeEqualMax(thisMax, thisMin, labelList, theParent, templateRow);

                    }
                    else if (minType == rangeEndpointType.rangeMatch && maxType == rangeEndpointType.rangeEndNoMatch) {
                        findMaxMakeEqualMin(thisMax, thisMin, labelList, theParent, templateRow);
                    }
                    else if (minType == rangeEndpointType.rangeEndNoMatch && maxType == rangeEndpointType.rangeMatch) {
                        findMinMakeEqualMax(thisMax, thisMin, labelList, theParent, templateRow);
                    }
                    else if (minType == rangeEndpointType.rangeEndNoMatch && maxType == rangeEndpointType.rangeNoMatch) {
                        findMinMakeEqualMax(thisMax, thisMin, labelList, theParent, templateRow);
                    }
                    else if (minType == rangeEndpointType.rangeNoMatch && maxType == rangeEndpointType.rangeEndMatch) {
                        findMaxMakeEqualMin(thisMax, thisMin, labelList, theParent, templateRow);
                    }
                    else if (minType == rangeEndpointType.rangeNoMatch && maxType == rangeEndpointType.rangeEndNoMatch) {
                        findMaxMakeEqualMin(thisMax, thisMin, labelList, theParent, templateRow);
                    }
                    else if (minType == rangeEndpointType.rangeNoMatch && maxType == rangeEndpointType.rangeMatch) {
                        findMaxMakeEqualMin(thisMax, thisMin, labelList, theParent, templateRow);
                    }
                    else if (minType == rangeEndpointType.rangeNoMatch && maxType == rangeEndpointType.rangeNoMatch) {
                        findMaxMakeEqualMin(thisMax, thisMin, labelList, theParent, templateRow);
                    }
                }
            }

            // Remove the template row and sort the table again
            templateRow.RemoveElementNode();
            // The row is removed after the neighbours have taken over its bounds. Sorting,
            // removing duplicates by this id and the subclass column reconciliation then tidy the
            // table.
            table.sortTable(this);
            table.MakeRowsUnique(id);
            reconcileColumns(table);

            // Completes the pre-update begun above. Children compare against their snapshots, and
            // the temporary tables are then removed.
            updateMyDataChildren(parentUpdateType.subtractReorder);
            updateMyVisibilityChildren(parentUpdateType.subtractReorder);
            removeUpdateMyDataChildrenTempTables();

            if (duplicateRows.Count > 0 || templateRow != null) {
                iOnDeleteSplitColumn(theLabel);

                Notify("valuesGrid");
            }
            return true;
        }

        /// <summary>
        /// The neighbour whose min equals the deleted portion's max takes over the deleted min. The
        /// neighbour is thereby extended downwards.
        /// </summary>
        public void findMinMakeEqualMax(string thisMax, string thisMin, List<UIElement> labelList, PMVisibleElement theParent, PMRow templateRow) {
            for (int i = 0; i < labelList.Count; i++) {
                UIElement otherLabel = labelList[i];
                if (m_labelRows.Contains(otherLabel) && m_labelParents.Contains(otherLabel)) {
                    PMRow otherRow = m_labelRows[otherLabel] as PMRow;
                    PMTable otherRowTable = otherRow.placementParent as PMTable;
                    string otherRowControlID = (m_labelParents[otherLabel] as PMVisibleElement).id;
                    // A neighbour qualifies when its min equals the deleted max and it matches the
                    // template row on the comparison that also uses the neighbour's parent id.
                    if (otherRow.getCell(theParent.id + "_min") != null && otherRow.getCellValue(theParent.id + "_min").Equals(thisMax) && PMRow.equalRows(otherRow, templateRow, id, otherRowControlID, true)) {

                        // update all rows which share a similar portion of the range to match the new 'chopped' bounds
                        for (int j = 0; j < otherRowTable.rows.Count; j++) {
                            PMRow localRow = otherRowTable.rows[j] as PMRow;
                            if (PMRow.equalRows(localRow, otherRow, id, false) && localRow != otherRow) {
                                PMColumn localMaxCol = localRow.getCell(theParent.id + "_min");
                                if (localMaxCol != null) {
                                    localMaxCol.theValue = thisMin;
                                }
                            }
                        }

                        // The neighbour itself is changed last. Its equal rows above were found by
                        // comparing against its values before the change.
                        otherRow.getCell(theParent.id + "_min").theValue = thisMin;
                    }
                }
            }
        }

        /// <summary>
        /// The neighbour whose max equals the deleted portion's min takes over the deleted max. The
        /// neighbour is thereby extended upwards.
        /// </summary>
        public void findMaxMakeEqualMin(string thisMax, string thisMin, List<UIElement> labelList, PMVisibleElement theParent, PMRow templateRow) {
            for (int i = 0; i < labelList.Count; i++) {
                UIElement otherLabel = labelList[i];
                if (m_labelRows.Contains(otherLabel) && m_labelParents.Contains(otherLabel)) {
                    PMRow otherRow = m_labelRows[otherLabel] as PMRow;
                    PMTable otherRowTable = otherRow.placementParent as PMTable;
                    string otherRowControlID = (m_labelParents[otherLabel] as PMVisibleElement).id;
                    // A neighbour qualifies when its max equals the deleted min and it matches the
                    // template row on the comparison that also uses the neighbour's parent id.
                    if (otherRow.getCell(theParent.id + "_max") != null && otherRow.getCellValue(theParent.id + "_max").Equals(thisMin) && PMRow.equalRows(otherRow, templateRow, id, otherRowControlID, true)) {

                        // update all rows which share a similar portion of the range to match the new 'chopped' bounds
                        for (int j = 0; j < otherRowTable.rows.Count; j++) {
                            PMRow localRow = otherRowTable.rows[j] as PMRow;
                            if (PMRow.equalRows(localRow, otherRow, id, false) && localRow != otherRow) {
                                PMColumn localMaxCol = localRow.getCell(theParent.id + "_max");
                                if (localMaxCol != null) {
                                    localMaxCol.theValue = thisMax;
                                }
                            }
                        }

                        // The neighbour itself is changed last, after its equal rows were found
                        // against its values before the change.
                        otherRow.getCell(theParent.id + "_max").theValue = thisMax;
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether the given endpoint of a split label equals its origin, meaning it is the
        /// outer end of the whole range. It also reports whether another label on a matching row
        /// shares that endpoint. findMin or findMax choose which neighbour to stretch from the
        /// result.
        /// </summary>
        public PMVisibleElement.rangeEndpointType getRangeType(UIElement theLabel, List<UIElement> labelList, PMRow theRow, string minMaxString, string minMaxOriginString) {
            // minMaxString and minMaxOriginString choose the end, for example "_max" with
            // "_origMax". The local names below mention min and origMax but serve both ends.
            PMVisibleElement.rangeEndpointType theType = PMVisibleElement.rangeEndpointType.rangeUnknown;
            bool isMatchEnd = false;
            PMVisibleElement theParent = null;
            if (m_labelParents.Contains(theLabel)) {
                theParent = m_labelParents[theLabel] as PMVisibleElement;
            }

            if (theParent != null) {
                string minColName = theParent.id + minMaxString;
                string origMaxColName = theParent.id + minMaxOriginString;
                // A row without the endpoint column counts neither as an end nor as a match.
                if (theRow.getCell(minColName) != null) {
                    // A row without the orig column is unsplit, so its endpoint always counts as
                    // the range end.
                    if (theRow.getCell(origMaxColName) == null) {
                        isMatchEnd = true;
                    }
                    else if (theRow.getCellValue(minColName).Equals(theRow.getCellValue(origMaxColName))) {
                        isMatchEnd = true;
                    }
                }

                bool doesMatch = false;

                // doesMatch looks for another label whose row has the same value in the same
                // column and equals theRow on the comparison that uses this parent's id.
                for (int i = 0; i < labelList.Count; i++) {
                    UIElement localLabel = labelList[i];
                    if (m_labelRows.Contains(localLabel)) {
                        PMRow localRow = m_labelRows[localLabel] as PMRow;
                        if (theRow.getCell(minColName) != null && localRow.getCell(minColName) != null &&
                            theRow.getCellValue(minColName).Equals(localRow.getCellValue(minColName))
                            && PMRow.equalRows(theRow, localRow, id, theParent.id, true)
                            ) {
                            doesMatch = true;
                            break;
                        }
                    }
                }

                if (isMatchEnd && doesMatch) {
                    theType = rangeEndpointType.rangeEndMatch;
                }
                else if (isMatchEnd && !doesMatch) {
                    theType = rangeEndpointType.rangeEndNoMatch;
                }
                else if (!isMatchEnd && doesMatch) {
                    theType = rangeEndpointType.rangeMatch;
                }
                else if (!isMatchEnd && !doesMatch) {
                    theType = rangeEndpointType.rangeNoMatch;
                }
            }
            return theType;
        }
        #endregion


        #region CurrentParent
        /// <summary>
        /// Adapts the null-based CurrentVisibilityParent to the empty string used for no selection.
        /// Reading and writing map "" and null onto each other.
        /// </summary>
        public string CurrentControlVisibilityParent {
            get {
                string theParent = CurrentVisibilityParent;
                if (theParent == null) {
                    return "";
                }
                return theParent;
            }
            set {
                if (value == "") {
                    CurrentVisibilityParent = null;
                }
                else {
                    CurrentVisibilityParent = value;
                }
            }
        }
        #endregion

        #region CurrentDataParent

        /// <summary>
        /// Refreshes each data parent combo in the shared stack panel. Its items are reset, and its
        /// selection is set to the stored parent, or to index 0 when none is stored.
        /// </summary>
        public void UpdateDataParentStackPanel() {
            StackPanel dpSP = propertyManagerWPFAppData.Instance.CurrentDataStackPanel as StackPanel;
            if (dpSP != null) {
                propertyManagerWPFAppData ppData = propertyManagerWPFAppData.Instance;
                for (int i = 0; i < dpSP.Children.Count; ++i) {
                    Grid aGrid = dpSP.Children[i] as Grid;
                    if (aGrid != null) {
                        for (int j = 0; j < aGrid.Children.Count; ++j) {
                            ComboBox dpCB = aGrid.Children[j] as ComboBox;
                            if (dpCB != null) {
                                PropertyManagerCurrentDataParent theCDP = null;
                                if (ppData.CurrentParentSet.Contains(aGrid)) {
                                    theCDP = ppData.CurrentParentSet[aGrid] as PropertyManagerCurrentDataParent;
                                }

                                if (theCDP != null) {
                                    // The flag stops the ItemsSource reset from being taken as a
                                    // user choice of parent.
                                    theCDP.IgnoreCurrentDataParentSet = true;

                                    dpCB.ItemsSource = theCDP.CurrentDataParents;
                                    theCDP.IgnoreCurrentDataParentSet = false;
                                    if (theCDP.CurrentDataParent != null && theCDP.CurrentDataParent != "") {
                                        List<ParentListOptions> colDPGolars = theCDP.CurrentDataParents;
                                        for (int k = 0; k < colDPGolars.Count; ++k) {
                                            if (colDPGolars[k].id.Equals(theCDP.CurrentDataParent)) {
                                                // The index is found by matching ids because the
                                                // items are ParentListOptions objects, not id
                                                // strings.
                                                dpCB.SetValue(ComboBox.SelectedIndexProperty, k);
                                                break;
                                            }
                                        }
                                    }
                                    else {
                                        dpCB.SetValue(ComboBox.SelectedIndexProperty, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the panel from scratch, with one combo grid per data parent, or a single grid
        /// when there are none, so at least one combo always exists.
        /// </summary>
        public void FillDataParentStackPanel() {
            StackPanel dpSP = propertyManagerWPFAppData.Instance.CurrentDataStackPanel as StackPanel;
            if (dpSP != null) {
                dpSP.Children.Clear();
                propertyManagerWPFAppData.Instance.CurrentParentSet.Clear();
                if (CurrentDataParentList.Count > 0) {
                    for (int i = 0; i < CurrentDataParentList.Count; ++i) {
                        PropertyManagerCurrentDataParent aCDP =
                                 new PropertyManagerCurrentDataParent(this, CurrentDataParentList[i] as PMVisibleElement, propertyManagerWPFAppData.Instance.CurrentParentSet);
                        Grid aGrid = createDataParentComboGrid(aCDP);
                        // The grid is registered before the button properties are notified,
                        // because both read the Count of CurrentParentSet.
                        propertyManagerWPFAppData.Instance.CurrentParentSet.Add(aGrid, aCDP);
                        Notify("DataParentButtonVisibility");
                        Notify("AddDataParentControlButtonEnabled");
                        dpSP.Children.Add(aGrid);
                    }
                }
                else {
                    PropertyManagerCurrentDataParent aCDP =
                         new PropertyManagerCurrentDataParent(this, null, propertyManagerWPFAppData.Instance.CurrentParentSet);
                    Grid aGrid = createDataParentComboGrid(aCDP);
                    propertyManagerWPFAppData.Instance.CurrentParentSet.Add(aGrid, aCDP);
                    Notify("DataParentButtonVisibility");
                    Notify("AddDataParentControlButtonEnabled");
                    dpSP.Children.Add(aGrid);
                }
            }
        }

        public Boolean AddDataParentControlButtonEnabled {
            get {
                
                propertyManagerWPFAppData theData = propertyManagerWPFAppData.Instance;
                // With no combo shown yet, adding is allowed. Otherwise another combo may be added
                // while unused possible parents remain.
                if (theData.CurrentParentSet.Count == 0)
                    return true;

                // Example: with 3 possible parents and 2 combos shown, one more may be added.
                int realParentListSize = PropertyManagerCurrentDataParent.possibleDataParentsCount(this);
                if (realParentListSize > theData.CurrentParentSet.Count) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The remove button shows only when more than one data parent combo exists.
        /// </summary>
        public Visibility DataParentButtonVisibility {
            get {
                if (propertyManagerWPFAppData.Instance.CurrentParentSet.Count > 1)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Column 0 stretches for the combo and column 1 fits the 24-pixel delete button. The combo
        /// shows each option's name and selects by id.
        /// </summary>
        public Grid createDataParentComboGrid(PropertyManagerCurrentDataParent dataParentInstance) {
            Grid dpGrid = new Grid();

            RowDefinition dpGridRow1Def = new RowDefinition();
            dpGrid.RowDefinitions.Add(dpGridRow1Def);

            ColumnDefinition dpGridCol1Def = new ColumnDefinition();
            ColumnDefinition dpGridCol2Def = new ColumnDefinition();

            dpGridCol1Def.Width = new GridLength(1, GridUnitType.Star);
            dpGridCol2Def.Width = new GridLength(1, GridUnitType.Auto);

            dpGrid.ColumnDefinitions.Add(dpGridCol1Def);
            dpGrid.ColumnDefinitions.Add(dpGridCol2Def);

            Button aButton = new Button();
            Image img = new Image();
            img.SetResourceReference(Image.SourceProperty, "DeleteIcon");
            aButton.Content = img;
            aButton.Height = 24;
            aButton.Width = 24;
            aButton.AddHandler(Button.ClickEvent, new RoutedEventHandler(dataParentInstance.OnRemoveParentCombo));
            // The button's visibility binds to this control, so notifying
            // DataParentButtonVisibility updates the button in every row at once.
            Binding visibilityBinding = new Binding("DataParentButtonVisibility");
            visibilityBinding.Mode = BindingMode.OneWay;
            visibilityBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            visibilityBinding.Source = this;
            aButton.SetBinding(Button.VisibilityProperty, visibilityBinding);

            dpGrid.Children.Add(aButton);
            Grid.SetColumn(aButton, 1);
            Grid.SetRow(aButton, 0);

            ComboBox aComboBox = new ComboBox();
            aComboBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            aComboBox.Margin = new Thickness(0);
            aComboBox.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            aComboBox.DisplayMemberPath = "name";
            aComboBox.SelectedValuePath = "id";
            Binding currentControlDataParentBinding = new Binding("CurrentControlDataParent");
            currentControlDataParentBinding.Mode = BindingMode.TwoWay;
            currentControlDataParentBinding.Source = dataParentInstance;
            // Two-way binding, so picking an item writes the chosen id into the instance's
            // CurrentControlDataParent.
            aComboBox.SetBinding(Selector.SelectedValueProperty, currentControlDataParentBinding);
            Binding currentDataParentSourceBinding = new Binding("CurrentDataParents");
            currentDataParentSourceBinding.Mode = BindingMode.OneWay;
            currentDataParentSourceBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            currentDataParentSourceBinding.Source = dataParentInstance;
            aComboBox.SetBinding(ComboBox.ItemsSourceProperty, currentDataParentSourceBinding);


            // The initial index is also set here by matching ids, or to 0 when no parent is
            // stored.
            if (dataParentInstance.CurrentDataParent != null && dataParentInstance.CurrentDataParent != "") {
                List<ParentListOptions> colDPGolars = dataParentInstance.CurrentDataParents;
                for (int i = 0; i < colDPGolars.Count; ++i) {
                    if (colDPGolars[i].id.Equals(dataParentInstance.CurrentDataParent)) {
                        aComboBox.SetValue(ComboBox.SelectedIndexProperty, i);
                        break;
                    }
                }
            }
            else {
                aComboBox.SetValue(ComboBox.SelectedIndexProperty, 0);
            }

            dpGrid.Children.Add(aComboBox);
            Grid.SetColumn(aComboBox, 0);
            Grid.SetRow(aComboBox, 0);
            dpGrid.Margin = new Thickness(0, 0, 0, 10);

            return dpGrid;
        }

        // virtual
        // switch data interdependencies
        public virtual void updateDataChildren(PMVisibleElement oldReferenceParent, PMVisibleElement newReferenceParent) {
            // Moves this control's registration from the old reference parent's data children to
            // the new one's, keyed by this id. A null on either side is skipped, and an id already
            // present is not added twice.
            if (oldReferenceParent != null) {
                if (oldReferenceParent.CurrentDataChildren.Contains(id)) {
                    oldReferenceParent.CurrentDataChildren.Remove(id);
                }
            }
            if (newReferenceParent != null) {
                if (!newReferenceParent.CurrentDataChildren.Contains(id)) {
                    newReferenceParent.CurrentDataChildren.Add(id, this);
                }
            }
        }
        #endregion CurrentDataParent
        #region MultirowTableSupport

        //virtual
        public virtual Boolean is3DCCElement {
            // The base is not a 3DCC element. updateValuesLoop, resetValuesLoop and swPreviewName
            // branch on this.
            get {
                return false;
            }
        }
        // virtual
        public virtual void multiRowDTSetup() {
        }
        #endregion

        #region Values

        // virtual
        public virtual void generateLookupTable() {

            //remove destination table
            String destinationTableName = "";

            // Any previous lookup and its rules are removed first, but the table id is kept so the
            // same table is reused and only emptied.
            if (valuesLookup != null) {
                destinationTableName = valuesLookup.table;
                if (valuesLookup.rules != null) {
                    valuesLookup.rules.RemoveElementNode();
                }
                valuesLookup.RemoveElementNode();
            }

            // When no lookup existed the name is empty. If no table is found under it, a new one
            // is created and its id used.
            PMTable workingTable = sheet.GetIdElement(destinationTableName) as PMTable;
            if (workingTable == null) {
                workingTable = PMTable.AddNewTable(sheet, sheet.tables);
                destinationTableName = workingTable.id;
            }
            else {
                workingTable.clearRows();
            }

            // the data behind table of the working table
            string dataBehindWorkingTableName = destinationTableName + dataBehindString;
            // The data-behind table follows the same naming: created when missing, emptied
            // otherwise.
            PMTable dataBehindWorkingTable = sheet.GetIdElement(dataBehindWorkingTableName) as PMTable;
            if (dataBehindWorkingTable == null) {
                dataBehindWorkingTable = PMTable.AddNewTable(sheet, sheet.tables);
                dataBehindWorkingTable.id = dataBehindWorkingTableName;
            }
            else {
                dataBehindWorkingTable.clearRows();
            }

            // Any old lookup and rules were removed first, so this lookup is the only one.
            PMValuesLookup localValuesLookup = PMValuesLookup.AddNewValuesLookup(sheet, this, placementChildList.Count);
            // The new lookup points at the reused or new table, so the data-behind name built
            // above stays in step with it.
            localValuesLookup.table = destinationTableName;
            // The lookup column is named from this control's id plus "_lookupColumn", which
            // getLabelValue reads.
            localValuesLookup.column = id + "_lookupColumn";

            // Subclasses fill the new table here. The base does nothing.
            createInitalTable();

        }

        // virtual
        public virtual void generateDTLookup() {
        }

        // virtual
        public virtual void createInitalTable() {
        }

        // virtual
        public virtual PMValuesLookup valuesLookup {
            get {
                return null;
            }
        }

        // parentList is values as variables and the definintion of the table;
        // working table is the user defined table for this item definition
        // no return, method purely influences state of object 
        //virtual
        public virtual void addInitialLookupRows(OrderedDictionary parentList, PMTable lookupTable) {
            PMDebug.assert(false, "The derived class need override this method");
        }


        //virtual
        public virtual PMTable addInitialLookupRows(OrderedDictionary parentList, PMTable lookupTable, Boolean addChildColumns) {
            PMDebug.assert(false, "The derived class need override this method");
            return null;
        }

        // virtual
        public virtual void getInitialLookupRowValues(Dictionary<string, string> childColumnMap) {
            PMDebug.assert(false, "The derived class need override this method");
        }

        /// <summary>
        /// Chooses how to rebuild the lookup data after a data parent changes: a multi-row design
        /// table setup, no parent, a parent added, a parent removed, or a parent swapped. A swap
        /// removes the old parent first and then adds the new one.
        /// </summary>
        public void updateValuesLoop(PMVisibleElement oldVisibleElement, PMVisibleElement newVisibleElement) {
            if (oldVisibleElement == newVisibleElement) {
                return;
            }

            // 3DCC element with a multi-row design table
            if (is3DCCElement && DesignTable.Instance.isMultipleCase && propertyManagerWPFAppData.Instance.DTFinished) {
                multiRowDTSetup();
                return;
            }

            // base case no parent
            if (CurrentDataParentList.Count <= 0) {
                updateValuesLoopNoParent();
                return;
            }

            // First time we set a variable
            if (oldVisibleElement == null && newVisibleElement != null) {
                updateValuesLoopNewParent(newVisibleElement);
                return;
            }

            // Last one remove Filter
            if (oldVisibleElement != null && newVisibleElement == null) {
                updateValuesLoopRemoveParent(oldVisibleElement);
                return;
            }

            // Both changing at once: remove and then add.
            updateValuesLoopRemoveParent(oldVisibleElement);
            updateValuesLoopNewParent(newVisibleElement);
        }

        // case adding new parents to heirachy
        // it activates on a parent changeover then modifies the rules, the data behind table, and finally the current data being displayed
        private void updateValuesLoopNewParent(PMVisibleElement newParent) {
            // The new rule set goes at the new parent's position in CurrentDataParentList, so rule
            // sets follow parent order. A parent not found in the list goes last.
            int rulesSetToInsert = CurrentDataParentList.Count - 1;
            for (int i = 0; i < CurrentDataParentList.Count; ++i) {
                if (CurrentDataParentList[i] == newParent) {
                    rulesSetToInsert = i;
                    break;
                }
            }

            // Without a usable lookup table, the else branch rebuilds everything through
            // resetValuesLoop.
            if ((null != valuesLookup) && (null != valuesLookup.table) && sheet.HasIdElement(valuesLookup.table)) {

                // a rule is just a enclosing datastructure for a ruleset, which is a compound join on datastructures, pmrulesets
                // are clauses to control other clauses
                if (null == valuesLookup.rules) {
                    // The rules intersect their rule sets, and each new rule set copies the same
                    // join.
                    PMRules localRules = PMRules.AddNewRules(sheet, valuesLookup);
                    localRules.join = "intersect";
                }

                // the insertion position cannot be past the number of existing rulesets
                if (valuesLookup.rules.rulesSetDictionary.Count < rulesSetToInsert) {
                    // The index is limited to the current number of rule sets, so it never points
                    // past the end.
                    rulesSetToInsert = valuesLookup.rules.rulesSetDictionary.Count;
                }

                PMRulesSet parentRulesSet = PMRulesSet.AddNewRulesSet(sheet, valuesLookup.rules, rulesSetToInsert);
                parentRulesSet.join = valuesLookup.rules.join;

                // this method is semi-recursive: children will clasp onto parent rulesets

                newParent.addChildrenFilters(parentRulesSet, valuesLookup.table, this);
                // First the new parent's own rule sets are copied in, skipping filters for this
                // control. Then addChildFilter adds the filter on the parent's value, which the
                // base leaves to subclasses.
                newParent.addChildFilter(parentRulesSet, valuesLookup.table, 
                    newParent.id, true);

                // first we create a virtual representation of the new parent's data
                PMTable tempTable = PMTable.AddNewTable(sheet, sheet.tables);
                // The parent's data set holds the rows the parent currently offers, already joined
                // with its own data-behind rows.
                createParentDataSetTable(newParent, tempTable);

                // now we get the data behind table
                PMTable dataBehind = sheet.GetIdElement(valuesLookup.table + dataBehindString) as PMTable;
                if (dataBehind == null) {
                    dataBehind = PMTable.AddNewTable(sheet, sheet.tables);
                    dataBehind.id = valuesLookup.table + dataBehindString;
                }
                if (dataBehind.rows.Count == 0) {
                    // With one parent and an empty data behind table, the parent's data set
                    // becomes the data behind table by renaming it.
                    if (CurrentDataParentList.Count == 1) {
                        // We can use tempTable as dataBehind
                        if (dataBehind != null) {
                            dataBehind.RemoveElementNode();
                        }
                        tempTable.id = valuesLookup.table + dataBehindString;
                        dataBehind = tempTable;
                    }
                }
                else {
                    // We have to merge tempTable with dataBehind
                    if (tempTable.rows.Count == 0) {
                        // An empty parent data set leaves no combinations, so the data-behind
                        // table is emptied.
                        dataBehind.clearRows();
                        tempTable.RemoveElementNode();
                    }
                    else {
                        // Joined on the shared columns, and the temporary table is then removed.
                        mergeParentTableWithDataBehindTable(tempTable, dataBehind);
                        tempTable.RemoveElementNode();
                    }
                }

                Dictionary<string, string> childColumnMap = new Dictionary<string, string>();

                // The subclass override fills childColumnMap, which is passed on to the row copies
                // that build the current data.
                getInitialLookupRowValues(childColumnMap);
                PMTable parentTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                updateAddParentCurrentData(parentTable, dataBehind, newParent, childColumnMap);
                // Sorted by this control's rules after the rows change.
                parentTable.sortTable(this);
            }
            else {
                // Without a lookup table there is nothing to extend, so the whole lookup is
                // rebuilt.
                resetValuesLoop();
            }
        }



        // builds the precompare table and a copy of the data behind table for it;
        // used by 'updateFromDataParent' to detect the kind of change
        public void createPrecompareTable(PMTable preCompareTable, PMTable dataBehindTable) {
            // Fills preCompareTable with the unique rows of the data-behind table, one
            // copyRowIfUnique call per row.
            Dictionary<string, string> childColumnMap = new Dictionary<string, string>();
            for (int i = 0; i < dataBehindTable.rows.Count; ++i) {
                preCompareTable.copyRowIfUnique(dataBehindTable.rows[i] as PMRow, childColumnMap, CurrentDataParentList);
            }
            PMTable dataBehindCopy = PMTable.AddNewTable(sheet, sheet.tables);
            // The copy's id is preCompareTable.id plus dataBehindString. That is how
            // updateFromDataParentThisLevel and removeUpdateMyDataChildrenTempTables find it.
            dataBehindCopy.id = preCompareTable.id + dataBehindString;
            PMTable.copyTable(dataBehindTable, dataBehindCopy);
        }

        // the main method handling the construction of the new data view when a new data parent is added
        public void updateAddParentCurrentData(PMTable currentDataTable, PMTable dataBehindTable, PMVisibleElement newParent, Dictionary<string, string> childColumnMap) {
            // Three cases. An empty current table is filled from the data-behind rows. A check box
            // with exactly two rows and one parent is rebuilt from the data-behind rows, and fully
            // reset if none remain. Otherwise every current row is combined with every row of the
            // new parent's table, keeping only combinations the data-behind table contains.
            OrderedDictionary newColumnSet = new OrderedDictionary();
            int nCurDataStart = currentDataTable.rows.Count;

            if ((newParent.valuesLookup != null) &&
                (newParent.valuesLookup.table != null) &&
                sheet.HasIdElement(newParent.valuesLookup.table)) {
                PMTable parentDataTable = sheet.GetIdElement(newParent.valuesLookup.table) as PMTable;
                // nCurDataStart counts the rows present before this call. New rows are appended
                // after them, and the old rows are removed at the end.
                if (nCurDataStart == 0) {
                    for (int i = 0; i < dataBehindTable.rows.Count; ++i) {
                        currentDataTable.copyRowIfUnique(dataBehindTable.rows[i] as PMRow, childColumnMap, CurrentDataParentList);
                    }
                }
                else if (nCurDataStart == 2 
                    && CurrentDataParentList.Count == 1 
                    && this is PMCheckBox) {
                    // The check box table is emptied and refilled, rather than combined row by
                    // row.
                    currentDataTable.clearRows();
                    for (int i = 0; i < dataBehindTable.rows.Count; ++i) {
                        currentDataTable.copyRowIfUnique(dataBehindTable.rows[i] as PMRow, childColumnMap, CurrentDataParentList);
                    }

                    if (dataBehindTable.rows.Count == 0) {
                        resetValuesLoop();
                    }
                }
                else {

                    // Example: current rows R1, R2 and parent rows P1, P2 give up to four new
                    // rows, R1+P1, R1+P2, R2+P1 and R2+P2, appended after R1 and R2, which are
                    // then removed.
                    for (int i = 0; i < nCurDataStart; ++i) {
                        PMRow currentRow = currentDataTable.rows[i] as PMRow;
                        // for each row in the new parent's table create a new row consisting of variable values
                        for (int j = 0; j < parentDataTable.rows.Count; ++j) {
                            PMRow rowInParentTable = parentDataTable.rows[j] as PMRow;
                            newColumnSet.Clear();

                            // collect the new parent's columns of this row
                            for (int k = 0; k < rowInParentTable.columns.Count; ++k) {
                                PMColumn col = rowInParentTable.columns[k] as PMColumn;
                                string newParentID = newParent.id;
                                // Only columns whose names start with the new parent's id are
                                // carried into the new row.
                                if (col.name.Length >= newParentID.Length &&
                                    col.name.Substring(0, newParentID.Length).Equals(newParentID)) {
                                    newColumnSet.Add(col.id, col);
                                }
                            }
                            // A combination is kept only if some data-behind row supports it, so
                            // impossible pairings are never added.
                            if (isNewRowValid(currentRow, newColumnSet, dataBehindTable)) {
                                PMRow nRow = PMRow.AddNewRow(sheet, currentDataTable);
                                PMRow.copyRow(currentRow, nRow);
                                for (int l = 0; l < newColumnSet.Count; ++l) {
                                    PMColumn acol = PMColumn.AddNewColumn(sheet, nRow);
                                    acol.name = (newColumnSet[l] as PMColumn).name;
                                    acol.theValue = (newColumnSet[l] as PMColumn).theValue;
                                }

                                // Only rows appended after the originals are checked for
                                // duplicates.
                                if (currentDataTable.doesTableHaveDuplicateRow(nRow, "", nCurDataStart)) {
                                    nRow.RemoveElementNode();
                                }
                            }
                        }
                    }

                    // the new rows were appended after the original ones; remove the original rows
                    for (int i = nCurDataStart - 1; i >= 0; --i) {
                        (currentDataTable.rows[i] as PMRow).RemoveElementNode();
                    }
                }
            }
        }

        public void createCurrentData(PMTable currentDataTable, PMTable dataBehindTable, Dictionary<string, string> childColumnMap) {
            currentDataTable.clearRows();
            for (int i = 0; i < dataBehindTable.rows.Count; ++i) {

                // we are going to try to burn junk rows, and unify them into one row
                currentDataTable.copyRowIfUnique(dataBehindTable.rows[i] as PMRow, childColumnMap, CurrentDataParentList);
            }
        }

        // new rowValidator
        private Boolean isNewRowValid(PMRow currentDataRow, OrderedDictionary newColumnSet, PMTable dataBehindTable) {

            // A data-behind row supports the combination when it agrees with the current row on
            // every column it has that this control does not own. Split _min and _max are compared
            // through their origins and _inc is ignored. It must also agree with every new parent
            // column it has, again ignoring _inc. The first such row is enough.
            for (int candRowDataBehindI = 0; candRowDataBehindI < dataBehindTable.rows.Count; ++candRowDataBehindI) {
                PMRow candRow = dataBehindTable.rows[candRowDataBehindI] as PMRow;
                Boolean areMatchingCandidate = true;
                for (int i = 0; i < currentDataRow.columns.Count; ++i) {
                    PMColumn tempColumn = currentDataRow.columns[i] as PMColumn;
                    // Columns starting with this control's id are skipped, and so are columns with
                    // names shorter than the id.
                    if 
                        (tempColumn.name.Length >= id.Length &&
                            !tempColumn.name.Substring(0, id.Length).Equals(id) &&
                            candRow.getCell(tempColumn.name) != null) {
                        if (tempColumn.name.Length >= 4 && tempColumn.name.Substring(tempColumn.name.Length - 4, 4).Equals("_min")) {
                            string origMinName = tempColumn.name.Substring(0, tempColumn.name.Length - 4) + "_origMin";
                            if (currentDataRow.getCell(origMinName) != null) {
                                if (!currentDataRow.getCellValue(origMinName).Equals(candRow.getCellValue(tempColumn.name))) {
                                    areMatchingCandidate = false;
                                }
                            } else if (!candRow.getCellValue(tempColumn.name).Equals(tempColumn.theValue)) {
                                areMatchingCandidate = false;
                            }
                        } else if (tempColumn.name.Length >= 4 && tempColumn.name.Substring(tempColumn.name.Length - 4, 4).Equals("_max")) {
                            string origMaxName = tempColumn.name.Substring(0, tempColumn.name.Length - 4) + "_origMax";
                            if (currentDataRow.getCell(origMaxName) != null) {
                                if (!currentDataRow.getCellValue(origMaxName).Equals(candRow.getCellValue(tempColumn.name))) {
                                    areMatchingCandidate = false;
                                }
                            } else if (!candRow.getCellValue(tempColumn.name).Equals(tempColumn.theValue)) {
                                areMatchingCandidate = false;
                            }
                        } else if ((!candRow.getCellValue(tempColumn.name).Equals(tempColumn.theValue))
                          && !((tempColumn.name.Length >= 4) && (tempColumn.name.Substring(tempColumn.name.Length - 4).Equals("_inc"))))
                        {
                                areMatchingCandidate = false;
                            }
                    }
                }
                // Only a candidate that passed the current-row test is checked against the new
                // parent's columns.
                if (areMatchingCandidate) {
                    Boolean nPrevMatch = true;
                    for (int i = 0; i < newColumnSet.Count; ++i) {
                        PMColumn tempColumn = (newColumnSet[i] as PMColumn);
                        if (candRow.getCell(tempColumn.name) != null) {
                            if (!candRow.getCellValue(tempColumn.name).Equals(tempColumn.theValue)) {
                                if (!((tempColumn.name.Length >= 4) && (tempColumn.name.Substring(tempColumn.name.Length - 4).Equals("_inc"))))
                                    nPrevMatch = false;
                            }
                        }
                    }
                    if (nPrevMatch) {
                        return true;
                    }
                }
            }
            return false;
        }

        // joins the rows of the parent table into the data behind table on the columns both tables share;
        // the original data behind rows are removed afterwards
        public static void mergeParentTableWithDataBehindTable(PMTable parentTable, PMTable dataBehindTable) {
            // Both tables must have at least one row, because the shared columns are read from the
            // first row of each. Each existing data-behind row is joined with every parent row
            // that agrees on all shared columns. Example: data-behind rows A=1 and A=2 joined with
            // parent rows A=1,B=x and A=1,B=y give two rows for A=1, and A=2 has no partner and
            // disappears.
            int firstTableRowCount = dataBehindTable.rows.Count;

            List<string> columnNames = new List<string>();
            // The shared columns are taken from these first rows only, so every row is assumed to
            // have the same columns.
            PMRow dataBehindRow = dataBehindTable.rows[0] as PMRow;
            PMRow parentRow = parentTable.rows[0] as PMRow;

            // the columns shared by both tables
            for (int i = 0; i < parentRow.columns.Count; ++i) {
                PMColumn tempColumn = parentRow.columns[i] as PMColumn;
                if (dataBehindRow.getCell(tempColumn.name) != null && !columnNames.Contains(tempColumn.name)) {
                    columnNames.Add(tempColumn.name);
                }
            }

            // pair each original data behind row with each parent row
            for (int i = 0; i < firstTableRowCount; ++i) {
                // The count was taken before any rows were appended, so only the existing rows are
                // joined, not the new ones.
                dataBehindRow = dataBehindTable.rows[i] as PMRow;
                for (int j = 0; j < parentTable.rows.Count; ++j) {
                    Boolean doesRowValsMatch = true;
                    parentRow = parentTable.rows[j] as PMRow;
                    for (int k = 0; k < parentRow.columns.Count; ++k) {
                        PMColumn parentColumn = parentRow.columns[k] as PMColumn;
                        if (columnNames.Contains(parentColumn.name) && dataBehindRow.getCellValue(parentColumn.name) != parentColumn.theValue) {
                            doesRowValsMatch = false;
                            break;
                        }
                    }
                    // we have a match: generate a new row from the join of the two
                    if (doesRowValsMatch) {
                        PMRow newRow = PMRow.AddNewRow(parentTable.sheet, dataBehindTable);
                        PMRow.copyRow(dataBehindRow, newRow);
                        PMRow.copyUnnamedColumns(parentRow, newRow, parentTable.sheet, columnNames);
                    }
                }
            }

            // finally remove the original rows, leaving the joined rows
            for (int i = firstTableRowCount - 1; i >= 0; --i) {
                (dataBehindTable.rows[i] as PMRow).RemoveElementNode();
            }
        }

        // creates a table representing the data currently offered by the parent element
        public static void createParentDataSetTable(PMVisibleElement parentElement, PMTable parentDataSetTable) {
            // A parent without data parents offers its lookup table without blank rows. A parent
            // with data parents joins each lookup row with every data-behind row that agrees on
            // the other controls' columns, comparing split bounds through their origins and
            // ignoring _inc. A row with a blank value in one of the parent's own columns is not
            // offered.
            if (parentElement != null &&
                parentElement.valuesLookup != null &&
                parentElement.valuesLookup.table != null &&
                parentElement.sheet.HasIdElement(parentElement.valuesLookup.table)) {
                PMTable parentDataTable = parentElement.sheet.GetIdElement(parentElement.valuesLookup.table) as PMTable;

                // Without its own data parents, the parent's lookup table already is its full data
                // set.
                if (parentElement.CurrentDataParentList.Count <= 0) {
                    PMTable.copyTableNoBlanks(parentDataTable, parentDataSetTable);
                }
                else {
                    // join the parent's table with its own data behind table
                    if (parentElement.sheet.HasIdElement(parentElement.valuesLookup.table + dataBehindString)) {
                        PMTable dataBehindTable = parentElement.sheet.GetIdElement(parentElement.valuesLookup.table + dataBehindString) as PMTable;

                        // Set while a lookup row's split bounds are compared through their
                        // origins; only then are repeated joined rows checked for.
                        Boolean hasModifiedRows = false;
                        for (int i = 0; i < parentDataTable.rows.Count; ++i) {

                            for (int j = 0; j < dataBehindTable.rows.Count; ++j) {
                                PMRow parentDataRow = parentDataTable.rows[i] as PMRow;
                                PMRow dataBehindRow = dataBehindTable.rows[j] as PMRow;
                                Boolean doesRowViolateValues = true;
                                for (int k = 0; k < parentDataRow.columns.Count; ++k) {
                                    string parentRowName = parentElement.id;
                                    PMColumn parentColumn = parentDataRow.columns[k] as PMColumn;
                                    string parentColumnName = parentColumn.name;
                                    string parentColumnValue = parentColumn.theValue;
                                    if (parentColumnName.Length >= 4 && parentColumnName.Substring(parentColumnName.Length - 4, 4).Equals("_min")) {

                                        // a split range is compared by its origin value
                                        string origMinName = parentColumnName.Substring(0, parentColumnName.Length - 4) + "_origMin";
                                        if (parentDataRow.getCell(origMinName) != null) {
                                            parentColumnName = origMinName;
                                            parentColumnValue = parentDataRow.getCellValue(origMinName);
                                            hasModifiedRows = true;
                                        }
                                    }
                                    else if (parentColumnName.Length >= 4 && parentColumnName.Substring(parentColumnName.Length - 4, 4).Equals("_max")) {
                                        string origMaxName = parentColumnName.Substring(0, parentColumnName.Length - 4) + "_origMax";
                                        if (parentDataRow.getCell(origMaxName) != null) {
                                            parentColumnName = origMaxName;
                                            parentColumnValue = parentDataRow.getCellValue(origMaxName);
                                            hasModifiedRows = true;
                                        }
                                    }

                                    // columns of other controls must match the data behind row
                                    if (!(parentColumnName.Length >= parentRowName.Length && parentColumnName.Substring(0, parentRowName.Length).Equals(parentRowName))) {
                                        if (!((parentColumnName.Length >= 4 && parentColumnName.Substring(parentColumnName.Length - 4).Equals("_inc")))) {
                                            if ((dataBehindRow.getCell(parentColumnName) != null) && (!dataBehindRow.getCellValue(parentColumnName).Equals(parentColumnValue))) {
                                                doesRowViolateValues = false;
                                                break;
                                            }
                                            continue;
                                        }
                                    }
                                    // Only the parent's own columns get here. A blank value means
                                    // the row is incomplete, so it is not offered.
                                    if (parentColumn.theValue.Equals("")) {
                                        doesRowViolateValues = false;
                                        break;
                                    }
                                }
                                if (doesRowViolateValues) {

                                    // index is the row count before the append, so the duplicate
                                    // scan covers only rows added earlier.
                                    int index = parentDataSetTable.rows.Count;
                                    PMRow newRow = PMRow.AddNewRow(parentElement.sheet, parentDataSetTable);
                                    PMRow.copyRow(dataBehindRow, newRow);
                                    PMRow.copyRowById(parentDataRow, newRow, parentElement.id, parentElement.sheet);

                                    // Split rows can produce the same joined row more than once,
                                    // so repeats are dropped. hasModifiedRows is set per parent
                                    // row and reset after each added row.
                                    if (hasModifiedRows) {

                                        // drop the new row if it already exists
                                        for (int itrBeh = 0; itrBeh < index; ++itrBeh) {
                                            if (PMRow.equalRows(parentDataSetTable.rows[itrBeh] as PMRow, newRow, "", false)) {
                                                newRow.RemoveElementNode();
                                                break;
                                            }
                                        }
                                        hasModifiedRows = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // new active state code
        private void updateValuesLoopRemoveParent(PMVisibleElement removedParent) {
            // Finds the rule set that holds a parent filter for the removed parent. Without one
            // nothing changes.
            if (valuesLookup != null && valuesLookup.rules != null) {
                PMRulesSet tempRS = null;
                for (int i = 0; i < valuesLookup.rules.rulesSetDictionary.Count; ++i) {
                    PMRulesSet tempRS2 = valuesLookup.rules.rulesSetDictionary[i] as PMRulesSet;
                    foreach (PMFilter aFilter in tempRS2.theParentFilterList) {
                        if (aFilter.controlId == removedParent.id) {
                            tempRS = tempRS2;
                            break;
                        }
                    }
                    if (tempRS != null) {
                        break;
                    }
                }
                if (tempRS != null) {
                    List<string> keepersList = new List<String>();
                    for (int i = 0; i < tempRS.filters.Count; ++i) {
                        Boolean isKeeper = true;
                        string testValue = (tempRS.filters[i] as PMFilter).controlId;
                        if (testValue != null) {
                            for (int j = 0; j < valuesLookup.rules.rulesSetDictionary.Count; ++j) {
                                PMRulesSet tempRS2 = valuesLookup.rules.rulesSetDictionary[j] as PMRulesSet;
                                if (tempRS2 != tempRS) {
                                    for (int k = 0; k < tempRS2.filters.Count; ++k) {
                                        if ((tempRS2.filters[k] as PMFilter).controlId.Equals(testValue)) {
                                            isKeeper = false;
                                        }
                                    }
                                }
                            }
                            if (isKeeper) {
                                keepersList.Add(testValue);
                            }
                        }
                    }

                    // The data-behind table is rebuilt from the remaining parents before the
                    // working table is trimmed.
                    PMTable dbTable = sheet.GetIdElement(valuesLookup.table + dataBehindString) as PMTable;
                    if (dbTable == null) {
                        dbTable = PMTable.AddNewTable(sheet, sheet.tables);
                        dbTable.id = valuesLookup.table + dataBehindString;
                    }
                    dbTable = PMTable.createDataBehindTable(dbTable, this);

                    PMTable localTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                    if (localTable != null) {
                        // The removed parent's columns are stripped first, so rows that differed
                        // only in that parent collapse in the next step.
                        removeControlFromTable(localTable, removedParent.id);
                        // Example: rows (P=a, X=1) and (P=b, X=1) both become X=1 when P is
                        // removed, and only one is kept.
                        localTable.MakeRowsUnique(id);
                        localTable.sortTable(this);

                        localTable.addMissingRows(dbTable, this);
                        localTable.sortTable(this);

                        reconcileColumns(localTable);
                    }
                    // The rule set goes last. If it was the only one, the empty rules node is
                    // removed too.
                    tempRS.RemoveElementNode();
                    if (valuesLookup.rules.rulesSetDictionary.Count == 0) {
                        valuesLookup.rules.RemoveElementNode();
                    }
                }
            }
        }

        // virtual
        public virtual void reconcileColumns(PMTable theTable) {
            
        }

        /// <summary>
        /// Removes every column whose name starts with the control id, and rows that end up empty.
        /// For the remaining split ranges the live _min and _max are dropped and _origMin and
        /// _origMax are renamed back, which undoes the split.
        /// </summary>
        private void removeControlFromTable(PMTable targetTable, string controlId) {
            // Example: a row with N_min 2, N_max 5, N_origMin 0 and N_origMax 10 ends with N_min 0
            // and N_max 10 once the split columns are undone.
            for (int i = targetTable.rows.Count - 1; i >= 0; --i) {
                PMRow theRow = targetTable.rows[i] as PMRow;

                // remove all columns of the control
                for (int j = theRow.columns.Count - 1; j >= 0; --j) {
                    PMColumn theColumn = theRow.columns[j] as PMColumn;
                    if (theColumn.name.Length >= controlId.Length
                        && theColumn.name.Substring(0, controlId.Length).Equals(controlId)) {
                        theColumn.RemoveElementNode();
                    }
                }

                // remove the row if necessary
                if (theRow.columns.Count == 0) {
                    theRow.RemoveElementNode();
                }
                else {
                    // now that the columns have been removed from the table, remove
                    // the splits that were added
                    List<string> colArray = new List<string>();
                    // colArray collects the base names of columns that have origin bounds, such as
                    // "N" from N_origMin.
                    for (int j = theRow.columns.Count - 1; j >= 0; --j) {
                        PMColumn theColumn = theRow.columns[j] as PMColumn;
                        if (theColumn.name.Length >= 8) {
                            if (theColumn.name.Substring(theColumn.name.Length - 8).Equals("_origMin") ||
                                theColumn.name.Substring(theColumn.name.Length - 8).Equals("_origMax")) {
                                if (!colArray.Contains(theColumn.name.Substring(0, theColumn.name.Length - 8)))
                                    colArray.Add(theColumn.name.Substring(0, theColumn.name.Length - 8));
                            }
                        }
                    }

                    for (int j = theRow.columns.Count - 1; j >= 0; --j) {
                        PMColumn theColumn = theRow.columns[j] as PMColumn;
                        if (theColumn.name.Length >= 4 && colArray.Contains(theColumn.name.Substring(0, theColumn.name.Length - 4))) {
                            if (theColumn.name.Substring(theColumn.name.Length - 4).Equals("_min") ||
                                theColumn.name.Substring(theColumn.name.Length - 4).Equals("_max")) {
                                theColumn.RemoveElementNode();
                            }
                        }
                        if (theColumn.name.Length >= 8 && colArray.Contains(theColumn.name.Substring(0, theColumn.name.Length - 8)) &&
                            theColumn.name.Substring(theColumn.name.Length - 8).Equals("_origMin")) {
                            theColumn.name = theColumn.name.Substring(0, theColumn.name.Length - 8) + "_min";
                        }
                        if (theColumn.name.Length >= 8 && colArray.Contains(theColumn.name.Substring(0, theColumn.name.Length - 8)) &&
                            theColumn.name.Substring(theColumn.name.Length - 8).Equals("_origMax")) {
                            theColumn.name = theColumn.name.Substring(0, theColumn.name.Length - 8) + "_max";
                        }
                    }
                }
            }
        }

        // called when the control has no data parent
        protected virtual void updateValuesLoopNoParent() {
            // With a lookup, the table's parent data is removed, or a new table is created and
            // linked when the named one is missing. The data-behind table is emptied and the rules
            // are dropped. Without a lookup, one is generated.
            if (valuesLookup != null && valuesLookup.table != null) {
                // The shared design table is kept. Only a table of this control is reset.
                if (valuesLookup.table != DesignTable.Instance.xmlId) {
                    // The current table is kept but cleared of this control's parent data through
                    // RemoveParents.
                    PMTable destinationTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                    if (destinationTable != null) {
                        destinationTable.RemoveParents(this);
                    }
                    else {
                        PMTable localTable = PMTable.AddNewTable(sheet, sheet.tables);
                        valuesLookup.table = localTable.id;
                    }

                    PMTable dataBehindTable = sheet.GetIdElement(valuesLookup.table + dataBehindString) as PMTable;
                    if (dataBehindTable == null) {
                        dataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                        dataBehindTable.id = valuesLookup.table + dataBehindString;
                    }
                    else {
                        dataBehindTable.clearRows();
                    }
                }
                // The rules are dropped even when the table is the shared design table, because
                // there are no parents left to filter by.
                if (valuesLookup.rules != null) {
                    valuesLookup.rules.RemoveElementNode();
                }
            } else {
                if (!is3DCCElement || !DesignTable.Instance.isMultipleCase) {
                    generateLookupTable();
                }
                else {
                    generateDTLookup();
                }
            }
        }

        /**
         * Refresh data for lookup table associated with this control
        */
        public void resetValuesLoop() {
            // With parents, the old lookup, its table and that table's data-behind copy are
            // removed. A new lookup is generated, an intersect rules node is created if missing,
            // each parent adds a rule set, and the subclass refills the working table.
            if (CurrentDataParentList.Count > 0) {
                if (is3DCCElement 
                    && DesignTable.Instance.isMultipleCase 
                    && propertyManagerWPFAppData.Instance.DTFinished)
                {
                    multiRowDTSetup();
                    return;
                }

                // The table is looked up before the lookup node is removed, because its id is read
                // from the lookup.
                if (valuesLookup != null) {
                    PMTable localDestinationTable = null;
                    if (valuesLookup.table != null && sheet.HasIdElement(valuesLookup.table)) {
                        localDestinationTable =  sheet.GetIdElement(valuesLookup.table) as PMTable;
                    }
                    valuesLookup.RemoveElementNode();
                    if (localDestinationTable != null) {
                        if (sheet.HasIdElement(localDestinationTable.id + dataBehindString)) {
                            (sheet.GetIdElement(localDestinationTable.id + dataBehindString) as PMTable).RemoveElementNode();
                        }
                        localDestinationTable.RemoveElementNode();
                    }
                }
                // Generates a new lookup pointing at a new table, because the old table was
                // removed above.
                generateLookupTable();
                if (valuesLookup.rules == null) {
                    PMRules localRules = PMRules.AddNewRules(sheet, valuesLookup);
                    localRules.join = "intersect";
                }
                // Each parent adds a rule set that carries its own filters plus this control's
                // filter.
                foreach (PMVisibleElement localParent in CurrentDataParentList.Values) {
                    localParent.addChildRulesSet(valuesLookup.rules, valuesLookup.table);
                }
                PMTable localWorkingTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                localWorkingTable.clearRows();
                addInitialLookupRows(CurrentDataParentList, localWorkingTable);
            } else {
                if (valuesLookup != null && valuesLookup.table != null) {
                    if (valuesLookup.table != DesignTable.Instance.xmlId) {
                        PMTable destinationTable = sheet.GetIdElement(valuesLookup.table) as PMTable;
                        valuesLookup.RemoveElementNode();
                        if (destinationTable != null) {
                            destinationTable.RemoveElementNode();
                        }
                    }
                    else {
                        valuesLookup.RemoveElementNode();
                    }
                }

                if (!is3DCCElement || !DesignTable.Instance.isMultipleCase) {
                    generateLookupTable();
                }
                else {
                    generateDTLookup();
                }
            }
        }

        // adds a new ruleset to the given rules containing the filters of all data parents
        // and the filter of this control
        public void addChildRulesSet(PMRules inputRules, String inputTable) {
            // The new rule set is appended. Each data parent's rule sets are copied into it,
            // skipping filters for this control, and then addChildFilter adds this control's own
            // filter.
            PMRulesSet childRS = PMRulesSet.AddNewRulesSet(sheet, inputRules);
            childRS.join = inputRules.join;

            foreach (PMVisibleElement localParent in CurrentDataParentList.Values) {
                localParent.addChildrenFilters(childRS, inputTable, this);
            }

            addChildFilter(childRS, inputTable, id, true);
        }

        // skip the given element to avoid a loop
        private void addChildrenFilters(PMRulesSet inputRulesSet, String inputTable, PMVisibleElement skipElement) {
            // All of this control's rule sets are copied into the one input rule set, so filters
            // of grandparents build up along the chain.
            PMValuesLookup localLookUp = valuesLookup;
            if (localLookUp != null) {
                PMRules localRules = localLookUp.rules;
                if (localRules != null) {
                    // PMRules.filterCount supplies the size of each source filter set to the copy.
                    for (int i = 0; i < localRules.rulesSetDictionary.Count; ++i) {
                        PMRulesSet aRS = localRules.rulesSetDictionary[i] as PMRulesSet;
                        PMRules.copyFilters(localRules.rulesSetDictionary[i] as PMElementNode,
                            inputRulesSet, PMRules.filterCount(aRS.filters),
                            true, false, skipElement.id);
                    }
                }
            }
        }

        /// <summary>
        /// Same as addChildRulesSet, except that the control's own filter is built for a multi-row
        /// design table.
        /// </summary>
        public void addMultiRowDTRulesSet(PMRules inputRules, String inputTable) {
            PMRulesSet childRS = PMRulesSet.AddNewRulesSet(sheet, inputRules);
            childRS.join = inputRules.join;
            foreach (PMVisibleElement localParent in CurrentDataParentList.Values) {
                localParent.addChildrenFilters(childRS, inputTable, this);
            }
            addMultiRowDTChildFilter(childRS, inputTable, id, true);
        }

        /// <summary>
        /// The filter compares EQ against the ancestor's value, read by control id.
        /// </summary>
        private void addMultiRowDTChildFilter(PMRulesSet inputRulesSet, String inputTable, String ancestorId, Boolean parentFilter) {
            PMFilter localFilter = PMFilter.AddNewFilter(sheet, inputRulesSet);
            localFilter.table = inputTable;
            PMVisibleElement ancestor = sheet.GetIdElement(ancestorId) as PMVisibleElement;
            // Only 3DCC combo boxes and check boxes supply a lookup column; for other ancestors
            // the filter column stays unset.
            if (ancestor is PMComboBox3DCC) {
                localFilter.column = ((ancestor as PMComboBox3DCC).valuesLookup as PMValuesLookup).column;
            }
            else if (ancestor is PMCheckBox3DCC) {
                localFilter.column = ((ancestor as PMCheckBox3DCC).valuesLookup as PMValuesLookup).column;
            }
            if (!parentFilter) {
                localFilter.parentFilter = "false";
            }
            else {
                localFilter.parentFilter = "true";
            }
            localFilter.theOperator = "EQ";
            PMGetValue localGetValue = PMGetValue.AddNewGetValue(sheet, localFilter);
            localGetValue.controlId = ancestorId;
        }
        #endregion

        #region Parent
        // virtual
        public virtual List<ParentListOptions> CurrentVisibilityParents {
            get {
                return CurrentParents;
            }
        }

        // virtual
        public virtual List<ParentListOptions> CurrentParents {
            get {
                // The first entry is an empty option meaning no parent. Every eligible control on
                // normal, 3DCC and preview pages is then collected depth first.
                List<ParentListOptions> theParentList = new List<ParentListOptions>();
                ParentListOptions noSelectionParent = new ParentListOptions();
                theParentList.Add(noSelectionParent);
                foreach (PMElementNode aNode in sheet.placementChildList.Values) {
                    if (aNode is PMPage || aNode is PMPage3DCC || aNode is PMPreviewPage) {
                        foreach (PMElementNode aChild in aNode.placementChildList.Values) {
                            if (aChild is PMVisibleElement) {
                                (aChild as PMVisibleElement).getParentsRecursive(ref theParentList, this);
                            }
                        }
                    }
                }
                return theParentList;
            }
        }

        // virtual
        public virtual void getParentsRecursive(ref List<ParentListOptions> theParentList,
            PMVisibleElement childNode) {
            // Only combo boxes, radio buttons, iconic radio buttons, check boxes and toggle
            // buttons are offered. The asking control and any control that already has it among
            // its parents are excluded, which prevents cycles.
            if (this is PMComboBox || this is PMRadioButton || this is PMIconicRadioButton || this is PMCheckBox || this is PMToggleButton) {
                if (childNode != this && !isAncestor(childNode)) {
                    ParentListOptions aParent = new ParentListOptions();
                    aParent.id = id;
                    aParent.name = name;
                    theParentList.Add(aParent);
                }
            }
            // Containers are walked whether or not they are offered themselves.
            if (this is PMVisibleContainerElement) {
                for (int i = 0; i < placementChildList.Count; ++i) {
                    if (placementChildList[i] is PMVisibleElement) {
                        (placementChildList[i] as PMVisibleElement).getParentsRecursive(ref theParentList, childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether childNode is among this control's data parents or visibility parents,
        /// through any number of levels. Offering such a node as a parent would make a cycle. The
        /// check is skipped entirely in the 3DCC builder.
        /// </summary>
        public Boolean isAncestor(PMVisibleElement childNode) {
            if (sheet.m_pmWindow.commandType == eCommandType.cmd3DCCBuilder) {
                return false;
            }
            if (isRecursiveDataAncestor(CurrentDataParentList, childNode)) {
                return true;
            }
            string visibilityParentId = CurrentVisibilityParent;
            // Follows the visibility chain upward one id at a time. Each id on the way must
            // resolve to a visible element.
            while (visibilityParentId != null && visibilityParentId != "") {
                if (visibilityParentId == childNode.id) {
                    return true;
                }
                visibilityParentId = (sheet.GetIdElement(visibilityParentId) as PMVisibleElement).CurrentVisibilityParent;
            }
            return false;
        }

        private Boolean isRecursiveDataAncestor(OrderedDictionary inputCurrentDataParentList, PMVisibleElement childNode) {
            // Depth first over the data parents and their own data parents.
            if (inputCurrentDataParentList.Count > 0) {
                for (int i = 0; i < inputCurrentDataParentList.Count; ++i) {
                    PMVisibleElement temp = inputCurrentDataParentList[i] as PMVisibleElement;
                    if (temp != null) {
                        if (temp.id == childNode.id) {
                            return true;
                        }
                        if (isRecursiveDataAncestor(temp.CurrentDataParentList, childNode)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region Parent/Child Data/Visibility Update

        /// <summary>
        /// Refreshes both parent option lists, for example after controls are added, removed or
        /// renamed.
        /// </summary>
        public void updateParents() {
            Notify("CurrentParents");
            Notify("CurrentVisibilityParents");
        }

        public virtual void addChildFilter(PMRulesSet rulesSetNode, String lookupTable, String ancestorId, Boolean parentFilter) {

        }

        // builds the data behind table of the child from all of its parents and regenerates the child's current data
        public PMTable addChildRows(OrderedDictionary parentList, PMTable childTable, Dictionary<string, string> childColumnMap) {
            // The Count test holds for any list, so only a null list returns null.
            if (parentList != null && parentList.Count >= 0) {
                PMTable dataBehindTable = null;
                for (int i = 0; i < parentList.Count; ++i) {
                    PMVisibleElement parent = parentList[i] as PMVisibleElement;
                    PMTable tempTable = PMTable.AddNewTable(sheet, sheet.tables);

                    createParentDataSetTable(parent, tempTable);

                    dataBehindTable = sheet.GetIdElement(childTable.id + dataBehindString) as PMTable;
                    if (dataBehindTable == null) {
                        dataBehindTable = PMTable.AddNewTable(sheet, sheet.tables);
                        dataBehindTable.id = childTable.id + dataBehindString;
                    }

                    // For the first parent with no older data, the parent's data set becomes the
                    // data-behind table by taking over its id.
                    if (dataBehindTable.rows.Count == 0 && i == 0) {

                        // no older data to join with: the parent's data set becomes the data behind table
                        dataBehindTable.RemoveElementNode();
                        tempTable.id = childTable.id + dataBehindString;
                        dataBehindTable = tempTable;
                    } else if (dataBehindTable.rows.Count == 0 && i != 0) {
                        
                        // nothing to merge with
                        tempTable.RemoveElementNode();
                    } else {

                        if (tempTable.rows.Count == 0) {
                            dataBehindTable.clearRows();
                            tempTable.RemoveElementNode();
                        } else {
                            // join the parent's data set into the existing data behind table
                            mergeParentTableWithDataBehindTable(tempTable, dataBehindTable);
                            tempTable.RemoveElementNode();
                        }
                    }

                }
                // The visible rows are rebuilt from the final data-behind table, so rows that are
                // blank or repeated collapse.
                createCurrentData(childTable, dataBehindTable, childColumnMap);
                return dataBehindTable;
            }
            return null;
        }

        // root method, placed here as container controls should have first crack at override;
        // virtual
        public virtual PMTable getParentTable() {
            return null;
        }

        // default addition - add to end
        public PMRow addTableRow(PMElementNode parentNode)
        {
            return addTableRow(parentNode, -1);
        }

        // index specified for insertion
        public virtual PMRow addTableRow(PMElementNode parentNode, int rowIndex)
        {
            PMDebug.assert(false, "The derived class must override this method");
            return null;
        }
        #endregion

        #region Visibility Parent/Child Data

        public UIElement getLabel(string text) {
            // The window's resources are attached to the new text box, and the borderless header
            // style is applied.
            TextBox aLabel = new TextBox();
            aLabel.Resources = ((FrameworkElement)sheet.m_pmWindow).Resources;
            aLabel.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ColHeader_TextBoxStyle_NoBorder") as Style;
            aLabel.Text = text;
            return aLabel;
        }

        public UIElement getNumericLabel() {
            // The template holds the split min and max boxes, the range text and the comma, which
            // setLabelBindings later finds by name.
            ContentControl numericControl = new ContentControl();
            numericControl.Resources = ((FrameworkElement)sheet.m_pmWindow).Resources;
            numericControl.ContentTemplate = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("NumericEditableLabel") as DataTemplate;
            return numericControl;
        }

        /// <summary>
        /// Returns 0 both for a match at position 0 and for no match. Use hasLabel to tell them
        /// apart.
        /// </summary>
        public int getLabelIndex(List<List<labelStruct>> labels, List<labelStruct> labelPieces) {
            int pos = 0;
            // The first equal label set wins, so repeated label sets resolve to the earliest
            // index.
            for (int i = 0; i < labels.Count; ++i) {
                bool isEqual = true;
                List<labelStruct> currentLabels = labels[i];
                if (currentLabels.Count != labelPieces.Count) {
                    isEqual = false;
                }
                else {
                    for (int j = 0; j < currentLabels.Count; ++j) {
                        if (labelPieces[j].labelString != currentLabels[j].labelString ||
                        labelPieces[j].origMaxString != currentLabels[j].origMaxString ||
                        labelPieces[j].origMinString != currentLabels[j].origMinString) {
                            isEqual = false;
                        }
                    }
                }
                if (isEqual) {
                    pos = i;
                    break;
                }
            }
            return pos;
        }

        public bool hasLabel(List<List<labelStruct>> labels, List<labelStruct> labelPieces) {
            bool hasLabelPiece = false;
            // Same comparison as getLabelIndex, but it stops at the first differing piece. An
            // empty labels list gives false.
            for (int i = 0; i < labels.Count; ++i) {
                hasLabelPiece = true;
                List<labelStruct> currentLabels = labels[i];
                if (currentLabels.Count != labelPieces.Count) {
                    hasLabelPiece = false;
                }
                else {
                    for (int j = 0; j < currentLabels.Count; ++j) {
                        if (labelPieces[j].labelString != currentLabels[j].labelString ||
                        labelPieces[j].origMaxString != currentLabels[j].origMaxString ||
                        labelPieces[j].origMinString != currentLabels[j].origMinString) {
                            hasLabelPiece = false;
                            break;
                        }
                    }
                }
                if (hasLabelPiece) {
                    break;
                }
            }
            return hasLabelPiece;
        }

        // Virtual
        public virtual string getOriginMin(PMRow theRow) {
            return "";
        }

        // Virtual
        public virtual string getOriginMax(PMRow theRow) {
            return "";
        }

        // Virtual
        public virtual ContentControl getRangeChildMin(int row, int col, Grid grid) {
            return null;
        }

        // Virtual
        public virtual ContentControl getRangeChildMax(int row, int col, Grid grid) {
            return null;
        }

        public UIElement getChildAt(int row, int col, Grid parentGrid) {
            // Returns the first child placed at that row and column. With several in one cell, the
            // earliest added wins.
            foreach (UIElement child in parentGrid.Children) {
                if (Grid.GetRow(child) == row && Grid.GetColumn(child) == col) {
                    return child;
                }
            }
            return null;
        }

        public Border createBorderForGrid(StackPanel theStackPanel) {
            Border theBorder = new Border();
            // Opaque black. The -1 left and top margins make each 1-pixel border overlap its
            // neighbour's, so adjacent cells show a single line.
            SolidColorBrush color = new SolidColorBrush(new System.Windows.Media.Color() { A = 255, R = 0, G = 0, B = 0 });
            theBorder.BorderBrush = color;
            theBorder.BorderThickness = new Thickness(1);
            theBorder.Margin = new Thickness(-1, -1, 0, 0);
            theBorder.Child = theStackPanel;
            return theBorder;
        }

        #region Drilldown Datamodel

        public void setLabelBindings(object sender, RoutedEventArgs re) {
            if (sender is ContentControl) {
                // The label must already be registered in m_labelRows when it raises Loaded.
                PMRow parentRow = m_labelRows[sender] as PMRow;
                setLabelBindings(sender as ContentControl, parentRow);
            }
        }

        /// <summary>
        /// For rows holding split numerics, tells whether an edit would make the row equal to or
        /// different from its split siblings. sdCase says whether to reorder, add or subtract. A
        /// false return means no split handling is needed.
        /// </summary>
        public bool checkSplitDuplicates(FrameworkElement theElement, string originalValue, string newValue, parentUpdateType theUpdateType, out splitDuplicateCase sdCase) {
            BindingExpression bindingExpr = null;
            if (theElement is TextBox) {
                bindingExpr = theElement.GetBindingExpression(TextBox.TextProperty);
            }
            else if (theElement is CheckBox) {
                bindingExpr = theElement.GetBindingExpression(CheckBox.IsCheckedProperty);
            }
            if (bindingExpr != null) {
                PMColumn theCol = bindingExpr.DataItem as PMColumn;
                PMRow theRow = theCol.placementParent as PMRow;
                PMTable theParentTable = theRow.placementParent as PMTable;
                // Conditions to Test split for duplicate row
                // 1. We have a numeric in the mix
                // 2. Table has row with numerics that intersect this row and other rows
                //  A. See if there is a row that match originalValue, newValue
                //  B. See if top of range and bottom of range only match those two

                bool foundNumericInTableRow = false;
                // Only rows with origin columns, which are split numeric rows, need this handling.
                for (int i = 0; i < theRow.columns.Count; i++) {
                    PMColumn localColumn = theRow.columns[i] as PMColumn;
                    if (localColumn.name.Length >= 8) {
                        if (localColumn.name.Substring(localColumn.name.Length - 8, 8).Equals("_origMin") ||
                            localColumn.name.Substring(localColumn.name.Length - 8, 8).Equals("_origMax")) {
                            foundNumericInTableRow = true;
                            break;
                        }
                    }
                }

                if (!foundNumericInTableRow) {
                    sdCase = splitDuplicateCase.sdNoChange;
                    return false;
                }

                // The edited row is compared with every row of its table on the comparison that
                // uses this id.
                OrderedDictionary strictMatchList = new OrderedDictionary();
                for (int i = 0; i < theParentTable.rows.Count; i++) {
                    PMRow tempRow = theParentTable.rows[i] as PMRow;
                    if (PMRow.equalRows(tempRow, theRow, id, true)) {
                        strictMatchList.Add(tempRow.id, tempRow);
                    }
                }

                // With at most one matching row there is nothing to reconcile.
                if (strictMatchList.Count <= 1) {
                    sdCase = splitDuplicateCase.sdNoChange;
                    return false;
                }

                switch (theUpdateType) {
                    case parentUpdateType.changeValue:
                        bool matchesOrig = false;
                        bool isMatchingOrig = true;
                        bool matchesNew = false;
                        bool isMatchingNew = true;
                        // Both the old and the new value are checked against the sibling rows. If
                        // only the old value has a duplicate, a distinct row appears (add). If
                        // only the new one has, a row disappears (subtract). If both do, only the
                        // order may change, and nothing changes when both duplicates lie before
                        // the edited row.
                        checkIfDuplicateForSplit(strictMatchList, theRow, theCol, originalValue, out matchesOrig, out isMatchingOrig);
                        checkIfDuplicateForSplit(strictMatchList, theRow, theCol, newValue, out matchesNew, out isMatchingNew);

                        if (!matchesOrig && !matchesNew) {
                            sdCase = splitDuplicateCase.sdNoChange;
                            return false;
                        }
                        else if (matchesOrig && !matchesNew) {
                            sdCase = splitDuplicateCase.sdAddAndReorder;
                            return true;
                        }
                        else if (matchesOrig && matchesNew) {
                            if (isMatchingOrig && isMatchingNew) {
                                sdCase = splitDuplicateCase.sdNoChange;
                                return true;
                            }
                            sdCase = splitDuplicateCase.sdReorder;
                            return true;
                        }
                        else if (!matchesOrig && matchesNew) {
                            sdCase = splitDuplicateCase.sdSubtractAndReorder;
                            return true;
                        }
                        break;
                    case parentUpdateType.deleteValue:
                        // A deletion checks the old value only. No duplicate means nothing to
                        // reconcile, and a duplicate after the edited row means a reorder.
                        checkIfDuplicateForSplit(strictMatchList, theRow, theCol, originalValue, out matchesOrig, out isMatchingOrig);

                        if (!matchesOrig) {
                            sdCase = splitDuplicateCase.sdNoChange;
                            return false;
                        }
                        else if (matchesOrig && isMatchingOrig) {
                            sdCase = splitDuplicateCase.sdNoChange;
                            return true;
                        }
                        else if (matchesOrig && !isMatchingOrig) {
                            sdCase = splitDuplicateCase.sdReorder;
                            return true;
                        }
                        break;
                    case parentUpdateType.addValue:
                        // An addition checks the new value only, with the same rules as a
                        // deletion.
                        checkIfDuplicateForSplit(strictMatchList, theRow, theCol, newValue, out matchesNew, out isMatchingNew);

                        if (!matchesNew) {
                            sdCase = splitDuplicateCase.sdNoChange;
                            return false;
                        }
                        else if (matchesNew && isMatchingNew) {
                            sdCase = splitDuplicateCase.sdNoChange;
                            return true;
                        }
                        else if (matchesNew && !isMatchingNew) {
                            sdCase = splitDuplicateCase.sdReorder;
                            return true;
                        }
                        break;
                    default:
                        break;
                }
                sdCase = splitDuplicateCase.sdNoChange;
                return false;

            }
            sdCase = splitDuplicateCase.sdNoChange;
            return false;
        }

        /// <summary>
        /// isDuplicate is set when another considered row already has the value; for a numeric,
        /// that means the same min and max pair. isDuplicateBefore stays true only while that row
        /// comes before theRow.
        /// </summary>
        public void checkIfDuplicateForSplit(OrderedDictionary consideredRows, PMRow theRow, PMColumn theCol, string localValue, out Boolean isDuplicate, out Boolean isDuplicateBefore) {
            // isDuplicateBefore starts true and turns false once theRow itself is passed. It stays
            // true only when the duplicate was found before theRow, or when theRow is not in the
            // list.
            isDuplicate = false;
            isDuplicateBefore = true;
            if (!(this is PMNumeric)) {
                for (int i = 0; i < consideredRows.Count; i++) {
                    PMRow tempRow = consideredRows[i] as PMRow;
                    if (tempRow == theRow) {
                        isDuplicateBefore = false;
                    }
                    else if (tempRow.getCell(theCol.name) != null) {
                        if (tempRow.getCellValue(theCol.name).Equals(localValue)) {
                            isDuplicate = true;
                            break;
                        }
                    }
                }
            }
            else {
                // For a numeric, the edited bound is replaced by localValue and the other bound is
                // taken from the row. For example, editing N_min of a row 4..10 to 0 looks for
                // another row with min 0 and max 10.
                string minString = "";
                string maxString = "";
                if (theCol.name.Equals(id + "_min")) {
                    minString = localValue;
                    maxString = theRow.getCellValue(id + "_max");
                }
                else if (theCol.name.Equals(id + "_max")) {
                    maxString = localValue;
                    minString = theRow.getCellValue(id + "_min");
                } else {
                    minString = theRow.getCellValue(id + "_min");
                    maxString = theRow.getCellValue(id + "_max");
                }

                // Rows without the edited column are not compared.
                for (int i = 0; i < consideredRows.Count; i++) {
                    PMRow tempRow = consideredRows[i] as PMRow;

                    if (tempRow == theRow) {
                        isDuplicateBefore = false;
                    }
                    else if (tempRow.getCell(theCol.name) != null) {
                        if (tempRow.getCellValue(id + "_min").Equals(minString) &&
                            tempRow.getCellValue(id + "_max").Equals(maxString)) {
                            isDuplicate = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds the split min and max boxes of a numeric label to the row's columns. A box is
        /// editable only when its bound differs from the origin, because the outer ends of a range
        /// are fixed. The comma is shown for every parent except the last.
        /// </summary>
        public void setLabelBindings(ContentControl aCtrl, PMRow aRow) {
            if (m_labelParents.Contains(aCtrl)) {
                if (m_labelParents[aCtrl] is PMNumeric) {
                    PMNumeric aNumeric = m_labelParents[aCtrl] as PMNumeric;
                    //bindings for the min, max texboxs, logical operators, and the PRECEDING comma

                    PMColumn minCol = aRow.getCell(aNumeric.id + "_min");
                    PMColumn maxCol = aRow.getCell(aNumeric.id + "_max");
                    PMColumn origMin = aRow.getCell(aNumeric.id + "_origMin");
                    PMColumn origMax = aRow.getCell(aNumeric.id + "_origMax");

                    // A bound is editable only when both the column and its origin exist and they
                    // differ.
                    bool minValueValid = true;
                    bool maxValueValid = true;

                    if (minCol == null || origMin == null) {
                        minValueValid = false;
                    }
                    else if (minCol.theValue.Equals(origMin.theValue)) {
                        minValueValid = false;
                    }

                    if (maxCol == null || origMax == null) {
                        maxValueValid = false;
                    }
                    else if (maxCol.theValue.Equals(origMax.theValue)) {
                        maxValueValid = false;
                    }

                    if (VisualTreeHelper.GetChildrenCount(aCtrl) > 0) {
                        ContentPresenter cp_dataParentTemplate = VisualTreeHelper.GetChild(aCtrl, 0) as ContentPresenter;
                        TextBlock trailingComma = aCtrl.ContentTemplate.FindName("trailingComma", cp_dataParentTemplate) as TextBlock;
                        // The cast gives null when the last parent is not numeric, so the comma is
                        // then shown on every numeric label.
                        if (aNumeric != (CurrentDataParentList[CurrentDataParentList.Count - 1] as PMNumeric)) {
                            trailingComma.Visibility = Visibility.Visible;
                        }
                        Binding minBind = new Binding("theValue");
                        minBind.Mode = BindingMode.TwoWay;
                        minBind.Source = minCol;
                        TextBox splitMin = (aCtrl.ContentTemplate.FindName("splitMin", cp_dataParentTemplate) as TextBox);
                        splitMin.SetBinding(TextBox.TextProperty, minBind);
                        splitMin.IsEnabled = minValueValid;
                        if (minValueValid) {
                            // Only editable boxes get the focus handlers. GotFocus records the
                            // text and takes the child snapshots, and LostFocus applies or rejects
                            // the edit.
                            splitMin.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(this.rangeChange));
                            splitMin.AddHandler(UIElement.GotFocusEvent, new RoutedEventHandler(this.preRangeChange));
                        }

                        Binding maxBind = new Binding("theValue");
                        maxBind.Mode = BindingMode.TwoWay;
                        maxBind.Source = maxCol;
                        TextBox splitMax = (aCtrl.ContentTemplate.FindName("splitMax", cp_dataParentTemplate) as TextBox);
                        splitMax.SetBinding(TextBox.TextProperty, maxBind);
                        splitMax.IsEnabled = maxValueValid;

                        if (maxValueValid) {
                            splitMax.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(this.rangeChange));
                            splitMax.AddHandler(UIElement.GotFocusEvent, new RoutedEventHandler(this.preRangeChange));
                        }

                        TextBlock rangeLogic = (aCtrl.ContentTemplate.FindName("rangeLogic", cp_dataParentTemplate) as TextBlock);
                        // The min argument is inverted, so an outer min shows " <= " and an inner
                        // split min shows " < ". The max always shows " <= ". Example: an inner
                        // split gives " < x <= ".
                        rangeLogic.Text = iRangeLogicString(!minValueValid, true);
                    }
                }
            }
        }

        public string iRangeLogicString(bool bMinValueValid, bool bMaxValueValid) {
            // Example: (true, true) gives " <= x <= " and (false, true) gives " < x <= ".
            string logicStr = "";
            if (bMinValueValid) {
                logicStr += " <= ";
            } else {
                logicStr += " < ";
            }
            logicStr += "x";
            if (bMaxValueValid) {
                logicStr += " <= ";
            } else {
                logicStr += " < ";
            }
            return logicStr;
        }

        // Virtual
        public virtual void preRangeChange(object sender, RoutedEventArgs re) {
            // Non-text-box senders are ignored for the text, but the pre-update still runs.
            TextBox theTextBox = sender as TextBox;
            if (theTextBox != null) {
                m_rangeChangeBox = theTextBox.Text;
            }
            // Starts the same pre-update as other parent edits. rangeChange always ends it with
            // removeUpdateMyDataChildrenTempTables.
            preUpdateMyDataChildren();
        }

        /// <summary>
        /// Applies an edited split bound to every label on matching rows that shared the old value.
        /// The edit is rejected and the old text restored when a bound would cross the opposite
        /// bound, or when the new text is not a number.
        /// </summary>
        public virtual void rangeChange(object sender, RoutedEventArgs re) {
            TextBox theTextBox = sender as TextBox;
            decimal postChangeVal = 0;
            decimal prevChangeVal = 0;

            // originalValue is the text saved on focus. If the text did not change, neither branch
            // runs and only the cleanup happens.
            string originalValue = m_rangeChangeBox;
            string newValue = theTextBox.Text;

            // the range change comes from the text box losing focus
            if ((theTextBox != null) && (theTextBox.Text != m_rangeChangeBox) && (decimal.TryParse(theTextBox.Text, out postChangeVal)) &&
                (decimal.TryParse(m_rangeChangeBox, out prevChangeVal)) && theTextBox.Parent is FrameworkElement && ((theTextBox.Parent as FrameworkElement).TemplatedParent
                is FrameworkElement) && (((theTextBox.Parent as FrameworkElement).TemplatedParent as FrameworkElement).TemplatedParent is FrameworkElement)) {

                // Climbs from the text box to the label control. The climb takes Parent, then
                // Parent, TemplatedParent, TemplatedParent. This differs from the chain tested in
                // the condition above.
                FrameworkElement labelUIElement = ((((theTextBox.Parent as FrameworkElement).Parent as FrameworkElement).TemplatedParent as FrameworkElement).TemplatedParent as FrameworkElement);
                PMVisibleElement theParent = null;
                if (m_labelParents.Contains(labelUIElement)) {
                    theParent = m_labelParents[labelUIElement] as PMVisibleElement;
                }

                PMRow theRow = null;
                if (m_labelRows.Contains(labelUIElement)) {
                    theRow = m_labelRows[labelUIElement] as PMRow;
                }

                // collect the labels of the same parent on matching rows
                UIElement[] elemKeys = new UIElement[m_labelParents.Count];
                // Collects the labels of the same parent on rows matching the edited row. These
                // are the portions of the same range that may share the edited bound.
                List<UIElement> labelList = new List<UIElement>();
                m_labelParents.Keys.CopyTo(elemKeys, 0);
                for (int i = 0; i < m_labelParents.Count; i++) {
                    if (m_labelParents[i] == theParent) {
                        if (m_labelRows.Contains(elemKeys[i]) && PMRow.equalRows(theRow, m_labelRows[elemKeys[i]] as PMRow, id, true)) {
                            labelList.Add(elemKeys[i]);
                        }
                    }
                }

                // The labels to update are gathered in two lists so they can be checked first and
                // changed afterwards.
                List<UIElement> minEqualsMinLabels = new List<UIElement>();
                List<UIElement> maxEqualsMaxLabels = new List<UIElement>();
                bool retFlag = true;
                for (int i = 0; i < labelList.Count; i++) {
                    UIElement testElement = labelList[i];
                    // findLabelMatch says whether a label's min or max box holds the old value,
                    // or, for the edited label itself, the new value already typed.
                    string isMaxOrMin = findLabelMatch(testElement, originalValue, labelUIElement, newValue);
                    if (isMaxOrMin.Equals("splitMin")) {
                        minEqualsMinLabels.Add(testElement);
                        // Any label whose opposite bound would be crossed rejects the whole edit.
                        // For example, raising a shared bound from 4 to 8 fails when a portion
                        // 4..7 would become 8..7.
                        if (!isNewLabelRangeValid(isMaxOrMin, testElement, postChangeVal)) {
                            retFlag = false;
                            break;
                        }
                    }
                    else if (isMaxOrMin.Equals("splitMax")) {
                        maxEqualsMaxLabels.Add(testElement);
                        if (!isNewLabelRangeValid(isMaxOrMin, testElement, postChangeVal)) {
                            retFlag = false;
                            break;
                        }
                    }
                }
                // Changes are made only after every affected label has passed, so a rejected edit
                // changes nothing.
                if (retFlag) {
                    for (int i = 0; i < minEqualsMinLabels.Count; ++i) {
                        ContentControl aLabel = minEqualsMinLabels[i] as ContentControl;
                        if (aLabel != null) {
                            changeLabelRangeMin(aLabel, newValue, originalValue);
                        }
                    }
                    for (int i = 0; i < maxEqualsMaxLabels.Count; ++i) {
                        ContentControl aLabel = maxEqualsMaxLabels[i] as ContentControl;
                        if (aLabel != null) {
                            changeLabelRangeMax(aLabel, newValue, originalValue);
                        }
                    }
                }
                else {
                    // Both the box text and the bound column are restored, in case the binding has
                    // already written the new text.
                    theTextBox.Text = originalValue;
                    BindingExpression bindingExpr = theTextBox.GetBindingExpression(TextBox.TextProperty);
                    if (bindingExpr != null) {
                        PMColumn theCol = bindingExpr.DataItem as PMColumn;
                        if (theCol != null) {
                            theCol.theValue = m_rangeChangeBox;
                        }
                    }
                }
            }
            else if ((theTextBox != null) && (theTextBox.Text != m_rangeChangeBox) &&
            (!decimal.TryParse(theTextBox.Text, out postChangeVal)) && (decimal.TryParse(m_rangeChangeBox, out prevChangeVal))) {
                // Non-numeric text over a numeric old value is reverted in the same way.
                theTextBox.Text = originalValue;
                BindingExpression bindingExpr = theTextBox.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpr != null) {
                    PMColumn theCol = bindingExpr.DataItem as PMColumn;
                    if (theCol != null) {
                        theCol.theValue = m_rangeChangeBox;
                    }
                }
            }
            // Always runs, ending the pre-update that preRangeChange started on focus.
            removeUpdateMyDataChildrenTempTables();
        }

        /// <summary>
        /// Writes the new min to every matching row that has the same column. The own column is
        /// briefly set back to the old value first, because the equality check would otherwise fail
        /// for sibling rows whose value the text box binding has already changed.
        /// </summary>
        public void changeLabelRangeMin(ContentControl theContentControl, string newValueString, string oldValueString) {
            if (newValueString != null && theContentControl != null) {
                if (VisualTreeHelper.GetChildrenCount(theContentControl) > 0) {
                    ContentPresenter cp_template = VisualTreeHelper.GetChild(theContentControl, 0) as ContentPresenter;
                    TextBox splitMin = (theContentControl.ContentTemplate.FindName("splitMin", cp_template) as TextBox);
                    splitMin.Text = newValueString;

                    BindingExpression bindingExpr = splitMin.GetBindingExpression(TextBox.TextProperty);
                    if (bindingExpr != null) {
                        PMColumn column = bindingExpr.DataItem as PMColumn;
                        PMRow row = column.placementParent as PMRow;
                        PMTable table = row.placementParent as PMTable;
                        string labelcolname = column.name;
                        // The equality check below compares the other rows with this row's old
                        // value.
                        column.theValue = oldValueString;
                        for (int i = 0; i < table.rows.Count; ++i) {
                            PMRow localRow = table.rows[i] as PMRow;
                            if (localRow != row && PMRow.equalRows(localRow, row, id, false)) {
                                if (localRow.getCell(column.name) != null) {
                                    localRow.getCell(column.name).theValue = newValueString;
                                }
                            }
                        }
                        column.theValue = newValueString;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of changeLabelRangeMin for the max box and column, with the same old-value reset
        /// before matching rows are searched.
        /// </summary>
        public void changeLabelRangeMax(ContentControl theContentControl, string newValueString, string oldValueString) {
            if (newValueString != null && theContentControl != null) {
                if (VisualTreeHelper.GetChildrenCount(theContentControl) > 0) {
                    ContentPresenter cp_template = VisualTreeHelper.GetChild(theContentControl, 0) as ContentPresenter;
                    TextBox splitMax = (theContentControl.ContentTemplate.FindName("splitMax", cp_template) as TextBox);
                    splitMax.Text = newValueString;

                    BindingExpression bindingExpr = splitMax.GetBindingExpression(TextBox.TextProperty);
                    if (bindingExpr != null) {
                        PMColumn column = bindingExpr.DataItem as PMColumn;
                        PMRow row = column.placementParent as PMRow;
                        PMTable table = row.placementParent as PMTable;
                        string labelcolname = column.name;
                        column.theValue = oldValueString;
                        for (int i = 0; i < table.rows.Count; ++i) {
                            PMRow localRow = table.rows[i] as PMRow;
                            if (localRow != row && PMRow.equalRows(localRow, row,id, false)) {
                                if (localRow.getCell(column.name) != null) {
                                    localRow.getCell(column.name).theValue = newValueString;
                                }
                            }
                        }
                        column.theValue = newValueString;
                    }
                }
            }
        }

        /// <summary>
        /// Returns "splitMin", "splitMax" or "". The min box is checked first, so a label whose min
        /// and max both equal the old value reports splitMin.
        /// </summary>
        public string findLabelMatch(UIElement theElement, string oldValueString, FrameworkElement originalElement, string newValueString) {
            string hasMatch = "";
            if (oldValueString != null && theElement != null && theElement is ContentControl && VisualTreeHelper.GetChildrenCount(theElement) > 0) {
                ContentControl testElement = theElement as ContentControl;
                ContentPresenter cp_template = VisualTreeHelper.GetChild(testElement, 0) as ContentPresenter;
                TextBox splitMin = (testElement.ContentTemplate.FindName("splitMin", cp_template) as TextBox);
                TextBox splitMax = (testElement.ContentTemplate.FindName("splitMax", cp_template) as TextBox);

                // For the edited label itself the box already shows the new text, so the new value
                // counts as a match too.
                if (splitMin != null) {
                    if (splitMin.Text.Equals(oldValueString) || (testElement == originalElement && splitMin.Text.Equals(newValueString))) {
                        hasMatch = "splitMin";
                    }
                }
                if (hasMatch.Length == 0 && splitMax != null) {
                    if (splitMax.Text.Equals(oldValueString) || (testElement == originalElement && splitMax.Text.Equals(newValueString))) {
                        hasMatch = "splitMax";
                    }
                }
            }
            return hasMatch;
        }

        /// <summary>
        /// A new min must stay below the label's max and a new max above its min. Equal values
        /// count as invalid.
        /// </summary>
        public bool isNewLabelRangeValid(string minOrMax, UIElement theElement, decimal newValue) {
            // Example: for a label 4..7, a new min of 6 is valid and a new min of 7 is not.
            bool returnVal = false;
            if (minOrMax != null && theElement != null) {
                if (minOrMax.Equals("splitMin")) {
                    if (theElement != null && theElement is ContentControl && VisualTreeHelper.GetChildrenCount(theElement) > 0) {
                        ContentControl testElement = theElement as ContentControl;
                        ContentPresenter cp_template = VisualTreeHelper.GetChild(testElement, 0) as ContentPresenter;
                        TextBox splitMax = (testElement.ContentTemplate.FindName("splitMax", cp_template) as TextBox);

                        decimal maxVal = 0;
                        if (splitMax != null && decimal.TryParse(splitMax.Text, out maxVal) && maxVal > newValue) {
                            returnVal = true;
                        }
                    }
                }
                else if (minOrMax.Equals("splitMax")) {
                    if (theElement != null && theElement is ContentControl && VisualTreeHelper.GetChildrenCount(theElement) > 0) {
                        ContentControl testElement = theElement as ContentControl;
                        ContentPresenter cp_template = VisualTreeHelper.GetChild(testElement, 0) as ContentPresenter;
                        TextBox splitMin = (testElement.ContentTemplate.FindName("splitMin", cp_template) as TextBox);

                        decimal minVal = 0;
                        if (splitMin != null && decimal.TryParse(splitMin.Text, out minVal) && minVal < newValue) {
                            returnVal = true;
                        }
                    }
                }
            }
            return returnVal;
        }
        #endregion

        /// <summary>
        /// Returns this control's value for a row followed by ", ". Check boxes show their
        /// localized checked or unchecked text. Callers strip the last two characters.
        /// </summary>
        public virtual string getLabelValue(PMRow childRow) {
            // Outside a multi-case design table the value column is this id plus "_lookupColumn",
            // the name generateLookupTable gives it. Otherwise the lookup's own column is used.
            PMColumn childValueCol = null;
            if (!(DesignTable.Instance.isMultipleCase)) {
                childValueCol = childRow.getCell(id + "_lookupColumn");
            } else if (valuesLookup != null) {
                childValueCol = childRow.getCell(valuesLookup.column);
            }
            if (childValueCol != null) {
                // check boxes show localized texts for their states
                if (this is PMCheckBox) {
                    // Example: a check box row holding "True" gives the localized checked text
                    // followed by ", ". A missing cell gives just ", ".
                    switch (childValueCol.theValue) {
                        case "True":
                            return propertyManagerWPFAppData.Instance.AppUI.FindStringResource("checkedText").ToString() + ", ";
                        case "False":
                            return propertyManagerWPFAppData.Instance.AppUI.FindStringResource("uncheckedText").ToString() + ", ";
                    }
                }
                return childValueCol.theValue + ", ";
            }
            // An empty piece still carries the separator, so callers can always strip two
            // characters.
            return ", ";
        }

        /// <summary>
        /// Subclasses that offer range splitting must override this. The base only asserts.
        /// </summary>
        public virtual void splitRange(object sender, RoutedEventArgs re) {
            PMDebug.assert(false, "The derived class need override this method");
        }

        public Border findBorderFromLabel(ContentControl theLabel) {
            Border theBorder = null;
            // Returns null for a label not registered in m_labelBorders.
            if (m_labelBorders.Contains(theLabel)) {
                theBorder = m_labelBorders[theLabel] as Border;
            }
            return theBorder;
        }

        /// <summary>
        /// parentIndex is taken from the last label checked. Without a match, that is the last
        /// label's parent.
        /// </summary>
        public ContentControl findLabelFromButton(object sender, out int parentIndex) {
            Button aButton = sender as Button;
            ContentControl retLabel = null;
            PMVisibleElement parent = null;
            // The label is found through the button named AnimatedButton in its template, matched
            // against the clicked button.
            UIElement[] elemKeys = new UIElement[m_labelParents.Count];
            m_labelParents.Keys.CopyTo(elemKeys, 0);
            for (int i = 0; i < elemKeys.Length; ++i) {
                parent = m_labelParents[elemKeys[i]] as PMVisibleElement;
                ContentControl aContentControl = elemKeys[i] as ContentControl;
                if (aContentControl != null && VisualTreeHelper.GetChildrenCount(aContentControl) > 0) {
                    ContentPresenter cp_template = VisualTreeHelper.GetChild(aContentControl, 0) as ContentPresenter;
                    Button localAnimatedButton = aContentControl.ContentTemplate.FindName("AnimatedButton", cp_template) as Button;
                    if (localAnimatedButton == aButton) {
                        retLabel = aContentControl;
                        break;
                    }
                }
            }
            // -1 when no parent was found or the parent is not a current data parent.
            parentIndex = -1;
            if (parent != null) {
                for (int i = 0; i < CurrentDataParentList.Count; ++i) {
                    if (parent == CurrentDataParentList[i]) {
                        parentIndex = i;
                        break;
                    }
                }
            }
            return retLabel;
        }
        #endregion

        /// <summary>
        /// The sender must be a TextBox. All of its text is selected.
        /// </summary>
        public void highlightCell(object sender, RoutedEventArgs re) {
            (sender as TextBox).SelectAll();
        }

        // Virtual
        public virtual int ParentRowCount {
            get {
                // The base uses one parent row.
                return 1;
            }
        }

        // Virtual
        public virtual List<string> visibilityParentList {
            get {
                // The base has at most one id. getLabelFromColumn uses the last entry.
                List<string> returnList = new List<string>();
                if (visibilityParent != null) {
                    returnList.Add(visibilityParent.id);
                }
                return returnList;
            }
        }

        private List<string> getDataParentList(PMElementNode childNode) {
            List<string> retList = new List<String>();

            // Walks referenceParent links upward and returns ids from the topmost ancestor down to
            // the direct parent.
            if (childNode.referenceParent != null) {
                retList.AddRange(getDataParentList(childNode.referenceParent));
                retList.Add(childNode.referenceParent.id);
            }
            return retList;
        }

        // Visibility Support
        public void validateCurrentVisibilityParent() {
            // A stored parent that CurrentVisibilityParents no longer offers is cleared through
            // the property setter, which also removes the active state.
            if (m_currentVisibilityParent != null && m_currentVisibilityParent.Length > 0) {
                List<ParentListOptions> theParents = CurrentVisibilityParents;
                bool isValid = false;
                foreach (ParentListOptions aParent in theParents) {
                    if (m_currentVisibilityParent == aParent.id) {
                        isValid = true;
                        break;
                    }
                }
                if (!isValid) {
                    CurrentVisibilityParent = null;
                }
            }
        }



        public Visibility ShowVisibilityValues {
            get {
                // Visible only when the visibility parent is a visible element with at least one
                // value, blank values included.
                Visibility returnVisibility = Visibility.Collapsed;
                if (visibilityParent != null && visibilityParent is PMVisibleElement) {
                    PMVisibleElement visParent = visibilityParent as PMVisibleElement;
                    OrderedDictionary orderedValueList = visParent.valueColumnList;
                    if (orderedValueList != null && orderedValueList.Count > 0) {
                        returnVisibility = Visibility.Visible;
                    }
                }
                return returnVisibility;
            }
        }

        // virtual
        public virtual string CurrentVisibilityParent {
            get {
                return m_currentVisibilityParent;
            }
            // Changing the visibility parent removes the active state and builds a new one linked
            // to the new parent. Clearing it shows both previews again. The document is marked as
            // not saved.
            set {
                // The old parent is resolved before the field changes, so it can be unregistered
                // below.
                PMVisibleElement oldVisiblityParent = null;
                if (m_currentVisibilityParent != null) {
                    oldVisiblityParent = sheet.GetIdElement(m_currentVisibilityParent) as PMVisibleElement;
                }

                // Stored before setupActiveState runs, because setupActiveState looks the parent
                // up through CurrentVisibilityParent.
                m_currentVisibilityParent = value;
                // The grid is dropped; the next read of visibilityGrid builds a new one.
                m_visibilityGrid = null;
                if (value != null) {
                    //set active state flags
                    if (ActiveState != null) {
                        // Any old active state is removed before a new one is built, so only one
                        // exists afterwards.
                        ActiveState.RemoveElementNode();
                    }
                    setupActiveState(value);
                    // Set after the active state is built; updateVisibilityChildren below uses it
                    // as the new parent.
                    visibilityParent = sheet.GetIdElement(value);
                }
                else {
                    //hide
                    if (ActiveState != null) {
                        ActiveState.RemoveElementNode();
                    }
                    // previewUIElement and preview3DCCUIElement must both exist here.
                    preview3DCCUIElement.Visibility = Visibility.Visible;
                    // Without a visibility parent nothing hides the control, so both previews
                    // show.
                    previewUIElement.Visibility = Visibility.Visible;
                    visibilityParent = null;
                }

                // Moves this control from the old parent's visibility children to the new one's.
                updateVisibilityChildren(oldVisiblityParent, visibilityParent as PMVisibleElement);
                Notify("CurrentControlVisibilityParent");
                Notify("ShowVisibilityValues");
                Notify("visibilityStateLabel");
                Notify("visibilityShowLabel");
                Notify("visibilityGrid");
                // Marks the document as not saved, so the change counts as unsaved work.
                propertyManagerWPFAppData.Instance.isSaveUpToDate = false;
            }
        }

        // Virtual
        public virtual void updateVisibilityChildren(PMVisibleElement oldVisibiltyParent, PMVisibleElement newVisiblityParent) {
            // Mirror of updateDataChildren for the visibility children, keyed by this id.
            if (oldVisibiltyParent != null) {
                if (oldVisibiltyParent.CurrentVisibilityChildren.Contains(id)) {
                    oldVisibiltyParent.CurrentVisibilityChildren.Remove(id);
                }
            }
            if (newVisiblityParent != null) {
                if (!newVisiblityParent.CurrentVisibilityChildren.Contains(id)) {
                    newVisiblityParent.CurrentVisibilityChildren.Add(id, this);
                }
            }
        }

        // sets the visibility parent while loading, without rebuilding the active state
        public string LoadXMLCurrentVisibility {
            set {
                // No active state is created or removed here, and isSaveUpToDate is left alone,
                // unlike the CurrentVisibilityParent setter.
                m_currentVisibilityParent = value;
                visibilityParent = sheet.GetIdElement(value);
                updateVisibilityChildren(null, visibilityParent as PMVisibleElement);
                Notify("CurrentControlVisibilityParent");
                Notify("visibilityGrid");
            }
        }

        // Virtual
        public virtual string getLabelFromColumn(PMColumn theCol) {
            string theLabel = "";
            PMRow theRow = theCol.placementParent as PMRow;
            string labelValues = "";
            // Example: a parent value "Red" comes back from getLabelValue as "Red, ", and the
            // label becomes "Red".
            if (visibilityParentList.Count > 0) {
                PMVisibleElement lastParent = sheet.GetIdElement(visibilityParentList[visibilityParentList.Count - 1]) as PMVisibleElement;
                labelValues += lastParent.getLabelValue(theRow);
            }
            // Removes the trailing ", " from the combined label text. When only separators remain,
            // the label stays empty.
            if (!labelValues.Equals("") && !labelValues.Substring(0, labelValues.Length - 2).Equals("")) {
                theLabel = labelValues.Substring(0, labelValues.Length - 2);
            }
            return theLabel;
        }

        // Virtual
        public virtual string getLabelFromColumn(PMColumn firstCol, PMColumn secondCol) {
            string theLabel = "";
            PMRow theRow = firstCol.placementParent as PMRow;
            string labelValues = "";
            for (int i = 0; i < visibilityParentList.Count; i++) {
                PMVisibleElement aParent = sheet.GetIdElement(visibilityParentList[i]) as PMVisibleElement;
                labelValues += aParent.getLabelValue(theRow);
            }
            if (!labelValues.Equals("") && !labelValues.Substring(0, labelValues.Length - 2).Equals("")) {
                theLabel = labelValues.Substring(0, labelValues.Length - 2);
            }
            return theLabel;
        }

        public string visibilityStateLabel {
            get {
                if (Visibility.Collapsed == ShowVisibilityValues) {
                    return "";
                }
                if ((visibilityParent as PMVisibleElement) is PMCheckBox) {
                    return ((FrameworkElement)sheet.m_pmWindow).FindResource("StatesLabel").ToString();
                }
                return ((FrameworkElement)sheet.m_pmWindow).FindResource("valuesLabel").ToString();
            }
        }

        public string visibilityShowLabel {
            get {
                if (Visibility.Collapsed == ShowVisibilityValues) {
                    return "";
                }
                return ((FrameworkElement)sheet.m_pmWindow).FindResource("showHeaderLabel").ToString() + ":";
            }
        }

        /*
         * Builds the visual part of the visibility grid: a header row with the values of the
         * visibility parent, a row of check boxes bound to the mono states and the toggle button.
        */
        public virtual void buildVisibilityGrid() {
            if (CurrentVisibilityParent != null) {
                // Three rows: value labels in row 0, check boxes in row 1 and the show or hide all
                // button in row 2.
                RowDefinition aRowDef = new RowDefinition();
                m_visibilityGrid.RowDefinitions.Add(aRowDef);

                RowDefinition aRowDef2 = new RowDefinition();
                m_visibilityGrid.RowDefinitions.Add(aRowDef2);

                RowDefinition aRowDef3 = new RowDefinition();
                m_visibilityGrid.RowDefinitions.Add(aRowDef3);
                // This local visibilityParent hides the member of the same name inside this
                // method.
                PMVisibleElement visibilityParent = sheet.GetIdElement(CurrentVisibilityParent) as PMVisibleElement;
                if (visibilityParent.valueColumnList != null) {
                    // Works on the result of CopyOrderedDictionary, and blank and repeated entries
                    // are removed from it.
                    OrderedDictionary vcl = CopyOrderedDictionary(visibilityParent.valueColumnList);
                    List<string> alreadyFoundTrueValues = new List<string>();
                    List<string> alreadyFoundFalseValues = new List<string>();
                    PMColumn[] vclKeys = new PMColumn[vcl.Count];
                    vcl.Keys.CopyTo(vclKeys, 0);
                    // Drops blank values, and for a check box parent repeated True or False
                    // entries of the same column. The walk goes backwards so removals keep the
                    // indexes valid.
                    for (int i = vcl.Count - 1; i >= 0; --i) {
                        if (vclKeys[i].theValue == "") {
                            vcl.RemoveAt(i);
                        } else if (visibilityParent is PMCheckBox) {
                            string uppLowString = vclKeys[i].theValue.ToLower();
                            if ("true" == uppLowString) {
                                if (alreadyFoundTrueValues.Contains(vclKeys[i].name)) {
                                    vcl.RemoveAt(i);
                                }

                                else {
                                    alreadyFoundTrueValues.Add(vclKeys[i].name);
                                }
                            }
                            else if ("false" == uppLowString) {
                                if (alreadyFoundFalseValues.Contains(vclKeys[i].name)) {
                                    vcl.RemoveAt(i);
                                }
                                else {
                                    alreadyFoundFalseValues.Add(vclKeys[i].name);
                                }
                            }
                        }
                    }
                    vclKeys = new PMColumn[vcl.Count];
                    vcl.Keys.CopyTo(vclKeys, 0);
                        // When the parent has more values than the switch has cases, the cases are
                        // rebuilt from the parent. The 2 presumably covers the leading child and
                        // the default, which are not value cases.
                        if (vclKeys.Length > ActiveState.theSwitch.placementChildList.Count - 2 && !(this is PMCheckBox)) {
                            // The cases are cleared and rebuilt from the parent's current values
                            // before the check boxes bind to them.
                            ActiveState.theSwitch.ClearCases();
                            visibilityParent.addChildCase(ActiveState);
                        }
                    List<string> sortedLabelList = new List<string>();
                    int alreadyAddedCount = 0;
                    for (int i = 0; i < vclKeys.Length; ++i) {
                        // Numeric visibility parents get no columns here; only the button is
                        // added.
                        if (!(visibilityParent is PMNumeric)) {
                            string labelValue = getLabelFromColumn(vclKeys[i]);
                            // Equal label texts share one column, so a repeated value shows once,
                            // and its check box binds to the case of the first occurrence.
                            if (!sortedLabelList.Contains(labelValue)) {
                                ColumnDefinition aColDef = new ColumnDefinition();
                                m_visibilityGrid.ColumnDefinitions.Add(aColDef);
                                aColDef.MinWidth = 50;
                                TextBox localLabel = new TextBox();
                                localLabel.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ColHeader_TextBoxStyle") as Style;
                                localLabel.TextAlignment = TextAlignment.Center;
                                sortedLabelList.Add(labelValue);
                                localLabel.Text = labelValue;
                                Grid.SetRow(localLabel, 0);
                                Grid.SetColumn(localLabel, alreadyAddedCount);
                                m_visibilityGrid.Children.Add(localLabel);
                                // i + 1 skips the leading switch child so the check box binds to
                                // the case for value i.
                                addVisibilityColumn(alreadyAddedCount, i + 1, localLabel);
                                alreadyAddedCount++;
                            }
                        }
                    }
                    iAddHideAllVisitilityButton(2);
                }
            }
        }

        // building grid
        // virtual
        public virtual void addVisibilityColumn(int col, int childInList, TextBox colLabel) {
            // childInList indexes the switch children directly and must point at a case with a
            // result and a state definition. The check box is two-way bound to that state's
            // MonoState, so ticking it edits the document.
            PMStateDefinition localStateDefinition = (ActiveState.theSwitch.placementChildList[childInList] as PMCase).result.stateDefinition;
            Binding visibilityBinding = new Binding("MonoState");
            visibilityBinding.Mode = BindingMode.TwoWay;
            visibilityBinding.Source = localStateDefinition;
            CheckBox visCB = new CheckBox();
            Grid.SetRow(visCB, 1);
            Grid.SetColumn(visCB, col);
            visCB.SetBinding(CheckBox.IsCheckedProperty, visibilityBinding);
            visCB.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ValuesCheckBoxStyle") as Style;
            m_visibilityGrid.Children.Add(visCB);
        }

        private void iAddHideAllVisitilityButton(int row) {
            // Placed in the given row, column 0, left aligned. m_bShowAllVisibilityState starts
            // false, so the button first offers hide all, and its text always names what the next
            // click does.
            Button hideAllButton = new Button();
            if (m_bShowAllVisibilityState) {
                hideAllButton.Content = ((FrameworkElement)sheet.m_pmWindow).FindResource("showAllVisibilityLablel").ToString();
            }
            else {
                hideAllButton.Content = ((FrameworkElement)sheet.m_pmWindow).FindResource("hideAllVisibilityLablel").ToString();
            }
            hideAllButton.Margin = new Thickness(-1, 5, 0, 0);
            hideAllButton.HorizontalAlignment = HorizontalAlignment.Left;
            hideAllButton.AddHandler(Button.ClickEvent, new RoutedEventHandler(toggleAllVisibilityValues));
            Grid.SetRow(hideAllButton, row);
            Grid.SetColumn(hideAllButton, 0);
            m_visibilityGrid.Children.Add(hideAllButton);
        }

        /*
         * sets all visibility states to the current toggle state and flips the toggle
        */
        public void toggleAllVisibilityValues(object sender, RoutedEventArgs re) {
            bool didUpdate = false;
            // Every case gets the current toggle value as its mono state. Non-case children, such
            // as the leading operand, are skipped.
            for (int i = 0; i < ActiveState.theSwitch.placementChildList.Count; ++i) {
                PMCase theCase = ActiveState.theSwitch.placementChildList[i] as PMCase;
                if (theCase != null) {
                    PMStateDefinition aStateDefinition = theCase.result.stateDefinition;
                    didUpdate |= aStateDefinition.MonoState != m_bShowAllVisibilityState;
                    aStateDefinition.MonoState = m_bShowAllVisibilityState;
                }
            }
            // The toggle flips only when some state changed, so a click that finds everything
            // already at the target keeps the button as it is.
            if (didUpdate) {
                m_bShowAllVisibilityState = !m_bShowAllVisibilityState;
                Notify("visibilityGrid");
            }
        }

        //virtual
        public virtual Grid visibilityGrid {
            // Each read builds a new grid with dirty marking switched off. Bindings that read the
            // grid always get a fresh one.
            get {
                propertyManagerWPFAppData.Instance.allowMarkDirty = false;
                m_visibilityGrid = new Grid();
                m_visibilityGrid.Style = propertyManagerWPFAppData.Instance.AppUI.FindSwResource("ValuesGridStyle") as Style;
                if (CurrentVisibilityParent != null) {
                    buildVisibilityGrid();
                }
                propertyManagerWPFAppData.Instance.allowMarkDirty = true;
                return m_visibilityGrid;
            }
            set {
                m_visibilityGrid = value;
            }
        }



        #region Save/load
        //the template names used for the editor and the live rendering
        public string ControlTemplateName {
            get {
                return m_controlTemplateName;
            }
            set {
                m_controlTemplateName = value;
            }
        }

        public string ControlPreviewTemplateName {
            get {
                return m_controlPreviewTemplateName;
            }
            set {
                m_controlPreviewTemplateName = value;
            }
        }

        public string PropertiesTemplateName {
            get {
                return m_propertiesTemplateName;
            }
            set {
                m_propertiesTemplateName = value;
            }
        }

        public string radioButtonType {
            get {
                return m_radioButtonType;
            }
            set {
                m_radioButtonType = value;
            }
        }

        /// <summary>
        /// On a real change the app cache is reset before the value is stored. Every data
        /// descendant and visibility descendant is then notified before this control's own
        /// CurrentValue.
        /// </summary>
        public virtual string CurrentValue {
            get {
                return m_currentValue;
            }
            set {
                // Optimization - do not allow us to set the value to the current value over and over
                if (value != m_currentValue) {
                    // Reset first, so listeners notified below do not read cached results from
                    // before the change.
                    propertyManagerWPFAppData.Instance.resetCache();
                    m_currentValue = value;

                    // notify the data and visibility children
                    drillDataNotify(this);
                    // Re-raises ActiveState along the visibility chain, so preview visibility
                    // follows the new value.
                    drillVisibilityNotify(this);
                    
                    Notify("CurrentValue");
                    // A static notify on PMPartnumerComboBox also refreshes its CurrentValue
                    // listeners.
                    PMPartnumerComboBox.notify("CurrentValue");
                }
            }
        }

        // Virtual
        public override void NotifyAll() {
            // Only margin and CurrentValue are re-raised by the base. drillDataNotify calls this
            // on each data descendant.
            Notify("margin");
            Notify("CurrentValue");
        }

        public void drillDataNotify(PMElementNode aNode) {
            // Recurses through data children, and each child re-raises valueList and its own
            // properties. A control reached through several parents is notified once per path.
            if (aNode is PMVisibleElement) {
                foreach (PMVisibleElement aChild in (aNode as PMVisibleElement).CurrentDataChildren.Values) {
                    aChild.Notify("valueList");
                    aChild.NotifyAll();
                    if (aChild.CurrentDataChildren.Count > 0) {
                        drillDataNotify(aChild);
                    }
                }
            }
        }

        public void drillVisibilityNotify(PMElementNode aNode) {
            // Walks visibilityChildList from the base node, not CurrentVisibilityChildren, and
            // re-raises ActiveState so the Visibility bindings set in setBindings re-evaluate.
            foreach (PMElementNode aChild in aNode.visibilityChildList.Values) {
                aChild.Notify("ActiveState");
                if (aChild.visibilityChildList.Count > 0) {
                    drillVisibilityNotify(aChild);
                }
            }
        }
        #endregion

        #region duplicate name error
        //control gets it's first render
        public virtual void setEditPanelIconLoading() {
            ContentControl cc = (uiElement as ContentControl);
            // The handler is attached once per UI element so repeated calls do not stack handlers.
            if (uiElement != uiElementWithLoadMethod) {
                uiElementWithLoadMethod = uiElement;
                setEditPanelIconHandler = new RoutedEventHandler(editPanelLoadIcon);
                cc.Loaded += setEditPanelIconHandler;
            }
        }

        //Virtual
        public virtual void editPanelLoadIcon(object sender, RoutedEventArgs re) {

            /* when the load method is called the visual tree may not have a child yet;
            * in that case the loading is registered again.
            */
            if (VisualTreeHelper.GetChildrenCount(uiElement as ContentControl) > 0) {
                // Once the template has children, the icon's default value is written into
                // iconName for controls that carry an icon.
                if (this is PMVisibleElementWithIcon) {
                    PMVisibleElementWithIcon aVEWI = this as PMVisibleElementWithIcon;
                    if (aVEWI.icon != null) {
                        aVEWI.iconName = aVEWI.icon.theDefault;
                    }
                }
                if (this is PMIconicRadioButton) {
                    PMIconicRadioButton pmIRB = this as PMIconicRadioButton;
                    if (pmIRB.icon != null) {
                        pmIRB.iconName = pmIRB.icon.theDefault;
                    }
                }
            }
            else {
                setEditPanelIconLoading();
            }
        }

        public delegate void duplicateErrorDelegate(string name);
        public void duplicateNameError(string name) {
        }

        /// <summary>
        /// Only controls directly on 3DCC pages are searched.
        /// </summary>
        public bool nameExists(string name) {
            // Each child's name property is compared, and that property is empty in the base
            // class. This control is scanned too, but when the rename setter asks, it still holds
            // its old name, and an unchanged name never reaches the check.
            foreach (PMElementNode actPage in sheet.placementChildList.Values) {
                if ( actPage is PMPage3DCC ) {
                    foreach (PMElementNode actChild in actPage.placementChildList.Values) {
                        if (actChild is PMVisibleElement && (actChild as PMVisibleElement).name.Equals(name)) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        //virtual
        public virtual string destination {
            get {
                return m_destination;
            }
            // The value is converted to full width and the conversion is recorded so it can be
            // mapped back. The prompt text clears the destination. A null value keeps the old
            // destination but marks its variable as missing when there was one.
            set {
                // The prompt text shown when no variable is chosen; selecting it clears the
                // destination.
                string localizedHintString = ((FrameworkElement)sheet.m_pmWindow).FindResource("dtVariableSelectionPrompt").ToString();

                // fullwidth conversion
                String retValue = value;
                // The pair of strings is recorded only when the conversion actually changed
                // something.
                String convertedRetValue = stringConvertor.convertHalfWidthToFullWidth(retValue);
                if ( !convertedRetValue.Equals(retValue) ) {
                    stringConvertor.addConvertedStringsToMap(convertedRetValue, retValue);
                }
                value = convertedRetValue;
                retValue = value;

                // The prompt is compared after the conversion, against the converted value.
                if ( localizedHintString == value ) {
                    xmlElement.SetAttribute("destination", "");
                    retValue = "";
                }
                else if (value == null) {
                    m_bMissingDTVariable = m_destination != null && m_destination.Length > 0;
                    retValue = this.m_destination;
                }
                else {
                    xmlElement.SetAttribute("destination", value);
                    retValue = value;
                }

                // Any real change of destination clears the missing flag, even when set just
                // above.
                if ( m_destination != retValue ) {
                    m_destination = retValue;
                    m_bMissingDTVariable = false;
                    propertyManagerWPFAppData.Instance.isSaveUpToDate = false;
                }

                // The app-level notification and the warning refresh run on every write, changed
                // or not.
                propertyManagerWPFAppData.Instance.Notify("IsSynchronizedWithCurrentItem_DTVariable");

                NotifyWarnings();
            }
        }

        // Virtual
        public virtual PMValuesLookup getValuesLookup() {
            // The base has no lookup. The data parent handlers do nothing when this returns null.
            return null;
        }

        // Virtual
        public virtual List<string> valueList {
            get {
                return null;
            }
        }

        public virtual OrderedDictionary valueColumnList {
            // Base returns null, so addChildCase adds no cases and updateMyVisibilityChildren
            // sends nothing. Keys are PMColumn cells whose theValue is the parent value.
            get {
                return null;
            }
        }

        // Virtual
        public virtual OrderedDictionary labelValueColumnList {
            get {
                return null;
            }
        }

        public virtual void onDeselected() {
        }

        #region Warning
        public Visibility hasWarning {
            // isSaved comes from the base node. A control that is not saved yet and has no
            // destination shows no warning.
            get {
                // A missing design-table variable, or an empty destination on a saved control,
                // shows the warning.
                if (m_bMissingDTVariable || (m_destination.Length == 0 && isSaved())) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        // invalid state handling
        public string warningTooltip {
            get {
                // A missing variable uses the dtVarWarning text, and any other warning uses the
                // general dtVarWarningTooltip text.
                if ( m_bMissingDTVariable ) 
                {
                    return ((FrameworkElement)sheet.m_pmWindow).FindResource("dtVarWarning").ToString();
                }
                return ((FrameworkElement)sheet.m_pmWindow).FindResource("dtVarWarningTooltip").ToString();
            }
        }

        public bool hasMissingDTVariable {
            get {
                return m_bMissingDTVariable;
            }
            // Writing does not raise the warning notifications; call NotifyWarnings to refresh
            // bound views.
            set {
                m_bMissingDTVariable = value;
            }
        }

        public bool showWarningTooltip {
            get {
                return hasWarning == Visibility.Visible;
            }
        }

        /// <summary>
        /// Re-raises the three warning properties, which all depend on m_bMissingDTVariable and
        /// m_destination.
        /// </summary>
        public override void NotifyWarnings() {
            Notify("hasWarning");
            Notify("showWarningTooltip");
            Notify("warningTooltip");
        }
        #endregion
    }
}
