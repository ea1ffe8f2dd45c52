/*
 * Represents a generic XAdES time-stamp: an Id, a canonicalization method, Include references,
 * encapsulated time-stamp tokens and XML time-stamps, which it loads from and saves to a DOM
 * element. There are two ways to request a time-stamp. Data can be fed in through
 * AddTimestampData, which lazily fills FHashFuncs with one hash function per distinct hash
 * algorithm among the TSP clients, and Timestamp() then finishes those functions and calls each
 * client. If no data was fed in, Timestamp() hashes the Include references itself. Verification
 * follows the same pattern: StartTimestampCheck, then AddTimestampData, then FinishTimestampCheck;
 * CheckTimestamp does all of this in one call over the Includes. FHashFuncs is the state shared
 * across these calls, and Timestamp, FinishTimestampCheck, StartTimestampCheck, Clear and Destroy
 * all free it.
 */
using System;

namespace SBXMLAdES
{
	internal class TElXMLGenericTimestamp : TElXMLCustomTimestamp
	{
		protected string FID;
		protected short FCanonicalizationMethod;
		protected TElXMLEncapsulatedPKIDataList FEncapsulatedTimestamps;
		protected TElXMLAnyTypeList FXMLTimestamps;
		protected TElXMLIncludeList FIncludes;
		/// <summary>
		/// The hash algorithm of each client decides which functions CreateHashFuncs builds and
		/// which digest each client receives in Timestamp().
		/// </summary>
		protected TElCustomTSPClientList FTSPClients;
		/// <summary>
		/// Null until data is first fed in or a check is started. While it is non-null, Timestamp()
		/// skips hashing the Includes.
		/// </summary>
		protected System.Collections.ArrayList FHashFuncs;
		/// <summary>
		/// Holds the imprint digest taken from the token by StartTimestampCheck;
		/// FinishTimestampCheck compares against it.
		/// </summary>
		protected byte[] FSrcDigestData;
		/// <summary>
		/// Passed to the hash functions built by CreateHashFuncs and StartTimestampCheck.
		/// CheckTimestamp and the single-client Timestamp use their own Manager argument instead.
		/// </summary>
		protected SBCryptoProv.TElCustomCryptoProviderManager FCryptoProviderManager;
		/// <summary>
		/// Rebuilds FHashFuncs with one function per distinct client algorithm, in the order each
		/// algorithm first appears. For example, clients using A, B and A give two functions, A
		/// then B. With no clients, the result is an empty list, not null.
		/// </summary>
		protected void CreateHashFuncs()
		{
			
			if (FHashFuncs != null)
			{
				this.FreeHashFuncs();
			}
			FHashFuncs = new System.Collections.ArrayList();
			for (int I = 0; I <= FTSPClients.Count - 1; I++)
			{
				bool Found = false;
				for (int J = 0; J <= FHashFuncs.Count - 1; J++)
				{
					if (((SBHashFunction.TElHashFunction)(FHashFuncs[J])).Algorithm == FTSPClients[I].HashAlgorithm)
					{
						Found = true;
						break;
					}
				}
				if (!Found)
				{
					SBHashFunction.TElHashFunction HF = new SBHashFunction.TElHashFunction(FTSPClients[I].HashAlgorithm,null,FCryptoProviderManager,null);
					FHashFuncs.Add(HF);
				}
			}
		}

		/// <summary>
		/// Frees every function and sets FHashFuncs back to null. The next AddTimestampData or
		/// Timestamp call therefore starts from fresh hash state.
		/// </summary>
		protected void FreeHashFuncs()
		{
			
			if (FHashFuncs != null)
			{
				for (int I = 0; I <= FHashFuncs.Count - 1; I++)
				{
					((SBHashFunction.TElHashFunction)(FHashFuncs[I])).Free();
					FHashFuncs[I] = null;
				}
				FHashFuncs.Clear();
				System.Object tempRefParam = FHashFuncs;
				SBUtils.__Global.FreeAndNil(ref tempRefParam);
				FHashFuncs = (System.Collections.ArrayList)tempRefParam;
			}
		}

