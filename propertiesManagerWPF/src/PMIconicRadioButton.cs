/*
 * Models one icon-bearing radio button in a property-sheet layout. Every edited property is
 * mirrored into the button's XML element and raised as a change notification for WPF bindings. A
 * button is built either from existing XML or fresh under a parent node, and usually sits inside a
 * PMIconicRadioButtons group. That group supplies the orientation and the shared WPF GroupName,
 * and it enforces that only one button is first pressed. Each button has a PMIcon child and may
 * have PMControlRow rows; rowCount counts the rows nested in the button plus the PMControlRow
 * siblings up to the next button, and adds or deletes nodes to match a new count before
 * regenerating the parent's UI.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Specialized;
using System.Xml;

namespace propertiesManagerWPF
{
    public class PMIconicRadioButton : PMVisibleContainerElement
    {
        #region constructors

        /// <summary>
        /// Rebuilds a button from a saved XML element. Assigning name writes it back to the element
        /// and derives xId through ConvertId; the explicit ConvertId call below only runs if xId is
        /// still empty or null afterwards. firstPressed goes through its setter, so only the exact
        /// text "true" marks the button pressed, and a missing attribute (read as an empty string)
        /// is written back as "false".
        /// </summary>
        public PMIconicRadioButton(System.Xml.XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;
            sheet = inputSheet;
            id = element.GetAttribute("id");
            this.Content= element.GetAttribute("Content");
            name = element.GetAttribute("name");
            if(this.xId == "" || this.xId == null)
            {
                this.xId = sheet.ConvertId(name, this.id, "IconicRadioButton");
            }
            tooltip = element.GetAttribute("tooltip");
            firstPressed = element.GetAttribute("firstPressed");
            this.ControlTemplateName = "IconicRadioButtonControlTemplate";
            this.ControlPreviewTemplateName = "IconicRadioButtonControlPreviewTemplate";
            this.PropertiesTemplateName = "IconicRadioButtonPropertiesTemplate";
        }
        /// <summary>
        /// Creates a new button with a fresh XML element appended under the parent's element, an id
        /// from the sheet and default name and tooltip. When the parent is a PMIconicRadioButtons,
        /// its orientation is copied, which sets both dock widths: 0 for horizontal, 170 otherwise.
        /// </summary>
        protected PMIconicRadioButton(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;
            // The element is created by the document held by the sheet's placement parent, which
            // must be a PMDocument, so it belongs to the same XmlDocument as the parent element it
            // is appended to.
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("IconicRadioButton");
            parentNode.xmlElement.AppendChild(xmlElement);
            id = sheet.GetNextId();
            name = "IconicRadioName";
            Content = "";
            tooltip = "IconicRadioButton tooltip";
            placementParent = parentNode;
            if(placementParent is PMIconicRadioButtons)
            {
                orientation = (placementParent as PMIconicRadioButtons).orientation;
            }
            this.ControlTemplateName = "IconicRadioButtonControlTemplate";
            this.ControlPreviewTemplateName = "IconicRadioButtonControlPreviewTemplate";
            this.PropertiesTemplateName = "IconicRadioButtonPropertiesTemplate";
        }

        /// <summary>
        /// Builds the node and registers it with the sheet and parent through AddNewElementNode;
        /// this shorter overload passes -1 as the placement index.
        /// </summary>
        public static PMIconicRadioButton AddNewIconicRadioButton(PMSheet inputSheet, PMElementNode parentNode)
        {
            return AddNewIconicRadioButton(inputSheet, parentNode, -1);
        }

        public static PMIconicRadioButton AddNewIconicRadioButton(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMIconicRadioButton node = new PMIconicRadioButton(inputSheet, parentNode);
            PMElementNode.AddNewElementNode(node, inputSheet, parentNode, placementIndex);
            return node;
        }

        #endregion

        #region business logic

        /// <summary>
        /// Re-raises every bindable property after the base ones, so a full refresh also recomputes
        /// derived values such as rowCount and iconName.
        /// </summary>
        public override void NotifyAll()
        {
            base.NotifyAll();
            Notify("firstPresses");
            Notify("isChecked");
            Notify("name");
            Notify("Content");
            Notify("controlRequest");
            Notify("tooltip");
            Notify("outerDockWidth");
            Notify("innerDockWidth");
            Notify("rowCount");
            Notify("iconName");
        }

        /// <summary>
        /// Last uiElement that received the Loaded handler; null until the first LocalGenerateUI
        /// call.
        /// </summary>
        private UIElement m_editUIElement = null;

        /// <summary>
        /// Attaches LoadRadioButtonIcon to the edit element's Loaded event. m_editUIElement
        /// remembers which element is already hooked, so regenerating with the same element does
        /// not add a second handler, while a new element gets its own subscription.
        /// </summary>
        public override void LocalGenerateUI()
        {
            if (m_editUIElement != uiElement)
            {
                m_editUIElement = uiElement;
                (uiElement as FrameworkElement).Loaded += LoadRadioButtonIcon;
            }
        }

        /// <summary>
        /// Loaded handler that applies the icon image to the edit element once its template has
        /// been applied; without an icon child nothing is bound.
        /// </summary>
        public void LoadRadioButtonIcon(object sender, RoutedEventArgs re)
        {
            if (this.icon != null)
            {
                setIconBinding(this.uiElement, "InnerIconImage", this.icon.theDefault);
            }
        }
        /// <summary>
        /// Checks or unchecks the RadioButton named InnerCtrl inside the preview element's content
        /// template. The template is searched through the first visual child, so the call does
        /// nothing if the preview has no visual children yet, or if InnerCtrl is not a RadioButton.
        /// </summary>
        public void setPreviewIsClicked(bool amIClicked)
        {
            ContentControl ctrl = previewUIElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(ctrl) > 0)
            {
                ContentPresenter presenter = VisualTreeHelper.GetChild(ctrl, 0) as ContentPresenter;
                FrameworkElement frameworkElement = ctrl.ContentTemplate.FindName("InnerCtrl", presenter) as FrameworkElement;
                
                if (frameworkElement is RadioButton iconicButton)
                {
                    iconicButton.IsChecked = amIClicked;
                }
            }
        }

        /// <summary>
        /// The icon child of this button. The local is null; only its declared type, PMIcon, is
        /// carried into getChild.
        /// </summary>
        public PMIcon icon
        {
            get
            {
                PMIcon node = null;
                return getChild(node);
            }
        }

        /// <summary>
        /// Icon key shown in the edit pane combo box; reads as an empty string when the button has
        /// no icon.
        /// </summary>
        public string iconName
        {
            get
            {
                if(icon != null)
                {
                    return icon.theDefault;
                }
                return "";
            }

            // Setting updates the icon child and rebinds the image in both the edit and the
            // preview elements. Without an icon the value is dropped, but the notification is
            // still raised so bound controls reread the empty name.
            set
            {
                if(icon != null)
                {
                    icon.SetAll(value);
                    setIconBinding(this.uiElement, "InnerIconImage", icon.theDefault);
                    setIconBinding(this.previewUIElement, "InnerIconImage", icon.theDefault);
                }
                Notify("iconName");
            }
        }

        /// <summary>
        /// Binds the icon image, then gives the inner RadioButton the parent's xId as its
        /// GroupName, so WPF treats all buttons under one visible parent as a single exclusive
        /// group. The group is set only once the template has produced visual children and only
        /// when the parent is a PMVisibleElement; base.setBindings runs last.
        /// </summary>
        public override void setBindings(System.Windows.UIElement anElement)
        {
            if (this.icon != null)
            {
                setIconBinding(anElement, "InnerIconImage", this.icon.theDefault);
            }
            ContentControl ctrl = anElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(ctrl) > 0)
            {
                ContentPresenter presenter = VisualTreeHelper.GetChild(ctrl, 0) as ContentPresenter;

                FrameworkElement frameworkElement = ctrl.ContentTemplate.FindName("InnerCtrl", presenter) as FrameworkElement;

                if (frameworkElement is RadioButton iconicButton)
                {
                    if(this.placementParent is PMVisibleElement)
                    {
                        iconicButton.GroupName = (this.placementParent as PMVisibleElement).xId;
                    }
                }

            }
            base.setBindings(anElement);
        }

        #endregion

        #region properties

        /// <summary>
        /// Backing state for both firstPressed and isChecked; isChecked is a boolean view of the
        /// same flag.
        /// </summary>
        private bool m_firstPressed = false;

        public bool isChecked
        {
            get
            {
                return this.m_firstPressed;
            }
            // Routes through firstPressed, so the XML attribute and the group's one-pressed rule
            // are applied as well as the flag.
            set
            {
                if (value == true)
                {
                    this.firstPressed = "true";
                }
                else
                {
                    this.firstPressed = "false";
                }
            }
        }

        /// <summary>
        /// The getter reads the parent's orientation and so needs a PMIconicRadioButtons parent.
        /// The setter stores nothing: it only sizes the dock panels, 0 for "horizontal" and 170 for
        /// any other text, including "vertical" and empty.
        /// </summary>
        public string orientation
        {
            get
            {
                return (this.placementParent as PMIconicRadioButtons).orientation;
            }
            set
            {
                if(value == "horizontal")
                {
                    this.innerDockWidth = 0;
                    this.outerDockWidth = 0;
                }
                else
                {
                    this.innerDockWidth = 170;
                    this.outerDockWidth = 170;
                }
            }
        }

        /// <summary>
        /// Dock widths set by the orientation setter; each is either 0 or 170 and notifies on
        /// change.
        /// </summary>
        private double m_outerDockWidth = 0;

        public double outerDockWidth
        {
            get
            {
                return this.m_outerDockWidth;
            }
            set
            {
                this.m_outerDockWidth = value;
                Notify("outerDockWidth");
            }
        }

        private double m_innerDockWidth = 0;

        public double innerDockWidth
        {
            get
            {
                return this.m_innerDockWidth;
            }
            set
            {
                this.m_innerDockWidth = value;
                Notify("innerDockWidth");
            }
        }

        /// <summary>
        /// Number of control rows that belong to this button: the PMControlRow children nested in
        /// the button plus the PMControlRow siblings after it in the parent, up to the next button.
        /// Example: parent children [this, R, R, B2, R] with one row inside this gives 1 + 2 = 3;
        /// the row after B2 is not counted. A parent that is not a PMVisibleContainerElement yields
        /// "0".
        /// </summary>
        public string rowCount
        {
            get
            {
                if (this.placementParent is PMVisibleContainerElement)
                {
                    PMVisibleContainerElement parent = this.placementParent as PMVisibleContainerElement;
                    int count = 0;
                    bool beforeNextButton = false;
                    if (parent != null)
                    {
                        for (int placementChildIndex = 0; placementChildIndex < parent.placementChildList.Count; placementChildIndex++)
                        {
                            PMIconicRadioButton button = parent.placementChildList[placementChildIndex] as PMIconicRadioButton;
                            PMControlRow row = parent.placementChildList[placementChildIndex] as PMControlRow;
                            // Reaching this button opens the counting window and adds its nested
                            // rows.
                            if (button == this)
                            {
                                beforeNextButton = true;
                                if (button.placementChildList.Count > 0)
                                {
                                    for (int controlRowIndex = 0; controlRowIndex < button.placementChildList.Count; controlRowIndex++)
                                    {
                                        if (button.placementChildList[controlRowIndex] is PMControlRow)
                                            count++;
                                    }
                                }
                            }
                            if (row != null)
                            {
                                if (beforeNextButton)
                                {
                                    count++;
                                }
                            }
                            // Any other button closes the window, so the rows after it belong to
                            // that button.
                            if (button != null)
                            {
                                if (button != this)
                                {
                                    beforeNextButton = false;
                                }
                            }
                        }
                    }
                    return Convert.ToString(count);
                }
                else
                {
                    return "0";
                }

            }
            // Adds or removes rows to reach the requested count. Text that does not parse,
            // negative values and unchanged values are ignored, with no notification.
            set
            {
                int previousRowCountInt = Convert.ToInt32(this.rowCount);
                int rowCountInt;
                PMVisibleContainerElement parent = this.placementParent as PMVisibleContainerElement;
                if (Int32.TryParse(value, out rowCountInt))
                {
                    if (rowCountInt != previousRowCountInt)
                    {
                        if (rowCountInt >= 0)
                        {
                            // Growing: row index 0 goes inside the button, and later rows are
                            // inserted into the parent directly after it. Example: going from 0 to
                            // 3 with this button at parent index 2 adds one nested row, then
                            // siblings at indexes 3 and 4.
                            if (rowCountInt > previousRowCountInt)
                            {
                                int thisIndex = getIndex(this, parent);
                                if (thisIndex == -1)
                                {
                                    return;
                                }
                                for (int rowIndex = previousRowCountInt; rowIndex < rowCountInt; rowIndex++)
                                {
                                    
                                    if (rowIndex == 0)
                                    {
                                        PMControlRow.AddNewControlRow(this.sheet, this);
                                    }
                                    else
                                    {
                                        PMControlRow.AddNewControlRow(this.sheet, parent, thisIndex + rowIndex);
                                    }
                                }

                            }
                            else
                            {
                                // Shrinking: deletes rows from the end of this button's window
                                // backwards, so the indexes still to be visited stay valid.
                                // Example: [this (1 nested), R, R, B2] going from 3 to 1 gives
                                // nextIndex 3 and subtract 2, deleting indexes 2 and 1. Going to 0
                                // also reaches thisIndex, where the nested rows are deleted
                                // instead of the button.
                                int nextIndex = getNextIndex(this, parent);
                                int thisIndex = getIndex(this, parent);
                                int subtract = (previousRowCountInt - rowCountInt);
                                
                                if (nextIndex == -1 || thisIndex == -1)
                                {
                                    return;
                                }
                                for (int rowIndex = nextIndex - 1; rowIndex > (nextIndex - 1) - subtract; rowIndex--)
                                {
                                   
                                    if (rowIndex == thisIndex)
                                    {
                                        
                                        // Nested rows are removed back to front, so deleting one
                                        // does not shift the ones not yet visited.
                                        for (int placementChildIndex = this.placementChildList.Count - 1; placementChildIndex >= 0; placementChildIndex--)
                                        {
                                            if (this.placementChildList[placementChildIndex] is PMControlRow)
                                            {
                                                this.sheet.m_pmWindow.deletePMC(this.placementChildList[placementChildIndex] as PMElementNode);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        this.sheet.m_pmWindow.deletePMC(parent.placementChildList[rowIndex] as PMElementNode);
                                    }
                                }
                            }
                            // The parent's UI is regenerated because sibling rows may have been
                            // added or removed, not just this button's content.
                            sheet.m_pmWindow.clearGenerateUIAndLoad(parent);
                            Notify("rowCount");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Position of vElement in the parent's placement list, matched by reference, or -1 when it
        /// is not there.
        /// </summary>
        private int getIndex(PMVisibleElement vElement, PMVisibleContainerElement vcElement)
        {
            int index = -1;

            for (int placementChildIndex = 0; placementChildIndex < vcElement.placementChildList.Count; placementChildIndex++)
            {
                if (vcElement.placementChildList[placementChildIndex] == vElement)
                {
                    index = placementChildIndex;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Index of the first PMIconicRadioButton after vElement, which marks the end of its row
        /// window. When no later button exists, or vElement is absent, it returns the list count.
        /// The flag is set after the check, so vElement itself is never taken as the next button.
        /// </summary>
        private int getNextIndex(PMVisibleElement vElement, PMVisibleContainerElement vcElement)
        {
            int nextIndex = -1;
            bool beforeNextButton = false;
            for (int placementChildIndex = 0;  placementChildIndex < vcElement.placementChildList.Count;  placementChildIndex++)
            {
                if(beforeNextButton)
                {
                    if(vcElement.placementChildList[placementChildIndex] is PMIconicRadioButton)
                    {
                        nextIndex = placementChildIndex;
                        break;
                    }
                }
                if (vcElement.placementChildList[placementChildIndex] == vElement)
                {
                    beforeNextButton = true;
                }
            }
            if(nextIndex == -1)
            {
                nextIndex = vcElement.placementChildList.Count;
            }
            return nextIndex;
        }

        /// <summary>
        /// Caches the dock panel from the edit element's template only once. Nothing is cached
        /// while the element is not a ContentControl or its template has no visual children, so a
        /// later call can retry.
        /// </summary>
        public void setContainedControlPanel()
        {
            if(this.iconicRadioButtonDockPanel == null)
            {
                ContentControl ctrl = this.uiElement as ContentControl;
                if (ctrl != null && VisualTreeHelper.GetChildrenCount(ctrl) > 0)
                {
                    ContentPresenter presenter = VisualTreeHelper.GetChild(ctrl, 0) as ContentPresenter;
                    this.iconicRadioButtonDockPanel = ctrl.ContentTemplate.FindName("IconicRadioButtonDockPanel", presenter) as DockPanel;
                }
            }
        }

        /// <summary>
        /// Panel that child controls are placed into: the template part named
        /// IconicRadioButtonDockPanel, or null before the template has visual children.
        /// </summary>
        public override Panel getContainedPanel(System.Windows.UIElement inputUiElement)
        {
            Panel containedPanel = null;
            ContentControl ctrl = inputUiElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(ctrl) > 0)
            {
                ContentPresenter presenter = VisualTreeHelper.GetChild(ctrl, 0) as ContentPresenter;
                containedPanel = ctrl.ContentTemplate.FindName("IconicRadioButtonDockPanel", presenter) as Panel;
            }
            return containedPanel;
        }

        private DockPanel m_dockPanel = null;
        public DockPanel iconicRadioButtonDockPanel
        {
            get
            {
                return this.m_dockPanel;
            }
            set
            {
                this.m_dockPanel = value;
            }
        }

        /// <summary>
        /// Clears the cached dock panel and detaches every visible child, walking the child list
        /// back to front. For each node that RemoveElementNode reports, a node whose visibility
        /// parent is the child loses that parent; otherwise the child is removed from the node's
        /// data parents when listed there. Nothing happens unless the dock panel is cached and
        /// there are children.
        /// </summary>
        private void deleteChildControl()
        {
            if (this.iconicRadioButtonDockPanel != null)
            {
                if (this.placementChildList.Count > 0)
                {
                    this.iconicRadioButtonDockPanel.Children.Clear();
                    for (int placementChildIndex = this.placementChildList.Count - 1; placementChildIndex >= 0; placementChildIndex--)
                    {
                        PMVisibleElement ctl = this.placementChildList[placementChildIndex] as PMVisibleElement;
                        if (ctl != null)
                        {
                            OrderedDictionary nodeDictionary = ctl.RemoveElementNode();
                            if (nodeDictionary.Count > 0)
                            {
                                foreach (PMElementNode node in nodeDictionary.Values)
                                {
                                    if (node.visibilityParent == ctl)
                                    {
                                        (node as PMVisibleElement).CurrentVisibilityParent = null;
                                    }
                                    else
                                    {
                                        if ((node as PMVisibleElement).CurrentDataParentList.Contains(ctl.id))
                                        {
                                            PropertyManagerCurrentDataParent.RemoveParent(node as PMVisibleElement, ctl);
                                        }
                                    }
                                }
                                ctl.RemoveElementNode();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the radioButtonType of the PMVisibleElement child found by getChild, or "None"
        /// when there are no children or none is found.
        /// </summary>
        private string GetChildControlString()
        {
            string control = "None";

            if (this.placementChildList.Count > 0)
            {
                PMVisibleElement child = null;
                child = getChild(child);
                if (child != null)
                {
                    control = child.radioButtonType;
                }
            }
            return control;
        }


        #endregion

        #region overrides

        /// <summary>
        /// Text form of the pressed flag, persisted as the firstPressed attribute. Only the exact,
        /// case-sensitive "true" presses the button; anything else, including "True", empty or
        /// null, stores "false".
        /// </summary>
        public string firstPressed
        {
            get
            {
                if(m_firstPressed == true)
                {
                    return "true";
                }
                return "false"; 
            }
            set
            {
                switch (value)
                {
                    case "true":
                        {
                            xmlElement.SetAttribute("firstPressed", value);
                            // The sibling buttons are unchecked before this flag is set.
                            // MakeThisButtonPressed skips this button by id, and the siblings' own
                            // setters take the default branch, so the call does not recurse.
                            if (placementParent is PMIconicRadioButtons)
                            {
                                (placementParent as PMIconicRadioButtons).MakeThisButtonPressed(this);
                            }
                            m_firstPressed = true;
                        }
                        break;
                    default:
                        {
                            m_firstPressed = false;
                            xmlElement.SetAttribute("firstPressed", "false");
                        }
                        break;
                }
                // Both names are raised because isChecked reads the same flag.
                Notify("firstPresses");
                Notify("isChecked");
            }
        }


        /// <summary>
        /// First PMVisibleElement child; the null local only carries the type to getChild.
        /// </summary>
        public PMVisibleElement visibleElement
        {
            get
            {
                PMVisibleElement node = null;
                return getChild(node);
            }
        }

        /// <summary>
        /// Renaming writes the attribute and recomputes xId from the new name, the id and the
        /// IconicRadioButton kind.
        /// </summary>
        public override string name
        {
            get
            {
                return m_name;
            }
            set
            {
                xmlElement.SetAttribute("name", value);
                m_name = value;
                this.xId = sheet.ConvertId(m_name, this.id, "IconicRadioButton");
                Notify("name");
            }
        }

        /// <summary>
        /// Each setter below writes the XML attribute before updating the field, so the saved
        /// document matches what bindings show.
        /// </summary>
        private string m_tooltip;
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
                Notify("tooltip");
            }
        }
        private string m_Content = "";
        public string Content
        {
            get
            {
                return this.m_Content;
            }
            // labelVisibility is derived from Content, so it is notified here as well.
            set
            {
                this.xmlElement.SetAttribute("Content", value);
                this.m_Content = value;
                Notify("Content");
                Notify("labelVisibility");
            }
        }

        public Visibility labelVisibility
        {
            get
            {
                // if any text has been entered, user wants the label to show.
                if (this.m_Content.Length == 0)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }


        #endregion
    }
}
