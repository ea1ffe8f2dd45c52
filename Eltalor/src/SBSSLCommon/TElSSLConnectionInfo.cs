/*
 * Records the negotiated parameters of one SSL connection and exposes them through read-only
 * properties: cipher suite, version, algorithms, key sizes, certificate chains, session ID and
 * status flags. Reset returns every field to its empty state. Initialize fills the suite, version,
 * chains and session data and marks the connection secure and established, while
 * InitializeNonSecure marks a connection without security. Protected helpers map an encryption
 * algorithm to its key bits, block size or AEAD status, and read the server key size. The two
 * certificate storages are created once in the constructor and freed in Destroy.
 */
using System;
using System.ComponentModel;
using SBStrUtils;
using SBUtils;
using SBX509;
using SBConstants;
using SBSSLConstants;
using SBCustomCertStorage;
using SBSSLCommon;

namespace SBSSLCommon
{
	internal class TElSSLConnectionInfo : TSBDisposableBase
	{
		protected TElSSLClass FOwner;
		protected int FCiphersuite;
		protected TSBEncryptAlgorithm FEncryptionAlgorithm;
		protected TSBKeyExchangeAlgorithm FKeyExchangeAlgorithm;
		protected TSBSignatureAlgorithm FSignatureAlgorithm;
		protected TSBDigestAlgorithm FDigestAlgorithm;
		protected short FVersion;
		protected bool FExportable;
		protected int FSymmetricKeyBits;
		protected int FPublicKeyBits;
		protected int FKeyExchangeKeyBits;
		protected int FSymmetricBlockSize;
		protected bool FAEADCipher;
		/// <summary>
		/// Storages created in the constructor and refilled by Initialize; callers get these same
		/// objects through ClientChain and ServerChain.
		/// </summary>
		protected TElCustomCertStorage FClientChain;
		protected TElCustomCertStorage FServerChain;
		protected byte[] FSessionID;
		protected bool FResumedSession;
		protected bool FConnectionEstablished;
		protected bool FPFSCipher;
		protected bool FClientAuthenticated;
		protected bool FServerAuthenticated;
		protected bool FSecureConnection;
		protected int FNamedECCurve;

		protected string GetCipherSuiteName()
		{
			string retVal;
			// Indices 0 to 232 look up SSLCipherSuiteNames; any other value, including the -1 that
			// Reset stores, yields "Unknown".
			if ((FCiphersuite >= 0) && (FCiphersuite <= 232))
				retVal = SBSSLConstants.__Global.SSLCipherSuiteNames[FCiphersuite];
			else
				retVal = "Unknown";

			return retVal;
		}

		/// <summary>
		/// Returns the key size in bits for an algorithm; the exportable forms of RC4, RC2 and DES
		/// report 40 bits. E.g. eaRC4 gives 40 when Exportable is true and 128 otherwise. Unlisted
		/// algorithms, including eaChaCha20Poly1305, return 0.
		/// </summary>
		protected int GetSymKeyBitsByAlg(TSBEncryptAlgorithm EncAlgorithm, bool Exportable)
		{
			int result = 0;
			switch (EncAlgorithm)
			{
				case TSBEncryptAlgorithm.eaNULL:
					result = 0;
					break;
				case TSBEncryptAlgorithm.eaRC4:
					if (Exportable)
						result = 40;
					else
						result = 128;
					break;
				case TSBEncryptAlgorithm.eaRC2:
					if (Exportable)
						result = 40;
					else
						result = 128;
					break;
				case TSBEncryptAlgorithm.eaDESCBC:
					if (Exportable)
						result = 40;
					else
						result = 64;
					break;
				case TSBEncryptAlgorithm.eaTripleDESCBC:
					result = 192;
					break;
				case TSBEncryptAlgorithm.eaIDEACBC:
					result = 128;
					break;
				case TSBEncryptAlgorithm.eaAES128CBC:
					result = 128;
					break;
				case TSBEncryptAlgorithm.eaAES256CBC:
					result = 256;
					break;
				case TSBEncryptAlgorithm.eaCamellia128CBC:
					result = 128;
					break;
				case TSBEncryptAlgorithm.eaCamellia256CBC:
					result = 256;
					break;
				case TSBEncryptAlgorithm.eaSEEDCBC:
					result = 128;
					break;
				case TSBEncryptAlgorithm.eaAES128GCM:
					result = 128;
					break;
				case TSBEncryptAlgorithm.eaAES256GCM:
					result = 256;
					break;
				case TSBEncryptAlgorithm.eaCamellia128GCM:
					result = 128;
					break;
				case TSBEncryptAlgorithm.eaCamellia256GCM:
					result = 256;
					break;
			}
			return result;
		}