		protected int GetTimestampInfoCount()
		{
			
			return FEncapsulatedTimestamps.Count;
		}

		public TElXMLGenericTimestamp(short AVersion) : this(AVersion, "GenericTimeStamp", false)
		{
		}

		public TElXMLGenericTimestamp(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}

		/// <summary>
		/// The canonicalization method starts at 1, the same value that Clear and LoadFromXML fall
		/// back to. FHashFuncs starts null, so no hash state exists until it is needed.
		/// </summary>
		public TElXMLGenericTimestamp(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FCanonicalizationMethod = 1;
			FEncapsulatedTimestamps = new TElXMLEncapsulatedPKIDataList();
			FXMLTimestamps = new TElXMLAnyTypeList();
			FIncludes = new TElXMLIncludeList();
			FTSPClients = new TElCustomTSPClientList(false);
			FHashFuncs = null;
			FSrcDigestData = new byte[0];
			FCryptoProviderManager = null;
		}

		public override void  Destroy()
		{
			
			// Hash functions are freed before the client list that their algorithms were chosen
			// from.
			this.FreeHashFuncs();
			System.Object tempRefParam = FTSPClients;
			SBUtils.__Global.FreeAndNil(ref tempRefParam);
			FTSPClients = (TElCustomTSPClientList)tempRefParam;
			System.Object tempRefParam2 = FEncapsulatedTimestamps;
			SBUtils.__Global.FreeAndNil(ref tempRefParam2);
			FEncapsulatedTimestamps = (TElXMLEncapsulatedPKIDataList)tempRefParam2;
			System.Object tempRefParam3 = FXMLTimestamps;
			SBUtils.__Global.FreeAndNil(ref tempRefParam3);
			FXMLTimestamps = (TElXMLAnyTypeList)tempRefParam3;
			System.Object tempRefParam4 = FIncludes;
			SBUtils.__Global.FreeAndNil(ref tempRefParam4);
			FIncludes = (TElXMLIncludeList)tempRefParam4;
			SBUtils.__Global.ReleaseString(ref FID);
			base.Destroy();
		}

		/// <summary>
		/// Clear also empties the TSP client list and throws away any accumulated hash state, so
		/// clients must be added again after a Clear or a load.
		/// </summary>
		public override void  Clear()
		{
			
			base.Clear();
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FCanonicalizationMethod = 1;
			FEncapsulatedTimestamps.Clear();
			FXMLTimestamps.Clear();
			FIncludes.Clear();
			FTSPClients.Clear();
			this.FreeHashFuncs();
			FSrcDigestData = new byte[0];
		}

