/*
 * Holds the shared configuration and DTLS machinery of a TLS/DTLS endpoint component: which of the
 * 233 cipher suites are enabled and their priorities, the compression flags, protocol versions,
 * options and event handlers. In DTLS mode, outgoing handshake records are kept as a flight and
 * re-sent whenever the retransmission timer fires. Incoming fragments collect in a second list.
 * They are checked for complete coverage, reassembled into a message with a canonical 12-byte
 * header, and then dropped once the flight is done. Two 64-record sliding windows, one for the
 * current epoch and one for the previous epoch, record which record numbers have arrived. The
 * actual sending, sequence numbering and timer need come from virtual hooks that do nothing here.
 * EnterCS/LeaveCS serialize access only when DTLS is on, and the timer handler holds that lock
 * while it re-sends.
 */
namespace SBSSLCommon {
using System;
using System.ComponentModel;
using System.Collections;
using System.Linq;
using SBConstants;
using SBClientTypes;
using SBClientUtils;
using SBSSLConstants;
using SBX509;
using SBSSLCommon;
using SBSSLTypes;
using SBWinCert;
using SBAlgorithmIdentifier;
using SBRandom;
using SBStrUtils;
using SBAES;
using SBGOST;
using SBGOSTCommon;
using SBConstantTranslation;
using SBDSTU4145;
using SBDSTU4145Utils;
using SBEncoding;
using SBPublicKeyCryptoUtils;
using SBRnd;
using SBUtils;
using SBDH;

using SBHMAC;

using SBCustomCertStorage;
using SBSSLCiphersCommon;
using SBX509Utils;



using SBSharedResource;
using SBXMLDefs;
using SBSMIMEConstants;
using SBPEM;

using SBSimpleSSL;
using SBBinBuffer;
using SBSSLServer;
using SBSASLConstants;
using SBMessages;
using SBIOTypes;
using SBIO;
using SBSmartCardCrypto;

using SBASN1Tree;
using SBTLSPSK;
using SBSSLPSKConstants;
using SBTLSPSKExtension;
using SBPublicKeyCrypto;
using SBSSHConstants;
using SBSSHCommon;
using SBPGP;
using SBPGPUtils;
using SBPKCS11;
using SBPKCS11Utils;
using SBPGPDef;
using SBSSLSessionCache;
using SBTLSSessionTicketExtension;
using SBRSA;

using SBDSAUtils;
using SBJPAKE;
using SBTLSJPAKEExtension;
using SBTLSJPAKEConstants;

using SBHTTPConstants;
using SBTLSKeyMaterials;
using SBSSHCertStore;

using SBX509Asn1;
using SBTLSConstants;
using SBRDN;
using SBECC;
using SBECDH;
using SBECDHCommon;

using SBECDSA;

using SBECDSAUtils;
using SBTLSECCUtils;

using SBTLSExtCommon;
using SBTLSExtClient;
using SBTLSExtServer;
using SBSSHKeyMaterials;









using SBSHA;

using SBSHA2;

using static SBUtils.__Global;

#pragma warning disable 109, 114, 219, 429, 168, 162

	/// <summary>
	/// Non-visual base component; the certificate-type handler list makes it the container that
	/// handlers are looked up in by certificate type.
	/// </summary>
	[ToolboxItem(false)]
	internal class TElSSLClass : TSBControlBase, IElSSLCertificateHandlerContainer {
		
		/// <summary>
		/// True while a connection is running; Reset clears it.
		/// </summary>
		protected internal Boolean FActive;

		protected internal Int16 FCompressionAlgorithm;

		/// <summary>
		/// Two enable flags indexed 0..1, read and written only through the range-checked
		/// compression accessors.
		/// </summary>
		protected internal Boolean[] FCompressionAlgorithms = null;

		protected internal Int16 FVersion;

		protected internal TSSLVersion FClientMaxVersion;

		protected internal Boolean FEnabled;

		/// <summary>
		/// One enable flag per cipher suite index 0..232; the constructor sizes it to 233 and every
		/// accessor rejects indexes above 232.
		/// </summary>
		protected internal TElBits FCipherSuites;

		/// <summary>
		/// Priority per cipher suite, parallel to FCipherSuites and of the same length 233.
		/// </summary>
		protected internal Int32[] FCipherSuitePriorities = null;

		protected internal Int16 FVersions;

		/// <summary>
		/// Certificate-type handlers, each present at most once; searched linearly by
		/// GetCertTypeHandler.
		/// </summary>
		protected internal ArrayList FCertTypeHandlers;

		protected internal Byte[] FCompressionResult = null;

		protected internal Byte[] FDecompressionResult = null;

		protected internal TSSLVersion FSSLVersion;

		protected internal TSBRenegotiationAttackPreventionMode FRenegotiationAttackPreventionMode;

		protected internal TSBDataEvent FOnData;

		protected internal TSBReceiveEvent FOnReceive;

		protected internal TSBSendEvent FOnSend;

		protected internal TSBOpenConnectionEvent FOnOpenConnection;

		protected internal TNotifyEvent FOnCiphersNegotiated;

		protected internal TSBErrorEvent FOnError;

		protected internal TSBCertificateValidateEvent FOnCertificateValidate;

		protected internal TSBRawPublicKeyValidateEvent FOnRawPublicKeyValidate;

		protected internal TSBExtensionsReceivedEvent FOnExtensionsReceived;

		protected internal TSBExtensionsPreparedEvent FOnExtensionsPrepared;

		protected internal Int16 FOptions;

		/// <summary>
		/// Outgoing DTLS records of the current flight, kept so the whole flight can be re-sent;
		/// items are freed only by DTLSInitFlight.
		/// </summary>
		protected internal ArrayList FDTLSFlight;

		/// <summary>
		/// Received DTLS fragments of the peer's current flight; DTLSCompleteFlight records their
		/// highest message sequence and then frees them.
		/// </summary>
		protected internal ArrayList FDTLSIncomingFlight;

		protected internal Int32 FDTLSHandshakeMessageSeq;

		/// <summary>
		/// Highest incoming handshake message sequence seen so far, moved forward by
		/// DTLSCompleteFlight and zeroed by Reset.
		/// </summary>
		protected internal Int32 FDTLSIncomingHandshakeMessageSeq;

		/// <summary>
		/// 64 received-flags, where entry i stands for record number FDTLSPacketWindowStart + i in
		/// the current epoch.
		/// </summary>
		protected internal Boolean[] FDTLSPacketWindow = null;

		protected internal Int64 FDTLSPacketWindowStart;

		/// <summary>
		/// The same window for the previous epoch, filled by DTLSSavePacketWindow.
		/// </summary>
		protected internal Boolean[] FDTLSPrevPacketWindow = null;

