// A stand-in for the CAD host opening the editor window: the host's two window commands, "open" (a property-manager XML file in a new window, as the add-in does) and "export" (that file's configurator rules XML to a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Xml;
using propertiesManagerWPF;
using UiBase;

namespace HostWindow
{
    public static class Program
    {
        private const string Usage = "usage: HostWindow open <pm.xml> [modelFolder] [builder] | export <pm.xml> <rules.xml> [modelFolder] [builder]";

        [STAThread]
        public static int Main(string[] args)
        {
            int required = args.Length > 0 && args[0] == "export" ? 3 : 2;
            if (args.Length < required || (args[0] != "open" && args[0] != "export"))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            List<string> options = new List<string>(args);
            options.RemoveRange(0, required);
            eCommandType commandType = options.Remove("builder") ? eCommandType.cmd3DCCBuilder : eCommandType.cmdPropertiesManager;
            string modelFolder = options.Count > 0 ? options[0] : Path.Combine(AppContext.BaseDirectory, "sample");

            // The application object registers the pack URIs the window's resources load through.
            Application app = new Application();
            PMDocument document;
            DTFormsComponentWin_c pmWindow = openDocument(args[1], modelFolder, commandType, out document);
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
        /// As the add-in: the model's design table goes to DesignTable, the host's resource lookups
        /// are handed over, then the file is read into a new document owned by a new window.
        /// </summary>
        private static DTFormsComponentWin_c openDocument(string path, string modelFolder, eCommandType commandType, out PMDocument document)
        {
            propertyManagerWPFAppData.Instance.ContentDT = Host.Program.open(modelFolder);
            DTFormsComponentWin_c pmWindow = new DTFormsComponentWin_c(commandType);
            UserInterface_c ui = new UserInterface_c();
            // The window's own templates (swPreviewPaneTemplate, NumericEditableLabel) come first:
            // PreviewPane must get the very template its pane was built from.
            Func<string, object> hostResource = ui.FindSwResource;
            ui.FindSwResource = key => pmWindow.TryFindResource(key) ?? hostResource(key);
            propertyManagerWPFAppData.Instance.AppUI = ui;

            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            document = new PMDocument(new PMElementHelper());
            document.Populate(xml, pmWindow);
            return pmWindow;
        }
    }
}
