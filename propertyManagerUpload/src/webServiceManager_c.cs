using System;
using System.Collections.Generic;

namespace propertyManagerUpload
{
    public class webServiceManager_c
    {
        private webServiceFactory_c m_factory;
        /// <summary>
        /// Holds at most one shared client per type; clients are disposed by clear or
        /// closeWebService.
        /// </summary>
        private Dictionary<Type, IDisposable> m_webServiceMap = new Dictionary<Type, IDisposable>();

        public webServiceManager_c(String baseURL)
        {
            m_factory = new webServiceFactory_c(baseURL);
        }

        public bool isValid()
        {
            return m_factory != null;
        }

        public void clear()
        {
            foreach (IDisposable isv in m_webServiceMap.Values)
            {
                isv.Dispose();
            }
            m_webServiceMap.Clear();
        }

        public void closeWebService<T>() where T : class, IDisposable
        {
            if (m_webServiceMap.ContainsKey(typeof(T)))
            {
                // The entry is removed after disposal so the next addWebService creates a fresh
                // client.
                T siref = m_webServiceMap[typeof(T)] as T;
                siref.Dispose();
                m_webServiceMap.Remove(typeof(T));
            }
        }

        // NOTE! - The user of this class has to care for handling that the webMethods latest.
        //      this is best handled within the scope of one use case.

        public T addWebService<T>() where T : class, IDisposable
        {

            // Returns the cached client when present, so all callers share one instance per
            // service type.
            if (m_webServiceMap.ContainsKey(typeof(T)))
            {
                return m_webServiceMap[typeof(T)] as T;
            }

            T siref = m_factory.createWebService<T>();
            m_webServiceMap[typeof(T)] = siref;

            return siref;
        }

        // NOTE! - Caller is responsible for disposing the web service.
        public T createWebService<T>() where T : class, IDisposable
        {
            // Not cached, so clear does not dispose clients made here.
            T siref = m_factory.createWebService<T>();
            return siref;
        }


    }
}
