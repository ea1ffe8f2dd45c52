namespace Eltalor.Div.Client.Reference
{
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetResultJournalOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetResultJournalOutput
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StatusCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ResultInfo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=3)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Eltalor.Div.Client.Reference.ResultJournalRecord[] ResultJournalRecords;
        
        public GetResultJournalOutput()
        {
        }
        
        public GetResultJournalOutput(string RequestId, string StatusCode, string ResultInfo, Eltalor.Div.Client.Reference.ResultJournalRecord[] ResultJournalRecords)
        {
            this.RequestId = RequestId;
            this.StatusCode = StatusCode;
            this.ResultInfo = ResultInfo;
            this.ResultJournalRecords = ResultJournalRecords;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateInstitutionInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class CreateInstitutionInput
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TypeCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Eltalor.Div.Client.Reference.Owner Owner;
        
        public CreateInstitutionInput()
        {
        }
        
        public CreateInstitutionInput(string TypeCode, Eltalor.Div.Client.Reference.Owner Owner)
        {
            this.TypeCode = TypeCode;
            this.Owner = Owner;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccountStatusHistoryAsyncResultOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAccountStatusHistoryAsyncResultOutput
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Eltalor.Div.Client.Reference.AddresseeStatus[] Addressees;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        public bool HasMoreData;
        
        public GetAccountStatusHistoryAsyncResultOutput()
        {
        }
        
        public GetAccountStatusHistoryAsyncResultOutput(string RequestId, Eltalor.Div.Client.Reference.AddresseeStatus[] Addressees, bool HasMoreData)
        {
            this.RequestId = RequestId;
            this.Addressees = Addressees;
            this.HasMoreData = HasMoreData;
        }
    }
}
