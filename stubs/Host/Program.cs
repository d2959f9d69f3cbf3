// Stand-in for the CAD host: opens a model folder and runs the add-in's parts over it, one command per run.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using propertiesManagerWPF;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "sample");
            switch (command)
            {
                case "print-dt":
                    printDesignTable(open(folder));
                    return 0;
                default:
                    Console.Error.WriteLine("usage: Host print-dt [modelFolder]");
                    return 1;
            }
        }

        /// <summary>
        /// Opens the model and hands it to the add-in, as the add-in does when it loads.
        /// </summary>
        public static SampleModel open(string folder)
        {
            var model = new SampleModel(folder);
            DesignTable.Instance.initialize(model, false);
            return model;
        }

        /// <summary>
        /// The design table as DesignTable.Instance holds it: columns, rows, then current values.
        /// </summary>
        private static void printDesignTable(SampleModel model)
        {
            var dt = DesignTable.Instance;
            var columns = dt.Columns.Keys.Cast<string>().ToList();
            Console.WriteLine("Model: " + model.getTitle() + " (active configuration: " + model.activeConfiguration + ")");
            Console.WriteLine("Row\t" + string.Join("\t", columns));
            foreach (DictionaryEntry row in dt.Table)
            {
                var cells = (OrderedDictionary)row.Value;
                Console.WriteLine(row.Key + "\t" + string.Join("\t", columns.Select(c => cells[c])));
            }
            Console.WriteLine("Current\t" + string.Join("\t", columns.Select(c => dt.getDTValue(c))));
        }
    }
}
