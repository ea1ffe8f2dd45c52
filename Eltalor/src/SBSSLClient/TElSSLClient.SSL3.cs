/*
 * Builds, encrypts and sends the client side's SSL 3.0 records and handshake messages, and
 * decrypts, checks and dispatches the records the server sends. A handshake sender writes its
 * 4-byte handshake header into FOutBuffer at offset 5 and feeds header and body to SSL3AddToHash.
 * It then sends the message as a plain record, as an encrypted record under the previous suite, or
 * through the encrypted path that reads FOutBuffer. The encrypted senders append a MAC and block
 * padding, encrypt with FOutputCrypto and pass the ciphertext to SSL3SendOnRecordLayer, which adds
 * the record header, counts the record in FSSL3ClientSeqNum and calls DoSend.
 * SSL3ParseOnRecordLayer is the receive side and counts each handled record in FSSL3ServerSeqNum.
 */
using System;
using SBCustomCertStorage;
using SBHashFunction;
using SBPublicKeyCrypto;
using SBRandom;
using SBSymmetricCrypto;
using SBUtils;
using SBX509;
#pragma warning disable 1591

namespace SBSSLClient
{
	internal partial class TElSSLClient : SBSSLCommon.TElSSLClass
	{
		/// <summary>
		/// Frames one record as a 5-byte header (content type, version bytes 3 and 0, big-endian
		/// length) followed by Buffer1 and then Buffer2, either of which may be null and then
		/// counts as empty. For example, a 4-byte handshake header plus a 300-byte body gives a
		/// length of 304, written as 0x01 and 0x30.
		/// </summary>
		protected internal void SSL3SendOnRecordLayer(SBSSLCommon.TSSL3ContentType ContentType, byte[] Buffer1, byte[] Buffer2)
		{
			var header = new byte[5];
			header[0] = __Global.SSL3ContentTypes[(int) ContentType];
			header[1] = 3;
			header[2] = 0;
			header[3] = (byte) ((Buffer1 == null ? 0 : Buffer1.Length) + (Buffer2 == null ? 0 : Buffer2.Length) >> 8 & 255);
			header[4] = (byte) ((Buffer1 == null ? 0 : Buffer1.Length) + (Buffer2 == null ? 0 : Buffer2.Length) & 255);
			int l1 = Buffer1 == null ? 0 : Buffer1.Length;
			int l2 = Buffer2 == null ? 0 : Buffer2.Length;

			// Counts every record sent, in clear or encrypted; SSL3SendOnChangeCipherSpecLayer
			// resets it when the cipher state changes.
			FSSL3ClientSeqNum++;
			object tmpVar = header;
			// Grows the header array in place so both payloads can be copied after the 5 header
			// bytes and sent in one DoSend call.
			SBUtils.__Global.SetLength(ref tmpVar, 5 + l1 + l2);
			header = (byte[]) tmpVar;
			SBUtils.__Global.SBMove(Buffer1, 0, header, 5, l1);
			SBUtils.__Global.SBMove(Buffer2, 0, header, 5 + l1, l2);
			DoSend(header);
		}

		/// <summary>
		/// Sends the one-byte ChangeCipherSpec message, in clear during a first handshake and
		/// encrypted when FSecureHandshake is set.
		/// </summary>
		protected internal void SSL3SendOnChangeCipherSpecLayer()
		{
			TElSSLClient ThreadVar = this;
			FSSL3State = TSSL3State.st3ClientChangeCipherSpecSent;
			if (!FSecureHandshake)
			{
				FSSL3ClientSeqNum = 0;
			}

			if (FRenegotiating)
			{
				// -1 is chosen so that the increment this record gets inside SSL3SendOnRecordLayer
				// leaves the counter at 0.
				FSSL3ClientSeqNum = -1;
			}

			// The message body is the single byte 1; it is stored at FOutBuffer[5] because
			// SSL3SendEncrypted reads its plaintext from offset 5.
			FOutBuffer[5] = 1;
			if (!FSecureHandshake)
			{
				ThreadVar.SSL3SendOnRecordLayer(SBSSLCommon.TSSL3ContentType.ctChangeCipherSpec, SBUtils.__Global.GetByteArrayFromByte(FOutBuffer[5]));
			}
			else
			{
				ThreadVar.SSL3SendEncrypted(SBSSLCommon.TSSL3ContentType.ctChangeCipherSpec, 1);
			}
		}

