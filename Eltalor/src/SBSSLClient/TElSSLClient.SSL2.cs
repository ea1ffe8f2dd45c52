/*
 * Implements the client side of the SSL 2.0 handshake and record layer, plus basic SSL 3.0 setup,
 * negotiation and plaintext record sending. Each SSL 2.0 step is driven by the state machine: the
 * hello stores a fresh challenge, the server-verify check compares it, the master-key step
 * produces keys, and the finish step then goes out encrypted. Outgoing messages are mostly
 * assembled in the shared FOutBuffer, with bytes 0 and 1 kept free for the 2-byte record header.
 * Every record sent bumps FSSL2ClientSequenceNumber, which SSL2CalcMACData uses, so records must
 * go out in the same order their MACs were computed.
 */
using System;
using SBUtils;
using SBX509;
using SBMD5;
using SBSHA1;
using SBSHA256;
using SBHashFunction;
using SBSSLCommon;
using SBSymmetricCrypto;
using SBASN1;
using SBCRLCommon;
using SBPublicKeyCrypto;
using SBCustomCertStorage;
using SBConstants;
using SBCryptoProv;
using static SBUtils.__Global;
using static SBRandom.__Global;
using static SBSSLCommon.__Global;
using static SBConstants.__Global;


namespace SBSSLClient {
	internal partial class TElSSLClient : TElSSLClass
	{
		/// <summary>
		/// Byte 0 is the message type, and everything after it becomes the session ID. An empty
		/// buffer leaves the previous session ID untouched, but the handshake is still marked
		/// complete and the open-connection notification still fires.
		/// </summary>
		protected internal void SSL2ParseServerFinished(byte[] Buffer)
		{
			if ((Buffer != null ? Buffer.Length : 0) > 0)
			{
				SetLength(ref FSSL2SessionID, Buffer.Length - 1);
				if (Buffer.Length > 0)
				{
					SBMove(Buffer, 1, FSSL2SessionID, 0, Buffer.Length - 1);
				}
			}
			FSSL2State = TSSL2State.stEncryptedDataTransfer;
			FActive = true;
			DoOpenConnectionInternal();
		}

		/// <summary>
		/// A valid verify message is exactly one type byte followed by the 16-byte challenge sent
		/// in the hello, so its length must be 17. During renegotiation no client-finish is sent
		/// from here.
		/// </summary>
		protected internal void SSL2ParseServerVerify(byte[] Buffer)
		{
			if ((Buffer != null ? Buffer.Length : 0) != (FSSL2Challenge != null ? FSSL2Challenge.Length : 0) + 1)
			{
				SSL2Error(TSBAlertDescription.adHandshakeFailure, false);
			}
			else if (!CompareMem(Buffer, 1, FSSL2Challenge, 0))
			{
				SSL2Error(TSBAlertDescription.adHandshakeFailure, false);
			}
			else if (!FRenegotiating)
			{
				SSL2SendClientFinish();
			}
		}

