using System;
using System.IO;
using propertyManagerUpload;
using Xunit;

namespace propertiesManager.Tests.Upload
{
    [Collection("portal")]
    public class SettingsTests
    {
        private readonly PortalFixture m_portal;

        public SettingsTests(PortalFixture portal)
        {
            m_portal = portal;
        }

        [Fact]
        public void OneServiceUrlGivesTheBaseAndPageUrls()
        {
            webServiceSettings_c settings = new webServiceSettings_c("2024");

            Assert.True(settings.isValid());
            Assert.Equal(m_portal.Portal.baseURL, settings.baseURL);
            // Each page URL is the base URL with a fixed path appended.
            Assert.Equal(m_portal.Portal.baseURL + "/supplierservices/content-management.aspx", settings.getContentManagerURL());
            Assert.Equal(m_portal.Portal.baseURL + "/Register-New-Supplier.aspx", settings.getRegistrySupplierURL());
            Assert.Equal(m_portal.Portal.baseURL + "/Supplier-Services.aspx?mode=forgotpassword", settings.getForgetPasswordURL());
        }

        [Theory]
        [InlineData("none", "<settings/>")]
        [InlineData("two", "<settings><serviceurl>https://a</serviceurl><x><serviceurl>https://b</serviceurl></x></settings>")]
        public void NoneOrTwoServiceUrlsIsNotValid(string version, string document)
        {
            // The settings document is written as <version>.xml into the fixture's input folder,
            // and the settings URL variable is pointed at that folder so that this file is read.
            File.WriteAllText(Path.Combine(m_portal.InDir, version + ".xml"), document);
            string portalSettings = Environment.GetEnvironmentVariable("PROPERTYMANAGER_SETTINGS_URL");
            Environment.SetEnvironmentVariable("PROPERTYMANAGER_SETTINGS_URL", m_portal.InDir + "/");
            try
            {
                webServiceSettings_c settings = new webServiceSettings_c(version);

                // Both zero and two serviceurl elements make the settings invalid with no base
                // URL; the second one counts even when it is nested deeper.
                Assert.False(settings.isValid());
                Assert.Null(settings.baseURL);
            }
            finally
            {
                // Environment variables are shared by the whole process, so the old value is
                // restored even when an assertion fails.
                Environment.SetEnvironmentVariable("PROPERTYMANAGER_SETTINGS_URL", portalSettings);
            }
        }
    }
}
