/*
 * Holds the signature-policy parts of an XAdES signature as objects that read themselves from an
 * XML DOM and write themselves back to it. Each class follows the same cycle. LoadFromXML first
 * calls Clear, then rejects a null element or one whose local name (compared ignoring case) or
 * namespace does not match, remembers the element, and reads optional children. SaveToXML creates
 * an element named FName in FNamespaceURI, remembers it, and appends children either directly or
 * through a Formatter when one is given. TElXMLSignaturePolicyId owns several sub-objects plus a
 * list of TElXMLSigPolicyQualifier, while TElXMLSPUserNotice creates its TElXMLNoticeReference on
 * first use; each class exposes a singleton MetaClass whose @new overloads build instances of that
 * exact class.
 */
namespace SBXMLAdES
{
	/// <summary>
	/// Notice reference: an organization string plus a list of integer notice numbers, stored in
	/// the two fields at the end of the class.
	/// </summary>
	class TElXMLNoticeReference : TElXMLAdESElement
	{
		/// <summary>
		/// The NoticeNumbers setter stores what CloneArray returns for Value, while the getter
		/// hands back the field itself.
		/// </summary>
		protected void SetNoticeNumbers(int[] Value)
		{
			FNoticeNumbers = SBUtils.__Global.CloneArray(Value);
		}