		/// <summary>
		/// Writes the handshake header (type byte and 24-bit big-endian body length, e.g. 300 gives
		/// 00 01 2C) to FOutBuffer[5..8] and copies it into l3. Header and body go into the
		/// handshake hash before sending, so later Finished and CertificateVerify digests cover
		/// this message.
		/// </summary>
		protected internal void SSL3SendOnHandshakeLayer(SBSSLCommon.TSSL3HandshakeType HandshakeType, byte[] Buffer)
		{
			TElSSLClient ThreadVar = this;

			byte[] l3 = null;
			try
			{
				int l2 = Buffer == null ? 0 : Buffer.Length;
				FOutBuffer[5] = __Global.SSL3HandshakeTypes[(int) HandshakeType];
				FOutBuffer[6] = (byte) (l2 >> 16);
				FOutBuffer[7] = (byte) (l2 >> 8 & 255);
				FOutBuffer[8] = (byte) (l2 & 255);
				SBUtils.__Global.SetLength(ref l3, 4);
				SBUtils.__Global.SBMove(FOutBuffer, 5, l3, 0, 4);
				ThreadVar.SSL3AddToHash(l3);
				ThreadVar.SSL3AddToHash(Buffer);
				// Finished is sent from FOutBuffer with length body+4, so the caller must already
				// have copied the body to FOutBuffer[9]; SSL3SendClientFinished does this.
				if (HandshakeType == SBSSLCommon.TSSL3HandshakeType.htFinished)
				{
					ThreadVar.SSL3SendEncrypted(SBSSLCommon.TSSL3ContentType.ctHandshake, l2 + 4);
				}
				else
				{
					// During a secure handshake the message is encrypted under the previous suite;
					// otherwise it goes out in clear.
					if (FSecureHandshake)
					{
						ThreadVar.SSL3SendEncryptedHandshake(l3, Buffer);
					}
					else
					{
						ThreadVar.SSL3SendOnRecordLayer(SBSSLCommon.TSSL3ContentType.ctHandshake, l3, Buffer);
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref l3);
			}
		}

		/// <summary>
		/// Encodes an alert as two bytes at FOutBuffer[5..6]: level (1 for warning, 2 for anything
		/// else) and the SSL 3.0 description code.
		/// </summary>
		protected internal void SSL3SendAlert(SBSSLCommon.TSBAlertLevel AlertLevel, SBSSLCommon.TSBAlertDescription AlertDescription)
		{
			TElSSLClient ThreadVar = this;
			var buff = new byte[2];
			if (AlertLevel == SBSSLCommon.TSBAlertLevel.alWarning)
			{
				FOutBuffer[5] = 1;
			}
			else
			{
				FOutBuffer[5] = 2;
			}

			switch(AlertDescription)
			{
				case SBSSLCommon.TSBAlertDescription.adCloseNotify:
					FOutBuffer[6] = 0;
					break;
				case SBSSLCommon.TSBAlertDescription.adUnexpectedMessage:
					FOutBuffer[6] = 10;
					break;
				case SBSSLCommon.TSBAlertDescription.adBadRecordMac:
					FOutBuffer[6] = 20;
					break;
				case SBSSLCommon.TSBAlertDescription.adDecompressionFailure:
					FOutBuffer[6] = 30;
					break;
				case SBSSLCommon.TSBAlertDescription.adHandshakeFailure:
					FOutBuffer[6] = 40;
					break;
				case SBSSLCommon.TSBAlertDescription.adNoCertificate:
					FOutBuffer[6] = 41;
					break;
				case SBSSLCommon.TSBAlertDescription.adBadCertificate:
					FOutBuffer[6] = 42;
					break;
				case SBSSLCommon.TSBAlertDescription.adUnsupportedCertificate:
					FOutBuffer[6] = 43;
					break;
				case SBSSLCommon.TSBAlertDescription.adCertificateRevoked:
					FOutBuffer[6] = 44;
					break;
				case SBSSLCommon.TSBAlertDescription.adCertificateExpired:
					FOutBuffer[6] = 45;
					break;
				case SBSSLCommon.TSBAlertDescription.adCertificateUnknown:
					FOutBuffer[6] = 46;
					break;
				case SBSSLCommon.TSBAlertDescription.adIllegalParameter:
					FOutBuffer[6] = 47;
					break;
				case SBSSLCommon.TSBAlertDescription.adInsufficientSecurity:
					FOutBuffer[6] = 71;
					break;
			}

			// Once the client Finished has been sent or the server's ChangeCipherSpec or Finished
			// arrived, alerts must be encrypted; SSL3SendEncrypted picks up the two bytes from
			// FOutBuffer. Before that they are copied into buff and sent in clear.
			if (FSSL3State == TSSL3State.st3FinishedSent || FSSL3State == TSSL3State.st3ServerChangeCipherSpecReceived || FSSL3State == TSSL3State.st3ServerFinishedReceived || FSSL3State == TSSL3State.st3EncryptedDataTransfer)
			{
				ThreadVar.SSL3SendEncrypted(SBSSLCommon.TSSL3ContentType.ctAlert, 2);
			}
			else
			{
				buff[0] = FOutBuffer[5];
				buff[1] = FOutBuffer[6];
				ThreadVar.SSL3SendOnRecordLayer(SBSSLCommon.TSSL3ContentType.ctAlert, buff);
			}

			// A warning-level close_notify also closes the connection locally right after it is
			// sent.
			if (AlertLevel == SBSSLCommon.TSBAlertLevel.alWarning && AlertDescription == SBSSLCommon.TSBAlertDescription.adCloseNotify)
			{
				DoCloseConnection(SBSSLCommon.TSBCloseReason.crClose);
			}
		}

		/// <summary>
		/// Builds and sends ClientKeyExchange for RSA or Diffie-Hellman suites; for any other key
		/// exchange algorithm nothing is sent.
		/// </summary>
		protected internal void SSL3SendClientKeyExchange()
		{
			TElSSLClient ThreadVar = this;
			byte[] tmpSsl3ClientRecord = null;
			byte[] tmpDHPreMasterSecret = null;
			byte[] FOutBuffer2 = null;
			try
			{
				int l;
				int FOutBuffer2Size;
				byte Value;
				TElRSAPublicKeyCrypto _Encryptor;
				int OutSize;
				object tmpObject;
				if (FSSL3CurrentCipherSuite.KeyExchangeAlgorithm == SBSSLCommon.TSSL3KeyExchangeAlgorithms.kaRSA)
				{
					// The RSA pre-master secret is 48 bytes: the client's highest version (major,
					// minor) followed by 46 bytes each set to SBRndGenerate(255) plus one.
					FSSL3PreMasterSecret[0] = FClientMaxVersion.Major;
					FSSL3PreMasterSecret[1] = FClientMaxVersion.Minor;
					long tmpfor1 = 47;
					for (l = 2; l <= tmpfor1; l++)
					{
						Value = (byte)(SBRandom.__Global.SBRndGenerate(255) + 1);
						FSSL3PreMasterSecret[l] = Value;
					}

					try
					{
						_Encryptor = new TElRSAPublicKeyCrypto();
						try
						{
							_Encryptor.KeyMaterial = FRSAParams;
							_Encryptor.CryptoType = SBPublicKeyCrypto.TSBRSAPublicKeyCryptoType.rsapktPKCS1;

							OutSize = 0;
							// The first Encrypt call, with an empty output and OutSize 0, only
							// learns the needed size; the second fills the resized buffer.
							_Encryptor.Encrypt(FSSL3PreMasterSecret, 0, 48, ref tmpSsl3ClientRecord, 0, ref OutSize);
							SBUtils.__Global.SetLength(ref tmpSsl3ClientRecord, OutSize);

							_Encryptor.Encrypt(FSSL3PreMasterSecret, 0, 48, ref tmpSsl3ClientRecord, 0, ref OutSize);

							// Unless option bit 4 is set, ciphertext shorter than the modulus is
							// moved right and left-filled with zeros to modulus length. For
							// example, a 255-byte result under a 256-byte modulus becomes one zero
							// byte followed by the 255 bytes.
							if ((4 & FOptions) == 0)
							{
								FOutBuffer2Size = FRSAParams.PublicModulus == null ? 0 : FRSAParams.PublicModulus.Length;
								if (OutSize < FOutBuffer2Size)
								{
									SBUtils.__Global.SetLength(ref tmpSsl3ClientRecord, FOutBuffer2Size);
									SBUtils.__Global.SBMove(tmpSsl3ClientRecord, 0, tmpSsl3ClientRecord, FOutBuffer2Size - OutSize, OutSize);
									SBUtils.__Global.FillChar(tmpSsl3ClientRecord, FOutBuffer2Size - OutSize, 0, 0);
									OutSize = FOutBuffer2Size;
								}
							}
						}
						finally
						{
							tmpObject = _Encryptor;
							SBUtils.__Global.FreeAndNil(ref tmpObject);
							_Encryptor = (TElRSAPublicKeyCrypto) tmpObject;
						}
					}
					catch (Exception E)
					{
						// Exceptions that DefaultExceptionHandler does not ask to rethrow are
						// swallowed, and OutSize 0 makes the message body empty.
						if (SBUtils.__Global.DefaultExceptionHandler(E))
						{
							throw;
						}
					    OutSize = 0;
					}

					// The RSA body is the bare ciphertext with no length prefix; it is staged at
					// FOutBuffer[9], after room for the record and handshake headers, then copied
					// into an exact-size array.
					SBUtils.__Global.SBMove(tmpSsl3ClientRecord, 0, FOutBuffer, 9, OutSize);
					SBUtils.__Global.SetLength(ref FOutBuffer2, OutSize);
					SBUtils.__Global.SBMove(FOutBuffer, 9, FOutBuffer2, 0, FOutBuffer2 == null ? 0 : FOutBuffer2.Length);
					ThreadVar.SSL3SendOnHandshakeLayer(SBSSLCommon.TSSL3HandshakeType.htClientKeyExchange, FOutBuffer2);
				}
				else
				{
					if (FSSL3CurrentCipherSuite.KeyExchangeAlgorithm == SBSSLCommon.TSSL3KeyExchangeAlgorithms.kaDHAnon || FSSL3CurrentCipherSuite.KeyExchangeAlgorithm == SBSSLCommon.TSSL3KeyExchangeAlgorithms.kaDHE || FSSL3CurrentCipherSuite.KeyExchangeAlgorithm == SBSSLCommon.TSSL3KeyExchangeAlgorithms.kaDH)
					{
						long tmpfor2 = 47;
						// For Diffie-Hellman all 48 bytes of FSSL3PreMasterSecret are random and
						// serve as the input to both calls below.
						for (l = 0; l <= tmpfor2; l++)
						{
							Value = (byte)(SBRandom.__Global.SBRndGenerate(255) + 1);
							FSSL3PreMasterSecret[l] = Value;
						}

						try
						{
							TElDHPublicKeyCrypto _DHEncryptor = new TElDHPublicKeyCrypto();
							try
							{
								_DHEncryptor.KeyMaterial = FDHParams;
								_DHEncryptor.CryptoType = SBPublicKeyCrypto.TSBDHPublicKeyCryptoType.dhpktRaw;

								OutSize = 0;
								// The Encrypt output is what goes on the wire. As with RSA, the
								// first call of each pair only sizes the output buffer.
								_DHEncryptor.Encrypt(FSSL3PreMasterSecret, 0, 48, ref tmpSsl3ClientRecord, 0, ref OutSize);
								SBUtils.__Global.SetLength(ref tmpSsl3ClientRecord, OutSize);

								_DHEncryptor.Encrypt(FSSL3PreMasterSecret, 0, 48, ref tmpSsl3ClientRecord, 0, ref OutSize);

								int DHOutSize = 0;
								// The Decrypt output becomes FSSL3DHPreMasterSecret, with leading
								// zero bytes trimmed.
								_DHEncryptor.Decrypt(FSSL3PreMasterSecret, 0, 48, ref tmpDHPreMasterSecret, 0, ref DHOutSize);
								SBUtils.__Global.SetLength(ref tmpDHPreMasterSecret, DHOutSize);

								_DHEncryptor.Decrypt(FSSL3PreMasterSecret, 0, 48, ref tmpDHPreMasterSecret, 0, ref DHOutSize);
								SBUtils.__Global.SetLength(ref FSSL3DHPreMasterSecret, DHOutSize);
								SBUtils.__Global.SBMove(tmpDHPreMasterSecret, 0, FSSL3DHPreMasterSecret, 0, DHOutSize);

								FSSL3DHPreMasterSecret = SBUtils.__Global.TrimLeadingZeros(FSSL3DHPreMasterSecret);
							}
							finally
							{
								tmpObject = _DHEncryptor;
								SBUtils.__Global.FreeAndNil(ref tmpObject);
								_DHEncryptor = (TElDHPublicKeyCrypto) tmpObject;
							}
						}
						catch (Exception E)
						{
							if (SBUtils.__Global.DefaultExceptionHandler(E))
							{
								throw;
							}
							OutSize = 0;
						}

						// The DH body carries a 2-byte big-endian length before the value, so
						// FOutBuffer2 is OutSize+2 bytes copied from FOutBuffer[9].
						FOutBuffer[9] = (byte) (OutSize >> 8 & 255);
						FOutBuffer[10] = (byte) (OutSize & 255);
						SBUtils.__Global.SBMove(tmpSsl3ClientRecord, 0, FOutBuffer, 11, OutSize);
						SBUtils.__Global.SetLength(ref FOutBuffer2, OutSize + 2);
						SBUtils.__Global.SBMove(FOutBuffer, 9, FOutBuffer2, 0, FOutBuffer2 == null ? 0 : FOutBuffer2.Length);
						ThreadVar.SSL3SendOnHandshakeLayer(SBSSLCommon.TSSL3HandshakeType.htClientKeyExchange, FOutBuffer2);
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref tmpSsl3ClientRecord);
				SBUtils.__Global.ReleaseArray(ref tmpDHPreMasterSecret);
				SBUtils.__Global.ReleaseArray(ref FOutBuffer2);
			}
		}



		/// <summary>
		/// Builds the Certificate message: a 3-byte total length, then each certificate as a 3-byte
		/// length plus its binary form. Two certificates of 1000 and 800 bytes give DataSize 1806
		/// and a 1809-byte message. With no certificates, a no_certificate warning alert is sent
		/// instead.
		/// </summary>
		protected internal void SSL3SendClientCertificate()
		{
			TElSSLClient ThreadVar = this;
			byte[] Msg = null;
			try
			{
				if (FClientCertificates.Count > 0)
				{
					int DataSize = 0;
					long tmpfor1 = FClientCertificates.Count - 1;
					for (int l = 0; l <= tmpfor1; l++)
					{
						DataSize += FClientCertificates[l].CertificateSize;
						DataSize += 3;
					}

					SBUtils.__Global.SetLength(ref Msg, DataSize + 3);
					int index = 0;
					Msg[index + 0] = (byte) (DataSize >> 16);
					Msg[index + 1] = (byte) (DataSize >> 8 & 255);
					Msg[index + 2] = (byte) (DataSize & 255);
					index += 3;
					tmpfor1 = FClientCertificates.Count - 1;
					for (int l = 0; l <= tmpfor1; l++)
					{
						int ACertSize = FClientCertificates[l].CertificateSize;
						Msg[index + 0] = (byte) (ACertSize >> 16);
						Msg[index + 1] = (byte) (ACertSize >> 8 & 255);
						Msg[index + 2] = (byte) (ACertSize & 255);
						index += 3;
						SBUtils.__Global.SBMove(FClientCertificates[l].CertificateBinary, 0, Msg, index, ACertSize);
						index += ACertSize;
					}

					ThreadVar.SSL3SendOnHandshakeLayer(SBSSLCommon.TSSL3HandshakeType.htCertificate, Msg);
				}
				else
				{
					ThreadVar.SSL3SendAlert(SBSSLCommon.TSBAlertLevel.alWarning, SBSSLCommon.TSBAlertDescription.adNoCertificate);
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref Msg);
			}
		}

		/// <summary>
		/// Builds CertificateVerify from two 36-byte-total digests over the handshake messages and
		/// the master secret, signed with the key of FClientCertificates[0]. At least one client
		/// certificate must be present.
		/// </summary>
		protected internal void SSL3SendCertificateVerify()
		{
			TElSSLClient ThreadVar = this;
			byte[] hashResult1 = null;
			byte[] tmpBuffer = null;

			TElRSAPublicKeyCrypto PublicKeyCrypto1 = null;
			TElRSAKeyMaterial tmpKeyMaterial1 = null;

			var Pad1 = new byte[48]; // it's 48 bytes...
			TElHashFunction MD5Hash, SHAHash;
			byte[] MD5Hash1 = null;
			byte[] SHAHash1 = null;

			try
			{
				SBUtils.__Global.SetLength(ref hashResult1, 36);
				object tmpObject;

				// Called before FSSL3MasterSecret is read below.
				ThreadVar.SSL3PreCalculateKeys();

				MD5Hash = new TElHashFunction(28930);
				SHAHash = new TElHashFunction(28929);

				try
				{
					// update hashes with handshake messages
					MD5Hash.Update(FByteHandshakeBuffer, 0, FByteHandshakeBufferIndex);
					MD5Hash.Update(FSSL3MasterSecret, 0, 48);

					SHAHash.Update(FByteHandshakeBuffer, 0, FByteHandshakeBufferIndex);
					SHAHash.Update(FSSL3MasterSecret, 0, 48);

					long tmpfor1 = 47;
					for (int l = 0; l <= tmpfor1; l++)
					{
						Pad1[l] = 0x36;
					}

					// The first hash takes 48 pad bytes and the second 40, the SSL 3.0 pad sizes
					// for its 16-byte and 20-byte digests.
					MD5Hash.Update(Pad1, 0, 48);
					SHAHash.Update(Pad1, 0, 40);

					MD5Hash1 = MD5Hash.Finish();
					SHAHash1 = SHAHash.Finish();

					// Reset lets the same objects compute the outer hash: master secret, pad bytes
					// of 0x5C, then the inner digest.
					MD5Hash.Reset();
					SHAHash.Reset();

					MD5Hash.Update(FSSL3MasterSecret, 0, 48);
					SHAHash.Update(FSSL3MasterSecret, 0, 48);

					tmpfor1 = 47;
					for (int l = 0; l <= tmpfor1; l++)
					{
						Pad1[l] = 0x5C;
					}

					MD5Hash.Update(Pad1, 0, 48);
					SHAHash.Update(Pad1, 0, 40);

					MD5Hash.Update(MD5Hash1, 0, MD5Hash1 == null ? 0 : MD5Hash1.Length);
					SHAHash.Update(SHAHash1, 0, SHAHash1 == null ? 0 : SHAHash1.Length);

					MD5Hash1 = MD5Hash.Finish();
					SHAHash1 = SHAHash.Finish();
				}
				finally
				{
					tmpObject = MD5Hash;
					SBUtils.__Global.FreeAndNil(ref tmpObject);
					MD5Hash = (TElHashFunction) tmpObject;
					tmpObject = SHAHash;
					SBUtils.__Global.FreeAndNil(ref tmpObject);
					SHAHash = (TElHashFunction) tmpObject;
				}

				// The result is the first 16 bytes of the first digest followed by the 20 bytes of
				// the second.
				SBUtils.__Global.SBMove(MD5Hash1, 0, hashResult1, 0, 16);
				SBUtils.__Global.SBMove(SHAHash1, 0, hashResult1, 16, 20);

				TElX509Certificate cert = FClientCertificates[0];
				int tmpSignatureLen;
				try
				{
					// RSA signs all 36 bytes as a raw hash with no algorithm prefix; DSA signs
					// only the 20 bytes at offset 16. The signature is written at offset 2 of a
					// 0xFFF5-byte buffer, which is then cut to length+2, and the 2-byte big-endian
					// length goes in front.
					if (cert.KeyMaterial is TElRSAKeyMaterial)
					{
						tmpKeyMaterial1 = new SBPublicKeyCrypto.TElRSAKeyMaterial();
						try
						{
							tmpKeyMaterial1.Assign(cert.KeyMaterial);
							PublicKeyCrypto1 = new TElRSAPublicKeyCrypto();
							try
							{
								PublicKeyCrypto1.CryptoType = SBPublicKeyCrypto.TSBRSAPublicKeyCryptoType.rsapktSSL3;
								PublicKeyCrypto1.InputIsHash = true;
								PublicKeyCrypto1.KeyMaterial = tmpKeyMaterial1;
								PublicKeyCrypto1.UseAlgorithmPrefix = false;
								tmpSignatureLen = 0xFFF5;
								SBUtils.__Global.SetLength(ref tmpBuffer, tmpSignatureLen);
								PublicKeyCrypto1.SignDetached(hashResult1, 0, 36, ref tmpBuffer, 2, ref tmpSignatureLen);
								SBUtils.__Global.SetLength(ref tmpBuffer, tmpSignatureLen + 2);
								tmpBuffer[0] = (byte) (tmpSignatureLen >> 8 & 255);
								tmpBuffer[1] = (byte) (tmpSignatureLen & 255);
							}
							finally
							{
								tmpObject = PublicKeyCrypto1;
								SBUtils.__Global.FreeAndNil(ref tmpObject);
								PublicKeyCrypto1 = (TElRSAPublicKeyCrypto) tmpObject;
							}
						}
						finally
						{
							tmpObject = tmpKeyMaterial1;
							SBUtils.__Global.FreeAndNil(ref tmpObject);
							tmpKeyMaterial1 = (TElRSAKeyMaterial) tmpObject;
						}
					}
					else
					{
						if (cert.KeyMaterial is TElDSAKeyMaterial)
						{
							var tmpDSAKeyMaterial = new SBPublicKeyCrypto.TElDSAKeyMaterial();
							try
							{
								tmpDSAKeyMaterial.Assign(cert.KeyMaterial);
								SBPublicKeyCrypto.TElDSAPublicKeyCrypto tmpDSAPublicKeyCrypto = new SBPublicKeyCrypto.TElDSAPublicKeyCrypto();
								try
								{
									tmpDSAPublicKeyCrypto.KeyMaterial = tmpDSAKeyMaterial;
									tmpDSAPublicKeyCrypto.InputIsHash = true;
									tmpSignatureLen = 0xFFF5;
									SBUtils.__Global.SetLength(ref tmpBuffer, tmpSignatureLen);
									tmpDSAPublicKeyCrypto.SignDetached(hashResult1, 16, 20, ref tmpBuffer, 2, ref tmpSignatureLen);
									SBUtils.__Global.SetLength(ref tmpBuffer, tmpSignatureLen + 2);
									tmpBuffer[0] = (byte) (tmpSignatureLen >> 8 & 255);
									tmpBuffer[1] = (byte) (tmpSignatureLen & 255);
								}
								finally
								{
									tmpObject = PublicKeyCrypto1;
									SBUtils.__Global.FreeAndNil(ref tmpObject);
									PublicKeyCrypto1 = (TElRSAPublicKeyCrypto) tmpObject;
								}
							}
							finally
							{
								tmpObject = tmpKeyMaterial1;
								SBUtils.__Global.FreeAndNil(ref tmpObject);
								tmpKeyMaterial1 = (TElRSAKeyMaterial) tmpObject;
							}
						}
						else
						{
							// Other key types leave tmpBuffer null, so the message is sent with an
							// empty body.
							tmpSignatureLen = 0;
						}
					}
					
				}
				catch (Exception E)
				{
					// A swallowed signing error sends a body of two zero bytes, meaning a
					// zero-length signature.
					if (SBUtils.__Global.DefaultExceptionHandler(E))
					{
						throw;
					}
				    tmpSignatureLen = 0;
					SBUtils.__Global.SetLength(ref tmpBuffer, 2);
					tmpBuffer[0] = 0;
					tmpBuffer[1] = 0;
				}
				ThreadVar.SSL3SendOnHandshakeLayer(SBSSLCommon.TSSL3HandshakeType.htCertificateVerify, tmpBuffer);
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref hashResult1);
				SBUtils.__Global.ReleaseArray(ref MD5Hash1);
				SBUtils.__Global.ReleaseArray(ref SHAHash1);
				SBUtils.__Global.ReleaseArray(ref tmpBuffer);
			}
		}

		protected internal void SSL3SendChangeCipherSpec()
		{
			TElSSLClient ThreadVar = this;
			ThreadVar.SSL3SendOnChangeCipherSpecLayer();
		}

		/// <summary>
		/// Sends the client Finished. Keys are derived here only on a first handshake; on
		/// renegotiation the state jumps straight to encrypted data transfer.
		/// </summary>
		protected internal void SSL3SendClientFinished()
		{
			TElSSLClient ThreadVar = this;
			byte[] aHash = null;
			try
			{
				if (!FRenegotiating)
				{
					ThreadVar.SSL3CalculateKeys();
				}

				SBUtils.__Global.SetLength(ref aHash, 36);
				ThreadVar.SSL3CalculateFinishedDigest(TSBRole.sClient, ref aHash);
				// SSL3SendOnHandshakeLayer encrypts Finished from FOutBuffer, so the 36-byte
				// digest must also sit at FOutBuffer[9].
				SBUtils.__Global.SBMove(aHash, 0, FOutBuffer, 9, 36);
				ThreadVar.SSL3SendOnHandshakeLayer(SBSSLCommon.TSSL3HandshakeType.htFinished, aHash);
				FSSL3State = TSSL3State.st3FinishedSent;

				if (FRenegotiating)
				{
					FSSL3State = TSSL3State.st3EncryptedDataTransfer;
				}

			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref aHash);
			}
		}

