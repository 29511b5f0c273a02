namespace AppStats.ConsoleApp.Uploader.AppStats.Services.CollectionService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CollectionServiceSoap", Namespace="http://collector.example/webservices/")]
    public partial class CollectionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RecordFileDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadUploadSizeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ShredUserDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public CollectionService() {
            this.Url = global::AppStats.ConsoleApp.Uploader.Properties.Settings.Default.AppStats_ConsoleApp_Uploader_AppStats_Services_CollectionService_CollectionService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event RecordFileDataCompletedEventHandler RecordFileDataCompleted;
        
        /// <remarks/>
        public event ReadUploadSizeCompletedEventHandler ReadUploadSizeCompleted;
        
        /// <remarks/>
        public event ShredUserDataCompletedEventHandler ShredUserDataCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://collector.example/webservices/RecordFileData", RequestNamespace="http://collector.example/webservices/", ResponseNamespace="http://collector.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RecordFileData([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileAsBinary, int appID, string generatedUserID, string fileName, bool isUserInfo, string username, string password, out int uploadID) {
            object[] results = this.Invoke("RecordFileData", new object[] {
                        fileAsBinary,
                        appID,
                        generatedUserID,
                        fileName,
                        isUserInfo,
                        username,
                        password});
            uploadID = ((int)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RecordFileDataAsync(byte[] fileAsBinary, int appID, string generatedUserID, string fileName, bool isUserInfo, string username, string password) {
            this.RecordFileDataAsync(fileAsBinary, appID, generatedUserID, fileName, isUserInfo, username, password, null);
        }
        
        /// <remarks/>
        public void RecordFileDataAsync(byte[] fileAsBinary, int appID, string generatedUserID, string fileName, bool isUserInfo, string username, string password, object userState) {
            if ((this.RecordFileDataOperationCompleted == null)) {
                this.RecordFileDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecordFileDataOperationCompleted);
            }
            this.InvokeAsync("RecordFileData", new object[] {
                        fileAsBinary,
                        appID,
                        generatedUserID,
                        fileName,
                        isUserInfo,
                        username,
                        password}, this.RecordFileDataOperationCompleted, userState);
        }
        
        private void OnRecordFileDataOperationCompleted(object arg) {
            if ((this.RecordFileDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecordFileDataCompleted(this, new RecordFileDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://collector.example/webservices/ReadUploadSize", RequestNamespace="http://collector.example/webservices/", ResponseNamespace="http://collector.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ReadUploadSize(int uploadID, string username, string password) {
            object[] results = this.Invoke("ReadUploadSize", new object[] {
                        uploadID,
                        username,
                        password});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ReadUploadSizeAsync(int uploadID, string username, string password) {
            this.ReadUploadSizeAsync(uploadID, username, password, null);
        }
        
        /// <remarks/>
        public void ReadUploadSizeAsync(int uploadID, string username, string password, object userState) {
            if ((this.ReadUploadSizeOperationCompleted == null)) {
                this.ReadUploadSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadUploadSizeOperationCompleted);
            }
            this.InvokeAsync("ReadUploadSize", new object[] {
                        uploadID,
                        username,
                        password}, this.ReadUploadSizeOperationCompleted, userState);
        }
        
        private void OnReadUploadSizeOperationCompleted(object arg) {
            if ((this.ReadUploadSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadUploadSizeCompleted(this, new ReadUploadSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://collector.example/webservices/ShredUserData", RequestNamespace="http://collector.example/webservices/", ResponseNamespace="http://collector.example/webservices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ShredUserData(int uploadID, string username, string password) {
            object[] results = this.Invoke("ShredUserData", new object[] {
                        uploadID,
                        username,
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ShredUserDataAsync(int uploadID, string username, string password) {
            this.ShredUserDataAsync(uploadID, username, password, null);
        }
        
        /// <remarks/>
        public void ShredUserDataAsync(int uploadID, string username, string password, object userState) {
            if ((this.ShredUserDataOperationCompleted == null)) {
                this.ShredUserDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShredUserDataOperationCompleted);
            }
            this.InvokeAsync("ShredUserData", new object[] {
                        uploadID,
                        username,
                        password}, this.ShredUserDataOperationCompleted, userState);
        }
        
        private void OnShredUserDataOperationCompleted(object arg) {
            if ((this.ShredUserDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ShredUserDataCompleted(this, new ShredUserDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void RecordFileDataCompletedEventHandler(object sender, RecordFileDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RecordFileDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RecordFileDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public int uploadID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void ReadUploadSizeCompletedEventHandler(object sender, ReadUploadSizeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadUploadSizeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadUploadSizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void ShredUserDataCompletedEventHandler(object sender, ShredUserDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShredUserDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ShredUserDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