		/// <summary>
		/// Byte 1 must equal 1, the SSL 2.0 authentication type for MD5 with RSA. Any other value,
		/// or a buffer under 2 bytes, produces a plain handshake-failure alert. The challenge data
		/// is kept for signing in SSL2SendClientCertificate.
		/// </summary>
		protected internal void SSL2ParseRequestCertificate(byte[] Buffer)
		{
			int CertLength = 0;
			int ChallengeLength = 0;
			byte[] Certificate = null;
			byte[] Challenge = null;
			try
			{
				CertLength = Buffer != null ? Buffer.Length : 0;
				if (CertLength < 2 || Buffer[1] != 1)
				{
					SSL2SendAlert(TSBAlertDescription.adHandshakeFailure);
					return;
				}
				SetLength(ref FSSL2CertificateChallengeData, CertLength - 2);
				SBMove(Buffer, 2, FSSL2CertificateChallengeData, 0, CertLength - 2);
				FCertificateRequestReceived = true;
				// Certificate sources are tried in order: the client certificate storage, then the
				// chain event, and finally the older callback that fills raw certificate and key
				// buffers.
				if (FClientCertStorage != null && FClientCertStorage.Count > 0)
				{
					CopyClientCertificates();
					if (FClientCertificates.Count > 0)
					{
						SSL2SendClientCertificate();
					}
					else
					{
						DoError(ConvertAlertDescriptionToErrorCode(TSBAlertDescription.adNoCertificate), true, false);
						DoCloseConnection(TSBCloseReason.crError);
					}
				}
				else if (FOnCertificateNeededEx != null)
				{
					RequestCertificateChain();
					if (FClientCertificates.Count > 0)
					{
						SSL2SendClientCertificate();
					}
					else
					{
						DoError(ConvertAlertDescriptionToErrorCode(TSBAlertDescription.adNoCertificate), true, false);
						DoCloseConnection(TSBCloseReason.crError);
					}
				}
				else
				{
					// The callback receives 4096-byte buffers and reports the used sizes back
					// through the length arguments. A non-positive size for either the certificate
					// or the key is treated as a bad certificate.
					CertLength = 4096;
					ChallengeLength = 4096;
					SetLength(ref Certificate, CertLength);
					SetLength(ref Challenge, ChallengeLength);
					DoCertificateNeeded(ref Certificate, ref CertLength, ref Challenge, ref ChallengeLength, TClientCertificateType.ccRSA);
					if (CertLength <= 0 || ChallengeLength <= 0)
					{
						DoError(ConvertAlertDescriptionToErrorCode(TSBAlertDescription.adBadCertificate), true, false);
						DoCloseConnection(TSBCloseReason.crError);
					}
					else
					{
						TElX509Certificate tmpCert = new TElX509Certificate((TSBComponentBase)null);
						tmpCert.LoadFromBuffer(Certificate);
						tmpCert.LoadKeyFromBuffer(Challenge);
						FClientCertificates.Add(tmpCert, true);
						SSL2SendClientCertificate();
					}
				}
			}
			finally
			{
				ReleaseArray(ref Certificate);
				ReleaseArray(ref Challenge);
			}
		}

		/// <summary>
		/// Block ciphers always get 1 to BlockSize bytes of random padding. For example, 10 bytes
		/// with an 8-byte block gives padding 6 for a total of 16, while 16 bytes gives a full
		/// extra block of 8. The MAC covers the padded data and uses the current client sequence
		/// number. The MAC is encrypted first and the data second, into one buffer, so a stream
		/// cipher's keystream runs continuously from MAC into data. The receiver's decryption order
		/// depends on this.
		/// </summary>
		protected internal void SSL2SendEncrypted(byte[] Buffer)
		{
			int TempLength = 0;
			byte[] TempBuffer = null;
			byte[] TempBuffer2 = null;
			byte[] TempBuffer3 = null;
			try
			{
				TempLength = Buffer != null ? Buffer.Length : 0;
				uint Padding = FOutputCrypto.IsStreamCipher ? 0u : (uint)(FOutputCrypto.BlockSize - (TempLength % FOutputCrypto.BlockSize));
				SetLength(ref TempBuffer, TempLength + (int)Padding);
				SBMove(Buffer, 0, TempBuffer, 0, TempLength);
				SBRndGenerate(TempBuffer, TempLength, (int)Padding);
				TempLength = TempLength + (int)Padding;
				// 16 is only the initial allocation. The real MAC length is taken from whatever
				// SSL2CalcMACData leaves in TempBuffer2.
				int MacSize = 16;
				SetLength(ref TempBuffer2, MacSize);
				SSL2CalcMACData(TempBuffer, 0, TempLength, TSSL2SequenceNumberOwner.snClient, ref TempBuffer2);
				if (TempBuffer2 != null)
				{
					MacSize = TempBuffer2.Length;
				}
				else
				{
					MacSize = 0;
				}
				SetLength(ref TempBuffer3, MacSize + TempLength);
				FOutputCrypto.EncryptUpdate(TempBuffer2, 0, MacSize, ref TempBuffer3, 0, ref MacSize);
				FOutputCrypto.EncryptUpdate(TempBuffer, 0, TempLength, ref TempBuffer3, MacSize, ref TempLength);
				// A padded record needs the 3-byte header so the padding count can travel with it.
				// An unpadded record uses the 2-byte form.
				if (Padding != 0)
				{
					SSL2SendOnRecordLayer(CloneArray(TempBuffer3, 0, MacSize), CloneArray(TempBuffer3, MacSize, TempLength), EmptyArray(), (byte)Padding);
				}
				else
				{
					SSL2SendOnRecordLayer(CloneArray(TempBuffer3, 0, MacSize), CloneArray(TempBuffer3, MacSize, TempLength));
				}
			}
			finally
			{
				ReleaseArray(ref TempBuffer);
				ReleaseArray(ref TempBuffer2);
				ReleaseArray(ref TempBuffer3);
			}
		}