		/// <summary>
		/// Encrypts and sends Len plaintext bytes already placed at FOutBuffer[5]. The MAC and
		/// padding are appended in FOutBuffer, and the whole block is encrypted in one call.
		/// </summary>
		protected internal void SSL3SendEncrypted(SBSSLCommon.TSSL3ContentType ContentType, int Len)
		{
			TElSSLClient ThreadVar = this;
			byte[] tmpBuffer = null;
			byte[] mac = null;
			try
			{
				SBSSLCommon.TSBDigestAlgorithm DigestAlgorithm;
				// During a secure handshake the previous suite's MAC is used, except for Finished,
				// which already uses the current suite.
				if (FSecureHandshake && !(ContentType == SBSSLCommon.TSSL3ContentType.ctHandshake && FOutBuffer[5] == __Global.SSL3HandshakeTypes[(int) SBSSLCommon.TSSL3HandshakeType.htFinished]))
				{
					DigestAlgorithm = FSSL3PrevCipherSuite.DigestAlgorithm;
				}
				else
				{
					DigestAlgorithm = FSSL3CurrentCipherSuite.DigestAlgorithm;
				}

				int MACLen;
				if (DigestAlgorithm == SBSSLCommon.TSBDigestAlgorithm.daNONE)
				{
					MACLen = 0;

				}
				else
				{
					// 20 is the starting capacity; SSL3CalculateMACData may return a different
					// MACLen, which is what gets appended at FOutBuffer[5+Len].
					MACLen = 20;

					SBUtils.__Global.SetLength(ref mac, 20);
					SBUtils.__Global.SetLength(ref tmpBuffer, Len);
					SBUtils.__Global.SBMove(FOutBuffer, 5, tmpBuffer, 0, Len);
					ThreadVar.SSL3CalculateMACData(tmpBuffer, ContentType, TSBRole.sClient, ref mac, ref MACLen);
					SBUtils.__Global.SBMove(mac, 0, FOutBuffer, Len + 5, MACLen);
				}

				Len = Len + MACLen;

				int PadLen;

				// For block cipher - add padding
				if (!FOutputCrypto.IsStreamCipher)
				{
					// Padding is 1 to BlockSize bytes, each holding PadLen-1. For example, 40 data
					// bytes plus a 20-byte MAC is 60; with an 8-byte block 60 % 8 = 4, so four
					// bytes of 3 are added, giving 64.
					PadLen = FOutputCrypto.BlockSize - (Len % FOutputCrypto.BlockSize);
					int tmpfor1 = PadLen - 1;
					for (int l = 0; l <= tmpfor1; l++)
					{
						FOutBuffer[5 + Len + l] = (byte) (PadLen - 1);
					}

					Len = Len + PadLen;
				} // end if block cipher

				SBUtils.__Global.SetLength(ref tmpBuffer, Len);

				// EncryptUpdate rewrites Len with the number of bytes produced, and the output is
				// cut to that size before sending.
				FOutputCrypto.EncryptUpdate(FOutBuffer, 5, Len, ref tmpBuffer, 0, ref Len);
				SBUtils.__Global.SetLength(ref tmpBuffer, Len);
				ThreadVar.SSL3SendOnRecordLayer(ContentType, tmpBuffer);
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref tmpBuffer);
				SBUtils.__Global.ReleaseArray(ref mac);
			}
		}

