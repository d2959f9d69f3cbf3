/*
 * Manages the data parents of property-manager elements. Each instance backs one parent-selection
 * row for a single visible element and holds that row's chosen parent id and element. It also
 * holds the ordered collection of rows for that element, which decides where a new parent goes in
 * the element's CurrentDataParentList. Assigning CurrentDataParent resolves the id through the
 * sheet, edits the list through updateCurrentDataParentList, and then raises change notifications.
 * The static methods (RemoveParent, MakeOnlyParent, MakeAutoGenerateParent) either change the list
 * through the row objects in appData.CurrentParentSet, when the child is the element currently
 * shown, or edit it directly. The candidate lists and counts walk the sheet's pages and use
 * isAncestor to leave out elements that would create a cycle.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace propertiesManagerWPF
{
    /// <summary>
    /// PropertyManagerCurrentDataParent
    /// </summary>
    public class PropertyManagerCurrentDataParent : INotifyPropertyChanged
    {

        #region Fields
        /// <summary>
        /// Id of the parent this row holds. Null means the row is empty. The setter compares
        /// incoming values against it to decide whether anything changed.
        /// </summary>
        private string m_currentDataParentId;
        /// <summary>
        /// Element resolved from the id. It is passed as the old reference when the row is cleared
        /// or replaced, so the matching entry can be found in the child's list.
        /// </summary>
        private PMVisibleElement m_currentDataParent;
        /// <summary>
        /// Element whose CurrentDataParentList this row edits. Its sheet resolves ids to elements.
        /// </summary>
        private PMVisibleElement m_visibleElement;
        /// <summary>
        /// Ordered rows belonging to the same child. A row's position here decides where its parent
        /// is inserted in the child's parent list.
        /// </summary>
        private OrderedDictionary m_classList;
        /// <summary>
        /// When true, the CurrentDataParent setter does nothing at all, including its
        /// notifications.
        /// </summary>
        private bool m_IgnoreCurrentDataParentSet = false;
        #endregion

        #region Constructor

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name. Does nothing when there are no subscribers.
        /// </summary>
        public void Notify(string propName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// Does nothing in this class. Subclasses may override it.
        /// </summary>
        public virtual void NotifyAll()
        {

        }

        /// <summary>
        /// A null currentDataParent leaves the id null, which gives an empty row. Construction only
        /// records state and does not add the parent to the child's list.
        /// </summary>
        public PropertyManagerCurrentDataParent(PMVisibleElement visibleElement, PMVisibleElement currentDataParent, OrderedDictionary classList)
        {
            this.m_visibleElement = visibleElement;
            this.m_currentDataParent = currentDataParent;
            if (this.m_currentDataParent != null)
            {
                this.m_currentDataParentId = this.m_currentDataParent.id;
            }
            this.m_classList = classList;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Binding-facing form of CurrentDataParent. The getter turns null into "" and the setter
        /// turns "" back into null, so choosing an empty selection clears the row's parent.
        /// </summary>
        public string CurrentControlDataParent
        {
            get 
            {
                string str = this.CurrentDataParent;
                return (str == null ? "" : str);
            }
            set
            {
                if (value == "")
                {
                    this.CurrentDataParent = null;
                }
                else
                {
                    this.CurrentDataParent = value;
                }
            }
        }

        public bool IgnoreCurrentDataParentSet
        {
            get { return this.m_IgnoreCurrentDataParentSet; }
            set { this.m_IgnoreCurrentDataParentSet = value; }
        }
        /// <summary>
        /// The setter only updates the graph when the id actually changes. The two button
        /// notifications at the end still fire when the same value is assigned again.
        /// </summary>
        public virtual string CurrentDataParent
        {
            get { return m_currentDataParentId; }
            set
            {
                if (!this.IgnoreCurrentDataParentSet)
                {
                    PMVisibleElement newCurrentDataParent = null;
                    if (value != null)
                    {
                        // The lookup result is cast with as, so an id that does not resolve to a
                        // PMVisibleElement yields null.
                        newCurrentDataParent = m_visibleElement.sheet.GetIdElement(value) as PMVisibleElement;
                    }
                    else
                    {
                        newCurrentDataParent = null;
                    }
                    // The old element is captured before the fields are overwritten, so
                    // updateCurrentDataParentList can locate and remove or replace its entry.
                    PMVisibleElement oldReferenceParent = this.m_currentDataParent;
                    // Only set the current data parent if it is different from original
                    if (value != this.m_currentDataParentId)
                    {
                        // Set wait cursor
                        Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        // Keep track of the current data parent
                        this.m_currentDataParentId = value;
                        // Passing this row and m_classList below lets the helper find this row's
                        // index and use it to place a newly added parent.
                        this.m_currentDataParent = newCurrentDataParent;
                        // Update the data parent links in the graph structure. Tears away old links and creates new
                        updateCurrentDataParentList(m_visibleElement, oldReferenceParent, newCurrentDataParent, this.m_classList, this, true);
                        // Update stuff
                        m_visibleElement.Notify("CurrentControlDataParent");
                        // Refreshes bindings that depend on the parent list, and marks the
                        // application data as having unsaved changes.
                        m_visibleElement.Notify("valuesGrid");
                        propertyManagerWPFAppData.Instance.isSaveUpToDate = false;
                        // Return wait cursor
                        if (m_visibleElement is PMComboBox3DCC)
                        {
                            // 3DCC combo boxes expose extra properties that depend on the data
                            // parent, so those are refreshed as well.
                            PMComboBox3DCC combo3dcc = m_visibleElement as PMComboBox3DCC;
                            combo3dcc.Notify("ComboType");
                            combo3dcc.Notify("ComboTypes");
                            combo3dcc.Notify("theRange");
                        }
                        // Rebuilds the parent-row panel from the list, which has just been
                        // changed.
                        m_visibleElement.UpdateDataParentStackPanel();
                        Mouse.OverrideCursor = null;
                    }
                    // Make sure the data parent button (Add data parents) updates
                    m_visibleElement.Notify("DataParentButtonVisibility");
                    // These run whether or not the value changed, so the add-parent button always
                    // reflects the latest state.
                    m_visibleElement.Notify("AddDataParentControlButtonEnabled");
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Removes one parent, or every parent when inputParent is null. When the child is the
        /// element currently shown, the work goes through the row objects so that each row and the
        /// list stay in step; in that branch a null inputParent changes nothing. For any other
        /// element the list is edited directly. Nothing happens when inputChild is null.
        /// </summary>
        public static void RemoveParent(PMVisibleElement inputChild, PMVisibleElement inputParent)
        {
            // Null check
            if (inputChild != null)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                propertyManagerWPFAppData appData = propertyManagerWPFAppData.Instance;
                // We are removing and parents from the element currently being shown
                if (appData.CurrentSelection == inputChild)
                {
                    // Removing a specific parent, in this case update the combo visuals
                    if (inputParent != null && inputChild.CurrentDataParentList.Contains(inputParent.id))
                    {
                        // Clears every row that holds this parent. Each assignment goes through
                        // the setter, which removes the entry from the child's list.
                        for (int i = 0; i < appData.CurrentParentSet.Count; i++)
                        {
                            PropertyManagerCurrentDataParent classObj = appData.CurrentParentSet[i] as PropertyManagerCurrentDataParent;
                            if (classObj != null && classObj.CurrentDataParent == inputParent.id)
                            {
                                classObj.CurrentDataParent = null;
                            }
                        }
                    }
                }
                // We are removing from an element not being currently shown
                else
                {
                    // Are we removing a specific parent
                    if (inputParent != null && inputChild.CurrentDataParentList.Contains(inputParent.id))
                    {
                        // The loop runs backwards because each removal takes an entry out by
                        // index, and this keeps the indices not yet visited valid.
                        for (int i = inputChild.CurrentDataParentList.Count - 1; i >= 0; i--)
                        {
                            PMVisibleElement theParent = inputChild.CurrentDataParentList[i] as PMVisibleElement;
                            if (theParent == inputParent)
                            {
                                // A null new parent with no row collection makes the helper remove
                                // oldReferenceParent from the list.
                                updateCurrentDataParentList(inputChild, inputParent, null, null, null);
                                if (appData.CurrentSelection != null)
                                {
                                    appData.CurrentSelection.Notify("DataParentButtonVisibility");
                                    appData.CurrentSelection.Notify("AddDataParentControlButtonEnabled");
                                }
                            }
                        }
                    }
                    else if (inputParent == null)
                    {
                        // Remove all parents
                        for (int i = inputChild.CurrentDataParentList.Count - 1; i >= 0; i--)
                        {
                            // Each entry is removed from the end toward the front until the
                            // child's list is empty.
                            PMVisibleElement theParent = inputChild.CurrentDataParentList[i] as PMVisibleElement;
                            updateCurrentDataParentList(inputChild, theParent, null, null, null);
                            if (appData.CurrentSelection != null)
                            {
                                appData.CurrentSelection.Notify("DataParentButtonVisibility");
                                appData.CurrentSelection.Notify("AddDataParentControlButtonEnabled");
                            }
                        }
                    }
                }
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Replaces all of the child's parents with inputParent followed by inputParent's own data
        /// parents, in that order. For example, if parent P has parents A and B, the child ends
        /// with P, A, B. A null inputParent instead clears every parent through MakeOnlyParent.
        /// Unlike the other methods, this one never goes through the row objects, even for the
        /// element currently shown.
        /// </summary>
        public static void MakeAutoGenerateParent(PMVisibleElement inputChild, PMVisibleElement inputParent, bool callUpdateMyDataChildren = true)
        {
            if (inputParent == null)
            {
                MakeOnlyParent(inputChild, inputParent, false, true);
                return;
            }
            if (inputChild != null)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Get the current list of parents
                OrderedDictionary currentParents = new OrderedDictionary();
                // Make sure to put the parent we are adding first
                currentParents.Add(inputParent.id, inputParent);
                // The parent's own parents are collected before any removal happens. The
                // OrderedDictionary keeps insertion order, and Add throws on a duplicate id.
                for (int i = 0; i < inputParent.CurrentDataParentList.Count; i++)
                {
                    PMVisibleElement theParent = inputParent.CurrentDataParentList[i] as PMVisibleElement;
                    if (theParent != null)
                    {
                        currentParents.Add(theParent.id, theParent);
                    }
                }

                // Remove existing parents first
                propertyManagerWPFAppData appData = propertyManagerWPFAppData.Instance;
                {
                    // Every existing parent is removed first. callUpdateMyDataChildren is passed
                    // on so a caller can skip that refresh during a batch.
                    if (inputChild.CurrentDataParentList.Count > 0)
                    {
                        for (int i = inputChild.CurrentDataParentList.Count - 1; i >= 0; i--)
                        {
                            PMVisibleElement theParent = inputChild.CurrentDataParentList[i] as PMVisibleElement;
                            updateCurrentDataParentList(inputChild, theParent, null, null, null, callUpdateMyDataChildren);
                            if (appData.CurrentSelection != null)
                            {
                                appData.CurrentSelection.Notify("DataParentButtonVisibility");
                                appData.CurrentSelection.Notify("AddDataParentControlButtonEnabled");
                            }
                        }
                    }
                }

                // This is always true here, because a null inputParent already returned above.
                if (inputParent != null)
                {
                    // Set all the parents
                    for (int i = 0; i < currentParents.Count; i++)
                    {
                        PMVisibleElement theParent = currentParents[i] as PMVisibleElement;
                        // Each parent is appended, so the order collected above is kept. The
                        // helper also refreshes the dependents after each addition.
                        addToCurrentDataParentList(inputChild, theParent);
                    }

                    // Notify on
                    if (appData.CurrentSelection != null)
                    {
                        appData.CurrentSelection.Notify("DataParentButtonVisibility");
                        appData.CurrentSelection.Notify("AddDataParentControlButtonEnabled");
                    }
                }
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Leaves inputParent as the child's only parent, or leaves no parent when it is null. For
        /// the element currently shown this works through the rows in CurrentParentSet; otherwise
        /// the list is edited directly. fromClearParents together with callUpdateMyDataChildren
        /// limits the updateMyDataChildren refresh to the first removal.
        /// </summary>
        public static void MakeOnlyParent(PMVisibleElement inputChild, PMVisibleElement inputParent, bool fromClearParents = false, bool callUpdateMyDataChildren = true)
        {
            if (inputChild != null)
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                propertyManagerWPFAppData appData = propertyManagerWPFAppData.Instance;

                // If we are setting the only parent for the element being shown, remove all but any parent passed in
                if (appData.CurrentSelection == inputChild)
                {
                    // We are removing all existing parents
                    if (inputParent == null)
                    {
                        // Clearing each row through the setter removes its parent from the list
                        // and keeps the panel consistent.
                        for (int i = 0; i < appData.CurrentParentSet.Count; i++)
                        {
                            PropertyManagerCurrentDataParent classObj = appData.CurrentParentSet[i] as PropertyManagerCurrentDataParent;
                            if (classObj != null)
                            {
                                classObj.CurrentDataParent = null;
                            }
                        }
                    }
                    // Make the parent inputParent the first parent, removing all other parents
                    else if (inputChild.CurrentDataParentList.Contains(inputParent.id))
                    {
                        // inputParent is already a parent, so only rows holding a different id are
                        // cleared. The row holding inputParent keeps its place.
                        for (int i = 0; i < appData.CurrentParentSet.Count; i++)
                        {
                            PropertyManagerCurrentDataParent classObj = appData.CurrentParentSet[i] as PropertyManagerCurrentDataParent;
                            if (classObj != null && classObj.CurrentDataParent != inputParent.id)
                            {
                                classObj.CurrentDataParent = null;
                            }
                        }
                    }
                    // Make inputParent the only parent
                    else
                    {
                        // Every row is cleared first. Then row 0 is given inputParent, which the
                        // helper inserts at position 0 because it is the first row. Indexing by 0
                        // needs the set to hold at least one row.
                        for (int i = 0; i < appData.CurrentParentSet.Count; i++)
                        {
                            PropertyManagerCurrentDataParent classObj = appData.CurrentParentSet[i] as PropertyManagerCurrentDataParent;
                            if (classObj != null)
                            {
                                classObj.CurrentDataParent = null;
                            }

                        }
                        if (appData.CurrentParentSet[0] is PropertyManagerCurrentDataParent)
                        {
                            (appData.CurrentParentSet[0] as PropertyManagerCurrentDataParent).CurrentDataParent = inputParent.id;
                        }
                    }

                }
                // Updating an element different from that being shown 
                else
                {
                    // Not trying to make all other parents null but inputParent
                    if (inputParent != null && inputChild.CurrentDataParentList.Contains(inputParent.id))
                    {
                        // Iterate through the list backwards removing all parents except inputParent
                        for (int i = inputChild.CurrentDataParentList.Count - 1; i >= 0; i--)
                        {
                            // Entries are compared by reference, so only the instance passed in
                            // survives the removal.
                            PMVisibleElement theParent = inputChild.CurrentDataParentList[i] as PMVisibleElement;
                            if (theParent != inputParent)
                            {
                                updateCurrentDataParentList(inputChild, theParent, null, null, null, true);
                                if (appData.CurrentSelection != null)
                                {
                                    appData.CurrentSelection.Notify("DataParentButtonVisibility");
                                    appData.CurrentSelection.Notify("AddDataParentControlButtonEnabled");
                                }
                            }
                        }
                    }
                    // Just remove all parents from the child
                    else
                    {
                        // firstCall makes sure that, in a clear-parents call, updateMyDataChildren
                        // runs for only the first removal. Later removals pass false. When
                        // callUpdateMyDataChildren is false, no removal runs it.
                        bool firstCall = true;
                        // Remove existing parents first
                        if (inputChild.CurrentDataParentList.Count > 0)
                        {
                            for (int i = inputChild.CurrentDataParentList.Count - 1; i >= 0; i--)
                            {
                                PMVisibleElement theParent = inputChild.CurrentDataParentList[i] as PMVisibleElement;
                                if (fromClearParents)
                                {
                                    // We only run updateMyDataChildren 1 time per child, it works on all remaining parents
                                    if (callUpdateMyDataChildren & firstCall)
                                    {
                                        updateCurrentDataParentList(inputChild, theParent, null, null, null, true);
                                        firstCall = false;
                                    }
                                    else
                                    {
                                        updateCurrentDataParentList(inputChild, theParent, null, null, null, false);
                                    }
                                }
                                else
                                {
                                    updateCurrentDataParentList(inputChild, theParent, null, null, null, true);
                                }

                                if (appData.CurrentSelection != null)
                                {
                                    appData.CurrentSelection.Notify("DataParentButtonVisibility");
                                    appData.CurrentSelection.Notify("AddDataParentControlButtonEnabled");
                                }
                            }
                        }
                        // Set inputParent as the only remaining parent
                        if (inputParent != null)
                        {
                            // A null old parent with no row collection takes the add branch and
                            // appends the parent. The list was just emptied, so the parent lands
                            // at index 0.
                            updateCurrentDataParentList(inputChild, null, inputParent, null, null, true);
                            if (appData.CurrentSelection != null)
                            {
                                appData.CurrentSelection.Notify("DataParentButtonVisibility");
                                appData.CurrentSelection.Notify("AddDataParentControlButtonEnabled");
                            }
                        }
                    }
                }
                Mouse.OverrideCursor = null;
            }
        }
        /// <summary>
        /// Handles a row's remove button. The button's parent Grid is the key into
        /// CurrentParentSet. The row is cleared while it is still in the set, so its parent leaves
        /// the child's list. Then the Grid is removed from both the panel and the set, and the
        /// panel is rebuilt.
        /// </summary>
        public void OnRemoveParentCombo(Object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                Button btn = sender as Button;
                propertyManagerWPFAppData appData = propertyManagerWPFAppData.Instance;
                Grid theGrid = btn.Parent as Grid;
                PropertyManagerCurrentDataParent classObj = appData.CurrentParentSet[theGrid] as PropertyManagerCurrentDataParent;
                classObj.CurrentDataParent = null;
                // Remove visuals
                propertyManagerWPFAppData.Instance.CurrentDataStackPanel.Children.Remove(theGrid);
                appData.CurrentParentSet.Remove(theGrid);
                if (appData.CurrentSelection != null)
                {
                    appData.CurrentSelection.Notify("DataParentButtonVisibility");
                    appData.CurrentSelection.Notify("AddDataParentControlButtonEnabled");
                }
                // Redo all the grid proporties
                (appData.CurrentSelection as PMVisibleElement).UpdateDataParentStackPanel();
            }
        }

        /// <summary>
        /// Options for this row's combo box. 3DCC mode uses the flat page listing; other modes use
        /// the recursive walk.
        /// </summary>
        public virtual List<ParentListOptions> CurrentDataParents
        {
            get { return (propertyManagerWPFAppData.Instance.is3DCC) ? getPossibleDataParents3DCC() : getPossibleDataParents(); }
        }

        /// <summary>
        /// Number of possible parents for an element, split by mode in the same way. Neither branch
        /// applies this row's exception list.
        /// </summary>
        public static int possibleDataParentsCount(PMVisibleElement visibleElement)
        {
            return ((propertyManagerWPFAppData.Instance.is3DCC) ? getPossibleDataParentsCount3DCC(visibleElement) : getPossibleDataParentsCount(visibleElement));
        }
        /// <summary>
        /// Counts the visible elements on each page. On a page that contains the element, only
        /// those placed before it are counted; for example, a page holding [A, B, element, C]
        /// contributes 2. Pages without the element count in full. There is no type filter or
        /// ancestor check here.
        /// </summary>
        private static int getPossibleDataParentsCount3DCC(PMVisibleElement visibleElement)
        {
            int count = 0;
            foreach (PMElementNode theParent in visibleElement.sheet.placementChildList.Values)
            {
                if (theParent is PMPage || theParent is PMPage3DCC || theParent is PMPreviewPage)
                {
                    foreach (PMElementNode theChild in theParent.placementChildList.Values)
                    {
                        if (theChild == visibleElement)
                        {
                            break;
                        }

                        if (theChild is PMVisibleElement)
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// Counts candidates in every page subtree through getDataParentsCountRecursive.
        /// </summary>
        private static int getPossibleDataParentsCount(PMVisibleElement visibleElement)
        {
            int count = 0;
            foreach (PMElementNode theParent in visibleElement.sheet.placementChildList.Values)
            {
                if (theParent is PMPage || theParent is PMPage3DCC || theParent is PMPreviewPage)
                {
                    foreach (PMElementNode thePageChild in theParent.placementChildList.Values)
                    {
                        if (thePageChild is PMVisibleElement)
                        {
                            PMVisibleElement theVisibleElementChild = thePageChild as PMVisibleElement;
                            count += getDataParentsCountRecursive(visibleElement, theVisibleElementChild);
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Counts the combo boxes, radio buttons, iconic radio buttons, check boxes and toggle
        /// buttons in the subtree, leaving out childNode itself and any element for which
        /// isAncestor holds. Containers are searched whether or not they count themselves. This
        /// mirrors getParentsRecursive, but without the exception list.
        /// </summary>
        private static int getDataParentsCountRecursive(PMVisibleElement childNode, PMVisibleElement parentNode)
        {
            int count = 0;
            if (parentNode is PMComboBox || parentNode is PMRadioButton || parentNode is PMIconicRadioButton || parentNode is PMCheckBox || parentNode is PMToggleButton)
            {
                if ((childNode != parentNode) && !isAncestor(childNode, parentNode))
                {
                    count++;
                }
            }
            if (parentNode is PMVisibleContainerElement)
            {
                for (int i = 0; i < parentNode.placementChildList.Count; i++)
                {
                    if (parentNode.placementChildList[i] is PMVisibleElement)
                    {
                        PMVisibleElement theParent = parentNode.placementChildList[i] as PMVisibleElement;
                        count += getDataParentsCountRecursive(childNode, theParent);
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Builds the 3DCC options: a blank first entry, then the visible elements placed before
        /// this element on its page, plus all of them on other pages. Ids held by the element's
        /// other rows are left out.
        /// </summary>
        private List<ParentListOptions> getPossibleDataParents3DCC()
        {
            // Get a list of possible parent elements
            List<ParentListOptions> parentList = new List<ParentListOptions>();
            List<string> exceptionList = this.getExceptionList();

            // Add an empty parent for "odd" case
            ParentListOptions pName = new ParentListOptions();
            // The blank entry gives the combo box a no-parent choice, which is always first in the
            // list.
            parentList.Add(pName);

            foreach (PMElementNode theChild in this.m_visibleElement.sheet.placementChildList.Values)
            {
                if (theChild is PMPage || theChild is PMPage3DCC || theChild is PMPreviewPage)
                {
                    foreach (PMElementNode thePageChild in theChild.placementChildList.Values)
                    {
                        // Elements placed after this one on the same page cannot be offered.
                        if (thePageChild == this.m_visibleElement)
                        {
                            break;
                        }
                        if (thePageChild is PMVisibleElement && !exceptionList.Contains(thePageChild.id))
                        {
                            // always add direct parents
                            ParentListOptions pOptions = new ParentListOptions();
                            pOptions.id = thePageChild.id;
                            pOptions.name = (thePageChild as PMVisibleElement).name;
                            parentList.Add(pOptions);
                        }
                    }
                }
            }
            return parentList;
        }

        /// <summary>
        /// Builds the normal options: a blank first entry, then every qualifying control found in
        /// the page subtrees. Ids held by other rows are left out, and so are ancestors that would
        /// create a cycle.
        /// </summary>
        public List<ParentListOptions> getPossibleDataParents()
        {
            // Get a list of possible parent elements
            List<ParentListOptions> parentList = new List<ParentListOptions>();

            // Add an empty parent for "odd" case
            ParentListOptions pName = new ParentListOptions();
            parentList.Add(pName);

            List<string> exceptionList = this.getExceptionList();

            foreach (PMElementNode theChild in this.m_visibleElement.sheet.placementChildList.Values)
            {
                // NOTE: We suppport anything in a page to be a data parent, currently not working for PMSheet or nested elements in PMSheet such as PMGroup in PMSheet
                if (theChild is PMPage || theChild is PMPage3DCC || theChild is PMPreviewPage)
                {
                    foreach (PMElementNode thePageChild in theChild.placementChildList.Values)
                    {
                        if (thePageChild is PMVisibleElement)
                        {
                            this.getParentsRecursive(ref parentList, this.m_visibleElement, thePageChild as PMVisibleElement, exceptionList);
                        }

                    }
                }
            }

            return parentList;
        }
        /// <summary>
        /// Depth-first walk in placement order. A control qualifies when it is one of the five
        /// accepted types, is not childNode, is not its ancestor, and is not already held by
        /// another row. Containers are always descended into.
        /// </summary>
        public void getParentsRecursive(ref List<ParentListOptions> theParentList, PMVisibleElement childNode, PMVisibleElement parentNode, List<string> exceptionList)
        {
            if (parentNode is PMComboBox || parentNode is PMRadioButton || parentNode is PMIconicRadioButton || parentNode is PMCheckBox || parentNode is PMToggleButton)
            {
                if ((childNode != parentNode) && !isAncestor(childNode, parentNode) && !exceptionList.Contains(parentNode.id))
                {
                    // Add a ParentsConts to use for the Property Manager Parent combo box
                    ParentListOptions pName = new ParentListOptions();
                    pName.id = parentNode.id;
                    pName.name = parentNode.name;
                    theParentList.Add(pName);
                }
            }
            if (parentNode is PMVisibleContainerElement)
            {
                for (int i = 0; i < parentNode.placementChildList.Count; i++)
                {
                    if (parentNode.placementChildList[i] is PMVisibleElement)
                    {
                        PMVisibleElement theParent = parentNode.placementChildList[i] as PMVisibleElement;
                        this.getParentsRecursive(ref theParentList, childNode, theParent, exceptionList);
                    }
                }
            }
        }

        /// <summary>
        /// True when choosing parentNode as a parent of childNode would close a loop. That is the
        /// case when childNode is reached from parentNode through data parents, at any depth, or
        /// through the chain of visibility parents. It is always false for the 3DCC builder
        /// command.
        /// </summary>
        public static bool isAncestor(PMVisibleElement childNode, PMVisibleElement parentNode)
        {
            propertyManagerWPFAppData appData = propertyManagerWPFAppData.Instance;

            // No data parent allowed in 3DCC
            if (parentNode.sheet.m_pmWindow.commandType == eCommandType.cmd3DCCBuilder)
            {
                return false;
            }

            // Include the ancestors that the parent has through other dataParents
            if (isRecursiveDataAncestor(parentNode.CurrentDataParentList, childNode))
            {
                return true;
            }
            // Walks up the visibility-parent ids until one is null or empty. For example, if
            // parentNode's visibility parent is X and X's is childNode, the result is true.
            string visParent = parentNode.CurrentVisibilityParent;
            while (visParent != null && visParent != String.Empty)
            {
                if (visParent == childNode.id)
                {
                    return true;
                }
                // Each step resolves the next id through the sheet and reads that element's own
                // visibility parent.
                visParent = (parentNode.sheet.GetIdElement(visParent) as PMVisibleElement).CurrentVisibilityParent;
            }
            return false;
        }
        /// <summary>
        /// Depth-first search through the data-parent links, comparing ids. It keeps no visited
        /// set, so it ends only if those links form no cycle.
        /// </summary>
        private static bool isRecursiveDataAncestor(OrderedDictionary inputCurrentDataParentList, PMVisibleElement childNode)
        {
            if (inputCurrentDataParentList.Count > 0)
            {
                for (int i = 0; i < inputCurrentDataParentList.Count; i++)
                {
                    PMVisibleElement theParent = inputCurrentDataParentList[i] as PMVisibleElement;
                    if (theParent != null)
                    {
                        if (theParent.id == childNode.id)
                        {
                            return true;
                        }
                        if (isRecursiveDataAncestor(theParent.CurrentDataParentList, childNode))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Appends newParent to the child's list. OrderedDictionary.Add throws if that id is
        /// already present. The calls that follow refresh the data children, values and visibility
        /// children, run updateMyDataChildren with false, and finally drop the temporary tables.
        /// </summary>
        public static void addToCurrentDataParentList(PMVisibleElement theChild, PMVisibleElement newParent)
        {
            // Add new parent
            theChild.CurrentDataParentList.Add(newParent.id, newParent);
            theChild.updateDataChildren(null, newParent);
            theChild.updateValuesLoop(null, newParent);
            theChild.updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.clearValue);
            theChild.updateMyDataChildren(PMVisibleElement.parentUpdateType.clearValue, false);
            theChild.removeUpdateMyDataChildrenTempTables();
        }
        /// <summary>
        /// Removes, replaces or inserts a parent in the child's list, then refreshes the
        /// dependents. Identical old and new values, including both null, return without doing
        /// anything. A null new parent removes the old one, and two non-null values replace the
        /// entry in place. A null old parent inserts the new one at a position derived from the row
        /// order.
        /// </summary>
        private static void updateCurrentDataParentList(PMVisibleElement theChild, PMVisibleElement oldReferenceParent, PMVisibleElement newCurrentDataParent, OrderedDictionary classList, PropertyManagerCurrentDataParent pmCurrentDataParent, bool callUpdateMyDataChildren = true)
        {
            if (oldReferenceParent == newCurrentDataParent)
            {
                return;
            }
            if (oldReferenceParent != null && newCurrentDataParent == null)
            {
                for (int dp = 0; dp < theChild.CurrentDataParentList.Count; dp++)
                {
                    // Entries are compared by reference, and only the first match is removed.
                    if (theChild.CurrentDataParentList[dp] == oldReferenceParent)
                    {
                        theChild.CurrentDataParentList.RemoveAt(dp);
                        break;
                    }
                }
            }
            else if (oldReferenceParent != null && newCurrentDataParent != null)
            {
                for (int dp = 0; dp < theChild.CurrentDataParentList.Count; dp++)
                {
                    if (theChild.CurrentDataParentList[dp] == oldReferenceParent)
                    {
                        theChild.CurrentDataParentList.RemoveAt(dp);
                        // Replacing keeps the position: the list [A, B, C] with B replaced by D
                        // becomes [A, D, C].
                        theChild.CurrentDataParentList.Insert(dp, newCurrentDataParent.id, newCurrentDataParent);
                        break;
                    }
                }
            }
            else
            {
                // The position comes from this row's index i in classList. Row 0 inserts at the
                // front, and the last row appends. A middle row goes right after the nearest
                // earlier row whose parent resolves and is in the list. For example, with rows [A,
                // new X, C] and the list [A, C], i is 1, A is found at 0, and X is inserted at 1,
                // giving [A, X, C]. With no row collection, the parent is appended.
                int insertPosition = 0;
                if (classList != null && classList.Count > 0 && pmCurrentDataParent != null)
                {
                    int i = -1;
                    PropertyManagerCurrentDataParent classObj = null;
                    while (classObj != pmCurrentDataParent && i < classList.Count - 1)
                    {
                        i++;
                        classObj = classList[i] as PropertyManagerCurrentDataParent;
                    }
                    if (classObj != pmCurrentDataParent)
                    {
                        // If this row is not found among the rows, the method returns without
                        // inserting and without any refresh.
                        return;
                    }
                    if (i == 0)
                    {
                        insertPosition = 0;
                    }
                    else if (i == classList.Count - 1)
                    {
                        insertPosition = theChild.CurrentDataParentList.Count;
                    }
                    else
                    {
                        for (int j = i - 1; j >= 0; j--)
                        {
                            PropertyManagerCurrentDataParent objPrev = classList[j] as PropertyManagerCurrentDataParent;
                            PMVisibleElement theParentPrev = theChild.sheet.GetIdElement(objPrev.CurrentDataParent) as PMVisibleElement;
                            if (theParentPrev != null)
                            {
                                for (int k = 0; k < theChild.CurrentDataParentList.Count; k++)
                                {
                                    if (theParentPrev == theChild.CurrentDataParentList[k])
                                    {
                                        insertPosition = k + 1;
                                        break;
                                    }
                                }
                                // The search stops at the first earlier row whose parent resolves,
                                // even when that parent is not in the list. In that case the
                                // insert position stays 0.
                                break;
                            }
                        }
                    }
                }
                else { insertPosition = theChild.CurrentDataParentList.Count; }
                theChild.CurrentDataParentList.Insert(insertPosition, newCurrentDataParent.id, newCurrentDataParent);
            }
            // The refresh runs after every change. updateMyDataChildren is optional so that batch
            // callers can run it only once, but the temporary tables are removed in every case.
            theChild.updateDataChildren(oldReferenceParent, newCurrentDataParent);
            theChild.updateValuesLoop(oldReferenceParent, newCurrentDataParent);
            theChild.updateMyVisibilityChildren(PMVisibleElement.parentUpdateType.clearValue);
            if (callUpdateMyDataChildren)
            {
                theChild.updateMyDataChildren(PMVisibleElement.parentUpdateType.clearValue, true);
            }

            theChild.removeUpdateMyDataChildrenTempTables();
        }

        /// <summary>
        /// Collects the ids of the element's current parents other than this row's own. This stops
        /// a parent from being offered in two rows, while this row still sees its current choice.
        /// For example, with parents [A, B] and this row holding B, the result is [A].
        /// </summary>
        private List<string> getExceptionList()
        {
            List<string> exceptionList = new List<string>();
            for (int i = 0; i < this.m_visibleElement.CurrentDataParentList.Count; i++)
            {
                string id = (this.m_visibleElement.CurrentDataParentList[i] as PMVisibleElement).id;
                if (id != this.CurrentDataParent)
                {
                    exceptionList.Add(id);
                }
            }

            return exceptionList;
        }
        #endregion
    }
}