		/// <summary>
		/// Builds the 2-byte SSL 2.0 header: the high bit set means there is no padding byte, and
		/// the remaining 15 bits hold the combined length of both buffers. Lengths above 32767 are
		/// truncated by the mask.
		/// </summary>
		protected internal void SSL2SendOnRecordLayer(byte[] Buffer1, byte[] Buffer2)
		{
			int TempLength = 0;
			byte[] TempBuffer = null;
			try
			{
				TempLength = (Buffer1 != null ? Buffer1.Length : 0) + (Buffer2 != null ? Buffer2.Length : 0);
				FSSL2ClientSequenceNumber++;
				SetLength(ref TempBuffer, 2);
				TempBuffer[0] = (byte)((TempLength >> 8 & 0x7f) | 0x80);
				TempBuffer[1] = (byte)(TempLength & 0xff);
				DoSend(TempBuffer);
				DoSend(Buffer1);
				DoSend(Buffer2);
			}
			finally
			{
				ReleaseArray(ref TempBuffer);
			}
		}

		/// <summary>
		/// Builds the 3-byte SSL 2.0 header: the high bit is clear, 15 bits hold the length, and
		/// the third byte carries the padding count. Only arguments that are byte arrays count
		/// toward the length.
		/// </summary>
		protected internal void SSL2SendOnRecordLayer(object Buffer1, object Buffer2, object Buffer3, byte Padding)
		{
			int TempLength = 0;
			byte[] TempBuffer = null;
			try
			{
				if (Buffer1 != null)
				{
					TempLength = TempLength + (Buffer1 is byte[] ? (Buffer1 as byte[]).Length : 0);
				}
				if (Buffer2 != null)
				{
					TempLength = TempLength + (Buffer2 is byte[] ? (Buffer2 as byte[]).Length : 0);
				}
				if (Buffer3 != null)
				{
					TempLength = TempLength + (Buffer3 is byte[] ? (Buffer3 as byte[]).Length : 0);
				}
				FSSL2ClientSequenceNumber++;
				SetLength(ref TempBuffer, 3);
				TempBuffer[0] = (byte)(TempLength >> 8 & 0x7f);
				TempBuffer[1] = (byte)(TempLength & 0xff);
				TempBuffer[2] = Padding;
				DoSend(TempBuffer);
				if (Buffer1 != null)
				{
					DoSend(Buffer1 as byte[]);
				}
				if (Buffer2 != null)
				{
					DoSend(Buffer2 as byte[]);
				}
				if (Buffer3 != null)
				{
					DoSend(Buffer3 as byte[]);
				}
			}
			finally
			{
				ReleaseArray(ref TempBuffer);
			}
		}

