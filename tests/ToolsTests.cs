/*
 * Calls the Tools helpers directly, without running the exe. The first test applies three SetNode
 * paths to one document and checks the resulting XML.
 */
namespace AppStats.ConsoleApp.Uploader.Tests
{
    using System.Xml;
    using Xunit;

    public class ToolsTests
    {
        [Fact]
        public void SetNodeUpdatesAnExistingNodeAppendsUnderAnExistingParentAndLeavesDeeperPathsAlone()
        {
            var dom = new XmlDocument();
            dom.LoadXml("<XML><UID>old</UID></XML>");

            Tools.SetNode(ref dom, "/XML/UID", "new");
            Tools.SetNode(ref dom, "/XML/ProxyServer", "http://localhost:8080");
            // AppStats does not exist, so this path has no parent to append under, and the
            // expected XML has no trace of it.
            Tools.SetNode(ref dom, "/XML/AppStats/App", "lost");

            Assert.Equal("<XML><UID>new</UID><ProxyServer>http://localhost:8080</ProxyServer></XML>", dom.OuterXml);
        }

        [Fact]
        public void AddSiteRevAppendsTheConfiguredSiteRevision()
        {
            Assert.Equal("http://localhost/page.aspx?sr=1", Tools.AddSiteRev("http://localhost/page.aspx"));
        }
    }
}