		/// <summary>
		/// Releases this class's own array and string first, then lets the base class tear down the
		/// rest.
		/// </summary>
		public override void Destroy()
		{
			SBUtils.__Global.ReleaseArray(ref FNoticeNumbers);
			SBUtils.__Global.ReleaseString(ref FOrganization);
			base.Destroy();
		}
		public override void Clear()
		{
			base.Clear();
			FOrganization = SBXMLDefs.__Global.EmptyXMLString;
			SBUtils.__Global.SetLength(ref FNoticeNumbers, 0);
		}
		/// <summary>
		/// Empty only when Organization is null or zero-length and NoticeNumbers is null or
		/// zero-length. A null field counts as length 0, which matters because no constructor here
		/// initializes either field.
		/// </summary>
		public override bool IsEmpty()
		{
			string a = FOrganization;
			int b;
			if (a != null)
			{
				b = a.Length;
			}
			else
			{
				b = 0;
			}
			bool e;
			if (b == 0)
			{
				int[] c = FNoticeNumbers;
				int d;
				if (c != null)
				{
					d = c.Length;
				}
				else
				{
					d = 0;
				}
				e = d == 0;
			}
			else
			{
				e = false;
			}
			return e;
		}
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			// Clear runs before the null check, so even a call that throws leaves the previous
			// contents wiped.
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			// Element is known non-null here, so this throws unless its local name equals FName
			// ignoring case and its namespace equals FNamespaceURI exactly; for example
			// 'noticeref' passes against FName 'NoticeRef', but only if the namespace also
			// matches.
			if (!(Element is SBXMLCore.TElXMLDOMElement ? SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName) : true) ? Element.NamespaceURI != FNamespaceURI : true)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			// Organization and NoticeNumbers are each optional; a missing child leaves the value
			// Clear set.
			SBXMLCore.TElXMLDOMElement a = SBXMLSec.__Global.FindChildElementXAdES(Element, "Organization", FNamespaceURI);
			if (a != null)
			{
				FOrganization = SBXMLUtils.__Global.GetStrictTextFromXMLElement(a);
			}
			a = SBXMLSec.__Global.FindChildElementXAdES(Element, "NoticeNumbers", FNamespaceURI);
			if (a != null)
			{
				// First pass only counts element children (NodeType 1) whose local name is 'int'
				// in any case, so the array can be sized once; text, comments and other elements
				// are skipped.
				int b = 0;
				SBXMLCore.TElXMLDOMNode c = a.FirstChild;
				while (true)
				{
					if (c == null)
					{
						break;
					}
					if (c.NodeType == 1 ? SBStrUtils.__Global.LowerCase(c.LocalName) == "int" : false)
					{
						b++;
					}
					c = c.NextSibling;
				}
				SBUtils.__Global.SetLength(ref FNoticeNumbers, b);
				// Second pass walks the same children with the same test and parses each text with
				// StrToInt into consecutive slots; <int>3</int><!--x--><int>7</int> gives a count
				// of 2 and the array [3, 7].
				b = 0;
				c = a.FirstChild;
				while (true)
				{
					if (c == null)
					{
						break;
					}
					if (c.NodeType == 1 ? SBStrUtils.__Global.LowerCase(c.LocalName) == "int" : false)
					{
						int d = SBStrUtils.__Global.StrToInt(SBXMLUtils.__Global.GetStrictTextFromXMLElement(c as SBXMLCore.TElXMLDOMElement));
						FNoticeNumbers[b] = d;
						b++;
					}
					c = c.NextSibling;
				}
				// Sets the final length to the number of slots filled, which equals the count from
				// the first pass.
				SBUtils.__Global.SetLength(ref FNoticeNumbers, b);
			}
		}
		/// <summary>
		/// Always writes an Organization child and a NoticeNumbers child, even when the
		/// organization is empty or there are no numbers; the new element is also kept in
		/// FXMLElement.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			SBXMLCore.TElXMLDOMElement a = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = a;
			SBXMLCore.TElXMLDOMElement b = Document.CreateElementNS(FNamespaceURI, "Organization");
			if (Formatter != null)
			{
				Formatter.AppendElementWithText(a, b, FOrganization, 0);
			}
			else
			{
				a.AppendChild(b);
				SBXMLUtils.__Global.AddTextToXMLElement(FOrganization, b);
			}
			b = Document.CreateElementNS(FNamespaceURI, "NoticeNumbers");
			// Push(a) is paired with the Pop below; between them the int children go into b, which
			// is attached to a only after Pop.
			if (Formatter != null)
			{
				Formatter.Push(a);
			}
			int[] f = FNoticeNumbers;
			int g;
			if (f != null)
			{
				g = f.Length;
			}
			else
			{
				g = 0;
			}
			// Loop bounds: for two numbers c starts at 1, becomes 2 after the check, and d takes 0
			// and 1; a null or empty array gives c = -1, so the body never runs.
			int c = g - 1;
			int d = 0;
			if (d <= c)
			{
				c++;
				do
				{
					SBXMLCore.TElXMLDOMElement e = Document.CreateElementNS(FNamespaceURI, "int");
					if (Formatter != null)
					{
						Formatter.AppendElementWithText(b, e, SBStrUtils.__Global.IntToStr(FNoticeNumbers[d]), 0);
					}
					else
					{
						SBXMLUtils.__Global.AddTextToXMLElement(SBStrUtils.__Global.IntToStr(FNoticeNumbers[d]), e);
						b.AppendChild(e);
					}
					d++;
				}
				while (!(d == c));
			}
			if (Formatter != null)
			{
				Formatter.Pop();
				Formatter.AppendElement(a, b);
			}
			else
			{
				a.AppendChild(b);
			}
			return a;
		}

		public string Organization
		{
			get
			{
				return FOrganization;
			}
			set
			{
				FOrganization = value;
			}
		}
		/// <summary>
		/// Reads return the stored array itself, so changing its items changes this object; writes
		/// go through SetNoticeNumbers.
		/// </summary>
		public int[] NoticeNumbers
		{
			get
			{
				return FNoticeNumbers;
			}
			set
			{
				SetNoticeNumbers(value);
			}
		}
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLNoticeReference);
				}
			}

			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLNoticeReference(AVersion, AName, SupportedV141);
			}

			public object @new(short AVersion)
			{
				return new TElXMLNoticeReference(AVersion);
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public MetaClass()
			{
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLNoticeReference.MetaClass.fInstance;
		}
		/// <summary>
		/// None of these constructors sets FOrganization or FNoticeNumbers, so both start null; the
		/// one-argument form passes no element name of its own.
		/// </summary>
		public TElXMLNoticeReference(short AVersion) : base(AVersion)
		{ }
		public TElXMLNoticeReference(short AVersion, string AName) : base(AVersion, AName)
		{ }
		public TElXMLNoticeReference(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{ }
		protected int[] FNoticeNumbers;
		protected string FOrganization;
	}

	/// <summary>
	/// User notice: optional explicit text plus an optional NoticeRef child that is owned and freed
	/// by this object.
	/// </summary>
	class TElXMLSPUserNotice : TElXMLAdESElement
	{
		/// <summary>
		/// Creates the child on first access with this object's version and the name 'NoticeRef',
		/// so reading NoticeRef never yields null, even after Clear or after the setter was given
		/// null.
		/// </summary>
		protected TElXMLNoticeReference GetNoticeRef()
		{
			if (FNoticeRef == null)
			{
				FNoticeRef = new TElXMLNoticeReference(FVersion, "NoticeRef");
			}
			return FNoticeRef;
		}

		/// <summary>
		/// The default element name is 'SPUserNotice'; every overload ends in the three-argument
		/// constructor, which starts with empty text and no NoticeRef.
		/// </summary>
		public TElXMLSPUserNotice(short AVersion) : this(AVersion, "SPUserNotice", false)
		{ }
		public TElXMLSPUserNotice(short AVersion, string AName) : this(AVersion, AName, false)
		{ }
		public TElXMLSPUserNotice(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FExplicitTex = SBXMLDefs.__Global.EmptyXMLString;
			FNoticeRef = null;
		}

		public override void Destroy()
		{
			// FreeAndNil takes an object reference, so the field is copied to a local and the
			// resulting null is copied back; Clear and the other classes use the same pattern.
			object a = FNoticeRef;
			SBUtils.__Global.FreeAndNil(ref a);
			FNoticeRef = (SBXMLAdES.TElXMLNoticeReference)a;
			SBUtils.__Global.ReleaseString(ref FExplicitTex);
			base.Destroy();
		}
		public override void Clear()
		{
			base.Clear();
			FExplicitTex = SBXMLDefs.__Global.EmptyXMLString;
			// Unlike the text, the NoticeRef child is freed rather than cleared, and a later
			// NoticeRef read builds a new one; an object passed to the NoticeRef setter is freed
			// here too.
			object a = FNoticeRef;
			SBUtils.__Global.FreeAndNil(ref a);
			FNoticeRef = (SBXMLAdES.TElXMLNoticeReference)a;
		}
		public override bool IsEmpty()
		{
			string a = FExplicitTex;
			int b;
			if (a != null)
			{
				b = a.Length;
			}
			else
			{
				b = 0;
			}
			// Empty when there is no explicit text and the NoticeRef either was never created or
			// is itself empty.
			return b == 0 && (FNoticeRef != null ? FNoticeRef.IsEmpty() : true);
		}
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			TElXMLSPUserNotice d = this;
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			if (!(Element is SBXMLCore.TElXMLDOMElement ? SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName) : true) ? Element.NamespaceURI != FNamespaceURI : true)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			// NoticeRef and ExplicitTex are each looked up separately, and either may be absent.
			SBXMLCore.TElXMLDOMElement a = SBXMLSec.__Global.FindChildElementXAdES(Element, "NoticeRef", FNamespaceURI);
			if (a != null)
			{
				// Goes through the NoticeRef property so that the child freed by Clear above is
				// recreated before loading.
				d.NoticeRef.LoadFromXML(a);
			}
			a = SBXMLSec.__Global.FindChildElementXAdES(Element, "ExplicitTex", FNamespaceURI);
			if (a != null)
			{
				FExplicitTex = SBXMLUtils.__Global.GetStrictTextFromXMLElement(a);
			}
		}
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			SBXMLCore.TElXMLDOMElement a = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = a;
			// NoticeRef is written only when it exists and is not empty; testing the field rather
			// than the property avoids creating an empty child just to save.
			if (FNoticeRef != null ? !FNoticeRef.IsEmpty() : false)
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(a, FNoticeRef, Document);
				}
				else
				{
					a.AppendChild(FNoticeRef.SaveToXML(Document));
				}
			}
			string d = FExplicitTex;
			int e;
			if (d != null)
			{
				e = d.Length;
			}
			else
			{
				e = 0;
			}
			// ExplicitTex is written only when non-empty, so a notice with neither part saves as a
			// bare element.
			if (e > 0)
			{
				SBXMLCore.TElXMLDOMElement b = Document.CreateElementNS(FNamespaceURI, "ExplicitTex");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(a, b, FExplicitTex, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FExplicitTex, b);
					a.AppendChild(b);
				}
			}
			return a;
		}

		/// <summary>
		/// The setter makes the given object the owned child that Clear and Destroy later free.
		/// </summary>
		public TElXMLNoticeReference NoticeRef
		{
			get
			{
				return GetNoticeRef();
			}
			set
			{
				FNoticeRef = value;
			}
		}
		public string ExplicitTex
		{
			get
			{
				return FExplicitTex;
			}
			set
			{
				FExplicitTex = value;
			}
		}
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLSPUserNotice);
				}
			}

			public object @new(short AVersion)
			{
				return new TElXMLSPUserNotice(AVersion);
			}

			public object @new(short AVersion, string AName)
			{
				return new TElXMLSPUserNotice(AVersion, AName);
			}

			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLSPUserNotice(AVersion, AName, SupportedV141);
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public MetaClass()
			{
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLSPUserNotice.MetaClass.fInstance;
		}
		protected string FExplicitTex;
		protected TElXMLNoticeReference FNoticeRef;
	}

	/// <summary>
	/// Signature policy URI kept as the text content of the element itself, with no child elements.
	/// </summary>
	class TElXMLSPURI : TElXMLAdESElement
	{
		public TElXMLSPURI(short AVersion) : this(AVersion, "SPURI", false)
		{ }
		public TElXMLSPURI(short AVersion, string AName) : this(AVersion, AName, false)
		{ }
		public TElXMLSPURI(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FURI = SBXMLDefs.__Global.EmptyXMLString;
		}

		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FURI);
			base.Destroy();
		}
		public override void Clear()
		{
			base.Clear();
			FURI = SBXMLDefs.__Global.EmptyXMLString;
		}
		/// <summary>
		/// Empty when the URI is null or zero-length.
		/// </summary>
		public override bool IsEmpty()
		{
			string a = FURI;
			int b;
			if (a != null)
			{
				b = a.Length;
			}
			else
			{
				b = 0;
			}
			return b == 0;
		}
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			if (!(Element is SBXMLCore.TElXMLDOMElement ? SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName) : true) ? Element.NamespaceURI != FNamespaceURI : true)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			// The whole text of the matched element becomes the URI.
			FURI = SBXMLUtils.__Global.GetStrictTextFromXMLElement(Element);
		}
		/// <summary>
		/// Writes the URI as the element's own text even when it is empty.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			SBXMLCore.TElXMLDOMElement a = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = a;
			if (Formatter != null)
			{
				Formatter.AppendText(a, FURI, 0);
			}
			else
			{
				SBXMLUtils.__Global.AddTextToXMLElement(FURI, a);
			}
			return a;
		}

		public string URI
		{
			get
			{
				return FURI;
			}
			set
			{
				FURI = value;
			}
		}
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLSPURI);
				}
			}

			public object @new(short AVersion)
			{
				return new TElXMLSPURI(AVersion);
			}

			public object @new(short AVersion, string AName)
			{
				return new TElXMLSPURI(AVersion, AName);
			}

			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLSPURI(AVersion, AName, SupportedV141);
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public MetaClass()
			{
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLSPURI.MetaClass.fInstance;
		}
		protected string FURI;
	}

	/// <summary>
	/// Qualifier whose content handling is inherited from TElXMLAnyType; this class only fixes the
	/// default name 'SigPolicyQualifier' and supplies its own MetaClass.
	/// </summary>
	class TElXMLSigPolicyQualifier : TElXMLAnyType
	{
		public TElXMLSigPolicyQualifier(short AVersion) : this(AVersion, "SigPolicyQualifier", false)
		{ }
		public TElXMLSigPolicyQualifier(short AVersion, string AName) : this(AVersion, AName, false)
		{ }
		public TElXMLSigPolicyQualifier(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{ }
		public class MetaClass : TElXMLAnyType.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLSigPolicyQualifier);
				}
			}

			public object @new(short AVersion)
			{
				return new TElXMLSigPolicyQualifier(AVersion);
			}

			public object @new(short AVersion, string AName)
			{
				return new TElXMLSigPolicyQualifier(AVersion, AName);
			}

			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLSigPolicyQualifier(AVersion, AName, SupportedV141);
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public MetaClass()
			{
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLSigPolicyQualifier.MetaClass.fInstance;
		}
	}

	/// <summary>
	/// Signature policy identifier: an object identifier, a digest of the policy, optional
	/// transforms and a list of qualifiers, each held in an owned sub-object.
	/// </summary>
	class TElXMLSignaturePolicyId : TElXMLAdESElement
	{
		public TElXMLSignaturePolicyId(short AVersion) : this(AVersion, "SignaturePolicyId", false)
		{ }
		public TElXMLSignaturePolicyId(short AVersion, string AName) : this(AVersion, AName, false)
		{ }
		/// <summary>
		/// Creates all four sub-objects up front so every method below can use them without null
		/// checks; the transform chain is built for this element's namespace.
		/// </summary>
		public TElXMLSignaturePolicyId(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FSigPolicyId = new TElXMLObjectIdentifier(AVersion, "SigPolicyId");
			FSigPolicyHash = new SBXMLAdES.TElXMLDigestAlgAndValue(AVersion, "SigPolicyHash");
			FSigPolicyQualifiers = new TElXMLAnyTypeList();
			FTransformChain = new SBXMLTransform.TElXMLTransformChain(FNamespaceURI);
		}

		public override void Destroy()
		{
			// Frees the sub-objects in reverse order of creation, then runs the base teardown.
			object a = FTransformChain;
			SBUtils.__Global.FreeAndNil(ref a);
			FTransformChain = (SBXMLTransform.TElXMLTransformChain)a;
			a = FSigPolicyQualifiers;
			SBUtils.__Global.FreeAndNil(ref a);
			FSigPolicyQualifiers = (SBXMLAdES.TElXMLAnyTypeList)a;
			a = FSigPolicyHash;
			SBUtils.__Global.FreeAndNil(ref a);
			FSigPolicyHash = (SBXMLAdES.TElXMLDigestAlgAndValue)a;
			a = FSigPolicyId;
			SBUtils.__Global.FreeAndNil(ref a);
			FSigPolicyId = (SBXMLAdES.TElXMLObjectIdentifier)a;
			base.Destroy();
		}
		/// <summary>
		/// Rejects any source that is not a TElXMLSignaturePolicyId before touching this object.
		/// The id, hash and qualifier list are copied into the existing objects, while the
		/// transform chain is freed and replaced by a clone made for this object's namespace, so a
		/// chain obtained earlier from TransformChain is no longer the one this object uses.
		/// </summary>
		public override void Assign(SBXMLAdES.TElXMLAdESElement Source)
		{
			if (!(Source is TElXMLSignaturePolicyId))
			{
				throw new SBXMLDefs.EElXMLAdESError(726275, "Invalid type cast");
			}
			base.Assign(Source);
			FSigPolicyId.Assign((Source as TElXMLSignaturePolicyId).FSigPolicyId);
			FSigPolicyHash.Assign((Source as TElXMLSignaturePolicyId).FSigPolicyHash);
			FSigPolicyQualifiers.Assign((Source as TElXMLSignaturePolicyId).FSigPolicyQualifiers, FVersion);
			object a = FTransformChain;
			SBUtils.__Global.FreeAndNil(ref a);
			FTransformChain = (SBXMLTransform.TElXMLTransformChain)a;
			FTransformChain = (Source as TElXMLSignaturePolicyId).FTransformChain.CloneTransforms(FNamespaceURI);
		}
		/// <summary>
		/// Clears the sub-objects in place instead of freeing them, so the references the read-only
		/// properties return stay the same.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			FSigPolicyId.Clear();
			FSigPolicyHash.Clear();
			FSigPolicyQualifiers.Clear();
			FTransformChain.Clear();
		}
		public override bool IsEmpty()
		{
			// Empty only when the id and hash are empty and there are no qualifiers and no
			// transforms.
			return FSigPolicyId.IsEmpty() && FSigPolicyHash.IsEmpty() && FSigPolicyQualifiers.Count == 0 && FTransformChain.Count == 0;
		}
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			if (!(Element is SBXMLCore.TElXMLDOMElement ? SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName) : true) ? Element.NamespaceURI != FNamespaceURI : true)
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			// SigPolicyId, SigPolicyHash, Transforms and SigPolicyQualifiers are each optional; a
			// missing child leaves the cleared sub-object as it is.
			SBXMLCore.TElXMLDOMElement a = SBXMLSec.__Global.FindChildElementXAdES(Element, "SigPolicyId", FNamespaceURI);
			if (a != null)
			{
				FSigPolicyId.LoadFromXML(a);
			}
			a = SBXMLSec.__Global.FindChildElementXAdES(Element, "SigPolicyHash", FNamespaceURI);
			if (a != null)
			{
				FSigPolicyHash.LoadFromXML(a);
			}
			a = SBXMLSec.__Global.FindChildElementXAdES(Element, "Transforms", FNamespaceURI);
			if (a != null)
			{
				FTransformChain.LoadFromXML(a);
			}
			a = SBXMLSec.__Global.FindChildElementXAdES(Element, "SigPolicyQualifiers", FNamespaceURI);
			if (a != null)
			{
				SBXMLCore.TElXMLDOMNode b = a.FirstChild;
				while (true)
				{
					if (b == null)
					{
						break;
					}
					// Only element children whose local name is 'sigpolicyqualifier' in any case
					// are taken, checked by name alone; each becomes a new qualifier with this
					// object's version.
					if (b.NodeType == 1 ? SBStrUtils.__Global.LowerCase(b.LocalName) == "sigpolicyqualifier" : false)
					{
						TElXMLSigPolicyQualifier c = new TElXMLSigPolicyQualifier(FVersion);
						try
						{
							c.LoadFromXML(b as SBXMLCore.TElXMLDOMElement);
							FSigPolicyQualifiers.Add(c);
						}
						catch (System.Exception)
						{
							// A qualifier that fails to load is freed and the exception is passed
							// on; qualifiers already added stay in the list, so a failed load
							// leaves a partial list.
							object d = c;
							SBUtils.__Global.FreeAndNil(ref d);
							c = (SBXMLAdES.TElXMLSigPolicyQualifier)d;
							throw;
						}
					}
					b = b.NextSibling;
				}
			}
		}
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			// Writes children in the order SigPolicyId, Transforms, SigPolicyHash,
			// SigPolicyQualifiers; the id and hash are always written, the other two only when
			// they have entries.
			SBXMLCore.TElXMLDOMElement a = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = a;
			SBXMLCore.TElXMLDOMElement b;
			if (Formatter != null)
			{
				Formatter.AppendElement(a, FSigPolicyId, Document);
			}
			else
			{
				b = FSigPolicyId.SaveToXML(Document);
				a.AppendChild(b);
			}
			if (FTransformChain.Count > 0)
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(a, FTransformChain, Document);
				}
				else
				{
					b = FTransformChain.SaveToXML(Document, Formatter);
					a.AppendChild(b);
				}
			}
			if (Formatter != null)
			{
				Formatter.AppendElement(a, FSigPolicyHash, Document);
			}
			else
			{
				b = FSigPolicyHash.SaveToXML(Document);
				a.AppendChild(b);
			}
			if (FSigPolicyQualifiers.Count > 0)
			{
				b = Document.CreateElementNS(FNamespaceURI, "SigPolicyQualifiers");
				if (Formatter != null)
				{
					// Push(a) is matched by Pop after the loop, and b is attached to a only then,
					// as in the notice numbers loop.
					Formatter.Push(a);
				}
				// Same loop form as for notice numbers: d runs from 0 to Count-1.
				int c = FSigPolicyQualifiers.Count - 1;
				int d = 0;
				if (d <= c)
				{
					c++;
					do
					{
						// Each stored qualifier is renamed before saving, so whatever name it
						// carried is overwritten in the list item itself.
						FSigPolicyQualifiers[d].FName = "SigPolicyQualifier";
						if (Formatter != null)
						{
							Formatter.AppendElement(b, FSigPolicyQualifiers[d], Document);
						}
						else
						{
							SBXMLCore.TElXMLDOMElement e = FSigPolicyQualifiers[d].SaveToXML(Document);
							b.AppendChild(e);
						}
						d++;
					}
					while (!(d == c));
				}
				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(a, b);
				}
				else
				{
					a.AppendChild(b);
				}
			}
			return a;
		}

		/// <summary>
		/// The sub-object properties have getters only; callers change the content of these objects
		/// rather than replace them.
		/// </summary>
		public SBXMLAdES.TElXMLObjectIdentifier SigPolicyId
		{
			get
			{
				return FSigPolicyId;
			}
		}
		public SBXMLAdES.TElXMLDigestAlgAndValue SigPolicyHash
		{
			get
			{
				return FSigPolicyHash;
			}
		}
		public SBXMLAdES.TElXMLAnyTypeList SigPolicyQualifiers
		{
			get
			{
				return FSigPolicyQualifiers;
			}
		}
		public SBXMLTransform.TElXMLTransformChain TransformChain
		{
			get
			{
				return FTransformChain;
			}
		}
		/// <summary>
		/// Singleton factory for TElXMLSignaturePolicyId, built once by the static constructor and
		/// returned by GetMetaClass.
		/// </summary>
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLSignaturePolicyId);
				}
			}

			public object @new(short AVersion)
			{
				return new TElXMLSignaturePolicyId(AVersion);
			}

			public object @new(short AVersion, string AName)
			{
				return new TElXMLSignaturePolicyId(AVersion, AName);
			}

			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLSignaturePolicyId(AVersion, AName, SupportedV141);
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public MetaClass()
			{
			}
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLSignaturePolicyId.MetaClass.fInstance;
		}
		protected TElXMLObjectIdentifier FSigPolicyId;
		protected TElXMLDigestAlgAndValue FSigPolicyHash;
		protected TElXMLAnyTypeList FSigPolicyQualifiers;
		protected SBXMLTransform.TElXMLTransformChain FTransformChain;
	}

}
