// Stand-in for the content portal's web server: serves the settings document for a CAD version
// and the upload service (ContentWS/UploadWS.asmx: SendSupplierModelHeader, SendDataChunk,
// CancelUpload, SOAP 1.1) that propertyManagerUpload calls; a finished upload is written to a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace PortalStandIn
{
    public class portalStandIn_c
    {
        private class upload_c
        {
            public string m_fileName;
            public Dictionary<int, byte[]> m_chunks = new Dictionary<int, byte[]>();
        }

        private static readonly XNamespace m_soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly Dictionary<Guid, upload_c> m_uploads = new Dictionary<Guid, upload_c>();
        private readonly string m_outDir;
        private WebApplication m_app;

        // usage: PortalStandIn <port> <outDir> <cert.pem> <key.pem>
        public static void Main(string[] args)
        {
            portalStandIn_c portal = start(Int32.Parse(args[0]), args[1], args[2], args[3]);
            Console.WriteLine("portal stand-in at " + portal.baseURL + ", writing uploads to " + args[1]);
            portal.m_app.WaitForShutdown();
        }

        // Listens on 127.0.0.1:port (0 picks a free port) over https with the given certificate.
        public static portalStandIn_c start(int port, string outDir, string certFile, string keyFile)
        {
            portalStandIn_c portal = new portalStandIn_c(outDir);
            X509Certificate2 cert = X509Certificate2.CreateFromPemFile(certFile, keyFile);
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port, l => l.UseHttps(cert)));
            portal.m_app = builder.Build();
            portal.m_app.MapGet("/{**path}", (string path) => path.EndsWith(".xml")
                ? Results.Text("<settings><serviceurl>" + portal.baseURL + "</serviceurl></settings>", "text/xml")
                : Results.NotFound());
            portal.m_app.MapPost("/ContentWS/UploadWS.asmx", portal.iUploadWS);
            portal.m_app.Start();
            return portal;
        }

        private portalStandIn_c(string outDir)
        {
            m_outDir = outDir;
        }

        public string baseURL
        {
            get
            {
                return m_app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            }
        }

        public void stop()
        {
            m_app.StopAsync().Wait();
        }

        private async Task<IResult> iUploadWS(HttpRequest request)
        {
            XDocument doc = await XDocument.LoadAsync(request.Body, LoadOptions.None, default);
            XElement call = doc.Root.Element(m_soap + "Body").Elements().First();
            lock (m_uploads)
            {
                if (call.Name.LocalName == "SendSupplierModelHeader")
                {
                    upload_c upload = new upload_c();
                    // The header names the file by its full path on the sender's machine.
                    upload.m_fileName = iField(call, "FileName").Split('/', '\\').Last();
                    m_uploads[Guid.Parse(iField(call, "UploadId"))] = upload;
                }
                else if (call.Name.LocalName == "SendDataChunk")
                {
                    Guid uploadId = Guid.Parse(iField(call, "UploadId"));
                    if (!m_uploads.ContainsKey(uploadId))
                    {
                        return iFault("Unknown upload " + uploadId);
                    }
                    upload_c upload = m_uploads[uploadId];
                    upload.m_chunks[Int32.Parse(iField(call, "Chunk"))] = Convert.FromBase64String(iField(call, "Data"));
                    if (upload.m_chunks.Count == Int32.Parse(iField(call, "NumChunks")))
                    {
                        File.WriteAllBytes(Path.Combine(m_outDir, upload.m_fileName),
                            upload.m_chunks.OrderBy(c => c.Key).SelectMany(c => c.Value).ToArray());
                        m_uploads.Remove(uploadId);
                    }
                }
                else if (call.Name.LocalName == "CancelUpload")
                {
                    m_uploads.Remove(Guid.Parse(iField(call, "uploadId")));
                }
                else
                {
                    return iFault("Unknown call " + call.Name.LocalName);
                }
            }
            XElement reply = new XElement(call.Name.Namespace + (call.Name.LocalName + "Response"));
            return iEnvelope(reply, 200);
        }

        // Fields are found by name at any depth, whatever the name of the parameter element holding them.
        private static string iField(XElement call, string name)
        {
            XElement field = call.Descendants().FirstOrDefault(el => el.Name.LocalName == name);
            return field == null ? "" : field.Value;
        }

        private static IResult iFault(string message)
        {
            return iEnvelope(new XElement(m_soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", message)), 500);
        }

        private static IResult iEnvelope(XElement content, int status)
        {
            XDocument envelope = new XDocument(new XElement(m_soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", m_soap.NamespaceName),
                new XElement(m_soap + "Body", content)));
            return Results.Text(envelope.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8", null, status);
        }
    }
}