		/// <summary>
		/// Encrypts and sends a caller-supplied buffer. The MAC and padding are built in separate
		/// arrays, and each of the three parts goes through FOutputCrypto in turn.
		/// </summary>
		protected internal void SSL3SendEncrypted(SBSSLCommon.TSSL3ContentType ContentType, byte[] Buffer)
		{
			TElSSLClient ThreadVar = this;

			byte[] mac = null;
			byte[] tmpBuffer = null;
			byte[] pad = null;

			try
			{
				int Len = Buffer == null ? 0 : Buffer.Length;

				SBUtils.__Global.SetLength(ref mac, 20);
				SBSSLCommon.TSBDigestAlgorithm DigestAlgorithm;
				if (FSecureHandshake && !(ContentType == SBSSLCommon.TSSL3ContentType.ctHandshake && FOutBuffer[5] == __Global.SSL3HandshakeTypes[(int) SBSSLCommon.TSSL3HandshakeType.htFinished]))
				{
					DigestAlgorithm = FSSL3PrevCipherSuite.DigestAlgorithm;
				}
				else
				{
					DigestAlgorithm = FSSL3CurrentCipherSuite.DigestAlgorithm;
				}

				int MACLen;
				if (DigestAlgorithm == SBSSLCommon.TSBDigestAlgorithm.daNONE)
				{
					MACLen = 0;
				}
				else
				{
					MACLen = 20;
					ThreadVar.SSL3CalculateMACData(Buffer, ContentType, TSBRole.sClient, ref mac, ref MACLen);
				} // end else

				int PadLen;
				if (FOutputCrypto.IsStreamCipher)
				{
					PadLen = 0;
				}
				else
				{
					// Same rule as the FOutBuffer variant, with values 1 to BlockSize: 60 bytes of
					// data and MAC with an 8-byte block give 4 bytes of 3.
					PadLen = FOutputCrypto.BlockSize - (MACLen + Len) % FOutputCrypto.BlockSize;
				}

				SBUtils.__Global.SetLength(ref pad, PadLen);

				int tmpfor1 = PadLen - 1;
				for (int l = 0; l <= tmpfor1; l++)
				{
					pad[l] = (byte) (PadLen - 1);
				}

				int fullSize = Len + MACLen + PadLen;
				// One extra block of room covers any slack EncryptUpdate needs.
				SBUtils.__Global.SetLength(ref tmpBuffer, fullSize + FOutputCrypto.BlockSize);

				int dstOffset = 0;

				// tempSize enters as the space available and returns as the bytes written, so
				// dstOffset advances by the real output of each call.
				int tempSize = Len + FOutputCrypto.BlockSize;
				FOutputCrypto.EncryptUpdate(Buffer, 0, Len, ref tmpBuffer, dstOffset, ref tempSize);
				dstOffset += tempSize;

				tempSize = MACLen + FOutputCrypto.BlockSize;
				FOutputCrypto.EncryptUpdate(mac, 0, MACLen, ref tmpBuffer, dstOffset, ref tempSize);
				dstOffset += tempSize;

				tempSize = PadLen + FOutputCrypto.BlockSize;
				FOutputCrypto.EncryptUpdate(pad, 0, PadLen, ref tmpBuffer, dstOffset, ref tempSize);
				dstOffset += tempSize;
				SBUtils.__Global.SetLength(ref tmpBuffer, dstOffset);
				ThreadVar.SSL3SendOnRecordLayer(ContentType, tmpBuffer);
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref mac);
				SBUtils.__Global.ReleaseArray(ref tmpBuffer);
				SBUtils.__Global.ReleaseArray(ref pad);
			}
		}

		/// <summary>
		/// Copies header and body contiguously into FOutBuffer from offset 5 so SSL3SendEncrypted
		/// can MAC, pad and encrypt them as one handshake record.
		/// </summary>
		protected internal void SSL3SendEncryptedHandshake(byte[] Buffer1, byte[] Buffer2)
		{
			TElSSLClient ThreadVar = this;
			int l1 = Buffer1 == null ? 0 : Buffer1.Length;
			int l2 = Buffer2 == null ? 0 : Buffer2.Length;

			int l = l1 + l2;

			SBUtils.__Global.SBMove(Buffer1, 0, FOutBuffer, 5, Buffer1 == null ? 0 : Buffer1.Length);
			SBUtils.__Global.SBMove(Buffer2, 0, FOutBuffer, 5 + (Buffer1 == null ? 0 : Buffer1.Length), Buffer2 == null ? 0 : Buffer2.Length);
			ThreadVar.SSL3SendEncrypted(SBSSLCommon.TSSL3ContentType.ctHandshake, l);
		}

		/// <summary>
		/// Handles one received record of Len bytes. When protected, it decrypts, verifies the MAC,
		/// checks and strips the padding, then dispatches by content type.
		/// </summary>
		protected internal void SSL3ParseOnRecordLayer(byte[] Buffer, int Len, SBSSLCommon.TSSL3ContentType ContentType)
		{
			TElSSLClient ThreadVar = this;

			bool paddingOK;
			SBSSLCommon.TSBEncryptAlgorithm EncryptAlgorithm;
			int IVSize;
			int HashSize;
			bool hashOK;
			int paddingLength;

			byte[] ByteBuffer = null;
			try
			{
				// A failed negotiation or an unrecognized content type ends the connection before
				// anything is parsed.
				if (FNegotiationFailed || ContentType == SBSSLCommon.TSSL3ContentType.ctUnknown)
				{
					ThreadVar.DoError(SBSSLCommon.__Global.ConvertAlertDescriptionToErrorCode(SBSSLCommon.TSBAlertDescription.adHandshakeFailure), true, false);
					DoCloseConnection(SBSSLCommon.TSBCloseReason.crError);
					return;
				}

				SBUtils.__Global.SetLength(ref ByteBuffer, Len);
				SBUtils.__Global.SBMove(Buffer, 0, ByteBuffer, 0, Len);
				// Records are protected after the server's ChangeCipherSpec, in data transfer, or
				// throughout a secure handshake, which uses the previous suite's parameters.
				if (FSSL3State == TSSL3State.st3EncryptedDataTransfer || FSSL3State == TSSL3State.st3ServerChangeCipherSpecReceived || FSecureHandshake)
				{
					paddingOK = true;
					if (FSecureHandshake)
					{
						EncryptAlgorithm = FSSL3PrevCipherSuite.EncryptAlgorithm;
						IVSize = FSSL3PrevCipherSuite.IVSize;
						HashSize = FSSL3PrevCipherSuite.HashSize;
					}
					else
					{
						EncryptAlgorithm = FSSL3CurrentCipherSuite.EncryptAlgorithm;
						IVSize = FSSL3CurrentCipherSuite.IVSize;
						HashSize = FSSL3CurrentCipherSuite.HashSize;
					}

					if (EncryptAlgorithm != SBSSLCommon.TSBEncryptAlgorithm.caNONE)
					{
						// Decrypts in place: the same array is passed as input and as the ref
						// output.
						ThreadVar.SSL3DecryptRecord(ByteBuffer, ref ByteBuffer);
					}

					hashOK = ThreadVar.SSL3VerifyMAC(ByteBuffer, ContentType);
					// For block suites the last byte gives the padding length, which must not
					// exceed IVSize-1. Stream suites use -1 so the later "-1" for that byte
					// cancels out.
					if (IVSize > 0)
					{
						paddingLength = ByteBuffer[Len - 1];
						paddingOK = paddingLength <= IVSize - 1;
					}
					else
					{
                        paddingLength = -1;
					}

					// Example: 64 bytes, a 20-byte hash and a padding byte of 3 give 64-20-3-1 =
					// 40 payload bytes. A stream record of 50 bytes with a 20-byte hash gives 30.
					Len = Len - HashSize - paddingLength - 1;
					// A bad MAC, bad padding or a negative length are all reported as
					// bad_record_mac, sent as a fatal alert, before closing.
					if ((!paddingOK || !hashOK) || Len < 0)
					{
						ThreadVar.SSL3SendAlert(SBSSLCommon.TSBAlertLevel.alFatal, SBSSLCommon.TSBAlertDescription.adBadRecordMac);
						ThreadVar.DoError(SBSSLCommon.__Global.ConvertAlertDescriptionToErrorCode(SBSSLCommon.TSBAlertDescription.adBadRecordMac), true, false);
						DoCloseConnection(SBSSLCommon.TSBCloseReason.crError);
						return;
					}
					SBUtils.__Global.SetLength(ref ByteBuffer, Len);
				}


				switch(ContentType)
				{
					case SBSSLCommon.TSSL3ContentType.ctHandshake:
						ThreadVar.SSL3ParseOnHandshakeLayer(ByteBuffer);
						break;
					case SBSSLCommon.TSSL3ContentType.ctChangeCipherSpec:
						ThreadVar.SSL3ParseOnChangeCipherSpecLayer();
						break;
					case SBSSLCommon.TSSL3ContentType.ctApplicationData:
						ThreadVar.SSL3ParseApplicationData(ByteBuffer);
						break;
					case SBSSLCommon.TSSL3ContentType.ctAlert:
						// A warning-level close_notify closes normally and marks the session
						// closed. Any other alert is reported with its level-2 flag as fatal, and
						// an alert shorter than 2 bytes closes with an error.
						if ((ByteBuffer == null ? 0 : ByteBuffer.Length) >= 2)
						{
							if (ByteBuffer[0] == 1 && SBSSLCommon.__Global.ConvertSSLError(ByteBuffer[1]) == SBSSLCommon.TSBAlertDescription.adCloseNotify)
							{
								DoCloseConnection(SBSSLCommon.TSBCloseReason.crClose);
								FSessionClosed = true;
							}
							else
							{
								this.DoError(SBSSLCommon.__Global.ConvertAlertDescriptionToErrorCode(SBSSLCommon.__Global.ConvertSSLError(ByteBuffer[1])), ByteBuffer[0] == 2, true);
								DoCloseConnection(SBSSLCommon.TSBCloseReason.crError);
							}
						} // end if
						else
						{
							DoCloseConnection(SBSSLCommon.TSBCloseReason.crError);
						}
						break;
				}

				// The server counter advances for every record that gets past the checks,
				// including alerts and unhandled types, but not on the early returns.
				FSSL3ServerSeqNum++;

			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref ByteBuffer);
			}
		}
	}
}
