/*
 * Picks the template for every item by looking up the "DataParentGridTemplate" resource from the
 * container upward; the item itself never affects the choice.
 */
using System.Windows;
using System.Windows.Controls;

namespace propertiesManagerWPF {
	class DataParentGridTemplateSelector : DataTemplateSelector {
		
		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			FrameworkElement control = container as FrameworkElement;
            DataTemplate template = control.FindResource("DataParentGridTemplate") as DataTemplate;
			return template;
		}
	}
}