		public override bool IsEmpty()
		{
			
			// Only the Id and the three element lists count here. The canonicalization method and
			// the TSP clients do not affect the result.
			return ((FID != null) ? FID.Length : 0) == 0 && FEncapsulatedTimestamps.Count == 0 && FXMLTimestamps.Count == 0 && FIncludes.Count == 0;
		}

		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			
			this.Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			if (!(Element is SBXMLCore.TElXMLDOMElement) || SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName) || Element.NamespaceURI != FNamespaceURI)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			FID = Element["Id"];
			// The CanonicalizationMethod child is always looked up with FindChildElementSig,
			// whatever the version.
			SBXMLCore.TElXMLDOMElement CanonicalizationMethodElement = SBXMLSec.__Global.FindChildElementSig(Element, "CanonicalizationMethod");
			if (CanonicalizationMethodElement != null)
			{
				FCanonicalizationMethod = SBXMLUtils.__Global.URIToCanonicalizationMethod(CanonicalizationMethodElement["Algorithm"]);
			}
			else
			{
				// default value = XML Canonicalizaion
				FCanonicalizationMethod = 1;
			}
			// Walks the direct children once, in document order. Children of node type 1, which is
			// the DOM element type, are matched by lower-cased local name only, without checking
			// the namespace. Any other child is skipped.
			SBXMLCore.TElXMLDOMNode Child = Element.FirstChild;
			while (Child != null)
			{
				if (Child.NodeType == 1 && SBStrUtils.__Global.LowerCase(Child.LocalName) == "include")
				{
					// If a child fails to load, its object is freed and the exception is rethrown,
					// so no half-loaded entry gets into a list. Entries loaded from earlier
					// children stay in place.
					TElXMLInclude TempInclude = new TElXMLInclude(FVersion);
					try
					{
						TempInclude.LoadFromXML(Child as SBXMLCore.TElXMLDOMElement);
						FIncludes.Add(TempInclude);
					}
					catch (System.Exception)
					{
						System.Object tempRefParam = TempInclude;
						SBUtils.__Global.FreeAndNil(ref tempRefParam);
						TempInclude = (TElXMLInclude)tempRefParam;
						throw;
					}
				}
				else
				{
					if (Child.NodeType == 1 && SBStrUtils.__Global.LowerCase(Child.LocalName) == "encapsulatedtimestamp")
					{
						TElXMLEncapsulatedPKIData TempTimestamp = new TElXMLEncapsulatedPKIData(FVersion,"EncapsulatedTimeStamp");
						try
						{
							TempTimestamp.LoadFromXML(Child as SBXMLCore.TElXMLDOMElement);
							FEncapsulatedTimestamps.Add(TempTimestamp);
						}
						catch (System.Exception)
						{
							System.Object tempRefParam2 = TempTimestamp;
							SBUtils.__Global.FreeAndNil(ref tempRefParam2);
							TempTimestamp = (TElXMLEncapsulatedPKIData)tempRefParam2;
							throw;
						}
					}
					else
					{
						if (Child.NodeType == 1 && SBStrUtils.__Global.LowerCase(Child.LocalName) == "xmltimestamp")
						{
							TElXMLAnyType TempTimestamp = new TElXMLAnyType(FVersion,"XMLTimeStamp");
							try
							{
								TempTimestamp.LoadFromXML(Child as SBXMLCore.TElXMLDOMElement);
								FXMLTimestamps.Add(TempTimestamp);
							}
							catch (System.Exception)
							{
								System.Object tempRefParam3 = TempTimestamp;
								SBUtils.__Global.FreeAndNil(ref tempRefParam3);
								TempTimestamp = (TElXMLAnyType)tempRefParam3;
								throw;
							}
						}
					}
				}
				Child = Child.NextSibling;
			}
		}
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			// Output order: the Id attribute (only when it is non-empty), then the Includes, then
			// CanonicalizationMethod, then the non-empty encapsulated tokens, then the non-empty
			// XML time-stamps.
			SBXMLCore.TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = Result;
			if (((FID != null) ? FID.Length : 0) > 0)
			{
				Result["Id"] = FID;
			}
			for (int I = 0; I <= FIncludes.Count - 1; I++)
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(Result, FIncludes[I], Document);
				}
				else
				{
					SBXMLCore.TElXMLDOMElement tempElement = FIncludes[I].SaveToXML(Document);
					Result.AppendChild(tempElement);
				}
			}
			// This child is always written in the XML Signature namespace, even when the method is
			// the default.
			SBXMLCore.TElXMLDOMElement CanonicalizationMethodElement = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "CanonicalizationMethod");
			CanonicalizationMethodElement["Algorithm"] = SBXMLUtils.__Global.CanonicalizationMethodToURI(FCanonicalizationMethod);
			if (Formatter != null)
			{
				Formatter.AppendElement(Result, CanonicalizationMethodElement);
			}
			else
			{
				Result.AppendChild(CanonicalizationMethodElement);
			}
			for (int I = 0; I <= FEncapsulatedTimestamps.Count - 1; I++)
			{
				if (!FEncapsulatedTimestamps[I].IsEmpty())
				{
					// The name is reset before saving, so an entry loaded as
					// "encapsulatedtimestamp" is written back as "EncapsulatedTimeStamp".
					FEncapsulatedTimestamps[I].FName = "EncapsulatedTimeStamp";
					if (Formatter != null)
					{
						Formatter.AppendElement(Result, FEncapsulatedTimestamps[I], Document);
					}
					else
					{
						SBXMLCore.TElXMLDOMElement tempElement2 = FEncapsulatedTimestamps[I].SaveToXML(Document);
						Result.AppendChild(tempElement2);
					}
				}
			}
			for (int I = 0; I <= FXMLTimestamps.Count - 1; I++)
			{
				if (!FXMLTimestamps[I].IsEmpty())
				{
					FXMLTimestamps[I].FName = "XMLTimeStamp";
					if (Formatter != null)
					{
						Formatter.AppendElement(Result, FXMLTimestamps[I], Document);
					}
					else
					{
						SBXMLCore.TElXMLDOMElement tempElement3 = FXMLTimestamps[I].SaveToXML(Document);
						Result.AppendChild(tempElement3);
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Parses only the first encapsulated token and returns null when there are none. Use the
		/// indexed overload to reach the others.
		/// </summary>
		public override SBTSPClient.TElClientTSPInfo GetTimestampInfo()
		{
			
			SBTSPClient.TElClientTSPInfo Result = null;
			if (FEncapsulatedTimestamps.Count == 0)
			{
				return Result;
			}
			Result = __Global.ParseTimestampInfo(FEncapsulatedTimestamps[0].Data);
			return Result;
		}

		public SBTSPClient.TElClientTSPInfo GetTimestampInfo(int Index)
		{
			
			if (Index < 0 || Index >= FEncapsulatedTimestamps.Count)
			{
				throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return __Global.ParseTimestampInfo(FEncapsulatedTimestamps[Index].Data);
		}

		/// <summary>
		/// The first call builds the hash functions from the current TSP clients, even when Data is
		/// null or empty. Each function is then given the same bytes, so every algorithm digests
		/// identical input.
		/// </summary>
		public void AddTimestampData(byte[] Data)
		{
			
			if (FHashFuncs == null)
			{
				this.CreateHashFuncs();
			}
			if (Data != null && ((byte[])Data).Length > 0)
			{
				for (int I = 0; I <= FHashFuncs.Count - 1; I++)
				{
					(FHashFuncs[I] as SBHashFunction.TElHashFunction).Update(Data, 0, (Data != null) ? ((byte[])Data).Length : 0);
				}
			}
		}

		public void AddTimestampData(SBXMLCore.TElXMLDOMNode Node)
		{
			
			// A null node throws before any hash state is created.
			if (Node == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725004, "No XML node available.");
			}
			if (FHashFuncs == null)
			{
				this.CreateHashFuncs();
			}
			string sNode = default(string);
			byte[] Data = default(byte[]);
			try
			{
				// Canonicalization uses the method in effect at this moment. Changing
				// CanonicalizationMethod later does not rehash data already fed in.
				sNode = Node.GetOuterXMLCanonical((short)FCanonicalizationMethod);
				Data = SBStrUtils.__Global.StrToUTF8(sNode);
				if (Data != null && ((byte[])Data).Length > 0)
				{
					for (int I = 0; I <= FHashFuncs.Count - 1; I++)
					{
						(FHashFuncs[I] as SBHashFunction.TElHashFunction).Update(Data, 0, (Data != null) ? ((byte[])Data).Length : 0);
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref Data);
				SBUtils.__Global.ReleaseString(ref sNode);
			}
		}

		public void AddTimestampData(SBXMLSec.TElXMLReference Ref)
		{
			
			if (FHashFuncs == null)
			{
				this.CreateHashFuncs();
			}
			// A null Ref still causes the hash functions to be created but feeds them nothing.
			// Otherwise the reference processes its data once into each function.
			if (Ref != null)
			{
				for (int I = 0; I <= FHashFuncs.Count - 1; I++)
				{
					Ref.ProcessData(FHashFuncs[I] as SBHashFunction.TElHashFunction, this.CanonicalizationMethod);
				}
			}
		}

		/// <summary>
		/// Any pending hash state is discarded first. The imprint parser returns the algorithm and
		/// fills FSrcDigestData. A null Info or a zero algorithm returns early with FHashFuncs left
		/// null.
		/// </summary>
		public void StartTimestampCheck(SBTSPClient.TElClientTSPInfo Info)
		{
			
			this.FreeHashFuncs();
			if (Info == null)
			{
				return;
			}
			int alg = __Global.ParseTimestampMessageImprint(Info, ref FSrcDigestData);
			if (alg == 0)
			{
				return;
			}
			FHashFuncs = new System.Collections.ArrayList();
			FHashFuncs.Add(new SBHashFunction.TElHashFunction(alg,null,FCryptoProviderManager,null));
		}

		/// <summary>
		/// Returns false when no check has been started. The digest is compared with the imprint by
		/// length and then by content; for example, a 32-byte imprint against a 20-byte digest
		/// fails without a content comparison. Each started check can be finished only once,
		/// because the state is freed afterwards.
		/// </summary>
		public bool FinishTimestampCheck()
		{
			
			bool Result = false;
			if (FHashFuncs == null || FHashFuncs.Count <= 0)
			{
				return Result;
			}
			byte[] Digest = (FHashFuncs[0] as SBHashFunction.TElHashFunction).Finish();
			Result = ((FSrcDigestData != null) ? ((byte[])FSrcDigestData).Length : 0) == ((Digest != null) ? ((byte[])Digest).Length : 0) && SBUtils.__Global.CompareContent(FSrcDigestData, Digest);
			SBUtils.__Global.ReleaseArray(ref Digest);
			this.FreeHashFuncs();
			return Result;
		}

		/// <summary>
		/// Works on its own without touching FHashFuncs: it hashes every Include in order with one
		/// function built from Manager and Prov, then compares the result with the token's imprint.
		/// A null Info or a zero algorithm gives false.
		/// </summary>
		public override bool CheckTimestamp(SBTSPClient.TElClientTSPInfo Info, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
		{
			
			bool Result = false;
			byte[] digestValue = null;
			if (Info == null)
			{
				return Result;
			}
			int alg = __Global.ParseTimestampMessageImprint(Info, ref digestValue);
			if (alg == 0)
			{
				return Result;
			}
			SBHashFunction.TElHashFunction HashFunction = new SBHashFunction.TElHashFunction(alg,null,Manager,Prov);
			byte[] Digest = null;
			try
			{
				for (int I = 0; I <= FIncludes.Count - 1; I++)
				{
					FIncludes[I].ProcessIncludeData(FCanonicalizationMethod, HashFunction);
				}
				Digest = HashFunction.Finish();
				Result = ((digestValue != null) ? ((byte[])digestValue).Length : 0) == ((Digest != null) ? ((byte[])Digest).Length : 0) && SBUtils.__Global.CompareContent(digestValue, Digest);
			}
			finally
			{
				System.Object tempRefParam = HashFunction;
				SBUtils.__Global.FreeAndNil(ref tempRefParam);
				HashFunction = (SBHashFunction.TElHashFunction)tempRefParam;
				SBUtils.__Global.ReleaseArray(ref digestValue);
				SBUtils.__Global.ReleaseArray(ref Digest);
			}
			return Result;
		}

		/// <summary>
		/// Requires at least one TSP client, and either data already fed in or at least one
		/// Include. When data has been fed in, the Includes are not hashed here.
		/// </summary>
		public int Timestamp()
		{
			
			byte[] hashValue = null;
			byte[][] hashValues = null;
			int timestampResult = 0;
			if (FTSPClients.Count == 0)
			{
				throw new SBXMLDefs.EElXMLAdESError(726283, "No TSP Client available.");
			}
			if (FHashFuncs == null && FIncludes.Count == 0)
			{
				throw new SBXMLDefs.EElXMLAdESError(724993, "Internal error: No data to hash specified.");
			}
			try
			{
				if (FHashFuncs == null)
				{
					this.CreateHashFuncs();
					// Every Include is fed to every function, so each distinct algorithm digests
					// the same Include data.
					for (int I = 0; I <= FIncludes.Count - 1; I++)
					{
						for (int J = 0; J <= FHashFuncs.Count - 1; J++)
						{
							FIncludes[I].ProcessIncludeData(FCanonicalizationMethod, (SBHashFunction.TElHashFunction)FHashFuncs[J]);
						}
					}
				}
				// Each function is finished once, and its digest is placed in the slot of every
				// client that uses its algorithm. For example, clients [A, B, A] with functions
				// [A, B] give slots [digest A, digest B, digest A].
				SBUtils.__Global.SetLength(ref hashValues, FTSPClients.Count);
				for (int I = 0; I <= FHashFuncs.Count - 1; I++)
				{
					hashValue = (FHashFuncs[I] as SBHashFunction.TElHashFunction).Finish();
					for (int J = 0; J <= FTSPClients.Count - 1; J++)
					{
						if (((SBHashFunction.TElHashFunction)(FHashFuncs[I])).Algorithm == FTSPClients[J].HashAlgorithm)
						{
							hashValues[J] = hashValue;
						}
					}
				}
				for (int I = 0; I <= FTSPClients.Count - 1; I++)
				{
					// A slot stays empty when no function matches its client's algorithm. This
					// happens, for example, when a client was added after AddTimestampData had
					// already built the functions.
					if ((hashValues[I] != null ? ((byte[])hashValues[I]).Length : 0) == 0)
					{
						throw new SBXMLDefs.EElXMLAdESError(724993, "Internal error: There is no HashFunction corresponds to a TSPClient.");
					}
				}
				// Clients are called in order, and the first nonzero result stops the loop and is
				// returned. Tokens already received from earlier clients stay in
				// EncapsulatedTimestamps.
				for (int I = 0; I <= FTSPClients.Count - 1; I++)
				{
					int respStatus = default(int);
					int failInfo = default(int);
					byte[] Timestamp = default(byte[]);
					timestampResult = TSPClients[I].Timestamp(hashValues[I], out respStatus, out failInfo, out Timestamp);
					if (timestampResult != 0)
					{
						break;
					}
					TElXMLEncapsulatedPKIData EncapsulatedTimestamp = new TElXMLEncapsulatedPKIData(FVersion,"EncapsulatedTimeStamp");
					EncapsulatedTimestamp.FData = Timestamp;
					EncapsulatedTimestamp.FEncoding = 1;
					FEncapsulatedTimestamps.Add(EncapsulatedTimestamp);
				}
			}
			finally
			{
				// The hash state is freed whether the request succeeds or throws, so another
				// Timestamp() call needs fresh data or falls back to the Includes.
				this.FreeHashFuncs();
				SBUtils.__Global.ReleaseArray(ref hashValues);
				SBUtils.__Global.ReleaseArray(ref hashValue);
			}
			return timestampResult;
		}

		/// <summary>
		/// Meant for the case with no TSP clients in the list and at least one Include; either
		/// condition failing throws. Those checks run before the null-client check, so a null
		/// client with no Includes still throws. A null client with Includes returns 0 and adds
		/// nothing.
		/// </summary>
		public override int Timestamp(SBTSPClient.TElCustomTSPClient TSPClient, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
		{
			
			byte[] hashValue = null;
			if (FTSPClients.Count > 0)
			{
				throw new SBXMLDefs.EElXMLAdESError(724993, "Internal error: Cann't use this method when TSPClients specified.");
			}
			if (FIncludes.Count == 0)
			{
				throw new SBXMLDefs.EElXMLAdESError(724993, "Internal error: Implicit mechanism should be used.");
			}
			SBUtils.__Global.SetLength(ref hashValue, 0);
			int Result = 0;
			if (TSPClient == null)
			{
				return Result;
			}
			byte[] Timestamp = null;
			try
			{
				// Hashes the Includes with the client's algorithm, using the given Manager and
				// Prov. The hash function is freed before the request is sent.
				SBHashFunction.TElHashFunction HashFunction = new SBHashFunction.TElHashFunction(TSPClient.HashAlgorithm,null,Manager,Prov);
				try
				{
					for (int I = 0; I <= FIncludes.Count - 1; I++)
					{
						FIncludes[I].ProcessIncludeData(FCanonicalizationMethod, HashFunction);
					}
					hashValue = HashFunction.Finish();
				}
				finally
				{
					System.Object tempRefParam = HashFunction;
					SBUtils.__Global.FreeAndNil(ref tempRefParam);
					HashFunction = (SBHashFunction.TElHashFunction)tempRefParam;
				}
				int respStatus = default(int);
				int failInfo = default(int);
				Result = TSPClient.Timestamp(hashValue, out respStatus, out failInfo, out Timestamp);
				// A token is added only when the client returns zero.
				if (Result == 0)
				{
					TElXMLEncapsulatedPKIData EncapsulatedTimestamp = new TElXMLEncapsulatedPKIData(FVersion,"EncapsulatedTimeStamp");
					EncapsulatedTimestamp.FData = Timestamp;
					EncapsulatedTimestamp.FEncoding = 1;
					FEncapsulatedTimestamps.Add(EncapsulatedTimestamp);
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref hashValue);
				SBUtils.__Global.ReleaseArray(ref Timestamp);
			}
			return Result;
		}

		/// <summary>
		/// Counts only the encapsulated tokens; XML time-stamps are not included.
		/// </summary>
		public int TimestampInfoCount
		{
            get
            {
				
				return this.GetTimestampInfoCount();
			}
        }

        /// <summary>
        /// Returns the live list. Clients should be in place before the first AddTimestampData
        /// call, because the hash functions are chosen from this list at that moment.
        /// </summary>
        public TElCustomTSPClientList TSPClients
        {
            get
            {
                return FTSPClients;
            }
        }

        public SBCryptoProv.TElCustomCryptoProviderManager CryptoProviderManager
        {
            set
            {
                FCryptoProviderManager = value;
            }
            get
            {
                return FCryptoProviderManager;
            }
        }

        public string ID
        {
            set
            {
                FID = value;
            }
            get
            {
                return FID;
            }
        }

        /// <summary>
        /// Used when Includes are processed, when nodes and references are fed in, and when the
        /// CanonicalizationMethod child is written.
        /// </summary>
        public short CanonicalizationMethod
        {
            set
            {
                FCanonicalizationMethod = value;
            }
            get
            {
                return FCanonicalizationMethod;
            }
        }

        public TElXMLEncapsulatedPKIDataList EncapsulatedTimestamps
        {
            get
            {
                return FEncapsulatedTimestamps;
            }
        }

        public TElXMLAnyTypeList XMLTimestamps
        {
            get
            {
                return FXMLTimestamps;
            }
        }

        public TElXMLIncludeList Includes
        {
            get
            {
                return FIncludes;
            }
        }                

         public override TElXMLAdESElement.MetaClass GetMetaClass() 
         {
           return TElXMLGenericTimestamp.MetaClass.fInstance;
         }

         public new class MetaClass : TElXMLCustomTimestamp.MetaClass
         {      
            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            public override System.Type ActualType
            {
              get
              {
                return typeof(TElXMLGenericTimestamp);
              }
            }

            public new object @new(short AVersion)
            {
                return new TElXMLGenericTimestamp(AVersion);
            }

            public new object @new(short AVersion, string AName)
            {
                return new TElXMLGenericTimestamp(AVersion, AName);
            }

            public override object @new(short AVersion, string AName, bool SupportedV141) 
            {
              return new TElXMLGenericTimestamp(AVersion, AName, SupportedV141);
            }
            
            internal static readonly MetaClass fInstance;
            
            static MetaClass()
            {
                fInstance = new MetaClass();
            }
         }
     }

}
