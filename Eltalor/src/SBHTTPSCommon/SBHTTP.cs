/*
 * Formats and parses HTTP date strings, edits header lists made of "Name: Value" lines, and splits
 * query strings off URLs; it also declares two OAuth2 exception types and a request object that
 * holds a body, headers, a method code and a URL. The HTTP helpers are stateless statics:
 * SetHeaderByName, GetHeaderByName and GetHeadersByName all find a header by checking whether a
 * line starts with the name followed by a colon, and MergeHeaders feeds each source line through
 * SetHeaderByName. HTTPTimeToDateTime accepts three layouts, chosen by the shape of the first
 * space-delimited token, and applies a numeric zone offset through TimeZoneToTimeSpan. The request
 * object owns one header list for its whole life; Clear empties that list but keeps the same
 * instance.
 */
using SBStrUtils;
using SBStringList;
using SBUtils;
using System;

namespace SBHTTPSCommon
{
    /// <summary>
    /// Static helpers with no fields, so calls can come in any order and share no state.
    /// </summary>
    internal class TElHTTPUtils
    {
        /// <summary>
        /// Builds "Wkd, DD Mon YYYY HH:MM:SS GMT" from D's own fields. There is no time-zone
        /// conversion, so the caller must pass a value already in GMT for the suffix to be true.
        /// </summary>
        public static string DateTimeToHTTPTime(System.DateTime D)
        {
            ushort Year;
            ushort Month;
            ushort Day;
            ushort Hour;
            ushort Minute;
            ushort Second;
            ushort Weekday;
            string W;
            string M;
            string SS;
            string MM;

            Year = (ushort)(D.Year);
            Month = (ushort)(D.Month);
            Day = (ushort)(D.Day);
            Hour = (ushort)(D.Hour);
            Minute = (ushort)(D.Minute);
            Second = (ushort)(D.Second);
            // DayOfWeek numbers Sunday as 0. Remapping it to 7 gives Monday..Sunday as 1..7, so
            // WkDays[Weekday - 1] expects Monday at index 0 and Sunday at index 6.
            Weekday = (ushort)((int)(D.DayOfWeek));
            if (Weekday == 0)
            {
                Weekday = (ushort)(7);
            }

            // Day, hour, minute and second are zero-padded to two digits. For example, Day 5, Hour
            // 9, Minute 7 and Second 2 become "05", "09", "07" and "02". The year is not padded,
            // so years below 1000 print with fewer than four digits.
            W = SBStrUtils.__Global.IntToStr((int)(Day));
            if ((W != null ? W.Length : 0) == 1)
            {
                W = "0" + W;
            }

            M = SBStrUtils.__Global.IntToStr((int)(Hour));
            if ((M != null ? M.Length : 0) == 1)
            {
                M = "0" + M;
            }

            MM = SBStrUtils.__Global.IntToStr((int)(Minute));
            if ((MM != null ? MM.Length : 0) == 1)
            {
                MM = "0" + MM;
            }

            SS = SBStrUtils.__Global.IntToStr((int)(Second));
            if ((SS != null ? SS.Length : 0) == 1)
            {
                SS = "0" + SS;
            }

            // Month is 1..12, so Months[Month - 1] maps month 11 to index 10.
            var result = SBHTTPSConstants.__Global.WkDays[Weekday - 1] + ", " + W + " " + SBHTTPSConstants.__Global.Months[Month - 1] + " " +
                SBStrUtils.__Global.IntToStr((int)(Year)) + " " + M + ":" + MM + ":" + SS + " GMT";
            W = SBStrUtils.__Global.EmptyString;
            M = SBStrUtils.__Global.EmptyString;
            SS = SBStrUtils.__Global.EmptyString;
            MM = SBStrUtils.__Global.EmptyString;
            return result;
        }

