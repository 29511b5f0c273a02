/*
 * Console entry point that reads the instruction file, uploads each listed statistics file to the
 * collection web service, then uploads the updater info file. Main logs the start and the end and
 * catches any exception thrown while loading or uploading, so one failing call ends the rest of
 * the run but still leaves a log entry. ProcessUploads builds one client through
 * GetCollectionService and reuses it for every call.
 */
namespace AppStats.ConsoleApp.Uploader
{
    using global::AppStats.ConsoleApp.Uploader.AppStats.Services.CollectionService;
    using System;
    using System.IO;
    using System.Net;

    internal class Program
    {
        private static void Main(string[] args)
        {
            try
            {
                Tools.Log("RAISEUpdaterAsst.exe Started");

                // Throws when the instruction file is missing, and the catch below logs it.
                var instructions = new Instructions(StateData.InstructionFilenamePath);
                ProcessUploads(instructions);

                Tools.Log("RAISEUpdaterAsst.exe Ended Successfully");
            }
            catch (Exception exc)
            {
                // display naked error - not expected
                Tools.Log(exc);
                Tools.Log("RAISEUpdaterAsst.exe Ended In Error");
            }
        }

        private static void ProcessUploads(Instructions instructions)
        {
            // have to set the proxy server and credentials or else the service call will fail
            string username = StateData.Username;
            string password = StateData.Password;

            var collectorServ = GetCollectionService(instructions.AsstWebService, instructions.ProxyAccessType, instructions.ProxyServer);

            FileInfo fileInfo;
            byte[] content;
            string srcFileUploadPath;
            // Overwritten by each RecordFileData call through its out parameter, then passed to
            // the calls that follow.
            int uploadID = 0;
            int filesize;
            // Stays false for the per-app files and is set true only for the updater info upload.
            bool isUserInfo = false;
            string fileName;
            foreach (var upload in instructions.Uploads)
            {
                srcFileUploadPath = upload.StatsLoc;
                // A listed file that is not on disk is skipped without a log entry.
                if (File.Exists(srcFileUploadPath))
                {
                    fileInfo = new FileInfo(srcFileUploadPath);
                    content = File.ReadAllBytes(srcFileUploadPath);
                    fileName = fileInfo.Name;
                    Tools.Log(string.Format("RecordFileData attempted for file: {0}", fileName));
                    // Convert.ToInt32 throws on a non-numeric AppCode, which stops all remaining
                    // uploads through Main's catch.
                    collectorServ.RecordFileData(content, Convert.ToInt32(upload.AppCode), instructions.UserID,
                        fileName, isUserInfo, username, password, out uploadID);
                    // The local file is deleted only when the server-reported size matches its
                    // length, so a short upload keeps the file for the next run.
                    filesize = collectorServ.ReadUploadSize(uploadID, username, password);
                    Tools.Log(string.Format("RecordFileData succeeded for file: {0}", fileName));
                    // For example, a 2048-byte file that the server reports as 2000 stays on disk.
                    if (filesize == content.Length)
                    {
                        File.Delete(srcFileUploadPath);
                    }
                }
            }

            // This file is sent under app ID 0, using the configured file name instead of the
            // local one.
            var updInfo = instructions.UpdaterInfo;
            if (File.Exists(updInfo))
            {
                content = File.ReadAllBytes(updInfo);
                isUserInfo = true;
                Tools.Log(string.Format("RecordFileData attempted for file: {0}", StateData.UpdaterInfoFilename));
                collectorServ.RecordFileData(content, 0, instructions.UserID,
                    StateData.UpdaterInfoFilename, isUserInfo, username, password, out uploadID);
                // The returned size is discarded here and the local file is not deleted.
                collectorServ.ReadUploadSize(uploadID, username, password);
                Tools.Log(string.Format("RecordFileData succeeded for file: {0}", StateData.UpdaterInfoFilename));
                // Uses the uploadID returned by the updater info upload, and its string result is
                // ignored.
                collectorServ.ShredUserData(uploadID, username, password);
            }
        }

        /// <summary>
        /// Creates a client and sets its address and proxy from the instruction values. "AUTO" uses
        /// the system default proxy and "PROXY" uses the given server. Any other value leaves Proxy
        /// as the client created it.
        /// </summary>
        private static CollectionService GetCollectionService(string asstWebService, string proxyAccessType, string proxyServer)
        {
            var collectorServ = new CollectionService();
            // Replaces the settings-file address set by the constructor, and the client's Url
            // setter may turn off default credentials when moving from a localhost address to
            // another host.
            collectorServ.Url = asstWebService;

            switch (proxyAccessType)
            {
                case ("AUTO"):
                    collectorServ.Proxy = WebRequest.DefaultWebProxy;
                    break;

                case ("PROXY"):
                    collectorServ.Proxy = new WebProxy(proxyServer);
                    break;
            }
            return collectorServ;
        }
    }
}
