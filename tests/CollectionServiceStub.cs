namespace AppStats.ConsoleApp.Uploader.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    /// <summary>
    /// Starts the stand-in for the collection web service from stubs/ on a free loopback port, with
    /// an uploads folder of its own, and stops it after the tests.
    /// </summary>
    public sealed class CollectionServiceStub : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();
        private readonly string uploadsFolder = Path.Combine(Path.GetTempPath(), "uploads-" + Guid.NewGuid().ToString("N"));

        public string Address { get; }

        public CollectionServiceStub()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // tests/bin/<Configuration>/net48/ lies four levels below the repository.
            string testFolder = AppDomain.CurrentDomain.BaseDirectory;
            string configuration = new DirectoryInfo(testFolder).Parent.Name;
            string dll = Path.GetFullPath(Path.Combine(testFolder, "..", "..", "..", "..",
                "stubs", "CollectionService", "bin", configuration, "net10.0", "CollectionService.dll"));
            var start = new ProcessStartInfo("dotnet", string.Format("\"{0}\" --urls {1} --uploads \"{2}\"", dll, Address, uploadsFolder))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            process = Process.Start(start);
            // Events arrive on another thread, hence the lock. The handler is attached before
            // BeginOutputReadLine so that no line is missed.
            process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            // "Now listening on" is the line ASP.NET Core hosting logs once the server is bound.
            if (!WaitForOutput("Now listening on"))
            {
                // A constructor that throws leaves no object for the caller to dispose, so the
                // process and folder are cleaned up here.
                Dispose();
                throw new Exception("the collection service stand-in did not start: " + Output);
            }
        }

        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        public bool WaitForOutput(string text)
        {
            // The loop polls every 100 ms up to 300 times, about 30 seconds, and stops early if
            // the process has exited; the last check catches text written during the final wait.
            for (int i = 0; i < 300 && !process.HasExited; i++)
            {
                if (Output.Contains(text))
                    return true;
                Thread.Sleep(100);
            }
            return Output.Contains(text);
        }

        /// <summary>The uploads stored for a user: app id, file name and content of each.</summary>
        public List<Tuple<int, string, string>> StoredUploads(string userID)
        {
            // Uploads are ordered by app id, so uploads of apps 9 and 7 come back as 7 then 9,
            // whatever order the folders are listed in.
            return Directory.GetDirectories(uploadsFolder)
                .Select(folder => Tuple.Create(XElement.Load(Path.Combine(folder, "upload.xml")), folder))
                .Where(upload => (string)upload.Item1.Element("UserID") == userID)
                .Select(upload => Tuple.Create((int)upload.Item1.Element("AppID"), (string)upload.Item1.Element("FileName"),
                    File.ReadAllText(Path.Combine(upload.Item2, "data"))))
                .OrderBy(upload => upload.Item1)
                .ToList();
        }

        public void Dispose()
        {
            // Kill only runs while the process is still alive.
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
            if (Directory.Exists(uploadsFolder))
                Directory.Delete(uploadsFolder, true);
        }
    }
}
