using System.Windows;
using System.Windows.Controls;

namespace propertiesManagerWPF
{
    /// <summary> In this case, we're using this class to see what sort of selection we have, and returning the appropriate template so 
    /// our data can be displayed. </summary>
    public class propertyTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// PMSheet and items that are not visible elements get the blank template. Otherwise the
        /// element names its own resource key, which must be reachable from the container, since
        /// FindResource throws on a missing key.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;

            DataTemplate dt = null;

            PMVisibleElement vela = item as PMVisibleElement; // as performs the typecast. as is used since it returns null isntead of fail.
            if (vela != null && !(vela is PMSheet)) // if you have something selected, but not PMSheet
            {
                dt = element.FindResource(vela.PropertiesTemplateName) as DataTemplate; // if it is present in our properties, then we'll try to get the template (located in MainWindow.xaml)
            }
            else
            {
                dt = element.FindResource("BlankPropertiesTemplate") as DataTemplate; // otherwise, set the template to the blank one. (note: "BlankPropertiesTemplate" found under MainWindow.xaml and is also wpf)
            }
            return dt;
        }
    }
}
