// Stand-in for the CAD host: its add-in's commands that run the configuration runner's jobs in API mode.
using System;
using propertiesManagerWPF.recursiverunner;

namespace Host
{
    public static class RunnerCommands
    {
        /// <summary>
        /// Generates the part-number table anew; the runner keeps it with the model.
        /// </summary>
        public static int generate(SampleModel model)
        {
            var runner = iRunner(model);
            runner.setXmlDocument(null);
            long rows = runner.generatePartNumbers(true);
            Console.WriteLine("Part-number table of " + model.getTitle() + ": " + rows + " rows generated, kept in " + SampleModel.PartNumberXmlFile);
            return rows > 0 ? 0 : 1;
        }

        /// <summary>
        /// Tests up to count untested configurations of the table kept with the model.
        /// </summary>
        public static int test(SampleModel model, long count, string logFile)
        {
            var runner = iRunner(model);
            if (runner.xmlDocument == null)
            {
                Console.Error.WriteLine("No part-number table kept with " + model.getTitle() + ": run generate first.");
                return 1;
            }
            long failedBefore = runner.getCount(CRecursiveXMLDefinition.COUNT_ATTR_FAILED);
            long tested = runner.testConfigurations(count, logFile);
            long failed = runner.getCount(CRecursiveXMLDefinition.COUNT_ATTR_FAILED) - failedBefore;
            Console.WriteLine("Tested " + tested + " configurations, " + failed + " failed; log: " + logFile);
            Console.WriteLine("Table: " + runner.getCount(CRecursiveXMLDefinition.COUNT_ATTR_TESTED) + " of "
                + runner.getCount(CRecursiveXMLDefinition.COUNT_ATTR_TOTAL) + " tested, "
                + runner.getCount(CRecursiveXMLDefinition.COUNT_ATTR_FAILED) + " failed");
            return tested > 0 ? 0 : 1;
        }

        private static CRecursiveRunner iRunner(SampleModel model)
        {
            return new CRecursiveRunner(model, model, model, new SampleSolver(model));
        }
    }
}
