/*
 * Obtains and keeps an OAuth 2.0 access token using the authorization-code flow, sending token
 * requests through an external HTTPS client and receiving the browser redirect on a local
 * listener. Authorize drives the whole flow. StartAuthorization first tries a refresh-token grant
 * and otherwise returns the authorization URL, which the OnLaunchBrowser handler opens. A redirect
 * receiver is then polled, with OnWait callbacks, until a code arrives or the timeout passes, and
 * CompleteAuthorization exchanges the code for tokens. The OAuth client object and an internally
 * created memory output stream are shared across these calls and exist only during one
 * authorization.
 */
using System;
using SBUtils;
using SBSimpleOAuth2;
using SBHTTPSClient;
using SBOAuth2;
using SBStrUtils;
using SBEncoding;
using SBStreams;
using SBStringList;
using SBTypes;
using System.ComponentModel;
using System.IO;

namespace SBSimpleOAuth2
{
    /// <summary>
    /// Component whose configuration properties feed a fresh OAuth client on each authorization;
    /// the token results (access token, expiry, type, refresh token) are copied into its own fields
    /// so they outlive that client.
    /// </summary>
    [ToolboxItem(true)]
    [PopulateAsyncMethods(true)]
    internal class TElSimpleOAuth2Client : TSBComponentBase  
    {
        /// <summary>
        /// Empty until a token exchange or refresh succeeds; CancelAuthorization resets it together
        /// with the expiry and type fields.
        /// </summary>
        protected internal string FAccessToken;
        protected internal string FAuthURL;
        protected internal bool FAutoRefresh;
        protected internal string FClientID;
        protected internal string FClientSecret;
        protected internal TElStringList FCustomParams;
        /// <summary>
        /// An empty date here means no expiry is known, and both branches of GetAccessToken then
        /// treat the token as not expired.
        /// </summary>
        protected internal DateTime FExpiresAt;
        protected internal int FExpiresIn;
        protected internal TElStringList FFailureResponse;
        /// <summary>
        /// Not created here; it is assigned through HTTPClient, and every token request goes
        /// through it.
        /// </summary>
        protected internal TElHTTPSClient FHttpClient;
        /// <summary>
        /// Memory stream created by this component when the HTTP client has no output stream of its
        /// own; it collects response bodies and is freed by CloseSession, SetHttpClient or a
        /// successful refresh.
        /// </summary>
        protected internal Stream FHttpOutput;
        /// <summary>
        /// Non-null only while an authorization is in progress: created by StartAuthorization, read
        /// by CompleteAuthorization, and freed on completion, on successful refresh or by
        /// CancelAuthorization.
        /// </summary>
        protected internal TElOAuth2Client FOAuthClient;
        protected internal string FRedirectURL;
        /// <summary>
        /// When non-empty, StartAuthorization tries a refresh grant with it before falling back to
        /// the browser flow.
        /// </summary>
        protected internal string FRefreshToken;
        protected internal string FScope;
        protected internal string FState;
        protected internal TElStringList FSuccessResponse;
        /// <summary>
        /// Milliseconds, compared with GetTickCount differences in Authorize; defaults to 120000,
        /// which is two minutes.
        /// </summary>
        protected internal int FTimeout;
        protected internal string FTokenType;
        protected internal string FTokenURL;

        protected internal TSBSimpleOAuth2LaunchBrowserEvent FOnLaunchBrowser;
        protected internal TSBSimpleOAuth2WaitEvent FOnWait;

        /// <summary>
        /// Forgets the current token and drops any in-progress OAuth client, so a later
        /// CompleteAuthorization fails with error 2562 until StartAuthorization runs again. The
        /// refresh token is left untouched, so the next StartAuthorization can still try a refresh
        /// grant.
        /// </summary>
        protected internal void CancelAuthorization()
        {
            this.FAccessToken = SBStrUtils.__Global.EmptyString;
            this.FExpiresAt = SBUtils.__Global.EmptyDateTime();
            this.FExpiresIn = 0;
            this.FTokenType = SBStrUtils.__Global.EmptyString;

            object TempObj0 = this.FOAuthClient;
            SBUtils.__Global.FreeAndNil(ref TempObj0);
            this.FOAuthClient = (SBOAuth2.TElOAuth2Client)TempObj0;
        }
 