		/// <summary>
		/// Sends the first Size + 2 bytes of FOutBuffer. The caller must have put the message body
		/// at offset 2, and Size excludes the header.
		/// </summary>
		protected internal void SSL2SendOnRecordLayer(int Size)
		{
			byte[] TempBuffer = null;
			try
			{
				FOutBuffer[0] = (byte)(0x80 | ((Size >> 8) & 0x7F));
				FOutBuffer[1] = (byte)(Size & 0xFF);
				FSSL2ClientSequenceNumber++;
				SetLength(ref TempBuffer, Size + 2);
				SBMove(FOutBuffer, 0, TempBuffer, 0, TempBuffer.Length);
				DoSend(TempBuffer);
			}
			finally
			{
				ReleaseArray(ref TempBuffer);
			}
		}

		/// <summary>
		/// The state is set before sending. The message is type 3 followed by the connection ID and
		/// always goes out encrypted.
		/// </summary>
		protected internal void SSL2SendClientFinish()
		{
			byte[] TempBuffer = null;
			FSSL2State = TSSL2State.stClientFinishedSent;
			FOutBuffer[0] = 3;
			try
			{
				SBMove(FSSL2ConnectionID, 0, FOutBuffer, 1, FSSL2ConnectionID != null ? FSSL2ConnectionID.Length : 0);
				SetLength(ref TempBuffer, (FSSL2ConnectionID != null ? FSSL2ConnectionID.Length : 0) + 1);
				SBMove(FOutBuffer, 0, TempBuffer, 0, TempBuffer.Length);
				SSL2SendEncrypted(TempBuffer);
			}
			finally
			{
				ReleaseArray(ref TempBuffer);
			}
		}

		/// <summary>
		/// Hello layout after the header: type 1 at offset 2, version 0x0002, cipher-spec length,
		/// session-ID length, and challenge length 16. Then come the 3-byte cipher specs from
		/// offset 11, the session ID, and the challenge.
		/// </summary>
		protected internal void SSL2SendClientHello()
		{
			FOutBuffer[2] = 1;
			FOutBuffer[3] = 0;
			FOutBuffer[4] = 2;
			int TempLength = ((FSSL2ClientCipherSuites != null ? FSSL2ClientCipherSuites.Length : 0)) * 3;
			FOutBuffer[5] = (byte)(TempLength >> 8 & 0xff);
			FOutBuffer[6] = (byte)(TempLength & 0xff);
			int SessionIDLength;
			// The stored session ID is offered for resumption only while renegotiating. Otherwise
			// its length is sent as zero.
			if (FRenegotiating)
			{
				SessionIDLength = (FSSL2SessionID != null ? FSSL2SessionID.Length : 0);
				FOutBuffer[7] = (byte)(SessionIDLength >> 8 & 0xff);
				FOutBuffer[8] = (byte)(SessionIDLength & 0xff);
			}
			else
			{
				SessionIDLength = 0;
				FOutBuffer[7] = 0;
				FOutBuffer[8] = 0;
			}
			FOutBuffer[9] = 0;
			FOutBuffer[10] = 0x10;
			for (int i = 0, _pcnt_ = (FSSL2ClientCipherSuites != null ? FSSL2ClientCipherSuites.Length : 0); i < _pcnt_; i++)
			{
				FOutBuffer[i * 3 + 11] = FSSL2ClientCipherSuites[i].First;
				FOutBuffer[i * 3 + 12] = FSSL2ClientCipherSuites[i].Second;
				FOutBuffer[i * 3 + 13] = FSSL2ClientCipherSuites[i].Third;
			}
			if (FRenegotiating)
			{
				for (int i = 0, _pcnt_ = SessionIDLength; i < _pcnt_; i++)
				{
					FOutBuffer[TempLength + 11 + i] = FSSL2SessionID[i];
				}
			}
			SetLength(ref FSSL2Challenge, 16);
			for (int i = 1, _pcnt_ = 16; i <= _pcnt_; i++)
			{
				FSSL2Challenge[i - 1] = (byte)SBRndGenerate(256u);
			}
			SBMove(FSSL2Challenge, 0, FOutBuffer, TempLength + SessionIDLength + 11, 16);
			FSSL2State = TSSL2State.stClientHelloSent;
			// The body is 9 fixed bytes plus specs, session ID and the 16-byte challenge, which is
			// where +25 comes from. With 3 suites and no session, Size = 9 + 0 + 25 = 34, so 36
			// bytes are sent.
			SSL2SendOnRecordLayer(TempLength + SessionIDLength + 25);
		}

