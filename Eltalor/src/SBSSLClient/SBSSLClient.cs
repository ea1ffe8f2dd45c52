/*
 * Describes a negotiated SSL/TLS connection as seen by the client. TElClientSSLConnectionInfo runs
 * the base initialisation, then looks the ciphersuite up in the suite table for the protocol
 * version. It copies that suite's algorithms, exportability, key sizes and AEAD and
 * forward-secrecy flags into inherited fields. Key exchange sizes come from GetKexBits, which
 * reads DH, EC or SRP parameters from the owner only when the owner is a TElSSLClient. Initialize2
 * takes a certificate chain instead of a storage, copies it into a temporary memory storage for
 * Initialize, and then sets the named curve for EC key exchanges.
 */
using System;
using System.Security.Cryptography;
using SBX509;
using SBXMLCommon;
using SBX520;
using SBUtils;
using SBStrUtils;
using SBConstants;
using SBWinCertStorage;
using SBSHA;
using SBMD;
using SBRSA;
using SBMath;
using SBDH;
using SBDSA;
using SBECDSA;
using SBECL;
using SBCustomCertStorage;
using SBSNI;
using SBCrypto;
using SBSSLExtensions;
using SBSRP;
using System.ServiceModel;
using SBPEM;
using SBEncoding;
using System.ComponentModel.Design;
using SBPEMKeys;
using SBAES;
using SBDES;
using SBRC4;
using SBRC2;
using SBMD2;
using SBMD4;
using SBMD5;
using SBBlowfish;
using SBTwofish;
using SBRijndael;
using SBSocket;
using SBSimpleSSLClient;
using SBTDES;
using SBTEA;
using SBIDEA;
using SBHMAC;
using SBPKCS12;
using SBASN1Tree;
using SBASN1;
using SBPublicKeyCrypto;
using SBSPKY;
using SBDSAKeys;
using SBRSAKeys;

namespace SBSSLClient
{
	using TElSSLConnectionInfo = SBSSLCommon.TElSSLConnectionInfo;
	using TBaseSSLExtension = SBSSLExtensions.TBaseSSLExtension;
	using TElSSLExtensionList = SBSSLExtensions.TElSSLExtensionList;
	using TSBSRPParams = SBSSLCommon.TSBSRPParams;
	using TSBKeyExchangeAlgorithm = SBSSLCommon.TSBKeyExchangeAlgorithm;
	using TSBSignatureAlgorithm = SBSSLCommon.TSBSignatureAlgorithm;
	using TSBDigestAlgorithm = SBSSLCommon.TSBDigestAlgorithm;
	using TElSSLClass = SBSSLCommon.TElSSLClass;
	
	/// <summary>
	/// Declares no members of its own and only inherits from __Global.
	/// </summary>
	internal class Unit : __Global
    {
		
	}
	
	internal class TElClientSSLConnectionInfo : TElSSLConnectionInfo
	{
		/// <summary>
		/// Version codes are distinct powers of two (1, 2, 4, 8, 16), but Initialize compares
		/// FVersion to each one by equality, not by bit test.
		/// </summary>
		private const short SB_SSL_VERSION_2 = 1;
		private const short SB_SSL_VERSION_3 = 2;
		private const short SB_TLS_VERSION_1 = 4;
		private const short SB_TLS_VERSION_1_1 = 8;
		private const short SB_TLS_VERSION_1_2 = 16;
		/// <summary>
		/// Initialize2 treats an ECCurve equal to this value as "keep the current FNamedECCurve".
		/// </summary>
		private const int ECDefaultCurve = 25088;
		
