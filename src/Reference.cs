namespace RENVELIN.RD.Cool.SystemInfoLib {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WRISP2OMMediatorSoap", Namespace="http://wrisp.wra.gov.tw/")]
    public class WRISP2OMMediator : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetTicketNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveEGSPInvokeOperationCompleted;
        
        public WRISP2OMMediator(string url) {
            this.Url = url;
        }
        
        public WRISP2OMMediator() {
            this.Url = "http://localhost:24686/cp/WRISP2OMMediator.asmx";
        }
        
        public event GetTicketNoCompletedEventHandler GetTicketNoCompleted;
        
        public event SaveEGSPInvokeCompletedEventHandler SaveEGSPInvokeCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wrisp.wra.gov.tw/GetTicketNo", RequestNamespace="http://wrisp.wra.gov.tw/", ResponseNamespace="http://wrisp.wra.gov.tw/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTicketNo(string serviceId, string userId) {
            object[] results = this.Invoke("GetTicketNo", new object[] {
                        serviceId,
                        userId});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetTicketNo(string serviceId, string userId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTicketNo", new object[] {
                        serviceId,
                        userId}, callback, asyncState);
        }
        
        public string EndGetTicketNo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetTicketNoAsync(string serviceId, string userId) {
            this.GetTicketNoAsync(serviceId, userId, null);
        }
        
        public void GetTicketNoAsync(string serviceId, string userId, object userState) {
            if ((this.GetTicketNoOperationCompleted == null)) {
                this.GetTicketNoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTicketNoOperationCompleted);
            }
            this.InvokeAsync("GetTicketNo", new object[] {
                        serviceId,
                        userId}, this.GetTicketNoOperationCompleted, userState);
        }
        
        private void OnGetTicketNoOperationCompleted(object arg) {
            if ((this.GetTicketNoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTicketNoCompleted(this, new GetTicketNoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wrisp.wra.gov.tw/SaveEGSPInvoke", RequestNamespace="http://wrisp.wra.gov.tw/", ResponseNamespace="http://wrisp.wra.gov.tw/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveEGSPInvoke(string SID) {
            object[] results = this.Invoke("SaveEGSPInvoke", new object[] {
                        SID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginSaveEGSPInvoke(string SID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveEGSPInvoke", new object[] {
                        SID}, callback, asyncState);
        }
        
        public string EndSaveEGSPInvoke(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void SaveEGSPInvokeAsync(string SID) {
            this.SaveEGSPInvokeAsync(SID, null);
        }
        
        public void SaveEGSPInvokeAsync(string SID, object userState) {
            if ((this.SaveEGSPInvokeOperationCompleted == null)) {
                this.SaveEGSPInvokeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveEGSPInvokeOperationCompleted);
            }
            this.InvokeAsync("SaveEGSPInvoke", new object[] {
                        SID}, this.SaveEGSPInvokeOperationCompleted, userState);
        }
        
        private void OnSaveEGSPInvokeOperationCompleted(object arg) {
            if ((this.SaveEGSPInvokeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveEGSPInvokeCompleted(this, new SaveEGSPInvokeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    public delegate void GetTicketNoCompletedEventHandler(object sender, GetTicketNoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    public delegate void SaveEGSPInvokeCompletedEventHandler(object sender, SaveEGSPInvokeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTicketNoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTicketNoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SaveEGSPInvokeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SaveEGSPInvokeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