		protected internal void SSL2SendClientMasterKey()
		{
			byte[] Buffer = null;
			try
			{
				// The key length follows the cipher: 16 bytes for RC4, RC2 and IDEA, 8 for DES,
				// and 24 for triple DES. For any other algorithm the existing array length is
				// kept.
				if ((FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaRC4
					|| FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaRC2
					|| FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaIDEA))
				{
					SetLength(ref FSSL2MasterKey, 16);
				}
				else if (FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaDES)
				{
					SetLength(ref FSSL2MasterKey, 8);
				}
				else if (FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaTripleDES)
				{
					SetLength(ref FSSL2MasterKey, 24);
				}
				for (int i = 1, _pcnt_ = (FSSL2MasterKey != null ? FSSL2MasterKey.Length : 0); i <= _pcnt_; i++)
				{
					FSSL2MasterKey[i - 1] = (byte)(SBRndGenerate(254u) + 1u);
				}
				// Keys and the IV are derived from the master key before it is sent, so a
				// derivation failure aborts with a handshake-failure alert and nothing goes on the
				// wire.
				try
				{
					SSL2GenerateKeys();
				}
				catch (Exception e)
				{
					if (DefaultExceptionHandler(e))
						throw;

					SSL2SendAlert(TSBAlertDescription.adHandshakeFailure);
					DoError(ConvertAlertDescriptionToErrorCode(TSBAlertDescription.adHandshakeFailure), true, false);
					DoCloseConnection(TSBCloseReason.crError);
					return;
				}
				int TempLength;
				int TempLength2;
				int MKLength;
				// Export suites send the first 11 bytes in the clear and RSA-encrypt only the last
				// 5. For a 16-byte key, TempLength2 = 16 - 5 = 11. Otherwise the whole key is
				// encrypted and nothing is sent in the clear.
				if (!FSSL2CurrentCipherSuite.Exportable)
				{
					TempLength = 0;
					TempLength2 = 0;
					MKLength = FSSL2MasterKey != null ? FSSL2MasterKey.Length : 0;
				}
				else
				{
					TempLength = 11;
					TempLength2 = (FSSL2MasterKey != null ? FSSL2MasterKey.Length : 0) - 4 - 1;
					MKLength = 5;
				}
				int encrypted_length = 0;
				TElRSAPublicKeyCrypto Crypto = null;
				try
				{
					Crypto = new TElRSAPublicKeyCrypto((TElCustomCryptoProvider)null);
					Crypto.KeyMaterial = FRSAParams;
					Crypto.CryptoType = TSBRSAPublicKeyCryptoType.rsapktPKCS1;
					encrypted_length = 0;
					// The first call runs with no output buffer to learn the required size. The
					// second call fills the buffer once it has been allocated.
					Crypto.Encrypt(FSSL2MasterKey, TempLength2, MKLength, ref Buffer, 0, ref encrypted_length);
					SetLength(ref Buffer, encrypted_length);
					Crypto.Encrypt(FSSL2MasterKey, TempLength2, MKLength, ref Buffer, 0, ref encrypted_length);
				}
				catch (Exception e)
				{
					if (DefaultExceptionHandler(e))
						throw;

					SSL2SendAlert(TSBAlertDescription.adHandshakeFailure);
					DoError(ConvertAlertDescriptionToErrorCode(TSBAlertDescription.adHandshakeFailure), true, false);
					DoCloseConnection(TSBCloseReason.crError);
					return;
				}
				finally
				{
					object CryptoObject = Crypto;
					FreeAndNil(ref CryptoObject);
					Crypto = (TElRSAPublicKeyCrypto)CryptoObject;
				}
				// Layout: type 2, the first cipher spec from the server list, clear-key length,
				// encrypted-key length, and key-argument length, followed by the clear key, the
				// encrypted key and the key argument.
				FOutBuffer[2] = 2;
				FOutBuffer[3] = FSSL2ServerCipherSuites[0].First;
				FOutBuffer[4] = FSSL2ServerCipherSuites[0].Second;
				FOutBuffer[5] = FSSL2ServerCipherSuites[0].Third;
				FOutBuffer[6] = (byte)(TempLength >> 8);
				FOutBuffer[7] = (byte)(TempLength & 0xff);
				FOutBuffer[8] = (byte)(encrypted_length >> 8);
				FOutBuffer[9] = (byte)(encrypted_length & 0xff);
				int tmp_len_2;
				// Block ciphers carry their 8-byte IV as the key argument. RC4 and anything else
				// carry none.
				if (FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaRC2
						|| FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaIDEA
						|| FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaTripleDES
						|| FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaDES)
				{
					tmp_len_2 = 8;
				}
				else if (FSSL2CurrentCipherSuite.EncryptAlgorithm == TSB2EncryptionAlgorithm.eaRC4)
				{
					tmp_len_2 = 0;
				}
				else
				{
					tmp_len_2 = 0;
				}
				FOutBuffer[10] = (byte)(tmp_len_2 >> 8);
				FOutBuffer[11] = (byte)(tmp_len_2 & 0xff);
				SBMove(FSSL2MasterKey, 0, FOutBuffer, 12, TempLength);
				int len = TempLength + 12;
				SBMove(Buffer, 0, FOutBuffer, len, encrypted_length);
				len += encrypted_length;
				if (tmp_len_2 > 0)
				{
					SBMove(FSSL2InitVector, 0, FOutBuffer, encrypted_length + TempLength + 12, tmp_len_2);
				}
				FSSL2State = TSSL2State.stClientMasterKeySent;
				// len counts from offset 0, so 2 is taken off for the header and the key argument
				// length is added. For example, a non-export key with a 128-byte RSA result gives
				// 12 + 128 - 2 + 8 = 146.
				SSL2SendOnRecordLayer(len - 2 + tmp_len_2);
			}
			finally
			{
				ReleaseArray(ref Buffer);
			}
		}

