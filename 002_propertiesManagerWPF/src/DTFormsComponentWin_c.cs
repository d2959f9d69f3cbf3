using System.Windows.Controls;
using System.Windows.Input;

namespace propertiesManagerWPF
{
    /// <summary>
    /// Editor window of the property manager; only the members the element tree calls. The window's
    /// own branch holds the full class.
    /// </summary>
    public partial class DTFormsComponentWin_c : UserControl
    {
        public eCommandType commandType { get; set; }
        public string currentTab { get; set; }

        public void generateUI(PMVisibleElement element) { }
        public void deletePMC(PMElementNode node) { }
        public void clearGenerateUIAndLoad(PMElementNode node) { }
        public void selectObject(object sender, MouseButtonEventArgs e) { }
        public void moveObject(object sender, MouseEventArgs e) { }
        public void keyboardCommands(object sender, KeyEventArgs e) { }
        public ContextMenu getControlContextMenu() { return null; }
    }
}
