using System;
using System.IO;
using PortalStandIn;
using Xunit;

namespace propertiesManager.Tests.Upload
{
    // Starts the portal stand-in on a free port with the certificate that .ci/run makes beside
    // SSL_CERT_FILE, and points the settings URL at it.
    public class PortalFixture : IDisposable
    {
        public readonly portalStandIn_c Portal;
        public readonly string OutDir = Directory.CreateTempSubdirectory("portal-out").FullName;
        public readonly string InDir = Directory.CreateTempSubdirectory("portal-in").FullName;

        public PortalFixture()
        {
            string certDir = Path.GetDirectoryName(Environment.GetEnvironmentVariable("SSL_CERT_FILE"));
            Portal = portalStandIn_c.start(0, OutDir, Path.Combine(certDir, "cert.pem"), Path.Combine(certDir, "key.pem"));
            Environment.SetEnvironmentVariable("PROPERTYMANAGER_SETTINGS_URL", Portal.baseURL + "/configurator/");
        }

        public string makeFile(string name, int size)
        {
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            string path = Path.Combine(InDir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        public void Dispose()
        {
            Portal.stop();
        }
    }

    // The tests share the stand-in, the settings URL and App.webServiceManager, so they run one at a time.
    [CollectionDefinition("portal")]
    public class PortalCollection : ICollectionFixture<PortalFixture>
    {
    }
}
