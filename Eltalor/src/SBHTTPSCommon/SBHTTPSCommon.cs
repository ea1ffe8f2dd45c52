/*
 * Holds the data an HTTPS client passes around: request and response header values, byte ranges,
 * multipart form parts, a parameter record for adapter callbacks, and the error types the client
 * raises. Copying follows one pattern. Assign copies field by field, and header lists and ranges
 * are copied into the target's own instances. Clone builds a fresh object and calls Assign on it.
 * Each Destroy frees the lists and ranges its class created and calls the base Destroy last.
 * Header classes mark "not set" with -1, empty strings and zero-tick dates rather than null, so
 * readers must test for those markers.
 */
using System;
using SBHashFunction; 
using SBBlockCipher; 
using SBUtils; 
using SBConstants;
using SBStringList;
using System.IO;
using SBWebSocketCommon;

namespace SBHTTPSCommon
{
	/// <summary>
	/// Plain state carrier handed to a SAML adapter during an exchange: redirect and reconnect
	/// flags, target URLs, the server status and the stream lists.
	/// </summary>
	internal class TElHTTPSClientParams
	{
		protected bool FDoReconnect;
		protected bool FIntoDataRedirection;
		protected string FRelocationURL;
		protected int FRequestMethod;
		protected long FContentLength;
		protected string FContentType;
		/// <summary>
		/// These hold list references handed in through the setters, not copies, and the class has
		/// no Destroy, so nothing here ever frees them.
		/// </summary>
		protected TSBObjectList FSentStreams;
		protected TSBObjectList FDataStreams;
		protected int FServerStatusCode;
		protected string FURL;
		protected string FNewURL;
		protected bool FAllowRedirection;
		/// <summary>
		/// The setters store values unchecked, so whatever an adapter writes, a null URL included,
		/// is exactly what the caller reads back afterwards.
		/// </summary>
		public bool DoReconnect { get { return FDoReconnect; } set { FDoReconnect = value; } }
		public bool IntoDataRedirection { get { return FIntoDataRedirection; } set { FIntoDataRedirection = value; } }
		public string RelocationURL { get { return FRelocationURL; } set { FRelocationURL = value; } }
		public int RequestMethod { get { return FRequestMethod; } set { FRequestMethod = value; } }
		public long ContentLength { get { return FContentLength; } set { FContentLength = value; } }
		public string ContentType { get { return FContentType; } set { FContentType = value; } }
		public TSBObjectList SentStreams { get { return FSentStreams; } set { FSentStreams = value; } }
		public TSBObjectList DataStreams { get { return FDataStreams; } set { FDataStreams = value; } }
		public bool AllowRedirection { get { return FAllowRedirection; } set { FAllowRedirection = value; } }
		public string NewURL { get { return FNewURL; } set { FNewURL = value; } }
		public int ServerStatusCode { get { return FServerStatusCode; } set { FServerStatusCode = value; } }
		public string URL { get { return FURL; } set { FURL = value; } }
	}

