/*
 * Hosts a sheet's preview: once the inner pane loads, it finds the named preview panel inside the
 * pane's template and fills it with the preview elements of the children of the sheet's PMPage3DCC
 * nodes. The sheet comes from the CurrentSheet dependency property, so it can be bound.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Interaction logic for PreviewPane.xaml
    /// </summary>
    public partial class PreviewPane : UserControl
    {
        /// <summary>
        /// Registered so CurrentSheet can take part in data binding; the wrapper below goes through
        /// GetValue and SetValue.
        /// </summary>
        public static System.Windows.DependencyProperty CurrentSheetProperty = System.Windows.DependencyProperty.Register("CurrentSheet", typeof(PMSheet), typeof(PreviewPane));

        private PreviewPaneType m_paneType;

        public PreviewPaneType PaneType { get { return m_paneType; } set { m_paneType = value; } }
        public PMSheet CurrentSheet { get { return (PMSheet)GetValue(CurrentSheetProperty); } set { SetValue(CurrentSheetProperty, value); } }

        public PreviewPane()
        {
            InitializeComponent();
        }

        private void PreviewPane_Loaded(object sender, RoutedEventArgs re)
        {
            // Fills the panel from thePane's own Loaded event, when its template has been applied
            // and its visual children exist.
            this.thePane.AddHandler(ContentControl.LoadedEvent, new RoutedEventHandler(Pane_Loaded));
        }

        private void Pane_Loaded(object sender, RoutedEventArgs re)
        {
            if(this.CurrentSheet != null)
            {
                foreach(PMElementNode child in this.CurrentSheet.placementChildList.Values)
                {
                    if(child is PMPage3DCC)
                    {
                        // find the preview panel
                        DataTemplate previewTemplate = (this.DataContext as propertyManagerWPFAppData).AppUI.FindSwResource.Invoke("swPreviewPaneTemplate") as DataTemplate;
                        ContentControl containerCtrl = this.thePane;
                        // Without a visual child the template is not applied yet, and nothing is
                        // filled.
                        if (VisualTreeHelper.GetChildrenCount(containerCtrl) > 0)
                        {
                            ContentPresenter containerPresenter = VisualTreeHelper.GetChild(containerCtrl, 0) as ContentPresenter;
                            // The panel is looked up in the template instance applied by the
                            // pane's ContentPresenter.
                            Panel containedPanel = previewTemplate.FindName("swPreviewPanel", containerPresenter) as Panel;

                            // Clearing first means a repeated Loaded pass rebuilds the list
                            // instead of adding the same elements again.
                            containedPanel.Children.Clear();

                            foreach (PMElementNode preChild in child.placementChildList.Values)
                            {
                                if (preChild is PMVisibleElement pmVisChild)
                                {
                                    containedPanel.Children.Add(pmVisChild.previewUIElement);
                                    pmVisChild.setUIBindingAndContraints();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
