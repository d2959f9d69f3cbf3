/*
 * Models a radio button in the properties layout. It mirrors its name, content and pressed state
 * into XML attributes and raises change notifications so the templated WPF controls stay bound.
 * Its rows are split between its own placement children, which hold the first control row, and the
 * PMControlRow siblings that follow it in the parent up to the next radio button. rowCount reads
 * and rewrites that layout and then has the window rebuild the parent's UI. The template parts
 * InnerCtrl and RadioButtonDockPanel are found through the ContentPresenter once the template has
 * produced visual children.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Represents a radio button element in the properties manager UI. A radio button
    /// is a visible element that can be part of a radio button group, where only one
    /// radio button in the group can be selected at a time. Radio buttons can be
    /// followed by control rows that belong to them.
    /// </summary>
    public class PMRadioButton : PMVisibleContainerElement
    {

        /// <summary>
        /// Outer width of the dock panel. Depends on the orientation.
        /// </summary>
        private double m_outerDockWidth;

        /// <summary>
        /// Inner width of the dock panel. Depends on the orientation.
        /// </summary>
        private double m_innerDockWidth;

        /// <summary>
        /// Indicates whether this radio button is the initially pressed/selected button
        /// in its radio button group.
        /// </summary>
        private bool m_firstPressed;

        /// <summary>
        /// DockPanel element from the control template that hosts the contained controls.
        /// </summary>
        private DockPanel m_dockPanel;

        /// <summary>
        /// Content text of the radio button.
        /// </summary>
        private string m_Content = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="PMRadioButton"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="inputSheet">The input sheet.</param>
        public PMRadioButton(XmlElement element, PMSheet inputSheet)
        {
            xmlElement = element;

            sheet = inputSheet;

            id = element.GetAttribute("id");

            // Content is set before name. The name setter derives xId from the name and the id
            // read just above, so the id has to be in place first.
            Content = element.GetAttribute("Content");

            name = element.GetAttribute("name");
            if ((xId == "") || (xId == null))
                xId = sheet.ConvertId(name, id, "RadioButton");

            // Goes through the firstPressed setter, so a missing or unrecognised attribute is
            // stored back as "false". Only when placementParent is a PMRadioButtons does "true"
            // also press this button in its group.
            firstPressed = element.GetAttribute("firstPressed");

            ControlTemplateName = "RadioButtonControlTemplate";
            ControlPreviewTemplateName = "RadioButtonControlPreviewTemplate";
            PropertiesTemplateName = "RadioButtonPropertiesTemplate";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PMRadioButton"/> class.
        /// </summary>
        /// <param name="inputSheet">The input sheet.</param>
        /// <param name="parentNode">The parent node.</param>
        protected PMRadioButton(PMSheet inputSheet, PMElementNode parentNode)
        {
            sheet = inputSheet;

            // The element is created in the sheet's document, which requires the sheet's
            // placementParent to be a PMDocument, and is appended last under the parent's XML
            // element.
            xmlElement = (sheet.placementParent as PMDocument).document.CreateElement("RadioButton");

            parentNode.xmlElement.AppendChild(xmlElement);

            // The id must be assigned before name, since the name setter builds xId from both.
            id = sheet.GetNextId();

            name = "RadioButtonName";
            Content = "";

            placementParent = parentNode;

            // Copies the group's orientation through the setter, which sets both dock widths (0
            // for horizontal, 185 otherwise). Under any other parent, both widths stay 0.
            if (placementParent is PMRadioButtons)
                orientation = (placementParent as PMRadioButtons).orientation;

            ControlTemplateName = "RadioButtonControlTemplate";
            ControlPreviewTemplateName = "RadioButtonControlPreviewTemplate";
            PropertiesTemplateName = "RadioButtonPropertiesTemplate";
        }

        /// <summary>
        /// Adds the new radio button.
        /// </summary>
        /// <param name="inputSheet">The input sheet.</param>
        /// <param name="parentNode">The parent node.</param>
        public static PMRadioButton AddNewRadioButton(
            PMSheet inputSheet,
            PMElementNode parentNode)
        {
            // Passes -1 as the placement index; the overload below hands it unchanged to
            // AddNewElementNode.
            return AddNewRadioButton(
                inputSheet,
                parentNode,
                -1);
        }

        /// <summary>
        /// Adds the new radio button.
        /// </summary>
        /// <param name="inputSheet">The input sheet.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="placementIndex">Index of the placement.</param>
        public static PMRadioButton AddNewRadioButton(
            PMSheet inputSheet,
            PMElementNode parentNode,
            int placementIndex)
        {
            // Construction already appends the XML element, sets the placement parent and takes
            // the group's orientation; AddNewElementNode then places the node at placementIndex.
            PMRadioButton newnode =
                new PMRadioButton(
                inputSheet,
                parentNode);

            AddNewElementNode(
                newnode,
                inputSheet,
                parentNode,
                placementIndex);
            return newnode;
        }



        /// <summary>
        /// Notifies the all.
        /// </summary>
        public override void NotifyAll()
        {
            // After the base notifications, raises a change for every property this class exposes
            // to bindings, including the derived rowCount and dock widths, so all of them are
            // re-read at once.
            base.NotifyAll();
            Notify("firstPresses");
            Notify("isChecked");
            Notify("name");
            Notify("Content");
            Notify("controlRequest");
            Notify("outerDockWidth");
            Notify("innerDockWidth");
            Notify("rowCount");
        }


        #region LocalGenerateUI
        /// <summary>
        /// Locals the generate UI.
        /// </summary>
        public override void LocalGenerateUI()
        {

        }
        #endregion

        #region setPreviewIsClicked
        /// <summary>
        /// Sets the preview state (wants to be clicked).
        /// </summary>
        /// <param name="amIClicked"></param>
        public void setPreviewIsClicked(bool amIClicked)
        {
            // Works on the preview element. Nothing changes until its template has produced a
            // visual child, and InnerCtrl is looked up in the ContentTemplate relative to that
            // ContentPresenter.
            ContentControl control = previewUIElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(control) > 0)
            {
                ContentPresenter presenter = VisualTreeHelper.GetChild(control, 0) as ContentPresenter;
                RadioButton innerCtrl = control.ContentTemplate.FindName("InnerCtrl", presenter) as RadioButton;
                if (innerCtrl != null)
                {
                    // Only the preview control's IsChecked changes; the firstPressed attribute and
                    // field are left as they are.
                    innerCtrl.IsChecked = amIClicked;
                }
            }
        }
        #endregion

        #region setBindings
        /// <summary>
        /// Sets the bindings for the radio button UI element. Sets the group name
        /// to the parent's X-ID so that radio buttons of the same parent are grouped,
        /// then calls the base implementation.
        /// </summary>
        /// <param name="anElement">UI element to configure with bindings.</param>
        public override void setBindings(UIElement anElement)
        {
            ContentControl control = anElement as ContentControl;

            if (VisualTreeHelper.GetChildrenCount(control) > 0)
            {
                ContentPresenter presenter = VisualTreeHelper.GetChild(control, 0) as ContentPresenter;
                RadioButton innerCtrl = control.ContentTemplate.FindName("InnerCtrl", presenter) as RadioButton;
                if (innerCtrl != null)
                {
                    // Using the parent's xId as GroupName makes WPF treat all radio buttons under
                    // the same parent as one exclusive group, while buttons under different
                    // parents stay independent. The group name is set only once the template has
                    // produced a visual child.
                    if (placementParent is PMVisibleElement)
                        innerCtrl.GroupName = (placementParent as PMVisibleElement).xId;
                }
            }
            
            // The base bindings are applied in every case, after the group name has been set.
            base.setBindings(anElement);
        }
        #endregion

        #region isChecked
        /// <summary>
        /// Gets or sets a value indicating whether this instance is checked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is checked; otherwise, <c>false</c>.
        /// </value>
        public bool isChecked
        {
            // isChecked is a boolean view over the same flag as firstPressed. Setting it goes
            // through the firstPressed setter, so the attribute, the group and the notifications
            // are updated as well.
            get
            { return m_firstPressed; }
            set
            {
                if (value)
                    firstPressed = "true";
                else
                    firstPressed = "false";
            }
        }
        #endregion


        #region Orientation
        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        /// <value>
        /// The orientation.
        /// </value>
        public string orientation
        {
            get
            {
                // Reads the orientation from the PMRadioButtons parent. The setter stores no value
                // and only adjusts the dock widths.
                return (placementParent as PMRadioButtons).orientation;
            }
            set
            {
                // Only the exact string "horizontal" sets both widths to 0; any other value,
                // including an empty string, gives 185.
                if (value == "horizontal")
                {
                    innerDockWidth = 0;
                    outerDockWidth = 0;
                }
                else
                {
                    innerDockWidth = 185;
                    outerDockWidth = 185;
                }
            }
        }
        #endregion

        #region outerDockWidth
        /// <summary>
        /// Outer DockWidth
        /// </summary>
        public double outerDockWidth
        {
            get
            { return m_outerDockWidth; }
            set
            {
                // Each width setter raises its own notification, so one orientation change raises
                // two.
                m_outerDockWidth = value;
                Notify("outerDockWidth");
            }
        }

        #endregion

        #region innerDockWidth
        ///<summary>
        /// Inner DockWidth
        /// </summary>
        public double innerDockWidth
        {
            get
            { return m_innerDockWidth; }
            set
            {
                m_innerDockWidth = value;
                Notify("innerDockWidth");
            }
        }

        #endregion

        #region rowCount
        /// <summary>
        /// Gets or sets the row count.
        /// </summary>
        /// <value>
        /// The row count.
        /// </value>
        public string rowCount
        {
            get
            {
                // Counting needs the parent's placement list; a parent that is not a visible
                // container gives "0".
                if (!(placementParent is PMVisibleContainerElement))
                    return "0";

                PMVisibleContainerElement containerParent = placementParent as PMVisibleContainerElement;

                int result = 0;

                bool inRange = false;

                if (containerParent != null)
                {
                    // Walks the parent's children once. Reaching this button opens the range and
                    // counts 1 if the button holds any child of its own, which is its first row.
                    // Each control row met while the range is open counts 1, and any other radio
                    // button closes the range. For [this (with a child), ControlRow, ControlRow,
                    // OtherButton, ControlRow] the result is 3; the last row belongs to
                    // OtherButton.
                    for (int loop = 0; loop < containerParent.placementChildList.Count; loop++)
                    {

                        PMRadioButton temporaryRadioButton = containerParent.placementChildList[loop] as PMRadioButton;

                        PMControlRow temporaryControlRow = containerParent.placementChildList[loop] as PMControlRow;

                        if (temporaryRadioButton == this)
                        {
                            inRange = true;

                            if (temporaryRadioButton.placementChildList.Count > 0)
                            {
                                result++;
                            }
                        }

                        if (temporaryControlRow != null)
                        {
                            if (inRange)
                                result++;
                        }

                        if (temporaryRadioButton != null)
                        {
                            if (temporaryRadioButton != this)
                            {
                                inRange = false;
                            }
                        }
                    }
                }

                // The count is returned as a string, and the setter parses it back with
                // Convert.ToInt32.
                return Convert.ToString(result);
            }
            set
            {
                // calculate how many rows the radio button currently has.
                int origsize = Convert.ToInt32(rowCount);

                // Number of control rows after entered value.
                int newsize;

                PMVisibleContainerElement parent = placementParent as PMVisibleContainerElement;

                // Nothing happens for text that does not parse as an integer, for a negative
                // number, or for a value equal to the current count.
                if (int.TryParse(value, out newsize) && (newsize != origsize) && (newsize >= 0))
                {
                    if (newsize > origsize)
                    {
                        int indexOfRadioButton = getIndex(this, parent);

                        if (indexOfRadioButton == -1)
                            return;

                        // Row 0 always goes inside this button. Row n (n ≥ 1) goes into the parent
                        // at the button's index plus n, directly after the rows before it. For a
                        // button at index 2 growing from 0 to 3, one row is added inside the
                        // button and two into the parent at indexes 3 and 4.
                        for (int loop2 = origsize; loop2 < newsize; loop2++)
                        {
                            if (loop2 == 0)
                            {
                                PMControlRow.AddNewControlRow(sheet, this);
                            }
                            else
                            {
                                PMControlRow.AddNewControlRow(sheet, parent, indexOfRadioButton + loop2);
                            }
                        }
                    }
                    else
                    {
                        // The rows to remove are the last loopCount entries before the next radio
                        // button. getNextIndex returns the list length when no radio button
                        // follows, so rows at the end of the list are covered too.
                        int indexOfNextRadioButton = getNextIndex(this, parent);

                        int indexOfRadioButton = getIndex(this, parent);

                        int loopCount = origsize - newsize;

                        if (indexOfNextRadioButton == -1 || indexOfRadioButton == -1)
                            return;

                        // Walks downward from the slot just before the next radio button, so the
                        // highest rows go first and the entries still to visit lie at lower
                        // indexes. Reaching the button's own index means the inner row is next, so
                        // the button's first placement child is deleted instead. For [this (with a
                        // child), ControlRow, ControlRow, OtherButton], shrinking from 3 to 1
                        // deletes indexes 2 and 1; shrinking to 0 also deletes the inner row.
                        for (int loop2 = indexOfNextRadioButton - 1; loop2 > indexOfNextRadioButton - 1 - loopCount; loop2--)
                        {
                            if (loop2 == indexOfRadioButton)
                            {
                                sheet.m_pmWindow.deletePMC(placementChildList[0] as PMElementNode);
                            }
                            else
                            {
                                sheet.m_pmWindow.deletePMC(parent.placementChildList[loop2] as PMElementNode);
                            }
                        }

                    }

                    // After any change the parent's UI is rebuilt so the added or removed rows
                    // show, and then rowCount is announced.
                    sheet.m_pmWindow.clearGenerateUIAndLoad(parent);
                    Notify("rowCount");
                }
            }
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <param name="vElement">The v element.</param>
        /// <param name="vcElement">The vc element.</param>
        /// <returns></returns>
        private int getIndex(PMVisibleElement vElement, PMVisibleContainerElement vcElement)
        {
            // Compares by reference and returns the first match, or -1 if vElement is not in the
            // list.
            int returnIndex = -1;

            for (int loop = 0; loop < vcElement.placementChildList.Count; loop++)
            {
                if (vcElement.placementChildList[loop] == vElement)
                {
                    returnIndex = loop;
                    break;
                }
            }
            return returnIndex;
        }
        /// <summary>
        /// Gets the next index.
        /// </summary>
        /// <param name="vElement">The v element.</param>
        /// <param name="vcElement">The vc element.</param>
        /// <returns></returns>
        private int getNextIndex(PMVisibleElement vElement, PMVisibleContainerElement vcElement)
        {
            int returnIndex = -1;

            bool found = false;

            for (int loop = 0; loop < vcElement.placementChildList.Count; loop++)
            {
                // The radio button test runs before the match test, so vElement itself is never
                // returned, only a radio button found after it.
                if (found == true && vcElement.placementChildList[loop] is PMRadioButton)
                {
                    returnIndex = loop;
                    break;
                }

                if (vcElement.placementChildList[loop] == vElement)
                {
                    found = true;
                }

            }

            // With no later radio button, or with vElement absent, the list length is returned,
            // marking the end of the list.
            if (returnIndex == -1)
            {
                returnIndex = vcElement.placementChildList.Count;
            }


            return returnIndex;
        }
        #endregion


        #region setContainedControlPanel
        /// <summary>
        /// Sets the contained control's DockPanel reference from the control template,
        /// if it is not set yet.
        /// </summary>
        public void setContainedControlPanel()
        {
            // The dock panel is looked up only once and then cached. While the template has
            // produced no visual child the field stays null, and a later call tries again.
            if (radioButtonDockPanel == null)
            {
                ContentControl contentControl = uiElement as ContentControl;

                if (contentControl != null && VisualTreeHelper.GetChildrenCount(contentControl) > 0)
                {
                    ContentPresenter presenter = VisualTreeHelper.GetChild(contentControl, 0) as ContentPresenter;
                    radioButtonDockPanel = contentControl.ContentTemplate.FindName("RadioButtonDockPanel", presenter) as DockPanel;
                }
            }
        }
        #endregion

        #region getContainedPanel

        public override Panel getContainedPanel(UIElement inputUiElement)
        {
            Panel returnPanel = null;

            ContentControl contentControl = inputUiElement as ContentControl;

            // Unlike setContainedControlPanel, this looks the panel up on the given element each
            // time and caches nothing. It returns null until the template has a visual child.
            if (VisualTreeHelper.GetChildrenCount(contentControl) > 0)
            {
                ContentPresenter presenter = VisualTreeHelper.GetChild(contentControl, 0) as ContentPresenter;
                returnPanel = contentControl.ContentTemplate.FindName("RadioButtonDockPanel", presenter) as Panel;
            }

            return returnPanel;
        }



        #endregion

        #region RadioButtonDockPanel
        /// <summary>
        /// Gets or sets the radio button dock panel.
        /// </summary>
        /// <value>
        /// The radio button dock panel.
        /// </value>
        public DockPanel radioButtonDockPanel
        {
            get
            { return m_dockPanel; }
            set
            { m_dockPanel = value; }
        }
        #endregion


        #region deleteChildControl
        /// <summary>
        /// Deletes all child controls from the radio button's dock panel and
        /// removes their element nodes.
        /// </summary>
        private void deleteChildControl()
        {
            if (radioButtonDockPanel != null && placementChildList.Count > 0)
            {
                // The dock panel's WPF children are cleared first, and then the element nodes are
                // removed starting from the last child.
                radioButtonDockPanel.Children.Clear();

                for (int loop = placementChildList.Count - 1; loop >= 0; loop--)
                {
                    PMVisibleElement tempVisibleElement = placementChildList[loop] as PMVisibleElement;
                    if (tempVisibleElement != null)
                    {
                        OrderedDictionary tempOrderedDictionary = tempVisibleElement.RemoveElementNode();
                        if (tempOrderedDictionary.Count > 0)
                        {
                            foreach (PMElementNode tempElement in tempOrderedDictionary.Values)
                            {
                                // Nodes removed together with the child drop their reference to
                                // it. A visibility parent pointing at it is cleared; otherwise the
                                // child is taken off their current data parent list.
                                if (tempElement.visibilityParent == tempVisibleElement)
                                {
                                    (tempElement as PMVisibleElement).CurrentVisibilityParent = null;
                                }
                                else if ((tempElement as PMVisibleElement).CurrentDataParentList.Contains(tempVisibleElement.id))
                                {
                                    PropertyManagerCurrentDataParent.RemoveParent(
                                        tempElement as PMVisibleElement,
                                        tempVisibleElement);
                                }
                            }
                            tempVisibleElement.RemoveElementNode();
                        }
                    }
                }
            }
        }
        #endregion

        #region getChildControlString
        /// <summary>
        /// Gets the radio button type of the first visible child element, or "None"
        /// if no child element exists.
        /// </summary>
        private string GetChildControlString()
        {
            // An empty child list gives "None". Otherwise the result is the radio button type of
            // the visible child that getChild returns, or "None" if that is null.
            string returnValue = "None";
            if (placementChildList.Count > 0)
            {
                PMVisibleElement tempVisibleElement = null;
                tempVisibleElement = getChild<PMVisibleElement>(tempVisibleElement);
                if (tempVisibleElement != null)
                {
                    returnValue = tempVisibleElement.radioButtonType;
                }
            }

            return returnValue;
        }
        #endregion
        #region firstPressed
        /// <summary>
        /// Gets or sets a value indicating whether [first pressed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [first pressed]; otherwise, <c>false</c>.
        /// </value>
        public string firstPressed
        {
            get
            {
                if (m_firstPressed)
                    return "true";
                else
                    return "false";
            }
            set
            {
                switch (value)
                {
                    case "true":
                        xmlElement.SetAttribute("firstPressed", value);

                        // A PMRadioButtons parent is told to make this button the pressed one
                        // before this button's own flag is set to true.
                        if (placementParent is PMRadioButtons)
                        {
                            (placementParent as PMRadioButtons).MakeThisButtonPressed(this);
                        }

                        m_firstPressed = true;
                        break;
                    case "false":
                        m_firstPressed = false;
                        xmlElement.SetAttribute("firstPressed", "false");
                        break;
                    default:
                        // Any other value, including the empty string from a missing attribute, is
                        // stored as "false" in both the field and the attribute.
                        m_firstPressed = false;
                        xmlElement.SetAttribute("firstPressed", "false");
                        break;
                }
                Notify("firstPresses");
                // isChecked reads the same flag, so it is announced together with the pressed
                // state.
                Notify("isChecked");
            }
        }
        #endregion

        /// <summary>
        /// Gets the visible element.
        /// </summary>
        /// <value>
        /// The visible element.
        /// </value>
        public PMVisibleElement visibleElement
        {
            get
            {
                // getChild receives only a null PMVisibleElement; the type argument decides which
                // child is returned.
                PMVisibleElement dummy = null;
                return getChild<PMVisibleElement>(dummy);
            }
        }


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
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
                // Every name change also regenerates xId from the new name and the current id,
                // with "RadioButtonName" as the extra argument.
                xId = sheet.ConvertId(m_name, id, "RadioButtonName");

                Notify("name");
            }
        }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>
        /// The content text.
        /// </value>
        public string Content
        {
            get { return m_Content; }
            set
            {
                xmlElement.SetAttribute("Content", value);
                m_Content = value;
                Notify("Content");
                // labelVisibility is derived from the content, so it is announced whenever the
                // content changes.
                Notify("labelVisibility");
            }
        }

        /// <summary>
        /// The label is collapsed when the content is empty.
        /// </summary>
        /// <returns></returns>
        public Visibility labelVisibility
        {
            get
            {
                // Empty content collapses the label; any non-empty text, even a single space,
                // makes it visible.
                if (m_Content.Length == 0)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
    }
}
