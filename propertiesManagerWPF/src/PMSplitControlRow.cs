using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// A row in the sheet whose left and right columns are PMControlRowLeft and PMControlRowRight
    /// children, which get their UI built here rather than through the sheet's hierarchy.
    /// </summary>
    public class PMSplitControlRow : PMVisibleContainerElement
    {
        public PMSplitControlRow(XmlElement element, PMSheet inputSheet)
        {
            this.xmlElement = element;
            this.sheet = inputSheet;
            this.id = element.GetAttribute("id");
            this.xId = element.GetAttribute("xId");
            // xId is never set before this point, so this test always passes and xId is always
            // derived from id when loading from XML.
            if (this.xId == "" || this.xId == null)
            {
                this.xId = this.sheet.ConvertId("SplitControlRow", this.id, "SplitControlRow");
            }
            this.indentLevel = element.GetAttribute("indentLevel");

            this.ControlTemplateName = "SplitControlRowControlTemplate";
            this.ControlPreviewTemplateName = "SplitControlRowControlPreviewTemplate";
            this.PropertiesTemplateName = "SplitControlRowPropertiesTemplate";
        }
        protected PMSplitControlRow(PMSheet inputSheet,
                       PMElementNode parentNode)
        {
            this.sheet = inputSheet;
            // The new XML node comes from the sheet's owning PMDocument, so placementParent must
            // already be a PMDocument or this cast yields null and throws.
            this.xmlElement = ((this.sheet.placementParent as PMDocument).document.CreateElement("SplitControlRow"));
            // The XML node is appended to the parent's element here, while the placement-list
            // position is decided later by AddNewElementNode.
            parentNode.xmlElement.AppendChild(this.xmlElement);
            this.id = this.sheet.GetNextId();
            this.xId = this.sheet.ConvertId("SplitControlRow", this.id, "SplitControlRow");
            this.indentLevel = "0";
            this.placementParent = parentNode;

            this.ControlTemplateName = "SplitControlRowControlTemplate";
            this.ControlPreviewTemplateName = "SplitControlRowControlPreviewTemplate";
            this.PropertiesTemplateName = "SplitControlRowPropertiesTemplate";
        }
        public static PMSplitControlRow AddNewSplitControlRow(PMSheet inputSheet, PMElementNode parentNode)
        {
            // defaults to -1 so it is set to the last item
            return AddNewSplitControlRow(inputSheet, parentNode, -1);
        }
        /// <summary>
        /// A placementIndex of -1 places the new row after the existing children.
        /// </summary>
        public static PMSplitControlRow AddNewSplitControlRow(PMSheet inputSheet, PMElementNode parentNode, int placementIndex)
        {
            PMSplitControlRow newSplitControlRow = new PMSplitControlRow(inputSheet, parentNode);
            AddNewElementNode(newSplitControlRow, inputSheet, parentNode, placementIndex);
            return newSplitControlRow;
        }
        public override void LocalGenerateUI()
        {
            // Call base local method to setup visual templates
            base.LocalGenerateUI();

            // Generating the UI for the ControlRowLeft and ControlRowRight 
            // because they do not exist in the sheet's hierarchy
            for (int i = 0; i < placementChildList.Count; i++)
            {
                // Only the two column children get their UI built here; other children are left to
                // the normal generation path.
                if(placementChildList[i] is PMControlRowLeft || placementChildList[i] is PMControlRowRight)
                {
                    sheet.m_pmWindow.generateUI(placementChildList[i] as PMVisibleElement);
                }
            }

            // Second steps involve adding callbacks that will connect
            // this element's column parent panels to the placement children elements
            //
            // This seems really weird but to do that correctly and future proof
            // against possible time-slices on the main thread, we have to connect 
            // the Loaded events and hope the edit tab has set up when those fire.
            SetUpEditPanelLoadedCallbacks();
        }

        public void SetUpEditPanelLoadedCallbacks()
        {
            ContentControl editPanelContent = (this.uiElement as ContentControl);

            // This fires when the control that has content for SplitControlRow (edit tab or property editor) loads up
            // This is where we want to connect the ControlRowLeft and ControlRowRight pane controls to
            // the left and right columns that we created
            RoutedEventHandler editColsLoadHandler = new RoutedEventHandler(EditLoadControlRightLeft);
            // The handler is attached to the content control, not to a ContentPresenter, so it can
            // fire in the edit tab and property editor.
            editPanelContent.Loaded += editColsLoadHandler;
        }

        public void EditLoadControlRightLeft(object sender, RoutedEventArgs re)
        {
            // first let's see if we just need to generate the generic controls
            // on first create of the control (they are otherwise created at document load)
            if (this.placementChildList.Count == 0)
            {
                PMControlRowLeft newLeftCtrl = PMControlRowLeft.AddNewControlRowLeft(this.sheet, this);
                sheet.m_pmWindow.generateUI(newLeftCtrl);
                PMControlRowRight newRightCtrl = PMControlRowRight.AddNewControlRowRight(this.sheet, this);
                sheet.m_pmWindow.generateUI(newRightCtrl);

                // Connect its children
                Panel containedPanel = getContainedPanel(uiElement);
                // The panel is null when the control has no visual children yet, and then the
                // children are created but not placed.
                if (containedPanel != null)
                {
                    // clear the panel
                    containedPanel.Children.Clear();
                    foreach (PMElementNode child in placementChildList.Values)
                    {
                        if (child is PMVisibleElement pmVisChild)
                        {
                            // New panel is empty, just add the element
                            containedPanel.Children.Add(pmVisChild.uiElement);

                            // Store the ref to the parent
                            (child as PMVisibleElement).currentPanel = containedPanel;
                        }
                    }
                }

                // We have to remove this fire-once callback ourselves. We cannot use
                // the GCPM override system because of the structure of the Control Template
                // and the way that a DataTemplate + ContentPresenter has to be used
                // to load this visible element to the stack.
                //
                // This never happens in the stack because the callback is set to
                // the ContentPresenter, but in edit tab and property editor, we
                // have to set the callback to the content from the DataTemplate.
                if (this.setUpEditPanelLoadedHandler != null)
                {
                    (this.uiElement as ContentControl).Loaded -= this.setUpEditPanelLoadedHandler;
                    this.setUpEditPanelLoadedHandler = null;
                }
            }
        }

        public override Panel getContainedPanel(UIElement inputUiElement)
        {
            Panel containedPanel = null;
            ContentControl containerCtrl = inputUiElement as ContentControl;

            // The template's named parts can only be found once the control has a visual child.
            // Before that, the method returns null.
            if (VisualTreeHelper.GetChildrenCount(containerCtrl) > 0)
            {
                // Every panel has a ContentPresenter with its content
                ContentPresenter containerPresenter = VisualTreeHelper.GetChild(containerCtrl, 0) as ContentPresenter;
                // "InnerCtrl" must be a Panel named in the control's ContentTemplate, otherwise
                // the result is null.
                containedPanel = containerCtrl.ContentTemplate.FindName("InnerCtrl", containerPresenter) as Panel;
            }

            return containedPanel;
        }

        private RoutedEventHandler setUpEditPanelLoadedHandler;
    }
}
