/*
 * Makes an action button that uses the iconic templates for display, preview and properties. Its
 * bindings also point the InnerIconImage element at the default of its PMIcon child.
 */
using System.Windows;
using System.Xml;

namespace propertiesManagerWPF
{
    /// <summary>
    /// An action button that shows the icon of its Icon child.
    /// </summary>
    public class PMIconicActionButton : PMActionButton
    {
        public PMIconicActionButton(XmlElement element, PMSheet inputSheet) : base(element, inputSheet)
        {
            ControlTemplateName = "IconicActionButtonControlTemplate";
            ControlPreviewTemplateName = "IconicActionButtonControlTemplate";
            PropertiesTemplateName = "IconicActionButtonPropertiesTemplate";
        }

        public override void setBindings(UIElement anElement)
        {
            // When no PMIcon child is found, the icon binding is skipped and only the base
            // bindings are applied.
            PMIcon icon = getChild<PMIcon>(null);
            if (icon != null)
            {
                setIconBinding(anElement, "InnerIconImage", icon.theDefault);
            }
            base.setBindings(anElement);
        }
    }
}
