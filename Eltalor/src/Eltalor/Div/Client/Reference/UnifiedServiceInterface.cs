namespace Eltalor.Div.Client.Reference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://eltalor.gov.lv/div/uui/2011/11", ConfigurationName="Reference.UnifiedServiceInterface")]
    internal interface UnifiedServiceInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/SendMessage", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/SendMessageResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.SendMessageOutput SendMessage(Eltalor.Div.Client.Reference.SendMessageInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/InitSendMessage", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/InitSendMessageResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.InitSendMessageOutput InitSendMessage(Eltalor.Div.Client.Reference.InitSendMessageInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/SendAttachmentSection", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/SendAttachmentSectionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.SendAttachmentSectionOutput SendAttachmentSection(Eltalor.Div.Client.Reference.SendAttachmentSectionInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/CompleteSendMessage", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/CompleteSendMessageResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.CompleteSendMessageOutput CompleteSendMessage(Eltalor.Div.Client.Reference.CompleteSendMessageInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetMessageServerConfirmation", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetMessageServerConfirmationResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetMessageServerConfirmationOutput GetMessageServerConfirmation(Eltalor.Div.Client.Reference.GetMessageServerConfirmationInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ConfirmMessage", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ConfirmMessageResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.ConfirmMessageOutput ConfirmMessage(Eltalor.Div.Client.Reference.ConfirmMessageInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetMessageList", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetMessageListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetMessageListOutput GetMessageList(Eltalor.Div.Client.Reference.GetMessageListInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetMessage", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetMessageResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetMessageOutput GetMessage(Eltalor.Div.Client.Reference.GetMessageInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAttachmentSection", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAttachmentSectionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetAttachmentSectionOutput GetAttachmentSection(Eltalor.Div.Client.Reference.GetAttachmentSectionInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetNotificationList", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetNotificationListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetNotificationListOutput GetNotificationList(Eltalor.Div.Client.Reference.GetNotificationListInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ConfirmNotificationList", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ConfirmNotificationListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.ConfirmNotificationListOutput ConfirmNotificationList(Eltalor.Div.Client.Reference.ConfirmNotificationListInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/CreateAddresseeUnit", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/CreateAddresseeUnitResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.CreateAddresseeUnitOutput CreateAddresseeUnit(Eltalor.Div.Client.Reference.CreateAddresseeUnitInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/DeleteAddresseeUnit", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/DeleteAddresseeUnitResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.DeleteAddresseeUnitOutput DeleteAddresseeUnit(Eltalor.Div.Client.Reference.DeleteAddresseeUnitInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/UpdateAddresseeUnit", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/UpdateAddresseeUnitResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.UpdateAddresseeUnitOutput UpdateAddresseeUnit(Eltalor.Div.Client.Reference.UpdateAddresseeUnitInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/SearchAddresseeUnit", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/SearchAddresseeUnitResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.SearchAddresseeUnitOutput SearchAddresseeUnit(Eltalor.Div.Client.Reference.SearchAddresseeUnitInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAddresseeUnit", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAddresseeUnitResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetAddresseeUnitOutput GetAddresseeUnit(Eltalor.Div.Client.Reference.GetAddresseeUnitInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetPublicKeyList", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetPublicKeyListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetPublicKeyListOutput GetPublicKeyList(Eltalor.Div.Client.Reference.GetPublicKeyListInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ValidateEAddress", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ValidateEAddressResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.ValidateEAddressOutput ValidateEAddress(Eltalor.Div.Client.Reference.ValidateEAddressInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ActivateNaturalPersonAccount", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ActivateNaturalPersonAccountResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.ActivateNaturalPersonAccountOutput ActivateNaturalPersonAccount(Eltalor.Div.Client.Reference.ActivateNaturalPersonAccountInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ActivateLegalPersonAccount", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ActivateLegalPersonAccountResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.ActivateLegalPersonAccountOutput ActivateLegalPersonAccount(Eltalor.Div.Client.Reference.ActivateLegalPersonAccountInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/DeactivateNaturalPerson", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/DeactivateNaturalPersonResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.DeactivateNaturalPersonOutput DeactivateNaturalPerson(Eltalor.Div.Client.Reference.DeactivateNaturalPersonInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/DeactivateLegalPerson", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/DeactivateLegalPersonResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.DeactivateLegalPersonOutput DeactivateLegalPerson(Eltalor.Div.Client.Reference.DeactivateLegalPersonInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/DeanullAddressee", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/DeanullAddresseeResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.DeanullAddresseeOutput DeanullAddressee(Eltalor.Div.Client.Reference.DeanullAddresseeInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetActiveBulkReferenceNumber", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetActiveBulkReferenceNumberResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetActiveBulkReferenceNumberOutput GetActiveBulkReferenceNumber(Eltalor.Div.Client.Reference.GetActiveBulkReferenceNumberInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetInitialAddresseeRecordList", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetInitialAddresseeRecordListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetInitialAddresseeRecordListOutput GetInitialAddresseeRecordList(Eltalor.Div.Client.Reference.GetInitialAddresseeRecordListInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetChangedAddresseeRecordList", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetChangedAddresseeRecordListResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetChangedAddresseeRecordListOutput GetChangedAddresseeRecordList(Eltalor.Div.Client.Reference.GetChangedAddresseeRecordListInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetChangedAddresseeRecordListAsyncStart", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetChangedAddresseeRecordListAsyncStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetChangedAddresseeRecordListAsyncStartOutput GetChangedAddresseeRecordListAsyncStart(Eltalor.Div.Client.Reference.GetChangedAddresseeRecordListAsyncStartInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetChangedAddresseeRecordListAsyncResult", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetChangedAddresseeRecordListAsyncResultResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetChangedAddresseeRecordListAsyncResultOutput GetChangedAddresseeRecordListAsyncResult(Eltalor.Div.Client.Reference.GetChangedAddresseeRecordListAsyncResultInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetChangedAddresseeRecordListAsyncConfirm", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetChangedAddresseeRecordListAsyncConfirmResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetChangedAddresseeRecordListAsyncConfirmOutput GetChangedAddresseeRecordListAsyncConfirm(Eltalor.Div.Client.Reference.GetChangedAddresseeRecordListAsyncConfirmInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/AddresseeOwnerUpdateAsyncStart", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/AddresseeOwnerUpdateAsyncStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.AddresseeOwnerUpdateAsyncStartOutput AddresseeOwnerUpdateAsyncStart(Eltalor.Div.Client.Reference.AddresseeOwnerUpdateAsyncStartInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/AddresseeStatusUpdateAsyncStart", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/AddresseeStatusUpdateAsyncStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.AddresseeStatusUpdateAsyncStartOutput AddresseeStatusUpdateAsyncStart(Eltalor.Div.Client.Reference.AddresseeStatusUpdateAsyncStartInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/AddresseeStatusUpdateAsyncUnlock", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/AddresseeStatusUpdateAsyncUnlockResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.AddresseeStatusUpdateAsyncUnlockOutput AddresseeStatusUpdateAsyncUnlock(Eltalor.Div.Client.Reference.AddresseeStatusUpdateAsyncUnlockInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ValidateAddresseesAsyncStart", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ValidateAddresseesAsyncStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.ValidateAddresseesAsyncStartOutput ValidateAddresseesAsyncStart(Eltalor.Div.Client.Reference.ValidateAddresseesAsyncStartInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ValidateAddresseesAsyncResult", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ValidateAddresseesAsyncResultResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.ValidateAddresseesAsyncResultOutput ValidateAddresseesAsyncResult(Eltalor.Div.Client.Reference.ValidateAddresseesAsyncResultInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ValidateAddresseesAsyncConfirm", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/ValidateAddresseesAsyncConfirmResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.ValidateAddresseesAsyncConfirmOutput ValidateAddresseesAsyncConfirm(Eltalor.Div.Client.Reference.ValidateAddresseesAsyncConfirmInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetResultJournal", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetResultJournalResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetResultJournalOutput GetResultJournal(Eltalor.Div.Client.Reference.GetResultJournalInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/CreateInstitution", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/CreateInstitutionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.CreateInstitutionOutput CreateInstitution(Eltalor.Div.Client.Reference.CreateInstitutionInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAccountStatusHistoryAsyncStart", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAccountStatusHistoryAsyncStartResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetAccountStatusHistoryAsyncStartOutput GetAccountStatusHistoryAsyncStart(Eltalor.Div.Client.Reference.GetAccountStatusHistoryAsyncStartInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAccountStatusHistoryAsyncResult", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAccountStatusHistoryAsyncResultResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetAccountStatusHistoryAsyncResultOutput GetAccountStatusHistoryAsyncResult(Eltalor.Div.Client.Reference.GetAccountStatusHistoryAsyncResultInput request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAccountStatusHistoryAsyncConfirm", ReplyAction="http://eltalor.gov.lv/div/uui/2011/11/UnifiedServiceInterface/GetAccountStatusHistoryAsyncConfirmResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Eltalor.Div.Client.Reference.GetAccountStatusHistoryAsyncConfirmOutput GetAccountStatusHistoryAsyncConfirm(Eltalor.Div.Client.Reference.GetAccountStatusHistoryAsyncConfirmInput request);
    }
}
