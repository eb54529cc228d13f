using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.ServiceModel;

namespace VALNEVIK.Activation.API.Confirmation
{
    [GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://VALNEVIK.BizTalk.CollabServices.Schemas.ConfirmationRequest")]
    public class ActivationRequest : object, INotifyPropertyChanged {
        
        private string serialNumberField;
        
        private int dataFileIdField;
        
        private string companyNameField;
        
        private int majorVersionField;
        
        private int minorVersionField;
        
        private string dataFileGuidField;
        
        private int productCodeField;
        
        private string lastResponseIdField;
        
        private string machineIdentifierField;
        
        private string fileIdentifierField;
        
        private int transactionCountField;
        
        private string companyAbnField;
        
        private bool isOnlineField;
        
        private string previousCompanyFileCodeField;
        
        private int complianceRegionField;
        
        [XmlElementAttribute(Order=0)]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
                this.RaisePropertyChanged("SerialNumber");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public int DataFileId {
            get {
                return this.dataFileIdField;
            }
            set {
                this.dataFileIdField = value;
                this.RaisePropertyChanged("DataFileId");
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=2)]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
                this.RaisePropertyChanged("CompanyName");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public int MajorVersion {
            get {
                return this.majorVersionField;
            }
            set {
                this.majorVersionField = value;
                this.RaisePropertyChanged("MajorVersion");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public int MinorVersion {
            get {
                return this.minorVersionField;
            }
            set {
                this.minorVersionField = value;
                this.RaisePropertyChanged("MinorVersion");
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=5)]
        public string DataFileGuid {
            get {
                return this.dataFileGuidField;
            }
            set {
                this.dataFileGuidField = value;
                this.RaisePropertyChanged("DataFileGuid");
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public int ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
                this.RaisePropertyChanged("ProductCode");
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=7)]
        public string LastResponseId {
            get {
                return this.lastResponseIdField;
            }
            set {
                this.lastResponseIdField = value;
                this.RaisePropertyChanged("LastResponseId");
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=8)]
        public string MachineIdentifier {
            get {
                return this.machineIdentifierField;
            }
            set {
                this.machineIdentifierField = value;
                this.RaisePropertyChanged("MachineIdentifier");
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=9)]
        public string FileIdentifier {
            get {
                return this.fileIdentifierField;
            }
            set {
                this.fileIdentifierField = value;
                this.RaisePropertyChanged("FileIdentifier");
            }
        }
        
        [XmlElementAttribute(Order=10)]
        public int TransactionCount {
            get {
                return this.transactionCountField;
            }
            set {
                this.transactionCountField = value;
                this.RaisePropertyChanged("TransactionCount");
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=11)]
        public string CompanyAbn {
            get {
                return this.companyAbnField;
            }
            set {
                this.companyAbnField = value;
                this.RaisePropertyChanged("CompanyAbn");
            }
        }
        
        [XmlElementAttribute(Order=12)]
        public bool IsOnline {
            get {
                return this.isOnlineField;
            }
            set {
                this.isOnlineField = value;
                this.RaisePropertyChanged("IsOnline");
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=13)]
        public string PreviousCompanyFileCode {
            get {
                return this.previousCompanyFileCodeField;
            }
            set {
                this.previousCompanyFileCodeField = value;
                this.RaisePropertyChanged("PreviousCompanyFileCode");
            }
        }
        
        [XmlElementAttribute(Order=14)]
        public int ComplianceRegion {
            get {
                return this.complianceRegionField;
            }
            set {
                this.complianceRegionField = value;
                this.RaisePropertyChanged("ComplianceRegion");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://VALNEVIK.BizTalk.CollabServices.Schemas.ConfirmationResponse")]
    public class ActivationResponse : object, INotifyPropertyChanged {
        
        private string responseIdField;
        
        private int responseCodeField;
        
        private string responseMessageField;
        
        private string lokenField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string ResponseId {
            get {
                return this.responseIdField;
            }
            set {
                this.responseIdField = value;
                this.RaisePropertyChanged("ResponseId");
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
                this.RaisePropertyChanged("ResponseCode");
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string ResponseMessage {
            get {
                return this.responseMessageField;
            }
            set {
                this.responseMessageField = value;
                this.RaisePropertyChanged("ResponseMessage");
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string Loken {
            get {
                return this.lokenField;
            }
            set {
                this.lokenField = value;
                this.RaisePropertyChanged("Loken");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