        /// <summary>
        /// Ensures a transport is assigned and that its responses land in a stream. When the HTTP
        /// client has no output stream, the component's own memory stream is created if needed and
        /// attached; a stream the caller set is left alone.
        /// </summary>
        protected internal void CheckHttpClient()
        {
            if (this.FHttpClient == null)
            {
                throw new EElSimpleOAuth2ClientError(2561, "Property TElSimpleOAuth2Client.HTTPClient does not point to a transport component");
            }

            if (this.FHttpClient.OutputStream == null)
            {
                if (this.FHttpOutput == null)
                {
                    this.FHttpOutput = new MemoryStream();
                }

                this.FHttpClient.OutputStream = this.FHttpOutput;
            }            
        }
        
        /// <summary>
        /// Closes the HTTP connection and detaches the output stream. The component's memory stream
        /// is freed only when it is the one attached, but the client's OutputStream is set to null
        /// in both cases, including a stream the caller supplied.
        /// </summary>
        protected internal void CloseSession()
        {
            if (this.FHttpClient != null)
            {
                this.FHttpClient.Close(false);

                if (this.FHttpClient.OutputStream == this.FHttpOutput)
                {
                    object TempObj1 = this.FHttpOutput;
                    SBUtils.__Global.FreeAndNil(ref TempObj1);
                    this.FHttpOutput = (Stream)TempObj1;

                }
                this.FHttpClient.OutputStream = null;
            }        
        }

        /// <summary>
        /// Builds a new OAuth client from the current properties on each call, so property changes
        /// made between authorizations take effect on the next StartAuthorization. The grant type
        /// is always authorization code; a refresh is done later by setting RefreshToken on this
        /// object.
        /// </summary>
        protected internal virtual TElOAuth2Client CreateOAuthClient()
        {
            TElOAuth2Client Result = new TElOAuth2Client();
            Result.AuthURL = this.FAuthURL;
            Result.ClientID = this.FClientID;
            Result.ClientSecret = this.FClientSecret;
            Result.GrantType = TSBOAuth2GrantType.oauthAuthorizationCode;
            Result.RedirectURL = this.FRedirectURL;
            Result.Scope = this.FScope;
            Result.State = this.FState;
            Result.TokenURL = this.FTokenURL;
            Result.UseURLParams = false;

            Result.ApplyCustomParams(this.FCustomParams);

            return Result;
        }

        /// <summary>
        /// The receiver starts with the failure page, and HandleRedirectComplete swaps in the
        /// success page only when a code arrives, so a redirect without a code shows the failure
        /// page.
        /// </summary>
        protected internal virtual TElOAuth2RedirectReceiver CreateRedirectReceiver()
        {
            TElOAuth2RedirectReceiver Result = new TElOAuth2RedirectReceiver();
            // Text that is empty or only whitespace counts as unset, and the built-in red page is
            // used instead.
            if (SBStrUtils.__Global.StringIsEmpty(SBStrUtils.__Global.StringTrim(this.FFailureResponse.Text)))
            {
                Result.ResponsePage.Text =
                  "<html><head><title>Authorization failed</title></head><body><center>" +
                  "<h1 style=\"color:red\">Authorization failed</h1>Please close the tab or window" +
                  "</center></body></html>";
            }
            else
            {
                Result.ResponsePage = this.FFailureResponse;
            }

            Result.OnComplete += this.HandleRedirectComplete;

            // We should bind socket to the same AF family (IPv4 or IPv6) as the HTTPSClient uses to
            // connect to the Authorization Server
            if (this.FHttpClient != null)
            {
                // Only set when a transport is assigned; otherwise the receiver keeps its own
                // default address family.
                Result.UseIPv6 = this.FHttpClient.UsingIPv6;
            }

            return Result;
        }

        /// <summary>
        /// The browser step cannot be skipped: with no handler attached, Authorize fails here with
        /// error 2565 after the receiver has been activated, and the finally block in Authorize
        /// frees it.
        /// </summary>
        protected internal virtual void DoLaunchBrowser(string URL)
        {
            if (this.FOnLaunchBrowser == null)
            {
                throw new EElSimpleOAuth2ClientError(2565, "No TElSimpleOAuth2Client.OnLaunchBrowser event handler available");
            }
            FOnLaunchBrowser(this, URL);
        }

        /// <summary>
        /// Called once per poll in Authorize with the milliseconds left; setting Stop to true ends
        /// Authorize with false. Without a handler, the loop keeps polling until a code arrives or
        /// the time runs out.
        /// </summary>
        protected internal virtual void DoWait(uint TimeLeft, ref bool Stop)
        {
            if (this.FOnWait != null)
            {
                this.FOnWait(this, TimeLeft, ref Stop);
            }
        }

