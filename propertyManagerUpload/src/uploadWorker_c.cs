/*
 * Uploads one file to the upload web service on a background thread. iUploading, wired to DoWork,
 * first sends a header describing the whole upload, then reads the file in CHNKSIZE slices and
 * sends each one as a numbered chunk. All messages share one upload id, which is also the id a
 * cancel request names. Progress and cancellation are both checked after the header and after each
 * chunk.
 */
using System;
using System.Linq;
using System.IO;
using Microsoft.Win32;
using System.ComponentModel;

namespace propertyManagerUpload
{
    // Separates a source file into chunks handling upload to server.
    // It is derived from the BackgroundWorker which provides basic
    // layer to handling time consuming methods in the separate
    //  thread.
    public class uploadWorker_c : BackgroundWorker // BackgroundWorker provides basic layer to handling time consuming methods in the separate thread
    {

        /// <summary>
        /// Bytes per chunk; every chunk but the last is exactly this long.
        /// </summary>
        public const long CHNKSIZE = 2048000;

        /// <summary>
        /// Both worker flags must be set, since BackgroundWorker throws from ReportProgress and
        /// CancelAsync when they are false; iUploading runs once RunWorkerAsync is called.
        /// </summary>
        public uploadWorker_c(string loginSession, string catalogName, int supplierId, string userid, string fileName)
        {
            m_loginSession = loginSession;
            m_supplierName = catalogName;
            m_supplierID = supplierId;
            m_userID = userid;
            m_fileName = fileName;
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            this.DoWork += new DoWorkEventHandler(iUploading);
        }

        // The method separates the source file into several chunks and uploads 
        // every chunk to the server. It runs in the separate thread
        private void iUploading(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            UploadWS.UploadWSSoapClient ws = App.webServiceManager.addWebService<UploadWS.UploadWSSoapClient>();
            UploadWS.SupplierModelHeaderData uploadHeader = new UploadWS.SupplierModelHeaderData();
            Guid uploadId = Guid.NewGuid();

            FileInfo fileInfo = new FileInfo(m_fileName);
            long fileSize = fileInfo.Length;
            long sizeRest;
            // For a 5,000,000-byte file: 5,000,000 / 2,048,000 = 2, plus one gives 3 chunks.
            long numChunks = fileSize / CHNKSIZE + 1; // number of chunks
            // Drops the last four characters of the name, so "bolt.zip" gives "bolt"; a name
            // shorter than four characters makes Substring throw.
            string className = fileInfo.Name.Substring(0, fileInfo.Name.Length - 4);


            // chunk for support
            uploadHeader.Chunk = 0;
            uploadHeader.FileName = m_fileName;
            uploadHeader.SupplierModelId = className;
            uploadHeader.MessageId = Guid.NewGuid();
            uploadHeader.UploadId = uploadId;
            uploadHeader.SendersTimeStamp = DateTime.UtcNow;
            uploadHeader.SupplierId = m_supplierID;
            uploadHeader.SupplierName = m_supplierName;
            uploadHeader.UserId = m_userID;
            // The session string must be in GUID format, or this constructor throws before
            // anything is sent.
            uploadHeader.SessionId = new Guid(m_loginSession);
            uploadHeader.MessageType = UploadWS.UploadMessageType.SupplierModelHeader;
            uploadHeader.NumChunks = (int)numChunks;
            // The header goes out as chunk 0 before the file is opened; the data chunks that
            // follow are numbered from 1.
            ws.SendSupplierModelHeader(uploadHeader);

            worker.ReportProgress(1);

            if (worker.CancellationPending == true)
            {
                // Cancel action request
                ws.CancelUpload(uploadId);
                e.Cancel = true;
                return;
            }


            // Opened outside the try, so a failure here skips the finally; once the file is open,
            // the finally closes it on every exit, including cancellation and a failed send.
            FileStream sourceFile = File.OpenRead(m_fileName);
            try
            {
                int val;
                for (int numPerm = 0; numPerm < numChunks; ++numPerm)
                {

                    UploadWS.ChunkData uploadData = new UploadWS.ChunkData();
                    uploadData.Chunk = numPerm + 1;
                    uploadData.MessageId = Guid.NewGuid();
                    uploadData.MessageType = UploadWS.UploadMessageType.SupplierModelChunk;
                    uploadData.NumChunks = (int)numChunks;
                    uploadData.SendersTimeStamp = DateTime.UtcNow;
                    uploadData.UploadId = uploadId;

                    // Chunk k starts at byte (k-1)*CHNKSIZE, so chunk 3 above starts at 4,096,000.
                    sourceFile.Seek((uploadData.Chunk - 1) * CHNKSIZE, SeekOrigin.Begin);

                    // populating a part of byte array
                    int dataInc = 1;
                    if (uploadData.Chunk < uploadData.NumChunks)
                    {
                        sizeRest = CHNKSIZE;
                    }
                    else
                    {
                        // The last chunk holds only the remainder: 5,000,000 - 2*2,048,000 =
                        // 904,000 bytes.
                        sizeRest = (fileSize - (uploadData.Chunk - 1) * CHNKSIZE);
                    }

                    uploadData.Data = new byte[sizeRest];


                    // Copies byte by byte until end of file or until CHNKSIZE bytes are read, so a
                    // full chunk stops exactly at its array's length.
                    while ((val = sourceFile.ReadByte()) > -1)
                    {
                        uploadData.Data[dataInc - 1] = (Byte)val;
                        ++dataInc;
                        if (dataInc > CHNKSIZE)
                        {
                            break;
                        }
                    }

                    ws.SendDataChunk(uploadData);

                    // send a messages with the progress
                    double percent = (numPerm + 1.0) / numChunks * 100;
                    // Adding 0.5 rounds to the nearest percent: with 3 chunks, 33.33 after the
                    // first becomes 33, and the last gives 100.
                    int prog = (int)(percent + 0.5);
                    worker.ReportProgress(prog);
                    if (worker.CancellationPending == true)
                    {
                        // Cancel action request
                        ws.CancelUpload(uploadId);
                        e.Cancel = true;
                        return;
                    }

                }
            }
            finally
            {
                sourceFile.Close();
                // The pause runs after a finished upload and when an exception from a send passes
                // through, but not after a cancellation.
                if (!e.Cancel)
                {
                    // make it slow
                    System.Threading.Thread.Sleep(500);
                }
            }
        }

        private int m_supplierID = -1;
        private string m_loginSession;
        private string m_supplierName;
        private string m_userID;
        private string m_fileName;
    }
}
