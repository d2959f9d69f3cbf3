/*
 * Adds an icon child to a visible element. The icon's default name drives an image binding named
 * InnerIconImage on both the element's UI element and its preview element. Setting iconName pushes
 * the value into the icon and rebinds both elements together. setBindings rebinds any element
 * passed to it, and setUIBindingAndContraints hooks the preview's SizeChanged so each resize
 * reapplies the bindings to the preview.
 */
using System.Windows.Controls;
using System.Windows;

namespace propertiesManagerWPF
{
    public class PMVisibleElementWithIcon : PMVisibleElement
    {
        public PMIcon icon
        {
            get
            {
                PMIcon icon = null;
                // The icon is fetched through getChild on every read instead of being kept in a
                // field, so iconName and setBindings always act on whatever child getChild finds.
                return getChild<PMIcon>(icon);
            }
        }

        public string iconName
        {
            get
            {
                if (icon != null)
                {
                    return icon.theDefault;
                }
                else
                {
                    // With no icon child the name reads as empty, and the setter only raises the
                    // change notification.
                    return "";
                }
            }
            set
            {
                if (icon != null)
                {
                    icon.SetAll(value);
                    setIconBinding(uiElement, "InnerIconImage", icon.theDefault);
                    setIconBinding(previewUIElement, "InnerIconImage", icon.theDefault);
                }
                Notify("iconName");
            }
        }

        public override void setBindings(UIElement anElement)
        {
            if (icon != null)
            {
                setIconBinding(anElement, "InnerIconImage", icon.theDefault);
            }
            base.setBindings(anElement);
        }

        public virtual void setVisibilityBindingsHandler(object sender, SizeChangedEventArgs da)
        {
            setBindings(previewUIElement);
        }

        public override void setUIBindingAndContraints()
        {
            (previewUIElement as ContentControl).SizeChanged += setVisibilityBindingsHandler;
            base.setUIBindingAndContraints();
        }

    }
}