        /// <summary>
        /// With AutoRefresh, an empty token or one whose known expiry has passed triggers a full
        /// Authorize, which may refresh silently or open the browser; a false result, meaning the
        /// wait was stopped, becomes error 2567. Without AutoRefresh nothing is fetched, and an
        /// empty token is returned as is.
        /// </summary>
        protected internal string GetAccessToken()
        {
            TElSimpleOAuth2Client Self = this;
            if (Self.FAutoRefresh)
            {
                if (SBStrUtils.__Global.StringIsEmpty(Self.FAccessToken) || (!SBUtils.__Global.IsEmptyDateTime(Self.FExpiresAt) && SBUtils.__Global.DateTimeAfter(SBUtils.__Global.DateTimeUtcNow(), Self.FExpiresAt)))
                {
                    if (!Self.Authorize())
                        throw new EElSimpleOAuth2ClientError(2567, "The user has cancelled the autothorization process");
                }
            }
            else
            {
                // Example: with ExpiresAt at 10:00 UTC and the current time 10:05 UTC the
                // comparison is negative, so the call throws error 2568 instead of returning a
                // stale token.
                if (!SBUtils.__Global.IsEmptyDateTime(Self.FExpiresAt) && (SBUtils.__Global.DateTimeCompare(Self.FExpiresAt, SBUtils.__Global.DateTimeUtcNow()) < 0))
                {
                    throw new EElSimpleOAuth2ClientError(2568, "Current access token has expired at {0} (UTC)", SBUtils.__Global.DateTimeToString(Self.FExpiresAt));
                }
            }

            return Self.FAccessToken;
        }

        /// <summary>
        /// Receives the OnComplete notification from the redirect receiver and chooses the page
        /// sent back to the browser.
        /// </summary>
        protected internal virtual void HandleRedirectComplete(object Sender)
        {
            TElOAuth2RedirectReceiver Receiver = Sender as TElOAuth2RedirectReceiver;
            try
            {
                string AuthCode = Receiver.AuthorizationCode;
                // An empty code leaves the failure page set in CreateRedirectReceiver in place.
                if (!SBStrUtils.__Global.StringIsEmpty(AuthCode))
                {
                    // The same whitespace rule as for the failure page applies: blank text selects
                    // the built-in green page.
                    if (SBStrUtils.__Global.StringIsEmpty(SBStrUtils.__Global.StringTrim(this.FSuccessResponse.Text)))
                    {
                        Receiver.ResponsePage.Text =

                          "<html><head><title>Authorization succeeded</title></head><body><center>" +
                          "<h1 style=\"color:green\">Authorization succeeded</h1>Please close the tab or window" +
                          "</center></body></html>";
                    }
                    else
                    {
                        Receiver.ResponsePage = this.FSuccessResponse;
                    }
                }
            }
            catch (Exception)
            {
            }
        }        

        /// <summary>
        /// Before switching transports, the component's own stream is detached from the old client,
        /// but only if it is still attached, and then freed, so the new client gets a fresh stream
        /// from CheckHttpClient.
        /// </summary>
        protected internal void SetHttpClient(TElHTTPSClient Value)
        {
            if (this.FHttpClient != null && this.FHttpOutput != null)
            {
                if (this.FHttpClient.OutputStream == this.FHttpOutput)
                {
                    this.FHttpClient.OutputStream = null;
                }
                object TempObj2 = this.FHttpOutput;
                SBUtils.__Global.FreeAndNil(ref TempObj2);
                this.FHttpOutput = (Stream)TempObj2;
            }

            this.FHttpClient = Value;

            if (this.FHttpClient != null)
            {
            }        
        }

        /// <summary>
        /// Zero or negative values are ignored and the previous timeout is kept.
        /// </summary>
        protected internal void SetTimeout(int Value)
        {
            if (Value > 0)
            {
                this.FTimeout = Value;
            }        
        }

        /// <summary>
        /// The component keeps its own list instance: null clears it, and any other list is handed
        /// to Assign.
        /// </summary>
        protected internal void SetFailureResponse(TElStringList Value)
        {
            if (Value == null)
            {
                this.FFailureResponse.Clear();
            }
            else
            {
                this.FFailureResponse.Assign(Value);
            }        
        }

        /// <summary>
        /// Same handling as SetFailureResponse, applied to the page shown after a code is received.
        /// </summary>
        protected internal void SetSuccessResponse(TElStringList Value)
        {
            if (Value == null)
            {
                this.FSuccessResponse.Clear();
            }
            else
            {
                this.FSuccessResponse.Assign(Value);
            }        
        }