		/// <summary>
		/// Signs the server's certificate request with the first client certificate. The signed
		/// data is the client read key, the client write key, the stored challenge data and the
		/// server certificate, concatenated and hashed. The reply is sent encrypted.
		/// </summary>
		protected internal void SSL2SendClientCertificate()
		{
			byte[] KeyArray = null;
			byte[] Signature = null;
			byte[] Data = null;
			byte[] TempBuffer = null;
			try
			{
				KeyArray = SBConcatArrays(FSSL2ClientReadKey, FSSL2ClientWriteKey);
				int TempLength = KeyArray != null ? KeyArray.Length : 0;
				SetLength(ref KeyArray, TempLength + (FSSL2CertificateChallengeData != null ? FSSL2CertificateChallengeData.Length : 0)
					+ (FSSL2ServerCertificate != null ? FSSL2ServerCertificate.Length : 0));
				SBMove(FSSL2CertificateChallengeData, 0, KeyArray, TempLength + 0, FSSL2CertificateChallengeData != null ? FSSL2CertificateChallengeData.Length : 0);
				SBMove(FSSL2ServerCertificate, 0, KeyArray, TempLength + (FSSL2CertificateChallengeData != null ? FSSL2CertificateChallengeData.Length : 0) + 0,
					FSSL2ServerCertificate != null ? FSSL2ServerCertificate.Length : 0);
				TElHashFunction Hash = null;
				try
				{
					Hash = new TElHashFunction(28930, (TElCustomCryptoProvider)null);
					Hash.Update(KeyArray, 0, (KeyArray != null ? KeyArray.Length : 0));
					Data = Hash.Finish();
				}
				finally
				{
					object HashObject = Hash;
					FreeAndNil(ref HashObject);
					Hash = (TElHashFunction)HashObject;
				}
				TElX509Certificate _cert = FClientCertificates[0];
				TElRSAKeyMaterial keyMaterial = null;
				TElRSAPublicKeyCrypto rsaCrypto = null;
				int SignatureLength;
				try
				{
					keyMaterial = new TElRSAKeyMaterial();
					keyMaterial.Assign(_cert.KeyMaterial);
					// The digest is signed as a PKCS#1 signature with an algorithm prefix for the
					// MD5-with-RSA OID. Because InputIsHash is set, Data is not hashed again.
					rsaCrypto = new TElRSAPublicKeyCrypto(SB_OID_MD5_RSAENCRYPTION, (TElCustomCryptoProvider)null);
					rsaCrypto.KeyMaterial = keyMaterial;
					rsaCrypto.InputIsHash = true;
					rsaCrypto.UseAlgorithmPrefix = true;
					rsaCrypto.CryptoType = TSBRSAPublicKeyCryptoType.rsapktPKCS1;
					SignatureLength = 0;
					// The first call reports the needed size, and the second writes the signature.
					// The trailing SetLength trims the array to the length actually produced.
					rsaCrypto.SignDetached(Data, 0, (Data != null ? Data.Length : 0), ref Signature, 0, ref SignatureLength);
					SetLength(ref Signature, SignatureLength);
					rsaCrypto.SignDetached(Data, 0, (Data != null ? Data.Length : 0), ref Signature, 0, ref SignatureLength);
					SetLength(ref Signature, SignatureLength);
				}
				catch (Exception e)
				{
					if (DefaultExceptionHandler(e))
						throw;

					// If signing fails and the handler does not rethrow, a zero response length is
					// sent.
					SignatureLength = 0;
				}
				finally
				{
					object CryptoObject = rsaCrypto;
					FreeAndNil(ref CryptoObject);
					rsaCrypto = (TElRSAPublicKeyCrypto)CryptoObject;
					object KeyObject = keyMaterial;
					FreeAndNil(ref KeyObject);
					keyMaterial = (TElRSAKeyMaterial)KeyObject;
				}
				// The certificate is capped so that certificate plus signature stays within 65530
				// bytes.
				int CertLength = (int)Min(_cert.CertificateSize, (long)(65530 - (Signature != null ? Signature.Length : 0)));
				// Layout: type 8, certificate type 1, 16-bit certificate length, and 16-bit
				// response length, then the certificate and the signature.
				FOutBuffer[0] = 8;
				FOutBuffer[1] = 1;
				FOutBuffer[2] = (byte)(CertLength >> 8);
				FOutBuffer[3] = (byte)(CertLength & 0xff);
				FOutBuffer[4] = (byte)(SignatureLength >> 8);
				FOutBuffer[5] = (byte)(SignatureLength & 0xff);
				SBMove(_cert.CertificateBinary, 0, FOutBuffer, 6, CertLength);
				SBMove(Signature, 0, FOutBuffer, 6 + CertLength, (Signature != null ? Signature.Length : 0));
				SetLength(ref TempBuffer, 6 + CertLength + (Signature != null ? Signature.Length : 0));
				SBMove(FOutBuffer, 0, TempBuffer, 0, TempBuffer.Length);
				SSL2SendEncrypted(TempBuffer);
			}
			finally
			{
				ReleaseArray(ref KeyArray);
				ReleaseArray(ref Data);
				ReleaseArray(ref Signature);
				ReleaseArray(ref TempBuffer);
			}
		}