        /// <summary>
        /// Parses an HTTP date into a DateTime whose kind is Unspecified. A 3-character first token
        /// selects the asctime-like "Wkd Mon D HH:MM:SS YYYY" form. A 4-character token ending in a
        /// comma selects "Wkd, DD Mon YYYY HH:MM:SS zone". Any other token ending in a comma
        /// selects the dash form "Weekday, DD-Mon-YY HH:MM:SS zone". Any other token is rejected
        /// with error 100356. D keeps the parsed weekday (1..7, or 0 if unknown) for the check at
        /// the end.
        /// </summary>
        public static System.DateTime HTTPTimeToDateTime(string S)
        {
            string T;
            int W;
            string M;
            int D;
            string Mon;
            int MonNum;
            string DayS;
            int Day;
            string TimeS;
            TimeSpan H;
            int Yr;
            string YrS;
            TimeSpan TZo;

            T = SBStrUtils.__Global.StringTrim(S);
            W = SBStrUtils.__Global.StringIndexOf(T, ' ');
            M = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
            // 3-character first token, asctime-like layout.
            if ((M != null ? M.Length : 0) == 3)
            {
                D = __Global.GetWkDay(M);
                // If the token is not a weekday, D stays 0 and T is left unchanged, so the same
                // token is read again below as the month name. This means a leading weekday is
                // optional here.
                if (D != 0)
                {
                    T = SBStrUtils.__Global.StringSubstring(T, W + 1);
                }

                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                Mon = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                MonNum = __Global.GetMon(Mon);
                if (MonNum == 0)
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                // Trimming after the month skips padding before a one-digit day, so "Nov  6" still
                // yields the token "6".
                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                T = SBStrUtils.__Global.StringTrim(T);
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                DayS = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                // -1 is used as the failure sentinel for StrToIntDef. The day's range is not
                // checked here; an impossible day such as 0 or 32 fails later in the DateTime
                // constructor instead.
                Day = SBStrUtils.__Global.StrToIntDef(DayS, -1);
                if (Day == -1)
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                TimeS = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                H = __Global.StrToTimeEx(TimeS);
                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                // In this layout the year is the last field. Anything after the next space is cut
                // off. No zone is read, so the time is taken as it stands.
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                if (W >= 0)
                {
                    T = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                }

                Yr = SBStrUtils.__Global.StrToIntDef(T, -1);
                if (Yr == -1)
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }
            }
            else if ((M != null ? M.Length : 0) == 4)
            {
                // The 4-character token must be a three-letter weekday followed by a comma.
                if (M[3] != ',')
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                // An unrecognised weekday gives D = 0, which turns off the weekday check at the
                // end rather than rejecting the string.
                D = __Global.GetWkDay(SBStrUtils.__Global.StringSubstring(M, 0, 3));
                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                DayS = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                Day = SBStrUtils.__Global.StrToIntDef(DayS, -1);
                if (Day == -1)
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                Mon = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                // A month name is tried first, then a plain number, so both "Nov" and "11" are
                // accepted. A number above 12 passes this check and only fails in the DateTime
                // constructor.
                MonNum = __Global.GetMon(Mon);
                if (MonNum == 0)
                {
                    MonNum = SBStrUtils.__Global.StrToIntDef(Mon, 0);
                }

                if (MonNum == 0)
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                // StrToInt throws on a non-numeric year. If DefaultExceptionHandler returns true,
                // the original exception is rethrown; otherwise it is replaced by error 100356.
                try
                {
                    Yr = SBStrUtils.__Global.StrToInt(SBStrUtils.__Global.StringSubstring(T, 0, W - 0));
                }
                catch (System.Exception E)
                {
                    if (SBUtils.__Global.DefaultExceptionHandler(E))
                    {
                        throw;
                    }
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                H = __Global.StrToTimeEx(SBStrUtils.__Global.StringSubstring(T, 0, W - 0));
                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                // Whatever follows the time must be exactly "GMT" or a ±hhmm offset. Subtracting
                // the offset turns local time into GMT; for example, 10:00 with "+0200" becomes
                // 08:00.
                if (SBUtils.__Global.CompareStr(T, "GMT") != 0)
                {
                    TZo = TimeZoneToTimeSpan(T);
                    H = H.Subtract(TZo);
                }
            }
            else
            {
                // Dash layout: the first token must end with a comma. The length test stops an
                // empty token from indexing at -1.
                if (M.Length == 0 || M[M.Length - 1] != ',')
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                // The weekday is looked up through GetWeekDay, not GetWkDay, using the token
                // without its trailing comma.
                D = __Global.GetWeekDay(SBStrUtils.__Global.StringSubstring(M, 0, (M != null ? M.Length : 0) - 1));
                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                // In this layout day, month and year are separated by '-' rather than spaces.
                W = SBStrUtils.__Global.StringIndexOf(T, '-');
                DayS = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                Day = SBStrUtils.__Global.StrToIntDef(DayS, -1);
                if (Day == -1)
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                W = SBStrUtils.__Global.StringIndexOf(T, '-');
                Mon = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                MonNum = __Global.GetMon(Mon);
                if (MonNum == 0)
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                YrS = SBStrUtils.__Global.StringSubstring(T, 0, W - 0);
                Yr = SBStrUtils.__Global.StrToIntDef(YrS, -1);
                if (Yr == -1)
                {
                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }

                // Two-digit years pivot at 50: "94" becomes 1994, while "50" becomes 2050 and "07"
                // becomes 2007. Longer year strings are used as written.
                if ((YrS != null ? YrS.Length : 0) == 2)
                {
                    if (Yr > 50)
                    {
                        Yr = Yr + 1900;
                    }
                    else
                    {
                        Yr = Yr + 2000;
                    }
                }

                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                W = SBStrUtils.__Global.StringIndexOf(T, ' ');
                H = __Global.StrToTimeEx(SBStrUtils.__Global.StringSubstring(T, 0, W - 0));
                T = SBStrUtils.__Global.StringSubstring(T, W + 1, T != null ? T.Length : 0);
                if (SBUtils.__Global.CompareStr(T, "GMT") != 0)
                {
                    TZo = TimeZoneToTimeSpan(T);
                    H = H.Subtract(TZo);
                }
            }

            // The time of day is added after the date is built, so a zone shift can move the date.
            // For example, 01:00 with "+0200" gives -01:00, which becomes 23:00 on the previous
            // day. An out-of-range year, month or day throws ArgumentOutOfRangeException from the
            // constructor, not EElHTTPSError.
            var result = new System.DateTime(Yr, MonNum, Day);
            result = result.Add(H);
            // The result's DayOfWeek is remapped to the same 1..7 numbering as D, Sunday becoming
            // 7, so the two can be compared.
            W = (int)(result.DayOfWeek);
            if (W == 0)
            {
                W = 7;
            }

            // A stated weekday that does not match the computed date is rejected. When D is 0 the
            // check is skipped.
            if (W != D && D != 0)
            {
                throw new EElHTTPSError(100356, "Invalid date/time parameter");
            }

            T = SBStrUtils.__Global.EmptyString;
            M = SBStrUtils.__Global.EmptyString;
            Mon = SBStrUtils.__Global.EmptyString;
            DayS = SBStrUtils.__Global.EmptyString;
            TimeS = SBStrUtils.__Global.EmptyString;
            YrS = SBStrUtils.__Global.EmptyString;
            return result;
        }

