using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Editor window of the property manager. It builds each element's edit, preview and 3DCC
    /// preview controls from the templates of DTFormsResources.xaml, shows the sheet's pages, the
    /// selected element's properties and the 3DCC preview, and deletes or rebuilds elements for the
    /// element tree. Containers that find their own panel (getContainedPanel) fill it themselves;
    /// the sheet and its pages do not, so the window fills their "InnerCtrl" panels.
    /// </summary>
    public partial class DTFormsComponentWin_c : UserControl
    {
        public eCommandType commandType { get; set; }
        public string currentTab { get; set; }

        public DTFormsComponentWin_c()
        {
            currentTab = "SW";
            InitializeComponent();
            DataContext = propertyManagerWPFAppData.Instance;
            propertyManagerWPFAppData.Instance.CurrentDataStackPanel = dataParentPanel;
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(splitClicked));
            AllowDrop = true;
            AddHandler(DragDrop.DropEvent, new DragEventHandler(dropObject));
        }

        public DTFormsComponentWin_c(eCommandType inputCommandType) : this()
        {
            commandType = inputCommandType;
        }

        /// <summary>
        /// Makes the element's three controls, puts them where the old ones were (or into the
        /// window's panes for the sheet, or into a page's panel), lets the element hook its
        /// handlers, bindings and child loaders, then does the same for its visible children.
        /// PMSplitControlRow builds its left and right columns itself.
        /// </summary>
        public void generateUI(PMVisibleElement element)
        {
            UIElement oldUI = element.uiElement;
            UIElement oldPreview = element.previewUIElement;
            UIElement old3DCC = element.preview3DCCUIElement;
            element.uiElement = createControl(element, element.ControlTemplateName);
            element.previewUIElement = createControl(element, element.ControlPreviewTemplateName);
            element.preview3DCCUIElement = createControl(element, element.ControlPreviewTemplateName);

            PMVisibleElement parent = element.placementParent as PMVisibleElement;
            if (parent == null)
            {
                sheetEditHost.Content = element.uiElement;
                sheetPreviewHost.Content = element.previewUIElement;
                preview3DCCPanel.Children.Clear();
                if (element is PMSheet)
                    propertyManagerWPFAppData.Instance.CurrentSheet = element as PMSheet;
            }
            else
            {
                swap(element, oldUI, element.uiElement);
                swap(null, oldPreview, element.previewUIElement);
                swap(null, old3DCC, element.preview3DCCUIElement);
                if (parent is PMPage3DCC && (element.preview3DCCUIElement as FrameworkElement).Parent == null)
                    preview3DCCPanel.Children.Add(element.preview3DCCUIElement);
                if (isWindowFilled(parent))
                    loadIntoPage(parent, element);
            }

            element.LocalGenerateUI();
            if (parent == null || isWindowFilled(parent))
                element.setUIBindingAndContraints();
            if (parent is PMPage3DCC)
                element.setUI3DCCBindingAndContraints();
            PMVisibleContainerElement container = element as PMVisibleContainerElement;
            if (container != null)
            {
                container.setEditPanelChildLoading();
                container.setPreviewPanelChildLoading();
            }
            if (isWindowFilled(element))
            {
                PMVisibleElement page = element;
                (element.uiElement as FrameworkElement).Loaded += (sender, e) => loadChildrenIntoPage(page);
                (element.previewUIElement as FrameworkElement).Loaded += (sender, e) => loadChildrenIntoPage(page);
            }

            foreach (PMElementNode child in element.placementChildList.Values)
            {
                if (child is PMVisibleElement && !(child is PMControlRowLeft) && !(child is PMControlRowRight))
                    generateUI(child as PMVisibleElement);
            }
        }

        /// <summary>
        /// Takes the element and its subtree out of the tree and then out of the window, and clears
        /// a selection inside it. Elements that depend on it lose it as their visibility or data
        /// parent first, as PMRadioButton does for its children.
        /// </summary>
        public void deletePMC(PMElementNode node)
        {
            OrderedDictionary dependants = node.RemoveElementNode();
            if (dependants.Count > 0)
            {
                foreach (PMVisibleElement dependant in dependants.Values)
                {
                    if (dependant.visibilityParent == node)
                        dependant.CurrentVisibilityParent = null;
                    else if (dependant.CurrentDataParentList.Contains(node.id))
                        PropertyManagerCurrentDataParent.RemoveParent(dependant, node as PMVisibleElement);
                }
                if (node.RemoveElementNode().Count > 0)
                    return;
            }
            PMVisibleElement element = node as PMVisibleElement;
            if (element != null)
            {
                removeFromPanel(element.uiElement);
                removeFromPanel(element.previewUIElement);
                removeFromPanel(element.preview3DCCUIElement);
            }
            for (PMNode selected = propertyManagerWPFAppData.Instance.CurrentSelection; selected != null; selected = selected.placementParent)
            {
                if (selected == node)
                {
                    propertyManagerWPFAppData.Instance.CurrentSelection = null;
                    break;
                }
            }
        }

        /// <summary>
        /// Empties the container's panels, builds its children's controls anew and loads them into
        /// the panels. The container keeps its own controls, since the radio-button groups call
        /// this from their own Loaded handler.
        /// </summary>
        public void clearGenerateUIAndLoad(PMElementNode node)
        {
            PMVisibleContainerElement container = node as PMVisibleContainerElement;
            if (container == null)
                return;
            Panel editPanel = container.getContainedPanel(container.uiElement);
            Panel previewPanel = container.getContainedPanel(container.previewUIElement);
            if (editPanel != null)
                editPanel.Children.Clear();
            if (previewPanel != null)
                previewPanel.Children.Clear();
            foreach (PMElementNode child in container.placementChildList.Values)
            {
                PMVisibleElement visChild = child as PMVisibleElement;
                if (visChild == null)
                    continue;
                generateUI(visChild);
                if (editPanel != null)
                {
                    editPanel.Children.Add(visChild.uiElement);
                    visChild.currentPanel = editPanel;
                }
                if (previewPanel != null)
                    previewPanel.Children.Add(visChild.previewUIElement);
                visChild.setUIBindingAndContraints();
            }
        }

        /// <summary>
        /// The press tunnels through the controls of every element around the mouse; only the
        /// innermost element's control, the first one up from the pressed part, selects.
        /// </summary>
        public void selectObject(object sender, MouseButtonEventArgs e)
        {
            DependencyObject hit = e.OriginalSource as DependencyObject;
            while (hit != null && !isElementControl(hit))
                hit = parentOf(hit);
            PMElementNode element = (sender as ContentControl).Content as PMElementNode;
            if (hit == sender && propertyManagerWPFAppData.Instance.CurrentSelection != element)
            {
                propertyManagerWPFAppData.Instance.CurrentSelection = element;
                // with the focus, Delete reaches keyboardCommands
                (sender as UIElement).Focus();
            }
        }

        private static bool isElementControl(DependencyObject anObject)
        {
            ContentControl control = anObject as ContentControl;
            PMVisibleElement element = control == null ? null : control.Content as PMVisibleElement;
            return element != null && element.uiElement == control;
        }

        private static DependencyObject parentOf(DependencyObject part)
        {
            return part is Visual ? VisualTreeHelper.GetParent(part) : LogicalTreeHelper.GetParent(part);
        }

        /// <summary>
        /// Moving the mouse with the left button held on the selected element (not the sheet)
        /// drags that element; dropObject places it. A drag in a text box is the text box's.
        /// </summary>
        public void moveObject(object sender, MouseEventArgs e)
        {
            PMVisibleElement element = (sender as ContentControl).Content as PMVisibleElement;
            if (e.LeftButton != MouseButtonState.Pressed || element is PMSheet || element != propertyManagerWPFAppData.Instance.CurrentSelection)
                return;
            for (DependencyObject part = e.OriginalSource as DependencyObject; part != null && part != sender; part = parentOf(part))
            {
                if (part is TextBoxBase)
                    return;
            }
            DragDrop.DoDragDrop(sender as DependencyObject, new DataObject(typeof(PMVisibleElement), element), DragDropEffects.Move);
            e.Handled = true;
        }

        /// <summary>
        /// A dragged element dropped on another element with the same placement parent takes that
        /// element's place in the tree, the XML and the parent's panels; other drops change nothing.
        /// </summary>
        private void dropObject(object sender, DragEventArgs e)
        {
            PMVisibleElement dragged = e.Data.GetData(typeof(PMVisibleElement)) as PMVisibleElement;
            PMElementNode parent = dragged == null ? null : dragged.placementParent as PMElementNode;
            DependencyObject hit = e.OriginalSource as DependencyObject;
            while (hit != null && !(isElementControl(hit) && ((hit as ContentControl).Content as PMElementNode).placementParent == parent))
                hit = parentOf(hit);
            PMElementNode target = hit == null ? null : (hit as ContentControl).Content as PMElementNode;
            if (parent == null || target == null || target == dragged)
                return;
            int index = parent.GetPlacementChildIndex(target.id);
            parent.placementChildList.Remove(dragged.id);
            parent.placementChildList.Insert(index, dragged.id, dragged);
            PMElementNode.ReorderXml(parent);
            PMVisibleElement page = parent as PMVisibleElement;
            if (page != null && isWindowFilled(page))
            {
                foreach (PMElementNode child in page.placementChildList.Values)
                {
                    PMVisibleElement visChild = child as PMVisibleElement;
                    if (visChild == null)
                        continue;
                    removeFromPanel(visChild.uiElement);
                    removeFromPanel(visChild.previewUIElement);
                    if (page is PMPage3DCC)
                    {
                        removeFromPanel(visChild.preview3DCCUIElement);
                        preview3DCCPanel.Children.Add(visChild.preview3DCCUIElement);
                    }
                }
                loadChildrenIntoPage(page);
            }
            else
                clearGenerateUIAndLoad(parent);
            e.Handled = true;
        }

        /// <summary>
        /// Delete removes the selected element, unless a text box inside it has the key.
        /// </summary>
        public void keyboardCommands(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete && !(e.OriginalSource is TextBox))
            {
                deleteElement(propertyManagerWPFAppData.Instance.CurrentSelection as PMVisibleElement);
                e.Handled = true;
            }
        }

        public ContextMenu getControlContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            MenuItem deleteItem = new MenuItem();
            deleteItem.Header = FindResource("deleteControlText");
            // the menu's own element, which need not be the selection
            deleteItem.Click += (sender, e) => deleteElement((menu.PlacementTarget as ContentControl).Content as PMVisibleElement);
            menu.Items.Add(deleteItem);
            return menu;
        }

        private void deleteElement(PMVisibleElement element)
        {
            if (element != null && !(element is PMSheet))
                deletePMC(element);
        }

        /// <summary>
        /// The split button of a numeric data-parent label ("AnimatedButton" of NumericEditableLabel)
        /// splits that range in the values grid of the selected element, shown in the properties pane.
        /// </summary>
        private void splitClicked(object sender, RoutedEventArgs e)
        {
            PMVisibleElement selected = propertyManagerWPFAppData.Instance.CurrentSelection as PMVisibleElement;
            FrameworkElement button = e.OriginalSource as FrameworkElement;
            if (selected != null && button != null && button.Name == "AnimatedButton")
                selected.splitRange(button, e);
        }

        private void tabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource == tabs)
                currentTab = (tabs.SelectedItem as TabItem).Header as string;
        }

        private ContentControl createControl(PMVisibleElement element, string templateName)
        {
            ContentControl control = new ContentControl();
            control.ContentTemplate = FindResource(templateName) as DataTemplate;
            control.Content = element;
            control.Focusable = true;
            return control;
        }

        /// <summary>
        /// The sheet and the pages do not override getContainedPanel.
        /// </summary>
        private static bool isWindowFilled(PMVisibleElement element)
        {
            return element is PMSheet || element is PMPage || element is PMPage3DCC || element is PMPreviewPage;
        }

        private void loadChildrenIntoPage(PMVisibleElement page)
        {
            foreach (PMElementNode child in page.placementChildList.Values)
            {
                if (child is PMVisibleElement)
                    loadIntoPage(page, child as PMVisibleElement);
            }
        }

        /// <summary>
        /// Adds the child's controls to the page's "InnerCtrl" panels once they exist. The previews
        /// of a 3DCC page go to the PreviewPane instead.
        /// </summary>
        private void loadIntoPage(PMVisibleElement page, PMVisibleElement child)
        {
            Panel editPanel = findInnerPanel(page.uiElement);
            if (editPanel != null && (child.uiElement as FrameworkElement).Parent == null)
            {
                editPanel.Children.Add(child.uiElement);
                child.currentPanel = editPanel;
                // as the container loaders do for their children
                if (child is PMVisibleElementWithIcon)
                    child.editPanelLoadIcon(editPanel, null);
            }
            Panel previewPanel = findInnerPanel(page.previewUIElement);
            if (!(page is PMPage3DCC) && previewPanel != null && (child.previewUIElement as FrameworkElement).Parent == null)
                previewPanel.Children.Add(child.previewUIElement);
        }

        private static Panel findInnerPanel(UIElement pageElement)
        {
            ContentControl control = pageElement as ContentControl;
            if (VisualTreeHelper.GetChildrenCount(control) == 0)
                return null;
            ContentPresenter presenter = VisualTreeHelper.GetChild(control, 0) as ContentPresenter;
            return control.ContentTemplate.FindName("InnerCtrl", presenter) as Panel;
        }

        /// <summary>
        /// Puts the new control where the old one was, if the old one sat in a panel.
        /// </summary>
        private static void swap(PMVisibleElement element, UIElement oldElement, UIElement newElement)
        {
            Panel panel = oldElement == null ? null : (oldElement as FrameworkElement).Parent as Panel;
            if (panel != null)
            {
                int index = panel.Children.IndexOf(oldElement);
                panel.Children.RemoveAt(index);
                panel.Children.Insert(index, newElement);
                if (element != null)
                    element.currentPanel = panel;
            }
        }

        private static void removeFromPanel(UIElement anElement)
        {
            Panel panel = anElement == null ? null : (anElement as FrameworkElement).Parent as Panel;
            if (panel != null)
                panel.Children.Remove(anElement);
        }
    }
}
