/*
 * Maps certificate attribute OIDs to text descriptors such as CN or OU, and keeps a separate list
 * that orders OIDs by position, plus separator and reverse-order settings. FOIDs and FDescriptors
 * are parallel lists that Add, RemoveAt and ClearOIDs change together, so index i of one pairs
 * with index i of the other. FOrders is independent of them. Choosing RFC or X500 compatibility
 * rebuilds both tables from a preset, and any later edit through the public methods sets the mode
 * back to Custom. The constructor starts in RFC mode, with reverse order on and ", " as the
 * separator.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SBStringList;
using SBUtils;
using SBXMLDefs;
using static SBConstants.__Global;
using static SBUtils.__Global;

namespace SBXMLSec
{
	internal class TElXMLDescriptorMap : TSBDisposableBase
	{
		protected TElByteArrayList FOIDs;
		protected TElByteArrayList FOrders;
		protected TElStringList FDescriptors;
		protected TElXMLRDNCompatibilityMode FCompatibilityMode;
		protected string FSeparator;
		protected bool FReverseOrder;

		protected int GetCount()
		{
			return FOIDs.Count;
		}

		protected void SetCompatibilityMode(TElXMLRDNCompatibilityMode Value)
		{
			// Assigning the current mode again does nothing, so custom edits are not wiped by a
			// repeated assignment. Choosing Custom from a preset clears both tables and adds
			// nothing.
			if (FCompatibilityMode == Value)
				return;

			ClearOIDs();
			ClearOrders();

			// Several descriptors share one OID, so E, EMAIL and EMAILADDRESS all lead back to the
			// e-mail OID. The X500 preset differs only in listing S before ST and in also filling
			// the order list.
			if (Value == TElXMLRDNCompatibilityMode.RFC)
			{
				Add(SB_CERT_OID_COMMON_NAME, "CN");
				Add(SB_CERT_OID_COUNTRY, "C");
				Add(SB_CERT_OID_ORGANIZATION, "O");
				Add(SB_CERT_OID_ORGANIZATION_UNIT, "OU");
				Add(SB_CERT_OID_EMAIL, "E");
				Add(SB_CERT_OID_EMAIL, "EMAIL");
				Add(SB_CERT_OID_EMAIL, "EMAILADDRESS");
				Add(SB_CERT_OID_LOCALITY, "L");
				Add(SB_CERT_OID_STATE_OR_PROVINCE, "ST");
				Add(SB_CERT_OID_STATE_OR_PROVINCE, "S");
				Add(SB_CERT_OID_STREET_ADDRESS, "STREET");
				Add(SB_CERT_OID_USER_ID, "UID");
				Add(SB_CERT_OID_DOMAIN_COMPONENT, "DC");
			}
			else
			if (Value == TElXMLRDNCompatibilityMode.X500)
			{
				Add(SB_CERT_OID_COMMON_NAME, "CN");
				Add(SB_CERT_OID_COUNTRY, "C");
				Add(SB_CERT_OID_ORGANIZATION, "O");
				Add(SB_CERT_OID_ORGANIZATION_UNIT, "OU");
				Add(SB_CERT_OID_EMAIL, "E");
				Add(SB_CERT_OID_EMAIL, "EMAIL");
				Add(SB_CERT_OID_EMAIL, "EMAILADDRESS");
				Add(SB_CERT_OID_LOCALITY, "L");
				Add(SB_CERT_OID_STATE_OR_PROVINCE, "S");
				Add(SB_CERT_OID_STATE_OR_PROVINCE, "ST");
				Add(SB_CERT_OID_STREET_ADDRESS, "STREET");
				Add(SB_CERT_OID_USER_ID, "UID");
				Add(SB_CERT_OID_DOMAIN_COMPONENT, "DC");
				// Order positions 0 to 6 run from e-mail down to country.
				SetOrder(0, SB_CERT_OID_EMAIL);
				SetOrder(1, SB_CERT_OID_COMMON_NAME);
				SetOrder(2, SB_CERT_OID_ORGANIZATION_UNIT);
				SetOrder(3, SB_CERT_OID_ORGANIZATION);
				SetOrder(4, SB_CERT_OID_LOCALITY);
				SetOrder(5, SB_CERT_OID_STATE_OR_PROVINCE);
				SetOrder(6, SB_CERT_OID_COUNTRY);
			}
			
			// The mode is stored last because each Add and SetOrder call above resets it to
			// Custom.
			FCompatibilityMode = Value;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] GetOID(int Index)
		{
			if (Index >= 0 && Index < FOIDs.Count)
				return FOIDs[Index];
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string GetDescriptor(int Index)
		{
			if (Index >= 0 && Index < FDescriptors.Count)
				return FDescriptors[Index];
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
		}

		/// <summary>
		/// FCompatibilityMode is set to Custom before SetCompatibilityMode runs, so the early-exit
		/// check does not skip loading the RFC preset.
		/// </summary>
		public TElXMLDescriptorMap()
			: base()
		{
			FOIDs = new TElByteArrayList();
			FOrders = new TElByteArrayList();
			FDescriptors = new TElStringList();
			FCompatibilityMode = TElXMLRDNCompatibilityMode.Custom;
			SetCompatibilityMode(TElXMLRDNCompatibilityMode.RFC);
			FReverseOrder = true;
			FSeparator = ", ";
		}

		public override void Destroy()
		{
			// Each list goes through an object local because FreeAndNil takes an object by
			// reference; the result is cast back into the field.
			object Obj = FOIDs;
			FreeAndNil(ref Obj);
			FOIDs = (TElByteArrayList)Obj;
			Obj = FOrders;
			FreeAndNil(ref Obj);
			FOrders = (TElByteArrayList)Obj;
			Obj = FDescriptors;
			FreeAndNil(ref Obj);
			FDescriptors = (TElStringList)Obj;

			ReleaseString(ref FSeparator);

			base.Destroy();
		}

		/// <summary>
		/// Null or empty OIDs are ignored without error. Neither the OID nor the descriptor is
		/// checked for duplicates, so one OID may carry several descriptors.
		/// </summary>
		public void Add(byte[] OID, string Descriptor)
		{
			if (OID == null || OID.Length == 0)
				return;

			FCompatibilityMode = TElXMLRDNCompatibilityMode.Custom;
			FOIDs.Add(CloneArray(OID));
			FDescriptors.Add(Descriptor);
		}

		public void ClearOID(byte[] OID)
		{
			FCompatibilityMode = TElXMLRDNCompatibilityMode.Custom;
			
			// Walks backwards so that removing an entry does not shift the indexes still to be
			// visited; every pair whose OID matches by content is removed.
			for (int i = FOIDs.Count - 1; i >= 0; i--)
				if (CompareContent(FOIDs[i], OID))
					RemoveAt(i);
		}

		public void RemoveAt(int Index)
		{
			// A negative index is ignored and leaves the mode unchanged.
			if (Index >= 0)
			{
				FCompatibilityMode = TElXMLRDNCompatibilityMode.Custom;
				FOIDs.Delete(Index);
				FDescriptors.RemoveAt(Index);
			}
		}

		/// <summary>
		/// Returns EmptyXMLString when no entry matches.
		/// </summary>
		public string FindDescriptor(byte[] OID)
		{
			int i = FOIDs.IndexOf(OID);

			if (i >= 0)
				return FDescriptors[i];
			else
				return SBXMLDefs.__Global.EmptyXMLString;
		}

		public byte[] FindOID(string Descriptor)
		{
			int i = FDescriptors.IndexOf(Descriptor);

			if (i >= 0)
				return FOIDs[i];
			else
				return EmptyArray();
		}

		public void ClearOIDs()
		{
			FCompatibilityMode = TElXMLRDNCompatibilityMode.Custom;
			FOIDs.Clear();
			FDescriptors.Clear();
		}

		public void ClearOrders()
		{
			FCompatibilityMode = TElXMLRDNCompatibilityMode.Custom;
			FOrders.Clear();
		}

		/// <summary>
		/// Returns the first position of the OID in the order list, or -1 when it is absent.
		/// </summary>
		public int GetOrder(byte[] OID)
		{
			int Result = -1;
			
			for (int i = 0; i < FOrders.Count; i++)
			{
				if (CompareContent(FOrders[i], OID))
				{
					Result = i;
					break;
				}
			}

			return Result;
		}

		/// <summary>
		/// A negative Index appends. An index inside the list inserts ahead of the current entry,
		/// unless that entry is already this OID or an empty placeholder, which is then
		/// overwritten. An index past the end pads with empty placeholders up to Index and then
		/// appends; a gap of 256 or more is not padded. Example: [A,B] with SetOrder(4,C) gives
		/// [A,B,empty,empty,C]; SetOrder(0,B) then inserts to get [B,A,B,empty,empty,C], and the
		/// sweep removes the later B.
		/// </summary>
		public void SetOrder(int Index, byte[] OID)
		{
			if (OID == null || OID.Length == 0)
				return;

			FCompatibilityMode = TElXMLRDNCompatibilityMode.Custom;
			int i, j;

			if (Index < 0)
				FOrders.Add(OID);
			else
			if (Index < FOrders.Count)
			{
				if (!CompareContent(FOrders[Index], OID))
				{
					if (CompareContent(FOrders[Index], EmptyArray()))
						FOrders[Index] = OID;
					else
						FOrders.Insert(Index, OID);
				}
			}
			else
			{
				if (Index - FOrders.Count < 256)
				{
					j = Index - FOrders.Count;
					for (i = 0; i < j; i++)
						FOrders.Add(EmptyArray());
				}

				FOrders.Add(OID);
			}

			// The duplicate sweep starts right after the slot just written and removes later
			// copies of the same OID.
			i = Index < 0 ? FOrders.Count : Index + 1;
			for (j = FOrders.Count - 1; j >= i; j--)
				if (CompareContent(FOrders[j], OID))
					FOrders.Delete(j);
		}

		public TElXMLRDNCompatibilityMode CompatibilityMode
		{
			get
			{
				return FCompatibilityMode;
			}
			set
			{
				SetCompatibilityMode(value);
			}
		}

		public bool ReverseOrder
		{
			get
			{
				return FReverseOrder;
			}
			set
			{
				FReverseOrder = value;
			}
		}

		public string Separator
		{
			get
			{
				return FSeparator;
			}
			set
			{
				FSeparator = value;
			}
		}

		public int Count
		{
			get
			{
				return GetCount();
			}
		}

		/// <summary>
		/// Exposed as an indexer named OID; an index out of range raises error 724995 through
		/// GetOID.
		/// </summary>
		[IndexerName("OID")]
		public byte[] this[int Index]
		{
			get
			{
				return GetOID(Index);
			}
		}

		/// <summary>
		/// Applies the same bounds check as the indexer, but to the descriptor list.
		/// </summary>
		[SpecialName]
		public string get_Descriptor(int Index)
		{
			return GetDescriptor(Index);
		}
	}
}
