/*
 * Chooses how a configuration item is displayed. A PMComboBox with more than one value gets the
 * multi-value template, any other PMComboBox gets the single-value template, and all other items
 * get the default choice.
 */
using System.Windows;
using System.Windows.Controls;
using propertiesManagerWPF;

namespace propertiesManagerWPF
{
    class ConfigTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement cont = container as FrameworkElement;
            DataTemplate template = null;
            PMComboBox combo = item as PMComboBox;
            if (combo == null)
                return base.SelectTemplate(item, container);
            // Both templates are looked up by key through the container's resource chain, so the
            // keys must be defined there.
            if (combo.valueList != null && combo.valueList.Count > 1)
                template = cont.FindResource("ConfigMultiTemplate") as DataTemplate;
            else
                template = cont.FindResource("ConfigSingleTemplate") as DataTemplate;

            return template;
        }
    }
}