		/// <summary>
		/// Byte 0 is the SSL 2.0 error message type. The alert is mapped to an SSL 2.0 error code,
		/// and unmapped alerts send 0.
		/// </summary>
		protected internal void SSL2SendAlert(TSBAlertDescription AlertDescription)
		{
			byte[] TempBuffer = new byte[2];
			TempBuffer[0] = 0;
			TSBAlertDescription _sw1_ = AlertDescription;
			switch (_sw1_)
			{
				case TSBAlertDescription.adUnexpectedMessage:
				case TSBAlertDescription.adBadRecordMAC:
				case TSBAlertDescription.adDecryptionFailed:
				case TSBAlertDescription.adHandshakeFailure:
					TempBuffer[1] = 1;
					break;
				case TSBAlertDescription.adNoCertificate:
					TempBuffer[1] = 2;
					break;
				case TSBAlertDescription.adBadCertificate:
				case TSBAlertDescription.adCertificateExpired:
				case TSBAlertDescription.adCertificateUnknown:
					TempBuffer[1] = 4;
					break;
				case TSBAlertDescription.adUnsupportedCertificate:
					TempBuffer[1] = 6;
					break;
				case TSBAlertDescription.adInsufficientSecurity:
					TempBuffer[1] = 71;
					break;
				default:
					TempBuffer[1] = 0;
					break;
			}
			// Once the handshake has finished the error has to be encrypted. Before that it goes
			// out as a plain 2-byte-header record.
			if (FSSL2State == TSSL2State.stEncryptedDataTransfer)
			{
				SSL2SendEncrypted(TempBuffer);
			}
			else
			{
				SSL2SendOnRecordLayer(TempBuffer, EmptyArray());
			}
		}

