/*
 * Loads the instruction XML file once in the constructor, copying the single-valued settings found
 * under /XML into properties, and builds the per-app upload list the first time Uploads is read.
 * The constructor throws when the file is missing, so every constructed instance holds a loaded
 * document that Uploads can query.
 */
namespace AppStats.ConsoleApp.Uploader
{
    using System.Collections.Generic;
    using System.Xml;

    class Instructions
    {
        private XmlDocument instructions;

        public string UserID { get; set; }

        public string ProxyAccessType { get; set; }

        public string ProxyServer { get; set; }

        public string UpdaterInfo { get; set; }

        public string AsstWebService { get; set; }

        /// <summary>
        /// Reads the file path from StateData, which joins the executable's base directory with the
        /// configured file name.
        /// </summary>
        public Instructions()
            : this(StateData.InstructionFilenamePath)
        {

        }

        /// <summary>
        /// Cache for Uploads, empty until that property is first read.
        /// </summary>
        List<UploadInstructions> uploads = new List<UploadInstructions>();
        public Instructions(string instructionFilenamePath)
        {
            if (System.IO.File.Exists(instructionFilenamePath))
            {
                instructions = new XmlDocument();
                instructions.Load(instructionFilenamePath);

                // A node missing from the file reads as an empty string, because ReadNode falls
                // back to its default instead of throwing.
                this.UserID = Tools.ReadNode(instructions, "/XML/UID");
                this.ProxyAccessType = Tools.ReadNode(instructions, "/XML/ProxyAccessType");
                this.ProxyServer = Tools.ReadNode(instructions, "/XML/ProxyServer");
                this.UpdaterInfo = Tools.ReadNode(instructions, "/XML/UpdaterInfo");
                this.AsstWebService = Tools.ReadNode(instructions, "/XML/AsstWebService");
            }
            else
            {
                // throw error - could not find metafile
                throw new System.InvalidProgramException("could not find metafile");
            }
        }

        public List<UploadInstructions> Uploads
        {
            get
            {
                // An empty list marks "not loaded yet", so a file with no App nodes runs the query
                // again on each access and still returns an empty list.
                if (uploads.Count == 0)
                {
                    XmlNodeList xnodes = instructions.SelectNodes("/XML/AppStats/App");
                    foreach (XmlNode xnode in xnodes)
                    {
                        // Each /XML/AppStats/App node yields one entry, and a missing AppCode or
                        // StatsLoc child gives an empty string.
                        uploads.Add(new UploadInstructions(
                            Tools.ReadNode(xnode, "AppCode"),
                            Tools.ReadNode(xnode, "StatsLoc")));
                    }
                }
                // The same list instance is returned each time, so changes a caller makes to it
                // persist.
                return uploads;
            }
        }
    }

    public class UploadInstructions
    {
        public string AppCode { get; set; }
        public string StatsLoc { get; set; }

        public UploadInstructions(string appCode, string statsLoc)
        {
            this.AppCode = appCode;
            this.StatsLoc = statsLoc;
        }
    }
}