        /// <summary>
        /// Returns an empty string while no parameter has been set, because the list is only
        /// created on demand.
        /// </summary>
        public string GetCustomParam(string Name)
        {
            string Result;
            if (this.FCustomParams == null)
            {
                Result = SBStrUtils.__Global.EmptyString;
            }
            else
            {
                Result = this.FCustomParams.Value(Name);
            }
            
            return Result;    
        }

        /// <summary>
        /// The list is created only for the first non-empty value, so setting an empty value while
        /// no list exists does nothing. If the update leaves the list with no entries, it is freed
        /// and FCustomParams goes back to null.
        /// </summary>
        public void SetCustomParam(string Name, string Value)
        {
            if (SBStrUtils.__Global.StringIsEmpty(Name))
            {
                throw new EElOAuth2Error(174086, "Name of custom parameter must not be empty");
            }

            if (this.FCustomParams == null)
            {
                if (SBStrUtils.__Global.StringIsEmpty(Value))
                {
                    return;
                }

                this.FCustomParams = new TElStringList();
            }

            this.FCustomParams.SetValue(Name, Value);

            if (this.FCustomParams.Count == 0)
            {
                object TempObj3 = this.FCustomParams;
                SBUtils.__Global.FreeAndNil(ref TempObj3);
                this.FCustomParams = (TElStringList)TempObj3;
            }
        }
 

         
        /// <summary>
        /// Only the two response-page lists are created here; the custom parameter list, the OAuth
        /// client and the output stream are created on demand, and the caller must assign the HTTP
        /// client.
        /// </summary>
        public TElSimpleOAuth2Client()
        {
            this.FAccessToken = SBStrUtils.__Global.EmptyString;
            this.FAuthURL = SBStrUtils.__Global.EmptyString;
            this.FAutoRefresh = false;
            this.FClientID = SBStrUtils.__Global.EmptyString;
            this.FClientSecret = SBStrUtils.__Global.EmptyString;
            this.FExpiresAt = SBUtils.__Global.EmptyDateTime();
            this.FExpiresIn = 0;
            this.FHttpClient = null;
            this.FOAuthClient = null;
            this.FRedirectURL = SBStrUtils.__Global.EmptyString;
            this.FRefreshToken = SBStrUtils.__Global.EmptyString;
            this.FScope = SBStrUtils.__Global.EmptyString;
            this.FState = SBStrUtils.__Global.EmptyString;
            this.FTimeout = 120000;
            this.FTokenType = SBStrUtils.__Global.EmptyString;
            this.FTokenURL = SBStrUtils.__Global.EmptyString;

            this.FFailureResponse = new TElStringList();
            this.FSuccessResponse = new TElStringList();
        }

        /// <summary>
        /// CancelAuthorization frees any in-progress OAuth client and CloseSession closes the
        /// connection and frees the component's stream; only then are the lists and strings
        /// released and the base destroy run.
        /// </summary>
        public override void Destroy()
        {
            TElSimpleOAuth2Client Self = this;

            Self.CancelAuthorization();
            Self.CloseSession();

            object TempObj4 = this.FCustomParams;
            SBUtils.__Global.FreeAndNil(ref TempObj4);
            this.FCustomParams = (TElStringList)TempObj4;

            TempObj4 = this.FFailureResponse;
            SBUtils.__Global.FreeAndNil(ref TempObj4);
            this.FFailureResponse = (TElStringList)TempObj4;

            TempObj4 = this.FSuccessResponse;
            SBUtils.__Global.FreeAndNil(ref TempObj4);
            this.FSuccessResponse = (TElStringList)TempObj4;

            SBUtils.__Global.ReleaseString(ref this.FAccessToken);
            SBUtils.__Global.ReleaseString(ref this.FAuthURL);
            SBUtils.__Global.ReleaseString(ref this.FClientID);
            SBUtils.__Global.ReleaseString(ref this.FClientSecret);
            SBUtils.__Global.ReleaseString(ref this.FRedirectURL);
            SBUtils.__Global.ReleaseString(ref this.FRefreshToken);
            SBUtils.__Global.ReleaseString(ref this.FScope);
            SBUtils.__Global.ReleaseString(ref this.FState);
            SBUtils.__Global.ReleaseString(ref this.FTokenType);
            SBUtils.__Global.ReleaseString(ref this.FTokenURL);

            base.Destroy();
        }

