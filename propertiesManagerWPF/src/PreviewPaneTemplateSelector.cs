/*
 * Returns the swPreviewPaneTemplate resource, found from the container, for every item whatever
 * its type or value.
 */
using System.Windows;
using System.Windows.Controls;

namespace propertiesManagerWPF
{
    public class PreviewPaneTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return (container as FrameworkElement).FindResource("swPreviewPaneTemplate") as DataTemplate;
        }
    }
}
