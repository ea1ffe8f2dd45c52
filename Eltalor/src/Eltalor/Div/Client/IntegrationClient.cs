namespace Eltalor.Div.Client
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Configuration;
	using Mailbox;
	using Reference;

	/// <summary>
	/// Implements a client for accessing unified services
	/// </summary>
	public sealed class IntegrationClient : IDisposable
	{
		/// <summary>
		/// This is the page size used by the overloads of GetNotifications and GetMessageHeaders
		/// that take no count, and it matches the "50" in their documentation.
		/// </summary>
		private const int DefaultListFetchRecordCount = 50;

		/// <summary>
		/// Not readonly because Dispose sets it to null. That makes a second Dispose or Close a
		/// no-op, and it leaves Context null for any later call.
		/// </summary>
		private IntegrationClientContext _context;
		private readonly MessagingClient _messaging;

		private IntegrationClientContext Context
		{
			get { return _context; }
		}

		private MessagingClient Messaging
		{
			get { return _messaging; }
		}

		/// <summary>
		/// Initializes new instance with default configuration "div.client".
		/// </summary>
		public IntegrationClient()
		{
			// The default constructor reads the "div.client" configuration section. Use the string
			// constructor to read a different section.
			InternalConfiguration config = InternalConfiguration.FromClientConfig(ClientConfiguration.FromConfig("div.client"));
			_context = new IntegrationClientContext(config);
			// The messaging client shares this context, so both use the same configuration and
			// channel lifetime.
			_messaging = new MessagingClient(_context);
		}

		/// <summary>
		/// Initializes new instance with configuration from the provided configuration section.
		/// </summary>
		/// <param name="configurationSectionName">Configuration section name to use</param>
		public IntegrationClient(string configurationSectionName)
		{
			// Only null is rejected here. An empty or unknown section name is passed on to
			// ClientConfiguration.FromConfig.
			if (configurationSectionName == null)
				throw ExceptionBuilder.ArgumentNull("configurationSectionName");

			InternalConfiguration config = InternalConfiguration.FromClientConfig(ClientConfiguration.FromConfig(configurationSectionName));
			_context = new IntegrationClientContext(config);
			_messaging = new MessagingClient(_context);
		}

		/// <summary>
		/// Initializes new instance with supplied configuration.
		/// </summary>
		/// <param name="configuration">A client configuration to use for this instance.</param>
		public IntegrationClient(ClientConfiguration configuration)
		{
			if (configuration == null)
				throw ExceptionBuilder.ArgumentNull("configuration");

			InternalConfiguration config = InternalConfiguration.FromClientConfig(configuration);
			_context = new IntegrationClientContext(config);
			_messaging = new MessagingClient(_context);
		}

		/// <summary>
		/// Activates addressee's person account in the service
		/// </summary>
		/// <param name="type">Person account type</param>
		/// <param name="owner">Addressee's information</param>
		public void ActivatePersonAccount(AddreesseePersonType type, Owner owner)
		{
			if (owner == null)
				throw ExceptionBuilder.ArgumentNull("owner");

			// Only the two listed person types make a service call. Any other value of the enum
			// returns without contacting the service and without throwing.
			switch (type)
			{
				case AddreesseePersonType.NaturalPerson:
				{
					Context.Call<ActivateNaturalPersonAccountOutput>(s => s.ActivateNaturalPersonAccount(
						new ActivateNaturalPersonAccountInput
						{
							Owner = owner.ToContract(),
						})
					);
					break;
				}
				case AddreesseePersonType.RegisteredEntity:
				{
					Context.Call<ActivateLegalPersonAccountOutput>(s => s.ActivateLegalPersonAccount(
						new ActivateLegalPersonAccountInput
						{
							Owner = owner.ToContract(),
						})
					);
					break;
				}
			}
		}

		/// <summary>
		/// Returns initial list of addressee records. This list is a full dump of the data the service possesses.
		/// Iteratively calling this method with the result continuation token will fetch the whole dataset.
		/// </summary>
		/// <remarks>
		/// Results of this method have to be saved locally, as further updates are tracked using another method, GetChangedAddresseeRecords.
		/// </remarks>
		/// <param name="token">Continuation token retrieved from the previous method call</param>
		/// <param name="continuationToken">Continuation token for the next method call</param>
		/// <returns>List of retrieved addressee records</returns>
		public List<AddresseeRecord> GetInitialAddresseeRecords(string token, out string continuationToken)
		{
			var request = new GetInitialAddresseeRecordListInput
			{
				Token = token,
			};
			GetInitialAddresseeRecordListOutput response = Context.Call<GetInitialAddresseeRecordListOutput>(s => s.GetInitialAddresseeRecordList(request));

			// The continuation token is set before the records are converted, so it is already
			// assigned if the conversion throws.
			continuationToken = response.ContinuationToken;

			return response.AddresseeRecords.Select(r => r.ToData()).ToList();
		}

		/// <summary>
		/// Returns currently active bulk operation reference number.
		/// </summary>
		/// <param name="bulkOperationCode">Bulk operation code</param>
		/// <returns>Bulk operation reference number</returns>
		public string GetActiveBulkReferenceNumber(string bulkOperationCode)
		{
			var request = new GetActiveBulkReferenceNumberInput
				{
					BulkOperationCode = bulkOperationCode
				};
			GetActiveBulkReferenceNumberOutput response = Context.Call<GetActiveBulkReferenceNumberOutput>(s => s.GetActiveBulkReferenceNumber(request));

			return response.ReferenceNumber;
		}

		/// <summary>
		/// Starts a bulk operation to modify certain information of the addressees.
		/// </summary>
		/// <param name="addresseeType">Addressee type</param>
		/// <param name="addressees">Addressee records to update</param>
		/// <returns>Bulk operation request ID for status tracking</returns>
		public string AddresseeOwnerUpdateAsyncStart(AddresseeOwnerUpdatePersonType addresseeType, IEnumerable<AddresseeOwnerUpdateRecord> addressees)
		{
			var request = new AddresseeOwnerUpdateAsyncStartInput
			{
				AddresseeType = addresseeType.ToContract(),
				Addressees = addressees.Select(r => r.ToContract()).ToArray(),
			};
			AddresseeOwnerUpdateAsyncStartOutput response = Context.Call<AddresseeOwnerUpdateAsyncStartOutput>((s) => s.AddresseeOwnerUpdateAsyncStart(request));

			return response.RequestId;
		}

		/// <summary>
		/// Removes deletion markings from the addressee.
		/// </summary>
		/// <param name="addresseeType">Addressee type (natural person/registered entity)</param>
		/// <param name="identificationNumber">Identification number</param>
		public void DeanullAddressee(DeanullAddresseeType addresseeType, string identificationNumber)
		{
			var request = new DeanullAddresseeInput
			{
				AddresseeType = addresseeType.ToContract(),
				IdentificationNumber = identificationNumber,
			};

			Context.Call<DeanullAddresseeOutput>(s => s.DeanullAddressee(request));
		}

		/// <summary>
		/// Updates addressees' statuses in bulk operation.
		/// </summary>
		/// <param name="addresseeType">Addressee type</param>
		/// <param name="status">Status to set</param>
		/// <param name="identificationNumbers">Identification numbers of the addressees</param>
		/// <returns>Bulk operation request ID for status tracking</returns>
		public string AddresseeStatusUpdateAsyncStart(
			AddresseeStatusUpdatePersonType addresseeType,
			AddresseeStatusUpdateStatusType status,
			IEnumerable<string> identificationNumbers)
		{
			var request = new AddresseeStatusUpdateAsyncStartInput
			{
				AddresseeType = addresseeType.ToContract(),
				Status = status.ToContract(),
				IdentificationNumbers = identificationNumbers.ToArray(),
			};
			AddresseeStatusUpdateAsyncStartOutput response = Context.Call<AddresseeStatusUpdateAsyncStartOutput>((s) => s.AddresseeStatusUpdateAsyncStart(request));

			return response.RequestId;
		}

		public void AddresseeStatusUpdateAsyncUnlock(string requestId)
		{
			Context.Call<AddresseeStatusUpdateAsyncUnlockOutput>(s => s.AddresseeStatusUpdateAsyncUnlock(
				new AddresseeStatusUpdateAsyncUnlockInput()
				{
					RequestId = requestId
				}));
		}

		/// <summary>
		/// Returns list of addressee records that have changed since the version specified in the request.
		/// Use the GetChangedAddresseeRecordsAsyncXX methods for larger data changes.
		/// </summary>
		/// <param name="lastVersion">Retrieved results begin from the record with next greatest version number in the database</param>
		/// <param name="hasMoreResults">Flag indicating if more results are available</param>
		/// <returns>List of retrieved addressee records</returns>
		public List<AddresseeRecord> GetChangedAddresseeRecords(long lastVersion, out bool hasMoreResults)
		{
			var request = new GetChangedAddresseeRecordListInput
			{
				LastVersion = lastVersion,
			};
			GetChangedAddresseeRecordListOutput response = Context.Call<GetChangedAddresseeRecordListOutput>(s => s.GetChangedAddresseeRecordList(request));

			// When this is true, call again with the highest version received so far to continue
			// from the next record.
			hasMoreResults = response.HasMoreData;

			return response.AddresseeRecords.Select(r => r.ToData()).ToList();
		}

		public ResultJournalResult GetResultJournal(string requestId)
		{
			GetResultJournalOutput response = Context.Call<GetResultJournalOutput>(s => s.GetResultJournal(
				new GetResultJournalInput
				{
					RequestId = requestId
				}));

			return response.ToData();
		}

		/// <summary>
		/// Starts an asynchronous operation to return addressee records that have changed since the version specified in the request.
		/// </summary>
		/// <param name="lastVersion">Retrieved results begin from the record with next greatest version number in the database</param>
		/// <returns>Unique ID of the asynchronous operation</returns>
		public string GetChangedAddresseeRecordsAsyncStart(long lastVersion)
		{
			// The returned request ID is the key for the matching Result and Confirm calls.
			GetChangedAddresseeRecordListAsyncStartOutput response = Context.Call<GetChangedAddresseeRecordListAsyncStartOutput>(
				s => s.GetChangedAddresseeRecordListAsyncStart(new GetChangedAddresseeRecordListAsyncStartInput()
					{
						LastVersion = lastVersion
					}));
			return response.RequestId;
		}

		/// <summary>
		/// Finishes an asynchronous operation to return addressee records that have changed since the version specified in the request.
		/// The result is provided as a file on an FTP server.
		/// </summary>
		/// <param name="requestId">Unique ID of the asynchronous operation</param>
		/// <returns>Results of the operation</returns>
		public ChangedAddresseeRecordsAsyncResult GetChangedAddresseeRecordsAsyncResult(string requestId)
		{
			GetChangedAddresseeRecordListAsyncResultOutput response = Context.Call<GetChangedAddresseeRecordListAsyncResultOutput>(
				s => s.GetChangedAddresseeRecordListAsyncResult(new GetChangedAddresseeRecordListAsyncResultInput()
				{
					RequestId = requestId
				}));
			// Only the error, the FTP file name and the converted status are copied over. The
			// records themselves are fetched from the FTP file, not from this response.
			return new ChangedAddresseeRecordsAsyncResult()
				{
					Error = response.Error,
					FtpFileName = response.FtpFileName,
					Status = response.Status.ToData()
				};
		}

		/// <summary>
		/// Confirms to the service that the result of the asynchronous operation has been handled and can be deleted.
		/// </summary>
		/// <param name="requestId">Unique ID of the asynchronous operation</param>
		public void GetChangedAddresseeRecordsAsyncConfirm(string requestId)
		{
			// Call this only after the FTP result has been handled, because the service may then
			// delete the result.
			Context.Call<GetChangedAddresseeRecordListAsyncConfirmOutput>(
				s => s.GetChangedAddresseeRecordListAsyncConfirm(new GetChangedAddresseeRecordListAsyncConfirmInput()
				{
					RequestId = requestId
				}));
		}

		/// <summary>
		/// Starts an asynchronous query to verify the validity of addressee identification numbers.
		/// </summary>
		/// <param name="identificationNumbers">Identification numbers</param>
		/// <returns>Unique ID of the asynchronous operation</returns>
		public string ValidateAddresseesAsyncStart(IEnumerable<string> identificationNumbers)
		{
			// The returned request ID is the key for ValidateAddresseesAsyncResult and
			// ValidateAddresseesAsyncConfirm.
			ValidateAddresseesAsyncStartOutput response = Context.Call<ValidateAddresseesAsyncStartOutput>(
				s => s.ValidateAddresseesAsyncStart(new ValidateAddresseesAsyncStartInput()
					{
						IdentificationNumbers = identificationNumbers.ToArray()
					}));
			return response.RequestId;
		}

		/// <summary>
		/// Finishes an asynchronous operation to verify the validity of addressee identification numbers.
		/// </summary>
		/// <param name="requestId">Unique ID of the asynchronous operation</param>
		/// <returns>List of valid identification numbers</returns>
		public List<string> ValidateAddresseesAsyncResult(string requestId)
		{
			ValidateAddresseesAsyncResultOutput response = Context.Call<ValidateAddresseesAsyncResultOutput>(
				s => s.ValidateAddresseesAsyncResult(new ValidateAddresseesAsyncResultInput()
					{
						RequestId = requestId
					}));
			return response.ValidIdentificationNumbers.ToList();
		}

		/// <summary>
		/// Confirms to the service that the result of the asynchronous operation has been handled and can be deleted.
		/// </summary>
		/// <param name="requestId">Unique ID of the asynchronous operation</param>
		public void ValidateAddresseesAsyncConfirm(string requestId)
		{
			// Call this only after the list of valid numbers has been used, because the service
			// may then delete the result.
			Context.Call<ValidateAddresseesAsyncConfirmOutput>(
				s => s.ValidateAddresseesAsyncConfirm(new ValidateAddresseesAsyncConfirmInput()
				{
					RequestId = requestId
				}));
		}

		/// <summary>
		/// Creates new addressee unit.
		/// </summary>
		/// <param name="addresseeUnit">Unit information.</param>
		public void CreateAddresseeUnit(AddresseeUnit addresseeUnit)
		{
			if (addresseeUnit == null) 
				throw ExceptionBuilder.ArgumentNull("addresseeUnit");
			// Creation requires the e-address, owner code, parent e-address and type code to be
			// non-empty. The version is not required.
			if (string.IsNullOrEmpty(addresseeUnit.EAddress))
				throw ExceptionBuilder.ArgumentNull("addresseeUnit.EAddress");
			if (string.IsNullOrEmpty(addresseeUnit.AddresseeOwnerCode))
				throw ExceptionBuilder.ArgumentNull("addresseeUnit.AddresseeOwnerCode");
			if (string.IsNullOrEmpty(addresseeUnit.ParentEAddress))
				throw ExceptionBuilder.ArgumentNull("addresseeUnit.ParentEAddress");
			if (string.IsNullOrEmpty(addresseeUnit.TypeCode))
				throw ExceptionBuilder.ArgumentNull("addresseeUnit.TypeCode");

			var request = new CreateAddresseeUnitInput
			{
				AddresseeUnit = addresseeUnit.ToContract(),
			};

			Context.Call<CreateAddresseeUnitOutput>(s => s.CreateAddresseeUnit(request));
		}

		/// <summary>
		/// Creates a new institution. 
		/// </summary>
		/// <param name="typeCode">Type code of the institution to be created.</param>
		/// <param name="owner">Information of the owner of the institution.</param>
		public void CreateInstitution(string typeCode, Owner owner)
		{
			if (string.IsNullOrEmpty(typeCode))
				throw ExceptionBuilder.ArgumentNull("typeCode");
			if (owner == null)
				throw ExceptionBuilder.ArgumentNull("owner");

			var request = new CreateInstitutionInput
			{
				TypeCode = typeCode,
				Owner = owner.ToContract()
			};

			Context.Call<CreateInstitutionOutput>(s => s.CreateInstitution(request));
		}

		/// <summary>
		/// Deletes a addressee unit.
		/// </summary>
		/// <param name="addresseeUnit">Unit information.</param>
		public void DeleteAddresseeUnit(AddresseeUnit addresseeUnit)
		{
			if (addresseeUnit == null) 
				throw ExceptionBuilder.ArgumentNull("addresseeUnit");
			// The version must be present because the delete overload takes a non-nullable long.
			// The e-address and owner code are checked there instead.
			if (addresseeUnit.Version == null) 
				throw ExceptionBuilder.ArgumentNull("version");

			DeleteAddresseeUnit(addresseeUnit.AddresseeOwnerCode, addresseeUnit.EAddress, addresseeUnit.Version.Value);
		}

		/// <summary>
		/// Deletes an addressee unit.
		/// </summary>
		/// <param name="addresseeOwnerCode">Code of the organization that owns the addressee unit.</param>
		/// <param name="eAddress">Identifier (eAddress) of the addressee unit to delete.</param>
		/// <param name="version">Version of the addressee unit to ensure delete consistency.</param>
		public void DeleteAddresseeUnit(string addresseeOwnerCode, string eAddress, long version)
		{
			// The e-address is checked before the owner code, so when both are missing the
			// reported argument is eAddress.
			if (string.IsNullOrEmpty(eAddress))
				throw ExceptionBuilder.ArgumentNull("eAddress");
			if (string.IsNullOrEmpty(addresseeOwnerCode))
				throw ExceptionBuilder.ArgumentNull("addresseeOwnerCode");

			var request = new DeleteAddresseeUnitInput
			{
				AddresseeOwnerCode = addresseeOwnerCode,
				EAddress = eAddress,
				Version = version,
			};

			Context.Call<DeleteAddresseeUnitOutput>(s => s.DeleteAddresseeUnit(request));
		}

		/// <summary>
		/// Retrieves detailed information of an addressee unit. 
		/// </summary>
		/// <param name="addresseeOwnerCode">Code of the organization that owns the addressee unit.</param>
		/// <param name="eAddress">Identifier (eAddress) of the addressee unit to retrieve</param>
		/// <returns>Requested addressee unit data</returns>
		public AddresseeUnit GetAddresseeUnit(string addresseeOwnerCode, string eAddress)
		{
			var request = new GetAddresseeUnitInput
			{
				AddresseeOwnerCode = addresseeOwnerCode,
				EAddress = eAddress
			};

			GetAddresseeUnitOutput response = Context.Call<GetAddresseeUnitOutput>(s => s.GetAddresseeUnit(request));

			return response.AddresseeUnit.ToData();
		}

		/// <summary>
		/// Updates information of an addressee unit. 
		/// </summary>
		/// <param name="addresseeUnit">Information of the addressee unit to update.</param>
		/// <param name="actualEAddress">Current e-address, if modifying it. Otherwise leave null.</param>
		public void UpdateAddresseeUnit(AddresseeUnit addresseeUnit, string actualEAddress = null)
		{
			if (addresseeUnit == null) 
				throw ExceptionBuilder.ArgumentNull("addresseeUnit");
			if (string.IsNullOrEmpty(addresseeUnit.EAddress))
				throw ExceptionBuilder.ArgumentNull("addresseeUnit.EAddress");
			if (string.IsNullOrEmpty(addresseeUnit.AddresseeOwnerCode))
				throw ExceptionBuilder.ArgumentNull("addresseeUnit.AddresseeOwnerCode");
			// Unlike creation, an update requires the version as well as the e-address and owner
			// code. The parent e-address and type code are not checked here.
			if (addresseeUnit.Version == null)
				throw ExceptionBuilder.ArgumentNull("addresseeUnit.Version");

			var request = new UpdateAddresseeUnitInput
			{
				AddresseeUnit = addresseeUnit.ToContract(),
				ActualEAddress = actualEAddress
			};

			Context.Call<UpdateAddresseeUnitOutput>(s => s.UpdateAddresseeUnit(request));
		}

		/// <summary>
		/// Searches for addressee units matching the specified criteria. 
		/// </summary>
		/// <param name="searchCriteria">Search criteria for the search query.</param>
		/// <returns>List of matching addressee units.</returns>
		public List<AddresseeUnit> SearchAddresseeUnits(AddresseeUnitSearchCriteria searchCriteria)
		{
			// The more-results flag is discarded, so this overload gives no sign that the list was
			// cut short.
			bool moreResults;
			return SearchAddresseeUnits(searchCriteria, out moreResults);
		}

		/// <summary>
		/// Searches for addressee units matching the specified criteria. 
		/// </summary>
		/// <param name="searchCriteria">Search criteria for the search query.</param>
		/// <param name="hasMoreResults">Flag describing if there are more matching objects after the amount of results currently retrieved.</param>
		/// <returns>List of matching addressee units.</returns>
		public List<AddresseeUnit> SearchAddresseeUnits(AddresseeUnitSearchCriteria searchCriteria, out bool hasMoreResults)
		{
			if (searchCriteria == null)
				throw ExceptionBuilder.ArgumentNull("searchCriteria");
			// Searches must be scoped to an owner code. The other criteria are mapped as given by
			// ToMessage.
			if (string.IsNullOrEmpty(searchCriteria.AddresseeOwnerCode))
				throw ExceptionBuilder.ArgumentNull("searchCriteria.AddresseeOwnerCode");

			SearchAddresseeUnitInput request = searchCriteria.ToMessage();

			SearchAddresseeUnitOutput response = Context.Call<SearchAddresseeUnitOutput>(s => s.SearchAddresseeUnit(request));

			// This flag is set from the service response and not from comparing counts on the
			// client.
			hasMoreResults = response.HasMoreData;
			return response.AddresseeUnits.Select(a => a.ToData()).ToList();
		}

		/// <summary>
		/// Performs validation if the specified e-address can be used in a new addressee unit. 
		/// </summary>
		/// <param name="eAddresses">E-Addresses to validate.</param>
		/// <param name="type">Addressee type to use for validation.</param>
		/// <returns>Validation result for each e-address.</returns>
		public List<EAddressValidationResult> ValidateEAddress(IEnumerable<string> eAddresses, AddreesseePersonType type)
		{
			// Only the sequence itself is checked. Null or empty e-addresses inside it are sent to
			// the service unchanged.
			if (eAddresses == null)
				throw ExceptionBuilder.ArgumentNull("eAddresses");

			var request = new ValidateEAddressInput
			{
				EAddresses = eAddresses.ToArray(),
				Type = type.ToContract(),
			};

			ValidateEAddressOutput response = Context.Call<ValidateEAddressOutput>(s => s.ValidateEAddress(request));

			return response.Results.Select(r => r.ToData()).ToList();
		}

		/// <summary>
		/// Sends a message to the integration service.
		/// </summary>
		/// <param name="message">Client message information.</param>
		/// <returns>Server message ID from the response.</returns>
		public string SendMessage(IntegrationMessage message)
		{
			if (message == null)
				throw ExceptionBuilder.ArgumentNull("message");
			
			return Messaging.Send(message);
		}

		/// <summary>
		/// Retrieves a confirmation for a sent message from the integration service.
		/// </summary>
		/// <param name="messageId">Server message ID from the confirmation.</param>
		/// <returns>Server confirmation.</returns>
		public MessageServerConfirmation GetServerConfirmation(string messageId)
		{
			// Only null is rejected. An empty ID is sent to the service as is.
			if (messageId == null)
				throw ExceptionBuilder.ArgumentNull("messageId");

			var request = new GetMessageServerConfirmationInput(messageId);

			GetMessageServerConfirmationOutput response = Context.Call<GetMessageServerConfirmationOutput>(s => s.GetMessageServerConfirmation(request));

			// A confirmation with no part or no transport metadata is reported as a technical
			// error, so the caller never receives an empty confirmation object.
			if (response.ServerConfirmationPart == null || response.ServerConfirmationPart.ServerTransportMetadata == null)
				throw ExceptionBuilder.Technical(ExceptionTechnicalMessages.IncomingServerConfirmEmpty);

			// The returned confirmation holds the serialized envelope of the confirmation part,
			// not the response object itself.
			return new MessageServerConfirmation(Common.Envelope.Serialize(response.ServerConfirmationPart));
		}

		/// <summary>
		/// Retrieves notifications from the integration service.
		/// This method retrieves at most 50 notifications at a time.
		/// Retrieved notifications should be always confirmed in order for the service to mark them retrieved.
		/// </summary>
		/// <returns>List of retrieved notifications.</returns>
		public List<Notification> GetNotifications()
		{
			// With no count given, at most DefaultListFetchRecordCount (50) notifications are
			// requested.
			return GetNotifications(DefaultListFetchRecordCount);
		}

		/// <summary>
		/// Retrieves notifications from the integration service.
		/// Retrieved notifications should be always confirmed in order for the service to mark them retrieved.
		/// </summary>
		/// <param name="maxResultCount">Maximum number of notifications retrieved.</param>
		/// <returns>List of retrieved notifications.</returns>
		public List<Notification> GetNotifications(int maxResultCount)
		{
			bool moreResults;
			return GetNotifications(maxResultCount, out moreResults);
		}

		/// <summary>
		/// Retrieves notifications from the integration service.
		/// Retrieved notifications should be always confirmed in order for the service to mark them retrieved.
		/// </summary>
		/// <param name="maxResultCount">Maximum number of notifications retrieved.</param>
		/// <returns>List of retrieved notifications.</returns>
		/// <param name="hasMoreNotifications">True if there are additional notifications available</param>
		public List<Notification> GetNotifications(int maxResultCount, out bool hasMoreNotifications)
		{
			// The count is not range-checked, so zero or negative values go to the service
			// unchanged.
			var request = new GetNotificationListInput()
				{
					MaxResultCount = maxResultCount
				};

			GetNotificationListOutput response = Context.Call<GetNotificationListOutput>(s => s.GetNotificationList(request));

			hasMoreNotifications = response.HasMoreData;
			return response.Notifications.Select(n => n.ToData()).ToList();
		}

		/// <summary>
		/// Marks specified notifications as retrieved in the service.
		/// </summary>
		/// <param name="notificationIds">Notification IDs to confirm.</param>
		public void ConfirmNotifications(params long[] notificationIds)
		{
			// The List constructor throws ArgumentNullException for a null array. An empty array
			// still makes a service call, with an empty ID list.
			var ids = new List<long>(notificationIds);
			ConfirmNotificationsInternal(ids);
		}

		/// <summary>
		/// Marks specified notifications as retrieved in the service.
		/// </summary>
		/// <param name="notificationIds">Notification IDs to confirm.</param>
		public void ConfirmNotifications(IEnumerable<long> notificationIds)
		{
			var ids = new List<long>(notificationIds);
			ConfirmNotificationsInternal(ids);
		}

		/// <summary>
		/// Marks specified notifications as retrieved in the service.
		/// </summary>
		/// <param name="notifications">Notifications to confirm.</param>
		public void ConfirmNotifications(params Notification[] notifications)
		{
			// Every element must be non-null, because Id is read from each one. A null sequence
			// throws from Select.
			var ids = new List<long>(notifications.Select(n => n.Id));
			ConfirmNotificationsInternal(ids);
		}

		/// <summary>
		/// Marks specified notifications as retrieved in the service.
		/// </summary>
		/// <param name="notifications">Notifications to confirm.</param>
		public void ConfirmNotifications(IEnumerable<Notification> notifications)
		{
			// The notifications are copied into a list here, so the sequence is enumerated exactly
			// once.
			List<long> ids = new List<long>(notifications.Select(n => n.Id));
			ConfirmNotificationsInternal(ids);
		}

		private void ConfirmNotificationsInternal(List<long> notificationIds)
		{
			var confirmRequest = new ConfirmNotificationListInput
				{
					NotificationIds = notificationIds.ToArray()
				};
			Context.Call<ConfirmNotificationListOutput>(s => s.ConfirmNotificationList(confirmRequest));
		}

		/// <summary>
		/// Returns up to 50 latest message headers for which content can be retrieved.
		/// </summary>
		/// <returns>List of available message headers</returns>
		public List<IntegrationMessageHeader> GetMessageHeaders()
		{
			bool moreResults;
			// A null unit ID is passed here, the same value the optional parameter of the full
			// overload accepts.
			return GetMessageHeaders(null, DefaultListFetchRecordCount, out moreResults);
		}

		/// <summary>
		/// Returns up to 50 latest message headers for which content can be retrieved.
		/// </summary>
		/// <param name="addresseeUnitId">Optional addressee unit (i.e. mailbox) ID to use</param>
		/// <returns>List of available message headers</returns>
		public List<IntegrationMessageHeader> GetMessageHeaders(long addresseeUnitId)
		{
			bool moreResults;
			return GetMessageHeaders(addresseeUnitId, DefaultListFetchRecordCount, out moreResults);
		}

		/// <summary>
		/// Returns up to (maxResultCount) latest message headers for which content can be retrieved.
		/// </summary>
		/// <param name="addresseeUnitId">Optional addressee unit (i.e. mailbox) ID to use</param>
		/// <param name="maxResultCount">Maximum amount of results to retrieve</param>
		/// <param name="hasMoreMessages">True if there are additional messages available</param>
		/// <returns>List of available message headers</returns>
		public List<IntegrationMessageHeader> GetMessageHeaders(long? addresseeUnitId, int maxResultCount, out bool hasMoreMessages)
		{
			var request = new GetMessageListInput(maxResultCount, addresseeUnitId);
			GetMessageListOutput response = Context.Call<GetMessageListOutput>(s => s.GetMessageList(request));

			hasMoreMessages = response.HasMoreData;

			return response.MessageHeaders.Select(m => m.ToData()).ToList();
		}

		/// <summary>
		/// Returns one message without specifying a message ID.
		/// </summary>
		/// <returns>Retrieved message</returns>
		public IntegrationMessage GetMessage()
		{
			// The cast picks the string overload explicitly. A null ID is what this form passes to
			// Messaging.Get.
			return GetMessage((string)null);
		}

		/// <summary>
		/// Returns message matching the provided message ID.
		/// </summary>
		/// <param name="messageId">Message ID to retrieve</param>
		/// <returns>Message with given ID</returns>
		public IntegrationMessage GetMessage(string messageId)
		{
			return Messaging.Get(messageId);
		}
		
		/// <summary>
		/// Retrieves content for the specific file attached to the message.
		/// </summary>
		/// <param name="messageFile">File information</param>
		/// <returns>File content</returns>
		public byte[] GetMessageFileContent(MessageFile messageFile)
		{
			if(messageFile == null)
				throw ExceptionBuilder.ArgumentNull("messageFile");

			return GetMessageFileContent(messageFile, null);
		}

		/// <summary>
		/// Retrieves content for the specific file attached to the message.
		/// </summary>
		/// <param name="messageFile">File information</param>
		/// <param name="fileContext">File receive context</param>
		/// <returns>File content</returns>
		public byte[] GetMessageFileContent(MessageFile messageFile, FileReceiveContext fileContext)
		{
			if (messageFile == null)
				throw ExceptionBuilder.ArgumentNull("messageFile");

			// The whole file is buffered in memory before it is returned. For large attachments,
			// use SaveMessageFileContent with a stream instead.
			using (var memoryStream = new MemoryStream())
			{
				SaveMessageFileContent(messageFile, memoryStream, fileContext);
				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// Saves content for the specific file attached to the message into a stream.
		/// </summary>
		/// <param name="messageFile">File information</param>
		/// <param name="destination">Stream where to write the content to</param>
		public void SaveMessageFileContent(MessageFile messageFile, Stream destination)
		{
			if (messageFile == null)
				throw ExceptionBuilder.ArgumentNull("messageFile");
			if (destination == null)
				throw ExceptionBuilder.ArgumentNull("destination");

			SaveMessageFileContent(messageFile, destination, null);
		}

		/// <summary>
		/// Saves content for the specific file attached to the message into a stream.
		/// </summary>
		/// <param name="messageFile">File information</param>
		/// <param name="destination">Stream where to write the content to</param>
		/// <param name="fileContext">File receive context</param>
		public void SaveMessageFileContent(MessageFile messageFile, Stream destination, FileReceiveContext fileContext)
		{
			if (messageFile == null)
				throw ExceptionBuilder.ArgumentNull("messageFile");
			if (destination == null)
				throw ExceptionBuilder.ArgumentNull("destination");

			// Without a file context, the decryptor passed on is null.
			FileDecryptor decryptor = null;
			if (fileContext != null)
				decryptor = fileContext.Decryptor;

			Messaging.SaveFileContent(messageFile, destination, decryptor);
		}

		/// <summary>
		/// Confirms that the provided message has been processed by the client software.
		/// The message is marked as accepted.
		/// </summary>
		/// <param name="message">Message to confirm</param>
		public void ConfirmMessage(IntegrationMessage message)
		{
			if (message == null)
				throw ExceptionBuilder.ArgumentNull("message");

			// This overload always confirms with acceptance and no rejection code or text.
			ConfirmMessage(message, true);
		}

		/// <summary>
		/// Confirms that the provided message has been processed by the client software.
		/// </summary>
		/// <param name="message">Message to confirm</param>
		/// <param name="accept">Is the message accepted by the client software</param>
		public void ConfirmMessage(IntegrationMessage message, bool accept)
		{
			if (message == null)
				throw ExceptionBuilder.ArgumentNull("message");

			// Accepting or rejecting without a code and text sends both as null.
			ConfirmMessage(message, accept, null, null);
		}

		/// <summary>
		/// Confirms that the provided message has been processed by the client software.
		/// </summary>
		/// <param name="message">Message to confirm.</param>
		/// <param name="accept">Has the message been accepted by the client software.</param>
		/// <param name="code">Code in case of a negative acknowledgement.</param>
		/// <param name="text">Text in case of a negative acknowledgement.</param>
		public void ConfirmMessage(IntegrationMessage message, bool accept, string code, string text)
		{
			if (message == null)
				throw ExceptionBuilder.ArgumentNull("message");

			Messaging.Confirm(message, accept, code, text);
		}

		/// <summary>
		/// Starts a process of requesting the status history of the eAddress-holders.
		/// </summary>
		/// <returns>Request ID.</returns>
		public string GetAccountStatusHistoryAsyncStart(long lastVersion)
		{
			// The returned request ID is the key for the matching Result and Confirm calls.
			GetAccountStatusHistoryAsyncStartOutput response = Context.Call<GetAccountStatusHistoryAsyncStartOutput>(
				s => s.GetAccountStatusHistoryAsyncStart(new GetAccountStatusHistoryAsyncStartInput()
					{
						LastVersion = lastVersion
					}));
			return response.RequestId;
		}

		/// <summary>
		/// Confirms to the service that the client has successfully processed the data.
		/// </summary>
		public void GetAccountStatusHistoryAsyncConfirm(string requestId)
		{
			// Call this only after the records from GetAccountStatusHistoryAsyncResult have been
			// processed.
			Context.Call<GetAccountStatusHistoryAsyncConfirmOutput>(
				s => s.GetAccountStatusHistoryAsyncConfirm(new GetAccountStatusHistoryAsyncConfirmInput()
				{
					RequestId = requestId
				}));
		}

		/// <summary>
		/// Returns the history of past statuses of addresses with changes right after lastVersion.
		/// </summary>
		public AccountStatusHistoryAsyncResult GetAccountStatusHistoryAsyncResult(string requestId)
		{
			GetAccountStatusHistoryAsyncResultOutput response = Context.Call<GetAccountStatusHistoryAsyncResultOutput>(
				s => s.GetAccountStatusHistoryAsyncResult(new GetAccountStatusHistoryAsyncResultInput()
				{
					RequestId = requestId
				}));

			return new AccountStatusHistoryAsyncResult()
				{
					HasMoreData = response.HasMoreData,
					Addressees = response.Addressees?.Select(r => r.ToData()).ToList() ?? new List<AddresseeStatusRecord>()
				};
		}

		/// <summary>
		/// Closes communication channels and releases other resources.
		/// </summary>
		public void Close()
		{
			// Close and Dispose are the same operation, so calling either one is enough.
			Dispose();
		}

		/// <summary>
		/// Releases resources used by the client.
		/// </summary>
		public void Dispose()
		{
			// The messaging client is not disposed separately, because it was built on this same
			// context. Releasing the context is all the cleanup this class does.
			if (_context != null)
			{
				_context.Dispose();
				_context = null;
			}
			// This keeps the usual dispose pattern. There is no finalizer in this class.
			GC.SuppressFinalize(this);
		}

	}
}
