/*
 * Builds SOAP clients for four service types, each bound to a fixed path under the base URL given
 * at construction.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Security;

namespace propertyManagerUpload
{
    public class webServiceFactory_c
    {

        private Dictionary<Type, String> m_serviceUrlMap = new Dictionary<Type, String>();

        public webServiceFactory_c(String baseURL)
        {
            m_serviceUrlMap[typeof (PrivateWS.PrivateWSSoapClient)] = baseURL + "/ContentWS/PrivateWS.asmx";
            m_serviceUrlMap[typeof (ContentWS.ContentWSSoapClient)] = baseURL + "/ContentWS/ContentWS.asmx";
            m_serviceUrlMap[typeof (SupplierWS.SupplierWSSoapClient)] = baseURL + "/ContentWS/SupplierWS.asmx";
            m_serviceUrlMap[typeof (UploadWS.UploadWSSoapClient)] = baseURL + "/ContentWS/UploadWS.asmx";
        }


        public T createWebService<T>() where T : class
        {
            // Transport mode requires an https address; quotas raised to Int32.MaxValue let large
            // arrays, such as 2,048,000-byte upload chunks, pass the reader limits.
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;

            // A type not registered in the constructor makes this indexer throw
            // KeyNotFoundException.
            EndpointAddress endPointAddress = new EndpointAddress(m_serviceUrlMap[typeof(T)]);
            // T must have a public constructor taking a Binding and an EndpointAddress.
            object siref = Activator.CreateInstance(typeof(T), binding, endPointAddress);
            T rc = siref as T;
            propertiesManagerWPF.PMDebug.assert(rc != null, "Can not create the web service object");
            return rc;
        }
       
    }
}
