/*
 * Static helpers that read and write XML values by XPath, add a site-revision query string,
 * reverse strings and append timestamped entries to a log file. The ReadNode overloads all resolve
 * through the XmlNode or XmlDocument versions, returning the first matching node's InnerText or a
 * default when nothing matches, and the two-argument forms use an empty string as that default.
 * Log does nothing unless StateData.LoggingOn is true.
 */
namespace AppStats.ConsoleApp.Uploader
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Xml;

    public class Tools
    {
        public static string ReadNode(XmlNode node, string xPath, string defaultValue)
        {
            // A relative xPath such as "AppCode" is evaluated from this node, and only the first
            // match is used.
            XmlNode valuenode = node.SelectSingleNode(xPath);
            if (valuenode == null)
            {
                return defaultValue;
            }
            else
            {
                return valuenode.InnerText;
            }
        }

        public static string ReadNode(XmlNode node, string xPath)
        {
            return ReadNode(node, xPath, "");
        }

        public static string ReadNode(XmlDocument dom, string xPath, string defaultValue)
        {
            // A null document yields the default, while the XmlNode overload has no such check.
            if (dom == null)
                return defaultValue;

            XmlNode node = dom.SelectSingleNode(xPath);
            if (node == null)
            {
                return defaultValue;
            }
            else
            {
                return node.InnerText;
            }
        }

        public static string ReadNode(XmlDocument dom, string xPath)
        {
            return ReadNode(dom, xPath, "");
        }

        public static string ReadNode(string data, string xPath, string defaultValue)
        {
            XmlDocument dom = new XmlDocument();
            // LoadXml throws on malformed text, so callers get an exception rather than the
            // default.
            dom.LoadXml(data);

            return ReadNode(dom, xPath, defaultValue);
        }

        public static string ReadNode(string data, string xPath)
        {
            XmlDocument dom = new XmlDocument();
            dom.LoadXml(data);
            return ReadNode(dom, xPath, "");
        }

        /// <summary>
        /// Updates the text of an existing node, otherwise creates only its last element under a
        /// parent that already exists. For "/XML/UID" with /XML present, tailpos is 4, the parent
        /// path is "/XML" and the new element is "UID".
        /// </summary>
        public static void SetNode(ref XmlDocument dom, string xPath, string setValue)
        {
            //set appropriate value if xpath exists
            XmlNode xPathNode = dom.SelectSingleNode(xPath);
            if (xPathNode != null)
            {
                xPathNode.InnerText = setValue;
                return;
            }
            //we need to add a new node; determine tail node
            int tailpos = xPath.LastIndexOf("/");
            // A path with no slash, or only a leading one such as "/XML" (tailpos 0), is left
            // unchanged.
            if (tailpos <= 0)
            {
                //don't know how to handle this
                return;
            }
            //verify xpath exists to the parent
            String parentXpath = xPath.Substring(0, tailpos);
            XmlNode parentNode = dom.SelectSingleNode(parentXpath);
            // Only one level is created, so a missing parent leaves the document as it was.
            if (parentNode == null)
            {
                //don't know how to handle this
                return;
            }
            //add the element node
            String tailName = xPath.Substring(tailpos + 1);
            // The text after the last slash becomes the literal element name, so it must be a
            // plain element name.
            XmlNode tailNode = dom.CreateNode(XmlNodeType.Element, tailName, null);
            tailNode.InnerText = setValue;
            parentNode.AppendChild(tailNode);
        }

        public static String SiteRev
        {
            get
            {
                return ConfigurationManager.AppSettings["siteRev"];
            }
        }

        public static string AddSiteRev(string url)
        {
            // For example, "page.aspx" with siteRev "12" gives "page.aspx?sr=12".
            return string.Format("{0}?sr={1}", url, SiteRev);
        }

        public static string Reverse(string stringToReverse)
        {
            // A null argument throws here.
            char[] charArray = stringToReverse.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        public static void Log(string msg)
        {
            if (StateData.LoggingOn)
            {
                string filenamePath = StateData.LogFilenamePath;
                // Both branches write the same entry, a blank line with the timestamp, then the
                // message and a separator line. They differ only in creating the file or appending
                // to it.
                if (!File.Exists(filenamePath))
                {
                    using (StreamWriter writer = File.CreateText(filenamePath))
                    {
                        writer.Write("\r\n{0} ", DateTime.Now.ToString());
                        writer.WriteLine(" :{0}", msg);
                        writer.WriteLine("--------------------------------------------------------------");
                    }
                }
                else
                {
                    using (StreamWriter w = File.AppendText(filenamePath))
                    {
                        w.Write("\r\n{0} ", DateTime.Now.ToString());
                        w.WriteLine(" :{0}", msg);
                        w.WriteLine("--------------------------------------------------------------");
                    }
                }
            }

        }

        public static void Log(Exception ex)
        {
            // Takes the inner exception's stack trace when there is one, but always the outer
            // exception's message.
            string trace = (ex.InnerException != null ? ex.InnerException.StackTrace : ex.StackTrace);
            string msg = string.Format("{0}\r\n :{1}", ex.Message, trace);
            Log(msg);
        }
    }
}