        /// <summary>
        /// Returns an empty string when a stored refresh token was exchanged successfully, meaning
        /// no user interaction is needed; otherwise returns the authorization URL the user must
        /// open. Every call starts by cancelling any previous attempt and closing the session.
        /// </summary>
        public string StartAuthorization()
        {
            TElSimpleOAuth2Client Self = this;
            byte[] ResBytes = null;
            string Result = SBStrUtils.__Global.EmptyString;
            Self.CancelAuthorization();
            Self.CloseSession();
            Self.CheckHttpClient();

            if (this.FHttpClient.OutputStream == null)
            {
                if (this.FHttpOutput == null)
                {
                    this.FHttpOutput = new MemoryStream();
                }

                this.FHttpClient.OutputStream = this.FHttpOutput;
            }

            // The transport is used here as a plain HTTP client for the token endpoint, so its own
            // OAuth 2 handling is switched off.
            this.FHttpClient.UseOAuth2 = false;
            
            this.FOAuthClient = Self.CreateOAuthClient();
         
            TElOAuth2Request Request;
            object TempObj5;

            // The refresh grant is tried first. If it does not finish, Process returns a follow-up
            // request, the finally block frees it, and control falls through to the browser flow
            // below with the same OAuth client.
            if (!SBStrUtils.__Global.StringIsEmpty(this.FRefreshToken))
            {
                this.FOAuthClient.RefreshToken = this.FRefreshToken;
                Request = this.FOAuthClient.Refresh();
                try
                {
                    // The OAuth request's headers are copied in only for this POST and removed in
                    // the finally block, so they are not sent with later requests made through the
                    // same transport.
                    this.FHttpClient.RequestParameters.CustomHeaders.Assign(Request.Header);

                    // The output stream is emptied first so that the bytes read afterwards belong
                    // only to this response.
                    SBStreams.__Global.StreamClear(this.FHttpOutput);

                    try
                    {
                        this.FHttpClient.Post(Request.URL, Request.Body);
                    }
                    finally
                    {
                        this.FHttpClient.RequestParameters.CustomHeaders.Clear();
                    }

                    // The whole response body is copied into ResBytes; with an empty body ResBytes
                    // stays empty and Process receives no bytes.
                    SBUtils.__Global.SetLength(ref ResBytes, (int)SBStreams.__Global.StreamSize(FHttpOutput));
                    if ((ResBytes != null ? ResBytes.Length : 0) > 0)
                    {
                        SBStreams.__Global.StreamRewind(this.FHttpOutput);
                        SBStreams.__Global.StreamRead(this.FHttpOutput, ref ResBytes, 0, ResBytes != null ? ResBytes.Length : 0);
                        SBStreams.__Global.StreamClear(this.FHttpOutput);
                    }
                    
                    TempObj5 = Request;
                    SBUtils.__Global.FreeAndNil(ref TempObj5);
                    Request = (TElOAuth2Request)TempObj5;
                    // Process returns null when the response completed the grant and the tokens
                    // are available on the OAuth client; a non-null value means the grant did not
                    // finish.
                    Request = this.FOAuthClient.Process(this.FHttpClient.ResponseHeaders, ResBytes);
                    if (Request == null)
                    {
                        this.FAccessToken = this.FOAuthClient.AccessToken;
                        this.FExpiresAt = this.FOAuthClient.ExpiresAt;
                        this.FExpiresIn = this.FOAuthClient.ExpiresIn;
                        this.FTokenType = this.FOAuthClient.TokenType;
                        // A refresh response without a new refresh token keeps the stored one.
                        if (!SBStrUtils.__Global.StringIsEmpty(this.FOAuthClient.RefreshToken))
                        {
                            this.FRefreshToken = this.FOAuthClient.RefreshToken;
                        }
                        // On success the session is torn down here directly: the stream is
                        // detached and freed, and the OAuth client is released, leaving
                        // FOAuthClient null.
                        this.FHttpClient.RequestParameters.CustomHeaders.Clear();
                        this.FHttpClient.OutputStream = null;

                        TempObj5 = this.FOAuthClient;
                        SBUtils.__Global.FreeAndNil(ref TempObj5);
                        this.FOAuthClient = (TElOAuth2Client)TempObj5;

                        TempObj5 = this.FHttpOutput;
                        SBUtils.__Global.FreeAndNil(ref TempObj5);
                        this.FHttpOutput = (Stream)TempObj5;

                        Result = SBStrUtils.__Global.EmptyString;
                        return Result;
                    }
                }
                finally 
                {
                    TempObj5 = Request;
                    SBUtils.__Global.FreeAndNil(ref TempObj5);
                    Request = (TElOAuth2Request)TempObj5;
                }                
            }
            // Start builds the authorization request, and only its URL is needed; the browser and
            // the redirect receiver carry the flow on from here.
            Request = this.FOAuthClient.Start();
            try
            {
                Result = Request.URL;
            }
            finally 
            {
                TempObj5 = Request;
                SBUtils.__Global.FreeAndNil(ref TempObj5);
                Request = (TElOAuth2Request)TempObj5;
            }        

            return Result;
        }