        /// <summary>
        /// Replaces the value of the first line that starts with Name + ":", then stops; later
        /// duplicates are left as they are. If no line matches, a new line is appended. Lines are
        /// always written as "Name: Value" with one space. A line like "Name :" (space before the
        /// colon) does not match the prefix.
        /// </summary>
        public static void SetHeaderByName(SBStringList.TElStringList Headers, string Name, string Value)
        {
            string str = Name + ":";
            int _ForVar1 = Headers.Count - 1;
            int I = 0;
            if (I <= _ForVar1)
            {
                _ForVar1 = _ForVar1 + 1;
                do
                {
                    string L = Headers[I];
                    if (SBStrUtils.__Global.StringStartsWith(L, str, true))
                    {
                        Headers[I] = Name + ": " + Value;
                        return;
                    }

                    I++;
                } while (I != _ForVar1);
            }

            Headers.Add(Name + ": " + Value);
        }

        /// <summary>
        /// Returns the trimmed text after the colon of the first matching line, or the empty string
        /// when no line matches. For example, "Content-Length:  42 " gives "42".
        /// </summary>
        public static string GetHeaderByName(SBStringList.TElStringList Headers, string Name)
        {
            var result = SBStrUtils.__Global.EmptyString;
            string str = Name + ":";
            int _ForVar1 = Headers.Count - 1;
            int I = 0;
            if (I <= _ForVar1)
            {
                _ForVar1 = _ForVar1 + 1;
                do
                {
                    string L = Headers[I];
                    if (SBStrUtils.__Global.StringStartsWith(L, str, true))
                    {
                        result = SBStrUtils.__Global.StringTrim(SBStrUtils.__Global.StringSubstring(L, str != null ? str.Length : 0));
                        return result;
                    }

                    I++;
                } while (I != _ForVar1);
            }

            return result;
        }

