/*
 * Loads an XML settings document named after the version passed in and takes its single serviceurl
 * element as the base URL. The other site addresses are built by appending fixed paths to that
 * URL. Construction fails with the load's exception if the document cannot be fetched or parsed.
 */
using System;
using System.Xml;
using System.Windows;

namespace propertyManagerUpload
{
    public class webServiceSettings_c
    {
        private XmlDocument m_xml;
        private String m_serviceurl = null;
        private const String m_serviceurlTag = "serviceurl";

        private const String m_ContentManagerURL = "/supplierservices/content-management.aspx";
        private const String m_RegistrySupplierURL = "/Register-New-Supplier.aspx";
        private const String m_ForgetPasswordURL = "/Supplier-Services.aspx?mode=forgotpassword";
        private string m_SettingURL = "https://www.3dcontentcentral.com/configurator/SWConfigurator";


        public webServiceSettings_c(String swVersion)
        {
            try
            {
                // An environment variable overrides the default address, and the version and
                // ".xml" are appended either way, so version "2015" with the default gives
                // ...SWConfigurator2015.xml.
                m_SettingURL = Environment.GetEnvironmentVariable("PROPERTYMANAGER_SETTINGS_URL") ?? m_SettingURL;
                m_SettingURL += swVersion + ".xml";
                m_xml = new XmlDocument();
                m_xml.Load(m_SettingURL);
                iRetriveServiceURL();
            }
            catch (Exception e)
            {
                throw e;
             
            }

        }

        public bool isValid()
        {
            // False when the document has no serviceurl element or more than one.
            return m_serviceurl != null;
        }
       
        public String baseURL
        {
            get
            {
                return m_serviceurl;
            }
        }
        public String getContentManagerURL()
        {
            // While no URL was found m_serviceurl is null, and the concatenation then yields just
            // the relative path.
            return m_serviceurl + m_ContentManagerURL;
        }
        public String getRegistrySupplierURL()
        {
            return m_serviceurl + m_RegistrySupplierURL;
        }
        public String getForgetPasswordURL()
        {
            return m_serviceurl + m_ForgetPasswordURL;
        }

        private void iRetriveServiceURL()
        {
            XmlElement serviceurlEl = iGetElementByTagName(m_serviceurlTag);
            if (serviceurlEl != null)
            {
                m_serviceurl = serviceurlEl.InnerText;
            }
        }

        private XmlElement iGetElementByTagName(String tag)
        {
            XmlNodeList elementList = m_xml.GetElementsByTagName(tag);
            // Zero matches and several matches are both treated as missing.
            if (elementList.Count != 1)
            {
                return null;
            }
            return (XmlElement)elementList.Item(0);
        }

    }
}
