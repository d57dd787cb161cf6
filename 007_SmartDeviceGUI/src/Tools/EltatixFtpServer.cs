/*
 * Serves the device's tests over FTP as XML files and imports XML files that clients upload. A
 * listing shows one synthetic readme.txt entry and one entry per test. Downloads export the
 * matching test to a temporary file and stream it out. Uploads are saved to the working directory
 * and queued. A thread-pool worker started by the constructor drains that queue into the test
 * manager. The Dirty flag, reported through readme.txt, is raised by deletes, uploads and imports
 * and cleared by a listing, so a client can poll whether its last listing is stale.
 */
using System;
using Evlevex;
using Node;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using EltatixStorage;
using System.Text;
using System.Threading;
using Microsoft.WindowsCE.Forms;

namespace SmartDeviceGUI.Tools
{
    public class EltatixFtpServer : FtpServer
    {
        /// <summary>
        /// Callbacks the host passes in to show status text and a progress value. Either may be
        /// null, and SetInfo and SetProgress then do nothing.
        /// </summary>
        public delegate void SetTxt(string message);
        public delegate void SetInt(int value);

        EltatixStorage.TestManager testManager;
        SetTxt setInfo;
        SetInt setProgress;
        string UserName;
        string Password;
        string Id1;
        string Id2;
        string Id3;
        string Id4;
        /// <summary>
        /// Upload file names waiting for ImportWorker. Store enqueues and ImportWorker dequeues,
        /// both under a lock on this queue.
        /// </summary>
        Queue<string> importList = new Queue<string>();
        bool RunImportWorker = true;
        bool Dirty = true;
        /// <summary>
        /// The same delegate instance is kept so Dispose can remove exactly what the constructor
        /// added.
        /// </summary>
        private Action<int, String> ExportEventHandler;
        string ImportFilePath = "";
        bool IsImporting = false;


        public EltatixFtpServer(EltatixStorage.TestManager _testManager, SetTxt _setInfo, SetInt _setProgress,
            string userName, string password, string id1, string id2, string id3, string id4)
        {
            testManager = _testManager;
            ExportEventHandler = new Action<int, string>(testManager_ExportNotifyProgress);
            testManager.ExportNotifyProgress += ExportEventHandler;

            setInfo = _setInfo;
            setProgress = _setProgress;
            UserName = userName;
            Password = password;
            Id1 = id1;
            Id2 = id2;
            Id3 = id3;
            Id4 = id4;
            // The worker loops until Dispose clears RunImportWorker.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ImportWorker));
        }

        /// <summary>
        /// Export progress from the test manager is forwarded to the same callbacks the FTP
        /// transfers use.
        /// </summary>
        private void testManager_ExportNotifyProgress(int arg1, string arg2)
        {
            SetProgress(arg1);
            SetInfo(arg2);
        }

        void SetInfo(string message)
        {
            if (setInfo != null)
                setInfo(message);
        }

        void SetProgress(int value)
        {
            if (setProgress != null)
                setProgress(value);
        }

        /// <summary>
        /// The client path is matched by removing every '/' and comparing with the listed name.
        /// Only the first matching test is deleted, and an unknown name is silently ignored. Dirty
        /// is set even when nothing was deleted.
        /// </summary>
        protected override void Delete(string pathname)
        {
            Dirty = true;
            Test delT = null;
            foreach (Test t in testManager.TestList)
                if (GetFileName(t) + ".xml" == pathname.Replace("/", ""))
                {
                    delT = t;
                    break;
                }
            if (delT != null)
            {
                SetInfo("Deleting: " + delT.Name);
                testManager.Delete(delT);
            }
        }

        protected override void List(string pathname, TextWriter output)
        {
            SetInfo("Connected");
            // The readme entry's name carries Id1 to Id4 separated by commas, so a client learns
            // them from the listing alone.
            string readme = Id1 + "," + Id2 + "," + Id3 + "," + Id4 + ",readme.txt";
            WriteFileInfo(output, 0, default(DateTime), readme);

            foreach (Test t in testManager.TestList)
            {
                string name = t.Name;
                // The size column carries the test's duration in whole seconds rather than a byte
                // count. The date column carries the test's start time.
                WriteFileInfo(output, (int)t.Duration.TotalSeconds, t.Start, GetFileName(t) + ".xml");
            }
            Dirty = false;
        }

        /// <summary>
        /// Listed file names are this value plus ".xml", so List, Delete and Retreive all depend on
        /// it producing the same string. A test named "Run" becomes "Run" followed by its start
        /// time in the yyyy-MM-dd_HH-mm-ss pattern.
        /// </summary>
        private string GetFileName(Test t)
        {
            return t.Name + t.Start.ToString("yyyy-MM-dd_HH-mm-ss");
        }