		protected internal Int64 FDTLSPrevPacketWindowStart;

		/// <summary>
		/// Exists only if RetransmissionTimerNeeded returned true during construction; otherwise
		/// null, and every timer helper checks for that.
		/// </summary>
		protected internal TElSSLRetransmissionTimer FDTLSRetransmissionTimer;

		protected internal Boolean FUseDTLS;

		protected internal Int32 FDatagramSize;

		protected internal Boolean FSplitLongData;

		protected internal Boolean FUseRetransmissionTimer;

		/// <summary>
		/// Lock used by EnterCS/LeaveCS, taken only when FUseDTLS is set.
		/// </summary>
		protected internal TElSharedResource FSharedResource;

		protected internal Int32 FTimerValue;

		protected internal Boolean FAutoAdjustTimerValue;

		protected internal Int64 FTotalBytesSent;

		protected internal Int64 FTotalBytesReceived;

		protected internal Boolean FHeartbeatAllowResponse;

		protected internal Boolean FHeartbeatAllowRequest;

		/// <summary>
		/// The 16 random payload bytes of the last heartbeat request built by
		/// CreateHeartbeatRequest.
		/// </summary>
		protected internal Byte[] FHeartbeatPayload = null;

		protected internal TNotifyEvent FOnKeepAliveResponse;

		protected internal TElSSLConnectionInfo FConnectionInfo = null;

		/// <summary>
		/// Encodes a public key as a DER SEQUENCE of its algorithm identifier followed by a BIT
		/// STRING holding the saved public key. An RSA key is switched to its raw public form
		/// before it is saved.
		/// </summary>
		protected internal Byte[] WriteSubjectPublicKeyInfo(TElPublicKeyMaterial KeyMaterial) {
			Byte[][] arr = null;
			Byte[] res = null;
			Byte[] rsaKey = null;
			TElAlgorithmIdentifier algID = TElAlgorithmIdentifier.CreateByAlgorithm( KeyMaterial .Algorithm );
			try
			{
				if ( KeyMaterial  is TElRSAKeyMaterial)
				{
    ( KeyMaterial  as TElRSAKeyMaterial).RawPublicKey = true;
				}
				// Writes the key's parameters into algID before it is serialized, so the
				// identifier carries them.
				KeyMaterial .SaveParameters( algID );
				int i = 0;
				// Two-pass save: the first call with an empty buffer leaves the needed size in i,
				// the buffer is sized to it, and the second call fills it.
				KeyMaterial .SavePublic( ref rsaKey, 0, ref i );
				SetLength( ref rsaKey, i);
				KeyMaterial .SavePublic( ref rsaKey, 0, ref i );
				SetLength( ref rsaKey, i);
				rsaKey = SBASN1.__Global.WriteBitString( rsaKey );
				i = 0;
				// The same two-pass sizing for the algorithm identifier; i is reset to 0 first
				// because it still holds the key length.
				algID .SaveToBuffer( ref res, ref i );
				SetLength( ref res, i);
				algID .SaveToBuffer( ref res, ref i );
				SetLength( ref res, i);
				SetLength(ref arr, 2);
				arr[0] = res;
				arr[1] = rsaKey;
				return SBASN1.__Global.WriteArraySequence(arr);
			}
			finally
			{
				// Runs on both success and exception: the work buffers are released and the
				// identifier object is freed. The returned sequence is a separate array built by
				// WriteArraySequence.
				ReleaseArrays( ref rsaKey, ref res);
				arr = null;
				object __temp_object = algID;
				FreeAndNil( ref __temp_object);
				algID =  (TElAlgorithmIdentifier) __temp_object;
			}
		}

		/// <summary>
		/// Builds a 35-byte heartbeat request: type byte 1, a two-byte payload length of 16, 16
		/// random payload bytes and 16 random padding bytes.
		/// </summary>
		protected internal Byte[] CreateHeartbeatRequest() {
			Byte[] Result = null;
			SetLength( ref Result, 3+16+16);
			Result[0] = 1;
			Result[1] = 0;
			Result[2] = 16;
			SBRandom.__Global.SBRndGenerate( Result, 3, Result.Length-3);
			// Keeps a copy of just the 16 payload bytes (offset 3), not the padding.
			FHeartbeatPayload = SBStrUtils.__Global.SBCopy(Result, 3, 16);
			return Result;
		}

		/// <summary>
		/// Builds a heartbeat response of type 2 that echoes Payload behind its two-byte big-endian
		/// length and adds 16 random padding bytes. A null payload gives a 19-byte message with
		/// length 0; only the low 16 bits of a longer length are written.
		/// </summary>
		protected internal Byte[] CreateHeartbeatResponse(Byte[] Payload) {
			Byte[] Result = null;
			SetLength( ref Result, 3+(Payload==null?0:Payload.Length)+16);
			Result[0] = 2;
			Result[1] = (byte)((Payload==null?0:Payload.Length)>> 8 & (255));
			Result[2] = (byte)((Payload==null?0:Payload.Length)& (255));
			SBMove( Payload, 0, Result, 3, (Payload==null?0:Payload.Length));
			SBRandom.__Global.SBRndGenerate( Result, 3+(Payload==null?0:Payload.Length), Result.Length-3-(Payload==null?0:Payload.Length));
			return Result;
		}

		/// <summary>
		/// Called at the end of the constructor, so an override runs before any derived constructor
		/// body.
		/// </summary>
		protected internal virtual TElSSLConnectionInfo CreateConnectionInfo() {
			return new TElSSLConnectionInfo( this);
		}

		protected internal void DoExtensionsReceived() {
			if ( FOnExtensionsReceived != null)
				FOnExtensionsReceived(this);
		}

		protected internal void DoExtensionsPrepared() {
			if ( FOnExtensionsPrepared != null)
				FOnExtensionsPrepared(this);
		}

		/// <summary>
		/// Frees every received fragment and empties the list; it is also part of
		/// DTLSCompleteFlight and Destroy.
		/// </summary>
		protected internal void DTLSInitIncomingFlight() {
			for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
			 ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).Free();
			 FDTLSIncomingFlight.Clear();
		}

		/// <summary>
		/// Frees every buffered outgoing record, discarding the flight so it can no longer be
		/// re-sent.
		/// </summary>
		protected internal void DTLSInitFlight() {
			for (int i = 0; i < ( FDTLSFlight).Count; i++)
			 ( FDTLSFlight[ i] as TElDTLSFlightItem).Free();
			 FDTLSFlight.Clear();
		}