		/// <summary>
		/// Returns the block size in bytes: 0 for NULL and RC4, 8 for RC2, DES, 3DES and IDEA, and
		/// 16 for the AES, Camellia and SEED CBC modes and all GCM modes. Any unlisted algorithm
		/// returns 0.
		/// </summary>
		protected int GetSymKeyBlockSizeByAlg(TSBEncryptAlgorithm EncAlgorithm)
		{
			int result = 0;
			switch (EncAlgorithm)
			{
				case TSBEncryptAlgorithm.eaNULL:
					result = 0;
					break;
				case TSBEncryptAlgorithm.eaRC4:
					result = 0;
					break;
				case TSBEncryptAlgorithm.eaRC2:
					result = 8;
					break;
				case TSBEncryptAlgorithm.eaDESCBC:
					result = 8;
					break;
				case TSBEncryptAlgorithm.eaTripleDESCBC:
					result = 8;
					break;
				case TSBEncryptAlgorithm.eaIDEACBC:
					result = 8;
					break;
				case TSBEncryptAlgorithm.eaAES128CBC:
					result = 16;
					break;
				case TSBEncryptAlgorithm.eaAES256CBC:
					result = 16;
					break;
				case TSBEncryptAlgorithm.eaCamellia128CBC:
					result = 16;
					break;
				case TSBEncryptAlgorithm.eaCamellia256CBC:
					result = 16;
					break;
				case TSBEncryptAlgorithm.eaSEEDCBC:
					result = 16;
					break;
				case TSBEncryptAlgorithm.eaAES128GCM:
					result = 16;
					break;
				case TSBEncryptAlgorithm.eaAES256GCM:
					result = 16;
					break;
				case TSBEncryptAlgorithm.eaCamellia128GCM:
					result = 16;
					break;
				case TSBEncryptAlgorithm.eaCamellia256GCM:
					result = 16;
					break;
			}
			return result;
		}

		protected int GetPubKeyBits()
		{
			int retVal;
			// Uses the key size of the certificate at index 0 of the server chain; an empty chain
			// gives 0.
			if (FServerChain.Count > 0)
				retVal = FServerChain[0].GetPublicKeySize();
			else
				retVal = 0;

			return retVal;
		}

		/// <summary>
		/// True only for the four GCM algorithms and ChaCha20-Poly1305; every other value returns
		/// false.
		/// </summary>
		protected bool IsAEADCipher(TSBEncryptAlgorithm EncAlgorithm)
		{
			bool retVal;
			switch (EncAlgorithm)
			{
				case TSBEncryptAlgorithm.eaAES128GCM:
				case TSBEncryptAlgorithm.eaAES256GCM:
				case TSBEncryptAlgorithm.eaCamellia128GCM:
				case TSBEncryptAlgorithm.eaCamellia256GCM:
				case TSBEncryptAlgorithm.eaChaCha20Poly1305:
					retVal = true;
					break;

				default:
					retVal = false;
					break;
			}

			return retVal;
		}

		public TElSSLConnectionInfo(TElSSLClass Owner) : base()
		{
			FOwner = Owner;
			// Both storages must exist before Reset runs, because Reset clears them.
			FClientChain = new TElMemoryCertStorage((Component)null);
			FServerChain = new TElMemoryCertStorage((Component)null);
			Reset();
		}

		public override void Destroy()
		{
            // FreeAndNil takes an object reference, so each storage passes through a local and the
            // resulting value is written back to the field.
            Object o = FClientChain;
			SBUtils.__Global.FreeAndNil(ref o);
            FClientChain = (TElCustomCertStorage)o;
			o = FServerChain;
			SBUtils.__Global.FreeAndNil(ref o);
            FServerChain = (TElCustomCertStorage)o;
			base.Destroy();
		}

		public void InitializeNonSecure()
		{
			Reset();
			FSecureConnection = false;
		}