        /// <summary>
        /// Appends the trimmed value of every matching line to Res, in list order. Res is not
        /// cleared first, so results add to whatever it already holds.
        /// </summary>
        public static void GetHeadersByName(SBStringList.TElStringList Headers, string Name,
            SBStringList.TElStringList Res)
        {
            string str = Name + ":";
            int _ForVar1 = Headers.Count - 1;
            int I = 0;
            if (I <= _ForVar1)
            {
                _ForVar1 = _ForVar1 + 1;
                do
                {
                    string L = Headers[I];
                    if (SBStrUtils.__Global.StringStartsWith(L, str, true))
                    {
                        Res.Add(SBStrUtils.__Global.StringTrim(SBStrUtils.__Global.StringSubstring(L, str != null ? str.Length : 0)));
                    }

                    I++;
                } while (I != _ForVar1);
            }
        }

        /// <summary>
        /// Splits each source line at its first colon, so a value that itself contains colons, such
        /// as "Host: a:80", keeps "a:80". The name is right-trimmed and the value left-trimmed, so
        /// "Accept : text/html" gives "Accept" and "text/html". Lines without a colon are skipped.
        /// </summary>
        public static void MergeHeaders(SBStringList.TElStringList Source, SBStringList.TElStringList Target)
        {
            int _ForVar1 = Source.Count - 1;
            int I = 0;
            if (I <= _ForVar1)
            {
                _ForVar1 = _ForVar1 + 1;
                do
                {
                    int num = SBStrUtils.__Global.StringIndexOf(Source[I], ':');
                    if (num >= 0)
                    {
                        string Header = SBStrUtils.__Global.StringTrimEnd(SBStrUtils.__Global.StringSubstring(Source[I], 0, num - 0));
                        string Value = SBStrUtils.__Global.StringTrimStart(SBStrUtils.__Global.StringSubstring(Source[I], num + 1));
                        // Goes through SetHeaderByName, so a header already in Target is
                        // overwritten rather than duplicated. If Source repeats a name, its last
                        // value wins.
                        SetHeaderByName(Target, Header, Value);
                        Header = SBStrUtils.__Global.EmptyString;
                        Value = SBStrUtils.__Global.EmptyString;
                    }

                    I++;
                } while (I != _ForVar1);
            }
        }

        /// <summary>
        /// Removes at most one leading '?', then passes the pieces between '&amp;' delimiters to
        /// Output through the tokenizer. Whether Output is cleared first depends on GetAll.
        /// </summary>
        public static void ParseHTTPParameters(string S, SBStringList.TElStringList Output)
        {
            SBStringList.TElStringTokenizer T;

            if ((S != null ? S.Length : 0) > 0 && S[0] == '?')
            {
                S = SBStrUtils.__Global.StringRemove(S, 0, 1);
            }

            T = new SBStringList.TElStringTokenizer();
            // The tokenizer is freed in the finally block, so it is released even if GetAll
            // throws.
            try
            {
                T.Delimiters = "&";
                T.SourceString = S;
                T.GetAll(Output);
            }
            finally
            {
                object Obj = T;
                SBUtils.__Global.FreeAndNil(ref Obj);
                T = (SBStringList.TElStringTokenizer)Obj;
            }
        }

        /// <summary>
        /// If the URL has no parameters it is returned exactly as given, anchor included. Otherwise
        /// it is rebuilt from its parsed parts with empty anchor and parameters, which drops both.
        /// </summary>
        public static string RemoveURLParams(string URL)
        {
            string Protocol;
            string Host;
            string User;
            string Pass;
            string Path;
            string Anchor;
            string Params;
            string Result;
            ushort Port;

            Protocol = SBStrUtils.__Global.EmptyString;
            Host = SBStrUtils.__Global.EmptyString;
            User = SBStrUtils.__Global.EmptyString;
            Pass = SBStrUtils.__Global.EmptyString;
            Path = SBStrUtils.__Global.EmptyString;
            Anchor = SBStrUtils.__Global.EmptyString;
            Params = SBStrUtils.__Global.EmptyString;
            Port = 0;
            SBStrUtils.__Global.ParseURL(URL, false, ref Protocol, ref Host, ref User, ref Pass, ref Port, ref Path, ref Anchor, ref Params);
            if (SBStrUtils.__Global.StringIsEmpty(Params))
            {
                Result = URL;
            }
            else
            {
                Result = SBStrUtils.__Global.ComposeURL(Protocol, Host, User, Pass, Port, Path, SBStrUtils.__Global.EmptyString, SBStrUtils.__Global.EmptyString);
            }

            return Result;
        }

