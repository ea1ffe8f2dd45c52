/*
 * Models the signer-role part of XAdES signatures: claimed roles held as arbitrary XML values,
 * certified roles holding encoded certificates, and a version-2 certified role holding an
 * attribute certificate and/or another arbitrary element. The certificate lists keep a second
 * ArrayList parallel to their entries and fill it lazily with parsed X509 certificates on indexed
 * access. Those certificates are freed again by Clear, Delete and Destroy. TElXMLSignerRole owns
 * one claimed-roles list and one certified-roles list, reads them from ClaimedRoles/CertifiedRoles
 * children and writes them back, directly or through a formatter. Each element type exposes a
 * singleton MetaClass whose @new overloads construct that type.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using SBUtils;
using SBStrUtils;
using SBXMLCore;
using SBXMLDefs;


namespace SBXMLAdES
{
	/// <summary>
	/// A list of encapsulated PKI data entries whose bytes are certificates. FCerts caches the
	/// parsed certificate for each entry index.
	/// </summary>
	internal class TElXMLEncapsulatedX509Certificates : TElXMLEncapsulatedPKIDataList
	{
		/// <summary>
		/// Parsed certificates by entry index. It may be shorter than Count and may hold null for
		/// entries not parsed yet. The certificates in it belong to this list and are freed in
		/// Clear.
		/// </summary>
		protected ArrayList FCerts;

		/// <summary>
		/// Factory used by AddCertificate to create the entry, so a subclass can store a derived
		/// entry type, as TElXMLCertifiedRolesList does.
		/// </summary>
		protected virtual TElXMLEncapsulatedPKIData CreatePKIData(short AXAdESVersion)
		{
			return new TElXMLEncapsulatedPKIData(AXAdESVersion);
		}

		/// <summary>
		/// Parses an entry's bytes the first time its index is read and returns the cached
		/// certificate afterwards.
		/// </summary>
		protected SBX509.TElX509Certificate GetCertificate(int Index)
		{
			// The index is checked against the number of stored entries, not the length of the
			// cache, which may lag behind.
			if((Index < 0) || (Index >= this.Count))
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			
			if(Index >= FCerts.Count)
			{
				// Pads the cache with nulls so the slot can be written. For example, with 3
				// entries and an empty cache, Index 2 adds three nulls, giving FCerts.Count 3.
				while(Index >= FCerts.Count)
				{
					FCerts.Add(null);
				}
			}
			SBX509.TElX509Certificate result = FCerts[Index] as SBX509.TElX509Certificate;
			// A null slot means this entry has not been parsed, or an earlier parse failed.
			if(result == null)
			{
				TElXMLEncapsulatedPKIData data = GetPKIData(Index);
				SBX509.TElX509Certificate cert = new SBX509.TElX509Certificate(null);
				try
				{
					cert.LoadFromBuffer(data.Data, 0, ((data.Data != null) ? data.Data.Length : 0));
					// The certificate is cached only after LoadFromBuffer returns, so a failing
					// load never leaves a broken object in the slot.
					FCerts[Index] = cert;
					result = cert;
				}
				catch(Exception)
				{
					// The half-built certificate is freed and the exception rethrown. The slot
					// stays null, so the next read tries to parse again.
					object obj = cert;
					SBUtils.__Global.FreeAndNil(ref obj);
					cert = obj as SBX509.TElX509Certificate;
					throw;
				}
			}
			return result;
		}

		public TElXMLEncapsulatedX509Certificates()
			: base()
		{
			FCerts = new ArrayList();
		}

		/// <summary>
		/// Clear runs first so the cached certificates are freed while FCerts still exists.
		/// </summary>
		public override void Destroy()
		{
			this.Clear();
			object obj = FCerts;
			SBUtils.__Global.FreeAndNil(ref obj);
			FCerts = obj as ArrayList;
			base.Destroy();
		}

		/// <summary>
		/// Stores the bytes from ACert.CertificateBinary in a new entry; ACert itself is not kept
		/// by the list. Encoding is set to 1 for every version except 1, where the entry keeps the
		/// value its constructor gives it. Returns the index from the base Add, and the cache is
		/// not extended here.
		/// </summary>
		public int AddCertificate(SBX509.TElX509Certificate ACert, short AXAdESVersion)
		{
			byte[] certBin = ACert.CertificateBinary;
			TElXMLEncapsulatedPKIData data = CreatePKIData(AXAdESVersion);
			data.Data = certBin;
			if(AXAdESVersion != 1)
			{
				data.Encoding = 1;
			}
			return this.Add(data);
		}

		public override void  Clear()
		{
			// The base entries are cleared before the cached certificates, which do not depend on
			// them.
			base.Clear();

			// The null check lets Clear run when FCerts is unassigned or has been set to null by
			// Destroy.
			if(FCerts == null)
				return;

			for (int i = 0; i <= FCerts.Count - 1; i++)
			{
				if(FCerts[i] != null)
				{
					((FCerts[i] as SBX509.TElX509Certificate)).Free();
					FCerts[i] = null;
				}
			}
			FCerts.Clear();
		}

		/// <summary>
		/// Read-only access that may parse on demand, so it can throw for a bad index or for bytes
		/// that do not load as a certificate.
		/// </summary>
		[IndexerName("Certificates")]
		public SBX509.TElX509Certificate this[int Index]
		{
			get
			{
				return GetCertificate(Index);
			}
		}
	}

	/// <summary>
	/// Encapsulated PKI data with the default element name "CertifiedRole". It adds nothing beyond
	/// its own meta class.
	/// </summary>
	internal class TElXMLCertifiedRole : TElXMLEncapsulatedPKIData
	{
		public TElXMLCertifiedRole(short AVersion)
			:this(AVersion, 
				"CertifiedRole",
				false)
		{
		}

		public TElXMLCertifiedRole(short AVersion, string AName)
			:this(AVersion, 
				AName,
				false)
		{
		}


		public TElXMLCertifiedRole(short AVersion, string AName, bool SupportedV141)
			:base(AVersion, AName, SupportedV141)
		{

		}

		override public TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLCertifiedRole.MetaClass.Instance;
		}

		new public class MetaClass : TElXMLEncapsulatedPKIData.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();

			public  MetaClass()
				: base()
			{
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return (typeof(TElXMLCertifiedRole));
				}
			}

			public object @new(Int16 AVersion)
			{
				return(new TElXMLCertifiedRole(AVersion));
			}

			public object @new(Int16 AVersion,
				string AName)
			{
				return (new TElXMLCertifiedRole(AVersion, AName));
			}

			public override object @new(Int16 AVersion, string AName, bool SupportedV141)
			{
				return (new TElXMLCertifiedRole(AVersion, AName, SupportedV141));
			}

		}
	}

	/// <summary>
	/// Same lazy certificate list as its base, except that AddCertificate creates
	/// TElXMLCertifiedRole entries.
	/// </summary>
	internal class TElXMLCertifiedRolesList : TElXMLEncapsulatedX509Certificates
	{
		protected override TElXMLEncapsulatedPKIData CreatePKIData(short AXAdESVersion)
		{
			return new TElXMLCertifiedRole(AXAdESVersion);
		}

		public TElXMLCertifiedRolesList()
			: base()
		{

		}
	}


	/// <summary>
	/// Certified role that holds two optional children, each null until its property getter first
	/// creates it. A null child counts as empty.
	/// </summary>
	internal class TElXMLCertifiedRoleV2 : TElXMLEncapsulatedPKIData
	{
		protected internal TElXMLEncapsulatedPKIData FX509AttributeCertificate;
		protected internal TElXMLAnyType FOtherAttributeCertificate;

		/// <summary>
		/// Creates the child with this role's version on first use, so merely reading
		/// X509AttributeCertificate allocates it.
		/// </summary>
		protected internal TElXMLEncapsulatedPKIData GetX509AttributeCertificate()
		{
			if(FX509AttributeCertificate == null)
			{
				FX509AttributeCertificate = new TElXMLEncapsulatedPKIData(FVersion, 
					"X509AttributeCertificate");
			}
			return FX509AttributeCertificate;
		}

		protected internal TElXMLAnyType GetOtherAttributeCertificate()
		{
			if(FOtherAttributeCertificate == null)
			{
				FOtherAttributeCertificate = new TElXMLAnyType(FVersion, 
					"OtherAttributeCertificate");
			}
			return FOtherAttributeCertificate;
		}


		public TElXMLCertifiedRoleV2(short AVersion)
			:this(AVersion, 
				"CertifiedRole",
				false)
		{
		}

		public TElXMLCertifiedRoleV2(short AVersion, string AName)
			:this(AVersion, 
				AName,
				false)
		{
		}

		public TElXMLCertifiedRoleV2(short AVersion, string AName, bool SupportedV141)
			:base(AVersion, AName, SupportedV141)
		{
			this.FX509AttributeCertificate = null;
			this.FOtherAttributeCertificate = null;
		}

		override public void Destroy()
		{
			object obj = FX509AttributeCertificate;
			SBUtils.__Global.FreeAndNil(ref obj);
			FX509AttributeCertificate = obj as TElXMLEncapsulatedPKIData;
			obj = FOtherAttributeCertificate;
			SBUtils.__Global.FreeAndNil(ref obj);
			FOtherAttributeCertificate = obj as TElXMLAnyType;
			base.Destroy();
		}

		/// <summary>
		/// Children that are null in the source are skipped. For the others, the getter creates
		/// this role's child if needed, then copies into it.
		/// </summary>
		override public void Assign(TElXMLAdESElement Source)
		{
			if (!(Source is TElXMLCertifiedRoleV2))
			{
				throw new EElXMLAdESError(726275, "Invalid type cast");
			}
			base.Assign(Source);
			TElXMLCertifiedRoleV2 LSource = (Source as TElXMLCertifiedRoleV2);
			if (LSource.FX509AttributeCertificate != null)
			{
				X509AttributeCertificate.Assign(LSource.FX509AttributeCertificate);
			}
			if (LSource.FOtherAttributeCertificate != null)
			{
				OtherAttributeCertificate.Assign(LSource.FOtherAttributeCertificate);
			}
		}


		/// <summary>
		/// Frees both children so the getters recreate them fresh. Any stale child from earlier
		/// content is dropped.
		/// </summary>
		override public void Clear()
		{
			base.Clear();
			object obj = FX509AttributeCertificate;
			SBUtils.__Global.FreeAndNil(ref obj);
			FX509AttributeCertificate = obj as TElXMLEncapsulatedPKIData;
			obj = FOtherAttributeCertificate;
			SBUtils.__Global.FreeAndNil(ref obj);
			FOtherAttributeCertificate = obj as TElXMLAnyType;
		}

		/// <summary>
		/// Looks only at the two children and ignores any data held by the base entry.
		/// </summary>
		override public bool IsEmpty()
		{
			return ((FX509AttributeCertificate == null) || (FX509AttributeCertificate.IsEmpty())) &&
				((FOtherAttributeCertificate == null) ||(FOtherAttributeCertificate.IsEmpty()));
		}
	
		/// <summary>
		/// Clear runs before validation, so even a rejected element leaves the role empty.
		/// </summary>
		override public void LoadFromXML(TElXMLDOMElement Element)
		{
			this.Clear();
			if (Element == null)
			{
				throw new EElXMLAdESError(725003, "No XML element available.");
			}
			// Rejects the element when its local name differs from FName ignoring case, or when
			// its namespace differs from FNamespaceURI.
			if ((Element is TElXMLDOMElement) && SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName) ||
				Element.NamespaceURI != FNamespaceURI)
			{
				throw new EElXMLAdESError(725009, "Invalid XML element.");
			}
			this.FXMLElement = Element;
			// A child is loaded only when it is present, so a missing child stays null and the
			// role can have either one, both or neither.
			TElXMLDOMElement Item = SBXMLSec.__Global.FindChildElementXAdES(Element, "X509AttributeCertificate", FNamespaceURI);
			if (Item != null)
			{
				X509AttributeCertificate.LoadFromXML(Item);
			}
			Item = SBXMLSec.__Global.FindChildElementXAdES(Element, "OtherAttributeCertificate", FNamespaceURI);
			if (Item != null)
			{
				OtherAttributeCertificate.LoadFromXML(Item);
			}
		}

		
		/// <summary>
		/// Writes a fresh element and records it in FXMLElement. Only non-empty children are added,
		/// attribute certificate first, either through the formatter or by saving and appending
		/// directly.
		/// </summary>
		override public TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			if ((Document == null))
			{
				throw new EElXMLAdESError(725002, "No XML document available.");
			}
			TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
			this.FXMLElement = Result;
			if ((FX509AttributeCertificate != null) && (!FX509AttributeCertificate.IsEmpty()))
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(Result, FX509AttributeCertificate, Document);
				}
				else
				{
					TElXMLDOMElement Element = FX509AttributeCertificate.SaveToXML(Document, null);
					Result.AppendChild(Element);
				}
			}
			if ((FOtherAttributeCertificate != null) && 
				(!FOtherAttributeCertificate.IsEmpty()))
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(Result, FOtherAttributeCertificate, Document);
				}
				else
				{
					TElXMLDOMElement Element = FOtherAttributeCertificate.SaveToXML(Document, null);
					Result.AppendChild(Element);
				}
			}
			return Result;
		}
		
		public TElXMLEncapsulatedPKIData X509AttributeCertificate
		{
			get
			{
				return GetX509AttributeCertificate();
			}
		}

		public TElXMLAnyType OtherAttributeCertificate
		{
			get
			{
				return GetOtherAttributeCertificate();
			}
		}

		override public TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLCertifiedRoleV2.MetaClass.fInstance;
		}

		new public class MetaClass : TElXMLEncapsulatedPKIData.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();

			public  MetaClass()
				: base()
			{
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return (typeof(TElXMLCertifiedRoleV2));
				}
			}

			public object @new(Int16 AVersion)
			{
				return(new TElXMLCertifiedRoleV2(AVersion));
			}

			public object @new(Int16 AVersion,
				string AName)
			{
				return (new TElXMLCertifiedRoleV2(AVersion, AName));
			}

			public override object @new(Int16 AVersion, string AName, bool SupportedV141)
			{
				return (new TElXMLCertifiedRoleV2(AVersion, AName, SupportedV141));
			}
		}

	}

	/// <summary>
	/// Owns a list of version-2 certified roles plus a parallel cache of certificates parsed from
	/// their attribute certificates.
	/// </summary>
	internal class TElXMLCertifiedRolesListV2 : SBUtils.TSBDisposableBase
	{
		protected ArrayList FCertifiedRoles;
		/// <summary>
		/// Parsed certificates by role index, padded with nulls on demand. A null means not parsed,
		/// or no attribute certificate to parse.
		/// </summary>
		protected ArrayList FCerts;

		protected int GetCount()
		{
			return FCertifiedRoles.Count;
		}

		protected TElXMLCertifiedRoleV2 GetCertifiedRole(int Index)
		{
			TElXMLCertifiedRoleV2 result;

			if (Index < 0 || Index >= Count)
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			result = (FCertifiedRoles[Index] as TElXMLCertifiedRoleV2);
            return result;
		}

		/// <summary>
		/// Returns null when the role has no non-empty attribute certificate. The slot then stays
		/// null and is checked again on each call.
		/// </summary>
		protected SBX509.TElX509Certificate GetCertificate(int Index)
		{
			
			if(Index < 0 || Index >= Count)
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			if(Index >= this.FCerts.Count)
			{
				// Pads as in the version-1 list. For example, with 2 roles and an empty cache,
				// Index 1 adds two nulls.
				while(Index >= FCerts.Count)
				{
					FCerts.Add(null);
				}
			}
			SBX509.TElX509Certificate result = (FCerts[Index] as SBX509.TElX509Certificate);
			if(result == null)
			{
				TElXMLCertifiedRoleV2 certRole = GetCertifiedRole(Index);
				// Reads the field rather than the property, so asking for a certificate never
				// creates an empty child on the role.
				if((((certRole.FX509AttributeCertificate) != null) && (!certRole.FX509AttributeCertificate.IsEmpty())))
				{
					SBX509.TElX509Certificate cert = new SBX509.TElX509Certificate(null);
					try
					{
						cert.LoadFromBuffer(certRole.FX509AttributeCertificate.Data, 0, ((certRole.FX509AttributeCertificate.Data != null) ? certRole.FX509AttributeCertificate.Data.Length : 0));
						FCerts[Index] = cert;
						result = cert;
					}
					catch(Exception)
					{
						object obj = cert;
						SBUtils.__Global.FreeAndNil(ref obj);
						cert = obj as SBX509.TElX509Certificate;
						throw;
					}
				}
			}
			return result;
		}

		public TElXMLCertifiedRolesListV2()
		{
			FCertifiedRoles = new ArrayList();
			FCerts = new ArrayList();
		}

		public override void Destroy()
		{
			Clear();
			object obj = FCertifiedRoles;
			SBUtils.__Global.FreeAndNil(ref obj);
			FCertifiedRoles = obj as ArrayList;
			obj = FCerts;
			SBUtils.__Global.FreeAndNil(ref obj);
			FCerts = obj as ArrayList;
			base.Destroy();
		}

		/// <summary>
		/// Clears this list, then copies each source role into a new role of version AVersion. The
		/// cache is left empty and refills lazily.
		/// </summary>
		public void Assign(TElXMLCertifiedRolesListV2 Source, short AVersion)
		{
			TElXMLCertifiedRoleV2 Role;
			int I;

			Clear();
			for (I = 0; I <= Source.FCertifiedRoles.Count - 1; I++)
			{
				Role = new TElXMLCertifiedRoleV2(AVersion);
				Role.Assign(Source.FCertifiedRoles[I] as TElXMLCertifiedRoleV2);
				FCertifiedRoles.Add(Role);
			}
		}

		/// <summary>
		/// Unlike the version-1 list, Encoding is set to 1 whatever the version. The role is built
		/// from the certificate's binary encoding and added through Add.
		/// </summary>
		public int AddCertificate(SBX509.TElX509Certificate ACert, short AXAdESVersion)
		{
			TElXMLCertifiedRoleV2 role;

			byte[] certBin = ACert.CertificateBinary;
			role = new TElXMLCertifiedRoleV2(AXAdESVersion);
			role.X509AttributeCertificate.Data = certBin;
			role.X509AttributeCertificate.Encoding = 1;
			return this.Add(role);
		}

		/// <summary>
		/// A null role is not stored and gives -1. Otherwise the list takes the role and frees it
		/// later in Delete or Clear.
		/// </summary>
		public int Add(TElXMLCertifiedRoleV2 ARole)
		{
			int result;

			if(ARole != null)
		    {
			    result = FCertifiedRoles.Add(ARole);
		    }
		    else
		    {
			    result = -1;
		    }
		    return result;
		}
		
		/// <summary>
		/// Insert and Delete shift role indices and shift FCerts with them, so cached certificates
		/// stay lined up with their roles.
		/// </summary>
		public void Insert(int Index, TElXMLCertifiedRoleV2 ARole)
		{
			// An index past the cache needs no placeholder, because GetCertificate pads later. For
			// example, with 3 roles and a cache of length 1, inserting at 2 leaves the cache
			// alone.
			FCertifiedRoles.Insert(Index, ARole);
			if(Index < FCerts.Count)
			{
				FCerts.Insert(Index, null);
			}
		}

		/// <summary>
		/// Frees the role and any cached certificate, removing both so later indices stay aligned.
		/// An out-of-range index throws EElXMLAdESError.
		/// </summary>
		public void Delete(int Index)
		{
			
			if(Index >= 0 && Index < Count)
			{
				((FCertifiedRoles[Index] as TElXMLCertifiedRoleV2)).Free();
				FCertifiedRoles.RemoveAt(Index);
				if(Index < FCerts.Count)
				{
					if(FCerts[Index] != null)
					{
						(FCerts[Index] as SBX509.TElX509Certificate).Free();
					}
					FCerts.RemoveAt(Index);
				}
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
		}

		public virtual void Clear()
		{
			int I;

			// The null checks let Clear run from Destroy and after the lists have been set to
			// null.
			if(FCertifiedRoles != null)
			{
				for (I = 0; I <= FCertifiedRoles.Count - 1; I++)
				{
					((FCertifiedRoles[I] as TElXMLCertifiedRoleV2)).Free();
					FCertifiedRoles[I] = null;
				}
				FCertifiedRoles.Clear();
			}

			if(FCerts != null)
			{
				for (I = 0; I <= FCerts.Count - 1; I++)
				{
					if(FCerts[I] != null)
					{
						(FCerts[I] as SBX509.TElX509Certificate).Free();
						FCerts[I] = null;
					}
				}
				FCerts.Clear();
			}
		}

		public int Count
		{
			get
			{
				return GetCount();
			}
		}

		[IndexerName("CertifiedRoles")]
		public TElXMLCertifiedRoleV2 this[int Index]
		{
			get
			{
				return GetCertifiedRole(Index);
			}
		}

		/// <summary>
		/// Returns the parsed certificate for a role, or null when that role has no attribute
		/// certificate.
		/// </summary>
		[SpecialName]
		public SBX509.TElX509Certificate get_Certificates(int Index)
		{
			return GetCertificate(Index);
		}
	}

	/// <summary>
	/// Arbitrary-content element with the default name "ClaimedRole", plus its singleton meta
	/// class.
	/// </summary>
	internal class TElXMLClaimedRole : TElXMLAnyType
	{
		public TElXMLClaimedRole(short AVersion)
			:this(AVersion, 
				"ClaimedRole",
			false)
		{
		}

		public TElXMLClaimedRole(short AVersion, string AName)
			:this(AVersion, 
				AName,
				false)
		{
		}


		public TElXMLClaimedRole(short AVersion, string AName, bool SupportedV141)
			:base(AVersion, AName, SupportedV141)
		{

		}
		override public TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLClaimedRole.MetaClass.Instance;
		}

		new public class MetaClass : TElXMLAnyType.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();

			public  MetaClass()
				: base()
			{
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return (typeof(TElXMLClaimedRole));
				}
			}

			public object @new(Int16 AVersion)
			{
				return(new TElXMLClaimedRole(AVersion));
			}

			public object @new(Int16 AVersion,
				string AName)
			{
				return (new TElXMLClaimedRole(AVersion, AName));
			}

			public override object @new(Int16 AVersion, string AName, bool SupportedV141)
			{
				return (new TElXMLClaimedRole(AVersion, AName, SupportedV141));
			}
		}

	}

	internal class TElXMLClaimedRolesList : TElXMLAnyTypeList
	{
		/// <summary>
		/// Wraps Text in a new "temp" element created by OwnerDocument but not inserted into its
		/// tree. That element becomes the role's value. OwnerDocument must not be null.
		/// </summary>
		public int AddText(short AVersion, TElXMLDOMDocument OwnerDocument,string Text)
		{
			int result;

			TElXMLClaimedRole Item = new TElXMLClaimedRole(AVersion);
			Item.Value = OwnerDocument.CreateElement("temp");
			(Item.Value as TElXMLDOMElement).TextContent = Text;
			result = Add(Item);
			return result;
		}

		public TElXMLClaimedRolesList()
			: base()
		{
		}

	}

	/// <summary>
	/// Arbitrary-content element with the default name "SignedAssertion", plus its singleton meta
	/// class.
	/// </summary>
	internal class TElXMLSignedAssertion : TElXMLAnyType
	{
		public TElXMLSignedAssertion(short AVersion)
			:this(AVersion,
			"SignedAssertion",
			false)
		{
		}

		public TElXMLSignedAssertion(short AVersion,
			string AName)
			:
			this(AVersion, AName, false)
		{
		}

		public TElXMLSignedAssertion(short AVersion,
			string AName, bool SupportedV141)
			:
			base(AVersion, AName, SupportedV141)
		{
		}

		override public TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLSignedAssertion.MetaClass.Instance;
		}

		new public class MetaClass : TElXMLAnyType.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();

			public  MetaClass()
				: base()
			{
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return (typeof(TElXMLSignedAssertion));
				}
			}

			public object @new(Int16 AVersion)
			{
				return(new TElXMLSignedAssertion(AVersion));
			}

			public object @new(Int16 AVersion,
				string AName)
			{
				return (new TElXMLSignedAssertion(AVersion, AName));
			}

			public override object @new(Int16 AVersion, string AName, bool SupportedV141)
			{
				return (new TElXMLSignedAssertion(AVersion, AName, SupportedV141));
			}
		}

	}

	/// <summary>
	/// A list of arbitrary-content elements that adds no members beyond its constructor.
	/// </summary>
	internal class TElXMLSignedAssertionsList : TElXMLAnyTypeList
	{

		public TElXMLSignedAssertionsList()
			: base()
		{
		}

	}

	/// <summary>
	/// Element that holds the signer's claimed and certified roles.
	/// </summary>
	internal class TElXMLSignerRole : TElXMLAdESElement
	{
		protected TElXMLClaimedRolesList FClaimedRoles;
		protected TElXMLCertifiedRolesList FCertifiedRoles;

		public TElXMLSignerRole(short AVersion)
			:this(AVersion,
			"SignerRole",
			false)
		{
		}

		public TElXMLSignerRole(short AVersion,
			string AName)
			:
			this(AVersion, AName, false)
		{
		}

		public TElXMLSignerRole(short AVersion,
			string AName, bool SupportedV141)
			:
			base(AVersion, AName, SupportedV141)
		{
			// Both lists are created here and used without null checks by Clear, IsEmpty, Assign
			// and SaveToXML until Destroy frees them.
			FClaimedRoles = new TElXMLClaimedRolesList();
			FCertifiedRoles = new TElXMLCertifiedRolesList();
		}

		override public void Destroy()
		{
			object obj = FClaimedRoles;
			SBUtils.__Global.FreeAndNil(ref obj);
			FClaimedRoles = obj as TElXMLClaimedRolesList;
			obj = FCertifiedRoles;
			SBUtils.__Global.FreeAndNil(ref obj);
			FCertifiedRoles = obj as TElXMLCertifiedRolesList;
			base.Destroy();
		}

		override public void Assign(TElXMLAdESElement Source)
		{
			if (!(Source is TElXMLSignerRole))
			{
				throw new EElXMLAdESError(726275, "Invalid type cast");
			}
			base.Assign(Source);
			// Each list copies its roles using this element's version, not the source's.
			FClaimedRoles.Assign((Source as TElXMLSignerRole).FClaimedRoles, FVersion);
			FCertifiedRoles.Assign((Source as TElXMLSignerRole).FCertifiedRoles, FVersion);
		}

		override public void Clear()
		{
			base.Clear();
			FClaimedRoles.Clear();
			FCertifiedRoles.Clear();
		}

		/// <summary>
		/// Counts only the two lists, so an element whose roles were all removed reports empty.
		/// </summary>
		override public bool IsEmpty()
		{
			return ((FClaimedRoles.Count == 0) && (FCertifiedRoles.Count == 0));
		}
		
		override public void LoadFromXML(TElXMLDOMElement Element)
		{
			// Clear runs first so loading replaces earlier content. If a role fails to load, the
			// roles read before it stay in the lists.
			Clear();
			if (Element == null)
			{
				throw new EElXMLAdESError(725003, "No XML element available.");
			}
			// Same check as in the version-2 role: local name compared ignoring case, namespace
			// compared exactly.
			if ((Element is TElXMLDOMElement) && SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName) ||
				Element.NamespaceURI != FNamespaceURI)
			{
				throw new EElXMLAdESError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			TElXMLDOMElement Item;
			Item = SBXMLSec.__Global.FindChildElementXAdES(Element, "ClaimedRoles", FNamespaceURI);
			if(Item != null)
			{
				TElXMLDOMNode Child = Item.FirstChild;
				while(Child != null)
				{
					// Only element nodes (DOM node type 1) named ClaimedRole, ignoring case, are
					// read. Text, comments and other elements are skipped.
					if((Child.NodeType == 1)&&(SBStrUtils.__Global.LowerCase(Child.LocalName) == "claimedrole"))
					{
						TElXMLClaimedRole newRole = new TElXMLClaimedRole(FVersion);
						try
						{
							// The new role is added only after it loads. On failure it is freed
							// and the exception rethrown, so it never reaches the list.
							newRole.LoadFromXML((Child as TElXMLDOMElement));
							FClaimedRoles.Add(newRole);
						}
						catch(Exception)
						{
							object obj = newRole;
							SBUtils.__Global.FreeAndNil(ref obj);
							newRole = obj as TElXMLClaimedRole;
							throw;
						}
					}
					Child = Child.NextSibling;
				}
			}
			Item = SBXMLSec.__Global.FindChildElementXAdES(Element, "CertifiedRoles", FNamespaceURI);
			if(Item != null)
			{
				TElXMLDOMNode Child = Item.FirstChild;
				while(Child != null)
				{
					if((Child.NodeType == 1)&&(SBStrUtils.__Global.LowerCase(Child.LocalName) == "certifiedrole"))
					{
						// Certified roles are read as version-1 TElXMLCertifiedRole entries, with
						// the same free-on-failure handling as claimed roles.
						TElXMLCertifiedRole newRole = new TElXMLCertifiedRole(FVersion);
						try
						{
							newRole.LoadFromXML((Child as TElXMLDOMElement));
							FCertifiedRoles.Add(newRole);
						}
						catch(Exception)
						{
							object obj = newRole;
							SBUtils.__Global.FreeAndNil(ref obj);
							newRole = obj as TElXMLCertifiedRole;
							throw;
						}
					}
					Child = Child.NextSibling;
				}
			}
		}

		/// <summary>
		/// Each wrapper element is written only when its list is non-empty, so an empty element
		/// saves with no children.
		/// </summary>
		override public TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			TElXMLDOMElement AClaimedRoles;
			TElXMLDOMElement ACertifiedRoles;
			TElXMLDOMElement E;
			int I;

			if (Document == null)
			{
				throw new EElXMLAdESError(725002, "No XML document available.");
			}
			TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
			this.FXMLElement = Result;
			if(FClaimedRoles.Count > 0)
			{
				AClaimedRoles = Document.CreateElementNS(FNamespaceURI, "ClaimedRoles");
				if (Formatter != null)
				{
					// Result stays pushed on the formatter while the entries go into the wrapper.
					// It is popped before the wrapper itself is appended, so each Push has a
					// matching Pop.
					Formatter.Push(Result);
				}
				for (I = 0; I <= FClaimedRoles.Count - 1; I++)
				{
					// Every entry is renamed before saving, so roles loaded under a differently
					// cased name are written as "ClaimedRole".
					FClaimedRoles[I].FName = "ClaimedRole";
					if (Formatter != null)
					{
						Formatter.AppendElement(AClaimedRoles, FClaimedRoles[I], Document);
					}
					else
					{
						E = FClaimedRoles[I].SaveToXML(Document, null);
						AClaimedRoles.AppendChild(E);
					}
				}
				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Result, AClaimedRoles);
				}
				else
				{
					Result.AppendChild(AClaimedRoles);
				}
			}
			if(FCertifiedRoles.Count > 0)
			{
				ACertifiedRoles = Document.CreateElementNS(FNamespaceURI, "CertifiedRoles");
				if (Formatter != null)
				{
					Formatter.Push(Result);
				}
				for (I = 0; I <= FCertifiedRoles.Count - 1; I++)
				{
					// Renamed in the same way, so each entry is written as "CertifiedRole"
					// whatever name it was created or loaded with.
					FCertifiedRoles[I].FName = "CertifiedRole";
					if (Formatter != null)
					{
						Formatter.AppendElement(ACertifiedRoles, FCertifiedRoles[I], Document);
					}
					else
					{
						E = FCertifiedRoles[I].SaveToXML(Document, null);
						ACertifiedRoles.AppendChild(E);
					}
				}
				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Result, ACertifiedRoles);
				}
				else
				{
					Result.AppendChild(ACertifiedRoles);
				}
			}
			return Result;
		}

		/// <summary>
		/// Returns the owned list itself. Callers may add to it, but the element frees it in
		/// Destroy.
		/// </summary>
		public TElXMLClaimedRolesList ClaimedRoles
		{
			get
			{
				return FClaimedRoles;
			}
		}

		public TElXMLCertifiedRolesList CertifiedRoles
		{
			get
			{
				return FCertifiedRoles;
			}
		}

		override public TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return TElXMLSignerRole.MetaClass.Instance;
		}

		new public class MetaClass : TElXMLAdESElement.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();

			public  MetaClass()
				: base()
			{
			}

			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return (typeof(TElXMLSignerRole));
				}
			}

			public object @new(Int16 AVersion)
			{
				return(new TElXMLSignerRole(AVersion));
			}

			public object @new(Int16 AVersion,
				string AName)
			{
				return (new TElXMLSignerRole(AVersion, AName));
			}

			public override object @new(Int16 AVersion, string AName, bool SupportedV141)
			{
				return (new TElXMLSignerRole(AVersion, AName, SupportedV141));
			}
		}

	}

}
