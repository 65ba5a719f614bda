namespace Node.AirVision.AirVision {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AQSXmlServiceSoap", Namespace="http://webservices.airvision.nl")]
    public partial class AQSXmlService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetAQSParametersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAQSXmlDataOperationCompleted;
        
        public event GetAQSParametersCompletedEventHandler GetAQSParametersCompleted;
        
        public event GetAQSXmlDataCompletedEventHandler GetAQSXmlDataCompleted;
        
        public AQSXmlService() {
            this.Url = global::Node.AirVision.Properties.Settings.Default.Node_AirVision_AirVision_AQSXmlService;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.airvision.nl/GetAQSParameters", RequestNamespace="http://webservices.airvision.nl", ResponseNamespace="http://webservices.airvision.nl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AQSParameterInformation[] GetAQSParameters() {
            object[] results = this.Invoke("GetAQSParameters", new object[0]);
            return ((AQSParameterInformation[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.airvision.nl/GetAQSXmlData", RequestNamespace="http://webservices.airvision.nl", ResponseNamespace="http://webservices.airvision.nl", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AQSXmlResultData GetAQSXmlData(AQSWebServiceArgument arg) {
            object[] results = this.Invoke("GetAQSXmlData", new object[] {
                        arg});
            return ((AQSXmlResultData)(results[0]));
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.airvision.nl")]
    [System.SerializableAttribute()]
    public partial class AQSParameterInformation {
        
        private string agencyCodeField;
        
        private string parameterCodeField;
        
        private string siteCodeField;
        
        private AQSParameterTagView[] viewsField;
        
        public string AgencyCode {
            get {
                return this.agencyCodeField;
            }
            set {
                this.agencyCodeField = value;
            }
        }
        
        public string ParameterCode {
            get {
                return this.parameterCodeField;
            }
            set {
                this.parameterCodeField = value;
            }
        }
        
        public string SiteCode {
            get {
                return this.siteCodeField;
            }
            set {
                this.siteCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AQSParameterTagView", IsNullable=false)]
        public AQSParameterTagView[] Views {
            get {
                return this.viewsField;
            }
            set {
                this.viewsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.airvision.nl")]
    [System.Xml.Serialization.XmlRootAttribute("AQSParameterTag", Namespace="http://webservices.airvision.nl", IsNullable=false)]
    [System.SerializableAttribute()]
    public partial class AQSParameterTag {
        
        private string agencyCodeField;
        
        private string parameterCodeField;
        
        private string siteCodeField;
        
        private string durationCodeField;
        
        private string tagViewField;
        
        public string AgencyCode {
            get {
                return this.agencyCodeField;
            }
            set {
                this.agencyCodeField = value;
            }
        }
        
        public string ParameterCode {
            get {
                return this.parameterCodeField;
            }
            set {
                this.parameterCodeField = value;
            }
        }
        
        public string SiteCode {
            get {
                return this.siteCodeField;
            }
            set {
                this.siteCodeField = value;
            }
        }
        
        public string DurationCode {
            get {
                return this.durationCodeField;
            }
            set {
                this.durationCodeField = value;
            }
        }
        
        public string TagView {
            get {
                return this.tagViewField;
            }
            set {
                this.tagViewField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.airvision.nl")]
    [System.SerializableAttribute()]
    public partial class AQSParameterTagView {
        
        private string nameField;
        
        private string valueField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.airvision.nl")]
    [System.SerializableAttribute()]
    public partial class AQSWebServiceArgument {
        
        private bool sendRDTransactionsField;
        
        private bool sendRBTransactionsField;
        
        private bool sendRATransactionsField;
        
        private bool sendRPTransactionsField;
        
        private System.DateTime startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private System.DateTime endTimeField;
        
        private bool endTimeFieldSpecified;
        
        private string aQSXMLSchemaVersionField;
        
        private AQSParameterTag[] tagsField;
        
        private bool compressPayloadField;

        private bool sendOnlyQADataField;
        public bool SendOnlyQAData
        {
            get {
                return this.sendOnlyQADataField;
            }
            set {
                this.sendOnlyQADataField = value;
            }
        }
        public bool SendRDTransactions {
            get {
                return this.sendRDTransactionsField;
            }
            set {
                this.sendRDTransactionsField = value;
            }
        }
        
        public bool SendRBTransactions {
            get {
                return this.sendRBTransactionsField;
            }
            set {
                this.sendRBTransactionsField = value;
            }
        }
        
        public bool SendRATransactions {
            get {
                return this.sendRATransactionsField;
            }
            set {
                this.sendRATransactionsField = value;
            }
        }
        
        public bool SendRPTransactions {
            get {
                return this.sendRPTransactionsField;
            }
            set {
                this.sendRPTransactionsField = value;
            }
        }
        
        public System.DateTime StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        public System.DateTime EndTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }
        
        public string AQSXMLSchemaVersion {
            get {
                return this.aQSXMLSchemaVersionField;
            }
            set {
                this.aQSXMLSchemaVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AQSParameterTag", IsNullable=false)]
        public AQSParameterTag[] Tags {
            get {
                return this.tagsField;
            }
            set {
                this.tagsField = value;
            }
        }
        
        public bool CompressPayload {
            get {
                return this.compressPayloadField;
            }
            set {
                this.compressPayloadField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.airvision.nl")]
    [System.SerializableAttribute()]
    public partial class AQSXmlResultData {
        
        private string aqsXmlDocumentTextField;
        
        private bool documentIsZippedField;
        
        private byte[] zipCompressedAQSXmlDocumentField;
        
        private string[] generationWarningsField;
        
        public string AQSXmlDocumentText {
            get {
                return this.aqsXmlDocumentTextField;
            }
            set {
                this.aqsXmlDocumentTextField = value;
            }
        }
        
        public bool DocumentIsZipped {
            get {
                return this.documentIsZippedField;
            }
            set {
                this.documentIsZippedField = value;
            }
        }
        
        public byte[] ZipCompressedAQSXmlDocument {
            get {
                return this.zipCompressedAQSXmlDocumentField;
            }
            set {
                this.zipCompressedAQSXmlDocumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("string", IsNullable=false)]
        public string[] GenerationWarnings {
            get {
                return this.generationWarningsField;
            }
            set {
                this.generationWarningsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetAQSParametersCompletedEventHandler(object sender, GetAQSParametersCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAQSParametersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAQSParametersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AQSParameterInformation[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AQSParameterInformation[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetAQSXmlDataCompletedEventHandler(object sender, GetAQSXmlDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAQSXmlDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAQSXmlDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AQSXmlResultData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AQSXmlResultData)(this.results[0]));
            }
        }
    }
}