        /// <summary>
        /// Returns only the parameter part of the URL, without one leading '?', or the empty string
        /// when there is none.
        /// </summary>
        public static string ExtractURLParams(string URL)
        {
            string Protocol;
            string Host;
            string User;
            string Pass;
            string Path;
            string Anchor;
            string Params;
            ushort Port;

            Protocol = SBStrUtils.__Global.EmptyString;
            Host = SBStrUtils.__Global.EmptyString;
            User = SBStrUtils.__Global.EmptyString;
            Pass = SBStrUtils.__Global.EmptyString;
            Path = SBStrUtils.__Global.EmptyString;
            Anchor = SBStrUtils.__Global.EmptyString;
            Params = SBStrUtils.__Global.EmptyString;
            Port = 0;
            SBStrUtils.__Global.ParseURL(URL, false, ref Protocol, ref Host, ref User, ref Pass, ref Port, ref Path, ref Anchor, ref Params);
            if (SBStrUtils.__Global.StringStartsWith(Params, "?"))
            {
                Params = SBStrUtils.__Global.StringRemove(Params, 0, 1);
            }

            return Params;
        }

        /// <summary>
        /// Makes sure there is one slash at the join when each side has at most one there: "base" +
        /// "b", "base/" + "/b" and "base" + "/b" all give "base/b". Only one character is removed
        /// from the front of Path, so extra slashes remain. An empty Path gives URL followed by
        /// "/".
        /// </summary>
        public static string URLConcat(string URL, string Path)
        {
            if (!(SBStrUtils.__Global.StringEndsWith(URL, "/")))
            {
                URL = URL + "/";
            }

            if (SBStrUtils.__Global.StringStartsWith(Path, "/"))
            {
                Path = SBStrUtils.__Global.StringRemove(Path, 0, 1);
            }

            return URL + Path;
        }

        /// <summary>
        /// Accepts only a sign followed by four digits. The number after the sign is split into
        /// hours (h / 100) and minutes (h % 100); for example, "-0530" gives h = 530, which is 5 h
        /// 30 min, negated. Any other length, or a missing sign, raises error 100356.
        /// </summary>
        private static System.TimeSpan TimeZoneToTimeSpan(string TZ)
        {
            if ((TZ != null ? TZ.Length : 0) == 5 && (TZ[0] == '+' || TZ[0] == '-'))
            {
                try
                {
                    var TZ_Plus = TZ[0] == '+';
                    var h = SBStrUtils.__Global.StrToInt(SBStrUtils.__Global.StringSubstring(TZ, 1));
                    if (TZ_Plus)
                    {
                        return new System.TimeSpan(h / 100, h % 100, 0);
                    }

                    return new System.TimeSpan(h / 100, h % 100, 0).Negate();
                }
                catch (System.Exception ex)
                {
                    // If DefaultExceptionHandler returns true, the original exception is rethrown.
                    // Otherwise a failed StrToInt is reported as error 100356, the same as the
                    // other date errors.
                    if (SBUtils.__Global.DefaultExceptionHandler(ex))
                    {
                        throw;
                    }

                    throw new EElHTTPSError(100356, "Invalid date/time parameter");
                }
            }
            else
            {
                throw new EElHTTPSError(100356, "Invalid date/time parameter");
            }
        }
    }
}