	/// <summary>
	/// Hooks the HTTPS client calls at document end, exchange, redirection and data arrival; Reset
	/// clears the adapter's state between uses.
	/// </summary>
	internal abstract class TElCustomSAMLAdapter : TSBDisposableBase
	{
		/// <summary>
		/// Each hook is abstract with no default body, so every concrete adapter must supply all
		/// five, even ones that do nothing.
		/// </summary>
		public abstract void HandleDocumentEnd(TElHTTPSClientParams Param);
		public abstract void HandlePerformExchange(TElHTTPSClientParams Param);
		public abstract void HandleRedirection(TElHTTPSClientParams Param);
		/// <summary>
		/// Unlike the other hooks this one gets raw bytes and no params record, so it cannot see or
		/// change URLs or flags.
		/// </summary>
		public abstract void HandleReadyData(byte[] Buf);
		/// <summary>
		/// Reset is abstract too, so which state gets cleared is decided wholly by the concrete
		/// adapter.
		/// </summary>
		public abstract void Reset();
	}
	/// <summary>
	/// Base error type of the HTTPS client; every constructor forwards unchanged to
	/// ESecureBlackboxError so the same message formats are accepted.
	/// </summary>
	internal class EElHTTPSError : ESecureBlackboxError
	{
		/// <summary>
		/// The overloads differ only in the types and count of the format arguments. That choice
		/// picks the matching base overload that builds the message, and no overload adds behaviour
		/// of its own.
		/// </summary>
		public EElHTTPSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1, string Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, string Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) {}
		public EElHTTPSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3, int Param4) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, string Param1, int Param2, int Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, string Param1, string Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, int Param1, int Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, int Param1, string Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, string Param1, int Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, int Param1) : base(AErrorCode, AMessageFormat, Param1) {}
		public EElHTTPSError(int AErrorCode, string AMessageFormat, string Param1) : base(AErrorCode, AMessageFormat, Param1) {}
		public EElHTTPSError(int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage) {}
		/// <summary>
		/// This overload keeps the caught exception as the inner exception, so the original failure
		/// stays reachable from the one thrown here.
		/// </summary>
		public EElHTTPSError(int AErrorCode, string AMessage, Exception InnerException) : base(AErrorCode, AMessage, InnerException) {}
		public EElHTTPSError(int AErrorCode, int ASupplErrorCode, string AMessage) : base(AErrorCode, ASupplErrorCode, AMessage) {}
		public EElHTTPSError(int AErrorCode, string AMessage) : base(AErrorCode, AMessage) {}
		public EElHTTPSError(string AMessage) : base(AMessage) {}
	}

	/// <summary>
	/// Distinct type so callers can catch compression failures apart from other HTTPS errors; it
	/// still derives from EElHTTPSError.
	/// </summary>
	internal class EElHTTPSCompressionError : EElHTTPSError
	{
		/// <summary>
		/// Same overload set as EElHTTPSError and each passes straight through, so a throw site can
		/// switch between the two types without changing its arguments.
		/// </summary>
		public EElHTTPSCompressionError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1, string Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSCompressionError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, string Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSCompressionError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSCompressionError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) {}
		public EElHTTPSCompressionError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3, int Param4) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, string Param1, int Param2, int Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, string Param1, string Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, int Param1, int Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, int Param1, string Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, string Param1, int Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, int Param1) : base(AErrorCode, AMessageFormat, Param1) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessageFormat, string Param1) : base(AErrorCode, AMessageFormat, Param1) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessage, Exception InnerException) : base(AErrorCode, AMessage, InnerException) {}
		public EElHTTPSCompressionError(int AErrorCode, int ASupplErrorCode, string AMessage) : base(AErrorCode, ASupplErrorCode, AMessage) {}
		public EElHTTPSCompressionError(int AErrorCode, string AMessage) : base(AErrorCode, AMessage) {}
		public EElHTTPSCompressionError(string AMessage) : base(AMessage) {}
	}

	internal partial class TElHTTPRanges : TSBDisposableBase
	{
		/// <summary>
		/// Flat array of pairs: start at even index 2k and end at 2k+1 for range k, e.g. {0, 99,
		/// 200, 299} holds two ranges.
		/// </summary>
		protected internal long[] FContainer;

		/// <summary>
		/// Counts pairs, not slots. With a five-slot array the result is 5 &gt;&gt; 1 = 2, and the
		/// fifth slot belongs to no range.
		/// </summary>
		protected internal int GetRangeCount()
		{
			int result;
			// The pair count is half the array length rounded down, and a null array counts as
			// zero ranges.
			result = (FContainer != null ? FContainer.Length : 0) >> 1;
			return result;
		}

		/// <summary>
		/// The array is released before the base Destroy runs, so nothing is left holding it once
		/// teardown of the base begins.
		/// </summary>
		public override void Destroy()
		{
			__Global.ReleaseArray(ref FContainer);
			base.Destroy();
		}

		/// <summary>
		/// Source must be a TElHTTPRanges; any other object makes the cast null and this throws.
		/// The array is copied element by element, so the two objects share no storage.
		/// </summary>
		public void Assign(object Source)
		{
			// When the source array is null or empty, arrayEnd is -1. The length below then
			// becomes 0 and the loop does not run, so the result is an empty set of ranges.
			int arrayEnd = (((Source as TElHTTPRanges).FContainer != null ? (Source as TElHTTPRanges).FContainer.Length : 0)) - 1;
			// Resizing first makes every index the loop writes valid, and any earlier contents of
			// this object are replaced outright rather than merged.
			__Global.SetLength(ref FContainer, arrayEnd + 1);
			for (int i = 0; i <= arrayEnd; i++)
			{
				FContainer[i] = (Source as TElHTTPRanges).FContainer[i];
			}
		}

		/// <summary>
		/// Built through Assign, so the clone has its own array and changing a range in one object
		/// leaves the other untouched.
		/// </summary>
		public object Clone()
		{
			object result;
			TElHTTPRanges res;
			res = new TElHTTPRanges();
			res.Assign(this);
			result = res;
			return result;
		}

		/// <summary>
		/// The default indexer reads and writes range ends, and starts go through get_RangeStart
		/// and set_RangeStart. Index k is a range number, not an array slot.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("RangeEnd")]
		public long this[int Index] 
		{ 
			get 
			{
				TElHTTPRanges _this = this;
				return _this.GetRangeEnd(Index);
			}
			set 
			{
				TElHTTPRanges _this = this;
				_this.SetRangeEnd(Index, value);
			}
		}
		public long get_RangeStart(int Index)
		{
			TElHTTPRanges _this = this;
			return _this.GetRangeStart(Index);
		}
		public void set_RangeStart(int Index, long value)
		{
			TElHTTPRanges _this = this;
			_this.SetRangeStart(Index, value);
		}
		/// <summary>
		/// Reports pairs rather than array slots: a four-slot array such as {0, 99, 200, 299}
		/// yields 2.
		/// </summary>
		public int RangeCount
		{ 
			get 
			{
				TElHTTPRanges _this = this;
				return _this.GetRangeCount();
			}
			set 
			{
				TElHTTPRanges _this = this;
				_this.SetRangeCount(value);
			}
		}
	}

	/// <summary>
	/// Header data shared by requests and responses. -1 in the length and content-range fields
	/// means unset, and a DateTime of 0 ticks means no date.
	/// </summary>
	internal abstract class TElHTTPParams : TSBDisposableBase
	{
		/// <summary>
		/// Both lists are created in the constructor and exposed only through getters, so for the
		/// object's whole life, until Destroy, callers always see the same two instances.
		/// </summary>
		protected internal TElStringList FCookies;
		protected internal TElStringList FCustomHeaders;
		protected internal long FContentLength;
		protected internal long FContentRangeStart;
		protected internal long FContentRangeEnd;
		protected internal long FContentRangeFullSize;
		protected internal string FContentType;
		protected internal DateTime FDate;
		public abstract object Clone();
		/// <summary>
		/// A new object reads as "nothing set": every marker holds its unset value, and both lists
		/// exist, so Cookies and CustomHeaders are not null before Destroy.
		/// </summary>
		public TElHTTPParams()
		{
			FContentType = "";
			// -1 marks the length as unknown, leaving 0 free to mean an empty body.
			FContentLength = -1;
			// Zero ticks equals DateTime.MinValue; callers compare against that to tell that no
			// date was given.
			FDate = new DateTime(0);
			FContentRangeStart = -1;
			FContentRangeEnd = -1;
			FContentRangeFullSize = -1;
			FCustomHeaders = new TElStringList();
			FCookies = new TElStringList();
		}

		/// <summary>
		/// Each list goes through an object-typed temporary because a ref argument must match the
		/// parameter type exactly. The cast back then stores the null that FreeAndNil leaves.
		/// </summary>
		public override void Destroy()
		{
			{
				object __temp_object = FCustomHeaders;
				__Global.FreeAndNil(ref __temp_object);
				FCustomHeaders = (TElStringList)__temp_object;
			}
			{
				object __temp_object = FCookies;
				__Global.FreeAndNil(ref __temp_object);
				FCookies = (TElStringList)__temp_object;
			}
			// Reset to an empty string rather than null, keeping the "empty means unset" rule even
			// after teardown.
			FContentType = "";
			base.Destroy();
		}

		/// <summary>
		/// Only a TElHTTPParams source is copied and others are ignored. Header and cookie lists
		/// are copied into this object's own lists, not shared.
		/// </summary>
		public virtual void Assign(object Source)
		{
			// A source of any other type is ignored silently and nothing is copied. This differs
			// from TElHTTPRanges.Assign, which throws on a wrong type.
			if (Source is TElHTTPParams)
			{
				// Copying into the existing lists instead of swapping references means any list a
				// caller already got from Cookies or CustomHeaders stays valid and now shows the
				// source's entries.
				FCustomHeaders.Assign((Source as TElHTTPParams).FCustomHeaders);
				FCookies.Assign((Source as TElHTTPParams).FCookies);
				FContentLength = (Source as TElHTTPParams).FContentLength;
				FContentType = (Source as TElHTTPParams).FContentType;
				FContentRangeStart = (Source as TElHTTPParams).FContentRangeStart;
				FContentRangeFullSize = (Source as TElHTTPParams).FContentRangeFullSize;
				FContentRangeEnd = (Source as TElHTTPParams).FContentRangeEnd;
				FDate = (Source as TElHTTPParams).FDate;
			}
		}

		/// <summary>
		/// The setter takes any value. -1 keeps its "unknown" meaning, 0 means an empty body, and
		/// other negatives are stored as given.
		/// </summary>
		public long ContentLength 
		{
			get 
			{
				return FContentLength;
			}
			set 
			{
				FContentLength = value;
			}
		}

		public long ContentRangeStart 
		{
			get 
			{
				return FContentRangeStart;
			}
			set 
			{
				FContentRangeStart = value;
			}
		}

		public long ContentRangeEnd 
		{
			get 
			{
				return FContentRangeEnd;
			}
			set 
			{
				FContentRangeEnd = value;
			}
		}

		public long ContentRangeFullSize 
		{
			get 
			{
				return FContentRangeFullSize;
			}
			set 
			{
				FContentRangeFullSize = value;
			}
		}

		public string ContentType
		{
			get 
			{
				return FContentType;
			}
			set 
			{
				FContentType = value;
			}
		}

		/// <summary>
		/// There is no setter, so the list can be filled or cleared but never replaced from
		/// outside; Destroy alone frees it.
		/// </summary>
		public TElStringList Cookies 
		{
			get 
			{
				return FCookies;
			}
		}

		public TElStringList CustomHeaders 
		{
			get 
			{
				return FCustomHeaders;
			}
		}

		public DateTime Date
		{
			get 
			{
				return FDate;
			}
			set 
			{
				FDate = value;
			}
		}
	}

	/// <summary>
	/// Request headers with credentials and conditional fields. Empty strings mean a header is not
	/// set, and only the user agent has a non-empty default.
	/// </summary>
	internal class TElHTTPCustomRequestParams : TElHTTPParams
	{
		protected internal string FAccept;
		protected internal string FAcceptCharset;
		protected internal string FAcceptLanguage;
		protected internal string FAuthorization;
		protected internal string FConnection;
		protected internal string FFrom;
		protected internal string FHost;
		/// <summary>
		/// Credentials are kept as ordinary string fields; Assign copies them and Destroy resets
		/// them to empty strings.
		/// </summary>
		protected internal string FUsername;
		protected internal string FPassword;
		protected internal string FReferer;
		protected internal string FUserAgent;
		protected internal TElHTTPRanges FAcceptRanges;
		protected internal string FIfMatch;
		protected internal DateTime FIfModifiedSince;
		protected internal string FIfNoneMatch;
		protected internal DateTime FIfUnmodifiedSince;
		/// <summary>
		/// The base constructor runs first, so the shared markers and lists already exist before
		/// the request fields are set.
		/// </summary>
		public TElHTTPCustomRequestParams() : base()
		{
			FAccept = "";
			FAcceptCharset = "";
			FAcceptLanguage = "";
			FAuthorization = "";
			FConnection = "";
			FFrom = "";
			FHost = "";
			FPassword = "";
			FReferer = "";
			// This is the only request field with a non-empty default, so a request sends this
			// agent unless a caller overwrites it. Destroy later clears it to an empty string.
			FUserAgent = "SecureBlackbox";
			FUsername = "";
			// Created here and freed in Destroy, so this object owns the ranges and its property
			// exposes them without a setter.
			FAcceptRanges = new TElHTTPRanges();
			FIfModifiedSince = new DateTime(0);
			FIfUnmodifiedSince = new DateTime(0);
			FIfMatch = SBStrUtils.__Global.EmptyString;
			FIfNoneMatch = SBStrUtils.__Global.EmptyString;
		}

		/// <summary>
		/// The owned ranges are freed first, then the strings are cleared, and last the base
		/// Destroy frees the shared header and cookie lists.
		/// </summary>
		public override void Destroy()
		{
			{
				object __temp_object = FAcceptRanges;
				__Global.FreeAndNil(ref __temp_object);
				FAcceptRanges = (TElHTTPRanges)__temp_object;
			}
			FAccept = "";
			FAcceptCharset = "";
			FAcceptLanguage = "";
			FAuthorization = "";
			FConnection = "";
			FFrom = "";
			FHost = "";
			FPassword = "";
			FReferer = "";
			FUserAgent = "";
			FUsername = "";
			__Global.ReleaseString(ref FIfMatch);
			__Global.ReleaseString(ref FIfNoneMatch);
			base.Destroy();
		}

		public override void Assign(object Source)
		{
			// The base copies the shared fields first; the request fields follow only when Source
			// is also a request.
			base.Assign(Source);
			if (Source is TElHTTPCustomRequestParams)
			{
				// Strings are copied by reference, which is enough because .NET strings cannot be
				// changed in place.
				FAccept = (Source as TElHTTPCustomRequestParams).FAccept;
				FAcceptCharset = (Source as TElHTTPCustomRequestParams).FAcceptCharset;
				FAcceptLanguage = (Source as TElHTTPCustomRequestParams).FAcceptLanguage;
				FAuthorization = (Source as TElHTTPCustomRequestParams).FAuthorization;
				FConnection = (Source as TElHTTPCustomRequestParams).FConnection;
				// The ranges are copied into this object's own instance rather than sharing the
				// source's reference, which Destroy frees.
				FAcceptRanges.Assign((Source as TElHTTPCustomRequestParams).FAcceptRanges);
				FHost = (Source as TElHTTPCustomRequestParams).FHost;
				FFrom = (Source as TElHTTPCustomRequestParams).FFrom;
				FIfMatch = (Source as TElHTTPCustomRequestParams).FIfMatch;
				// The date fields are value types, so the assignment copies them, and a later
				// change on either object does not affect the other.
				FIfModifiedSince = (Source as TElHTTPCustomRequestParams).FIfModifiedSince;
				FIfNoneMatch = (Source as TElHTTPCustomRequestParams).FIfNoneMatch;
				FIfUnmodifiedSince = (Source as TElHTTPCustomRequestParams).FIfUnmodifiedSince;
				FUsername = (Source as TElHTTPCustomRequestParams).FUsername;
				FPassword = (Source as TElHTTPCustomRequestParams).FPassword;
				FReferer = (Source as TElHTTPCustomRequestParams).FReferer;
				FUserAgent = (Source as TElHTTPCustomRequestParams).FUserAgent;
			}
		}

		/// <summary>
		/// Through Assign the clone gets copies of the header lists and ranges but shares the
		/// immutable strings.
		/// </summary>
		public override object Clone()
		{
			object result;
			TElHTTPCustomRequestParams r;
			r = new TElHTTPCustomRequestParams();
			r.Assign(this);
			result = r;
			return result;
		}

		public string Accept 
		{
			get 
			{
				return FAccept;
			}
			set 
			{
				FAccept = value;
			}
		}

		public string AcceptCharset 
		{
			get 
			{
				return FAcceptCharset;
			}
			set 
			{
				FAcceptCharset = value;
			}
		}

		public string AcceptLanguage 
		{
			get 
			{
				return FAcceptLanguage;
			}
			set 
			{
				FAcceptLanguage = value;
			}
		}

		/// <summary>
		/// Getter only: callers edit the owned range set in place, and Assign refills that same
		/// instance, so a reference taken earlier keeps tracking this object.
		/// </summary>
		public TElHTTPRanges AcceptRanges 
		{
			get 
			{
				return FAcceptRanges;
			}
		}

		public string Authorization
		{
			get 
			{
				return FAuthorization;
			}
			set 
			{
				FAuthorization = value;
			}
		}

		public string Connection 
		{
			get 
			{
				return FConnection;
			}
			set 
			{
				FConnection = value;
			}
		}

		public string IfMatch 
		{
			get 
			{
				return FIfMatch;
			}
			set 
			{
				FIfMatch = value;
			}
		}

		/// <summary>
		/// Zero ticks, the constructor default, means the condition is unset.
		/// </summary>
		public DateTime IfModifiedSince 
		{
			get 
			{
				return FIfModifiedSince;
			}
			set 
			{
				FIfModifiedSince = value;
			}
		}

		public string IfNoneMatch 
		{
			get 
			{
				return FIfNoneMatch;
			}
			set 
			{
				FIfNoneMatch = value;
			}
		}

		/// <summary>
		/// As with IfModifiedSince, zero ticks from the constructor marks this condition as unset.
		/// </summary>
		public DateTime IfUnmodifiedSince 
		{
			get 
			{
				return FIfUnmodifiedSince;
			}
			set 
			{
				FIfUnmodifiedSince = value;
			}
		}

		public string From 
		{
			get 
			{
				return FFrom;
			}
			set 
			{
				FFrom = value;
			}
		}

		public string Username 
		{
			get 
			{
				return FUsername;
			}
			set 
			{
				FUsername = value;
			}
		}

		public string Password 
		{
			get 
			{
				return FPassword;
			}
			set 
			{
				FPassword = value;
			}
		}

		public string Referer 
		{
			get 
			{
				return FReferer;
			}
			set 
			{
				FReferer = value;
			}
		}

		public string UserAgent 
		{
			get 
			{
				return FUserAgent;
			}
			set 
			{
				FUserAgent = value;
			}
		}

		public string Host
		{
			get 
			{
				return FHost;
			}
			set 
			{
				FHost = value;
			}
		}
	}

	/// <summary>
	/// One part of a multipart form: a plain field by name and value, or content read from Stream,
	/// with its own headers.
	/// </summary>
	internal class TElHTTPMultipartPart : TSBDisposableBase
	{
		protected internal string FContentType;
		protected internal string FContentTransferEncoding;
		protected internal TElStringList FCustomHeaders;
		/// <summary>
		/// Starts as null. The part holds only a reference to a stream supplied by someone else.
		/// </summary>
		protected internal Stream FStream;
		/// <summary>
		/// Flag for whoever consumes the part; Destroy here never disposes FStream, it only drops
		/// the reference.
		/// </summary>
		protected internal bool FCloseStream;
		protected internal string FFieldName;
		protected internal string FFieldValue;
		protected internal string FFilename;
		protected internal string FContentID;
		protected internal string FContentDescription;
		protected internal string FContentDisposition;
		/// <summary>
		/// A new part has no stream, CloseStream false, and empty field, file and header values, so
		/// every header counts as unset until a caller fills it.
		/// </summary>
		public TElHTTPMultipartPart() : base()
		{
			FCustomHeaders = new TElStringList();
			FContentType = SBStrUtils.__Global.EmptyString;
			FContentTransferEncoding = SBStrUtils.__Global.EmptyString;
			FStream = null;
			FCloseStream = false;
			FFieldName = SBStrUtils.__Global.EmptyString;
			FFieldValue = SBStrUtils.__Global.EmptyString;
			FFilename = SBStrUtils.__Global.EmptyString;
			FContentID = SBStrUtils.__Global.EmptyString;
			FContentDescription = SBStrUtils.__Global.EmptyString;
			FContentDisposition = SBStrUtils.__Global.EmptyString;
		}

		public override void Destroy()
		{
			{
				object __temp_object = FCustomHeaders;
				__Global.FreeAndNil(ref __temp_object);
				FCustomHeaders = (TElStringList)__temp_object;
			}
			// The stream is only dereferenced, not closed, so its lifetime stays with the code
			// that supplied it.
			FStream = null;
			// Each string is released after the stream reference is dropped. The order does not
			// matter here, since none of these depend on each other.
			__Global.ReleaseString(ref FContentType);
			__Global.ReleaseString(ref FContentTransferEncoding);
			__Global.ReleaseString(ref FFieldName);
			__Global.ReleaseString(ref FFieldValue);
			__Global.ReleaseString(ref FFilename);
			__Global.ReleaseString(ref FContentID);
			__Global.ReleaseString(ref FContentDescription);
			__Global.ReleaseString(ref FContentDisposition);
			base.Destroy();
		}

		public string ContentType 
		{
			get 
			{
				return FContentType;
			}
			set 
			{
				FContentType = value;
			}
		}

		public string ContentTransferEncoding 
		{
			get 
			{
				return FContentTransferEncoding;
			}
			set 
			{
				FContentTransferEncoding = value;
			}
		}

		public TElStringList CustomHeaders 
		{
			get 
			{
				return FCustomHeaders;
			}
		}

		/// <summary>
		/// Setting a new stream only replaces the reference; the previous stream is neither closed
		/// nor disposed.
		/// </summary>
		public Stream Stream
		{
			get 
			{
				return FStream;
			}
			set 
			{
				FStream = value;
			}
		}

		/// <summary>
		/// Only stored here. Nothing in this class reads it or acts on it.
		/// </summary>
		public bool CloseStream
		{
			get 
			{
				return FCloseStream;
			}
			set 
			{
				FCloseStream = value;
			}
		}

		/// <summary>
		/// Name and value describe a plain form field, while Stream carries the content of a part
		/// read from a stream. Both kinds of data sit on the same object.
		/// </summary>
		public string FieldName 
		{
			get 
			{
				return FFieldName;
			}
			set 
			{
				FFieldName = value;
			}
		}

		public string FieldValue 
		{
			get 
			{
				return FFieldValue;
			}
			set 
			{
				FFieldValue = value;
			}
		}

		/// <summary>
		/// Stored as given with no checks; an empty string, the default, means no file name was
		/// set.
		/// </summary>
		public string Filename 
		{
			get 
			{
				return FFilename;
			}
			set 
			{
				FFilename = value;
			}
		}

		public string ContentID 
		{
			get 
			{
				return FContentID;
			}
			set 
			{
				FContentID = value;
			}
		}

		public string ContentDescription 
		{
			get 
			{
				return FContentDescription;
			}
			set 
			{
				FContentDescription = value;
			}
		}

		public string ContentDisposition
		{
			get 
			{
				return FContentDisposition;
			}
			set 
			{
				FContentDisposition = value;
			}
		}
	}
}
