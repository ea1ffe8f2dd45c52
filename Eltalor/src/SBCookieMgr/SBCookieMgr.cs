/*
 * Keeps an in-memory cookie store split into per-domain buckets. SetCookiesForURL parses server
 * cookie lines, fills in the missing domain, path and port, validates each cookie and merges it
 * into the bucket for its domain. GetCookiesForURL drops expired cookies, picks those that match a
 * URL and joins them into one request header value. LoadFromStream and SaveToStream move the store
 * to and from XML, writing only persistent cookies that are neither discarded nor expired. A
 * shared read/write resource guards the domain list for the whole run of Clear, the add, delete
 * and remove methods, the two stream methods and the two URL methods; DomainCount and the indexer
 * read without it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Globalization;
using SBXMLCore;
using SBStringList;
using SBUtils;
using SBSharedResource;

namespace SBCookieMgr
{
	/// <summary>
	/// Bucket of cookies under one domain key. It owns its cookies: Clear and Destroy free them,
	/// while RemoveCookie and DeleteCookie only detach them from the list.
	/// </summary>
	internal class TElCookieDomain : TSBDisposableBase
	{
	/// <summary>
	/// Key the manager compares case-insensitively; it starts with '.' for cookies that are not
	/// host-only and is the bare host otherwise.
	/// </summary>
	protected string FDomain;
	
	protected ArrayList FCookies;
	
	protected TElCookie GetCookies(int Index)
	{
		return FCookies[Index] as TElCookie;
	}
	
	protected int GetCookieCount()
	{
		return FCookies.Count;
	}

	
	public TElCookieDomain() : base()
	{
		
		FCookies = new ArrayList();
	}
	
	public override void Destroy()
	{
		this.Clear();
		FDomain = "";
		base.Destroy();
	}
	
	public void AddCookie(TElCookie ACookie)
	{
		// Duplicates are detected by reference only, so a second object with the same name,
		// domain, path and port is still added; value matching is what FindSameCookie is for.
		if (FCookies.IndexOf(ACookie) == -1)
			FCookies.Add(ACookie);
	}
	
	public void Clear()
	{
		// Each cookie is freed before the list is emptied, so references obtained from the indexer
		// must not be used after Clear or Destroy.
		for (int i = 0; i < FCookies.Count; i++)
		{
			object tempObject;
			tempObject = (FCookies[i] as TElCookie);
			SBUtils.__Global.FreeAndNil(ref tempObject);
			FCookies[i] = (TElCookie) tempObject;
		}
		FCookies.Clear();
	}
	
	public void RemoveCookie(TElCookie ACookie)
	{
		FCookies.Remove(ACookie);
	}
	
	public void DeleteCookie(int index)
	{
		// An out-of-range index is silently ignored.
		if ((index >= 0) && (index < CookieCount))
			FCookies.RemoveAt(index);
	}
	
	/// <summary>
	/// Identity test used to merge incoming cookies: name and domain are compared
	/// case-insensitively through invariant upper-casing, path and port exactly. For example "sid"
	/// on "Example.com" path "/a" matches "SID" on "example.com" path "/a" but not path "/A".
	/// Returns the first match, or null.
	/// </summary>
	public TElCookie FindSameCookie(TElCookie Cookie)
	{
		TElCookie result;
		int i;
		string Nam1;
		string Nam2;
		string Dom1;
		string Dom2;
		result = null;
		
		try
		{
			// Name and Domain of the probe must be non-null, or ToUpper throws before the loop
			// starts.
			Nam1 = Cookie.Name.ToUpper(CultureInfo.InvariantCulture);
			Dom1 = Cookie.Domain.ToUpper(CultureInfo.InvariantCulture);
			for (i = 0; i <= CookieCount - 1; i++)
			{
				Nam2 = this[i].Name.ToUpper(CultureInfo.InvariantCulture);
				if (Nam1 == Nam2)
				{
					Dom2 = this[i].Domain.ToUpper(CultureInfo.InvariantCulture);
					if (Dom1 != Dom2)
						continue;
					if (this[i].Path != Cookie.Path)
						continue;
					if (this[i].Port != Cookie.Port)
						continue;
					result = FCookies[i] as TElCookie;
					break;
				}
			}
		}
		finally
		{
			Nam1 = "";
			Nam2 = "";
			Dom1 = "";
			Dom2 = "";
		}
		return result;
	}

	[System.Runtime.CompilerServices.IndexerName("Cookies")]
	public TElCookie this[int Index] { get { return GetCookies(Index); } }
	
	public int CookieCount { get { return GetCookieCount(); } }
	
	public string Domain { get { return FDomain; } set { FDomain = value; } }
	} 
	
	//---------------------------------------------------------------------------
	[ToolboxItem(true)]
	internal class TElCookieManager : TSBControlBase
	{
	
	/// <summary>
	/// Owned list of TElCookieDomain buckets; Clear frees every one.
	/// </summary>
	private ArrayList FCookieDomains;
	
	private TElSharedResource FDomainLock;
	
	/// <summary>
	/// A cookie matches only if its domain is set (bit 16) and passes DomainsMatch, which honours
	/// HostOnly; its path is set (bit 32) and is a prefix of the request path; and, when bit 64 is
	/// set, its port list contains the request port.
	/// </summary>
	private bool CookieMatches(TElCookie Cookie, string Domain, string Path, int Port)
	{
		bool result;
		string CookiePath;
		int ind;
		TElStringTokenizer Tok;
		TElStringList SL;
		bool Found;
		result = false;
		
		if (SBStrUtils.__Global.StringIsEmpty(Domain) || ((Cookie.Included & 16) == 0) || (!__Global.DomainsMatch(Domain, Cookie.Domain, Cookie.HostOnly)))
			return result;
		CookiePath = Cookie.Path;
		if (SBStrUtils.__Global.StringIsEmpty(CookiePath) || SBStrUtils.__Global.StringIsEmpty(Path) || ((Cookie.Included & 32) == 0))
			return result;
		// The trailing slash stops partial segment matches: cookie path "/docs" becomes "/docs/",
		// so "/docs/a" matches and "/docsx" does not, while an exact "/docs" skips the append and
		// matches.
		if ((CookiePath[CookiePath.Length - 1] != '/') && (Path != CookiePath))
			CookiePath += "/";
		if (!SBStrUtils.__Global.StringStartsWith(Path, CookiePath))
			return result;
		CookiePath = "";
		
		//check to see if you guessed it the port matches
		if ((Cookie.Included & 64) == 64)
		{
			if (SBStrUtils.__Global.StringIsEmpty(Cookie.Port))
				return result;
			// A comma after the first character means a list, split on ';' and ','; for example
			// "80, 8080" yields "80" and "8080", and request port 8080 is found.
			if (SBStrUtils.__Global.StringIndexOf(Cookie.Port, ',') > 0)
			{
				SL = null;
				Tok = new TElStringTokenizer();
				try
				{
					Tok.Delimiters = ";,";
					Tok.OpeningQuote = '"';
					Tok.ClosingQuote = '"';
					Tok.TrimQuotes = true;
					Tok.TrimSpaces = true;
					Tok.ReturnEmptyTokens = false;
					Tok.SourceString = Cookie.Port;
					SL = Tok.GetAll();
					Found = false;
					int tmp = (SL.Count - 1);
					for (ind = 0; ind <= tmp; ind++)
					{
						try
						{
							if (Int32.Parse(SL[ind]) == Port)
							{
								Found = true;
								break;
							}
						}
						catch (System.Exception e)
						{
							// A token that does not parse ends the match as false unless
							// DefaultExceptionHandler asks for the exception to be rethrown.
							if (SBUtils.__Global.DefaultExceptionHandler(e))
								throw;
							return result;
						}
					}
				}
				finally
				{
					// Runs on every exit, including the early return from the catch, so the
					// tokenizer and its list are always released.
					object tempObject;
					tempObject = SL;
					SBUtils.__Global.FreeAndNil(ref tempObject);
					SL = (TElStringList) tempObject;
					object tempObject2;
					tempObject2 = Tok;
					SBUtils.__Global.FreeAndNil(ref tempObject2);
					Tok = (TElStringTokenizer) tempObject2;
				}
				if (!Found)
					return result;
			}
			else
			{
				try
				{
					if (Int32.Parse(Cookie.Port) != Port)
						return result;
				}
				catch (System.Exception e)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(e))
						throw;
					return result;
				}
			}
		}
		result = true;
		
		return result;
	}
	
	/// <summary>
	/// Accepts a cookie only if it matches the URL that sent it and its domain is acceptable for
	/// that host.
	/// </summary>
	private bool ValidateCookie(TElCookie Cookie,
		string Host, string Path, int Port)
	{
		bool result;
		result = CookieMatches(Cookie, Host, Path, Port);
		if (!result)
			return result;
		
		result = false;
		
		//check to see if the cookie's domain is a valid cookie domain
		if ((Cookie.Domain != null ? Cookie.Domain.Length : 0) < 2)
			return result;
		string DomainToCheck;
		if (Cookie.Domain[0] != '.')
			DomainToCheck = "." + Cookie.Domain;
		else
			DomainToCheck = Cookie.Domain;
		//the domain must contain an embedded dot, unless it is .local
		
		if ((SBStrUtils.__Global.StringIndexOf(SBStrUtils.__Global.StringSubstring(DomainToCheck, 1, (Cookie.Domain.Length - 2)), '.') < 0) && (SBStrUtils.__Global.StringToLowerInvariant(Cookie.Domain) != ".local"))
			return result;
		//check set-cookie domain
		int ind = SBStrUtils.__Global.StringIndexOf(SBStrUtils.__Global.StringToUpperInvariant(Host), SBStrUtils.__Global.StringToUpperInvariant(DomainToCheck));
		string DomainHost;
		if (ind > 0)
			DomainHost = SBStrUtils.__Global.StringSubstring(Host, 0, ind);
		else
			DomainHost = "";
		if (SBStrUtils.__Global.StringIndexOf(DomainHost, '.') >= 0)
			return result;
		result = true;
		DomainToCheck = "";
		DomainHost = "";
		return result;
	}
	
	/// <summary>
	/// Fills in attributes the server left out. Domain and path are normally already set by
	/// SetCookiesForURL, so here it mostly clears Persistent when there is no expiry and fills an
	/// empty port.
	/// </summary>
	private void SetCookieDefaults(string Host, string Path, int Port, TElCookie Cookie)
	{
		//default to most restricted attributes
		if ((Cookie.Included & 16) == 0)
		{
			Cookie.Domain = Host;
			Cookie.FIncluded = (int) (Cookie.Included | (1 << 4));
			Cookie.FHostOnly = true;
		}
		if ((Cookie.Included & 32) == 0)
		{
			Cookie.Path = Path;
			Cookie.FIncluded = (int) (Cookie.Included | (1 << 5));
		}
		if ((Cookie.Included & 4) == 0)
			Cookie.Persistent = false;
		if (((Cookie.Included & 64) == 64) && SBStrUtils.__Global.StringIsEmpty(Cookie.Port))
		{
			// A port attribute with no value becomes the request port wrapped in double quotes.
			Cookie.Port = "\"" + Port.ToString() + "\"";
			Cookie.FIncluded = (int) (Cookie.Included | (1 << 6));
		}

	}
	
	protected int GetDomainCount()
	{
		return FCookieDomains.Count;
	}
	
	protected TElCookieDomain GetDomains(int Index)
	{
		return FCookieDomains[Index] as TElCookieDomain;
	}

	public TElCookieManager() : base()
	{
		
		FCookieDomains = new ArrayList();
		FDomainLock = new TElSharedResource();
	}
	
	/// <summary>
	/// Frees each bucket, and with it its cookies, before emptying the list.
	/// </summary>
	public void Clear()
	{
		FDomainLock.WaitToWrite();
		
		try
		{
		{
			int tmp = (FCookieDomains.Count - 1);
			for (int i = 0; i <= tmp; i++)
				(FCookieDomains[i] as TElCookieDomain).Free();
		}
			FCookieDomains.Clear();
		}
		finally
		{
			FDomainLock.Done();
		}
	}
	
	/// <summary>
	/// Clear runs first because it still needs the lock; the lock and the list are freed only
	/// afterwards.
	/// </summary>
	public override void Destroy()
	{
		this.Clear();
		object tempObject;
		tempObject = FDomainLock;
		SBUtils.__Global.FreeAndNil(ref tempObject);
		FDomainLock = (TElSharedResource) tempObject;
		object tempObject2;
		tempObject2 = FCookieDomains;
		SBUtils.__Global.FreeAndNil(ref tempObject2);
		FCookieDomains = (ArrayList) tempObject2;
		base.Destroy();
	}
	
	/// <summary>
	/// The manager takes ownership. There is no duplicate check, so two buckets can share a key;
	/// SetCookiesForURL then uses the first one.
	/// </summary>
	public void AddDomain(TElCookieDomain Domain)
	{
		FDomainLock.WaitToWrite();
		
		try
		{
			FCookieDomains.Add(Domain);
		}
		finally
		{
			FDomainLock.Done();
		}
	}
	
	/// <summary>
	/// DeleteDomain and RemoveDomain detach a bucket without freeing it; the caller then owns it.
	/// </summary>
	public void DeleteDomain(int Index)
	{
		FDomainLock.WaitToWrite();
		
		try
		{
			if ((Index >= 0) && (Index < DomainCount))
				FCookieDomains.RemoveAt(Index);
		}
		finally
		{
			FDomainLock.Done();
		}
	}
	
	public void RemoveDomain(TElCookieDomain Domain)
	{
		FDomainLock.WaitToWrite();
		
		try
		{
			FCookieDomains.Remove(Domain);
		}
		finally
		{
			FDomainLock.Done();
		}
	}
	
	/// <summary>
	/// Appends to the current contents rather than replacing them. It expects a Cookies root with a
	/// Domains child whose Domain elements carry a Host attribute and one element per cookie.
	/// Without a Cookies node it returns early, and the finally still frees the document.
	/// </summary>
	public void LoadFromStream(System.IO.Stream Stream)
	{
		FDomainLock.WaitToWrite();
		
		try
		{
		{
			TElXMLDOMDocument Doc;
			TElXMLDOMNode Cookies;
			TElXMLDOMNode Domains;
			TElXMLDOMNode Domain;
			TElXMLDOMElement Cookie;
			TElCookieDomain ElCookieDomain;
			TElCookie ElCookie;
			int i;
			int j;
			Doc = new TElXMLDOMDocument();
			try
			{
				Doc.LoadFromStream(Stream);
				Cookies = Doc.FindNode("Cookies");
				if (Cookies == null)
					return;
				Domains = Cookies.FindNode("Domains");
				if (Domains != null && Domains.ChildNodes != null)
				{
					int tmp = (Domains.ChildNodes.Length - 1);
					for (i = 0; i <= tmp; i++)
					{
						Domain = Domains.ChildNodes.get_ItemDefault(i);
						// Non-element children such as text or comments are skipped at both
						// levels.
						if (Domain is TElXMLDOMElement)
						{
							ElCookieDomain = new TElCookieDomain();
							ElCookieDomain.Domain = (Domain as TElXMLDOMElement)["Host"];
							int tmp2 = (Domain.ChildNodes.Length - 1);
							for (j = 0; j <= tmp2; j++)
							{
								if (Domain.ChildNodes.get_ItemDefault(j) is TElXMLDOMElement)
								{
									Cookie = Domain.ChildNodes.get_ItemDefault(j) as TElXMLDOMElement;
									ElCookie = new TElCookie();
									ElCookie.LoadFromXMLNode(Cookie);
									ElCookieDomain.AddCookie(ElCookie);
								}
							}
							AddDomain(ElCookieDomain);
						}
					}
				}
			}
			finally
			{
				object tempObject;
				tempObject = Doc;
				SBUtils.__Global.FreeAndNil(ref tempObject);
				Doc = (TElXMLDOMDocument) tempObject;
			}
		}
		}
		finally
		{
			FDomainLock.Done();
		}
	}
	
	/// <summary>
	/// Needs only the read lock because nothing is changed. Every bucket is written, even one left
	/// with no persistent cookies.
	/// </summary>
	public void SaveToStream(System.IO.Stream Stream)
	{
		FDomainLock.WaitToRead();
		
		try
		{
		{
			TElXMLDOMDocument Doc;
			TElXMLDOMElement Cookies;
			TElXMLDOMElement Domains;
			TElXMLDOMElement ElDomain;
			TElXMLDOMElement Cookie;
			TElCookieDomain ElCookieDomain;
			TElCookie ElCookie;
			int i;
			int j;
			Doc = new TElXMLDOMDocument();
			try
			{
				Cookies = (TElXMLDOMElement) (Doc.CreateElementNS("https://www.SecureBlackbox.com/", "Cookies"));
				Doc.AppendChild(Cookies);
				Domains = (TElXMLDOMElement) (Doc.CreateElementNS("https://www.SecureBlackbox.com/", "Domains"));
				Cookies.AppendChild(Domains);
				int tmp = (DomainCount - 1);
				for (i = 0; i <= tmp; i++)
				{
					ElCookieDomain = this[i];
					ElDomain = (TElXMLDOMElement) (Doc.CreateElementNS("https://www.SecureBlackbox.com/", "Domain"));
					Domains.AppendChild(ElDomain);
					ElDomain["Host"] = ElCookieDomain.Domain;
					int tmp2 = (ElCookieDomain.CookieCount - 1);
					for (j = 0; j <= tmp2; j++)
					{
						ElCookie = ElCookieDomain[j];
						if (ElCookie.Persistent)
						{
							// Cookies with the discard flag (bit 8) or an expiry (bit 4) already
							// in the past are left out of the saved file.
							if (((ElCookie.Included & 8) == 8) && (ElCookie.Discard))
								continue;
							if (((ElCookie.Included & 4) == 4) && (ElCookie.Expires < SBUtils.__Global.UTCNow()))
								continue;
							Cookie = (TElXMLDOMElement) (Doc.CreateElementNS("https://www.SecureBlackbox.com/", "Cookie"));
							ElCookie.SaveToXMLNode(Cookie);
							ElDomain.AppendChild(Cookie);
						}
					}
				}
				Doc.SaveToStream(Stream);
			}
			finally
			{
				object tempObject;
				tempObject = Doc;
				SBUtils.__Global.FreeAndNil(ref tempObject);
				Doc = (TElXMLDOMDocument) tempObject;
			}
		}
		}
		finally
		{
			FDomainLock.Done();
		}
	}
	
	/// <summary>
	/// Format returns the version used to assemble the header, or 0 when nothing matched.
	/// </summary>
	public string GetCookiesForURL(string URL, bool SecureSession, out int Format)
	{
		string result;
		string Proto = null;
		string Login = null;
		string Password = null;
		string Host = null;
		string Path = null;
		string Query = null;
		string Fragment = null;
		ushort Port = 0;
		ArrayList CookieList;
		int i;
		int j;
		TElCookieDomain ND;
		TElCookie NC;
		Format = 0;
		SBStrUtils.__Global.ParseURL(URL,
			false,
			ref Proto,
			ref Login,
			ref Password,
			ref Host,
			ref Port,
			ref Path,
			ref Query,
			ref Fragment);
		// Only http and https get a default port, 80 and 443; other schemes keep 0. An https URL
		// also forces SecureSession on.
		if ((((Port == 0) && (Proto.ToUpper(CultureInfo.InvariantCulture).Equals("HTTP")))))
			Port = 80;
		if ((((Port == 0) && (Proto.ToUpper(CultureInfo.InvariantCulture).Equals("HTTPS")))))
			Port = 443;
		if ((((Proto.ToUpper(CultureInfo.InvariantCulture).Equals("HTTPS")))))
			SecureSession = true;
		string res = "";
		// Expired cookies are deleted here, so the write lock is held.
		FDomainLock.WaitToWrite();
		
		try
		{
			CookieList = new ArrayList();
			try
			{
				//add all cookies that match
				{
					int tmp = (FCookieDomains.Count - 1);
					for (i = 0; i <= tmp; i++)
					{
						ND = FCookieDomains[i] as TElCookieDomain;
						// Buckets are first filtered by host, then each cookie is checked with
						// CookieMatches. Secure cookies are returned only in a secure session.
						if (__Global.DomainsMatch(Host, ND.Domain, false))
						{
							j = 0;
							// j is not advanced after DeleteCookie, because the next cookie has
							// shifted into index j.
							while (j < ND.CookieCount)
							{
								NC = ND[j];
								if (((NC.Included & 4) == 4) && (NC.Expires < SBUtils.__Global.UTCNow()))
									ND.DeleteCookie(j);
								else
								{
									if (CookieMatches(NC, Host, Path, Port) && ((!NC.Secure) || (SecureSession)))
										CookieList.Add(NC);
									j++;
								}
							}
						}
					}
				}
				if (CookieList.Count > 0)
				{
					// ArrayList.Sort orders the cookies through TElCookie's own IComparable
					// implementation.
					CookieList.Sort();
					StringBuilder Response = new StringBuilder();
					// Format starts at 4 and is lowered to the smallest Format among the matches;
					// formats 2 and 1 give 1. Every cookie is then assembled in that one format.
					Format = 4;
					//find highest version of cookies
					{
						int tmp = (CookieList.Count - 1);
						for (i = 0; i <= tmp; i++)
						{
							if ((CookieList[i] as TElCookie).Format < Format)
								Format = (CookieList[i] as TElCookie).Format;
						}
					}
					{
						int tmp2 = (CookieList.Count - 1);
						for (i = 0; i <= tmp2; i++)
						{
							res = (CookieList[i] as TElCookie).AssembleClientCookie(Format);
							//i need to write out the high version cookies
							//but need to make sure they are all joined together with a '; '
							
							if (i > 0)
								Response.Append("; ");
							Response.Append(res);
						}
					}
					// res stays empty when nothing matched.
					res = Response.ToString();
				}
			}
			finally
			{
				object tempObject;
				tempObject = CookieList;
				SBUtils.__Global.FreeAndNil(ref tempObject);
				CookieList = (ArrayList) tempObject;
			}
		}
		finally
		{
			FDomainLock.Done();
			Proto = "";
			Login = "";
			Password = "";
			Host = "";
			Port = 0;
			Path = "";
			Query = "";
			Fragment = "";
		}
		result = res;
		return result;
	}
	
	/// <summary>
	/// One TElCookie is reused as a parse buffer for every line; stored cookies are clones of it or
	/// get its values through Assign, and the buffer is freed at the end. Unlike GetCookiesForURL,
	/// any scheme other than https defaults to port 80.
	/// </summary>
	public void SetCookiesForURL(string URL, TElStringList CookieList, DateTime ReceivedAt, int ForceFormat)
	{
		string Proto = null;
		string Login = null;
		string Password = null;
		string Host = null;
		string Path = null;
		string Query = null;
		string Fragment = null;
		ushort Port = 0;
		TElCookie Cookie;
		TElCookie NewCookie;
		int i;
		int j;
		TElCookieDomain Domain;
		bool HasPersistent = false;
		string DomainNode;
		SBStrUtils.__Global.ParseURL(URL,
			false,
			ref Proto,
			ref Login,
			ref Password,
			ref Host,
			ref Port,
			ref Path,
			ref Query,
			ref Fragment);
		if (Port == 0)
		{
			if (Proto.ToUpper(CultureInfo.InvariantCulture).Equals("HTTPS"))
				Port = 443;
			else
				Port = 80;
		}
		FDomainLock.WaitToWrite();
		
		try
		{
		{
			Cookie = new TElCookie();
			try
			{
				int tmp = (CookieList.Count - 1);
				for (i = 0; i <= tmp; i++)
				{
					Cookie.ParseServerCookie(CookieList[i], ReceivedAt, ref HasPersistent);
					// HostOnly is decided before the domain is filled in, so a cookie without a
					// Domain attribute stays bound to the exact host.
					Cookie.FHostOnly = ((Cookie.Included & 16) == 0);
					if (((Cookie.Included & 16) == 0))
					{
						Cookie.Domain = Host;
						Cookie.FIncluded = (int) (Cookie.Included | (1 << 4));
					}
					if (((Cookie.Included & 32) == 0))
					{
						Cookie.Path = Path;
						Cookie.FIncluded = (int) (Cookie.Included | (1 << 5));
					}
					// A positive ForceFormat overrides the parsed format; an invalid cookie is
					// skipped without any error.
					if (ForceFormat > 0)
						Cookie.Format = ForceFormat;
					//validate the cookie
					if (!ValidateCookie(Cookie, Host, Path, Port))
						continue;
					//setup the cookie's defaults
					SetCookieDefaults(Host, Path, Port, Cookie);
					if ((Cookie.Domain[0] != '.') && (!Cookie.HostOnly))
						DomainNode = "." + Cookie.Domain;
					else
						DomainNode = Cookie.Domain;
					Domain = null;
					{
						int tmp2 = (FCookieDomains.Count - 1);
						for (j = 0; j <= tmp2; j++)
						{
							if (DomainNode.ToLower(CultureInfo.InvariantCulture) == (FCookieDomains[j] as TElCookieDomain).Domain.ToLower(CultureInfo.InvariantCulture))
							{
								Domain = FCookieDomains[j] as TElCookieDomain;
								break;
							}
						}
					}
					//need to create the domain
					if (Domain == null)
					{
						Domain = new TElCookieDomain();
						Domain.Domain = DomainNode;
						FCookieDomains.Add(Domain);
					}
					// A new cookie is stored only if it has no expiry or one in the future. An
					// existing one is removed when the discard flag comes with HasPersistent, or
					// when its expiry has already passed, and is updated in place otherwise.
					NewCookie = Domain.FindSameCookie(Cookie);
					//nothing found if newcookie is nil
					if (NewCookie == null)
					{
						if (((Cookie.Included & 4) == 0) || (Cookie.Expires > SBUtils.__Global.UTCNow()))
						{
							NewCookie = Cookie.Clone();
							Domain.AddCookie(NewCookie);
						}
					}
					//some cookies we need to delete
					else if ((((Cookie.Included & 8) == 8) && (HasPersistent)) || (((Cookie.Included & 4) == 4) && (Cookie.Expires < SBUtils.__Global.UTCNow())))
					{
						Domain.RemoveCookie(NewCookie);
					}
					else 
					{
						NewCookie.Assign(Cookie);
					}
				}
			}
			finally
			{
				object tempObject;
				tempObject = Cookie;
				SBUtils.__Global.FreeAndNil(ref tempObject);
				Cookie = (TElCookie) tempObject;
			}
		}
		}
		finally
		{
			FDomainLock.Done();
			Proto = "";
			Login = "";
			Password = "";
			Host = "";
			Port = 0;
			Path = "";
			Query = "";
			Fragment = "";
			DomainNode = "";
		}
	}
	/// <summary>
	/// These accessors read the list without taking the lock.
	/// </summary>
	public int DomainCount { get { return GetDomainCount(); } }

	[System.Runtime.CompilerServices.IndexerName("Domains")]
	public TElCookieDomain this[int Index] { get { return GetDomains(Index); } }
	} 

}
