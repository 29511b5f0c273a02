/*
 * Gives each test its own temp folder holding copies of the built exe and its config, plus
 * whatever input files the test writes there. Run starts the exe under Mono in that folder and
 * returns the log it leaves there. Dispose deletes the folder and everything in it.
 */
namespace AppStats.ConsoleApp.Uploader.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Runs a copy of the built RAISEUpdaterAsst.exe in a folder of its own, as the README starts it.
    /// </summary>
    public sealed class Uploader : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "uploader-" + Guid.NewGuid().ToString("N"));

        public Uploader()
        {
            Directory.CreateDirectory(Folder);
            // File.Copy throws if either file is missing, so the build must place both next to the
            // test assembly.
            foreach (var file in new[] { "RAISEUpdaterAsst.exe", "RAISEUpdaterAsst.exe.config" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Folder, file));
            }
        }

        public string WriteFile(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Runs the exe to its end and returns its log.</summary>
        public string Run()
        {
            // Run reads the log from Folder, so the exe is expected to write it in its working
            // directory.
            var start = new ProcessStartInfo("mono", "RAISEUpdaterAsst.exe") { WorkingDirectory = Folder, UseShellExecute = false };
            // MONO_IOMAP=all has Mono match file names without regard to case and accept
            // backslashes as separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(start))
            {
                // 60000 ms gives the exe one minute before it is killed.
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException("RAISEUpdaterAsst.exe did not end");
                }
                // A run that logs "Ended In Error" must still exit with 0, or Run throws before
                // the log is read.
                if (process.ExitCode != 0)
                {
                    throw new Exception("RAISEUpdaterAsst.exe exited with " + process.ExitCode);
                }
            }
            return File.ReadAllText(Path.Combine(Folder, "RAISEUpdaterAsst.log"));
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
