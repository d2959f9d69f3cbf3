// Stand-in for the CAD host add-in's user-interface helper (namespace UiBase): looks keys up in the host's resources.
using System;
using System.Windows;

namespace UiBase
{
    public class UserInterface_c
    {
        public Func<string, object> FindSwResource;
        public Func<string, string> FindStringResource;

        private ResourceDictionary m_resources;

        public UserInterface_c()
        {
            FindSwResource = key => iResources()[key];
            FindStringResource = key => iResources()[key] as string;
        }

        // Loaded on the first lookup, so a host that runs without WPF can still hold this object.
        private ResourceDictionary iResources()
        {
            if (m_resources == null)
                m_resources = (ResourceDictionary)Application.LoadComponent(new Uri("/WPFRes;component/HostResources.xaml", UriKind.Relative));
            return m_resources;
        }
    }
}