		public virtual void Initialize(short Version, short Ciphersuite, TElCustomCertStorage ServerChain, TElCustomCertStorage ClientChain, 
			byte[] SessionID, bool ResumedSession)
		{
			// Reset runs first so no value from a previous session survives; it also sets the
			// key-exchange algorithm to kaNULL, which the ServerAuthenticated test below then
			// sees until a subclass that knows the suite's key exchange sets it again.
			Reset();
			FCiphersuite = Ciphersuite;
			FVersion = Version;
			// ExportTo fills the storages owned here rather than keeping the caller's objects; a
			// null argument leaves that chain empty after Reset.
			if (ClientChain != null)
				ClientChain.ExportTo(FClientChain);

			if (ServerChain != null)
				ServerChain.ExportTo(FServerChain);

			// The session ID is cloned rather than stored by reference.
			FSessionID = SBUtils.__Global.CloneArray(SessionID);
			FResumedSession = ResumedSession;
			// Client authentication depends only on the client chain being non-empty. Server
			// authentication also needs a key exchange other than kaNULL and kaDHanon.
			FClientAuthenticated = FClientChain.Count > 0;
            FServerAuthenticated = (FServerChain.Count > 0) && (FKeyExchangeAlgorithm != TSBKeyExchangeAlgorithm.kaNULL) &&
                (FKeyExchangeAlgorithm != TSBKeyExchangeAlgorithm.kaDHanon);
			FConnectionEstablished = true;
			FSecureConnection = true;
		}

		/// <summary>
		/// Restores every default: suite -1, version 1, NULL algorithms, zero sizes and curve,
		/// empty chains and session ID, and all flags false.
		/// </summary>
		public virtual void Reset()
		{
			FCiphersuite = -1;
			FEncryptionAlgorithm = TSBEncryptAlgorithm.eaNULL;
			FKeyExchangeAlgorithm = TSBKeyExchangeAlgorithm.kaNULL;
			FSignatureAlgorithm = TSBSignatureAlgorithm.saNull;
			FDigestAlgorithm = TSBDigestAlgorithm.daNULL;
			FVersion = 1;
			FExportable = false;
			FSymmetricKeyBits = 0;
			FPublicKeyBits = 0;
			FKeyExchangeKeyBits = 0;
			FSymmetricBlockSize = 0;
			FAEADCipher = false;
			// Clears the owned storages in place rather than replacing them, so objects already
			// obtained from ClientChain and ServerChain remain the ones this record uses.
			FClientChain.Clear();
			FServerChain.Clear();
			FSessionID = SBUtils.__Global.EmptyArray();
			FResumedSession = false;
			FPFSCipher = false;
			FConnectionEstablished = false;
			FSecureConnection = false;
			FClientAuthenticated = false;
			FServerAuthenticated = false;
			FNamedECCurve = 0;
		}
		//properties
		public int Ciphersuite
		{
			get { return FCiphersuite; }
		}

		public string CiphersuiteName
		{
			get { return GetCipherSuiteName(); }
		}

		public TSBEncryptAlgorithm EncryptionAlgorithm
		{
			get { return FEncryptionAlgorithm; }
		}

		public TSBKeyExchangeAlgorithm KeyExchangeAlgorithm
		{
			get { return FKeyExchangeAlgorithm; }
		}

		public TSBSignatureAlgorithm SignatureAlgorithm
		{
			get { return FSignatureAlgorithm; }
		}

		public TSBDigestAlgorithm DigestAlgorithm
		{
			get { return FDigestAlgorithm; }
		}

		public short Version
		{
			get { return FVersion; }
		}

		public bool Exportable
		{
			get { return FExportable; }
		}

		public int SymmetricKeyBits
		{
			get { return FSymmetricKeyBits; }
		}

		public int PublicKeyBits
		{
			get { return FPublicKeyBits; }
		}

		public int KeyExchangeKeyBits
		{
			get { return FKeyExchangeKeyBits; }
		}

		public int SymmetricBlockSize
		{
			get { return FSymmetricBlockSize; }
		}

		public Boolean AEADCipher
		{
			get { return FAEADCipher; }
		}

		/// <summary>
		/// Returns the owned storage itself, which Destroy frees along with this object.
		/// </summary>
		public TElCustomCertStorage ClientChain
		{
			get { return FClientChain; }
		}

		public TElCustomCertStorage ServerChain
		{
			get { return FServerChain; }
		}

		/// <summary>
		/// Returns the stored array itself, not a copy.
		/// </summary>
		public byte[] SessionID
		{
			get { return FSessionID; }
		}

		public Boolean ResumedSession
		{
			get { return FResumedSession; }
		}

		public Boolean ConnectionEstablished
		{
			get { return FConnectionEstablished; }
		}

		public Boolean PFSCipher
		{
			get { return FPFSCipher; }
		}

		public Boolean ClientAuthenticated
		{
			get { return FClientAuthenticated; }
		}

		public Boolean ServerAuthenticated
		{
			get { return FServerAuthenticated; }
		}

		public Boolean SecureConnection
		{
			get { return FSecureConnection; }
		}

		public int NamedECCurve
		{
			get { return FNamedECCurve; }
		}
	}
}
