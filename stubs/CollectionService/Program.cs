// A stand-in for the collection web service that RAISEUpdaterAsst.exe uploads to, which can't be
// had here. SoapCore serves its three operations; each upload is kept in a folder of its own under
// the uploads folder (setting "uploads", default uploads/ beside this program): its bytes in "data"
// and its user id, app id and file name in "upload.xml". No sign-in is checked.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using SoapCore;

namespace CollectionService
{
    [ServiceContract(Namespace = "http://collector.example/webservices/")]
    public interface ICollectionService
    {
        [OperationContract]
        string RecordFileData(byte[] fileAsBinary, int appID, string generatedUserID, string fileName, bool isUserInfo, string username, string password, out int uploadID);

        [OperationContract]
        int ReadUploadSize(int uploadID, string username, string password);

        [OperationContract]
        string ShredUserData(int uploadID, string username, string password);
    }

    public class UploadStore : ICollectionService
    {
        private readonly string folder;
        private int lastUploadID;

        public UploadStore(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
            lastUploadID = Directory.GetDirectories(folder)
                .Select(d => int.TryParse(Path.GetFileName(d), out int id) ? id : 0)
                .DefaultIfEmpty().Max();
        }

        public string RecordFileData(byte[] fileAsBinary, int appID, string generatedUserID, string fileName, bool isUserInfo, string username, string password, out int uploadID)
        {
            uploadID = Interlocked.Increment(ref lastUploadID);
            string uploadPath = Directory.CreateDirectory(UploadPath(uploadID)).FullName;
            File.WriteAllBytes(Path.Combine(uploadPath, "data"), fileAsBinary);
            new XElement("Upload",
                new XElement("AppID", appID),
                new XElement("UserID", generatedUserID),
                new XElement("FileName", fileName),
                new XElement("IsUserInfo", isUserInfo)).Save(Path.Combine(uploadPath, "upload.xml"));
            Show("RecordFileData", uploadID, username, fileName, appID, generatedUserID, fileAsBinary.Length);
            return "Recorded upload " + uploadID;
        }

        public int ReadUploadSize(int uploadID, string username, string password)
        {
            int size = (int)new FileInfo(Path.Combine(UploadPath(uploadID), "data")).Length;
            Show("ReadUploadSize", uploadID, username, size: size);
            return size;
        }

        public string ShredUserData(int uploadID, string username, string password)
        {
            Directory.Delete(UploadPath(uploadID), true);
            Show("ShredUserData", uploadID, username);
            return "Shredded upload " + uploadID;
        }

        private string UploadPath(int uploadID)
        {
            return Path.Combine(folder, uploadID.ToString());
        }

        private static void Show(string operation, int uploadID, string username, string fileName = null, int? appID = null, string userID = null, int? size = null)
        {
            Console.WriteLine("{0}: upload {1}, file {2}, app {3}, user {4}, size {5}, username {6}",
                operation, uploadID, fileName, appID, userID, size, username);
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<ICollectionService>(
                new UploadStore(builder.Configuration["uploads"] ?? Path.Combine(AppContext.BaseDirectory, "uploads")));
            var app = builder.Build();
            ((IApplicationBuilder)app).UseSoapEndpoint<ICollectionService>("/CollectionService.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
            app.Run();
        }
    }
}
