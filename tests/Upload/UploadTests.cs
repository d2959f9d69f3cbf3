using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.ServiceModel;
using propertyManagerUpload;
using propertyManagerUpload.ContentWS;
using propertyManagerUpload.UploadWS;
using Xunit;

namespace propertiesManager.Tests.Upload
{
    [Collection("portal")]
    public class UploadTests
    {
        private readonly PortalFixture m_portal;

        public UploadTests(PortalFixture portal)
        {
            m_portal = portal;
            Assert.True(App.connect("2024"));
        }

        private uploadWorker_c iWorker(string loginSession, string file)
        {
            return new uploadWorker_c(loginSession, "catalog", 7, "user", file);
        }

        [Fact]
        public void FileOfThreeChunksArrivesWholeWithProgressTo100()
        {
            string file = m_portal.makeFile("part1.prt", 5000000);
            uploadWorker_c worker = iWorker(Guid.NewGuid().ToString(), file);
            // Progress events are collected in a ConcurrentBag and sorted before the check, since
            // the bag keeps no order and the events may be raised from another thread.
            ConcurrentBag<int> progress = new ConcurrentBag<int>();
            worker.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);

            Assert.Equal(0, App.upload(worker));

            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(m_portal.OutDir, "part1.prt")));
            // A 5,000,000-byte file goes in three chunks, giving 33, 67 and 100 after the first
            // report of 1.
            Assert.Equal(new[] { 1, 33, 67, 100 }, progress.OrderBy(p => p));
        }

        [Fact]
        public void CancelAfterTheHeaderDropsTheUpload()
        {
            // The file spans 20 chunks, so the cancel, which is requested on the first progress
            // report, comes before the last chunk is sent.
            string file = m_portal.makeFile("part2.prt", 20 * (int)uploadWorker_c.CHNKSIZE);
            uploadWorker_c worker = iWorker(Guid.NewGuid().ToString(), file);
            worker.ProgressChanged += (sender, e) => worker.CancelAsync();

            Assert.Equal(3, App.upload(worker));

            Assert.False(File.Exists(Path.Combine(m_portal.OutDir, "part2.prt")));
        }

        [Fact]
        public void SupplierIdNotAWholeNumberEndsWithTheUsage()
        {
            // Arguments run version, file, login session, catalog, supplier id and user; the
            // supplier id "seven" is rejected.
            Assert.Equal(2, App.Main(new[] { "2024", "model.prt", Guid.NewGuid().ToString(), "catalog", "seven", "user" }));
        }

        [Fact]
        public void LoginSessionNotAGuidFailsBeforeSending()
        {
            string file = m_portal.makeFile("part3.prt", 10);
            uploadWorker_c worker = iWorker("not-a-guid", file);
            Exception error = null;
            // The error reaches the caller through RunWorkerCompleted, and nothing is sent before
            // it.
            worker.RunWorkerCompleted += (sender, e) => error = e.Error;

            Assert.Equal(1, App.upload(worker));

            Assert.IsType<FormatException>(error);
            Assert.False(File.Exists(Path.Combine(m_portal.OutDir, "part3.prt")));
        }

        [Fact]
        public void ManagerCachesOneClientPerTypeUntilClosed()
        {
            webServiceManager_c manager = App.webServiceManager;
            UploadWSSoapClient upload = manager.addWebService<UploadWSSoapClient>();
            ContentWSSoapClient content = manager.addWebService<ContentWSSoapClient>();

            // The manager returns the same client for each type until that type is closed. Closing
            // one type closes its client and drops only that entry; the other type's client stays
            // cached.
            Assert.Same(upload, manager.addWebService<UploadWSSoapClient>());
            Assert.Same(content, manager.addWebService<ContentWSSoapClient>());
            // The content client's endpoint is the base URL from the settings with
            // /ContentWS/ContentWS.asmx appended.
            Assert.Equal(m_portal.Portal.baseURL + "/ContentWS/ContentWS.asmx", content.Endpoint.Address.Uri.ToString());

            manager.closeWebService<UploadWSSoapClient>();

            Assert.Equal(CommunicationState.Closed, upload.State);
            Assert.NotSame(upload, manager.addWebService<UploadWSSoapClient>());
            Assert.Same(content, manager.addWebService<ContentWSSoapClient>());
        }
    }
}
