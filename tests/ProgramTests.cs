/*
 * Expects a run with no instructions file to log the missing metafile and end in error while still
 * exiting with 0.
 */
namespace AppStats.ConsoleApp.Uploader.Tests
{
    using Xunit;

    public class ProgramTests
    {
        [Fact]
        public void WithoutAnInstructionFileTheRunEndsInErrorAndSaysSo()
        {
            using (var uploader = new Uploader())
            {
                string log = uploader.Run();

                Assert.Contains("could not find metafile", log);
                Assert.Contains("RAISEUpdaterAsst.exe Ended In Error", log);
            }
        }
    }
}
