namespace Eltalor.Div.Client.Reference {
    using System.Diagnostics;
    using System.ComponentModel;
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendAttachmentSectionInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class SendAttachmentSectionInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ContentId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        public long SectionIndex;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Contents;
        
        public SendAttachmentSectionInput() {
        }
        
        public SendAttachmentSectionInput(string MessageId, string ContentId, long SectionIndex, byte[] Contents) {
            this.MessageId = MessageId;
            this.ContentId = ContentId;
            this.SectionIndex = SectionIndex;
            this.Contents = Contents;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CompleteSendMessageInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class CompleteSendMessageInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0")]
        public EnvelopeStructure Envelope;
        
        public CompleteSendMessageInput() {
        }
        
        public CompleteSendMessageInput(string MessageId, EnvelopeStructure Envelope) {
            this.MessageId = MessageId;
            this.Envelope = Envelope;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageServerConfirmationOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetMessageServerConfirmationOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0")]
        public ServerConfirmationPartStructure ServerConfirmationPart;
        
        public GetMessageServerConfirmationOutput() {
        }
        
        public GetMessageServerConfirmationOutput(ServerConfirmationPartStructure ServerConfirmationPart) {
            this.ServerConfirmationPart = ServerConfirmationPart;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfirmMessageInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ConfirmMessageInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0")]
        public RecipientConfirmationPartStructure RecipientConfirmationPart;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
        
        public ConfirmMessageInput() {
        }
        
        public ConfirmMessageInput(RecipientConfirmationPartStructure RecipientConfirmationPart, string MessageId) {
            this.RecipientConfirmationPart = RecipientConfirmationPart;
            this.MessageId = MessageId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageListInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetMessageListInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        public int MaxResultCount;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> AddresseeUnitId;
        
        public GetMessageListInput() {
        }
        
        public GetMessageListInput(int MaxResultCount, System.Nullable<long> AddresseeUnitId) {
            this.MaxResultCount = MaxResultCount;
            this.AddresseeUnitId = AddresseeUnitId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageListOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetMessageListOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public MessageHeader[] MessageHeaders;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        public bool HasMoreData;
        
        public GetMessageListOutput() {
        }
        
        public GetMessageListOutput(MessageHeader[] MessageHeaders, bool HasMoreData) {
            this.MessageHeaders = MessageHeaders;
            this.HasMoreData = HasMoreData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetMessageOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0")]
        public EnvelopeStructure Envelope;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] Recipients;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConfirmationName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=3)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public AttachmentOutput[] AttachmentsOutput;
        
        public GetMessageOutput() {
        }
        
        public GetMessageOutput(EnvelopeStructure Envelope, string[] Recipients, string ConfirmationName, AttachmentOutput[] AttachmentsOutput) {
            this.Envelope = Envelope;
            this.Recipients = Recipients;
            this.ConfirmationName = ConfirmationName;
            this.AttachmentsOutput = AttachmentsOutput;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAttachmentSectionInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAttachmentSectionInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ContentId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        public long SectionIndex;
        
        public GetAttachmentSectionInput() {
        }
        
        public GetAttachmentSectionInput(string MessageId, string ContentId, long SectionIndex) {
            this.MessageId = MessageId;
            this.ContentId = ContentId;
            this.SectionIndex = SectionIndex;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAttachmentSectionOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAttachmentSectionOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] Contents;
        
        public GetAttachmentSectionOutput() {
        }
        
        public GetAttachmentSectionOutput(byte[] Contents) {
            this.Contents = Contents;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNotificationListOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetNotificationListOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Notification[] Notifications;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        public bool HasMoreData;
        
        public GetNotificationListOutput() {
        }
        
        public GetNotificationListOutput(Notification[] Notifications, bool HasMoreData) {
            this.Notifications = Notifications;
            this.HasMoreData = HasMoreData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateAddresseeUnitInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class UpdateAddresseeUnitInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AddresseeUnit AddresseeUnit;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ActualEAddress;
        
        public UpdateAddresseeUnitInput() {
        }
        
        public UpdateAddresseeUnitInput(AddresseeUnit AddresseeUnit, string ActualEAddress) {
            this.AddresseeUnit = AddresseeUnit;
            this.ActualEAddress = ActualEAddress;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchAddresseeUnitOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class SearchAddresseeUnitOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public AddresseeUnit[] AddresseeUnits;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        public bool HasMoreData;
        
        public SearchAddresseeUnitOutput() {
        }
        
        public SearchAddresseeUnitOutput(AddresseeUnit[] AddresseeUnits, bool HasMoreData) {
            this.AddresseeUnits = AddresseeUnits;
            this.HasMoreData = HasMoreData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAddresseeUnitInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAddresseeUnitInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AddresseeOwnerCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EAddress;
        
        public GetAddresseeUnitInput() {
        }
        
        public GetAddresseeUnitInput(string AddresseeOwnerCode, string EAddress) {
            this.AddresseeOwnerCode = AddresseeOwnerCode;
            this.EAddress = EAddress;
        }
    }
}