        /// <summary>
        /// Exchanges the authorization code for tokens. It requires StartAuthorization to have
        /// returned a URL, so that FOAuthClient exists, and a non-empty code. On success the tokens
        /// are stored, the OAuth client is freed and the session is closed, so a second call fails
        /// with error 2562.
        /// </summary>
        public void CompleteAuthorization(string AuthCode)
        {
            TElSimpleOAuth2Client Self = this;
            byte[] ResBytes = null;
            if (this.FOAuthClient == null)
            {
                throw new EElSimpleOAuth2ClientError(2562, "Authorization not started; call StartAuthorization() method first");
            }

            if (SBStrUtils.__Global.StringIsEmpty(AuthCode))
            {
                throw new EElSimpleOAuth2ClientError(2563, "Authorization code could not be empty");
            }

            TElOAuth2Request Req = new TElOAuth2Request();
            try
            {
                TElStringList RedirectResponse = new TElStringList();
                try
                {
                    // The code is wrapped in a synthetic HTTP request line, like the one the
                    // redirect receiver would see, so Process can parse it as a real redirect and
                    // return the token request to send.
                    RedirectResponse.Add("GET /?code=" + SBEncoding.__Global.URLEncode(AuthCode) + " HTTP/1.1");
                    // The placeholder request created above is freed before Process supplies the
                    // real one, so the outer finally block frees whichever object Req holds at
                    // that point.
                    object TempObj6 = Req;
                    SBUtils.__Global.FreeAndNil(ref TempObj6);
                    Req = (TElOAuth2Request)TempObj6;
                    Req = this.FOAuthClient.Process(RedirectResponse, SBUtils.__Global.EmptyArray());
                }
                finally 
                {
                    object TempObj7 = RedirectResponse;
                    SBUtils.__Global.FreeAndNil(ref TempObj7);
                    RedirectResponse = (TElStringList)TempObj7;
                }            

                // As in the refresh path, the request headers apply only to this POST and are
                // cleared in the finally block below.
                this.FHttpClient.RequestParameters.CustomHeaders.Assign(Req.Header);
                // Clear the output stream
                SBStreams.__Global.StreamClear(this.FHttpOutput);

                try
                {
                    this.FHttpClient.Post(Req.URL, Req.Body);
                }
                finally 
                {
                    this.FHttpClient.RequestParameters.CustomHeaders.Clear();
                }

                // The response is read the same way as on the refresh path in StartAuthorization:
                // size the buffer, rewind, copy and clear the stream.
                SBUtils.__Global.SetLength(ref ResBytes, (int)SBStreams.__Global.StreamSize(this.FHttpOutput));
                if ((ResBytes != null ? ResBytes.Length : 0) > 0)
                {
                    this.FHttpOutput.Position = 0;
                    SBStreams.__Global.StreamRead(this.FHttpOutput, ref ResBytes, 0, ResBytes != null ? ResBytes.Length : 0);
                    SBStreams.__Global.StreamClear(this.FHttpOutput);
                }
                
                object TempObj8 = Req;
                SBUtils.__Global.FreeAndNil(ref TempObj8);
                Req = (TElOAuth2Request)TempObj8; 
                Req = this.FOAuthClient.Process(this.FHttpClient.ResponseHeaders, ResBytes);
                // A non-null result means the token endpoint did not return tokens. Error 2564
                // then leaves FOAuthClient and the session in place, and no token fields are
                // updated.
                if (Req != null)
                {
                    throw new EElSimpleOAuth2ClientError(2564, "Authorization failed");
                }

                SBUtils.__Global.ReleaseArray(ref ResBytes);
            }
            finally 
            {
                object TempObj9 = Req;
                SBUtils.__Global.FreeAndNil(ref TempObj9);
                Req = (TElOAuth2Request)TempObj9;
            }        

            this.FAccessToken = this.FOAuthClient.AccessToken;
            this.FExpiresAt = this.FOAuthClient.ExpiresAt;
            this.FExpiresIn = this.FOAuthClient.ExpiresIn;
            this.FTokenType = this.FOAuthClient.TokenType;
            if (!SBStrUtils.__Global.StringIsEmpty(this.FOAuthClient.RefreshToken))
            {
                this.FRefreshToken = this.FOAuthClient.RefreshToken;
            }

            object TempObj10 = this.FOAuthClient;
            SBUtils.__Global.FreeAndNil(ref TempObj10);
            this.FOAuthClient = (TElOAuth2Client)TempObj10;

            // Closes the connection and frees the component's memory stream once the exchange is
            // done.
            Self.CloseSession();
        }

