using System;
using System.Threading;

namespace propertyManagerUpload
{
    // The upload program: reads the portal settings for a CAD version, then uploads one model file
    // with the session, catalog, supplier and user given on the command line.
    public class App
    {
        // Shared by the workers, which take their clients from it.
        public static webServiceManager_c webServiceManager;

        public static int Main(string[] args)
        {
            int supplierId = 0;
            if (args.Length != 6 || !Int32.TryParse(args[4], out supplierId))
            {
                Console.Error.WriteLine("usage: propertyManagerUpload <version> <file> <loginSession> <catalogName> <supplierId> <userId>");
                return 2;
            }
            try
            {
                if (!connect(args[0]))
                {
                    Console.WriteLine("error: the settings document holds no single serviceurl");
                    return 1;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
                return 1;
            }
            uploadWorker_c worker = new uploadWorker_c(args[2], args[3], supplierId, args[5], args[1]);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; worker.CancelAsync(); };
            return upload(worker);
        }

        // Sets webServiceManager on the base URL the settings of swVersion give.
        public static bool connect(String swVersion)
        {
            webServiceSettings_c settings = new webServiceSettings_c(swVersion);
            webServiceManager = new webServiceManager_c(settings.baseURL);
            return settings.isValid();
        }

        // Runs the worker, prints its progress and outcome; 0 when done, 1 on error, 3 when cancelled.
        public static int upload(uploadWorker_c worker)
        {
            ManualResetEvent completed = new ManualResetEvent(false);
            int rc = 0;
            worker.ProgressChanged += (sender, e) => Console.WriteLine(e.ProgressPercentage + "%");
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    Console.WriteLine("error: " + e.Error.Message);
                    rc = 1;
                }
                else if (e.Cancelled)
                {
                    Console.WriteLine("cancelled");
                    rc = 3;
                }
                else
                {
                    Console.WriteLine("done");
                }
                completed.Set();
            };
            worker.RunWorkerAsync();
            completed.WaitOne();
            return rc;
        }
    }
}