        protected override void Retreive(string pathname, Stream output)
        {
            foreach (Test t in testManager.TestList)
                if (GetFileName(t) + ".xml" == pathname.Replace("/", ""))
                {
                    SetProgress(0);
                    SetInfo("Exporting: " + t.Name);

                    // One fixed temporary name is used, and the finally block below deletes it.
                    testManager.ExportXml(t, "tempFTPfile.xml");
                    FileStream infile = File.OpenRead("tempFTPfile.xml");

                    int read;
                    byte[] buffer = new byte[8192];

                    try
                    {
                        while ((read = infile.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            SetInfo("Transfering: " + t.Name);
                            output.Write(buffer, 0, read);
                            // The percentage comes from bytes read so far. For example, after
                            // 16384 of 65536 bytes it is 25.
                            SetProgress((int)(100.0 * infile.Position / infile.Length));
                        }
                    }
                    finally
                    {
                        // Also when the client goes away mid-transfer, so the next export can
                        // write the temp file again.
                        infile.Close();
                        File.Delete("tempFTPfile.xml");
                    }

                    SetProgress(100);
                    SetInfo(t.Name + " Transfered");
                    return;
                }

            // Reached only when no test matched. The status text's first line is the number of
            // queued files plus one while an import runs, then the file being imported. With two
            // queued files and "a.xml" importing, it reads "3 a.xml". The second line is the Dirty
            // flag.
            if (pathname.Contains("readme.txt"))
            {
                string text = (importList.Count + (IsImporting ? 1 : 0)).ToString() + " " + (IsImporting ? ImportFilePath : "");
                text += "\r\n" + Dirty.ToString();
                text += "\r\nthis file is for internal use only\r\n";
                byte[] buffer = Encoding.UTF8.GetBytes(text);
                output.Write(buffer, 0, buffer.Length);
            }
        }

        protected override void Store(string pathname, Stream input)
        {
            Dirty = true;
            try
            {
                // Any directory part is dropped, so the upload always lands in the working
                // directory under its bare name.
                string fileName = Path.GetFileName(pathname.Replace('/', Path.DirectorySeparatorChar));
                if (fileName.Length == 0 || fileName == "." || fileName == "..")
                    throw new ArgumentException("Invalid file name", "pathname");

                if (File.Exists(fileName))
                    File.Delete(fileName);
                FileStream outFile = File.OpenWrite(fileName);

                SetInfo("Receiving file: " + fileName);

                int read;
                int i = 0;
                byte[] buffer = new byte[8192];
                try
                {
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        outFile.Write(buffer, 0, read);
                        // The total size is unknown, so progress simply cycles 0, 1, …, 100 and
                        // then back to 0, one step per 8192-byte chunk.
                        SetProgress(i++);
                        if (i > 100)
                            i = 0;
                    }
                }
                finally
                {
                    // Also when the upload breaks off, so the file is not left open.
                    outFile.Close();
                }
                SetProgress(100);
                SetInfo("File received, start import");

                // The file is queued only after it is fully written and closed, so the worker
                // never opens a partial file.
                lock (importList)
                    importList.Enqueue(fileName);
            }
            catch (Exception ex)
            {
                // Failures are logged and passed on, so the client is told the upload failed; the
                // file is not queued.
                Logger.Write("FTP", "", Logger.LogLevel.ERROR, "Could not store file", ex);
                throw;
            }
        }

        protected override bool Login(string username, string password)
        {
            return username == UserName && password == Password;
        }

        protected void ImportWorker(object state)
        {
            while (RunImportWorker)
            {
                try
                {
                    // Only this worker dequeues, so a non-empty count cannot become empty before
                    // the Dequeue below.
                    if (importList.Count > 0)
                    {
                        string fileName = "";
                        lock (importList)
                        {
                            fileName = importList.Dequeue();
                            // The flag and the path are set together with the dequeue. Status
                            // readers therefore do not see the file counted neither as queued nor
                            // as importing.
                            IsImporting = true;
                            ImportFilePath = fileName;
                        }

                        if (File.Exists(fileName))
                        {
                            Logger.Write("FTP", "Start import of: " + fileName);
                            IMPORT_RES res = testManager.ImportXml(fileName);
                            SetInfo("File imported:" + fileName + " " + res.ToString());
                            SetProgress(100);
                            Logger.Write("FTP", fileName + " imported (" + res.ToString() + ")");
                            // The uploaded file is removed whatever ImportXml returned. Its result
                            // is only logged and shown.
                            File.Delete(fileName);
                            Dirty = true;
                        }
                        // Also cleared when the file was gone, so no import is reported that
                        // never runs.
                        IsImporting = false;
                    }
                    else
                        Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    // An exception is logged and the loop continues with the next file.
                    Logger.Write("FTP ImportWorker", "", Logger.LogLevel.ERROR, "Could not import file", ex);
                }
            }
        }


        protected override void Dispose(bool disposing)
        {
            testManager.ExportNotifyProgress -= ExportEventHandler;
            // This only stops the worker loop. An import already running finishes first.
            RunImportWorker = false;
            base.Dispose(disposing);
        }
    }
}