		/// <summary>
		/// Returns the key exchange size in bits for FKeyExchangeAlgorithm, which must already be
		/// set. It returns 0 for NULL, PSK and unlisted exchanges, and for DH, EC and SRP exchanges
		/// whose owner is not a TElSSLClient.
		/// </summary>
		protected int GetKexBits()
		{
			int Result;
			
			TElClientSSLConnectionInfo mySelf = this;
			switch (FKeyExchangeAlgorithm)
			{
				case TSBKeyExchangeAlgorithm.kaNULL:
				case TSBKeyExchangeAlgorithm.kaPSK:
					Result = 0;
					break;
				case TSBKeyExchangeAlgorithm.kaRSA:
				case TSBKeyExchangeAlgorithm.kaRSAPSK:
					// RSA-based exchanges reuse the server public key size.
					Result = mySelf.GetPubKeyBits();
					break;
				case TSBKeyExchangeAlgorithm.kaDH: case TSBKeyExchangeAlgorithm.kaDHE: case TSBKeyExchangeAlgorithm.kaDHanon:
				case TSBKeyExchangeAlgorithm.kaDHEPSK:
					if (FOwner is TElSSLClient)
						Result = (FOwner as TElSSLClient).FDHParams.Bits;
					else
						Result = 0;
					break;
				case TSBKeyExchangeAlgorithm.kaECDH_ECDSA: case TSBKeyExchangeAlgorithm.kaECDHE_ECDSA: case TSBKeyExchangeAlgorithm.kaECDH_RSA:
				case TSBKeyExchangeAlgorithm.kaECDHE_RSA: case TSBKeyExchangeAlgorithm.kaECDH_anon: case TSBKeyExchangeAlgorithm.kaECDHE_PSK:
					if (FOwner is TElSSLClient)
					{
						Result = (FOwner as TElSSLClient).FECParams.Bits;
						// When the EC parameters report 0 bits but an EC key is present, the size
						// comes from the key length: a 65-byte key gives (65-1)*8 = 512.
						if ((Result == 0) && ((FOwner as TElSSLClient).FECKey != null) && ((FOwner as TElSSLClient).FECKey.Length > 0))
						{
							Result = ((FOwner as TElSSLClient).FECKey.Length-1) * 8;
						}
					}
					else
						Result = 0;
					break;
				case TSBKeyExchangeAlgorithm.kaSRP:
					if (FOwner is TElSSLClient)
						Result = (FOwner as TElSSLClient).FSRPParams.Bits;
					else
						Result = 0;
					break;
				default:
					Result = 0;
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// The base runs first, and its values stay in place when the version matches none of the
		/// branches or the suite is not found in the table.
		/// </summary>
		public override void Initialize(short Version, short Ciphersuite, TElCustomCertStorage ServerChain, TElCustomCertStorage ClientChain, 
			byte[] SessionID, bool ResumedSession)
		{
			int i;
			
			TElClientSSLConnectionInfo mySelf = this;
			
			base.Initialize(Version, Ciphersuite, ServerChain, ClientChain, SessionID, ResumedSession);
			// SSL 2 suites always use RSA key exchange, RSA signatures and MD5, so only the
			// encryption algorithm and exportability come from the tables, and the key exchange
			// size equals the public key size.
			if (FVersion == SB_SSL_VERSION_2)
			{
				for (i = 0; i <= (__Global.SSL2Suites != null ? __Global.SSL2Suites.Length : 0) - 1; i++)
				{
					if (__Global.SSL2Suites[i] == FCiphersuite)
					{
						FEncryptionAlgorithm = __Global.SSL2SuitesEncryptions[i];
						FKeyExchangeAlgorithm = TSBKeyExchangeAlgorithm.kaRSA;
						FSignatureAlgorithm = TSBSignatureAlgorithm.saRSA;
						FDigestAlgorithm = TSBDigestAlgorithm.daMD5;
						FExportable = __Global.SSL2SuitesExportables[i];
						// The encryption algorithm and FExportable must be assigned before this
						// call, which reads both of them.
						FSymmetricKeyBits = mySelf.GetSymKeyBitsByAlg(FEncryptionAlgorithm, FExportable);
						FPublicKeyBits = mySelf.GetPubKeyBits();
						FKeyExchangeKeyBits = FPublicKeyBits;
						FSymmetricBlockSize = mySelf.GetSymKeyBlockSizeByAlg(FEncryptionAlgorithm);
						FAEADCipher = false;
						FPFSCipher = false;
						break;
					}
				}
			}
			else 
			{
				if (FVersion == SB_SSL_VERSION_3)
				{
					// The SSL 3 tables are parallel arrays, and index i picks the same suite in
					// each one.
					for (i = 0; i <= (__Global.SSL3Suites != null ? __Global.SSL3Suites.Length : 0) - 1; i++)
					{
						if (__Global.SSL3Suites[i] == FCiphersuite)
						{
							FEncryptionAlgorithm = __Global.SSL3SuitesEncryptions[i];
							FKeyExchangeAlgorithm = __Global.SSL3SuitesExchanges[i];
							FSignatureAlgorithm = __Global.SSL3SuitesSignatures[i];
							FDigestAlgorithm = __Global.SSL3SuitesDigests[i];
							FExportable = __Global.SSL3SuitesExportables[i];
							FSymmetricKeyBits = mySelf.GetSymKeyBitsByAlg(FEncryptionAlgorithm, FExportable);
							FPublicKeyBits = mySelf.GetPubKeyBits();
							// FKeyExchangeAlgorithm was assigned above, and GetKexBits depends on
							// it.
							FKeyExchangeKeyBits = mySelf.GetKexBits();
							FSymmetricBlockSize = mySelf.GetSymKeyBlockSizeByAlg(FEncryptionAlgorithm);
							// No SSL 3 suite is treated as AEAD.
							FAEADCipher = false;
							
							// Forward secrecy is set only for ephemeral DH and ECDH exchanges
							// (DHE, DHE-PSK, ECDHE-ECDSA, ECDHE-RSA, ECDHE-PSK), not for static or
							// anonymous ones.
							FPFSCipher = (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaDHE
							              || FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaDHEPSK
							              || FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_ECDSA
							              || FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_RSA
							              || FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_PSK);
							break;
						}
					}
				}
				else 
				{
					// TLS 1.0, 1.1 and 1.2 share one suite table.
					if ((FVersion == SB_TLS_VERSION_1) || (FVersion == SB_TLS_VERSION_1_1) || (FVersion == SB_TLS_VERSION_1_2))
					{
						for (i = 0; i <= (__Global.TLS1Suites != null ? __Global.TLS1Suites.Length : 0) - 1; i++)
						{
							if (__Global.TLS1Suites[i] == FCiphersuite)
							{
								FEncryptionAlgorithm = __Global.TLS1SuitesEncryptions[i];
								FKeyExchangeAlgorithm = __Global.TLS1SuitesExchanges[i];
								FSignatureAlgorithm = __Global.TLS1SuitesSignatures[i];
								FDigestAlgorithm = __Global.TLS1SuitesDigests[i];
								FExportable = __Global.TLS1SuitesExportables[i];
								FSymmetricKeyBits = mySelf.GetSymKeyBitsByAlg(FEncryptionAlgorithm, FExportable);
								FPublicKeyBits = mySelf.GetPubKeyBits();
								FKeyExchangeKeyBits = mySelf.GetKexBits();
								FSymmetricBlockSize = mySelf.GetSymKeyBlockSizeByAlg(FEncryptionAlgorithm);
								// Unlike the SSL branches, the AEAD flag here depends on the
								// encryption algorithm.
								FAEADCipher = mySelf.IsAEADCipher(FEncryptionAlgorithm);
								FPFSCipher = (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaDHE)
								             || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaDHEPSK)
								             || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_ECDSA)
								             || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_RSA)
								             || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_PSK);
								break;
							}
						}
					}
				}
			}
			// The base set this while the key exchange was still kaNULL, so it is set again now that
			// the suite's key exchange is known.
			FServerAuthenticated = (FServerChain.Count > 0) && (FKeyExchangeAlgorithm != TSBKeyExchangeAlgorithm.kaNULL) &&
				(FKeyExchangeAlgorithm != TSBKeyExchangeAlgorithm.kaDHanon);
		}
		
		/// <summary>
		/// Wraps Initialize for callers that hold a TElX509CertificateChain, and optionally
		/// overrides the negotiated EC curve.
		/// </summary>
		public void Initialize2(short Version, short Ciphersuite, TElX509CertificateChain ServerChain, TElCustomCertStorage ClientChain, 
			byte[] SessionID, bool ResumedSession, int ECCurve)
		{
			// The temporary storage lives only for this call and is released in the finally block,
			// even if Initialize throws.
			TElMemoryCertStorage FStor = new TElMemoryCertStorage(null);
			try
			{
				// A null chain leaves the storage empty, so Initialize then sees a server chain
				// with no certificates.
				if (ServerChain != null)
				{
					int i;
					for (i = 0; i <= ServerChain.Count - 1; i++)
					{
						FStor.Add(ServerChain[i], false);
					}
				}
				
				Initialize(Version, Ciphersuite, FStor, ClientChain, SessionID, ResumedSession);
				// The curve is applied only to EC key exchanges, and FKeyExchangeAlgorithm is
				// known only after Initialize has run.
				if ((FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDH_ECDSA)
				    || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_ECDSA)
				    || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDH_RSA)
				    || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_RSA)
				    || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDH_anon)
				    || (FKeyExchangeAlgorithm ==  TSBKeyExchangeAlgorithm.kaECDHE_PSK))
				{
					if (ECCurve != ECDefaultCurve)
					{
						// Converts the caller's curve identifier to the TLS named-curve value.
						FNamedECCurve = SBSSLCommon.__Global.GetTlsCurveByCurve(ECCurve);
					}
				}
			}
			finally
			{
                // FreeAndNil takes an object by reference, so the storage passes through a
                // temporary object and the result is written back to FStor.
                object tempObject = FStor;
                SBUtils.__Global.FreeAndNil(ref tempObject);
                FStor = (TElMemoryCertStorage) tempObject;
			}
		}
		
		/// <summary>
		/// Adds nothing to the base reset.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
		}
		
		/// <summary>
		/// The owner given here decides whether GetKexBits can read DH, EC and SRP parameters.
		/// </summary>
		public TElClientSSLConnectionInfo(TElSSLClass Owner) : base(Owner)
		{
		}
	}
}