		/// <summary>
		/// Re-sends every buffered record in order, then restarts the retransmission timer so the
		/// flight goes out again if no answer comes.
		/// </summary>
		protected internal void DTLSFlushFlight() {
			
for (int i = 0; i < ( FDTLSFlight).Count; i++)
{
				// Epoch 0 records are sent unencrypted; records of any later epoch go out with
				// Encrypted set.
				if (((FDTLSFlight[ i] as TElDTLSFlightItem).Epoch) == 0) {
 TLS1SendDataOnRecordLayer( (FDTLSFlight[ i] as TElDTLSFlightItem).ContentType, (FDTLSFlight[ i] as TElDTLSFlightItem).Data, ((FDTLSFlight[ i] as TElDTLSFlightItem).Data == null ? 0: (FDTLSFlight[ i] as TElDTLSFlightItem).Data.Length), (FDTLSFlight[ i] as TElDTLSFlightItem).Epoch, false);
				} else {
 TLS1SendDataOnRecordLayer( (FDTLSFlight[ i] as TElDTLSFlightItem).ContentType, (FDTLSFlight[ i] as TElDTLSFlightItem).Data, ((FDTLSFlight[ i] as TElDTLSFlightItem).Data == null ? 0: (FDTLSFlight[ i] as TElDTLSFlightItem).Data.Length), (FDTLSFlight[ i] as TElDTLSFlightItem).Epoch, true);
				}
}
			 DTLSStartRetransmissionTimer();
		}

		/// <summary>
		/// Hook with no effect here; subclasses supply the actual reset of their record sequence
		/// numbers.
		/// </summary>
		protected internal virtual void DTLSResetSequenceNumber(Boolean Own) {
		}

