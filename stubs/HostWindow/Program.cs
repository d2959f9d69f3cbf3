// A stand-in for the CAD host opening the editor window: the host's two window commands, "open" (a property-manager XML file in a new window, as the add-in does) and "export" (that file's configurator rules XML to a file).
using System;
using System.Windows;
using System.Xml;
using propertiesManagerWPF;
using UiBase;

namespace HostWindow
{
    public static class Program
    {
        private const string Usage = "usage: HostWindow open <pm.xml> [builder] | export <pm.xml> <rules.xml> [builder]";

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2 || (args[0] == "export" && args.Length < 3) || (args[0] != "open" && args[0] != "export"))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            eCommandType commandType = Array.IndexOf(args, "builder") > 0 ? eCommandType.cmd3DCCBuilder : eCommandType.cmdPropertiesManager;
            // The application object registers the pack URIs the window's resources load through.
            Application app = new Application();
            PMDocument document;
            DTFormsComponentWin_c pmWindow = openDocument(args[1], commandType, out document);
            if (args[0] == "export")
            {
                XmlDocument rules = new XmlDocument();
                document.Create3DCCXml(rules);
                rules.Save(args[2]);
                Console.WriteLine("wrote " + args[2]);
                return 0;
            }
            pmWindow.generateUI(document.sheet);
            Window frame = new Window();
            frame.Title = args[1];
            frame.Width = 1100;
            frame.Height = 700;
            frame.Content = pmWindow;
            return app.Run(frame);
        }

        /// <summary>
        /// As the add-in: the host's resource lookups go to the window (with the host's own keys
        /// merged in), then the file is read into a new document shown by that window.
        /// </summary>
        private static DTFormsComponentWin_c openDocument(string path, eCommandType commandType, out PMDocument document)
        {
            DTFormsComponentWin_c pmWindow = new DTFormsComponentWin_c(commandType);
            ResourceDictionary hostResources = new ResourceDictionary();
            hostResources.Source = new Uri("/HostWindow;component/HostResources.xaml", UriKind.Relative);
            pmWindow.Resources.MergedDictionaries.Add(hostResources);
            UserInterface_c ui = new UserInterface_c();
            ui.FindSwResource = key => pmWindow.FindResource(key);
            ui.FindStringResource = key => pmWindow.FindResource(key).ToString();
            propertyManagerWPFAppData.Instance.AppUI = ui;

            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            document = new PMDocument(new PMElementHelper());
            document.Populate(xml, pmWindow);
            return pmWindow;
        }
    }
}
