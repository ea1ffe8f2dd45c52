/*
 * Keeps an ordered list of CRL reference elements that the list owns. AddCRL serialises a CRL and
 * digests those bytes, then fills a new TElXMLCRLRef with the digest, issuer, issue time and CRL
 * number and appends it through Add. Delete, Clear and Destroy free the items they remove, and
 * Destroy clears the list before freeing it.
 */
using System;
using System.Collections;

using SBUtils;
using SBXMLDefs;

using SBXMLSec;

using SBCRL;

namespace SBXMLAdES
{
	/* TElXMLCRLRefs */

	#region TElXMLCRLRefs class implementation

	internal class TElXMLCRLRefs : TSBDisposableBase
	{
		#region Fields

		/// <summary>
		/// Owned TElXMLCRLRef items in insertion order; the indices returned by Add point into this
		/// list.
		/// </summary>
		protected ArrayList FCRLRefs;

		#endregion

		#region Getters and setters

		protected Int32 GetCount()
		{
			return FCRLRefs.Count;
		}

		protected TElXMLCRLRef GetCRLRef(Int32 Index)
		{
			TElXMLCRLRef result;
			// Valid indices run from 0 to Count - 1; any other value, including a negative one,
			// raises the out-of-bounds error.
			if ((Index >= 0) && (Index < Count))
			{
				result = (FCRLRefs[Index] as TElXMLCRLRef);
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}

			return result;
		}

		#endregion

		#region Constructors and destructors

		public TElXMLCRLRefs()
		{
			FCRLRefs = new ArrayList();
		}

		public override void Destroy()
		{
			Clear();
			Object vTemp;
			vTemp = FCRLRefs;
			SBUtils.__Global.FreeAndNil(ref vTemp);
			FCRLRefs = (ArrayList)vTemp;

			base.Destroy();
		}

		#endregion

		#region Methods

		public Int32 AddCRL(TElAbstractCRL ACRL, System.Int16 AXAdESVersion)
		{
            return AddCRL(ACRL, 1, AXAdESVersion);

        }

        public Int32 AddCRL(TElAbstractCRL ACRL, System.Int16 DigestMethod, System.Int16 AXAdESVersion)
        {
            TElXMLCRLRef vCRLRef;
            Byte[] vBuf = null;
			Int32 vIndex;
			Int32 result;
			// A null CRL adds nothing and returns -1, the same value Add returns for a null
			// reference.
			if (ACRL == null)
			{
				result = -1;
				return result;
			}

			try
			{
				Int32 vBufSize;
				vBufSize = 0;
				// The first call, with an empty buffer and size 0, leaves the needed size in
				// vBufSize; the buffer is then sized and filled by the second call, and the last
				// SetLength trims it to the length written.
				ACRL.SaveToBuffer(ref vBuf, ref vBufSize);
				SBUtils.__Global.SetLength(ref vBuf, vBufSize);
				ACRL.SaveToBuffer(ref vBuf, ref vBufSize);
				SBUtils.__Global.SetLength(ref vBuf, vBufSize);

				vCRLRef = new TElXMLCRLRef(AXAdESVersion);

				vCRLRef.DigestAlgAndValue.DigestMethod = SBXMLSec.__Global.DigestMethodToURI(DigestMethod);

				vCRLRef.DigestAlgAndValue.DigestValue = SBXMLSec.__Global.CalculateDigest(vBuf, DigestMethod);

				vCRLRef.CRLIdentifier.Issuer = SBXMLSec.__Global.FormatRDN(ACRL.Issuer);
				vCRLRef.CRLIdentifier.IssueTimeUTC = ACRL.ThisUpdate;
				vCRLRef.CRLIdentifier.Number = ACRL.Extensions.CRLNumber.Number;

				vIndex = Add(vCRLRef);
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref vBuf);
			}

			result = vIndex;
			return result;
        }

        public Int32 Add(TElXMLCRLRef ACRLRef)
		{
			Int32 result;
			if (ACRLRef != null)
			{
				result = FCRLRefs.Add(ACRLRef);
			}
			else
			{
				result = -1;
			}
		
			return result;
		}

		public void Insert(Int32 Index, TElXMLCRLRef ACRLRef)
		{
			FCRLRefs.Insert(Index, ACRLRef);
		}

		public void Delete(Int32 Index)
		{
			if ((Index >= 0) && (Index < Count))
			{
				(FCRLRefs[Index] as TElXMLCRLRef).Free();
				FCRLRefs.RemoveAt(Index);
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
		}

		public void Clear()
		{
			Int32 vto;
			vto = FCRLRefs.Count - 1;
			Int32 i;
			i = 0;
			// With 3 items, vto starts at 2 and is raised to 3, so i runs 0, 1, 2; each item is
			// freed and its slot nulled before the list is emptied.
			if (i <= vto)
			{
				vto++;
				do
				{
					(FCRLRefs[i] as TElXMLCRLRef).Free();
					FCRLRefs[i] = null;
					i++;
				}
				while (i != vto);
			}

			FCRLRefs.Clear();
		}

		#endregion

		#region Properties

		public Int32 Count
		{
			get { return GetCount(); }
		}

		[System.Runtime.CompilerServices.IndexerName("CRLRef")]
		public TElXMLCRLRef this[Int32 Index]
		{
			get { return GetCRLRef(Index); }
		}

		#endregion
    }

	#endregion
}