		/// <summary>
		/// True if any received handshake fragment carries this handshake type; it says nothing
		/// about whether the message is complete.
		/// </summary>
		protected internal Boolean DTLSHandshakePacketPresent(Int32 PktType) {
			Boolean Result = false;
			for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
			{
				if (( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).HandshakeType == PktType && ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).ContentType == TSSL3ContentType.cttHandshake)
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Message sequence of the first handshake fragment of this type, or -1 if none has
		/// arrived.
		/// </summary>
		protected internal Int32 DTLSGetHandshakePacketSeq(Int32 PktType) {
			Int32 Result = -1;
			for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
			{
				if (( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).HandshakeType == PktType && ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).ContentType == TSSL3ContentType.cttHandshake)
				{
					Result = ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).MessageSeq;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Reverse lookup: handshake type of the first handshake fragment with this message
		/// sequence, or -1 if none has arrived.
		/// </summary>
		protected internal Int32 DTLSGetHandshakePacketBySeq(Int32 Seq) {
			Int32 Result = -1;
			for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
			{
				if (( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).MessageSeq == Seq && ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).ContentType == TSSL3ContentType.cttHandshake)
				{
					Result = ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).HandshakeType;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// True only when the received fragments of this handshake type cover bytes 0..Length-1 of
		/// the message with no gap. Overlaps are allowed. No fragments gives false.
		/// </summary>
		protected internal Boolean DTLSHandshakePacketCompleted(Int32 PktType) {
			Boolean Result = false;
			ArrayList Pkts = new ArrayList();
			try
			{
				for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
				{
					if (( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).HandshakeType == PktType && ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).ContentType == TSSL3ContentType.cttHandshake)
					{
(Pkts).Add( FDTLSIncomingFlight[ i]);
					}
				}
				// The coverage scan below depends on this ordering by fragment offset.
				Pkts.Sort(new TFlightItemFragmentOffsetSortFunc());
				if ( Pkts.Count == 0)
					return Result;
				// Seq holds the end of the covered prefix. For Length 100 and fragments (0,40),
				// (30,50), (80,20), Seq goes 40, 80, 100 and the result is true. For fragments
				// (0,40), (50,50), offset 50 > 40 returns false.
				Int32 Seq = 0;
				for (int j = 0; j < ( Pkts).Count; j++)
				{
					if (( Pkts[ j] as TElDTLSFlightItem).FragmentOffset > Seq)
					{
						return Result;
					}
					Seq  = Convert.ToInt32(Math.Max(Seq, (( Pkts[ j] as TElDTLSFlightItem).FragmentOffset + ( Pkts[ j] as TElDTLSFlightItem).FragmentLength)));
				}
				// The total message length is taken from the first fragment; all fragments are
				// assumed to report the same Length.
				Result = Seq  == ( Pkts[0] as TElDTLSFlightItem).Length;
			}
			finally
			{
				object __temp_object = Pkts;
				FreeAndNil( ref __temp_object);
				Pkts =  (ArrayList) __temp_object;
			}
			return Result;
		}

		/// <summary>
		/// Checks that the handshake messages FirstSeq..LastSeq have all fully arrived. If
		/// ChangeCipherSpecNeeded is set, a ChangeCipherSpec record must also be present in the
		/// incoming flight.
		/// </summary>
		protected internal Boolean DTLSHandshakePacketRangeCompleted(Int32 FirstSeq, Int32 LastSeq, Boolean ChangeCipherSpecNeeded = false) {
			var Self = this;
			Boolean[] Pkts = null;
			Int32 Seq = FirstSeq;
			Boolean Result = true;
			// With bit 2 of Options clear, each sequence is checked in turn. A missing sequence
			// maps to type -1, which matches no fragment and so fails.
			if ((2&Options)== 0)
			{
				while ( true)
				{
					if (Seq > LastSeq)
						break;
					Int32 PktType = Self.DTLSGetHandshakePacketBySeq(Seq);
					Result  = Result  && Self.DTLSHandshakePacketCompleted(PktType);
					if (!Result)
						break;
					Seq++;
				}
			}
			else
			{
				// With bit 2 set, one flag per expected sequence records which ones arrived, and
				// any incomplete message fails the whole range.
				SetLength(ref Pkts, LastSeq-FirstSeq+1);
				for (int i = 0; i < (( Pkts == null ? 0: Pkts.Length)); i++) Pkts[i] = false;
				Boolean ChangeCipherSpecFound = false;
				Boolean FullFragmentMissing = false;
				for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
				{
					Int32 SeqNum = ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).MessageSeq;
					if (SeqNum >= FirstSeq && SeqNum <= LastSeq && ( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).ContentType == TSSL3ContentType.cttHandshake)
					{
						Int32 PktType = Self.DTLSGetHandshakePacketBySeq(SeqNum);
						if (!Self.DTLSHandshakePacketCompleted(PktType))
						{
							FullFragmentMissing = true;
						}
						Pkts[SeqNum-FirstSeq] = true;
					}
					else
						if (( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).ContentType == TSSL3ContentType.cttChangeCipherSpec)
					{
						ChangeCipherSpecFound = true;
					}
				}
				Int32 cnt = 0;
				for (int i = 0; i < (( Pkts == null ? 0: Pkts.Length)); i++) { if ( !Pkts[i])
					cnt++;
				}
				// One missing sequence is tolerated when a ChangeCipherSpec record is present. For
				// example, with FirstSeq 3, LastSeq 5, messages 3 and 5 complete and a
				// ChangeCipherSpec received, cnt is 1 and the result is true.
				Result = ((cnt == 1 && ChangeCipherSpecFound) || cnt == 0) && !FullFragmentMissing;
			}
			if (Result && ChangeCipherSpecNeeded)
			{
				Result = false;
				for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
				{
					if (( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).ContentType == TSSL3ContentType.cttChangeCipherSpec)
					{
						Result = true;
						break;
					}
				}
			}
			ReleaseArray( ref Pkts);
			return Result;
		}

		/// <summary>
		/// Joins all fragments of this handshake type into one message with a 12-byte header. Empty
		/// if none arrived. Unlike the other lookups it matches on HandshakeType alone, not on
		/// content type.
		/// </summary>
		protected internal Byte[] DTLSAssembleCanonicalPacket(Int32 PktType) {
			Byte[] Result = EmptyArray();
			ArrayList Pkts = new ArrayList();
			try
			{
				for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
				{
					if (( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).HandshakeType == PktType)
					{
(Pkts).Add( FDTLSIncomingFlight[ i]);
					}
				}
				Pkts.Sort(new TFlightItemFragmentOffsetSortFunc());
				if ( Pkts.Count == 0)
					return Result;
				// The buffer holds the 12-byte header plus the full Length; each fragment is
				// copied to its offset after the header, so overlapping fragments simply overwrite
				// the same bytes.
				SetLength(ref Result, ( Pkts[0] as TElDTLSFlightItem).Length+12);
				for (int j = 0; j < ( Pkts).Count; j++)
				{
					SBMove(( Pkts[ j] as TElDTLSFlightItem).FData, 0, Result, ( Pkts[ j] as TElDTLSFlightItem).FFragmentOffset+12, ( Pkts[ j] as TElDTLSFlightItem).FFragmentLength);
				}
				// Header layout: type, 24-bit length, 16-bit message sequence, fragment offset 0,
				// and a fragment length equal to the full length, so the message reads as one
				// unfragmented fragment.
				Result[0] = (byte)(( Pkts[0] as TElDTLSFlightItem).HandshakeType);
				Result[1] = (byte)(( Pkts[0] as TElDTLSFlightItem).Length >> 16 & (255));
				Result[2] = (byte)(( Pkts[0] as TElDTLSFlightItem).Length >> 8 & (255));
				Result[3] = (byte)(( Pkts[0] as TElDTLSFlightItem).Length & (255));
				Result[4] = (byte)(( Pkts[0] as TElDTLSFlightItem).MessageSeq >> 8 & (255));
				Result[5] = (byte)(( Pkts[0] as TElDTLSFlightItem).MessageSeq & (255));
				Result[6] = 0;
				Result[7] = 0;
				Result[8] = 0;
				Result[9] = Result[1];
				Result[10] = Result[2];
				Result[11] = Result[3];
			}
			finally
			{
				object __temp_object = Pkts;
				FreeAndNil( ref __temp_object);
				Pkts =  (ArrayList) __temp_object;
			}
			return Result;
		}

		/// <summary>
		/// Ends the peer's flight: moves FDTLSIncomingHandshakeMessageSeq up to the highest message
		/// sequence received (never down) and frees all fragments.
		/// </summary>
		protected internal void DTLSCompleteFlight() {
			var Self = this;
			Int32 mseq = FDTLSIncomingHandshakeMessageSeq;
			for (int i = 0; i < ( FDTLSIncomingFlight).Count; i++)
			{
				if (( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).MessageSeq > mseq)
				{
					mseq  = Convert.ToInt32(( FDTLSIncomingFlight[ i] as TElDTLSFlightItem).MessageSeq);
				}
			}
			FDTLSIncomingHandshakeMessageSeq  = Convert.ToInt32(mseq);
			Self.DTLSInitIncomingFlight();
		}

		/// <summary>
		/// Clears the current-epoch window and restarts it at record 0; the arrays must already
		/// have their 64 entries from the constructor.
		/// </summary>
		protected internal void DTLSResetPacketWindow() {
			for (int i = 0; i < 64; i++) FDTLSPacketWindow[i] = false;
			FDTLSPacketWindowStart = 0;
		}

		protected internal void DTLSResetPrevPacketWindow() {
			for (int i = 0; i < 64; i++) FDTLSPrevPacketWindow[i] = false;
			FDTLSPrevPacketWindowStart = 0;
		}

		/// <summary>
		/// Copies the current window into the previous-epoch slot, for use before the current
		/// window is reset for a new epoch.
		/// </summary>
		protected internal void DTLSSavePacketWindow() {
			for (int i = 0; i < 64; i++) FDTLSPrevPacketWindow[i] = FDTLSPacketWindow[i];
			FDTLSPrevPacketWindowStart = FDTLSPacketWindowStart;
		}

		/// <summary>
		/// Record numbers below the window start count as already received, numbers past the
		/// window's end as not received, and numbers inside it are read from the flag array.
		/// </summary>
		protected internal Boolean DTLSIsPacketReceived(Int64 SeqNum, Boolean PrevEpoch) {
			Boolean Result;
			if (PrevEpoch)
			{
				if (SeqNum < FDTLSPrevPacketWindowStart)
				{
					Result = true;
				}
				else
					if (SeqNum >= FDTLSPrevPacketWindowStart + 64)
				{
					Result = false;
				}
				else
				{
					Result = FDTLSPrevPacketWindow[(int) (SeqNum-FDTLSPrevPacketWindowStart)];
				}
			}
			else
			{
				if (SeqNum < FDTLSPacketWindowStart)
				{
					Result = true;
				}
				else
					if (SeqNum >= FDTLSPacketWindowStart + 64)
				{
					Result = false;
				}
				else
				{
					Result = FDTLSPacketWindow[(int) (SeqNum-FDTLSPacketWindowStart)];
				}
			}
			return Result;
		}

		/// <summary>
		/// Marks a record as received. A number ahead of the window slides the window so that
		/// number becomes its last slot; a number below the start changes nothing.
		/// </summary>
		protected internal void DTLSUpdatePacketWindow(Int64 SeqNum, Boolean PrevEpoch) {
			if (PrevEpoch)
			{
				if (SeqNum >= FDTLSPrevPacketWindowStart && SeqNum < FDTLSPrevPacketWindowStart + 64)
				{
					FDTLSPrevPacketWindow[(int) (SeqNum-FDTLSPrevPacketWindowStart)] = true;
				}
				else
					if (SeqNum >= FDTLSPrevPacketWindowStart + 64)
				{
					// Example: start 0 and SeqNum 70 give NewStart 7 and Offs 7. Flags 7..63 move
					// to 0..56, slots 57..63 are cleared, the start becomes 7 and slot 63 is set.
					// If Offs is 64 or more, the copy loop does not run and every flag is cleared.
					Int64 NewStart = SeqNum - 64 + 1;
					Int64 Offs = NewStart - FDTLSPrevPacketWindowStart;
					for (int i = 0; i < 64 - Offs; i++) FDTLSPrevPacketWindow[i] = FDTLSPrevPacketWindow[i+Offs];
					for (int i = (int) Math.Max(0, 64 - Offs); i < 64; i++) FDTLSPrevPacketWindow[i] = false;
					FDTLSPrevPacketWindowStart = NewStart;
					FDTLSPrevPacketWindow[(int) (SeqNum-FDTLSPrevPacketWindowStart)] = true;
				}
			}
			else
			{
				if (SeqNum >= FDTLSPacketWindowStart && SeqNum < FDTLSPacketWindowStart + 64)
				{
					FDTLSPacketWindow[(int) (SeqNum-FDTLSPacketWindowStart)] = true;
				}
				else
					if (SeqNum >= FDTLSPacketWindowStart + 64)
				{
					Int64 NewStart = SeqNum - 64 + 1;
					Int64 Offs = NewStart - FDTLSPacketWindowStart;
					for (int i = 0; i < 64 - Offs; i++) FDTLSPacketWindow[i] = FDTLSPacketWindow[i+Offs];
					for (int i = (int) Math.Max(0, 64 - Offs); i < 64; i++) FDTLSPacketWindow[i] = false;
					FDTLSPacketWindowStart = NewStart;
					FDTLSPacketWindow[(int) (SeqNum-FDTLSPacketWindowStart)] = true;
				}
			}
		}

		/// <summary>
		/// Restarts the timer from zero by stopping a running one first. It does nothing unless
		/// UseRetransmissionTimer is on and a timer exists.
		/// </summary>
		protected internal void DTLSStartRetransmissionTimer() {
			if (FUseRetransmissionTimer && FDTLSRetransmissionTimer != null)
			{
				if ( FDTLSRetransmissionTimer.Enabled)
				{
					FDTLSRetransmissionTimer.Stop();
				}
				FDTLSRetransmissionTimer.Start();
			}
		}

		protected internal void DTLSStopRetransmissionTimer() {
			if (FUseRetransmissionTimer && FDTLSRetransmissionTimer != null)
			{
				if ( FDTLSRetransmissionTimer.Enabled)
				{
					FDTLSRetransmissionTimer.Stop();
				}
			}
		}

		/// <summary>
		/// Timer tick: under the DTLS lock, if the timer is still running and a flight is buffered,
		/// the flight is sent again. DTLSFlushFlight starts the timer again afterwards.
		/// </summary>
		protected internal void HandleDTLSRetransmissionTimer(Object Sender) {
			var Self = this;
			Self.EnterCS();
			try
			{
				if (FDTLSRetransmissionTimer.Enabled && FDTLSFlight.Count > 0)
				{
					Self.DTLSStopRetransmissionTimer();
					Self.DTLSFlushFlight();
				}
			}
			finally
			{
				Self.LeaveCS();
			}
		}

		/// <summary>
		/// Hook with no effect here; subclasses must override it to put data on the record layer,
		/// or flights are never actually sent.
		/// </summary>
		protected internal virtual void TLS1SendDataOnRecordLayer(TSSL3ContentType ContentType, Byte[] Buffer, Int32 Len, Int32 Epoch, Boolean Encrypted) {
		}

		protected internal virtual void DTLSIncHandshakeMessageSeq() {
FDTLSHandshakeMessageSeq++;
		}

		/// <summary>
		/// Read in the constructor to decide whether a timer is created. Because it runs before a
		/// derived constructor body, an override can rely only on field initializers.
		/// </summary>
		protected internal virtual Boolean RetransmissionTimerNeeded() {
			return false;
		}

		/// <summary>
		/// Replaces every subscribed receive handler with this one, unlike the OnReceive event,
		/// which combines handlers.
		/// </summary>
		protected internal virtual void SetOnReceive(TSBReceiveEvent Handler) {
			FOnReceive  = Handler;
		}

		protected internal virtual TSBReceiveEvent GetOnReceive() {
			return FOnReceive;
		}

		/// <summary>
		/// Switches off eleven fixed suite indexes. It must list the same indexes that
		/// SetCipherSuite refuses to change in DTLS mode.
		/// </summary>
		protected internal void DisableNonDTLSCipherSuites() {
FCipherSuites[3] = false;
FCipherSuites[4] = false;
FCipherSuites[36] = false;
FCipherSuites[0] = false;
FCipherSuites[1] = false;
FCipherSuites[2] = false;
FCipherSuites[30] = false;
FCipherSuites[42] = false;
FCipherSuites[56] = false;
FCipherSuites[60] = false;
FCipherSuites[64] = false;
		}

		protected internal virtual Int16 GetVersion() {
			return FVersion;
		}

		protected internal virtual void SetVersion(Int16 Value) {
			FVersion  = Value;
		}

		protected internal virtual Int16 GetVersions() {
			return FVersions;
		}

		protected internal virtual void SetVersions(Int16 Value) {
			FVersions  = Value;
		}

		protected internal virtual TSSLVersion GetSSLVersion() {
			return FSSLVersion;
		}

		protected internal virtual void SetSSLVersion(TSSLVersion Value) {
			FSSLVersion  = Value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Boolean GetCipherSuite(Int16 Index) {
			// Only the upper bound is checked; 232 is the last index of the 233-entry set.
			if (Index > 232) {
				throw new EElSSLError(String.Format("Invalid cipher suite index [{0}]", Index));
			}
			return FCipherSuites[Index];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetCipherSuite(Int16 Index, Boolean Value) {
			if (Index > 232) {
				throw new EElSSLError(String.Format("Invalid cipher suite index [{0}]", Index));
			}
			// In DTLS mode, changes to these eleven indexes are ignored without error, whether the
			// new value is true or false.
			if (FUseDTLS && (Index == 3 || Index == 36 || Index == 4 || Index == 0 || Index == 1 || Index == 2 || Index == 30 || Index == 42 || Index == 56 || Index == 60 || Index == 64)) {
				return;
			}
			FCipherSuites[Index] = Value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Int32 GetCipherSuitePriority(Int16 Index) {
			if (Index > 232) {
				throw new EElSSLError(String.Format("Invalid cipher suite index [{0}]", Index));
			}
			return FCipherSuitePriorities[Index];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetCipherSuitePriority(Int16 Index, Int32 Value) {
			if (Index > 232) {
				throw new EElSSLError(String.Format("Invalid cipher suite index [{0}]", Index));
			}
			FCipherSuitePriorities[Index] = Value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Boolean GetCompressionAlgorithms(Int16 Index) {
			// Only indexes 0 and 1 exist; anything else raises EElSSLError.
			if (Index < 0 || Index > 1) {
				throw new EElSSLError(String.Format("Invalid compression algorithm index [{0}]", Index));
			}
			return FCompressionAlgorithms[Index];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetCompressionAlgorithms(Int16 Index, Boolean Value) {
			if (Index < 0 || Index > 1) {
				throw new EElSSLError(String.Format("Invalid compression algorithm index [{0}]", Index));
			}
			FCompressionAlgorithms[Index] = Value;
		}

		public TElSSLClass GetControl() {
			return this;
		}

		/// <summary>
		/// Returns the first handler whose certificate type matches, or null if none does.
		/// </summary>
		public TElSSLCertificateTypeHandler GetCertTypeHandler(TElSSLCertificateType CertType) {
			int Pos = 0;
			TElSSLCertificateTypeHandler Result = null;
			while (Pos < FCertTypeHandlers.Count && ( FCertTypeHandlers[Pos] as TElSSLCertificateTypeHandler).GetCertificateType() != CertType)
			{
				Pos++;
			}
			if (Pos < FCertTypeHandlers.Count)
				Result = FCertTypeHandlers[Pos] as TElSSLCertificateTypeHandler;
			return Result;
		}

		/// <summary>
		/// Adds a handler only if that same handler is not already in the list.
		/// </summary>
		public void AddCertTypeHandler(TElSSLCertificateTypeHandler Handler) {
			if ( FCertTypeHandlers.IndexOf(Handler) == -1)
	(FCertTypeHandlers).Add(Handler);
		}

		public void RemoveCertTypeHandler(TElSSLCertificateTypeHandler Handler) {
			 FCertTypeHandlers.Remove(Handler);
		}

		protected void SetDatagramSize(Int32 Value) {
			// Sizes below 90 are rejected with EElSSLError; the default is 2048.
			if (Value < 90)
				throw new EElSSLError("Invalid datagram size");
			FDatagramSize = Value;
		}

		protected void SetTimerValue(Int32 Value) {
			// A non-positive value, or the lack of a timer, is ignored without error and leaves
			// FTimerValue unchanged.
			if (Value > 0 && FDTLSRetransmissionTimer != null)
			{
				FTimerValue = Value;
				FDTLSRetransmissionTimer.Interval = Value;
			}
		}

		/// <summary>
		/// Hook that returns 0 here; subclasses supply the real limit behind MaxDataSize.
		/// </summary>
		protected virtual Int32 GetMaxDataSize() {
			return 0;
		}

		/// <summary>
		/// Takes the write lock only in DTLS mode; every EnterCS must be paired with LeaveCS, as
		/// the timer handler does in try/finally.
		/// </summary>
		public void EnterCS() {
			if (FUseDTLS)
				FSharedResource.WaitToWrite();
		}

		public void LeaveCS() {
			if (FUseDTLS)
				FSharedResource.Done();
		}

		/// <summary>
		/// Starts with all 233 suites enabled with priority 0, then assigns priority groups 1 to 5,
		/// then turns off a fixed default list.
		/// </summary>
		public TElSSLClass(Component Owner)
		{
			FCipherSuites = new TElBits();
			FCipherSuites.Size = 233;
			for (int i = 0; i <= 232; i++) FCipherSuites[i] = true;
			SetLength(ref FCipherSuitePriorities, 233);
			for (int i = 0; i <= 232; i++) FCipherSuitePriorities[i] = 0;
			foreach (int idx in new int[] { 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 73, 49, 55, 104, 105, 106, 107, 119, 120, 131, 132, 172, 197, 198, 178 })
				FCipherSuitePriorities[idx] = 1;
			foreach (int idx in new int[] { 3, 5, 6, 8, 10, 7, 9, 11, 14, 15, 18, 19, 22, 23, 26, 27, 57, 61, 65, 74, 75, 76, 84, 89, 94, 99, 4, 56, 60, 64 })
				FCipherSuitePriorities[idx] = 2;
			foreach (int idx in new int[] { 44, 45, 46, 47, 48, 50, 51, 52, 53, 54, 58, 59, 62, 63, 66, 67, 68, 69, 70, 71, 72, 77, 78, 79, 80, 81, 82, 16, 17, 20, 21, 85, 86, 87, 90, 91, 92, 95, 96, 97, 100, 101, 102, 12, 13, 24, 25, 28, 29 })
				FCipherSuitePriorities[idx] = 3;
			foreach (int idx in new int[] { 109, 110, 111, 112, 115, 116, 135, 136, 139, 140, 155, 156, 163, 164, 121, 122, 125, 126, 129, 130, 143, 144, 147, 148, 149, 150, 153, 154, 207, 208, 211, 212, 213, 214, 217, 218, 221, 222, 223, 224, 167, 168, 169, 173, 174, 175, 181, 182, 185, 186, 187, 188, 191, 192, 195, 196, 201, 202, 205, 206 })
				FCipherSuitePriorities[idx] = 4;
			foreach (int idx in new int[] { 159, 160, 137, 138, 133, 134, 117, 118, 113, 114, 123, 124, 127, 128, 141, 142, 145, 146, 151, 152, 209, 210, 215, 216, 219, 220, 225, 226, 170, 171, 176, 177, 179, 180, 183, 184, 189, 190, 193, 194, 199, 200, 203, 204 })
				FCipherSuitePriorities[idx] = 5;
			// initial values for cipher suites
			foreach (int idx in new int[] { 0, 1, 2, 227, 228, 229, 7, 6, 56, 57, 58, 59, 60, 61, 62, 63, 64, 65, 66, 67,
				149, 150, 151, 152, 153, 154, 155, 156, 159, 160, 163, 164,
				207, 208, 209, 210, 211, 212, 213, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 224, 225, 226,
				68, 69, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82,
				14, 16, 17, 30, 31, 32, 33, 34, 42, 43, 45, 46, 49, 51, 52, 55, 83, 88, 93, 98,
				103, 104, 105, 106, 107, 172, 197, 198, 178,
				3, 36, 37, 5, 8, 10, 9, 18, 22, 26, 35, 38, 39, 40, 41, 42, 43,
				108, 119, 120, 131, 132, 157, 158, 165, 166, 161, 162 })
				FCipherSuites[idx] = false;
			// Both replay windows get their 64 slots here; the window methods index them without
			// checking.
			SetLength( ref FDTLSPacketWindow,64);
			SetLength( ref FDTLSPrevPacketWindow,64);
			FCertTypeHandlers = new ArrayList();
			FVersions = 28;
			// Compression index 0 is enabled and index 1 disabled by default.
			SetLength( ref FCompressionAlgorithms,2);
			FCompressionAlgorithms[0] = true;
			FCompressionAlgorithms[1] = false;
			FOptions = 0;
			FDTLSFlight = new ArrayList();
			FDTLSIncomingFlight = new ArrayList();
			FDatagramSize = 2048;
			FSplitLongData = false;
			// The timer is created with a 1000 interval and wired to HandleDTLSRetransmissionTimer
			// only if the virtual hook asks for it.
			if (RetransmissionTimerNeeded())
			{
				FDTLSRetransmissionTimer = new TElSSLRetransmissionTimer();
				FTimerValue = 1000;
				FDTLSRetransmissionTimer.Interval = FTimerValue;
				FDTLSRetransmissionTimer.OnTimer += new TNotifyEvent(this.HandleDTLSRetransmissionTimer);
			}
			else
			{
				FDTLSRetransmissionTimer = null;
			}
			FUseRetransmissionTimer = false;
			FAutoAdjustTimerValue = true;
			FSharedResource = new TElSharedResource();
			FUseDTLS = false;
			FTotalBytesSent = 0;
			FTotalBytesReceived = 0;
			FRenegotiationAttackPreventionMode = TSBRenegotiationAttackPreventionMode.rapmCompatible;
			FHeartbeatAllowResponse = false;
			FHeartbeatAllowRequest = false;
			FHeartbeatPayload = EmptyArray();
			// Last step, so an overridden CreateConnectionInfo sees every base field already set.
			FConnectionInfo = CreateConnectionInfo();
		}

		public TElSSLClass()
			: this(null)
		{
		}

		/// <summary>
		/// Stops the timer before the flight lists are freed, so no tick can flush into a released
		/// list; each list's items are freed before the list itself.
		/// </summary>
		public override void Destroy() {
			DTLSStopRetransmissionTimer();
			DTLSInitFlight();
			object __temp_object = FDTLSFlight;
			FreeAndNil( ref __temp_object);
			FDTLSFlight =  (ArrayList) __temp_object;
			DTLSInitIncomingFlight();
			__temp_object = FDTLSIncomingFlight;
			FreeAndNil( ref __temp_object);
			FDTLSIncomingFlight =  (ArrayList) __temp_object;
			__temp_object = FSharedResource;
			FreeAndNil( ref __temp_object);
			FSharedResource =  (TElSharedResource) __temp_object;
			__temp_object = FDTLSRetransmissionTimer;
			FreeAndNil( ref __temp_object);
			FDTLSRetransmissionTimer =  (TElSSLRetransmissionTimer) __temp_object;
			__temp_object = FCipherSuites;
			FreeAndNil( ref __temp_object);
			FCipherSuites =  (TElBits) __temp_object;
			__temp_object = FCertTypeHandlers;
			FreeAndNil( ref __temp_object);
			FCertTypeHandlers =  (ArrayList) __temp_object;
			__temp_object = FConnectionInfo;
			FreeAndNil( ref __temp_object);
			FConnectionInfo =  (TElSSLConnectionInfo) __temp_object;
			ReleaseArray( ref FCompressionAlgorithms);
			ReleaseArray( ref FCipherSuitePriorities);
			ReleaseArray( ref FCompressionResult);
			ReleaseArray( ref FDecompressionResult);
			ReleaseArray( ref FHeartbeatPayload);
			ReleaseArray( ref FDTLSPacketWindow);
			ReleaseArray( ref FDTLSPrevPacketWindow);
			base.Destroy();
		}

		/// <summary>
		/// Copies configuration, not connection state. Suites are copied through the indexer before
		/// UseDTLS, so the DTLS filter in SetCipherSuite follows this instance's current UseDTLS,
		/// not the template's.
		/// </summary>
		public virtual void AssignFromTemplate(TElSSLClass Tpl) {
			var Self = this;
			for (short i = 0; i <= 232; i++) { Self[i]  = Tpl[i];
				Self.set_CipherSuitePriorities(i, Tpl.get_CipherSuitePriorities(i));
			}
			UseDTLS  = Tpl.UseDTLS;
			DatagramSize  = Tpl.DatagramSize;
			SplitLongData  = Tpl.SplitLongData;
			UseRetransmissionTimer  = Tpl.UseRetransmissionTimer;
			// Goes through SetTimerValue, so the value is dropped when this instance has no timer.
			TimerValue  = Tpl.TimerValue;
			AutoAdjustTimerValue  = Tpl.AutoAdjustTimerValue;
			for (short i = 0; i <= 1; i++) Self.set_CompressionAlgorithms(i, Tpl.get_CompressionAlgorithms(i));
			Versions  = Tpl.Versions;
			Self.Options  = Tpl.Options;
			Self.RenegotiationAttackPreventionMode  = Tpl.RenegotiationAttackPreventionMode;
		}

		/// <summary>
		/// Clears per-connection state for a new connection; configuration, DTLS flights and replay
		/// windows are left as they are.
		/// </summary>
		public virtual void Reset() {
			FActive = false;
			FCompressionAlgorithm = 0;
			FVersion = 1;
			FClientMaxVersion.Major = 0;
			FClientMaxVersion.Minor = 0;
			FEnabled = true;
			SetLength( ref FCompressionResult,0);
			SetLength( ref FDecompressionResult,0);
			FSSLVersion.Major = 0;
			FSSLVersion.Minor = 0;
			FDTLSHandshakeMessageSeq = 0;
			FDTLSIncomingHandshakeMessageSeq = 0;
		}

		/// <summary>
		/// Plain flag; changing it does not disable any suites itself, which is
		/// DisableNonDTLSCipherSuites's job.
		/// </summary>
		protected virtual Boolean UseDTLS {
			get { return FUseDTLS;}
			set { FUseDTLS  = value;}
		}

		protected virtual Int32 DatagramSize {
			get { return FDatagramSize; }
			set {
				var Self = this;
				Self.SetDatagramSize(value); 
			}
		}

		protected virtual Int32 MaxDataSize {
			get { return GetMaxDataSize(); }
		}

		protected virtual Boolean SplitLongData {
			get { return FSplitLongData; }
			set { FSplitLongData  = value; }
		}

		protected virtual Boolean UseRetransmissionTimer {
			get { return FUseRetransmissionTimer; }
			set { FUseRetransmissionTimer = value; }
		}

		protected virtual Int32 TimerValue {
			get { return FTimerValue;}
			set {
				var Self = this;
				Self.SetTimerValue(value); 
			}
		}

		protected virtual Boolean AutoAdjustTimerValue {
			get { return FAutoAdjustTimerValue; }
			set { FAutoAdjustTimerValue  = value; }
		}

		/// <summary>
		/// Exposed as the CipherSuites indexer; get and set share the bounds check and DTLS filter
		/// of GetCipherSuite/SetCipherSuite.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("CipherSuites")]
		public Boolean this[Int16 Index]
		{
			get
			{
				var Self = this;
				return Self.GetCipherSuite( Index);
			}
			set
			{
				var Self = this;
				Self.SetCipherSuite( Index, value);
			}
		}
		
		public Int32 get_CipherSuitePriorities(Int16 Index)
		{
			var Self = this;
			return Self.GetCipherSuitePriority( Index);
		}
		
		public void set_CipherSuitePriorities(Int16 Index, Int32 value)
		{
			var Self = this;
			Self.SetCipherSuitePriority( Index,  value);
		}
		
		public Boolean get_CompressionAlgorithms(Int16 Index)
		{
			var Self = this;
			return Self.GetCompressionAlgorithms( Index);
		}
		
		public void set_CompressionAlgorithms(Int16 Index, Boolean value)
		{
			var Self = this;
			Self.SetCompressionAlgorithms( Index,  value);
		}
		
		public Boolean Active { get {  return FActive; } }

		public Int16 CurrentVersion { get {  return FVersion; } }

		public Int16 CompressionAlgorithm { get {  return FCompressionAlgorithm; } }

		public Int64 TotalBytesSent { get {  return FTotalBytesSent; } }

		public Int64 TotalBytesReceived { get {  return FTotalBytesReceived; } }

		public TElSSLConnectionInfo ConnectionInfo { get {  return FConnectionInfo; } }

		public virtual Int16 Versions { get { return FVersions; } set { FVersions = value; } }

		public Int16 Options { get { return FOptions; } set { FOptions = value; } }

		public TSBRenegotiationAttackPreventionMode RenegotiationAttackPreventionMode { 
			get { return FRenegotiationAttackPreventionMode; } 
			set { FRenegotiationAttackPreventionMode = value; }
		}

		/// <summary>
		/// Each event accessor adds to or removes from a multicast delegate; the matching Do*
		/// methods call it only when it is non-null.
		/// </summary>
		public event TSBSendEvent OnSend { add { FOnSend = (TSBSendEvent) Delegate.Combine(FOnSend, value); } remove { FOnSend = (TSBSendEvent) Delegate.Remove(FOnSend, value); } }

		public event TSBReceiveEvent OnReceive { add { FOnReceive = (TSBReceiveEvent) Delegate.Combine(FOnReceive, value); } remove { FOnReceive = (TSBReceiveEvent) Delegate.Remove(FOnReceive, value); } }

		public event TSBDataEvent OnData { add { FOnData = (TSBDataEvent) Delegate.Combine(FOnData, value); } remove { FOnData = (TSBDataEvent) Delegate.Remove(FOnData, value); } }

		public event TSBOpenConnectionEvent OnOpenConnection { add { FOnOpenConnection = (TSBOpenConnectionEvent) Delegate.Combine(FOnOpenConnection, value); } remove { FOnOpenConnection = (TSBOpenConnectionEvent) Delegate.Remove(FOnOpenConnection, value); } }

		public event TSBCertificateValidateEvent OnCertificateValidate { add { FOnCertificateValidate = (TSBCertificateValidateEvent) Delegate.Combine(FOnCertificateValidate, value); } remove { FOnCertificateValidate = (TSBCertificateValidateEvent) Delegate.Remove(FOnCertificateValidate, value); } }

		public event TSBRawPublicKeyValidateEvent OnRawPublicKeyValidate { add { FOnRawPublicKeyValidate = (TSBRawPublicKeyValidateEvent) Delegate.Combine(FOnRawPublicKeyValidate, value); } remove { FOnRawPublicKeyValidate = (TSBRawPublicKeyValidateEvent) Delegate.Remove(FOnRawPublicKeyValidate, value); } }

		public event TNotifyEvent OnCiphersNegotiated { add { FOnCiphersNegotiated = (TNotifyEvent) Delegate.Combine(FOnCiphersNegotiated, value); } remove { FOnCiphersNegotiated = (TNotifyEvent) Delegate.Remove(FOnCiphersNegotiated, value); } }

		public event TSBErrorEvent OnError { add { FOnError = (TSBErrorEvent) Delegate.Combine(FOnError, value); } remove { FOnError = (TSBErrorEvent) Delegate.Remove(FOnError, value); } }

		public event TSBExtensionsReceivedEvent OnExtensionsReceived { add { FOnExtensionsReceived = (TSBExtensionsReceivedEvent) Delegate.Combine(FOnExtensionsReceived, value); } remove { FOnExtensionsReceived = (TSBExtensionsReceivedEvent) Delegate.Remove(FOnExtensionsReceived, value); } }

		public event TSBExtensionsPreparedEvent OnExtensionsPrepared { add { FOnExtensionsPrepared = (TSBExtensionsPreparedEvent) Delegate.Combine(FOnExtensionsPrepared, value); } remove { FOnExtensionsPrepared = (TSBExtensionsPreparedEvent) Delegate.Remove(FOnExtensionsPrepared, value); } }

		public event TNotifyEvent OnKeepAliveResponse { add { FOnKeepAliveResponse = (TNotifyEvent) Delegate.Combine(FOnKeepAliveResponse, value); } remove { FOnKeepAliveResponse = (TNotifyEvent) Delegate.Remove(FOnKeepAliveResponse, value); } }
    
		public virtual MetaClass GetMetaClass()
		{
			return MetaClass.fInstance;
		}

		/// <summary>
		/// Factory singleton that lets callers create instances and read the concrete type without
		/// naming the class; fInstance is built once by the static constructor.
		/// </summary>
		public class MetaClass
		{
			internal static readonly MetaClass fInstance;

			public static MetaClass Instance { get{return fInstance;} }

			public virtual System.Type ActualType { get{return typeof(TElSSLClass);} }

			public object @new ( Component Owner)
			{
				return new TElSSLClass(Owner);
			}

			public virtual object @new ( )
			{
				return new TElSSLClass();
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}

		}
	}
}
