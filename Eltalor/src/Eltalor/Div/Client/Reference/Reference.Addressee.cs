namespace Eltalor.Div.Client.Reference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPublicKeyListOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetPublicKeyListOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public RecipientPublicKey[] PublicKeys;
        
        public GetPublicKeyListOutput() {
        }
        
        public GetPublicKeyListOutput(RecipientPublicKey[] PublicKeys) {
            this.PublicKeys = PublicKeys;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateEAddressOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ValidateEAddressOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public EAddressValidationResult[] Results;
        
        public ValidateEAddressOutput() {
        }
        
        public ValidateEAddressOutput(EAddressValidationResult[] Results) {
            this.Results = Results;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeanullAddresseeInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class DeanullAddresseeInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        public DeanullAddresseePersonType AddresseeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdentificationNumber;
        
        public DeanullAddresseeInput() {
        }
        
        public DeanullAddresseeInput(DeanullAddresseePersonType AddresseeType, string IdentificationNumber) {
            this.AddresseeType = AddresseeType;
            this.IdentificationNumber = IdentificationNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInitialAddresseeRecordListOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetInitialAddresseeRecordListOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public AddresseeRecord[] AddresseeRecords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ContinuationToken;
        
        public GetInitialAddresseeRecordListOutput() {
        }
        
        public GetInitialAddresseeRecordListOutput(AddresseeRecord[] AddresseeRecords, string ContinuationToken) {
            this.AddresseeRecords = AddresseeRecords;
            this.ContinuationToken = ContinuationToken;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangedAddresseeRecordListOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetChangedAddresseeRecordListOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public AddresseeRecord[] AddresseeRecords;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        public bool HasMoreData;
        
        public GetChangedAddresseeRecordListOutput() {
        }
        
        public GetChangedAddresseeRecordListOutput(AddresseeRecord[] AddresseeRecords, bool HasMoreData) {
            this.AddresseeRecords = AddresseeRecords;
            this.HasMoreData = HasMoreData;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangedAddresseeRecordListAsyncResultOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetChangedAddresseeRecordListAsyncResultOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        public GetChangedAddresseeRecordListAsyncRequestStatus Status;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FtpFileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Error;
        
        public GetChangedAddresseeRecordListAsyncResultOutput() {
        }
        
        public GetChangedAddresseeRecordListAsyncResultOutput(string RequestId, GetChangedAddresseeRecordListAsyncRequestStatus Status, string FtpFileName, string Error) {
            this.RequestId = RequestId;
            this.Status = Status;
            this.FtpFileName = FtpFileName;
            this.Error = Error;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddresseeOwnerUpdateAsyncStartInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class AddresseeOwnerUpdateAsyncStartInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        public AddresseeOwnerUpdatePersonType AddresseeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public AddresseeOwnerUpdate[] Addressees;
        
        public AddresseeOwnerUpdateAsyncStartInput() {
        }
        
        public AddresseeOwnerUpdateAsyncStartInput(AddresseeOwnerUpdatePersonType AddresseeType, AddresseeOwnerUpdate[] Addressees) {
            this.AddresseeType = AddresseeType;
            this.Addressees = Addressees;
        }
    }
}