namespace SBOAuth2
{
    /// <summary>
    /// 
    /// OAuth2 client exception.
    /// 
    /// </summary>
    internal class EElOAuth2Error : SBUtils.ESecureBlackboxError
    {
        /// <summary>
        /// Every constructor passes its arguments unchanged to ESecureBlackboxError. The type adds
        /// no state, so it exists only so OAuth2 client failures can be caught separately.
        /// </summary>
        public EElOAuth2Error(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1, string Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2Error(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, string Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2Error(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2Error(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
        {
        }

        public EElOAuth2Error(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3, int Param4) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, string Param1, int Param2, int Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, string Param1, string Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, int Param1, int Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, int Param1, string Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, string Param1, int Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, int Param1) : base(AErrorCode, AMessageFormat, Param1)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessageFormat, string Param1) : base(AErrorCode, AMessageFormat, Param1)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessage, System.Exception InnerException) : base(AErrorCode, AMessage, InnerException)
        {
        }

        public EElOAuth2Error(int AErrorCode, int ASupplErrorCode, string AMessage) : base(AErrorCode, ASupplErrorCode, AMessage)
        {
        }

        public EElOAuth2Error(int AErrorCode, string AMessage) : base(AErrorCode, AMessage)
        {
        }

        public EElOAuth2Error(string AMessage) : base(AMessage)
        {
        }
    }

    /// <summary>
    /// 
    /// OAuth2 redirect receiver exception.
    /// 
    /// </summary>
    internal class EElOAuth2RedirectReceiverError : SBUtils.ESecureBlackboxError
    {
        /// <summary>
        /// Like the client error type, every constructor just forwards to ESecureBlackboxError.
        /// Catching this type singles out failures of the redirect receiver.
        /// </summary>
        public EElOAuth2RedirectReceiverError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1, string Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, string Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3, int Param4) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, string Param1, int Param2, int Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, string Param1, string Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, int Param1, int Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, int Param1, string Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, string Param1, int Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, int Param1) : base(AErrorCode, AMessageFormat, Param1)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessageFormat, string Param1) : base(AErrorCode, AMessageFormat, Param1)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage) : base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessage, System.Exception InnerException) : base(AErrorCode, AMessage, InnerException)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, int ASupplErrorCode, string AMessage) : base(AErrorCode, ASupplErrorCode, AMessage)
        {
        }

        public EElOAuth2RedirectReceiverError(int AErrorCode, string AMessage) : base(AErrorCode, AMessage)
        {
        }

        public EElOAuth2RedirectReceiverError(string AMessage) : base(AMessage)
        {
        }
    }

    /// <summary>
    /// 
    /// OAuth2 request.
    /// 
    /// </summary>
    internal class TElOAuth2Request : SBUtils.TSBDisposableBase
    {
        /// <summary>
        /// Backing fields are protected internal, so other code in the assembly fills them while
        /// outside callers see read-only properties.
        /// </summary>
        protected internal byte[] FBody;
        protected internal SBStringList.TElStringList FHeader;
        protected internal int FMethod;
        protected internal string FURL;

        /// <summary>
        /// FHeader must exist before Clear runs, because Clear calls FHeader.Clear() and would fail
        /// on a null list.
        /// </summary>
        public TElOAuth2Request()
        {
            TElOAuth2Request _Self = this;
            FHeader = new SBStringList.TElStringList();
            _Self.Clear();
        }

        /// <summary>
        /// Resets the request to empty: a zero-length body, no headers, method 0 and an empty URL.
        /// The header list object stays the same, so references obtained earlier through Header
        /// stay valid.
        /// </summary>
        public void Clear()
        {
            SBUtils.__Global.SetLength(ref FBody, 0);
            FHeader.Clear();
            FMethod = 0;
            FURL = SBStrUtils.__Global.EmptyString;
        }

        /// <summary>
        /// 
        /// Page content.
        /// 
        /// </summary>
        public byte[] Body
        {
            // Returns the internal array itself, so changes the caller makes to its bytes change
            // the request's body.
            get
            {
                return FBody;
            }
        }

        /// <summary>
        /// 
        /// Request HTTP headers.
        /// 
        /// </summary>
        public SBStringList.TElStringList Header
        {
            // Returns the live header list rather than a copy; the Get/SetHeaderByName helpers can
            // work on it directly.
            get
            {
                return FHeader;
            }
        }

        /// <summary>
        /// 
        /// Method used in the request.
        /// 
        /// </summary>
        public int Method
        {
            // A numeric method code that Clear sets to 0. Nothing here shows what other values
            // mean.
            get
            {
                return FMethod;
            }
        }

        /// <summary>
        /// 
        /// Requested URL.
        /// 
        /// </summary>
        public string URL
        {
            // The empty string after construction or Clear, until other code in the assembly sets
            // FURL.
            get
            {
                return FURL;
            }
        }
    }
}