        /// <summary>
        /// Returns true when a token was obtained, by refresh or by the browser flow. Returns false
        /// when the OnWait handler stopped the wait or the redirect arrived without a code. A
        /// timeout or a failed exchange throws instead.
        /// </summary>
        public bool Authorize()
        {
            TElSimpleOAuth2Client Self = this;
            string AuthURL = Self.StartAuthorization();
            bool Result;
            // An empty URL is StartAuthorization's signal that the refresh grant already produced
            // a token.
            if (SBStrUtils.__Global.StringIsEmpty(AuthURL))
            {
                Result = true;
                return Result;
            }

            Self.CheckHttpClient();

            TElOAuth2RedirectReceiver Receiver = this.CreateRedirectReceiver();
            try
            {
                // The listener is activated at the redirect URL before the browser is launched, so
                // the redirect cannot arrive before anything is listening.
                Receiver.Activate(this.FRedirectURL);

                this.DoLaunchBrowser(AuthURL);        

                // Polling loop: each Receive call returns true once the redirect has come in;
                // otherwise the remaining time is computed and passed to OnWait.
                uint Tick = SBUtils.__Global.GetTickCount();
                Result = false;
                bool Stop = false;
                while (true)
                {
                    if (Receiver.Receive())
                        break;

                    uint Elapsed = SBUtils.__Global.TickDiff(Tick, SBUtils.__Global.GetTickCount());
                    // Example with the default 120000: after 30000 ms have elapsed, TimeLeft is
                    // 90000; after 125000 ms it is clamped to 0 instead of wrapping around as an
                    // unsigned value.
                    uint TimeLeft = Elapsed >= (uint)this.FTimeout ? 0 : ((uint)this.FTimeout) - Elapsed;

                    DoWait(TimeLeft, ref Stop);
                    if (Stop)
                    {
                        return Result;
                    }                            

                    // The handler is called once with 0 before the timeout error, so it can still
                    // set Stop and get false instead of error 2566.
                    if (TimeLeft <= 0)
                    {
                        throw new EElSimpleOAuth2ClientError(2566, "Timeout exceeded while waiting for authorization code");
                    }                            
                }
                
                // A redirect that carries no code ends with false rather than an exception.
                if (SBStrUtils.__Global.StringIsEmpty(Receiver.AuthorizationCode))
                {
                    return Result;
                }

                Self.CompleteAuthorization(Receiver.AuthorizationCode);

                Result = true;                        
            }
            finally 
            {
                // The receiver is freed on every exit path, including the early returns and
                // exceptions above.
                object TempObj11 = Receiver;
                SBUtils.__Global.FreeAndNil(ref TempObj11);
                Receiver = (TElOAuth2RedirectReceiver)TempObj11;
            }
        
            return Result;
        }

        /// <summary>
        /// Empties the list but keeps it allocated, unlike SetCustomParam, which frees a list left
        /// empty.
        /// </summary>
        public void ClearCustomParams()
        {
            if (this.FCustomParams != null)
                this.FCustomParams.Clear();
        }

        /// <summary>
        /// Reading this property is not a plain field read: it goes through GetAccessToken, which
        /// may throw or run the whole Authorize flow.
        /// </summary>
        [Browsable(false)]
        public string AccessToken
        {
            get
            {
                TElSimpleOAuth2Client Self = this;
                return Self.GetAccessToken();
            }
        }

        /// <summary>
        /// Set from the last successful exchange or refresh, and reset to the empty date by
        /// CancelAuthorization.
        /// </summary>
        [Browsable(false)]
        public DateTime ExpiresAt
        {
            get
            {
                return this.FExpiresAt;
            }
        }

