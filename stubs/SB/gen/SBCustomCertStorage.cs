// Stands in for the unit SBCustomCertStorage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCustomCertStorage
{
	internal partial class EElCertStorageError : global::System.Exception
	{
		public EElCertStorageError() { }
		/// <summary>
		/// The message is dropped in this stub, so Message gives the default System.Exception text
		/// instead of the string passed, unlike the library class.
		/// </summary>
		public EElCertStorageError(string a1) { }
		public EElCertStorageError(int a1, string a2, int a3) { }
		public EElCertStorageError(int a1, string a2) { }
	}

	internal partial class EElDuplicateCertError : global::System.Exception
	{
		public EElDuplicateCertError() { }
		public EElDuplicateCertError(int a1, string a2) { }
	}

	internal partial interface IElSSLCertificateHandlerContainer
	{
		void RemoveCertTypeHandler(global::SBSSLCommon.TElSSLCertificateTypeHandler a1);
		void AddCertTypeHandler(global::SBSSLCommon.TElSSLCertificateTypeHandler a1);
	}

	internal partial class TElCustomCertStorage
	{
		public TElCustomCertStorage() { }
		protected virtual int GetCount() => throw new System.NotImplementedException();
		public virtual global::SBX509.TElX509Certificate GetCertificates(int Index) => throw new System.NotImplementedException();
		public virtual void Destroy() => throw new System.NotImplementedException();
		public virtual void Add(object Certificate, bool CopyPrivateKey) => throw new System.NotImplementedException();
		public virtual void Remove(int Index) => throw new System.NotImplementedException();
		public virtual global::SBCustomCertStorage.TElCustomCertStorage.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		/// <summary>
		/// Count is a plain field that stays 0 in this stub, tied neither to GetCount nor to Add,
		/// Remove or Clear, whereas in the library it reports how many certificates the storage
		/// holds.
		/// </summary>
		public int Count;
		public dynamic this[int i] { get => throw new System.NotImplementedException(); set { } }
		public void ExportTo(global::SBCustomCertStorage.TElCustomCertStorage a1) => throw new System.NotImplementedException();
		public void Clear() => throw new System.NotImplementedException();
		public global::SBCryptoProv.TElCustomCryptoProviderManager CryptoProviderManager;
		public bool IsPresent(object a1) => throw new System.NotImplementedException();
		public global::SBSharedResource.TElSharedResource FSharedResource;
		public dynamic FList;
		public bool FRebuildChains;
		public int ChainCount;
		public int get_Chains(int a1) => throw new System.NotImplementedException();
		public int IndexOf(object a1) => throw new System.NotImplementedException();
		public int[] Chains;
		public TElCustomCertStorage(global::System.ComponentModel.Component a1) { }
		public virtual void Add(global::SBX509.TElX509Certificate Certificate, bool CopyPrivateKey) => throw new System.NotImplementedException();
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
		}

	}

	internal partial class TElMemoryCertStorage : global::SBCustomCertStorage.TElCustomCertStorage
	{
		public TElMemoryCertStorage() { }
		public TElMemoryCertStorage(global::System.ComponentModel.Component a1) { }
		public TElMemoryCertStorage(object a1) { }
		public global::SBX509.TElX509Certificate this[int i] { get => throw new System.NotImplementedException(); set { } }
		public bool Contains(global::SBX509.TElX509Certificate a1) => throw new System.NotImplementedException();
		public int FindFirst(global::SBCertValidator.TElCertificateLookup a1) => throw new System.NotImplementedException();
		public int FindByHashSHA1(object a1) => throw new System.NotImplementedException();
	}

	internal enum TSBRole
	{
		sClient
	}

	internal enum TSBStorageAccessType
	{
		atCurrentUser,
		atLocalMachine,
		atLocalMachineEnterprise,
		atLocalMachineGroupPolicy,
		atServices,
		atUsers,
		atCurrentService,
		atCurrentUserGroupPolicy
	}

	internal enum TSBStorageType
	{
		stMemory,
		stRegistry,
		stLDAP,
		stSystem
	}

	internal delegate void TSBXAdESRetrieveCertificateEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, string a1, global::SBXMLAdES.TElXMLCertID a2, ref global::SBX509.TElX509Certificate a3, ref bool a4);

	internal delegate void TSBXAdESRetrieveCertificateV2Event(global::SBXMLAdESIntf.TElXAdESProcessor a0, string a1, global::SBXMLAdES.TElXMLCertIDV2 a2, ref global::SBX509.TElX509Certificate a3, ref bool a4);

	internal enum TSSL3State
	{
		st3ClientChangeCipherSpecSent,
		st3FinishedSent,
		st3ServerChangeCipherSpecReceived,
		st3ServerFinishedReceived,
		st3EncryptedDataTransfer,
		st3Alone
	}

}
