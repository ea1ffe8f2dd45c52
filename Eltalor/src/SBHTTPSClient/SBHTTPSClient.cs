/*
 * Implements an HTTP/HTTPS client on top of the SSL client base class. The public verb methods
 * queue body streams and call PerformRequest. PerformRequest loops over InitiateRequest (URL
 * parsing, headers, cookies, authentication), PerformExchange (batched sending of the queued
 * streams and socket polling) and the HandleIncomingData callback (header parsing, redirect and
 * auth decisions, body decoding through ProcessDataBlock and HandleReadyData). The loop repeats
 * while FDoReconnect is set, which redirects, authentication challenge rounds, a stale keep-alive
 * retry and the SAML adapter can each request. Request bodies move from FDataStreams to
 * FSentStreams as they are consumed, and ReturnSentStreams rewinds them when a body must be
 * resent. StartWS reuses the same machinery on a separate client to perform a WebSocket upgrade
 * and hand over its socket.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using SBUtils;
using SBConstants;
using SBHTTPAuth;
using SBHTTPSCommon;
using SBHTTPSConstants;
using SBSocket;
using SBStreams;
using SBSimpleSSL;
using SBSSLCommon;
using SBDictionary;
using SBStringList;
using SBEncoding;
using SBStrUtils;
using SBCookieMgr;
using SBRandom;
using SBWebSocketClient;

#pragma warning disable 219,420
namespace SBHTTPSClient
{
	/// <summary>
	/// Signature of OnBeforeWebSocketClientUsed, raised by StartWS after the WebSocket object and
	/// its helper HTTP client exist and before the upgrade headers are added.
	/// </summary>
	internal delegate void TSBHTTPBeforeWebSocketClientUsedEvent(object Sender, TElWebSocketClient Client, TElHTTPSClient HTTPClient);
	/// <summary>
	/// Signature of OnCookie, raised by DoCookie with each cookie string after it has been appended
	/// to ResponseCookies.
	/// </summary>
	internal delegate void TSBHTTPCookieEvent(object Sender, string Cookie);
	/// <summary>
	/// Signature of OnRedirection; handlers may replace NewURL and flip AllowRedirection, whose
	/// starting value comes from the redirect rules in HandleIncomingData.
	/// </summary>
	internal delegate void TSBHTTPRedirectionEvent(object Sender, string OldURL, ref string NewURL, ref bool AllowRedirection);
	/// <summary>
	/// Signature of OnUnsupportedTransferEncoding; a handler that sets Success and supplies a
	/// Processor lets ProcessDataBlock decode a Transfer-Encoding token it does not know itself.
	/// </summary>
	internal delegate void TSBHTTPUnsupportedTransferEncoding(object Sender, string Encoding, ref TElHTTPEncodingProcessor Processor, ref bool Success);
	/// <summary>
	/// Signature of OnDynamicDataNeeded; the handler fills Buffer with at most ToRead bytes and
	/// reports the count in Read, where 0 ends the request body.
	/// </summary>
	internal delegate void TSBHTTPDynamicDataNeededEvent(object Sender, byte[] Buffer, int ToRead, ref int Read);
	/// <summary>
	/// Signature of OnWebSocketConnectionEstablished, raised by StartWS once the upgrade response
	/// is verified and the connection is handed to the WebSocket client.
	/// </summary>
	internal delegate void TSBHTTPWebSocketConnectionEstablishedEvent(object Sender, TElWebSocketClient WSClient);

	[SBTypes.PopulateAsyncMethods(true)]
	[ToolboxItem(true)]
	internal partial class TElHTTPSClient : TElCustomSimpleSSLClient
	{
		/// <summary>
		/// Verb placed in the request line when the method code is 0, as set by CustomRequest.
		/// </summary>
		protected internal string FCustomRequestMethod;
		/// <summary>
		/// Receive accumulator: HandleIncomingData appends socket bytes, strips the header block
		/// once parsed, and ProcessDataBlock drains the body bytes it consumes.
		/// </summary>
		protected internal byte[] FBuffer;
		protected internal TSBHTTPVersion FVersion;
		/// <summary>
		/// Caller-editable request settings that SetUpHeaders turns into header lines on every
		/// pass; assigning RequestParameters copies into this instance instead of replacing it.
		/// </summary>
		protected internal TElHTTPRequestParams FRequestParameters;
		/// <summary>
		/// Request header lines for the current pass; SetUpHeaders rebuilds them, then
		/// AuthModifyBefore adjusts auth lines and ComposeRequest inserts the request line and the
		/// cookie line at the front.
		/// </summary>
		protected internal TElStringList FRequestHeaders;
		protected internal TElStringList FResponseHeaders;
		protected internal TElStringList FRequestCookies;
		protected internal TElStringList FResponseCookies;
		protected internal string FHTTPProxyHost;
		protected internal int FHTTPProxyPort;
		protected internal string FHTTPProxyUsername;
		protected internal string FHTTPProxyPassword;
		protected internal int FHTTPProxyAuthentication;
		protected internal TElStringList FHTTPProxyRequestHeaders;
		protected internal bool FUseHTTPProxy;
		protected internal bool FUseEncryption;
		protected internal TSBHTTPVersion FServerVersion;
		/// <summary>
		/// Status code of the last parsed response header; codes below 200 other than 101 and 102
		/// make HandleIncomingData parse the next header block.
		/// </summary>
		protected internal int FServerStatusCode;
		protected internal string FServerReasonPhrase;
		protected internal bool FHeaderParsed;
		/// <summary>
		/// Offset in FBuffer where the body starts after header parsing; HandleIncomingData shifts
		/// FBuffer left by this amount.
		/// </summary>
		protected internal int FContentStart;
		/// <summary>
		/// Expected response body length, -1 meaning unknown; reset to -1 before each exchange and
		/// forced to 0 for methods that expect no body.
		/// </summary>
		protected internal long FContentLength;
		protected internal DateTime FDate;
		protected internal TElCustomSAMLAdapter FSAMLAdapter;
		protected internal bool FUseCompression;
		/// <summary>
		/// Content-Encoding decoder for the response body; the next field decodes compressed
		/// Transfer-Encoding stages and the one after compresses the request body.
		/// </summary>
		protected internal TElHTTPCompressedProcessor FRespCompressedProcessor;
		protected internal TElHTTPCompressedProcessor FRespTransCompressedProcessor;
		protected internal TElHTTPCompressedProcessor FRequCompressedProcessor;
		/// <summary>
		/// Transfer-Encoding tokens of the current response in header order; ProcessDataBlock
		/// decodes them from last to first, and DoDocumentEnd frees the list.
		/// </summary>
		protected internal TElStringList FTransferEncodings;
		/// <summary>
		/// Pending bytes per decoding stage: slot 0 holds raw input and slot i the output of the
		/// i-th stage run, so ProcessDataBlock needs one more slot than FTransferEncodings has
		/// entries.
		/// </summary>
		protected internal byte[][] FTransferEncodingStates;
		protected internal bool FIgnoreUnknownTransferEncodings;

		/// <summary>
		/// When set, body bytes are pulled through OnDynamicDataNeeded during sending; Post(URL)
		/// and Put(URL, long) set it and PerformRequest clears it on exit.
		/// </summary>
		protected internal bool FReadUsingEvent;
		protected internal bool FChunked;
		/// <summary>
		/// Whether the request body goes out with chunked Transfer-Encoding; InitiateRequest
		/// decides it and PerformExchange applies the chunk encoding.
		/// </summary>
		protected internal bool FChunkedReq;
		protected internal TElHTTPChunkedProcessor FReqChunkedProcessor;
		protected internal TElHTTPChunkedProcessor FRespChunkedProcessor;
		protected internal TSBHTTPKeepAlivePolicy FKeepAlivePolicy;
		/// <summary>
		/// Whether the connection stays open after this response; SetUpHeaders derives it from the
		/// keep-alive policy, and when false PerformRequest closes the socket after the exchange.
		/// </summary>
		protected internal bool FCurrentKeepAlive;
		/// <summary>
		/// Set when the response is complete (length reached, decoders finished, a no-body status,
		/// or a tolerated disconnect); it ends the PerformExchange loop.
		/// </summary>
		protected internal bool FEndOfDocument;
		/// <summary>
		/// Cleared before each exchange; when set, HandleIncomingData runs the same stream cleanup
		/// and OnDocumentEnd as at end of document.
		/// </summary>
		protected internal bool FFatalIOError;
		/// <summary>
		/// Host and port of the connection opened last; InitiateRequest closes an active connection
		/// when the new target differs from them.
		/// </summary>
		protected internal string FPrevHost;
		protected internal ushort FPrevPort;

		protected internal bool FNTLMAuth;
		protected internal bool FForceNTLMAuth;
		protected internal bool FDigestAuth;
		/// <summary>
		/// Challenge rounds handled per scheme within one request: NTLM errors after a fourth
		/// round, Digest likewise, Basic retries once; all return to 0 when a document ends.
		/// </summary>
		protected internal int FNTLMStep;
		protected internal int FDigestStep;
		protected internal int FBasicStep;
		/// <summary>
		/// Backing lists of AuthorizationRequest and ProxyAuthRequest, holding entries of the form
		/// scheme then parameters that AuthModifyBefore matches against FAuthPrefs.
		/// </summary>
		protected internal TElStringList FDoAuthor;
		protected internal TElStringList FPDoAuthor;
		/// <summary>
		/// Authentication schemes in order of preference; the constructor adds NTLM then Digest,
		/// and the first entry matching an offered scheme is used.
		/// </summary>
		protected internal TElStringList FAuthPrefs;
		protected internal bool FInAuth;
		/// <summary>
		/// Set when the auth library asks for another round; while set, InitiateRequest announces
		/// an empty body and PerformExchange does not resend the body.
		/// </summary>
		protected internal bool FMoreAuth;
		/// <summary>
		/// Set for no-body statuses and for challenge responses during an auth handshake;
		/// HandleReadyData delivers nothing while it is set, and end of document clears it.
		/// </summary>
		protected internal bool FSkipData;
        /// <summary>
        /// When set and no explicit Authorization is given, a non-empty RequestParameters.Password
        /// is sent as a Bearer token.
        /// </summary>
        protected internal bool FUseOAuth2;

		/// <summary>
		/// Set when a redirect has to resend the request body; it keeps consumed streams from being
		/// freed so ReturnSentStreams can rewind them.
		/// </summary>
		protected internal bool FIntoDataRedirection;

		/// <summary>
		/// Phase of the exchange; PerformExchange waits up to 200 ms for data in the response phase
		/// and only polls in the others.
		/// </summary>
		protected internal TSBHTTPClientConnStage FConnStage;
		protected internal string FTargetHost;
		protected internal int FTargetPort;
		protected internal string FURL;
		/// <summary>
		/// Scheme, host and port of the current URL; FURLBase2 adds the directory part of the path,
		/// and ExpandURL and cookie lookup build on both.
		/// </summary>
		protected internal string FURLBase;
		protected internal string FURLBase2;
		/// <summary>
		/// Queue of outgoing streams: index 0 is the header block added by InitiateRequest, then
		/// body parts in order; consumed streams move to FSentStreams.
		/// </summary>
		protected internal TSBObjectList FDataStreams;
		protected internal TSBObjectList FSentStreams;
		/// <summary>
		/// Size of the send batch buffer in PerformExchange; setting it accepts only positive
		/// values.
		/// </summary>
		protected internal int FSendBufferSize;
		/// <summary>
		/// Target of a pending redirect; when non-empty, PerformRequest uses it instead of the
		/// caller's URL on the next pass.
		/// </summary>
		protected internal string FRelocationURL;
		/// <summary>
		/// Redirects followed in this request, compared against FMaxRedirections, where -1 means
		/// unlimited.
		/// </summary>
		protected internal int FRelocationCount;
		protected internal int FMaxRedirections;
		/// <summary>
		/// Body bytes consumed from FBuffer so far, compared against FContentLength to detect the
		/// end of the document.
		/// </summary>
		protected internal long FPassedLength;
		/// <summary>
		/// Whether OnDocumentBegin has fired for the current response, so OnDocumentEnd fires only
		/// to match it.
		/// </summary>
		protected internal bool FDocumentStarted;

		protected internal TNotifyEvent FOnDocumentBegin;
		protected internal TNotifyEvent FOnDocumentEnd;

		/// <summary>
		/// Method code: 0 custom, 1 Get, 2 Post, 3 Head, 4 Options, 5 Delete, 6 Trace, 7 Put, as
		/// passed by the public methods; a 303 redirect can change it to 1.
		/// </summary>
		protected internal int FRequestMethod;

		/// <summary>
		/// Request-body compression level; compression is enabled only when this is above 0 and
		/// UseCompression is set, and the next field selects gzip over deflate.
		/// </summary>
		protected internal int FRequestCompressionLevel;
		protected internal bool FRequestCompressionGZip;

		protected internal Stream FOutputStream;

		protected internal TSBDataEvent FOnData;
		protected internal TSBHTTPHeadersEvent FOnReceivingHeaders;
		protected internal TSBHTTPHeadersEvent FOnPreparedHeaders;
		protected internal TSBHTTPRedirectionEvent FOnRedirection;
		protected internal TSBHTTPCookieEvent FOnCookie;
		protected internal TSBProgressEvent FOnProgress;
		protected internal TSBDataEvent FOnSendData;
		protected internal TSBHTTPDynamicDataNeededEvent FOnDynamicDataNeeded;
		protected internal TSBHTTPUnsupportedTransferEncoding FOnUnsupportedTransferEncoding;

		/// <summary>
		/// Requests another pass of the PerformRequest loop; set by redirects, auth rounds, the
		/// stale-connection retry or the SAML adapter, and cleared by CancelRequest.
		/// </summary>
		protected internal bool FDoReconnect;
		protected internal byte[] FDelimiter;

		/// <summary>
		/// Total upload size reported to OnProgress; -1 when the body is chunked and its size is
		/// unknown.
		/// </summary>
		protected internal long FToUpload;
		protected internal long FDownloaded;
		protected internal long FUploaded;

		/// <summary>
		/// Credentials for the current URL, taken from the URL's user-info and falling back to
		/// RequestParameters.Username and Password.
		/// </summary>
		protected internal string FCurUsername;
		protected internal string FCurPassword;

		/// <summary>
		/// Use100Continue enables the Expect header; FUsing100Continue marks that this request sent
		/// it, and F100ContinueReceived that the server answered 100.
		/// </summary>
		protected internal bool FUse100Continue;
		protected internal bool FUsing100Continue;
		protected internal bool F100ContinueReceived;

		/// <summary>
		/// When set (the default), bodies of 301, 302, 303, 307 and 308 responses are not passed to
		/// OnData, the output stream or the SAML adapter.
		/// </summary>
		protected internal bool FSuppressRedirectionContent;

		/// <summary>
		/// Authentication sequence state for the origin server and for the proxy, passed by
		/// reference to the auth library across rounds.
		/// </summary>
		protected internal AUTH_SEQ oSeq;
		protected internal AUTH_SEQ pSeq;
		
		/// <summary>
		/// Encryption setting used for URLs without an http, https, ws or wss scheme, and passed to
		/// cookie lookup.
		/// </summary>
		protected internal bool FSSLEnabled;
		/// <summary>
		/// Set once any request bytes are written; it blocks the silent retry in PerformRequest,
		/// because the server may already have acted on the request.
		/// </summary>
		protected internal bool FDataSentInRequest;

		protected internal TElCookieManager FCookieManager;
		/// <summary>
		/// Final Authorization header lines keyed by URL; when FPersistentAuthHeader is set, later
		/// requests to the same URL reuse them and skip negotiation.
		/// </summary>
		protected internal SBDictionary.TElDictionary FAuthHeadersMap;
		protected internal bool FPersistentAuthHeader;
		
		protected internal TSBHTTPBeforeWebSocketClientUsedEvent FOnBeforeWebSocketClientUsed;
		protected internal TSBHTTPWebSocketConnectionEstablishedEvent FOnWebSocketConnectionEstablished;

		/// <summary>
		/// Runs one request to completion, including redirects and auth rounds, and returns the
		/// final status code. Each pass of the do-loop targets FRelocationURL or the trimmed URL,
		/// rebuilds the request, opens the connection if needed and lets PerformExchange drive
		/// sending and receiving. Passes repeat while FDoReconnect is set. Throws when a pass ends
		/// with no parsed header, and closes the connection on any exception it did not already
		/// handle.
		/// </summary>
		protected internal int PerformRequest(int Method, string URL)
		{
			int result = 0;
			TElHTTPSClient This = this;

			// Refuses to run, with EElLicenseError, unless the license enables one of the two
			// packages checked here.
			SBUtils.__Global.CheckLicenseKey(12);
			if (!(SBUtils.__Global.SwSPackageIncluded(11) || SBUtils.__Global.SwSPackageIncluded(12)))
			{
				throw new EElLicenseError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
			}

			SBRandom.__Global.SBRndSeed(SBUtils.__Global.EmptyArray());
			FDocumentStarted = false;
			// Clears the redirect count, relocation target and 100-continue state so a new call
			// does not inherit them from the previous one.
			This.ResetConnectionComplete();
			// A cached auth header applies to one URL; with no cached entry for this URL, both
			// auth sequences restart from scratch.
			if (FPersistentAuthHeader && !FAuthHeadersMap.ContainsKey(URL))
            {
                This.ResetAuth();
            }

			// Allows exactly one silent retry per call when a reused connection fails before any
			// bytes are written.
			bool NTLMRestart = false;
			FRequestMethod = Method;

			// Set when an inner handler has already closed the socket, so the outer catch does not
			// close it a second time.
			bool fromException = false;
			try
			{
				string tmpURL;
				try
				{
					int error;
					do
					{
						// -1 marks that no status line has been parsed yet on this pass.
						result = -1;
						if (!SBStrUtils.__Global.StringIsEmpty(FRelocationURL))
						{
							tmpURL = FRelocationURL;
						}
						else 
						{
							tmpURL = SBStrUtils.__Global.StringTrim(URL);
						}

						// Readable data on an idle kept-alive socket means the server closed it or
						// sent stray bytes, so the connection is reopened before reuse.
						if (This.Active && FSocket.CanReceive(0))
						{
							// force a request to reopen connection
							This.Reopen();
						}
						// InitiateRequest must run before InitBeforeSending: the latter clears
						// FRelocationURL, whose value has already been copied into tmpURL.
						This.InitiateRequest(FRequestMethod, tmpURL);
						This.InitBeforeSending();

						// Records whether this pass reuses an existing connection, which is the
						// only case that qualifies for the silent retry below.
						bool AOpen = This.Active;

						FDoReconnect = false;

						if (!This.Active)
						{
							try
							{
								// Connection errors are rethrown as
								// EElHTTPSConnectionShutdownError after a hard close, with
								// fromException preventing a second close.
								Open();
							}
							catch (SBSimpleSSL.EElSSLClientConnectionLostError e)
							{
								Close(true);
                                fromException = true;
								throw new EElHTTPSConnectionShutdownError(100353, "Connection failed due to error %d",
									(Int32)e.ErrorCode);
							}
							catch (SBSimpleSSL.EElSimpleSSLClientError e)
							{
								Close(true);
                                fromException = true;
								throw new EElHTTPSConnectionShutdownError(100353, "Connection failed due to error %d",
									(Int32)e.ErrorCode);
							}
						}
						// The target is remembered so the next InitiateRequest can tell whether
						// the open connection still points to the same host and port.
						FConnStage = TSBHTTPClientConnStage.csRequest;
						FPrevHost = FTargetHost;
						FPrevPort = (ushort)FTargetPort;
						
						error = This.PerformExchange();
						if (error != 0)
						{
							// A failure on a reused connection before any request bytes went out
							// is treated as a stale keep-alive socket: state is partly reset and
							// the loop runs once more. A second failure, a fresh connection, or
							// bytes already sent end the loop with the error.
							if (AOpen && !NTLMRestart && !FDataSentInRequest)
							{
								NTLMRestart = true;
								This.ResetConnectionPartial();
								FDoReconnect = true;
								continue;
							}
							else 
							{
								break;
							}
						}
						
						// Without a parsed header, result stays -1 and the code after the loop
						// turns it into an exception.
						if (FHeaderParsed)
						{
							result = FServerStatusCode;
						}

						// Non-keep-alive connections are closed after each pass; otherwise a
						// pending reconnect keeps redirect and 100-continue state (partial reset)
						// and a finished request clears everything.
						if (!FCurrentKeepAlive && This.Active)
						{
							Close(false);
						}
						else if (FDoReconnect)
						{
							This.ResetConnectionPartial();
						}
						else
						{
							This.ResetConnectionComplete();
						}

						// The SAML adapter sees the finished exchange and may change the reconnect
						// flag, relocation URL, method and content settings, which then steer the
						// loop condition.
						if (FSAMLAdapter != null)
						{
							TElHTTPSClientParams parms = new TElHTTPSClientParams();
							try
							{
								This.CreateSAMLParams(parms);
								FSAMLAdapter.HandlePerformExchange(parms);
								This.ApplySAMLParams(parms);
							}
							finally
							{
								{
									Object TempObj = parms;
									SBUtils.__Global.FreeAndNil(ref TempObj);
									parms = (TElHTTPSClientParams)TempObj;
								}
							}
						}
					} while(FDoReconnect);

					// Example: a pass that ended with error 0 but no header raises a shutdown
					// error, while a nonzero error code is reported as a lost connection with that
					// code.
					if (result == -1)
					{
						if (error != 0)
						{
							throw new EElSSLClientConnectionLostError(100363, 
								"Connection lost due to error %d", (Int32)error);
						}
						else
						{
							throw new EElHTTPSConnectionShutdownError(100363, 
								"Connection lost due to error %d", 100354);
						}
					}
				}
				finally
				{
					// Queued streams are freed and the dynamic-body flag cleared whether the
					// request succeeded or threw.
					This.FreeDataStreams();
					FReadUsingEvent = false;
					tmpURL = "";
				}
			}
			catch(Exception)
			{
				// Closes the connection on errors that were not already followed by a close, then
				// rethrows the original exception.
				if (!fromException)
				{
					Close(true);
				}
				throw;
			}
			return result;
		}

		protected internal void DataRequestSent()
		{
		}

		/// <summary>
		/// Resets per-response receive state and the encoders and decoders before each exchange;
		/// PerformRequest calls it right after InitiateRequest on every pass.
		/// </summary>
		protected internal void InitBeforeSending()
		{
			TElHTTPSClient This = this;

			FHeaderParsed = false;
			FDownloaded = 0;
			FUploaded = 0;
			FContentStart = 0;
			// -1 means unknown length until the response header supplies one.
			FContentLength = -1;
			SBUtils.__Global.SetLength(ref FBuffer, 0);
			FResponseHeaders.Clear();
			FResponseCookies.Clear();
			FPassedLength = 0;

			FFatalIOError = false;

			FChunked = false;
			FReqChunkedProcessor.Initialize(true);
			FRespChunkedProcessor.Initialize(false);
			FRespCompressedProcessor.Reset();
			FRespTransCompressedProcessor.Reset();
			FRequCompressedProcessor.Reset();

			// Request compression is prepared only when UseCompression is set and the level is
			// above 0; InitiateRequest then sends a chunked body with a matching
			// Transfer-Encoding.
			if (This.UseCompression && (This.RequestCompressionLevel>0))
			{
				FRequCompressedProcessor.Initialize(true);
				if (FRequestCompressionGZip)
					FRequCompressedProcessor.Gzipped = true;
				else
					FRequCompressedProcessor.Deflated = true;

				FRequCompressedProcessor.CompressionLevel = This.RequestCompressionLevel;
			}

			FEndOfDocument = false;
			FPassedLength = 0;
			// Clearing this here means a further redirect happens only if HandleIncomingData sets
			// a new target during this exchange.
			FRelocationURL = "";
			F100ContinueReceived = false;
			FConnStage = TSBHTTPClientConnStage.csHandshake;
		}

		protected internal void FreeAfterReceiving()
		{
		}

		/// <summary>
		/// Sizes the per-stage buffer array to Count slots, each starting empty; ProcessDataBlock
		/// writes up to slot FTransferEncodings.Count, so Count must exceed the token count by one.
		/// </summary>
		protected internal void InitTransferEncodingStates(int Count)
		{
			SBUtils.__Global.SetLength(ref FTransferEncodingStates, Count);
			int i;
			int stop = (FTransferEncodingStates != null ? FTransferEncodingStates.Length : 0) - 1;
			for (i = 0; i <= stop; i++)
			{
				FTransferEncodingStates[i] = SBUtils.__Global.EmptyArray();
			}
		}

		/// <summary>
		/// Finishes the header block: inserts the request line at index 0 and, when any cookies
		/// apply, a Cookie line at index 1. It runs after SetUpHeaders and AuthModifyBefore, which
		/// would otherwise clear or reorder these lines.
		/// </summary>
		protected internal void ComposeRequest(int Method, string Path)
		{
			TElHTTPSClient This = this;

			string oper;
			// Codes 1 to 7 index HTTPCommandStrings at code minus 1; code 0 uses the custom verb
			// from CustomRequest.
			if (Method != 0)
			{
				oper = SBHTTPSConstants.__Global.HTTPCommandStrings[Method - 1];
			}
			else
			{
				oper = FCustomRequestMethod;
			}
			// Example: method 1 with path "/a?x=1" gives the first command string, a space, the
			// path as returned by SafePath, a space and the version string for FVersion.
			string tmpS = oper + " " + __Global.SafePath(Path) + " " + SBHTTPSConstants.__Global.HTTPVersionStrings[(Int32)FVersion];
			This.RequestHeaders.Insert(0, tmpS);
			SBUtils.__Global.ReleaseString(ref tmpS);
			SBUtils.__Global.ReleaseString(ref oper);

			int format;
			// The format reported by the cookie source decides whether AGetRequestCookies adds a
			// version prefix.
			string cookies = This.AGetRequestCookies(Path, out format);
			if (cookies.Length > 0)
			{
				This.RequestHeaders.Insert(1, cookies);
				SBUtils.__Global.ReleaseString(ref cookies);
			}
		}

		/// <summary>
		/// Frees every TElDataStream still queued and empties the queue; PerformRequest calls this
		/// on exit whatever the outcome.
		/// </summary>
		protected internal void FreeDataStreams()
		{
			if (FDataStreams != null && FDataStreams.Count>0)
			{
				int i;
				int stop = FDataStreams.Count-1;
				for (i = 0; i <= stop; i++)
				{
					if (FDataStreams[i] is TElDataStream)
					{
						TElDataStream o = FDataStreams[i] as TElDataStream;
						{
							Object TempObj = o;
							SBUtils.__Global.FreeAndNil(ref TempObj);
							o = (TElDataStream)TempObj;
						}
					}
				}
				FDataStreams.Clear();
			}
		}

		/// <summary>
		/// Moves streams from FDataStreams to FSentStreams in order: fully read streams only, or
		/// all of them when ForceToSent. With DisposeSent every sent entry is then freed, closing
		/// only the underlying streams flagged FreeOnSent, and the sent list is emptied.
		/// </summary>
		protected internal void MoveStreamsToSent(bool ForceToSent, bool DisposeSent)
		{
			int i = 0;
			// The index advances only when a stream stays, because RemoveAt shifts the next stream
			// into slot i.
			while (i < FDataStreams.Count)
			{
				TElDataStream o = FDataStreams[i] as TElDataStream;
				if (ForceToSent || (o.Stream.Position == o.Stream.Length))
				{
					FDataStreams.RemoveAt(i);
					FSentStreams.Add(o);
				}
				else
				{
					i++;
				}
			}
			if (DisposeSent)
			{
				int i2;
				int stop2 = FSentStreams.Count-1;
				for (i2 = 0; i2 <= stop2; i2++)
				{
					TElDataStream o2 = FSentStreams[i2] as TElDataStream;
					// Caller-owned streams (FreeOnSent false) are detached but left open.
					if (o2.FreeOnSent)
						o2.Stream.Close();
					o2.Stream = null;
					{
						Object TempObj = o2;
						SBUtils.__Global.FreeAndNil(ref TempObj);
						o2 = (TElDataStream)TempObj;
					}
					FSentStreams[i2] = null;
				}
				FSentStreams.Clear();
			}
		}

		protected internal System.IO.Stream CreateFieldsStream(TElStringList Fields)
		{
			return null;
		}

		/// <summary>
		/// Builds one multipart/form-data field part; Boundary already carries its leading dashes,
		/// and the part ends with CRLF so the next boundary starts on a new line. Example: name "a"
		/// and value "1" give the boundary, a Content-Disposition line with name="a", a blank line,
		/// then "1".
		/// </summary>
		protected internal string EncodeFormData(string Name, string Value, string Boundary)
		{
			return string.Format("{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", Boundary, Name, Value);
		}

		/// <summary>
		/// Splits a "name=value" entry; when StringSplitPV reports no value, the whole entry
		/// becomes the name and ValueExists is false.
		/// </summary>
		protected internal void SplitParam(string Param, ref string ParamName, ref string ParamValue, ref bool ValueExists)
		{
			ValueExists = SBStrUtils.__Global.StringSplitPV(Param, out ParamName, out ParamValue);
			if (!ValueExists)
				ParamName = Param;
		}

		/// <summary>
		/// Rebuilds FRequestHeaders from RequestParameters, connection state and credentials on
		/// every pass, so headers set directly on RequestHeaders before a request are lost unless
		/// added through CustomHeaders, which are merged last.
		/// </summary>
		protected internal void SetUpHeaders()
		{
			TElHTTPSClient This = this;
			FRequestHeaders.Clear();
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.Accept))
			{
				This.SetRequestHeader("Accept", FRequestParameters.Accept);
			}
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.AcceptCharset))
			{
				This.SetRequestHeader("Accept-Charset", FRequestParameters.AcceptCharset);
			}
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.AcceptLanguage))
			{
				This.SetRequestHeader("Accept-Language", FRequestParameters.AcceptLanguage);
			}
			// Content-Type is sent only for Post (2), Put (7) and custom (0) requests.
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.ContentType) && (FRequestMethod == 2 || FRequestMethod == 7 || FRequestMethod == 0))
			{
				This.SetRequestHeader("Content-Type", FRequestParameters.ContentType);
			}
			// A caller-given length is sent as is; InitiateRequest may later set its own
			// Content-Length or Transfer-Encoding for queued bodies.
			if (FRequestParameters.ContentLength != -1)
			{
				This.SetRequestHeader("Content-Length", SBStrUtils.__Global.IntToStr(FRequestParameters.ContentLength));
			}
			if (FRequestParameters.ContentRangeStart >= 0 && FRequestParameters.ContentRangeEnd > 0)
			{
				string tmpString = "bytes " + SBStrUtils.__Global.IntToStr(FRequestParameters.ContentRangeStart) + "-" + SBStrUtils.__Global.IntToStr(FRequestParameters.ContentRangeEnd) + "/";
				if (FRequestParameters.ContentRangeFullSize == -1)
				{
					tmpString = tmpString + "*";
				}
				else
				{
					tmpString = tmpString + SBStrUtils.__Global.IntToStr(FRequestParameters.ContentRangeFullSize);
				}
				This.SetRequestHeader("Content-Range", tmpString);
				tmpString = "";
			}
			// DateTime.MinValue means no Date header.
			if (!DateTime.Equals(FRequestParameters.Date, DateTime.MinValue))
			{
				This.SetRequestHeader("Date", TElHTTPUtils.DateTimeToHTTPTime(FRequestParameters.Date));
			}
			// Without an explicit Host, the port is appended only when it differs from the scheme
			// default: plain HTTP on 8080 gives "host:8080", TLS on 443 gives just "host".
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.Host))
			{
				This.SetRequestHeader("Host", FRequestParameters.Host);
			}
			else if ((!(Enabled) && (FTargetPort != 80)) ||
				((Enabled) && (FTargetPort != 443)))
			{
				This.SetRequestHeader("Host", FTargetHost+":"+SBStrUtils.__Global.IntToStr(FTargetPort));
			}
			else
			{
				This.SetRequestHeader("Host", FTargetHost);
			}
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.From))
			{
				This.SetRequestHeader("From", FRequestParameters.From);
			}
            // Authorization priority: an explicit header value, then a Bearer token when OAuth2 is
            // on, then Basic from the current credentials. Basic is withheld while NTLM or Digest
            // is enabled and no Basic challenge round has happened yet, so those schemes can
            // negotiate first.
            if (!string.IsNullOrEmpty(FRequestParameters.Authorization))
			{
				This.SetRequestHeader("Authorization", FRequestParameters.Authorization);
			}
			else if (FUseOAuth2 && !SBStrUtils.__Global.StringIsEmpty(FRequestParameters.Password))
			{
				This.SetRequestHeader("Authorization", "Bearer " + FRequestParameters.Password);
			}
			else if ((!string.IsNullOrEmpty(FCurUsername) || !string.IsNullOrEmpty(FCurPassword)) && 
				(!((FNTLMAuth || FDigestAuth)&&(FBasicStep==0))))
			{
				This.SetRequestHeader("Authorization", "Basic " + This.EncodeUsername(FCurUsername, FCurPassword));
			}
			// Preemptive Basic proxy credentials are sent only when proxy authentication mode is 1
			// and a proxy user name is set.
			if (!SBStrUtils.__Global.StringIsEmpty(FHTTPProxyUsername) && This.UseHTTPProxy && FHTTPProxyAuthentication == 1)
			{
				This.SetRequestHeader("Proxy-Authorization", "Basic "+This.EncodeUsername(FHTTPProxyUsername, FHTTPProxyPassword));
			}
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.Referer))
			{
				This.SetRequestHeader("Referer", FRequestParameters.Referer);
			}
			// When the license is time-limited, any configured User-Agent is replaced by a notice
			// carrying the remaining days.
			if (SBUtils.__Global.GetTimeLen() != 1)
			{
				FRequestParameters.UserAgent = string.Format("Mozilla/5.0 (SecureBlackbox; This is a TIME-LIMITED version that will expire in {0} days)", SBUtils.__Global.GetRemainingDays());
			}
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.UserAgent))
			{
				This.SetRequestHeader("User-Agent", FRequestParameters.UserAgent);
			}
			// With compression enabled the client always offers gzip and deflate, and
			// ProcessDataBlock decodes whichever the server applies.
			if (This.UseCompression)
			{
				This.SetRequestHeader("Accept-Encoding", "gzip, deflate");
			}
			// NTLM and Digest need several round trips on one connection, so the keep-alive policy
			// property is switched and stays switched for later requests.
			if (FNTLMAuth || FDigestAuth)
			{
				This.KeepAlivePolicy = TSBHTTPKeepAlivePolicy.kapPreferKeepAlive;
			}
			// An explicit Connection value is sent verbatim but leaves FCurrentKeepAlive as set by
			// earlier requests; otherwise the policy below decides both the header and the flag.
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.Connection))
			{
				This.SetRequestHeader("Connection", FRequestParameters.Connection);
			}
			else
			{
				switch(FKeepAlivePolicy)
				{
					// Standard behaviour: HTTP/1.0 asks to close, any other version asks for
					// keep-alive.
					case TSBHTTPKeepAlivePolicy.kapStandardDefined:{
                        if (FVersion == TSBHTTPVersion.hvHTTP10)
						{
							This.SetRequestHeader("Connection", "Close");
							FCurrentKeepAlive = false;
						}
						else 
						{
							This.SetRequestHeader("Connection", "keep-alive");
							FCurrentKeepAlive = true;
						}
						break;
						   }
					// Same decision as the standard case but without sending a Connection header.
					case TSBHTTPKeepAlivePolicy.kapStandardDefinedNoClose:{
                        if (FVersion == TSBHTTPVersion.hvHTTP10)
						{
							FCurrentKeepAlive = false;
						}
						else 
						{
							FCurrentKeepAlive = true;
						}
						break;
						   }
					case TSBHTTPKeepAlivePolicy.kapPreferKeepAlive:{
						This.SetRequestHeader("Connection", "keep-alive");
						FCurrentKeepAlive = true;
						break;
						   }
					case TSBHTTPKeepAlivePolicy.kapCloseAlways:{
						This.SetRequestHeader("Connection", "Close");
						FCurrentKeepAlive = false;
						break;
						   }
				}
			}
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.IfMatch))
			{
				This.SetRequestHeader("If-Match", FRequestParameters.IfMatch);
			}
			if (!SBStrUtils.__Global.StringIsEmpty(FRequestParameters.IfNoneMatch))
			{
				This.SetRequestHeader("If-None-Match", FRequestParameters.IfNoneMatch);
			}
			if (FRequestParameters.CustomHeaders.Count > 0)
			{
				TElHTTPUtils.MergeHeaders(FRequestParameters.CustomHeaders, FRequestHeaders);
			}
		}


		/// <summary>
		/// Decodes one received block and hands plain content to HandleReadyData. Transfer-Encoding
		/// stages run from the last listed token to the first, each reading from the previous
		/// stage's slot and appending to the next; the result then passes through the
		/// Content-Encoding decoder. Bytes taken from Buffer are removed from it, which is how
		/// HandleIncomingData measures consumed length. NoMoreData becomes true only when both the
		/// transfer decoding and the decompression report completion.
		/// </summary>
		protected internal void ProcessDataBlock(ref byte[] Buffer, ref bool NoMoreData)
		{
			TElHTTPSClient This = this;

			byte[] DecBuffer = null;
			int dec = 0;
			byte[] TempBuffer;
			TElHTTPEncodingProcessor Processor = null;

			// Empty input leaves NoMoreData unchanged.
			if (Buffer == null || Buffer.Length == 0) return;

			bool nChunked = (FTransferEncodings != null && FTransferEncodings.Count > 0);
			// Set when the response declared a gzip or deflate Content-Encoding.
			bool nCompressed = (FRespCompressedProcessor.Gzipped || FRespCompressedProcessor.Deflated);
			bool complete = false;

			if (nChunked)
			{
				// New bytes join any undecoded remainder from earlier blocks in slot 0.
				FTransferEncodingStates[0] = SBUtils.__Global.SBConcatArrays(FTransferEncodingStates[0], Buffer);

				int i = 1;
				// Example: tokens [GZIP, CHUNKED] make k=1 run the chunked decoder from slot 0
				// into slot 1, then k=0 run the gzip decoder from slot 1 into slot 2, which is
				// taken as output.
				for (int k = FTransferEncodings.Count-1; k >= 0; k--)
				{
					DecBuffer = FTransferEncodingStates[i-1];
					int Size;
					if (DecBuffer != null)
						Size = DecBuffer.Length;
					else
						Size = 0;
					// For each token, complete is overwritten by the stage's decoder, so after the
					// loop it reflects the stage run last, which is the first listed token.
					if (SBStrUtils.__Global.StringEquals(FTransferEncodings[k], "CHUNKED"))
					{
						TempBuffer = FRespChunkedProcessor.DecodeData(DecBuffer, 0, Size, ref dec, ref complete);
					}
					else if (SBStrUtils.__Global.StringEquals(FTransferEncodings[k], "GZIP") || SBStrUtils.__Global.StringEquals(FTransferEncodings[k], "DEFLATED"))
					{
						// Compressed transfer stages need the transfer decoder to be set up for
						// gzip or deflate; otherwise the response is rejected with an error.
						if (FRespTransCompressedProcessor.Gzipped || FRespTransCompressedProcessor.Deflated)
							TempBuffer = FRespTransCompressedProcessor.DecodeData(DecBuffer, 0, Size, ref dec, ref complete);
						else
							throw new EElHTTPSClientError(100362, "Error while decoding response Transfer-Encoding");
					}
					else
					{
						// Unknown tokens go to OnUnsupportedTransferEncoding; without a processor
						// they are passed through unchanged if IgnoreUnknownTransferEncodings is
						// set, and rejected otherwise.
						bool Success = false;
                        This.DoUnsupportedTransferEncoding(
							FTransferEncodings[k],
							ref Processor,
							ref Success
							);
						if (Success && Processor != null)
						{
							TempBuffer = Processor.DecodeData(DecBuffer, 0, Size, ref dec, ref complete);
						}
						else if (FIgnoreUnknownTransferEncodings)
						{
							TempBuffer = SBStrUtils.__Global.SBCopy(DecBuffer);
							dec = Size;
						}
						else
						{
							throw new EElHTTPSClientError(100361, "Unknown encoding in Transfer-Encoding header");
						}
					}
					// Bytes the stage did not consume, such as a partial chunk header, are moved
					// to the front of the slot and wait for the next block.
					if (dec < Size)
					{
						SBUtils.__Global.SBMove(DecBuffer, dec, DecBuffer, 0, Size-dec);
						SBUtils.__Global.SetLength(ref DecBuffer, Size-dec);
					}
					else
					{
						SBUtils.__Global.SetLength(ref DecBuffer, 0);
					}
					FTransferEncodingStates[i-1] = DecBuffer;
					FTransferEncodingStates[i] = SBUtils.__Global.SBConcatArrays(FTransferEncodingStates[i], TempBuffer);
					i++;
					// After the first stage has consumed slot 0, the caller's buffer is emptied
					// because its bytes now live in the stage slots.
					if (k == FTransferEncodings.Count-1)
						SBUtils.__Global.SetLength(ref Buffer, 0);
				}
			}

			// The final slot is taken as this block's output and cleared so the same bytes are not
			// delivered twice.
			if (nChunked)
			{
				TempBuffer = FTransferEncodingStates[FTransferEncodingStates.Length-1];
				FTransferEncodingStates[FTransferEncodingStates.Length-1] = SBUtils.__Global.EmptyArray();
			}
			else
			{
				TempBuffer = Buffer;
			}

			// No decoded output yet: only transfer-decoding completion can end the document here.
			if (TempBuffer == null || TempBuffer.Length == 0)
			{
				NoMoreData = complete;
				return;
			}

			// Without Content-Encoding there is nothing to finish decompressing, so completion
			// depends only on the transfer decoding.
			bool decompressed = (!nCompressed);
			if (nCompressed)
			{
				DecBuffer = TempBuffer;
				int Size = DecBuffer.Length;
				// The decompressor reports through decompressed whether its stream has ended.
				TempBuffer = FRespCompressedProcessor.DecodeData(DecBuffer, 0, Size, ref dec, ref decompressed);
				if (!nChunked)
					SBUtils.__Global.SetLength(ref Buffer, 0);
			}

			if (TempBuffer != null && TempBuffer.Length > 0)
			{
				This.HandleReadyData(TempBuffer);
			}
			// In the plain case the whole block was delivered, so the buffer is emptied and
			// counted as consumed.
			if (!nCompressed && !nChunked)
				SBUtils.__Global.SetLength(ref Buffer, 0);
			NoMoreData = (complete && decompressed);
			SBUtils.__Global.ReleaseArray(ref DecBuffer);
			SBUtils.__Global.ReleaseArray(ref TempBuffer);
		}

		/// <summary>
		/// Builds a Basic credential: the Base64 form of "user:password" without line breaks, so
		/// "a" and "b" encode "a:b".
		/// </summary>
		protected internal string EncodeUsername(string AUsername, string APassword)
		{
			return SBEncoding.__Global.Base64EncodeString(AUsername+":"+APassword, false);
		}

		/// <summary>
		/// Leaves a value unchanged when every character lies between 32 and 126; otherwise returns
		/// an encoded word "=?charset?b?base64?=" built from the value in the given charset, or
		/// UTF-8 when none is given. Example: "é" with no charset becomes "=?utf-8?b?w6k=?=". A
		/// null value is returned unchanged.
		/// </summary>
		protected internal string EncodeFieldValue(string Value, string Charset)
		{
			bool quoted = false;
			int stop = (Value != null ? Value.Length : 0) - 1;
			int i = 0;
			while (i <= stop)
			{
				if (((Value[i] < 32) || (Value[i] > 126)))
				{
					quoted = true;
					break;
				}
				i++;
			}
			string res;
			if (!quoted)
			{
				res = Value;
			}
			else
			{
				byte[] cv;
				string ch;
				if (string.IsNullOrEmpty(Charset))
				{
					cv = SBStrUtils.__Global.StrToUTF8(Value);
					ch = "utf-8";
				}
				else
				{
					cv = SBStrUtils.__Global.EncodeString(Value, Charset);
					ch = Charset;
				}
				res = "=?"+ch+"?b?"+SBEncoding.__Global.Base64EncodeArray(cv, false)+"?=";
				SBUtils.__Global.ReleaseArray(ref cv);
			}
			return res;
		}
		
		/// <summary>
		/// Places the Authorization and Proxy-Authorization lines for this pass. A cached header
		/// for the URL is reused as is. Otherwise existing auth lines are taken out, the first
		/// preferred scheme that the server or proxy offered is chosen, and non-Basic schemes have
		/// their header built by the auth library, while Basic restores the line SetUpHeaders
		/// produced. The challenge lists are cleared afterwards except for Digest.
		/// </summary>
		protected internal void AuthModifyBefore(TElStringList Headers, string URI)
		{
			TElHTTPSClient This = this;

			string HdrByOrg = null;
			string HdrBP = null;

			// Does nothing until the auth library has been initialised.
			if (!SBHTTPAuth.__Global.secInit) return;
			// A header cached for this URL is appended and negotiation is skipped entirely.
			if (FPersistentAuthHeader)
            {
                Object obj = FAuthHeadersMap.GetItem(FURL);
                if (obj != null)
                {
                    HdrByOrg = obj as string;
					Headers.Add(HdrByOrg);
                    return;
                }
            }

            SBHTTPAuth.__Global.ValidateSecPacks(FAuthPrefs);

            string AuthHeader = "";
            string PAuthHeader = "";
            int HdrIdx = 0;
            // Removes auth lines by case-insensitive prefix so they can be re-added, replaced or
            // restored below; the index stays put after a removal because the next line shifts
            // into it.
            while (HdrIdx < Headers.Count)
            {
                if (Headers[HdrIdx].Length >= "authorization: ".Length &&
                    Headers[HdrIdx].Substring(0, "authorization: ".Length).ToLower(CultureInfo.InvariantCulture) == "authorization: ".ToLower(CultureInfo.InvariantCulture))
                {
                    AuthHeader = Headers[HdrIdx];
                    Headers.RemoveAt(HdrIdx);
                }
                else if (Headers[HdrIdx].Length >= "proxy-authorization: ".Length && Headers[HdrIdx].Substring(0, "proxy-authorization: ".Length).ToLower(CultureInfo.InvariantCulture) == "proxy-authorization: ".ToLower(CultureInfo.InvariantCulture))
                {
                    PAuthHeader = Headers[HdrIdx];
                    Headers.RemoveAt(HdrIdx);
                }
                else 
                {
                    HdrIdx++;
                }
            }

            // Picks the first scheme in preference order that the server offered, skipping NTLM
            // and Digest when they are disabled.
            int idx = -1;
            for (int i = 0; i < FAuthPrefs.Count; i++)
            {
                if ((String.Compare(FAuthPrefs[i].ToLower(CultureInfo.InvariantCulture), "ntlm") == 0 && !FNTLMAuth) ||
                    (String.Compare(FAuthPrefs[i].ToLower(CultureInfo.InvariantCulture), "digest") == 0 && !FDigestAuth))
                    continue;
                // ForceNTLMAuth starts NTLM before any challenge has arrived.
                if (FForceNTLMAuth && This.AuthorizationRequest.Count == 0 &&
                    FAuthPrefs[i].ToLower(CultureInfo.InvariantCulture) == "ntlm")
                {
                    idx = i;
                    break;
                }
                for (int j = 0; j < This.AuthorizationRequest.Count; j++)
                {
                    // Compares the challenge prefix with the scheme name; when the challenge is
                    // shorter, a zero-length prefix is compared, which cannot match a non-empty
                    // name. Example: preference "Digest" against "Digest realm=x" matches and
                    // HdrBP becomes "realm=x".
                    if (String.Compare(This.AuthorizationRequest[j].Trim().Substring(
                        0,
                        (FAuthPrefs[i].Length <= This.AuthorizationRequest[j].Trim().Length) ?
                        FAuthPrefs[i].Length : 0).ToLower(CultureInfo.InvariantCulture),
                        FAuthPrefs[i].ToLower(CultureInfo.InvariantCulture)) == 0)
                    {
                        idx = i;
                        HdrBP = This.AuthorizationRequest[j].Trim();
                        int space = HdrBP.IndexOf(' ');
                        if (space >= 0)
                        {
							HdrBP = HdrBP.Substring(space + 1, HdrBP.Length-space-1);
                        }
                        else
                        {
                            HdrBP = "";
                        }
                        break;
                    }
                }
                
                if (idx >= 0)
                {
                    break;
                }
                
            }

            // Proxy challenges are matched the same way, without the enable checks used for the
            // server.
            int ProxyIdx = -1;
            string HdrBPO = null;

            for (int i = 0; i < FAuthPrefs.Count; i++)
            {
                for (int j = 0; j < This.ProxyAuthRequest.Count; j++)
                {
                    if (FAuthPrefs[i].Length <= This.ProxyAuthRequest[j].Trim().Length && (This.ProxyAuthRequest[j].Trim().Substring(0, FAuthPrefs[i].Length).ToLower(CultureInfo.InvariantCulture) == FAuthPrefs[i].ToLower(CultureInfo.InvariantCulture)))
                    {
                        ProxyIdx = i;
                        HdrBPO = SBStrUtils.__Global.StringTrim(This.ProxyAuthRequest[j]);
                        int space = SBStrUtils.__Global.StringIndexOf(HdrBPO, ' ');
                        if (space >= 0)
                        {
                            HdrBPO = SBStrUtils.__Global.StringSubstring(HdrBPO, space + 1);
                        }
                        else
                        {
                            HdrBPO = "";
                        }
                        break;
                    }
                }
                if (ProxyIdx >= 0)
                {
                    break;
                }
            }

			if (idx >= 0)
			{
				// Non-Basic schemes get their header from the auth library using the stored
				// challenge parameters and the per-target sequence state.
				if (SBStrUtils.__Global.StringToLower(FAuthPrefs[idx])!="basic")
				{
					// The library reports through MoreAuth whether further rounds are needed; that
					// result becomes FMoreAuth.
					bool MoreAuth = FInAuth;
					if (!FInAuth)
                        FInAuth = true;
					oSeq.RequestURI = URI;
					oSeq.RequestMethod = FRequestMethod;
					oSeq.cRequest = FCustomRequestMethod;
					if (SBHTTPAuth.__Global.AddAuthorizationHeader(
						ref HdrByOrg,
						FAuthPrefs[idx],
						HdrBP,
						FCurUsername,
						FCurPassword,
						ref MoreAuth,
						false,
						ref oSeq
					))
						Headers.Add(HdrByOrg);
					FMoreAuth = MoreAuth;
					// Only a finished negotiation is cached, so later requests to this URL reuse
					// the final header.
					if (FPersistentAuthHeader && !(MoreAuth))
					{
                        FAuthHeadersMap.Add(FURL, HdrByOrg);
					}
				}
				else
				{
					// Basic needs no negotiation: the header removed earlier is put back and the
					// handshake flag is cleared.
					if (AuthHeader.Length > 0)
					{
						Headers.Add(AuthHeader);
					}
					FInAuth = false;
				}
			}
			else if (!SBStrUtils.__Global.StringIsEmpty(AuthHeader))
			{
				// With no matching scheme the caller's own Authorization line is restored, at
				// index 2 when at least three lines exist.
				if (Headers.Count > 2)
				{
					Headers.Insert(2, AuthHeader);
				}
				else
				{
					Headers.Add(AuthHeader);
				}
			}

			if (ProxyIdx >= 0)
			{
				if (SBStrUtils.__Global.StringToLower(FAuthPrefs[ProxyIdx])!="basic")
				{
					bool MoreAuth = FInAuth;
					if (!FInAuth)
                        FInAuth = true;
					// The proxy sequence is keyed to the full URL, while the server sequence uses
					// the request path given as URI.
					pSeq.RequestURI = FURL;
					pSeq.RequestMethod = FRequestMethod;
					pSeq.cRequest = FCustomRequestMethod;
                    if (SBHTTPAuth.__Global.AddAuthorizationHeader(
						ref HdrByOrg,
						FAuthPrefs[ProxyIdx],
						HdrBPO,
						FHTTPProxyUsername,
						FHTTPProxyPassword,
						ref MoreAuth,
						true,
						ref pSeq
                    ))
						Headers.Add(HdrByOrg);
					FMoreAuth = MoreAuth;
				}
				else
				{
					if (PAuthHeader.Length > 0)
					{
						Headers.Add(PAuthHeader);
					}
					FInAuth = false;
				}

			} else if (!SBStrUtils.__Global.StringIsEmpty(PAuthHeader))
			{
				Headers.Add(PAuthHeader);
			}
            
            // Challenges are consumed after use, except Digest ones, which stay in the lists.
            if ((idx >= 0) && (SBStrUtils.__Global.StringToLower(FAuthPrefs[idx])!=SBStrUtils.__Global.StringToLower("Digest")))
            {
                This.AuthorizationRequest.Clear();
            }
            if ((ProxyIdx >= 0) && (SBStrUtils.__Global.StringToLower(FAuthPrefs[ProxyIdx])!=SBStrUtils.__Global.StringToLower("Digest")))
            {
                This.ProxyAuthRequest.Clear();
            }
			AuthHeader = "";
			PAuthHeader = "";
			HdrByOrg = "";
			HdrBP = "";
			HdrBPO = "";
		}

		/// <summary>
		/// Called when a response document ends; it leaves FInAuth equal to FMoreAuth, so the
		/// handshake counts as in progress only while the last header composition asked for another
		/// round.
		/// </summary>
		protected internal void AuthHeaderLoaded()
		{
			TElHTTPSClient This = this;
			if ( ( ((This.AuthorizationRequest.Count>0)&&(SBStrUtils.__Global.StringIndexOf(This.AuthorizationRequest[0], ' ')<0)) ||
				((This.ProxyAuthRequest.Count>0)&&(SBStrUtils.__Global.StringIndexOf(This.ProxyAuthRequest[0]    , ' ')<0)) ) &&
				FInAuth)
				FInAuth = false;
			FInAuth = FMoreAuth;
		}

		/* Standard socket events */
		protected override void HandleIncomingData(object Sender, byte[] Buffer)
		{
			// Socket data callback. It appends incoming bytes, parses the header (repeating
			// through interim 1xx responses), applies redirect, no-body and auth-skip rules once,
			// then feeds body bytes through ProcessDataBlock and decides end of document. At end
			// of document it either starts another auth round through
			// ReturnConnectionAndUseNoRetry or finalises streams and fires OnDocumentEnd. An empty
			// Buffer runs the body and end-of-document steps on data already buffered.
			TElHTTPSClient This = this;
			FLastOpTick = SBUtils.__Global.GetTickCount();
			int rdLen;
			if (Buffer != null)
				rdLen = Buffer.Length;
			else
				rdLen = 0;
			if (rdLen > 0)
			{
				FBuffer = SBUtils.__Global.SBConcatArrays(FBuffer, Buffer);
				// Header parsing continues while no final header is in, including after interim
				// responses.
				if (!FHeaderParsed || FServerStatusCode < 200)
				{
					This.ParseHeader(FBuffer);
					if (FHeaderParsed)
					{
						// Interim responses other than 101 and 102 are discarded so the next
						// header block is parsed; for example a 100 Continue followed by 200 OK
						// yields status 200.
						if (FServerStatusCode < 200
							&& FServerStatusCode != 101
							&& FServerStatusCode != 102)
						{
							FHeaderParsed = false;
						}
						else if (
							((FServerStatusCode == 301)||
							(FServerStatusCode == 302)||
							(FServerStatusCode == 303)||
							(FServerStatusCode == 307)||
							(FServerStatusCode == 308))
							)
						{
							// A relative Location is resolved against the current URL through
							// ExpandURL.
							string location = This.ExpandURL(
								This.GetHeaderByName(FResponseHeaders,
								"Location"));
							bool allowRedirection;
							// Redirects are refused once FRelocationCount reaches
							// FMaxRedirections, unless the limit is -1; for example with the
							// default 10, the eleventh redirect is not followed.
							if ((FMaxRedirections == -1) || (FRelocationCount < FMaxRedirections))
							{
								// By default only 303, or a redirect of a Get (1) or Head (3), is
								// followed; for example a 302 after a Post defaults to refused,
								// and OnRedirection or the SAML adapter may override.
								allowRedirection = ((FServerStatusCode==303) || (FRequestMethod==1) || (FRequestMethod==3));
								This.DoRedirection(FURL, ref location, ref allowRedirection);
							}
							else
							{
								allowRedirection = false;
							}
							if (allowRedirection)
							{
								// A 303 turns any method other than Get or Head into Get, so the
								// body is not resent.
								if ((FServerStatusCode == 303) &&
									(FRequestMethod!=1) && 
									(FRequestMethod!=3))
								{
									FRequestMethod = 1;
								}

								// Other redirects of Post, Put or custom requests resend the body,
								// so all queued streams are moved to the sent list to be rewound
								// later.
								if (((FServerStatusCode!=303) && ((FRequestMethod==2)||
									(FRequestMethod==0)||
									(FRequestMethod==7))))
								{
									FIntoDataRedirection = true;
									This.MoveStreamsToSent(true, false);
								}

								// The redirect itself happens on the next PerformRequest pass, to
								// the new location.
								FDoReconnect = true;
								FRelocationURL = location;
								FRelocationCount++;
							}
						}

						// These statuses carry no body, so the document ends as soon as the header
						// is parsed.
						if (FServerStatusCode == 304 ||
							FServerStatusCode == 204 ||
							FServerStatusCode == 205)
						{
							FSkipData = true;
							FEndOfDocument = true;
						}

						// Releases PerformExchange from waiting after an Expect: 100-continue
						// header.
						if (FServerStatusCode == 100)
						{
							F100ContinueReceived = true;
						}
                        // The body of an NTLM challenge response is discarded during the first two
                        // rounds.
                        if ((FNTLMAuth || (FHTTPProxyAuthentication == 3)) &&
                            (((FServerStatusCode == 401 && This.IsHeaderByValue(FResponseHeaders, "www-authenticate: ntlm")) ||
                            (FServerStatusCode == 407 && This.IsHeaderByValue(FResponseHeaders, "proxy-authenticate: ntlm")))
                            ) && (FNTLMStep < 2))
                        {
							FSkipData = true;
						}

                        // The body of a Digest challenge response is discarded before the first
                        // Digest round.
                        if ((FDigestAuth || (FHTTPProxyAuthentication == 2)) &&
                            (((FServerStatusCode == 401 && This.IsHeaderByValue(FResponseHeaders, "www-authenticate: digest")) ||
                            (FServerStatusCode == 407 && This.IsHeaderByValue(FResponseHeaders, "proxy-authenticate: digest")))
                            ) && (FDigestStep < 1))
                        {
							FSkipData = true;
						}

                        // A Basic challenge's body is discarded when NTLM, Digest or proxy
                        // negotiation is configured and no Basic round has happened yet.
                        if ((FNTLMAuth || FDigestAuth || FHTTPProxyAuthentication == 2 || FHTTPProxyAuthentication == 3) &&
                            (((FServerStatusCode == 401 && This.IsHeaderByValue(FResponseHeaders, "www-authenticate: basic")) ||
                            (FServerStatusCode == 407 && This.IsHeaderByValue(FResponseHeaders, "proxy-authenticate: basic")))
                            ) && (FBasicStep < 1))
                        {
							FSkipData = true;
						}

						// OnDocumentBegin is not fired for Head, Put and Options requests or for
						// 204 and 205 responses.
						bool front = ((FRequestMethod!=3)&&
                            (FRequestMethod!=7)&&
                            (FRequestMethod!=4)&&
                            (FServerStatusCode!=204)&&
                            (FServerStatusCode!=205));
                        if ((!FSkipData) && (FServerStatusCode >= 200) && front)
                        {
							FDocumentStarted = true;
							This.DoDocumentBegin();
						}

						// Drops the header bytes so FBuffer holds only body data.
						Array.Copy(FBuffer, FContentStart, FBuffer, 0, FBuffer.Length-FContentStart);
						SBUtils.__Global.SetLength(ref FBuffer, FBuffer.Length-FContentStart);
					}
				}
			}
			// Body handling runs for data just appended and for data left over from earlier calls.
			if (FHeaderParsed)
			{
				bool NoMoreData = false;

				// Only giving processed data back
				int opSize;
				if (FBuffer != null)
					opSize = FBuffer.Length;
				else
					opSize = 0;
				int initSize = opSize;
				if (FBuffer != null && FBuffer.Length > 0)
				{
					This.ProcessDataBlock(ref FBuffer, ref NoMoreData);
					// Consumed bytes are measured by how much FBuffer shrank; for example 1000
					// buffered bytes fully decoded add 1000 to FPassedLength.
					FPassedLength = FPassedLength + initSize - (FBuffer != null ? FBuffer.Length : 0);
				}

				// If NoMoreData still false here and no content expected finish exchange
				if ((FRequestMethod==3)||(FRequestMethod==4)
                    || ((FRequestMethod==5) && (FContentLength==-1)))
				{
					// Head, Options, and Delete without a known length expect no body, so the
					// length is taken as 0 and the document ends.
					if (FContentLength == -1)
					{
						FContentLength = 0;
					}
					NoMoreData = true;
				}

				// While a challenge body is being skipped and request streams remain unsent, the
				// end is not declared, unless another auth round is pending.
				if (!FSkipData || FMoreAuth || (FDataStreams.Count == 0))
				{
					// The end is reached when the declared length has been consumed or the
					// decoders report completion.
					if (((FContentLength!=-1) && (FPassedLength>=FContentLength)) || (NoMoreData))
					{
						FEndOfDocument = true;
					}
				}
			}
			if (FEndOfDocument)
			{
				FSkipData = false;
				// Auth bookkeeping runs before the retry checks because
				// ReturnConnectionAndUseNoRetry depends on the handshake state.
				This.AuthHeaderLoaded();

				// NTLM support begins here
                if ((FNTLMAuth || FHTTPProxyAuthentication == 3) &&
                    ((FServerStatusCode == 401 && This.IsHeaderByValue(FResponseHeaders, "www-authenticate: ntlm")) ||
                    (FServerStatusCode == 407 && This.IsHeaderByValue(FResponseHeaders, "proxy-authenticate: ntlm"))))
                {
                    // Each NTLM challenge starts another round on the same request; a fourth
                    // challenge raises an error instead.
                    FNTLMStep++;
                    if (FNTLMStep > 3)
                    {
                        throw new EElHTTPSClientError(100358, "Cannot get valid NTLM response from server.");
                    }

                    This.ReturnConnectionAndUseNoRetry();
                    return;
                }
                // NTLM support ends here
				
                else if ((FDigestAuth || FHTTPProxyAuthentication == 2) &&
                    ((FServerStatusCode == 401 && This.IsHeaderByValue(FResponseHeaders, "www-authenticate: digest")) ||
                    (FServerStatusCode == 407 && This.IsHeaderByValue(FResponseHeaders, "proxy-authenticate: digest"))))
                {
                    // Digest rounds follow the same scheme with the same limit.
                    FDigestStep++;
                    if (FDigestStep > 3)
                    {
                        throw new EElHTTPSClientError(100358, "Cannot get valid Digest response from server.");
                    }

                    This.ReturnConnectionAndUseNoRetry();
                    return;
                }
                
                else if ((FNTLMAuth || FDigestAuth ||
                        FHTTPProxyAuthentication == 2 ||
                        FHTTPProxyAuthentication == 3) &&
                        ((FServerStatusCode == 401 && This.IsHeaderByValue(FResponseHeaders, "www-authenticate: basic")) ||
                        (FServerStatusCode == 407 && This.IsHeaderByValue(FResponseHeaders, "proxy-authenticate: basic"))))
                {
                    // A Basic challenge gets exactly one retry; after that the response is handed
                    // to the caller as is.
                    FBasicStep++;
                    if (FBasicStep <= 1)
                    {
                        This.ReturnConnectionAndUseNoRetry();
                        return;
                    }
                }
			}
			// Finalisation: consumed streams are freed unless a redirect needs them again, step
			// counters reset, and OnDocumentEnd fires only if OnDocumentBegin did.
			if (FEndOfDocument || FFatalIOError)
			{
				if (!FIntoDataRedirection)
					This.MoveStreamsToSent(true, true);
				FNTLMStep = 0;
                FDigestStep = 0;
                FBasicStep = 0;
				if (FDocumentStarted)
				{
					This.DoDocumentEnd();
				}
				FDocumentStarted = false;
				FEndOfDocument = true;
			}
		}

		/// <summary>
		/// Sends the queued request streams and keeps processing socket data until the document
		/// ends, a 101 arrives, or the connection drops. Small streams are packed into one buffer
		/// of FSendBufferSize bytes before each send. Returns 0 on success or an error code; a
		/// failed message loop returns its own code, and a tolerated disconnect counts as success.
		/// </summary>
		protected internal int PerformExchange()
		{
			bool Abort = true;
			TElHTTPSClient This = this;

			int result = 0;

			byte[] TempBuffer = null;
			// Batch buffer for outgoing data; BytesRead is the fill level carried over between
			// loop turns.
			SBUtils.__Global.SetLength(ref TempBuffer, FSendBufferSize);
			bool NoData = false, StreamTransferred = false;
			bool Error = false;
			int BytesRead = 0; int BytestoRead;
			int DynamicRead = 0;
			int BytestoSend;
			int tmp; int OpFinished;
			long CntPieces = 0;
			bool Cancel = false;
			MemoryStream MemStream;

			bool IReadPosDoesntMatter;

			FLastOpTick = SBUtils.__Global.GetTickCount();

			try
			{
				BytesRead = 0;

				// Progress starts at 0 of FToUpload, and a cancel here stops the request before
				// anything is sent.
				This.DoProgress(FToUpload, 0, ref Cancel);
				if (Cancel)
				{
					This.CancelRequest();
					return result;
				}

				while(true)
				{
					// send as many data as we can without breaking for a single
					// here also receive data if something appeared at socket
					if (FEndOfDocument)
					{
						break;
					}
					// Each turn first lets the socket layer process pending events, which may run
					// HandleIncomingData and set the end flags checked next.
					if (This.DoMessageLoop(true))
					{
						if (FEndOfDocument)
							break;
						// A 101 switch leaves the socket to the caller, such as StartWS, so the
						// exchange ends without waiting for a body.
						if (FHeaderParsed && (FServerStatusCode == 101))
						{
							break;
						}
						// For a dynamic body, each turn after the queued streams are read asks
						// OnDynamicDataNeeded for one buffer and queues it as a new stream; a read
						// of 0 sets NoData, which ends the body.
						if ((FReadUsingEvent) && (StreamTransferred) && (!NoData))
						{
							
							This.DoDynamicDataNeeded(TempBuffer, TempBuffer.Length, ref DynamicRead);
							NoData = DynamicRead == 0;
							MemStream = new MemoryStream();
							if (DynamicRead > 0)
							{
								MemStream.Write(TempBuffer, 0, DynamicRead);
								MemStream.Position = 0;
							}
							
							FDataStreams.Add(new TElDataStream(MemStream, true));
						}

						try
						{
							// Sending stops on error and, while another auth round is pending,
							// once a stream has been fully read.
							if ((FDataStreams.Count > 0) && (!Error) && (!FMoreAuth || !StreamTransferred))
							{
								// send additionally
								byte[] TempArray;
								TElDataStream ADataStream = FDataStreams[0] as TElDataStream;
								// Without chunking the read is capped by the room left in the
								// buffer and the bytes left in the stream; with chunking only the
								// room left counts.
								if (!FChunkedReq)
									BytestoRead = (Int32)SBUtils.__Global.Min((long)(FSendBufferSize - BytesRead), SBStreams.__Global.StreamSize(ADataStream.Stream) - ADataStream.Stream.Position);
								else
									BytestoRead = FSendBufferSize - BytesRead;
								BytestoSend = ADataStream.Stream.Read(TempBuffer, BytesRead, BytestoRead);
								BytesRead = BytesRead + BytestoSend;
								// A fully read stream moves to the sent list, and CntPieces counts
								// streams completed so far.
								if (SBStreams.__Global.StreamSize(ADataStream.Stream) == (SBStreams.__Global.StreamPosition(ADataStream.Stream)))
								{
									This.MoveStreamsToSent(false, false);
									StreamTransferred = true;
									CntPieces++;
								}
								// Keeps filling the buffer from the next stream instead of sending
								// now. Example with a 4 MiB buffer: a 300-byte header stream
								// completes, the loop continues, a 1000-byte body is read at
								// offset 300, and 1300 bytes go out in one send. With 100-continue
								// the header block goes alone.
								if ((FDataStreams.Count > 0) && (!FMoreAuth) && (BytesRead < FSendBufferSize) && (!FUsing100Continue) &&
									!(FChunkedReq && NoData))
								{
									continue;
								}

								try
								{
									TempArray = TempBuffer;
									tmp = BytesRead;
									// Once more than one stream has been fully read, chunked
									// requests compress the batch (when request compression is on)
									// and frame it as a chunk; the terminating chunk is written
									// when no streams remain and the dynamic source reported no
									// more data.
									if (FChunkedReq && (CntPieces > 1))
									{
										if (This.UseCompression && (FRequCompressedProcessor.Deflated || FRequCompressedProcessor.Gzipped) && (tmp > 0))
										{
											TempArray = FRequCompressedProcessor.EncodeData(TempArray, 0, tmp);
											tmp = (TempArray != null) ? TempArray.Length : 0;
										}
										if ((FDataStreams.Count == 0) && NoData)
											TempArray = FReqChunkedProcessor.EncodeLastData(TempArray, 0, tmp);
                                        else
											TempArray = FReqChunkedProcessor.EncodeData(TempArray, 0, tmp);
										tmp = (TempArray != null) ? TempArray.Length : 0;
									}
									if (tmp > 0)
									{
										This.DoSendData(TempArray, 0, tmp);
										This.SendData(TempArray, 0, tmp);
										// The buffer is released only when encoding produced a new
										// array, since TempBuffer is reused on every turn.
										if (TempArray != TempBuffer)
											SBUtils.__Global.ReleaseArray(ref TempArray);
										// From here on, PerformRequest no longer retries silently
										// after a failure.
										FDataSentInRequest = true;
										
										FUploaded = FUploaded + tmp;
										This.DoProgress(FToUpload, FUploaded, ref Cancel);
										if (Cancel)
										{
											This.CancelRequest();
										}
									}
									// The batch has been sent or abandoned; the next read starts
									// at the beginning of the buffer.
									BytesRead = 0;
								}
								catch (SBUtils.ESecureBlackboxError E)
								{
									// Library errors record their code and stop sending; the error
									// becomes a connection-lost exception at the next receive
									// check that finds no data.
									result = E.ErrorCode;
									Error = true;
								}
								catch (Exception E)
								{
									if (SBUtils.__Global.DefaultExceptionHandler(E))
										throw;
									Error = true;
								}
								// With Expect: 100-continue, sending stops after the header block
								// until the server's 100 or a final response arrives. Each wait polls the socket for
								// 200 ms, and a closed loop raises a connection-lost error.
								if (FUsing100Continue)
								{
									// With Expect: 100-continue, sending stops after the header
									// block until the server's 100 or a final response arrives.
									while (!F100ContinueReceived && !FHeaderParsed && !FEndOfDocument)
									{
										if (!This.DoMessageLoop(true))
										{
											throw new EElSSLClientConnectionLostError(73729, "");
										}
										OpFinished = 200;
										if (FSocket.CanReceive(OpFinished))
											FClient.DataAvailable();
										else if (Error)
											throw new EElSSLClientConnectionLostError(result, "");
									}
								}

								// Once every stream is sent and the dynamic source, if any, is
								// exhausted, the exchange switches to receiving.
								if ((FDataStreams.Count == 0) && (!(FReadUsingEvent && !NoData)))
								{
									// request sent, switching to receiving
									This.DataRequestSent();
									FConnStage = TSBHTTPClientConnStage.csResponse;
									// A response that arrived while still sending is already
									// parsed, so an empty call runs the body and end-of-document
									// checks on buffered data.
									if (FHeaderParsed)
									{
										HandleIncomingData(FClient, SBUtils.__Global.EmptyArray());
									}
								}
							}
							// Waits up to 200 ms for data while receiving, and only polls while
							// sending so uploading is not delayed.
							if (FConnStage == TSBHTTPClientConnStage.csResponse)
								OpFinished = 200;
							else
								OpFinished = 0;
							if (FSocket.CanReceive(OpFinished))
								FClient.DataAvailable();
							else if (Error)
								throw new EElSSLClientConnectionLostError(result, "");
						}
						catch (EElSSLClientConnectionLostError E)
						{
							// A disconnect counts as a normal end when: no keep-alive and either
							// unknown length or a method without a response body; keep-alive, a
							// no-body method and a parsed header; or a pending redirect
							// (FDoReconnect set and a relocation URL present).
							bool ContentMethod = 
                                (FRequestMethod != 3) &&
                                (FRequestMethod != 7) &&
                                (FRequestMethod != 4); 

							IReadPosDoesntMatter = 
								(!FCurrentKeepAlive && ((FContentLength==-1) || !ContentMethod)) ||
								(FCurrentKeepAlive && !ContentMethod && FHeaderParsed) ||
								((FDoReconnect==Abort) && (FRelocationURL!=""));

							if (IReadPosDoesntMatter)
							{
								FEndOfDocument = true;
								FNTLMStep = 0;
                                FDigestStep = 0;
                                FBasicStep = 0;
								if (FDocumentStarted)
								{
									This.DoDocumentEnd();
								}
								FDocumentStarted = false;
							}
							// Sent streams are kept when a redirect needs to replay them.
							if (!FIntoDataRedirection)
								This.MoveStreamsToSent(true, true);
							This.FreeAfterReceiving();
							Close(true);
							// The error code is reported only when the disconnect cut the response
							// short.
							if (!FEndOfDocument)
							{
								result = E.ErrorCode;
							}
							break;
						}
						catch (Exception E)
						{
							// Any other failure releases the streams and closes the connection
							// before propagating.
							This.MoveStreamsToSent(true, true);
							This.FreeAfterReceiving();
							Close(true);
							throw;
						}
					}
					else 
					{
                        // The message loop failed, so the exchange reports this code to
                        // PerformRequest.
                        result = 73729;
						return result;
					}
				}

				// For a redirect that resends the body, the consumed streams are rewound and
				// requeued before the next pass.
				if (FIntoDataRedirection)
					This.ReturnSentStreams();
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref TempBuffer);
			}

			return result;
		}
		// :TElHTTPSClient.PerformExchange

		protected internal void ResetConnectionPartial()
		{
			// Resets per-connection send and receive state between passes, while keeping the
			// redirect target, redirect count and 100-continue flags that ResetConnectionComplete
			// also clears.
			FChunked = false;
			FChunkedReq = false;
			FReqChunkedProcessor.Initialize(true);
			FRespChunkedProcessor.Initialize(false);
			SBUtils.__Global.SetLength(ref FBuffer, 0);
			FRespCompressedProcessor.Reset();
			FRespTransCompressedProcessor.Reset();
			FRequCompressedProcessor.Reset();
			FDataSentInRequest = false;

			FHeaderParsed = false;
			FContentStart = 0;
			FPassedLength = 0;
			FEndOfDocument = false;
			FDownloaded = 0;
			FUploaded = 0;
			FMoreAuth = false;
			FIntoDataRedirection = false;
			// The response date defaults to the reset time until a header supplies another.
			FDate = DateTime.Now;
		}

		protected internal void ResetConnectionComplete()
		{
			TElHTTPSClient This = this;
			// Full reset for a new request: partial reset plus redirect and 100-continue state.
			This.ResetConnectionPartial();
			FRelocationCount = 0;
			FRelocationURL = "";
			F100ContinueReceived = false;
			FUsing100Continue = false;
		}

		protected internal void ReturnSentStreams()
		{
			// Rewinds the body of a Post, Put or custom request so it can be sent again, and does
			// nothing for other methods. All streams are gathered in the sent list in order, the
			// first entry is dropped, and the rest go back to the queue at their Start positions.
			// It expects the sent list to be non-empty at that point.
			int i;

			if ((FRequestMethod==2)||
				(FRequestMethod==0)||
				(FRequestMethod==7))
			{
				int stop = FDataStreams.Count-1;
				for (i = 0; i <= stop; i++)
				{
					FSentStreams.Add(FDataStreams[i]);
				}
				FDataStreams.Clear();

				TElDataStream DataStream;
				// The first entry is the header block that InitiateRequest inserted at index 0; it
				// is dropped because the next pass builds a new one.
				DataStream = FSentStreams[0] as TElDataStream;
				if (DataStream.FreeOnSent)
					DataStream.Stream.Close();
				FSentStreams.RemoveAt(0);

				stop = FSentStreams.Count-1;
				for (i = 0; i <= stop; i++)
				{
					DataStream = FSentStreams[i] as TElDataStream;
					// Each stream restarts at the position recorded when it was queued, not at 0.
					DataStream.Stream.Position = DataStream.Start;
					FDataStreams.Add(DataStream);
				}
				FSentStreams.Clear();
			}
		}

		protected internal string GetRequestHeader(string Header)
		{
			TElHTTPSClient This = this;
            // Case-insensitive lookup in the current request headers.
            return This.GetHeaderByName(FRequestHeaders, Header);
		}

		protected internal void HandleReadyData(byte[] Buf)
		{
			// Delivers one block of decoded body data to the SAML adapter, OnData and the output
			// stream, then updates progress against FContentLength. Nothing is delivered while
			// FSkipData is set, or for redirect responses when SuppressRedirectionContent is on.
			TElHTTPSClient This = this;

			bool Cancel = false;
            if (!FSkipData)
            {
                if (FSuppressRedirectionContent &&
                    ((FServerStatusCode == 301) ||
                    (FServerStatusCode == 302) ||
                    (FServerStatusCode == 303) ||
                    (FServerStatusCode == 307) ||
                    (FServerStatusCode == 308)))
                {
                    return;
                }

                if (FSAMLAdapter != null)
                {
                    FSAMLAdapter.HandleReadyData(Buf);
                }

                if (FOnData != null)
				    FOnData(this, Buf);

                if (FOutputStream != null)
                {
                    // Output stream is assumed to contain resulting document.
                    // For efficiency, no intermediate storages are used
                    FOutputStream.Write(Buf, 0, (Buf != null) ? Buf.Length : 0);
                }
			    // Progress is measured in decoded bytes, so with compression the total may not
			    // match FContentLength.
			    FDownloaded += (Buf != null) ? Buf.Length : 0;
			    This.DoProgress(FContentLength, FDownloaded, ref Cancel);
			    if (Cancel)
			    {
				    This.CancelRequest();
			    }
            }
		}

		protected internal virtual void InitiateRequest(int Method, string URL)
		{
			// Prepares one pass: parses the URL into target host, port and path, chooses
			// encryption and the default port, builds the header block (SetUpHeaders,
			// AuthModifyBefore, body framing, ComposeRequest) and queues it as stream 0 in front
			// of the body. When the open connection points elsewhere it is closed, and finally the
			// socket address and port are set for Open.
			TElHTTPSClient This = this;
			string proto = null;
			string resURL = null;
			string path = null;
			string frag = null;
			string param = null;
			ushort resPort = 0;
			byte[] HeadersRequest;

			if (FSAMLAdapter != null)
			{
				FSAMLAdapter.Reset();
			}
			// The default scheme passed to ParseURL follows SSLEnabled, for URLs given without a
			// scheme.
			string opSchm;
			if (This.SSLEnabled)
			{
				opSchm = "https";
			}
			else 
			{
				opSchm = "http";
			}
			// User-info in the URL overwrites the current credentials; empty results fall back to
			// RequestParameters below.
			SBStrUtils.__Global.ParseURL(
				URL,
				false,
				ref proto,
				ref FCurUsername,
				ref FCurPassword,
				ref resURL,
				ref resPort,
				ref path,
				ref frag,
				ref param,
				opSchm
			);

			// ws and wss map to the same rules as http and https.
			bool IsHTTPS = 
				SBStrUtils.__Global.StringEquals(proto, "https", true) ||
				SBStrUtils.__Global.StringEquals(proto, "wss", true);

			bool IsHTTP = SBStrUtils.__Global.StringEquals(proto, "http", true) ||
				SBStrUtils.__Global.StringEquals(proto, "ws", true) || IsHTTPS;

			// Other schemes are accepted only through an HTTP proxy, which receives the full URL.
			if (!IsHTTP && (!This.UseHTTPProxy))
			{
				throw new EElHTTPSClientError(100355, "Unsupported protocol name ({0}) specified in URL", proto);
			}
			if (SBStrUtils.__Global.StringIsEmpty(FCurUsername))
				FCurUsername = FRequestParameters.Username;
			if (SBStrUtils.__Global.StringIsEmpty(FCurPassword))
				FCurPassword = FRequestParameters.Password;

			FUseEncryption = IsHTTPS;

			// With a proxy, https traffic is encrypted; schemes not listed above and URLs without
			// a scheme use SSLEnabled, and http or https otherwise decide encryption directly.
			if (IsHTTPS && This.UseHTTPProxy)
			{
				Enabled = FUseEncryption;
			}
			else if (!IsHTTP) 
			{
				Enabled = FSSLEnabled;
			}
			else if (SBStrUtils.__Global.StringIsEmpty(proto))
			{
				Enabled = FSSLEnabled;
			}
			else
			{
				Enabled = FUseEncryption;
			}

			// Default ports: 443 for https or wss, 80 for http, ws or no scheme, 21 for ftp
			// through a proxy; other schemes keep 0.
			if (resPort == 0)
			{
				if (IsHTTPS)
					resPort = 443;
				else if (IsHTTP || SBStrUtils.__Global.StringIsEmpty(proto))
					resPort = 80;
				else if (SBStrUtils.__Global.StringEquals(proto, "ftp", true)) // for proxying
					resPort = 21;
			}

			if (SBStrUtils.__Global.StringIsEmpty(path))
			{
				path = "/";
			}

			FTargetHost = resURL;
			FTargetPort = resPort;
			FURL = URL;
			if (resPort!=0)
				FURLBase = proto + "://" + resURL + ":" + resPort.ToString();
			else
				FURLBase = proto + "://" + resURL;
			if (path == "/")
				FURLBase2 = FURLBase + path;
			else
				FURLBase2 = FURLBase + This.ExtractBasePath(path);
			// The query is appended after the base path is taken, so a slash inside the query does
			// not shift the directory used by FURLBase2.
			path = path + param;

			This.SetUpHeaders();
			SBHTTPAuth.__Global.InitAuthLib();
			// Auth lines are placed before body framing headers are set and before ComposeRequest
			// adds the request line.
			This.AuthModifyBefore(FRequestHeaders, path);
			FChunkedReq = false;

			// Body framing applies only to Post, Put and custom requests that carry queued streams
			// or a dynamic source.
			if (((FRequestMethod==2)||
				(FRequestMethod==0)||
				(FRequestMethod==7)) &&  
				((FDataStreams.Count > 0) || FReadUsingEvent))
			{
				if (!FMoreAuth)
				{
					// A dynamic body without a known length is chunked; otherwise chunking is used
					// only when some stream cannot report its length.
					FChunkedReq = FReadUsingEvent && (FRequestParameters.ContentLength == -1) ? true : !This.CanGetContentLength();

					// A compressed body has no length known in advance, so it is always chunked
					// and labelled with both encodings.
					if (UseCompression && (FRequCompressedProcessor.Deflated || FRequCompressedProcessor.Gzipped))
					{
						FChunkedReq = true;
						FToUpload = -1;
						if (FRequCompressedProcessor.Deflated)
							This.SetRequestHeader("Transfer-Encoding", "chunked,deflate");
						else
							This.SetRequestHeader("Transfer-Encoding", "chunked,gzip");
					}
					else if (FChunkedReq)
					{
						// Chunked by setting up the header ourselves
						FToUpload = -1;
						This.SetRequestHeader("Transfer-Encoding", "chunked");
					}
					else if (FRequestParameters.ContentLength == -1)
					{
						// Example: two streams of length 100 and 50 queued with Start 0 and 10
						// give Content-Length 140.
						FToUpload = 0;
						int stop = FDataStreams.Count-1;
						for (int i = 0; i <= stop; i++)
						{
							long tmp = (FDataStreams[i] as TElDataStream).Stream.Length - (FDataStreams[i] as TElDataStream).Start;
							FToUpload = FToUpload + tmp;
						}
						This.SetRequestHeader("Content-Length", FToUpload.ToString());
					}
					else
					{
						// A caller-given length is trusted; for a dynamic body the header is set
						// here because no stream can supply it.
						FToUpload = FRequestParameters.ContentLength;
						if (FReadUsingEvent)
							This.SetRequestHeader("Content-Length", FRequestParameters.ContentLength.ToString());
					}
					if (FUse100Continue)
					{
						This.SetRequestHeader("Expect", "100-continue");
						FUsing100Continue = true;
					}
				}
				else
				{
					// While another auth round is pending, the body is withheld and an empty body
					// is announced.
					FToUpload = 0;
					This.SetRequestHeader("Content-Length", FToUpload.ToString());
				}
			}

			// Plain HTTP through a proxy connects to the proxy and puts the absolute URL in the
			// request line; https through a proxy goes through the tunnel configured in
			// GetWebTunnelSettings instead.
			if (FUseHTTPProxy && !(FUseEncryption) && !This.UseWebTunneling)
			{
				resURL = FHTTPProxyHost;
				resPort = (UInt16)FHTTPProxyPort;
				path = URL;
			}

			// OnPreparedHeaders sees the finished header list, including the request line, and can
			// still change it before it is serialised.
			This.ComposeRequest(Method, path);
			This.DoPreparedHeaders(FRequestHeaders);

			// Serialises the headers and appends the blank line that ends the header block.
			HeadersRequest = SBUtils.__Global.SBConcatArrays(SBUtils.__Global.BytesOfString(This.RequestHeaders.Text), SBConstants.__Global.CRLFByteArray);

			// Restores the caller's method code, overriding any change made by the SAML adapter or
			// a 303 on the previous pass.
			FRequestMethod = Method;
			MemoryStream t = new MemoryStream();
			t.Write(HeadersRequest, 0, (HeadersRequest != null) ? HeadersRequest.Length : 0);
			t.Position = 0;
			// The header block goes in front so PerformExchange sends it before any body stream.
			FDataStreams.Insert(0, new TElDataStream(t, true));
            
			// Chunked uploads report -1 as the total, so the header size is added only for
			// known-length uploads.
			if (!FChunkedReq)
				FToUpload = FToUpload + t.Length;

			// A kept-alive connection to a different host (compared case-insensitively) or port is
			// closed so Open connects to the new target.
			if (This.Active && ((!FPrevHost.ToUpper(CultureInfo.InvariantCulture).Equals(FTargetHost.ToUpper(CultureInfo.InvariantCulture))) ||
                    (FPrevPort != FTargetPort)))
			{
				Close(false);
				FPrevHost = "";
				FPrevPort = 0;
			}

			Address = resURL;
			Port = resPort;

			proto = "";
			resURL = "";
			path = "";
			frag = "";
			param = "";
			SBUtils.__Global.ReleaseArray(ref HeadersRequest);
		}

		protected internal bool IsHeaderByValue(TElStringList Headers, string HeaderStr)
		{
			// Case-insensitive prefix match of HeaderStr against each header line, stopping at the
			// first hit; for example "WWW-Authenticate: NTLM abc" matches "www-authenticate:
			// ntlm".
			bool res = false;
			string ucs = SBStrUtils.__Global.StringToUpper(HeaderStr);
			int ucsLength = (ucs != null) ? ucs.Length : 0;
			string s2;
			int stop = Headers.Count-1;
			for (int i = 0; i <= stop; i++)
			{
				if (ucsLength > ((Headers[i] != null) ? Headers[i].Length : 0))
					continue;
				s2 = SBStrUtils.__Global.StringToUpper(SBStrUtils.__Global.StringSubstring(Headers[i], 0, ucsLength));

				res = ucs == s2;
				if (res)
					break;
			}
			ucs = "";
			s2 = "";
			return res;
		}

		protected internal void ResetAuth()
		{
			// Terminates, clears and reinitialises both auth sequences and zeroes every handshake
			// counter and challenge list, so the next request negotiates from the beginning.
			TElHTTPSClient This = this;
			SBHTTPAuth.__Global.AuthTerm(ref oSeq);
			SBHTTPAuth.__Global.AuthTerm(ref pSeq);
			SBHTTPAuth.__Global.ClearAuthSeq(ref oSeq);
			SBHTTPAuth.__Global.ClearAuthSeq(ref pSeq);
			SBHTTPAuth.__Global.AuthInit(ref oSeq);
			SBHTTPAuth.__Global.AuthInit(ref pSeq);
			FInAuth = false;
			FNTLMStep = 0;
            FDigestStep = 0;
            FBasicStep = 0;
			FMoreAuth = false;
			FSkipData = false;
			This.AuthorizationRequest.Clear();
			This.ProxyAuthRequest.Clear();
		}

		protected internal string AGetRequestCookies(string Path, out int Format)
		{
			// Builds the Cookie header line from three sources in order: the cookie manager's
			// cookies for FURLBase2, the cookies in RequestParameters, and RequestCookies, joined
			// with "; ". Example: manager cookies "a=1" plus a request cookie "b=2" give "Cookie:
			// a=1; b=2". Returns an empty string when there are none.
			TElHTTPSClient This = this;
			int i;
			Format = 0;

			StringBuilder tmpCookies = new StringBuilder();
			int count = 0;
			
			if (FCookieManager != null)
			{
				string readedCookies = FCookieManager.GetCookiesForURL(FURLBase2, This.SSLEnabled, out Format);
				if (!SBStrUtils.__Global.StringIsEmpty(readedCookies))
				{
					if (count > 0)
					{
						tmpCookies.Append(@"; "); tmpCookies.Append(readedCookies);
					}
					else
					{
						tmpCookies.Append(readedCookies);
					}
					count++;
				}
			}

			// for RequestParameters.Cookies:
			if (FRequestParameters.Cookies.Count > 0)
			{
				if (count > 0)
				{
					tmpCookies.Append(@"; "); tmpCookies.Append(FRequestParameters.Cookie);
				}
				else
				{
					tmpCookies.Append(FRequestParameters.Cookie);
				}
				count++;
			}
			

			if (FRequestCookies.Count > 0)
			{
				int stop = FRequestCookies.Count-1;
				for (i = 0; i <= stop; i++)
				{
					if (count > 0)
					{
						tmpCookies.Append(@"; "); tmpCookies.Append(FRequestCookies[i]);
					}
					else
					{
						tmpCookies.Append(FRequestCookies[i]);
					}
					count++;
				}
			}

			string resCookieStr;
			if (count > 0)
			{
				// Formats 2 and 3 reported by the cookie manager add a $Version="1" prefix.
				if ((Format > 1) && (Format<4))
				{
					resCookieStr = "Cookie: $Version=\"1\"; "+tmpCookies.ToString();
				}
				else
				{
					resCookieStr = "Cookie: " + tmpCookies.ToString();
				}
			}
			else 
			{
				resCookieStr = "";
			}
			tmpCookies = null;
			return resCookieStr;
		}



        /// <summary>
        /// Raises OnUnsupportedTransferEncoding; without a handler, Processor and Success keep the
        /// values the caller passed in.
        /// </summary>
        protected internal void DoUnsupportedTransferEncoding(string Encoding, ref TElHTTPEncodingProcessor Processor, ref bool Success)
        {
            if (FOnUnsupportedTransferEncoding != null)
            {
                FOnUnsupportedTransferEncoding(
                    this,
                    Encoding,
                    ref Processor,
                    ref Success
                    );
            }
        }

		/// <summary>
		/// Supplies tunnel settings to the base class: for https through an HTTP proxy, with web
		/// tunnelling off, the proxy host, port, credentials and extra headers serve as the tunnel.
		/// All other cases use the base class settings.
		/// </summary>
		protected override bool GetWebTunnelSettings(
			out string Address,
			out int Port,
			out int Auth,
			out string UserId,
			out string Password,
			TElStringList Headers)
		{
			bool result;
			TElHTTPSClient This = this;
			if (FUseHTTPProxy && FUseEncryption && !This.UseWebTunneling)
			{
				result = true;
				Address = This.HTTPProxyHost;
				Port = This.HTTPProxyPort;
				Auth = This.HTTPProxyAuthentication;
				UserId = This.HTTPProxyUsername;
				Password = This.HTTPProxyPassword;
				if (Headers != null)
				{
					Headers.Assign(This.HTTPProxyRequestHeaders);
				}
			}
			else 
			{
				result = base.GetWebTunnelSettings(out Address,
					out Port,
					out Auth,
					out UserId,
					out Password,
					Headers);
			}
			return result;
		}

		/// <summary>
		/// Stores the cookie manager reference used by AGetRequestCookies; a null manager disables
		/// managed cookies.
		/// </summary>
		protected internal void SetCookieManager(TElCookieManager AManager)
		{
			if (AManager != FCookieManager)
			{
				FCookieManager = AManager;
			}
		}

		/// <summary>
		/// Ignores zero and negative sizes.
		/// </summary>
		protected internal void SetSendBufferSize(int Value)
		{
			if ((FSendBufferSize != Value) && (Value>0))
			{
				FSendBufferSize = Value;
			}
		}

        /// <summary>
        /// Ignores ports outside 1 to 65535.
        /// </summary>
        protected internal void SetHTTPProxyPort(int Value)
        {
            if ((FHTTPProxyPort != Value) && (Value > 0) && (Value < 65536))
            {
                FHTTPProxyPort = Value;
            }
        }

        /// <summary>
        /// Ignores values below -1; -1 means unlimited redirects.
        /// </summary>
        protected internal void SetMaxRedirections(int Value)
        {
            if ((FMaxRedirections!=Value)&&(Value>=-1))
            {
                FMaxRedirections = Value;
            }
        }

        /// <summary>
        /// Copies the given settings into the existing parameters object.
        /// </summary>
        protected internal void SetRequestParameters(TElHTTPRequestParams Value)
        {
            FRequestParameters.Assign(Value);
        }

        protected internal virtual void SetOutputStream(Stream Stream)
        {
            FOutputStream = Stream;
        }

		/// <summary>
		/// Records a received cookie in ResponseCookies and then notifies OnCookie; exceptions from
		/// the handler are rethrown only when DefaultExceptionHandler says so.
		/// </summary>
		protected internal void DoCookie(string Cookie)
		{
			FResponseCookies.Add(Cookie);
			if (FOnCookie != null)
				try
				{
					FOnCookie(this, Cookie);
				}
				catch(Exception E)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(E))
						throw;
				}
		}

		/// <summary>
		/// Handler exceptions here and in the following notifiers are swallowed unless
		/// DefaultExceptionHandler asks for a rethrow.
		/// </summary>
		protected internal void DoDocumentBegin()
		{
			if (FOnDocumentBegin != null)
				try
				{
					FOnDocumentBegin(this);
				}
				catch(Exception E)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(E))
						throw;
				}
		}

		/// <summary>
		/// Fires OnDocumentEnd, frees the response's Transfer-Encoding list and lets the SAML
		/// adapter react to the finished document, possibly requesting a reconnect through
		/// ApplySAMLParams.
		/// </summary>
		protected internal void DoDocumentEnd()
		{
			TElHTTPSClient This = this;
			if (FOnDocumentEnd != null)
            {
				try
				{
					FOnDocumentEnd(this);
				}
				catch(Exception E)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(E))
						throw;
				}
            }

            if (FTransferEncodings != null)
            {
				{
					Object TempObj = FTransferEncodings;
					SBUtils.__Global.FreeAndNil(ref TempObj);
					FTransferEncodings = (TElStringList)TempObj;
				}
            }

			if (FSAMLAdapter != null)
			{
				TElHTTPSClientParams parms = new TElHTTPSClientParams();
				try
				{
					This.CreateSAMLParams(parms);
					FSAMLAdapter.HandleDocumentEnd(parms);
					This.ApplySAMLParams(parms);
				}
				finally
				{
					{
						Object TempObj = parms;
						SBUtils.__Global.FreeAndNil(ref TempObj);
						parms = (TElHTTPSClientParams)TempObj;
					}
				}
			}
		}

		/// <summary>
		/// Read is reset to 0 first, so without a handler the dynamic body ends immediately.
		/// </summary>
		protected internal void DoDynamicDataNeeded(byte[] Buffer, int ToRead, ref int Read)
		{
			Read = 0;
			if (FOnDynamicDataNeeded != null)
			{
				FOnDynamicDataNeeded(this, Buffer, ToRead, ref Read);
			}
		}

		/// <summary>
		/// Cancel is reset first, so only a handler can request cancellation.
		/// </summary>
		protected internal void DoProgress(long Total, long Current, ref bool Cancel)
		{
			Cancel = false;
			if (FOnProgress != null)
			{
				FOnProgress(this, Total, Current, ref Cancel);
			}
		}

		/// <summary>
		/// The SAML adapter decides first, and OnRedirection then sees and may override its choice
		/// of URL and permission.
		/// </summary>
		protected internal void DoRedirection(string OldURL, ref string NewURL, ref bool AllowRedirection)
		{
			TElHTTPSClient This = this;
			if (FSAMLAdapter != null)
			{
				TElHTTPSClientParams parms = new TElHTTPSClientParams();
				try
				{
					This.CreateSAMLParams(parms);
					parms.NewURL = NewURL;
					parms.AllowRedirection = AllowRedirection;
					FSAMLAdapter.HandleRedirection(parms);
					This.ApplySAMLParams(parms);
					NewURL = parms.NewURL;
					AllowRedirection = parms.AllowRedirection;
				}
				finally
				{
					{
						Object TempObj = parms;
						SBUtils.__Global.FreeAndNil(ref TempObj);
						parms = (TElHTTPSClientParams)TempObj;
					}
				}
			}
			if (FOnRedirection != null)
			{
				FOnRedirection(this, OldURL, ref NewURL, ref AllowRedirection);
			}
		}

		/// <summary>
		/// Handlers get a copy of the sent range, so changing it cannot alter the bytes on the
		/// wire.
		/// </summary>
		protected internal void DoSendData(byte[] Buffer, int StartIndex, int Size)
		{
			if (FOnSendData != null)
			{
				FOnSendData(this, SBUtils.__Global.CloneArray(Buffer, StartIndex, Size));
			}
		}

		protected internal void DoPreparedHeaders(TElStringList Headers)
		{
			if (FOnPreparedHeaders != null)
			{
				try
				{
					FOnPreparedHeaders(this, Headers);
				}
				catch(Exception E)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(E))
						throw;
				}
			}
		}

		protected internal void DoReceivingHeaders(TElStringList Headers)
		{
			if (FOnReceivingHeaders != null)
			{
				try
				{
					FOnReceivingHeaders(this, Headers);
				}
				catch(Exception E)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(E))
						throw;
				}
			}
		}

		protected internal void DoBeforeWebSocketClientUsed(TElWebSocketClient Client, TElHTTPSClient HTTPClient)
		{
			if (FOnBeforeWebSocketClientUsed != null)
			{
				FOnBeforeWebSocketClientUsed(this, Client, HTTPClient);
			}
		}

		protected internal void DoWebSocketConnectionEstablished(TElWebSocketClient Client)
		{
			if (FOnWebSocketConnectionEstablished != null)
			{
				FOnWebSocketConnectionEstablished(this, Client);
			}
		}

		/// <summary>
		/// Exposes the client's redirect and request state to the SAML adapter; the stream lists
		/// are handed over as the same objects, so changes the adapter makes to them affect this
		/// client directly.
		/// </summary>
		protected internal void CreateSAMLParams(TElHTTPSClientParams Params)
		{
			Params.DoReconnect = FDoReconnect;
			Params.IntoDataRedirection = FIntoDataRedirection;
			Params.RelocationURL = FRelocationURL;
			Params.RequestMethod = FRequestMethod;
			Params.ContentLength = FRequestParameters.ContentLength;
			Params.ContentType = FRequestParameters.ContentType;
			Params.SentStreams = FSentStreams;
			Params.DataStreams = FDataStreams;
			Params.ServerStatusCode = FServerStatusCode;
			Params.URL = FURL;
		}

		/// <summary>
		/// Writes back the adapter's decisions on reconnecting, redirecting, method and request
		/// content settings.
		/// </summary>
		protected internal void ApplySAMLParams(TElHTTPSClientParams Params)
		{
			FDoReconnect = Params.DoReconnect;
			FIntoDataRedirection = Params.IntoDataRedirection;
			FRelocationURL = Params.RelocationURL;
			FRequestMethod = Params.RequestMethod;
			FRequestParameters.ContentLength = Params.ContentLength;
			FRequestParameters.ContentType = Params.ContentType;
		}

		/// <summary>
		/// Sets defaults: HTTP/1.0, standard keep-alive policy, compression on, a 4 MiB send
		/// buffer, at most 10 redirects, NTLM then Digest preference, persistent auth headers, and
		/// redirect bodies suppressed.
		/// </summary>
		public TElHTTPSClient(TSBComponentBase AOwner) : base(AOwner)
		{
			TElHTTPSClient This = this;
			FUseOAuth2 = false;
            FHTTPProxyHost = "";
            // Applies only when a proxy is enabled.
            FHTTPProxyPort = 3128;
            FHTTPProxyUsername = "";
            FHTTPProxyPassword = "";
            FHTTPProxyAuthentication = 0;
            FUseHTTPProxy = false;
            FRequestHeaders = new TElStringList();
            FResponseHeaders = new TElStringList();
            FRequestCookies = new TElStringList();
            FResponseCookies = new TElStringList();
            FDataStreams = new TSBObjectList();
            FSentStreams = new TSBObjectList();

            Port = 80;
            FDate = DateTime.Now;
            SBUtils.__Global.SetLength(ref FBuffer, 0);
            FDelimiter = SBConstants.__Global.CRLFByteArray;
            FRequestParameters = new TElHTTPRequestParams();
            FKeepAlivePolicy = TSBHTTPKeepAlivePolicy.kapStandardDefined;

            FReqChunkedProcessor = new TElHTTPChunkedProcessor();
            FRespChunkedProcessor = new TElHTTPChunkedProcessor();
            FReadUsingEvent = false;
            FChunked = false;
            FChunkedReq = false;
            FReqChunkedProcessor.Initialize(true);
            FRespChunkedProcessor.Initialize(false);

            FUseCompression = true;
            FRespCompressedProcessor = new TElHTTPCompressedProcessor();
            FRespCompressedProcessor.Initialize(false);
            FRespTransCompressedProcessor = new TElHTTPCompressedProcessor();
            FRespTransCompressedProcessor.Initialize(false);
            FRequCompressedProcessor = new TElHTTPCompressedProcessor();
            FRequCompressedProcessor.Initialize(true);

            FSendBufferSize = 4194304;
            FMaxRedirections = 10;

            FAuthPrefs = new TElStringList();
            FDoAuthor = new TElStringList();
            FPDoAuthor = new TElStringList();
		    FUse100Continue = false;

            // Auth sequences are initialised before use because AuthModifyBefore and ResetAuth
            // expect them ready.
            This.ResetAuth();
            FAuthPrefs.Add("NTLM");
            FAuthPrefs.Add("Digest");

			FOnPreparedHeaders = null;
			FOnReceivingHeaders = null;

			FCustomRequestMethod = "";
			FHTTPProxyRequestHeaders = new TElStringList();
			FSuppressRedirectionContent = true;
			FVersion = TSBHTTPVersion.hvHTTP10;
			FAuthHeadersMap = new SBDictionary.TElDictionary();
			FPersistentAuthHeader = true;
			FIgnoreUnknownTransferEncodings = false;
		}

		public TElHTTPSClient()
			: this(null)
		{
		}

		/// <summary>
		/// Releases the header and cookie lists, frees queued and sent streams (closing those
		/// flagged FreeOnSent), the encoders and decoders, and both auth sequences, then clears
		/// stored strings before the base class cleans up.
		/// </summary>
		public override void Destroy()
		{
			TElHTTPSClient This = this;
			{
				Object TempObj = FHTTPProxyRequestHeaders;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FHTTPProxyRequestHeaders = (TElStringList)TempObj;
			}

			{
				Object TempObj = FRequestHeaders;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FRequestHeaders = (TElStringList)TempObj;
			}

			{
				Object TempObj = FResponseHeaders;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FResponseHeaders = (TElStringList)TempObj;
			}

			{
				Object TempObj = FRequestCookies;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FRequestCookies = (TElStringList)TempObj;
			}

			{
				Object TempObj = FResponseCookies;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FResponseCookies = (TElStringList)TempObj;
			}

			{
				Object TempObj = FDoAuthor;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FDoAuthor = (TElStringList)TempObj;
			}

			{
				Object TempObj = FPDoAuthor;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FPDoAuthor = (TElStringList)TempObj;
			}

			{
				Object TempObj = FAuthPrefs;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FAuthPrefs = (TElStringList)TempObj;
			}

			// Streams are flushed into the sent list and disposed before the lists themselves are
			// freed.
			This.MoveStreamsToSent(true, true);

			{
				Object TempObj = FDataStreams;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FDataStreams = (TSBObjectList)TempObj;
			}

			{
				Object TempObj = FSentStreams;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FSentStreams = (TSBObjectList)TempObj;
			}

			{
				Object TempObj = FRequestParameters;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FRequestParameters = (TElHTTPRequestParams)TempObj;
			}

			{
				Object TempObj = FReqChunkedProcessor;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FReqChunkedProcessor = (TElHTTPChunkedProcessor)TempObj;
			}

			{
				Object TempObj = FRespChunkedProcessor;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FRespChunkedProcessor = (TElHTTPChunkedProcessor)TempObj;
			}

			{
				Object TempObj = FRespCompressedProcessor;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FRespCompressedProcessor = (TElHTTPCompressedProcessor)TempObj;
			}

			{
				Object TempObj = FRespTransCompressedProcessor;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FRespTransCompressedProcessor = (TElHTTPCompressedProcessor)TempObj;
			}

			{
				Object TempObj = FRequCompressedProcessor;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FRequCompressedProcessor = (TElHTTPCompressedProcessor)TempObj;
			}

            if (FTransferEncodings != null)
            {
				{
					Object TempObj = FTransferEncodings;
					SBUtils.__Global.FreeAndNil(ref TempObj);
					FTransferEncodings = (TElStringList)TempObj;
				}
            }

            SBHTTPAuth.__Global.AuthTerm(ref oSeq);
            SBHTTPAuth.__Global.AuthTerm(ref pSeq);

			FCustomRequestMethod = "";
			SBUtils.__Global.ReleaseArray(ref FBuffer);
			FHTTPProxyHost = "";
			FHTTPProxyUsername = "";
			FHTTPProxyPassword = "";
			FServerReasonPhrase = "";
			FPrevHost = "";
			FTargetHost = "";
			FURL = "";
			FURLBase = "";
			FURLBase2 = "";
			FRelocationURL = "";
			FOutputStream = null;
			SBUtils.__Global.ReleaseArray(ref FDelimiter);
			{
				Object TempObj = FAuthHeadersMap;
				SBUtils.__Global.FreeAndNil(ref TempObj);
				FAuthHeadersMap = (SBDictionary.TElDictionary)TempObj;
			}
			base.Destroy();
		}

		/// <summary>
		/// Opens a WebSocket connection: a separate HTTP/1.1 client copies this client's network,
		/// proxy, TLS and auth settings and sends a Get with upgrade headers. Success needs status
		/// 101 and a matching Sec-WebSocket-Accept; the connection then goes to the new WebSocket
		/// client, returned with the socket. Returns 101 on success, the server status when it is
		/// not 101, or -1 when the upgrade headers do not check out.
		/// </summary>
		public int StartWS(string URL, out TElWebSocketClient WSClient, out TElSocket Socket)
		{
			int result = -1;
			TElWebSocketClient WS = null;
			WSClient = null;
			Socket = null;
			// The helper client keeps this client's request state and streams untouched.
			TElHTTPSClient HTTPClient = new TElHTTPSClient();
            try
            {
				HTTPClient.CertStorage = CertStorage;
				HTTPClient.ClientCertStorage = ClientCertStorage;
				HTTPClient.CookieManager = CookieManager;
				HTTPClient.DNS.Assign(DNS);
				HTTPClient.OnDNSKeyNeeded += this.FOnDNSKeyNeeded;
				HTTPClient.OnDNSKeyValidate += this.FOnDNSKeyValidate;
				HTTPClient.OnDNSResolve += this.FOnDNSResolve;
				HTTPClient.HTTPProxyAuthentication = HTTPProxyAuthentication;
				HTTPClient.HTTPProxyHost = HTTPProxyHost;
				HTTPClient.HTTPProxyPassword = HTTPProxyPassword;
				HTTPClient.HTTPProxyPort = HTTPProxyPort;
				HTTPClient.HTTPProxyUsername = HTTPProxyUsername;
				HTTPClient.HTTPProxyRequestHeaders.Assign(HTTPProxyRequestHeaders);
				HTTPClient.UseHTTPProxy = UseHTTPProxy;
				// The upgrade handshake needs HTTP/1.1 regardless of this client's own version
				// setting.
				HTTPClient.HTTPVersion = TSBHTTPVersion.hvHTTP11;
				HTTPClient.LocalAddress = LocalAddress;
				HTTPClient.LocalPort = LocalPort;
				HTTPClient.MaxRedirections = MaxRedirections;
				HTTPClient.RenegotiationAttackPreventionMode = RenegotiationAttackPreventionMode;
				HTTPClient.RequestParameters.UserAgent = RequestParameters.UserAgent;
				HTTPClient.SocketBinding.Assign(SocketBinding);
				HTTPClient.SocketTimeout = SocketTimeout;
				HTTPClient.SocksAuthentication = SocksAuthentication;
				HTTPClient.SocksPassword = SocksPassword;
				HTTPClient.SocksPort = SocksPort;
				HTTPClient.SocksResolveAddress = SocksResolveAddress;
				HTTPClient.SocksServer = SocksServer;
				HTTPClient.SocksUseIPv6 = SocksUseIPv6;
				HTTPClient.SocksUserCode = SocksUserCode;
				HTTPClient.SocksVersion = SocksVersion;
				HTTPClient.UseSocks = UseSocks;
				HTTPClient.SSLEnabled = SSLEnabled;
				HTTPClient.SuppressRedirectionContent = SuppressRedirectionContent;
				HTTPClient.UseDigestAuth = UseDigestAuth;
				HTTPClient.UseIPv6 = UseIPv6;
				HTTPClient.UseNTLMAuth = UseNTLMAuth;
				HTTPClient.Versions = Versions;
				HTTPClient.WebTunnelAddress = WebTunnelAddress;
				HTTPClient.WebTunnelAuthentication = WebTunnelAuthentication;
				HTTPClient.WebTunnelPassword = WebTunnelPassword;
				HTTPClient.WebTunnelPort = WebTunnelPort;
				HTTPClient.WebTunnelRequestHeaders.Assign(WebTunnelRequestHeaders);
				HTTPClient.WebTunnelUserId = WebTunnelUserId;
				HTTPClient.UseWebTunneling = UseWebTunneling;

				HTTPClient.OnCertificateChoose += this.FOnCertificateChoose;
				HTTPClient.OnCertificateNeededEx += this.FOnCertificateNeededEx;
				HTTPClient.OnCertificateStatus += this.FOnCertificateStatus;
				HTTPClient.OnCertificateValidate += this.FOnCertificateValidate;

				HTTPClient.OnBeforeWebSocketClientUsed += this.FOnBeforeWebSocketClientUsed;
				HTTPClient.OnWebSocketConnectionEstablished += this.FOnWebSocketConnectionEstablished;

				WS = new TElWebSocketClient();
                WS.ParentObject = HTTPClient;

				DoBeforeWebSocketClientUsed(WS, HTTPClient);

				// The nonce is kept so the server's Sec-WebSocket-Accept can be checked against
				// the value derived from it.
				string nonce = WS.GetMetaClass().CreateWebSocketKey();

				// A Connection value overrides the keep-alive policy in SetUpHeaders, so the
				// header is sent exactly as "Upgrade".
				HTTPClient.RequestParameters.Connection = "Upgrade";
				HTTPClient.RequestParameters.CustomHeaders.Add("Upgrade: websocket");
				HTTPClient.RequestParameters.CustomHeaders.Add("Sec-WebSocket-Version: 13");
				HTTPClient.RequestParameters.CustomHeaders.Add("Sec-WebSocket-Key: " + nonce);

				var protocols = WS.ProtocolStr;
				if (!string.IsNullOrEmpty(protocols))
				{
					HTTPClient.RequestParameters.CustomHeaders.Add("Sec-WebSocket-Protocol: " + protocols);
				}

				protocols = WS.ExtensionsStr;
				if (!string.IsNullOrEmpty(protocols))
				{
					HTTPClient.RequestParameters.CustomHeaders.Add("Sec-WebSocket-Extensions: " + protocols);
				}

				result = HTTPClient.Get(URL);
				// Any status other than 101 is returned as is, and the finally block closes the
				// helper client and frees the WebSocket object.
				if (result != 101)
				{
					return result;
				}

				string hdr = TElHTTPUtils.GetHeaderByName(HTTPClient.ResponseHeaders, "Upgrade");
				string hdr2 = TElHTTPUtils.GetHeaderByName(HTTPClient.ResponseHeaders, "Connection");
				// Accepts only when Upgrade contains websocket, Connection contains upgrade (both
				// case-insensitive substrings) and Sec-WebSocket-Accept equals the value derived
				// from the nonce.
				if (hdr.ToUpper(CultureInfo.InvariantCulture).IndexOf("WEBSOCKET") < 0 ||
					hdr2.ToUpper(CultureInfo.InvariantCulture).IndexOf("UPGRADE") < 0 ||
					(!SBStrUtils.__Global.StringEquals(TElHTTPUtils.GetHeaderByName(HTTPClient.ResponseHeaders, "Sec-WebSocket-Accept"), WS.GetMetaClass().CreateWebSocketAccept(nonce))))
				{
					result = -1;
					return result;
				}

				WS.PeerSubProtocolStr = TElHTTPUtils.GetHeaderByName(HTTPClient.ResponseHeaders, "Sec-WebSocket-Protocol");
				WS.PeerExtensionsStr = TElHTTPUtils.GetHeaderByName(HTTPClient.ResponseHeaders, "Sec-WebSocket-Extensions");

				// The helper client stops consuming socket data so that the WebSocket client,
				// given the same underlying client, reads every later frame.
				HTTPClient.RemoveInputDataHandler();
				WS.SetControl(HTTPClient.Client);

				DoWebSocketConnectionEstablished(WS);

				WSClient = WS;
				Socket = HTTPClient.InternalSocket;
			}
			finally
			{
				// Cleanup runs only when result is not 101, which covers early returns and
				// exceptions alike.
				if (result != 101)
				{
					HTTPClient.Close(true);
					{
						Object TempObj = WS;
						SBUtils.__Global.FreeAndNil(ref TempObj);
						WS = (TElWebSocketClient)TempObj;
					}
				}
			}

            return result;
		}

		/// <summary>
		/// Sends a request with the given verb and no body, using method code 0.
		/// </summary>
		public int CustomRequest(string URL, string Method)
		{
			TElHTTPSClient This = this;
			FDataStreams.Clear();
			FRequestParameters.ContentLength = -1;
			FCustomRequestMethod = Method;
			return This.PerformRequest(0, URL);
		}

		public int CustomRequest(string URL, string Method, Stream Content, bool CloseStream = false)
		{
			TElHTTPSClient This = this;
			FDataStreams.Clear();
			FDataStreams.Add(new TElDataStream(Content, CloseStream));
			// Content-Length comes from the stream, so the stream must support Length.
			FRequestParameters.ContentLength = Content.Length;
			FCustomRequestMethod = Method;
			return This.PerformRequest(0, URL);
		}

		//GET
		public int Get(string URL)
		{
			// Get and the next four methods send no body; any previously queued streams are
			// dropped without being freed.
			TElHTTPSClient This = this;
			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(1, URL);
		}
		//HEAD
		public int Head(string URL)
		{
			TElHTTPSClient This = this;
			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(3, URL);
		}
		//OPTIONS
		public int Options(string URL)
		{
			TElHTTPSClient This = this;
			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(4, URL);
		}
		//DELETE
		public int Delete(string URL)
		{
			TElHTTPSClient This = this;
			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(5, URL);
		}
		//TRACE

		public int Trace(string URL)
		{
			TElHTTPSClient This = this;
			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(6, URL);
		}
		//POST

		public int Post(string URL)
		{
			// Post whose body comes only from OnDynamicDataNeeded; with no known length it is sent
			// chunked.
			TElHTTPSClient This = this;
			FReadUsingEvent = true;
			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(2, URL);
		}
		
		/// <summary>
		/// The string is sent as UTF-8 bytes, and the length is worked out from the stream in
		/// InitiateRequest.
		/// </summary>
		public int Post(string URL, string Content)
		{
			TElHTTPSClient This = this;
			MemoryStream MemStream = new MemoryStream();
			byte[] tmpBuf = SBStrUtils.__Global.StrToUTF8(Content);
			MemStream.Write(tmpBuf, 0, (tmpBuf != null) ? tmpBuf.Length : 0);
			SBUtils.__Global.ReleaseArray(ref tmpBuf);
			MemStream.Position = 0;

			FDataStreams.Clear();
			FDataStreams.Add(new TElDataStream(MemStream, true));
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(2, URL);
		}

		public int Post(string URL, byte[] Content)
		{
			TElHTTPSClient This = this;
			MemoryStream MemStream = new MemoryStream();
			MemStream.Write(Content, 0, (Content != null) ? Content.Length : 0);
			MemStream.Position = 0;

			FDataStreams.Clear();
			FDataStreams.Add(new TElDataStream(MemStream, true));
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(2, URL);
		}

		/// <summary>
		/// A caller stream is read from its current position; CloseStream decides whether it is
		/// closed once sent.
		/// </summary>
		public int Post(string URL, Stream Content, bool CloseStream = false)
		{
			TElHTTPSClient This = this;
			FDataStreams.Clear();
			FDataStreams.Add(new TElDataStream(Content, CloseStream));
			FRequestParameters.ContentLength = (-1);
			return This.PerformRequest(2, URL);
		}

		/// <summary>
		/// Overload without a charset; non-ASCII field and file names are then encoded as UTF-8
		/// encoded words.
		/// </summary>
		public int PostWebForm(string URL, TElStringList Fields, string FileField = "", string FileName = "", Stream FileStream = null, string ContentType="", bool CloseStream = false)
		{
			TElHTTPSClient This = this;
			return This.PostWebForm(URL, Fields, FileField, FileName, FileStream, ContentType, CloseStream, "");
		}
		
		/// <summary>
		/// Posts fields as multipart/form-data when a file stream is given, and as
		/// application/x-www-form-urlencoded otherwise. The multipart body is queued as separate
		/// streams (field parts, file part header, the file itself, closing boundary) so the file
		/// is read in batches instead of being copied into memory.
		/// </summary>
		public int PostWebForm(string URL, TElStringList Fields, string FileField, string FileName, Stream FileStream, string ContentType, bool CloseStream, string Charset)
		{
			TElHTTPSClient This = this;
			string Boundary = null;
			string S0 = null, S1 = null;
			bool ValueExists = false;

			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);

			int stop;
			int i;
			byte[] b = null;
			byte[] d2; byte[] d3;
			MemoryStream t;
			if (FileStream != null)
			{
				if (SBStrUtils.__Global.StringIsEmpty(ContentType))
					ContentType = "application/octet-stream";
				// The Content-Type boundary parameter drops the first two characters of Boundary,
				// since the body lines add them in front of it.
				Boundary = "-----------------------------114782935826962";
				FRequestParameters.ContentType = "multipart/form-data; boundary=" + SBStrUtils.__Global.StringSubstring(Boundary, 2, Boundary.Length-2);
				SBUtils.__Global.SetLength(ref b, 0);
				// Entries without a value become fields with an empty value.
				if (Fields != null && Fields.Count>0)
				{
					stop = Fields.Count-1;
					for (i = 0; i <= stop; i++)
					{
						This.SplitParam(Fields[i], ref S0, ref S1, ref ValueExists);
						if (!ValueExists)
							S1 = "";
						S0 = This.EncodeFormData(S0, S1, Boundary);
						d2 = b;
						d3 = SBUtils.__Global.BytesOfString(S0);
						b = SBUtils.__Global.SBConcatArrays(d2, d3);
						SBUtils.__Global.ReleaseArray(ref d2);
						SBUtils.__Global.ReleaseArray(ref d3);
					}
				}

				t = new MemoryStream();
				t.Write(b, 0, (b != null) ? b.Length : 0);
				SBUtils.__Global.ReleaseArray(ref b);
				t.Position = 0;
				FDataStreams.Add(new TElDataStream(t, true));

				t = new MemoryStream();

				b = SBUtils.__Global.BytesOfString(Boundary+"\r\n"+
					"Content-Disposition: form-data; "+
					"name=\""+This.EncodeFieldValue(FileField, Charset)+"\"; "+
					"filename=\""+This.EncodeFieldValue(FileName, Charset)+"\""+"\r\n"+
					"Content-Type: "+ContentType+"\r\n\r\n");
				t.Write(b, 0, (b != null) ? b.Length : 0);
				t.Position = 0;
				FDataStreams.Add(new TElDataStream(t, true));

				// The file stream is queued as given; CloseStream decides whether it is closed
				// once sent.
				FDataStreams.Add(new TElDataStream(FileStream, CloseStream));

				b = SBUtils.__Global.BytesOfString("\r\n"+Boundary+"--"+"\r\n");
				t = new MemoryStream();
				t.Write(b, 0, (b != null) ? b.Length : 0);
				SBUtils.__Global.ReleaseArray(ref b);
				t.Position = 0;
				FDataStreams.Add(new TElDataStream(t, true));
			}
			else
			{
				// A caller Content-Type overrides the urlencoded default without changing how the
				// body is encoded.
				if (SBStrUtils.__Global.StringIsEmpty(ContentType))
					FRequestParameters.ContentType = "application/x-www-form-urlencoded";
				else
					FRequestParameters.ContentType = ContentType;
				if (Fields != null)
				{
					SBUtils.__Global.SetLength(ref b, 0);
					stop = Fields.Count-1;
					for (i = 0; i <= stop; i++)
					{
						This.SplitParam(Fields[i], ref S0, ref S1, ref ValueExists);
						// Names and values are URL-encoded separately in the given charset;
						// entries are joined with "&", so ["a=1", "b"] give "a=1&b".
						if (ValueExists)
						{
							S0 = SBEncoding.__Global.URLEncode(S0, Charset)+"="+SBEncoding.__Global.URLEncode(S1, Charset);
						}
						else
						{
							// A bare name ending in '=' keeps the '=' after its encoded name.
							if (S0[S0.Length-1]=='=')
							{
								S1 = SBStrUtils.__Global.StringSubstring(S0, 0, S0.Length-1);
								S0 = SBEncoding.__Global.URLEncode(S1, Charset) + "=";
								SBUtils.__Global.ReleaseString(ref S1);
							}
							else
							{
								S0 = SBEncoding.__Global.URLEncode(S0, Charset);
							}
						}
						d2 = b;
						if (i==0)
							d3 = SBUtils.__Global.BytesOfString(S0);
						else
							d3 = SBUtils.__Global.BytesOfString("&"+S0);
						b = SBUtils.__Global.SBConcatArrays(d2, d3);
						SBUtils.__Global.ReleaseArray(ref d2);
						SBUtils.__Global.ReleaseArray(ref d3);
					}

					t = new MemoryStream();
					t.Write(b, 0, (b != null) ? b.Length : 0);
					SBUtils.__Global.ReleaseArray(ref b);
					t.Position = 0;
					FDataStreams.Add(new TElDataStream(t, true));
				}
			}

			// Posts with method code 2 after all body streams are queued.
			int result = This.PerformRequest(2, URL);
			SBUtils.__Global.ReleaseString(ref Boundary);
			SBUtils.__Global.ReleaseString(ref S0);
			SBUtils.__Global.ReleaseString(ref S1);
			SBUtils.__Global.ReleaseString(ref S0);
			return result;
		}

		/// <summary>
		/// Shorthand without related-part parameters or charset.
		/// </summary>
		public int PostMultipart(string URL, TSBHTTPMultipartMode MultipartMode, TElHTTPMultipartList PartsList)
		{
			TElHTTPSClient This = this;
			return This.PostMultipart(URL, MultipartMode, "", "", "", PartsList);
		}

		public int PostMultipart(string URL, TSBHTTPMultipartMode MultipartMode, string RelatedStart, string RelatedStartInfo, string RelatedType, TElHTTPMultipartList PartsList)
		{
			TElHTTPSClient This = this;
			return This.PostMultipart(URL, MultipartMode, RelatedStart, RelatedStartInfo, RelatedType, PartsList, "");
		}

		/// <summary>
		/// Posts PartsList as a multipart body: each part gets a boundary line and headers from
		/// FormatPartHeader, followed by its field value or its stream, and the body ends with the
		/// closing boundary. Related mode adds start, start-info and type parameters to
		/// Content-Type; form mode uses multipart/form-data.
		/// </summary>
		public int PostMultipart(string URL, TSBHTTPMultipartMode MultipartMode, string RelatedStart, string RelatedStartInfo, string RelatedType, TElHTTPMultipartList PartsList, string Charset)
		{
			TElHTTPSClient This = this;
			string Boundary;
			string PartHeaders = null;

			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);

			// An empty or null part list is rejected before anything is queued.
			if (PartsList == null || PartsList.Count == 0)
				throw new EElHTTPSError("Invalid PartsList parameter");

			Boundary = "-----------------------------114781935816962";

			if (MultipartMode == TSBHTTPMultipartMode.mmRelated)
			{
				PartHeaders = "multipart/related; boundary=" + SBStrUtils.__Global.StringSubstring(Boundary, 2, Boundary.Length-2) + "; start=\"" + 
					RelatedStart + "\"";
				if (!string.IsNullOrEmpty(RelatedStartInfo))
					PartHeaders = PartHeaders + "; start-info=\"" + RelatedStartInfo + "\"";
				if (!string.IsNullOrEmpty(RelatedType))
					PartHeaders = PartHeaders + "; type=\"" + RelatedType + "\"";
				FRequestParameters.ContentType = PartHeaders;
			}
			else if (MultipartMode == TSBHTTPMultipartMode.mmForm)
			{
				FRequestParameters.ContentType = "multipart/form-data; boundary=" + SBStrUtils.__Global.StringSubstring(Boundary, 2, Boundary.Length-2);
			}

			int stop = PartsList.Count-1;
			int i;
			TElHTTPMultipartPart Part;
			byte[] b;
			for (i = 0; i <= stop; i++)
			{
				Part = PartsList[i];
				PartHeaders = Boundary + "\r\n";
				PartHeaders = PartHeaders + This.FormatPartHeader(Part, MultipartMode, Charset)+"\r\n";
				// Parts after the first begin with CRLF so the previous part's data ends before
				// the next boundary.
				if (i > 0)
					PartHeaders = "\r\n" + PartHeaders;
				// Stream parts are queued separately after their headers so their data is read
				// during sending, while value parts are joined with their headers into one array.
				if (Part.Stream != null)
				{
					b = SBUtils.__Global.BytesOfString(PartHeaders);
					FDataStreams.Add(new TElDataStream(b));
					FDataStreams.Add(new TElDataStream(Part.Stream, Part.CloseStream));
				}
				else
				{
					b = SBUtils.__Global.BytesOfString(PartHeaders + Part.FieldValue);
					FDataStreams.Add(new TElDataStream(b));
				}
			}
			b = SBUtils.__Global.BytesOfString("\r\n"+Boundary+"--"+"\r\n");
			FDataStreams.Add(new TElDataStream(b));
			SBUtils.__Global.ReleaseArray(ref b);
			SBUtils.__Global.ReleaseString(ref Boundary);
			SBUtils.__Global.ReleaseString(ref PartHeaders);
			return This.PerformRequest(2, URL);
		}


		//PUT
		public int Put(string URL)
		{
			// Put with a dynamic body of unknown length, which is then sent chunked.
			TElHTTPSClient This = this;
			return This.Put(URL, -1);
		}

		/// <summary>
		/// A known length is sent as Content-Length, avoiding chunked encoding for the dynamic
		/// body.
		/// </summary>
		public int Put(string URL, long ContentLength)
		{
			TElHTTPSClient This = this;
			FReadUsingEvent = true;
			FDataStreams.Clear();
			FRequestParameters.ContentLength = ContentLength;
			return This.PerformRequest(7, URL);

		}

		/// <summary>
		/// Put overloads mirror Post: the content is copied into a memory stream freed after
		/// sending, and the length is worked out in InitiateRequest.
		/// </summary>
		public int Put(string URL, string Content)
		{
			TElHTTPSClient This = this;
            MemoryStream MemStream = new MemoryStream();
			byte[] tmpBuf = SBStrUtils.__Global.StrToUTF8(Content);
			MemStream.Write(tmpBuf, 0, (tmpBuf != null) ? tmpBuf.Length : 0);
            SBUtils.__Global.ReleaseArray(ref tmpBuf);
            MemStream.Position = 0;

			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			FDataStreams.Add(new TElDataStream(MemStream, true));
			return This.PerformRequest(7, URL);
		}

		public int Put(string URL, byte[] Content)
		{
			TElHTTPSClient This = this;
            MemoryStream MemStream = new MemoryStream();
            MemStream.Write(Content, 0, (Content != null) ? Content.Length : 0);
            MemStream.Position = 0;

			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			FDataStreams.Add(new TElDataStream(MemStream, true));
			return This.PerformRequest(7, URL);
		}

		/// <summary>
		/// Only Count bytes starting at StartIndex are sent.
		/// </summary>
		public int Put(string URL, byte[] Content, int StartIndex, int Count)
		{
			TElHTTPSClient This = this;
            MemoryStream MemStream = new MemoryStream();
            MemStream.Write(Content, StartIndex, Count);
            MemStream.Position = 0;

			FDataStreams.Clear();
			FRequestParameters.ContentLength = (-1);
			FDataStreams.Add(new TElDataStream(MemStream, true));
			return This.PerformRequest(7, URL);
		}

		/// <summary>
		/// A caller stream is read from its current position and closed after sending only when
		/// CloseStream is set.
		/// </summary>
		public int Put(string URL, Stream Content, bool CloseStream = false)
		{
			TElHTTPSClient This = this;
			FRequestParameters.ContentLength = (-1);
			FDataStreams.Clear();
			FDataStreams.Add(new TElDataStream(Content, CloseStream));
			return This.PerformRequest(7, URL);
		}

		/// <summary>
		/// Stops the current request: disposes queued and sent streams, closes the connection, and
		/// clears FDoReconnect so PerformRequest does not start another pass.
		/// </summary>
		public void CancelRequest()
		{
			TElHTTPSClient This = this;
			This.MoveStreamsToSent(true, true);
			This.FreeAfterReceiving();
			Close(false);
			FDoReconnect = false;
		}

		public string GetHeaderByName(TElStringList Headers, string Header)
		{
			return TElHTTPUtils.GetHeaderByName(Headers, Header);
		}

        public void GetHeadersByName(TElStringList Headers, string Header, TElStringList Res)
        {
            TElHTTPUtils.GetHeadersByName(Headers, Header, Res);
        }

		/// <summary>
		/// Replaces or adds a header line through TElHTTPUtils.
		/// </summary>
		public void SetHeaderByName(TElStringList Headers, string Header, string Value)
		{
			TElHTTPUtils.SetHeaderByName(Headers, Header, Value);
		}

		/// <summary>
		/// SetUpHeaders clears RequestHeaders at the start of every request, so values set this way
		/// outside a request are lost; RequestParameters.CustomHeaders persists.
		/// </summary>
		public void SetRequestHeader(string Header, string Value)
		{
			TElHTTPSClient This = this;
			This.SetHeaderByName(FRequestHeaders, Header, Value);
		}

		public void ClearRequest()
		{
			FRequestHeaders.Clear();
			FRequestCookies.Clear();
		}

		public void ClearResponse()
		{
			FResponseHeaders.Clear();
			FResponseCookies.Clear();
		}
        /// <summary>
        /// Forgets every cached Authorization header, so the next request to each URL negotiates
        /// again.
        /// </summary>
        public void ClearAuthCache()
        {
            FAuthHeadersMap.Clear();
        }

		/// <summary>
		/// Server authentication offers that AuthModifyBefore consumes; the next property holds the
		/// proxy's.
		/// </summary>
		protected internal TElStringList AuthorizationRequest
		{
            get
			{
				return FDoAuthor;
			}
		}
		
		protected internal TElStringList ProxyAuthRequest
		{
            get
			{
				return FPDoAuthor;
			}
		}

		public TElStringList RequestHeaders
		{
            get
			{
                return FRequestHeaders;
			}
		}

		public TElStringList ResponseHeaders
		{
            get
			{
                return FResponseHeaders;
			}
		}

		public TElStringList RequestCookies
		{
            get
			{
                return FRequestCookies;
			}
		}

		public TElStringList ResponseCookies
		{
            get
			{
                return FResponseCookies;
			}
		}

		/// <summary>
		/// Status of the last parsed response; PerformRequest also returns it.
		/// </summary>
		public int ServerStatusCode
		{
            get
			{
                return FServerStatusCode;
			}
		}
		
		public string ServerReasonPhrase
		{
            get
			{
                return FServerReasonPhrase;
			}
		}
		
		/// <summary>
		/// Response body length from the header, -1 when unknown, or 0 for methods without a body.
		/// </summary>
		public long ContentLength
		{
            get
			{
                return FContentLength;
			}
		}
		
		public DateTime Date
		{
            get
			{
                return FDate;
			}
		}

        /// <summary>
        /// Every delivered body block is written here as it arrives; the client does not close the
        /// stream.
        /// </summary>
        public Stream OutputStream
        {
            get
            {
                return FOutputStream;
            }

            set
            {
                SetOutputStream(value);
            }
        }
		/// <summary>
		/// Encryption default for URLs without a recognised scheme, also passed to cookie lookup.
		/// </summary>
		public bool SSLEnabled
		{
            get
			{
					return FSSLEnabled;
			}

            set
			{
				FSSLEnabled = value;
			}
		}
		
		/// <summary>
		/// Setting copies the given values into the existing object.
		/// </summary>
		public TElHTTPRequestParams RequestParameters
		{
            get
			{
			return FRequestParameters;
			}

            set
			{
				TElHTTPSClient This = this;
                This.SetRequestParameters(value);
			}
		}

		public int RequestCompressionLevel
		{
            get
			{
			return FRequestCompressionLevel;
			}

            set
			{
				FRequestCompressionLevel = value;
			}
		}

		public bool RequestCompressionGZip
		{
            get
			{
			return FRequestCompressionGZip;
			}

            set
			{
				FRequestCompressionGZip = value;
			}
		}

		/// <summary>
		/// NTLM and Digest authentication switch this to prefer keep-alive when headers are built.
		/// </summary>
		public TSBHTTPKeepAlivePolicy KeepAlivePolicy
		{
            get
			{
			return FKeepAlivePolicy;
			}

            set
			{
				FKeepAlivePolicy = value;
			}
		}
		
		/// <summary>
		/// -1 allows unlimited redirects; lower values are ignored.
		/// </summary>
		public int MaxRedirections
		{
            get
			{
			return FMaxRedirections;
			}

            set
			{
				TElHTTPSClient This = this;
                This.SetMaxRedirections(value);
			}
		}

		public bool SuppressRedirectionContent
		{
            get
			{
			return FSuppressRedirectionContent;
			}

            set
			{
				FSuppressRedirectionContent = value;
			}
		}

		public TSBHTTPVersion HTTPVersion
		{
            get
			{
			return FVersion;
			}

            set
			{
				FVersion = value;
			}
		}

		public bool UseNTLMAuth
		{
            get
			{
			return FNTLMAuth;
			}

            set
			{
				FNTLMAuth = value;
			}
		}

		public bool UseDigestAuth
		{
            get
			{
			return FDigestAuth;
			}

            set
			{
				FDigestAuth = value;
			}
		}

	    /// <summary>
	    /// When on, a successfully negotiated Authorization header is cached per URL and replayed.
	    /// </summary>
	    public bool PersistentAuthHeader
	    {
            get
			{
			return FPersistentAuthHeader;
			}

            set
			{
				FPersistentAuthHeader = value;
			}
	    }

		/// <summary>
		/// Starts NTLM before the server has issued any challenge.
		/// </summary>
		public bool ForceNTLMAuth
		{
            get
			{
			return FForceNTLMAuth;
			}

            set
			{
				FForceNTLMAuth = value;
			}
		}

        /// <summary>
        /// When on and no explicit Authorization is set, RequestParameters.Password is sent as a
        /// Bearer token.
        /// </summary>
        [DefaultValue(false)]
        public bool UseOAuth2
        {
            get
            {
            return FUseOAuth2;
            }

            set
            {
                FUseOAuth2 = value;
            }
        }

		/// <summary>
		/// Values of 0 or below are ignored.
		/// </summary>
		public int SendBufferSize
		{
            get
			{
				return FSendBufferSize;
			}

            set
			{
				TElHTTPSClient This = this;
                This.SetSendBufferSize(value);
			}
		}

		/// <summary>
		/// Enables gzip/deflate Accept-Encoding and, together with RequestCompressionLevel,
		/// compression of request bodies.
		/// </summary>
		public bool UseCompression
		{
            get
			{
				return FUseCompression;
			}

            set
			{
				FUseCompression = value;
			}
		}

		/// <summary>
		/// Delegates to the base class accessors.
		/// </summary>
		protected override bool UseIPv6
		{
			get
			{
                TElHTTPSClient This = this;
                return This.GetUseIPv6();
			}

			set
			{
                TElHTTPSClient This = this;
                This.SetUseIPv6(value);
			}
		}

		public TElCookieManager CookieManager
		{
            get
			{
				return FCookieManager;
			}

            set
			{
				TElHTTPSClient This = this;
                This.SetCookieManager(value);
			}
		}


        /// <summary>
        /// When on, Post, Put and custom bodies are held back until the server answers 100 or sends
        /// a final response.
        /// </summary>
        public bool Use100Continue
        {
            get
            {
                return FUse100Continue;
            }

            set
            {
                FUse100Continue = value;
            }
        }

		public TElCustomSAMLAdapter SAMLAdapter
		{
            get
			{
			return FSAMLAdapter;
			}

            set
			{
				FSAMLAdapter = value;
			}
		}

		public string HTTPProxyUsername
		{
            get
			{
			return FHTTPProxyUsername;
			}

            set
			{
				FHTTPProxyUsername = value;
			}
		}

		public string HTTPProxyPassword
		{
            get
			{
			return FHTTPProxyPassword;
			}

            set
			{
				FHTTPProxyPassword = value;
			}
		}

		public string HTTPProxyHost
		{
            get
			{
			return FHTTPProxyHost;
			}

            set
			{
				FHTTPProxyHost = value;
			}
		}

		/// <summary>
		/// Values outside 1 to 65535 are ignored.
		/// </summary>
		public int HTTPProxyPort
		{
            get
			{
			return FHTTPProxyPort;
			}

            set
			{
				TElHTTPSClient This = this;
                This.SetHTTPProxyPort(value);
			}
		}

		/// <summary>
		/// Copied into the tunnel settings when https goes through the HTTP proxy.
		/// </summary>
		public TElStringList HTTPProxyRequestHeaders
		{
            get
			{
			    return FHTTPProxyRequestHeaders;
			}
		}

		/// <summary>
		/// Mode 1 sends Basic proxy credentials up front; modes 2 and 3 take part in the Digest and
		/// NTLM challenge handling.
		/// </summary>
		public int HTTPProxyAuthentication
		{
            get
			{
			return FHTTPProxyAuthentication;
			}

            set
			{
				FHTTPProxyAuthentication = value;
			}
		}

		public bool UseHTTPProxy
		{
            get
			{
			return FUseHTTPProxy;
			}

            set
			{
				FUseHTTPProxy = value;
			}
		}


        /// <summary>
        /// When on, unknown Transfer-Encoding tokens without a handler are passed through undecoded
        /// instead of failing the response.
        /// </summary>
        public bool IgnoreUnknownTransferEncodings
        {
            get
            {
                return FIgnoreUnknownTransferEncodings;
            }

            set
            {
                FIgnoreUnknownTransferEncodings = value;
            }
        }

		/// <summary>
		/// Event accessors combine and remove delegates on the backing fields; each is fired by the
		/// matching Do method.
		/// </summary>
		public event TSBHTTPBeforeWebSocketClientUsedEvent OnBeforeWebSocketClientUsed
		{
            add
			{
					FOnBeforeWebSocketClientUsed = (TSBHTTPBeforeWebSocketClientUsedEvent)Delegate.Combine(FOnBeforeWebSocketClientUsed, value);
			}

            remove
			{
					FOnBeforeWebSocketClientUsed = (TSBHTTPBeforeWebSocketClientUsedEvent)Delegate.Remove(FOnBeforeWebSocketClientUsed, value);
			}
		}

		public event TSBHTTPWebSocketConnectionEstablishedEvent OnWebSocketConnectionEstablished
		{
            add
			{
					FOnWebSocketConnectionEstablished = (TSBHTTPWebSocketConnectionEstablishedEvent)Delegate.Combine(FOnWebSocketConnectionEstablished, value);
			}

            remove
			{
					FOnWebSocketConnectionEstablished = (TSBHTTPWebSocketConnectionEstablishedEvent)Delegate.Remove(FOnWebSocketConnectionEstablished, value);
			}
		}

		public event TSBHTTPCookieEvent OnCookie
		{
            add
			{
					FOnCookie = (TSBHTTPCookieEvent)Delegate.Combine(FOnCookie, value);
			}

            remove
			{
					FOnCookie = (TSBHTTPCookieEvent)Delegate.Remove(FOnCookie, value);
			}
		}

		public event TSBDataEvent OnData
		{
            add
			{
					FOnData = (TSBDataEvent)Delegate.Combine(FOnData, value);
			}

            remove
			{
					FOnData = (TSBDataEvent)Delegate.Remove(FOnData, value);
			}
		}

		public event TNotifyEvent OnDocumentBegin
		{
            add
			{
					FOnDocumentBegin = (TNotifyEvent)Delegate.Combine(FOnDocumentBegin, value);
			}

            remove
			{
					FOnDocumentBegin = (TNotifyEvent)Delegate.Remove(FOnDocumentBegin, value);
			}
		}

		public event TNotifyEvent OnDocumentEnd
		{
            add
			{
					FOnDocumentEnd = (TNotifyEvent)Delegate.Combine(FOnDocumentEnd, value);
			}

            remove
			{
					FOnDocumentEnd = (TNotifyEvent)Delegate.Remove(FOnDocumentEnd, value);
			}
		}

		public event TSBHTTPHeadersEvent OnReceivingHeaders
		{
            add
			{
					FOnReceivingHeaders = (TSBHTTPHeadersEvent)Delegate.Combine(FOnReceivingHeaders, value);
			}

            remove
			{
					FOnReceivingHeaders = (TSBHTTPHeadersEvent)Delegate.Remove(FOnReceivingHeaders, value);
			}
		}

		public event TSBHTTPRedirectionEvent OnRedirection
		{
            add
			{
					FOnRedirection = (TSBHTTPRedirectionEvent)Delegate.Combine(FOnRedirection, value);
			}

            remove
			{
					FOnRedirection = (TSBHTTPRedirectionEvent)Delegate.Remove(FOnRedirection, value);
			}
		}

		public event TSBHTTPHeadersEvent OnPreparedHeaders
		{
            add
			{
					FOnPreparedHeaders = (TSBHTTPHeadersEvent)Delegate.Combine(FOnPreparedHeaders, value);
            }

            remove
			{
					FOnPreparedHeaders = (TSBHTTPHeadersEvent)Delegate.Remove(FOnPreparedHeaders, value);
			}
		}

		public event TSBProgressEvent OnProgress
		{
            add
			{
					FOnProgress = (TSBProgressEvent)Delegate.Combine(FOnProgress, value);
			}

            remove
			{
					FOnProgress = (TSBProgressEvent)Delegate.Remove(FOnProgress, value);
			}
		}

		public event TSBDataEvent OnSendData
		{
            add
			{
					FOnSendData = (TSBDataEvent)Delegate.Combine(FOnSendData, value);
			}

            remove
			{
					FOnSendData = (TSBDataEvent)Delegate.Remove(FOnSendData, value);
			}
		}

		public event TSBHTTPDynamicDataNeededEvent OnDynamicDataNeeded
		{
            add
			{
					FOnDynamicDataNeeded = (TSBHTTPDynamicDataNeededEvent)Delegate.Combine(FOnDynamicDataNeeded, value);
			}

            remove
			{
					FOnDynamicDataNeeded = (TSBHTTPDynamicDataNeededEvent)Delegate.Remove(FOnDynamicDataNeeded, value);
			}
		}

       public event TSBHTTPUnsupportedTransferEncoding OnUnsupportedTransferEncoding
        {
            add
            {
                    FOnUnsupportedTransferEncoding = (TSBHTTPUnsupportedTransferEncoding)
                        Delegate.Combine(FOnUnsupportedTransferEncoding, value);
            }

            remove
            {
                    FOnUnsupportedTransferEncoding = (TSBHTTPUnsupportedTransferEncoding)
                        Delegate.Remove(FOnUnsupportedTransferEncoding, value);
            }
        }

		private string ExpandURL(string URL)
		{
			string proto = null;
			string host  = null;
			string path  = null;
			string frag  = null;
			string prm   = null;
			string empt  = null;
			string empt2 = null;
			ushort port  = 0;

			SBStrUtils.__Global.ParseURL(
				URL,
				true,
				ref proto,
				ref empt,
				ref empt2,
				ref host,
				ref port,
				ref path,
				ref frag,
				ref prm
				);

			string res = "";
			if (string.IsNullOrEmpty(host)) 
			{
				// Only path is present
				if (SBStrUtils.__Global.StringIndexOf(path, '/')<0)
				{
					// Relative path
					res = FURLBase2 + path + prm;
				}
				else 
				{
					// Absolute path
					res = FURLBase + path + prm;
				}
			}
			else 
			{
				// URL contains full URL
				res = URL;
			}
			proto = "";
			host = "";
			path = "";
			frag = "";
			prm = "";
			empt = "";
			empt2 = "";
			return res;
		}

		/// <summary>
		/// Prepares the next auth round on the same request: rewinds the body streams, closes the
		/// connection only when keep-alive is off, and sets FDoReconnect so PerformRequest runs
		/// another pass.
		/// </summary>
		private void ReturnConnectionAndUseNoRetry()
		{
			TElHTTPSClient This = this;
			This.ReturnSentStreams();
            if (!FCurrentKeepAlive)
            {
                base.DoClose(false);
            }
			FDoReconnect = true;
		}

		/// <summary>
		/// Returns the path up to and including its last slash, or an empty string without one;
		/// "/a/b/c.html" gives "/a/b/".
		/// </summary>
		private string ExtractBasePath(string Path)
		{
			int pos = SBStrUtils.__Global.SBRightPos("/", Path);
			string res;
			if (pos >= 0)
			{
				res = SBStrUtils.__Global.StringSubstring(Path, 0, pos+1);
			}
			else 
			{
				res = "";
			}
			return res;
		}

		/// <summary>
		/// Reports whether every queued stream can seek and so has a known length; any stream that
		/// cannot, or that throws while queried when DefaultExceptionHandler does not rethrow,
		/// makes the result false and leads InitiateRequest to chunk the body.
		/// </summary>
		private bool CanGetContentLength()
		{
			long res = 0;
			bool NoResult = false;

			int stop = FDataStreams.Count-1;
			for (int i = 0; i <= stop; i++)
			{
				try
				{
					if (!(FDataStreams[i] as TElDataStream).Stream.CanSeek)
					{
						NoResult = true;
						break;
					}
					else
					{
						res += (FDataStreams[i] as TElDataStream).Stream.Length;
					}
				}
				catch (Exception E)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(E))
						throw;
					NoResult = true;
					break;
				}
			}
			return !NoResult;
		}

		/// <summary>
		/// Closes the connection while FReportClosing is off, so the close is not reported as an
		/// ordinary disconnect, and turns reporting back on afterwards.
		/// </summary>
		private void Reopen()
		{
			FReportClosing = false;
            try 
			{
				Close(false);
			}
			catch (Exception E)
			{
				if (SBUtils.__Global.DefaultExceptionHandler(E))
					throw;
			}
			FReportClosing = true;
        }
        
		/// <summary>
		/// Builds the header text of one multipart part. In form mode without an explicit
		/// disposition it adds Content-Disposition with name and optional filename, encoding
		/// non-ASCII names; then the content headers the part sets, and finally its custom headers
		/// merged on top.
		/// </summary>
		private string FormatPartHeader(TElHTTPMultipartPart Part, TSBHTTPMultipartMode MultipartMode, string Charset)
		{
			TElHTTPSClient This = this;
			TElStringList Headers = new TElStringList();
			try
			{
                string t0;
				// An explicit ContentDisposition suppresses the generated one and is set further
				// down.
				if (string.IsNullOrEmpty(Part.ContentDisposition))
				{
					if (MultipartMode == TSBHTTPMultipartMode.mmForm)
					{
						t0 = "form-data; name=\""+This.EncodeFieldValue(Part.FieldName, Charset)+"\"";
						if (!string.IsNullOrEmpty(Part.Filename))
							t0 = t0+"; filename=\""+This.EncodeFieldValue(Part.Filename, Charset)+"\"";
						This.SetHeaderByName(Headers, "Content-Disposition", t0);
						SBUtils.__Global.ReleaseString(ref t0);
					}
				}

				if (!string.IsNullOrEmpty(Part.ContentType))
					This.SetHeaderByName(Headers, "Content-Type", Part.ContentType);
				if (!string.IsNullOrEmpty(Part.ContentID))
					This.SetHeaderByName(Headers, "Content-ID", Part.ContentID);
				if (!string.IsNullOrEmpty(Part.ContentTransferEncoding))
					This.SetHeaderByName(Headers, "Content-Transfer-Encoding", Part.ContentTransferEncoding);
				if (!string.IsNullOrEmpty(Part.ContentDescription))
					This.SetHeaderByName(Headers, "Content-Description", Part.ContentDescription);
				if (!string.IsNullOrEmpty(Part.ContentDisposition))
					This.SetHeaderByName(Headers, "Content-Disposition", Part.ContentDisposition);
				if (Part.CustomHeaders.Count > 0)
					TElHTTPUtils.MergeHeaders(Part.CustomHeaders, Headers);
				return Headers.Text;
			}
			finally
			{
				{
					Object TempObj = Headers;
					SBUtils.__Global.FreeAndNil(ref TempObj);
					Headers = (TElStringList)TempObj;
				}
			}
		}
	}
}