        /// <summary>
        /// Taken from the OAuth client for the last token; it is 0 after CancelAuthorization.
        /// </summary>
        [Browsable(false)]
        public int ExpiresIn
        {            
            get
            {
                return this.FExpiresIn;
            }
        }

        [Browsable(false)]
        public string TokenType
        {
            get
            {
                return this.FTokenType;                
            }            
        }

        public string AuthURL
        {
            get
            {
                return this.FAuthURL;
            }
            set
            {
                this.FAuthURL = value;
            }
        }

        /// <summary>
        /// When true, reading AccessToken may block on user interaction through Authorize.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoRefresh
        {
            get
            {
                return this.FAutoRefresh;
            }
            set
            {
                this.FAutoRefresh = value;
            }
        }

        public string ClientID
        {
            get
            {
                return this.FClientID;
            }
            set
            {
                this.FClientID = value;
            }
        }

        public string ClientSecret
        {
            get
            {
                return this.FClientSecret;
            }
            set
            {
                this.FClientSecret = value;
            }
        }
        
        /// <summary>
        /// The getter returns the live list, so edits made to it apply to the next authorization;
        /// the setter goes through SetFailureResponse.
        /// </summary>
        public TElStringList FailureResponse
        {
            get
            {
                return this.FFailureResponse;
            }
            set
            {
                TElSimpleOAuth2Client Self = this;
                Self.SetFailureResponse(value);
            }
        }

        /// <summary>
        /// Assigning a new transport frees the component's stream through SetHttpClient.
        /// </summary>
        public TElHTTPSClient HTTPClient
        {
            get
            {
                return FHttpClient;
            }
            set
            {
                TElSimpleOAuth2Client Self = this;
                Self.SetHttpClient(value);
            }
        }

        /// <summary>
        /// Used both in the OAuth requests and as the address the local receiver listens on in
        /// Authorize.
        /// </summary>
        public string RedirectURL
        {
            get
            {
                return this.FRedirectURL;
            }
            set
            {
                this.FRedirectURL = value;
            }
        }

        /// <summary>
        /// Setting this before Authorize lets it skip the browser when the refresh grant succeeds.
        /// </summary>
        public string RefreshToken
        {
            get
            {
                return this.FRefreshToken;
            }
            set
            {
                this.FRefreshToken = value;
            }
        }

        public string Scope
        {
            get
            {
                return this.FScope;
            }
            set
            {
                this.FScope = value;
            }
        }

        public string State
        {
            get
            {
                return this.FState;
            }
            set
            {
                this.FState = value;
            }
        }

        /// <summary>
        /// The getter returns the live list; the setter goes through SetSuccessResponse.
        /// </summary>
        public TElStringList SuccessResponse
        {
            get
            {
                return this.FSuccessResponse;
            }
            set
            {
                TElSimpleOAuth2Client Self = this;
                Self.SetSuccessResponse(value);
            }
        }

        /// <summary>
        /// In milliseconds; non-positive values are ignored by SetTimeout.
        /// </summary>
        [DefaultValue(120000)]
        public int Timeout
        {
            get
            {
                return this.FTimeout;
            }
            set
            {
                TElSimpleOAuth2Client Self = this;
                Self.SetTimeout(value);
            }
        }

        public string TokenURL
        {
            get
            {
                return this.FTokenURL;
            }
            set
            {
                this.FTokenURL = value;
            }
        }

        /// <summary>
        /// Delegates are combined, so several handlers all run; DoLaunchBrowser requires at least
        /// one.
        /// </summary>
        public event TSBSimpleOAuth2LaunchBrowserEvent OnLaunchBrowser
        {
            add
            {
                this.FOnLaunchBrowser = (TSBSimpleOAuth2LaunchBrowserEvent) Delegate.Combine(this.FOnLaunchBrowser, value);
            }
            remove
            {
                this.FOnLaunchBrowser = (TSBSimpleOAuth2LaunchBrowserEvent) Delegate.Remove(this.FOnLaunchBrowser, value);
            }
        }               

        /// <summary>
        /// With several handlers, each one receives the same Stop variable by reference, so any of
        /// them can end the wait.
        /// </summary>
        public event TSBSimpleOAuth2WaitEvent OnWait
        {
            add
            {
                this.FOnWait = (TSBSimpleOAuth2WaitEvent) Delegate.Combine(this.FOnWait, value);
            }
            remove
            {
                this.FOnWait = (TSBSimpleOAuth2WaitEvent) Delegate.Remove(this.FOnWait, value);
            }
        }               
    }
}
