/*
 * Holds the editor's shared state in one process-wide instance that WPF bindings observe through
 * PropertyChanged. This covers the current sheet and selection, design-table progress flags,
 * save-state tracking, per-node caches of evaluated value lists, and layout visibilities and row
 * heights derived from the selection and the design table. Setting CurrentSelection deselects the
 * previous element and raises the notifications that make bindings re-read the derived Show and
 * height properties. Dirty tracking combines a value flag with a name-change flag, and both change
 * only while allowMarkDirty is set. initializeData replaces the instance outright, so callers must
 * fetch it again through Instance afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.Specialized;
using UiBase;
using CmdInterface;

namespace propertiesManagerWPF
{
    public class propertyManagerWPFAppData : INotifyPropertyChanged
    {
        /// <summary>
        /// Raises PropertyChanged for the given name, or does nothing when no handler is attached.
        /// </summary>
        public void Notify(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// Created when the class is first used, and swapped for a fresh object by initializeData.
        /// </summary>
        private static propertyManagerWPFAppData instance = new propertyManagerWPFAppData();

        // needed by CommandLineUtilities
        public OrderedDictionary CurrentParentSet = new OrderedDictionary(5);

        // needed by PMSheet 
        public Dictionary<UIElement,string> paletteLabels = new Dictionary<UIElement, string>();

        // needed by VisibilityTable etc
        public OrderedDictionary uiElements = new OrderedDictionary();

        // used in PMSheet.cs 
        private bool m_readFromDesignTable = true;

        private bool m_is3DCC = true;
        private bool m_SaveUpToDate = true;
        private bool _doNotActOnDeselection = false;

        private IContentDT m_contentDT = null;

        /// <summary>
        /// Evaluated value lists keyed by node id, with one map for combo boxes and one for
        /// checkboxes so the same id in both kinds does not collide. resetCache empties both.
        /// </summary>
        private Dictionary<string, List<string>> m_ComboboxCachedValueListMap = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> m_CheckboxCachedValueListMap = new Dictionary<string, List<string>>();

        private StackPanel m_currentDataStackPanel = null;

        //needed by saveDialog
        private UserInterface_c m_appUI = null;

        private PMElementNode m_currentSelection;

        private fileType m_fileType = fileType.notSupported;

        //needed by PMSheet.cs, BuildPropsTemplate.cs, saveDialog.cs filenames or nodes
        private PMSheet m_currentSheet = null;

        // needed by PMSheet, VisibilityTable.cs
        private bool m_DTFinished = false;

        // For start up performance issues, also uses in PMSheet.cs
        private bool m_isAssembly = true;

        /// <summary>
        /// Gates every dirty-flag change below; while it is false the save state stays frozen.
        /// </summary>
        private bool m_allowMarkDirty = false;
        private bool m_bControlNameChanged = false;
        /// <summary>
        /// Private so that instances come only from the static field and initializeData.
        /// </summary>
        private propertyManagerWPFAppData()
        {
        }

        public static propertyManagerWPFAppData Instance //public so subclasses and other classes can "see" it.
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Replaces the shared instance with a new one, dropping every cache, selection and flag.
        /// Anything that kept a reference to the previous instance still sees the old object.
        /// </summary>
        public static void initializeData()
        {
            instance = new propertyManagerWPFAppData();
            instance.uiElements.Clear();
            instance.m_readFromDesignTable = true;
            instance.m_DTFinished = false;
        }

        public bool is3DCC
        {
            get
            {
                return m_is3DCC;
            }
            set
            {
                m_is3DCC = value;
            }
        }

        public bool isAssembly
        {
            get
            {
                return m_isAssembly;
            }
            set
            {
                m_isAssembly = value;
            }
        }

        public bool allowMarkDirty //save button monitoring
        {
            get
            {
                return m_allowMarkDirty;
            }
            set
            {
                m_allowMarkDirty = value;
            }
        }

        /// <summary>
        /// Write-only, and ignored unless allowMarkDirty is set; only a true value raises isDirty.
        /// The flag is cleared by setting isSaveUpToDate to true.
        /// </summary>
        public bool controlNameChanged //save button monitoring
        {
            set
            {
                if (m_allowMarkDirty)
                {
                    m_bControlNameChanged = value;
                    if (m_bControlNameChanged)
                    {
                        Notify("isDirty");
                    }
                }
            }
        }

        /// <summary>
        /// Unlike isDirty, this ignores control name changes and reflects only the value flag.
        /// </summary>
        public bool isValueDirty
        {
            get
            {
                return !m_SaveUpToDate;
            }
        }

        /// <summary>
        /// True when either values are unsaved or a control name changed since the last save.
        /// </summary>
        public bool isDirty
        {
            get
            {
                return !isSaveUpToDate;
            }
        }

        /// <summary>
        /// Example with allowMarkDirty set: controlNameChanged = true makes this false and isDirty
        /// true, and setting this to true then clears both flags. With allowMarkDirty unset, the
        /// setter changes nothing and raises no notification.
        /// </summary>
        public bool isSaveUpToDate //save button monitoring
        {
            get
            {
                return m_SaveUpToDate && (!m_bControlNameChanged);
            }
            set
            {
                if (m_allowMarkDirty)
                {
                    m_SaveUpToDate = value;
                    if (m_SaveUpToDate)
                    {
                        m_bControlNameChanged = false;
                    }
                    Notify("isDirty");
                }
            }
        }

        public UserInterface_c AppUI
        {
            get
            {
                return m_appUI;
            }
            set
            {
                m_appUI = value;
            }
        }

        public PMSheet CurrentSheet
        {
            get
            {
                return m_currentSheet;
            }
            // Raises CurrentSheet, which NotifyAll also raises for each non-null selection.
            set
            {
                m_currentSheet = value;
                Notify("CurrentSheet");
            }
        }

        /// <summary>
        /// Returns the same node as CurrentSelection and is notified alongside it.
        /// </summary>
        public PMElementNode CurrentDTVariableList
        {
            get
            {
                return m_currentSelection;
            }
        }

        public bool doNotActOnDeselection
        {
            get
            {
                return _doNotActOnDeselection;
            }
            set
            {
                _doNotActOnDeselection = value;
            }
        }

        public PMElementNode CurrentSelection
        {
            get
            {
                return m_currentSelection;
            }
            set
            {
                // The outgoing element is told it was deselected only when it is a
                // PMVisibleElement, differs from the new value, and doNotActOnDeselection is off.
                // Assigning the same element again skips onDeselected but still raises every
                // notification.
                if (m_currentSelection != null && !ReferenceEquals(m_currentSelection, value) && 
                    m_currentSelection as PMVisibleElement != null && !doNotActOnDeselection) // added 3-3-21
                {
                    (m_currentSelection as PMVisibleElement).onDeselected();
                }
                m_currentSelection = value;
                Notify("IsSynchronizedWithCurrentItem_DTVariable");
                Notify("CurrentSelection");
                Notify("CurrentDTVariableList");
                // Clearing the selection raises only the three notifications above, so the derived
                // Show and height properties are not refreshed.
                if (m_currentSelection != null)
                {
                    m_currentSelection.NotifyAll();
                    Notify("CurrentVisibilityParents");
                    NotifyAll();
                }
            }
        }
        /// <summary>
        /// Precondition: CurrentSelection must be non-null, because the Show getters dereference
        /// it. The data parent panel is filled only for a PMVisibleElement.
        /// </summary>
        public void NotifyAll()
        {
            Notify("CurrentSheet");
            Notify("NoMultiRowDT");
            Notify("ShowType");
            Notify("ShowParent");
            Notify("ShowDataGrid");
            Notify("ShowVisibilityParent");
            Notify("ShowDTVariable");
            // Only visible elements have a data parent panel to fill; other nodes are only
            // notified.
            PMVisibleElement visibleSelection = CurrentSelection as PMVisibleElement;
            if (visibleSelection != null)
            {
                visibleSelection.FillDataParentStackPanel();
            }
        }

        public StackPanel CurrentDataStackPanel
        {
            get
            {
                return m_currentDataStackPanel;
            }
            set
            {
                m_currentDataStackPanel = value;
            }
        }

        public bool ReadFromDesignTable
        {
            get
            {
                return m_readFromDesignTable;
            }
            set
            {
                m_readFromDesignTable = value;
            }
        }

        public bool DTFinished
        {
            get
            {
                return m_DTFinished;
            }
            set
            {
                m_DTFinished = value;
            }
        }

        // Properties required for PMSheet

        public bool NoMultiRowDT
        {
            get
            {
                return !propertiesManagerWPF.DesignTable.Instance.isMultipleCase;
            }
        }

        /// <summary>
        /// Row heights follow the Show properties: 35 for a visible or hidden row and 0 when
        /// collapsed. For example, an empty design table collapses ShowDTVariable, giving a height
        /// of 0.
        /// </summary>
        public double DTRowHeight
        {
            get
            {
                if (ShowDTVariable != Visibility.Collapsed)
                {
                    return 35;
                }
                else
                {
                    return 0;
                }
            }
        }

        public double ParentRowHeight
        {
            get
            {
                if (ShowParent != Visibility.Collapsed)
                {
                    return 35;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Grid rows use 135 instead of 35, with the same collapse rule as the single rows.
        /// </summary>
        public double ParentGridRowMaxHeight
        {
            get
            {
                if (ShowDataGrid != Visibility.Collapsed)
                {
                    return 135;
                }
                else
                {
                    return 0;
                }
            }
        }

        public double VisibilityParentRowHeight
        {
            get
            {
                if (ShowVisibilityParent != Visibility.Collapsed)
                {
                    return 35;
                }
                else
                {
                    return 0;
                }
            }
        }
        public double VisibilityParentGridRowHeight
        {
            get
            {
                if (ShowVisibilityParent != Visibility.Collapsed)
                {
                    return 135;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Collapsed only in 3DCC mode with a multiple-case design table; every other combination
        /// shows the type row.
        /// </summary>
        public Visibility ShowType
        {
            get
            {
                if (is3DCC && DesignTable.Instance.isMultipleCase)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public Visibility ShowParent
        {
            get
            {
                // Collapsed only in 3DCC mode, and then only when the selection is the first child
                // of an element-node placement parent or the design table is multiple-case.
                // Outside 3DCC mode the parent row stays visible.
                if (
                        (
                            CurrentSelection.placementParent is PMElementNode
                            &&
                            (CurrentSelection.placementParent as PMElementNode).placementChildList[0].Equals(CurrentSelection)
                        )
                        || propertiesManagerWPF.DesignTable.Instance.isMultipleCase 
                    )
                {
                    if (is3DCC)
                    {
                        return Visibility.Collapsed;
                    }
                }
                return Visibility.Visible;
            }
        }
        public Visibility ShowDataGrid
        {
            get
            {
                // A multiple-case design table hides the data grid for every selection; otherwise
                // only a checkbox with an empty data parent list hides it.
                if (DesignTable.Instance.isMultipleCase)
                {
                    return Visibility.Collapsed;
                }
                if (CurrentSelection != null && CurrentSelection as PMCheckBox3DCC != null)
                {
                    if ((CurrentSelection as PMCheckBox3DCC).CurrentDataParentList.Count == 0)
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        public Visibility ShowVisibilityParent
        {
            get
            {
                // Unlike ShowParent, multiple-case mode plays no part here: only a 3DCC first
                // child of an element-node parent hides the visibility parent rows.
                if (
                        (
                            CurrentSelection.placementParent is PMElementNode
                            &&
                            (CurrentSelection.placementParent as PMElementNode).placementChildList[0].Equals(CurrentSelection) &&
                            is3DCC
                        )
                    )
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        public Visibility ShowDTVariable
        {
            get
            {
                // Depends only on whether the design table has any entries, not on the selection.
                if (DesignTable.Instance.Table.Count == 0)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public fileType currentFileType
        {
            get
            {
                return m_fileType;
            }
            set
            {
                m_fileType = value;
            }
        }

        public bool IsSynchronizedWithCurrentItem_DTVariable
        {
            get
            {
                // True only for a visible-element selection whose destination text is empty.
                if (CurrentSelection != null &&
                    CurrentSelection as PMVisibleElement != null &&
                    (CurrentSelection as PMVisibleElement).destination.Length == 0)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Always returns the design table's shared instance rather than a stored value, so it
        /// follows the design table even across initializeData.
        /// </summary>
        public DesignTable CurrentDT
        {
            get
            {
                return DesignTable.Instance;
            }
        }

        public IContentDT ContentDT
        {
            get
            {
                return m_contentDT;
            }
            set
            {
                m_contentDT = value;
            }
        }

        // This function is called everytime the selection change, or the dependent parameter values change
        public void resetCache()
        {
            m_ComboboxCachedValueListMap.Clear();
            m_CheckboxCachedValueListMap.Clear();
        }

        public List<string> getValueList(PMComboBox node)
        {
            List<string> valueList = null;
            // A cached null is served from the map as well, so evaluateValueList runs at most once
            // per id until resetCache. The null is replaced by a new empty list on each call
            // instead of being stored.
            if (!m_ComboboxCachedValueListMap.TryGetValue(node.id, out valueList))
            {
                valueList = node.evaluateValueList();
                m_ComboboxCachedValueListMap[node.id] = valueList;
            }
            if (valueList == null)
            {
                valueList = new List<string>();
            }
            return valueList;
        }

        public List<string> getValueList(PMCheckBox3DCC node)
        {
            List<string> valueList = null;
            // Same caching as the combo box overload, using the separate checkbox map.
            if (!m_CheckboxCachedValueListMap.TryGetValue(node.id, out valueList))
            {
                valueList = node.evaluateValueList();
                m_CheckboxCachedValueListMap[node.id] = valueList;
            }
            if (valueList == null)
            {
                valueList = new List<string>();
            }
            return valueList;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
