namespace AppStats.ConsoleApp.Uploader.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Xunit;

    public class UploadTests : IClassFixture<CollectionServiceStub>
    {
        private readonly CollectionServiceStub service;
        /// <summary>
        /// A new GUID per test instance is what separates this test's uploads in the shared store.
        /// </summary>
        private readonly string userID = Guid.NewGuid().ToString();

        public UploadTests(CollectionServiceStub service)
        {
            this.service = service;
        }

        [Fact]
        public void StatsFilesAreUploadedAndDeletedAndTheUpdaterInfoIsUploadedAndShredded()
        {
            using (var uploader = new Uploader())
            {
                string first = uploader.WriteFile("first.stats", "first app's stats");
                string second = uploader.WriteFile("second.stats", "second app's stats");
                string updaterInfo = uploader.WriteFile("updater.info", "updater info");
                WriteInstructions(uploader, "AUTO", "", service.Address + "/CollectionService.asmx", updaterInfo,
                    new UploadInstructions("7", first), new UploadInstructions("9", second));

                string log = uploader.Run();

                Assert.Contains("RecordFileData succeeded for file: second.stats", log);
                Assert.Contains("RAISEUpdaterAsst.exe Ended Successfully", log);
                // The app codes "7" and "9" are expected back as the ints 7 and 9, each with the
                // content written above.
                Assert.Equal(new[] { Tuple.Create(7, "first.stats", "first app's stats"), Tuple.Create(9, "second.stats", "second app's stats") },
                    service.StoredUploads(userID));
                // Stats files are expected to be deleted once uploaded.
                Assert.False(File.Exists(first));
                Assert.False(File.Exists(second));
                // The updater info was stored with app id 0, and is gone from the store after the shred.
                Assert.True(service.WaitForOutput("file UpdaterInfo.xml, app 0, user " + userID));
                // The updater info file itself stays on disk, unlike the stats files.
                Assert.True(File.Exists(updaterInfo));
            }
        }

        [Fact]
        public void AMissingStatsFileIsSkippedAndTheOthersStillGo()
        {
            using (var uploader = new Uploader())
            {
                string second = uploader.WriteFile("second.stats", "second app's stats");
                // missing.stats is never written, so app 7 has nothing to send, while app 9 is
                // still expected in the store. An empty UpdaterInfo leaves out the updater info
                // upload.
                WriteInstructions(uploader, "AUTO", "", service.Address + "/CollectionService.asmx", "",
                    new UploadInstructions("7", Path.Combine(uploader.Folder, "missing.stats")), new UploadInstructions("9", second));

                string log = uploader.Run();

                Assert.Contains("RAISEUpdaterAsst.exe Ended Successfully", log);
                Assert.Equal(new[] { Tuple.Create(9, "second.stats", "second app's stats") }, service.StoredUploads(userID));
            }
        }

        [Fact]
        public void ANonNumericAppCodeStopsThatAndEveryLaterUpload()
        {
            using (var uploader = new Uploader())
            {
                string first = uploader.WriteFile("first.stats", "first app's stats");
                string second = uploader.WriteFile("second.stats", "second app's stats");
                string updaterInfo = uploader.WriteFile("updater.info", "updater info");
                WriteInstructions(uploader, "AUTO", "", service.Address + "/CollectionService.asmx", updaterInfo,
                    new UploadInstructions("seven", first), new UploadInstructions("9", second));

                string log = uploader.Run();

                // The trim strips trailing whitespace and a run of dashes, so "...Ended In
                // Error\n-----\n" becomes "...Ended In Error"; the error must be the last thing
                // logged.
                Assert.EndsWith("RAISEUpdaterAsst.exe Ended In Error", log.Trim().TrimEnd('-').Trim());
                // Nothing is stored and neither file is deleted, so the bad code "seven" on the
                // first app stops app 9 as well.
                Assert.Empty(service.StoredUploads(userID));
                Assert.True(File.Exists(first));
                Assert.True(File.Exists(second));
            }
        }

        [Fact]
        public void ThroughTheProxyTheServiceIsReachedAtANameThatDoesNotResolve()
        {
            using (var uploader = new Uploader())
            {
                string first = uploader.WriteFile("first.stats", "first app's stats");
                WriteInstructions(uploader, "PROXY", service.Address, "http://collector.example/CollectionService.asmx", "",
                    new UploadInstructions("7", first));

                string log = uploader.Run();

                Assert.Contains("RAISEUpdaterAsst.exe Ended Successfully", log);
                Assert.Equal(new[] { Tuple.Create(7, "first.stats", "first app's stats") }, service.StoredUploads(userID));
                Assert.False(File.Exists(first));
            }
        }

        private void WriteInstructions(Uploader uploader, string proxyAccessType, string proxyServer, string asstWebService,
            string updaterInfo, params UploadInstructions[] uploads)
        {
            // WriteInstructions writes elements in the order UID, ProxyAccessType, ProxyServer,
            // UpdaterInfo, AsstWebService, then one App per upload holding AppCode and StatsLoc,
            // with UID taken from this test's userID.
            uploader.WriteFile("instructions.xml", new XElement("XML",
                new XElement("UID", userID),
                new XElement("ProxyAccessType", proxyAccessType),
                new XElement("ProxyServer", proxyServer),
                new XElement("UpdaterInfo", updaterInfo),
                new XElement("AsstWebService", asstWebService),
                new XElement("AppStats", uploads.Select(upload => new XElement("App",
                    new XElement("AppCode", upload.AppCode),
                    new XElement("StatsLoc", upload.StatsLoc))))).ToString());
        }
    }
}
