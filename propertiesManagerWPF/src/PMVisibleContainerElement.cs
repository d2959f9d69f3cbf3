/*
 * Base for visible elements that hold child elements inside a WPF Panel, filling that panel lazily
 * once the element's ContentControl has loaded. A subclass supplies the panel through
 * getContainedPanel. The set…ChildLoading methods attach a Loaded handler at most once per UI
 * element, and the matching load method adds each visible child's UI element to the empty panel,
 * applies its bindings and then detaches the handler. The edit path also descends into nested
 * containers and loads icons for children that carry them.
 */
using System.Windows;
using System.Windows.Controls;



namespace propertiesManagerWPF
{
    public abstract class PMVisibleContainerElement : PMVisibleElement
    {
        private RoutedEventHandler setPreviewPanelChildHandler;
        private RoutedEventHandler setEditPanelChildHandler;
        private UIElement UIElementWithHandler;
        private UIElement previewUIElementWithHandler;
        public virtual Panel getContainedPanel(UIElement inputUiElement)
        {
            // Returns null here, so a container that does not override this never fills a panel.
            return null;
        }

        public virtual void setPreviewPanelChildLoading()
        {
            // Comparing with the element that already has the handler keeps Loaded from being
            // subscribed twice on the same preview element. The element must be a ContentControl.
            if (previewUIElementWithHandler != previewUIElement)
            {
                var contentPreviewControl = previewUIElement as ContentControl;
                setPreviewPanelChildHandler = new RoutedEventHandler(this.previewPanelLoadChildren);
                contentPreviewControl.Loaded += setPreviewPanelChildHandler;
                previewUIElementWithHandler = previewUIElement;
            }

        }

        public virtual void setEditPanelChildLoading()
        {
            if (this.UIElementWithHandler != uiElement)
            {
                var contentControl = uiElement as ContentControl;
                setEditPanelChildHandler = new RoutedEventHandler(this.editPanelLoadChildren);
                contentControl.Loaded += setEditPanelChildHandler;
                this.UIElementWithHandler = this.uiElement;
            }

        }

        public virtual void previewPanelLoadChildren(object sender, RoutedEventArgs re)
        {
            var container = getContainedPanel(previewUIElement);

            if (container != null)
            {
                // Only an empty panel is filled, so a repeated Loaded event does not add the
                // children a second time.
                if (container.Children.Count <= 0)
                {
                    foreach (PMElementNode childNode in placementChildList.Values)
                    {
                        if (childNode is PMVisibleElement)
                        {
                            var vElemNode = childNode as PMVisibleElement;
                            container.Children.Add(vElemNode.previewUIElement);
                            vElemNode.setUIBindingAndContraints();

                        }
                    }
                    // Once the panel is filled, the handler is removed and the record cleared, so
                    // a later call to setPreviewPanelChildLoading can attach again.
                    if (setPreviewPanelChildHandler != null)
                    {
                        (previewUIElement as ContentControl).Loaded -= setPreviewPanelChildHandler;
                        setPreviewPanelChildHandler = null;
                        previewUIElementWithHandler = null;
                    }
                }
            }
        }

        public virtual void editPanelLoadChildren(object sender, RoutedEventArgs re)
        {
            var container = getContainedPanel(uiElement);
            if (container != null)
            {
                var containingPanel = container;
                if (containingPanel.Children.Count <= 0)
                {
                    foreach (PMElementNode childNode in placementChildList.Values)
                    {
                        if (childNode is PMVisibleElement)
                        {
                            var vElemNode = childNode as PMVisibleElement;
                            containingPanel.Children.Add(vElemNode.uiElement);
                            vElemNode.setUIBindingAndContraints();
                            // Runs this container's EditPaneLocalLoad once for each visible child
                            // added.
                            EditPaneLocalLoad();
                        }
                        // A nested container's panel is filled straight away using the same event
                        // arguments. Its own empty-panel check keeps a later call from filling it
                        // twice.
                        if (childNode is PMVisibleContainerElement)
                        {
                            ((PMVisibleContainerElement)childNode).editPanelLoadChildren(sender, re);
                        }
                        if (childNode is PMVisibleElementWithIcon)
                        {
                            ((PMVisibleElementWithIcon)childNode).editPanelLoadIcon(sender, re);
                        }
                        // Each PMIconicRadioButton among this child's own children also gets its
                        // icon loaded.
                        if (childNode is PMIconicRadioButtons)
                        {
                            var iconicButtons = childNode as PMIconicRadioButtons;
                            for (int index = 0; index < iconicButtons.placementChildList.Count; index++)
                            {
                                if (iconicButtons.placementChildList[index] is PMIconicRadioButton)
                                {
                                    ((PMIconicRadioButton)iconicButtons.placementChildList[index]).editPanelLoadIcon(sender, re);
                                }
                            }
                        }
                    }
                    if (setEditPanelChildHandler != null)
                    {
                        (uiElement as ContentControl).Loaded -= setEditPanelChildHandler;
                        setEditPanelChildHandler = null;
                        UIElementWithHandler = null;
                    }
                }
            }
            else
            {
                // When the panel cannot be found yet, a Loaded handler is attached so loading is
                // tried again once the element loads. If one is already attached to this element,
                // nothing more is added.
                setEditPanelChildLoading();
            }
        }
    }
}
