// Message contracts of Reference.UnifiedServiceInterface that Reference.cs, Reference.Addressee.cs and
// DivServiceReference.cs name but do not hold; written in their style from the client's calls.
namespace Eltalor.Div.Client.Reference {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMessageInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class SendMessageInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0")]
        public EnvelopeStructure Envelope;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendMessageOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class SendMessageOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InitSendMessageInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class InitSendMessageInput {
        
        public InitSendMessageInput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InitSendMessageOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class InitSendMessageOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        public long SectionSize;
        
        public InitSendMessageOutput() {
        }
        
        public InitSendMessageOutput(string MessageId, long SectionSize) {
            this.MessageId = MessageId;
            this.SectionSize = SectionSize;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendAttachmentSectionOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class SendAttachmentSectionOutput {
        
        public SendAttachmentSectionOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CompleteSendMessageOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class CompleteSendMessageOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
        
        public CompleteSendMessageOutput() {
        }
        
        public CompleteSendMessageOutput(string MessageId) {
            this.MessageId = MessageId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageServerConfirmationInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetMessageServerConfirmationInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
        
        public GetMessageServerConfirmationInput() {
        }
        
        public GetMessageServerConfirmationInput(string MessageId) {
            this.MessageId = MessageId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfirmMessageOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ConfirmMessageOutput {
        
        public ConfirmMessageOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMessageInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetMessageInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MessageId;
        
        public GetMessageInput() {
        }
        
        public GetMessageInput(string MessageId) {
            this.MessageId = MessageId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNotificationListInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetNotificationListInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        public int MaxResultCount;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfirmNotificationListInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ConfirmNotificationListInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public long[] NotificationIds;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ConfirmNotificationListOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ConfirmNotificationListOutput {
        
        public ConfirmNotificationListOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAddresseeUnitInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class CreateAddresseeUnitInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AddresseeUnit AddresseeUnit;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateAddresseeUnitOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class CreateAddresseeUnitOutput {
        
        public CreateAddresseeUnitOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAddresseeUnitInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class DeleteAddresseeUnitInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AddresseeOwnerCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        public long Version;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeleteAddresseeUnitOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class DeleteAddresseeUnitOutput {
        
        public DeleteAddresseeUnitOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateAddresseeUnitOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class UpdateAddresseeUnitOutput {
        
        public UpdateAddresseeUnitOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SearchAddresseeUnitInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class SearchAddresseeUnitInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AddresseeOwnerCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Owner AddresseeUnitOwner;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EAddress;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TypeCode;
        
        public SearchAddresseeUnitInput() {
        }
        
        public SearchAddresseeUnitInput(string AddresseeOwnerCode, Owner AddresseeUnitOwner, string EAddress, string TypeCode) {
            this.AddresseeOwnerCode = AddresseeOwnerCode;
            this.AddresseeUnitOwner = AddresseeUnitOwner;
            this.EAddress = EAddress;
            this.TypeCode = TypeCode;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAddresseeUnitOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAddresseeUnitOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AddresseeUnit AddresseeUnit;
        
        public GetAddresseeUnitOutput() {
        }
        
        public GetAddresseeUnitOutput(AddresseeUnit AddresseeUnit) {
            this.AddresseeUnit = AddresseeUnit;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPublicKeyListInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetPublicKeyListInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] EAddresses;
        
        public GetPublicKeyListInput() {
        }
        
        public GetPublicKeyListInput(string[] EAddresses) {
            this.EAddresses = EAddresses;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateEAddressInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ValidateEAddressInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] EAddresses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        public AddresseePersonType Type;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateNaturalPersonAccountInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ActivateNaturalPersonAccountInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Owner Owner;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateNaturalPersonAccountOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ActivateNaturalPersonAccountOutput {
        
        public ActivateNaturalPersonAccountOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateLegalPersonAccountInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ActivateLegalPersonAccountInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Owner Owner;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateLegalPersonAccountOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ActivateLegalPersonAccountOutput {
        
        public ActivateLegalPersonAccountOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeactivateNaturalPersonInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class DeactivateNaturalPersonInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdentificationNumber;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeactivateNaturalPersonOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class DeactivateNaturalPersonOutput {
        
        public DeactivateNaturalPersonOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeactivateLegalPersonInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class DeactivateLegalPersonInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IdentificationNumber;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeactivateLegalPersonOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class DeactivateLegalPersonOutput {
        
        public DeactivateLegalPersonOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeanullAddresseeOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class DeanullAddresseeOutput {
        
        public DeanullAddresseeOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActiveBulkReferenceNumberInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetActiveBulkReferenceNumberInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BulkOperationCode;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetActiveBulkReferenceNumberOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetActiveBulkReferenceNumberOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ReferenceNumber;
        
        public GetActiveBulkReferenceNumberOutput() {
        }
        
        public GetActiveBulkReferenceNumberOutput(string ReferenceNumber) {
            this.ReferenceNumber = ReferenceNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInitialAddresseeRecordListInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetInitialAddresseeRecordListInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Token;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangedAddresseeRecordListInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetChangedAddresseeRecordListInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        public long LastVersion;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangedAddresseeRecordListAsyncStartInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetChangedAddresseeRecordListAsyncStartInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        public long LastVersion;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangedAddresseeRecordListAsyncStartOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetChangedAddresseeRecordListAsyncStartOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangedAddresseeRecordListAsyncResultInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetChangedAddresseeRecordListAsyncResultInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangedAddresseeRecordListAsyncConfirmInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetChangedAddresseeRecordListAsyncConfirmInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetChangedAddresseeRecordListAsyncConfirmOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetChangedAddresseeRecordListAsyncConfirmOutput {
        
        public GetChangedAddresseeRecordListAsyncConfirmOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddresseeOwnerUpdateAsyncStartOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class AddresseeOwnerUpdateAsyncStartOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddresseeStatusUpdateAsyncStartInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class AddresseeStatusUpdateAsyncStartInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        public AddresseeStatusUpdatePersonType AddresseeType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=1)]
        public AddresseeStatusUpdateStatusType Status;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=2)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] IdentificationNumbers;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddresseeStatusUpdateAsyncStartOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class AddresseeStatusUpdateAsyncStartOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddresseeStatusUpdateAsyncUnlockInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class AddresseeStatusUpdateAsyncUnlockInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddresseeStatusUpdateAsyncUnlockOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class AddresseeStatusUpdateAsyncUnlockOutput {
        
        public AddresseeStatusUpdateAsyncUnlockOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateAddresseesAsyncStartInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ValidateAddresseesAsyncStartInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] IdentificationNumbers;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateAddresseesAsyncStartOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ValidateAddresseesAsyncStartOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateAddresseesAsyncResultInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ValidateAddresseesAsyncResultInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateAddresseesAsyncResultOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ValidateAddresseesAsyncResultOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] ValidIdentificationNumbers;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateAddresseesAsyncConfirmInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ValidateAddresseesAsyncConfirmInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ValidateAddresseesAsyncConfirmOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class ValidateAddresseesAsyncConfirmOutput {
        
        public ValidateAddresseesAsyncConfirmOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetResultJournalInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetResultJournalInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateInstitutionOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class CreateInstitutionOutput {
        
        public CreateInstitutionOutput() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccountStatusHistoryAsyncStartInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAccountStatusHistoryAsyncStartInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        public long LastVersion;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccountStatusHistoryAsyncStartOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAccountStatusHistoryAsyncStartOutput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccountStatusHistoryAsyncResultInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAccountStatusHistoryAsyncResultInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccountStatusHistoryAsyncConfirmInput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAccountStatusHistoryAsyncConfirmInput {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAccountStatusHistoryAsyncConfirmOutput", WrapperNamespace="http://eltalor.gov.lv/xmlschemas/div/uui/2011/11", IsWrapped=true)]
    internal class GetAccountStatusHistoryAsyncConfirmOutput {
        
        public GetAccountStatusHistoryAsyncConfirmOutput() {
        }
    }
    
}
