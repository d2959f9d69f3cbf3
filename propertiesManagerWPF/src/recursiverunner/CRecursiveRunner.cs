using System;
using System.Windows;
using System.Xml;
using CmdInterface;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// What the add-in creates to run the configuration jobs: it holds the host's couplers, the
    /// design table (DesignTable.Instance, which the add-in has initialized from the same
    /// IContentDT) and the part-number document kept with the model. The WPF members are made on
    /// first use, so API jobs never touch WPF.
    /// </summary>
    public class CRecursiveRunner
    {
        /// <summary>
        /// Loads the part-number document stored with the model, if it is one of ours.
        /// </summary>
        public CRecursiveRunner(IContentXml xmlCoupler, IContentDT dtCoupler, IContentFile fileCoupler, IRuleSolver solverCoupler)
        {
            m_xmlCoupler = xmlCoupler;
            m_dtCoupler = dtCoupler;
            m_fileCoupler = fileCoupler;
            m_solverCoupler = solverCoupler;
            m_designTable = DesignTable.Instance;

            CRecursiveXMLProcessor processor = new CRecursiveXMLProcessor(this);
            m_bXmlLoaded = processor.load();
            m_xmlDocument = processor.getXmlDocument();
        }

        #region jobs
        /// <summary>
        /// Generates the part-number table when none exists yet and keeps it with the model.
        /// Returns the number of rows in the table.
        /// </summary>
        public long generatePartNumbers(bool bAPI)
        {
            if (new CConfiguratinGenerator(this, bAPI).run() && m_xmlDocument != null)
            {
                new CRecursiveXMLProcessor(this).save(m_xmlDocument);
                m_bXmlLoaded = true;
            }
            return getCount(CRecursiveXMLDefinition.COUNT_ATTR_TOTAL);
        }

        /// <summary>
        /// Interactive test: the user picks the count and the log file.
        /// </summary>
        public bool testConfigurations()
        {
            return new CConfigurationTester(this).run();
        }

        /// <summary>
        /// API test of up to maxCount untested configurations, logged to logFile (*.log). Returns
        /// the number tested.
        /// </summary>
        public long testConfigurations(long maxCount, string logFile)
        {
            CConfigurationTester tester = new CConfigurationTester(this, maxCount, logFile);
            tester.run();
            return tester.processedCount;
        }

        /// <summary>
        /// Interactive: saves a model for each chosen configuration.
        /// </summary>
        public bool createModels()
        {
            return new CModelsCreator(this).run();
        }

        /// <summary>
        /// A counter of the table (CRecursiveXMLDefinition.COUNT_ATTR_*), 0 without a table.
        /// </summary>
        public long getCount(string countType)
        {
            CRecursiveXMLProcessor processor = new CRecursiveXMLProcessor(this);
            processor.setXmlDocument(m_xmlDocument);
            return processor.initialize() ? processor.getCount(countType) : 0;
        }
        #endregion

        #region WPF, made on first use
        public ResourceDictionary resourceDictionary
        {
            get
            {
                if (m_resourceDictionary == null)
                {
                    m_resourceDictionary = (ResourceDictionary)Application.LoadComponent(
                        new Uri("/propertiesManagerWPF;component/src/recursiverunner/RunnerResources.xaml", UriKind.Relative));
                }
                return m_resourceDictionary;
            }
        }

        public string getString(string key)
        {
            return resourceDictionary[key] as string;
        }

        /// <summary>
        /// The application's main window, when the host runs one.
        /// </summary>
        public Window owner
        {
            get
            {
                if (m_owner == null && Application.Current != null)
                {
                    m_owner = Application.Current.MainWindow;
                }
                return m_owner;
            }
        }
        #endregion

        public string logpath
        {
            get { return m_logpath; }
            set { m_logpath = value; }
        }

        public string logFileName
        {
            get { return m_logFileName; }
            set { m_logFileName = value; }
        }

        public XmlDocument xmlDocument
        {
            get { return m_xmlDocument; }
        }

        public void setXmlDocument(XmlDocument xml)
        {
            m_xmlDocument = xml;
        }

        /// <summary>
        /// True when the document is the one kept with the model.
        /// </summary>
        public bool isXmlLoaded
        {
            get { return m_bXmlLoaded; }
        }

        public DesignTable designTable { get { return m_designTable; } }
        public IContentXml xmlCoupler { get { return m_xmlCoupler; } }
        public IContentDT dtCoupler { get { return m_dtCoupler; } }
        public IContentFile fileCoupler { get { return m_fileCoupler; } }
        public IRuleSolver solverCoupler { get { return m_solverCoupler; } }

        private IContentXml m_xmlCoupler;
        private IContentDT m_dtCoupler;
        private IContentFile m_fileCoupler;
        private IRuleSolver m_solverCoupler;
        private DesignTable m_designTable;
        private XmlDocument m_xmlDocument;
        private bool m_bXmlLoaded;
        private string m_logpath = "";
        private string m_logFileName = "configurations.log";
        private ResourceDictionary m_resourceDictionary;
        private Window m_owner;
    }
}