		/// <summary>
		/// Sets up SSL 3.0 with its cipher suites and adds TLS suites when bit 4 of FVersions is
		/// set. It resets both state machines, the sequence numbers and the receive buffers, and
		/// the receive side then waits for a 5-byte record header.
		/// </summary>
		protected internal void SSL3Init()
		{
			FSSLVersion.Major = 3;
			FSSLVersion.Minor = 0;
			SSL3GetCipherSuites();
			if ((FVersions & 4) == 4)
			{
				TLS1GetCipherSuites();
			}
			FSSL3State = TSSL3State.st3Alone;
			FTLS1State = TSSL3State.st3Alone;
			FSSL3ClientSeqNum = 0;
			FSSL3ServerSeqNum = 0;
			FByteHandshakeBufferIndex = 0;
			FHandshakeBufferToSecretIndex = 0;
			FByteBufferIndex = 0;
			FByteBufferNeeded = 5;
			FSSL3ReceiveState = TSBReceiveState.rsRecordHeaderWanted;
			FVersion = 2;
			FKeyAvailable = false;
		}

		/// <summary>
		/// The session is marked closed before the close-notify warning is sent.
		/// </summary>
		protected internal void SSL3DeInit()
		{
			FSessionClosed = true;
			SSL3SendAlert(TSBAlertLevel.alWarning, TSBAlertDescription.adCloseNotify);
		}

		/// <summary>
		/// The same bit 4 that added TLS suites in SSL3Init also chooses which client hello is
		/// sent.
		/// </summary>
		protected internal void SSL3Negotiate()
		{
			if ((FVersions & 4) == 4)
			{
				SSL3TLS1SendClientHello();
			}
			else
			{
				SSL3SendClientHello();
			}
		}

		/// <summary>
		/// Writes an unencrypted record with a 5-byte header: the content type from the lookup
		/// table, version 3.0 and a 16-bit length. The client sequence number is advanced after
		/// each send, so the next record's count reflects it.
		/// </summary>
		protected internal void SSL3SendOnRecordLayer(TSSL3ContentType ContentType, byte[] Buffer)
		{
			byte[] TempBuffer = null;
			try
			{
				SetLength(ref TempBuffer, 5 + (Buffer != null ? Buffer.Length : 0));
				TempBuffer[0] = __Global.SSL3ContentTypes[(int)ContentType];
				TempBuffer[1] = 3;
				TempBuffer[2] = 0;
				TempBuffer[3] = (byte)((Buffer != null ? Buffer.Length : 0) >> 8 & 0xff);
				TempBuffer[4] = (byte)((Buffer != null ? Buffer.Length : 0) & 0xff);
				SBMove(Buffer, 0, TempBuffer, 5, Buffer != null ? Buffer.Length : 0);
				DoSend(TempBuffer);
				FSSL3ClientSeqNum++;
			}
			finally
			{
				ReleaseArray(ref TempBuffer);
			}
		}
	}
}
