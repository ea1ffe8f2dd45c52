/*
 * Keeps an ordered list of OCSP reference elements that the list owns. AddOCSP serialises an OCSP
 * response and digests it. It then fills a new TElXMLOCSPRef with the digest, the production time
 * and a responder ID taken from the responder name or its key hash, and appends it through Add.
 * Delete, Clear and Destroy free the items they remove, and Destroy clears the list before freeing
 * it.
 */
using System;
using System.Collections;

using SBUtils;
using SBXMLDefs;
using SBXMLSec;
using SBOCSPClient;
using SBXMLUtils;

namespace SBXMLAdES
{
	/* TElXMLOCSPRefs */

	#region TElXMLOCSPRefs class implementation

	internal class TElXMLOCSPRefs : TSBDisposableBase
	{
		#region Fields

		protected ArrayList FOCSPRefs;

		#endregion

		#region Getters and setters

		protected Int32 GetCount()
		{
			return FOCSPRefs.Count;
		}

		protected TElXMLOCSPRef GetOCSPRef(Int32 Index)
		{
			TElXMLOCSPRef result;
			// Indices run from 0 to Count - 1; any other value raises the out-of-bounds error.
			if ((Index >= 0) && (Index < Count))
			{
				result = (FOCSPRefs[Index] as TElXMLOCSPRef);
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}

			return result;
		}

		#endregion

		#region Constructors and destructors

        public TElXMLOCSPRefs()
		{
			FOCSPRefs = new ArrayList();
		}

		public override void Destroy()
		{
			Clear();
			Object vTemp;
			vTemp = FOCSPRefs;
			SBUtils.__Global.FreeAndNil(ref vTemp);
			FOCSPRefs = (ArrayList)vTemp;

			base.Destroy();
		}

		#endregion

        #region Methods

        public Int32 AddOCSP(TElOCSPResponse OCSPResponse, Boolean ByKey, System.Int16 AXAdESVersion)
        {
            return AddOCSP(OCSPResponse, ByKey, 1, AXAdESVersion);
        }

        public Int32 AddOCSP(TElOCSPResponse OCSPResponse, Boolean ByKey, System.Int16 DigestMethod, System.Int16 AXAdESVersion)
        {
            TElXMLOCSPRef vOCSPRef;
            
            Byte[] vBuf = null;
			Int32 vIndex;
			Int32 result;
			// A null response adds nothing and returns -1.
			if (OCSPResponse == null)
			{
				result = -1;
				return result;
			}

			try
			{
				Int32 vBufSize;
				vBufSize = 0;
				// The first call, with an empty buffer, reports the needed size; the buffer is
				// then sized, filled by the second call and trimmed to the length written.
				OCSPResponse.Save(ref vBuf, 0, ref vBufSize);
				SBUtils.__Global.SetLength(ref vBuf, vBufSize);
				OCSPResponse.Save(ref vBuf, 0, ref vBufSize);
				SBUtils.__Global.SetLength(ref vBuf, vBufSize);

				vOCSPRef = new TElXMLOCSPRef(AXAdESVersion);

				vOCSPRef.DigestAlgAndValue.DigestMethod = SBXMLSec.__Global.DigestMethodToURI(DigestMethod);

				vOCSPRef.DigestAlgAndValue.DigestValue = SBXMLSec.__Global.CalculateDigest(vBuf, DigestMethod);

				vOCSPRef.OCSPIdentifier.ProducedAtUTC = OCSPResponse.ProducedAt;
				// The name is used when present, unless ByKey asks for the key and a key hash
				// exists. Example: ByKey true, name present, hash empty gives the name and type 1;
				// ByKey true with a hash goes to the key branch.
				if (((OCSPResponse.ResponderID).Name.Count > 0) && ((!ByKey) || (((OCSPResponse.ResponderID).SHA1KeyHash != null ? ((OCSPResponse.ResponderID).SHA1KeyHash).Length : 0) == 0)))
				{
					vOCSPRef.OCSPIdentifier.ResponderID = SBXMLSec.__Global.FormatRDN((OCSPResponse.ResponderID).Name);
					// The type setter throws for versions 1 and 2, so it is called only for other
					// versions.
					if ((AXAdESVersion != 1) && (AXAdESVersion != 2))
					{
						vOCSPRef.OCSPIdentifier.ResponderIDType = 1;
					}
				}
				else
				{
					// The base64 key hash is used when it is non-empty and either ByKey is set or
					// there is no name; with neither a name nor a hash, the responder ID stays
					// empty.
					if ((((OCSPResponse.ResponderID).SHA1KeyHash != null ? ((OCSPResponse.ResponderID).SHA1KeyHash).Length : 0) > 0) && ((ByKey) || ((OCSPResponse.ResponderID).Name.Count == 0)))
					{
						vOCSPRef.OCSPIdentifier.ResponderID = SBXMLUtils.__Global.ConvertToBase64String((OCSPResponse.ResponderID).SHA1KeyHash);
						if ((AXAdESVersion != 1) && (AXAdESVersion != 2))
						{
							vOCSPRef.OCSPIdentifier.ResponderIDType = 2;
						}
					}
				}

				vIndex = Add(vOCSPRef);
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref vBuf);
			}

			result = vIndex;
			return result;
        }

        public Int32 Add(TElXMLOCSPRef AOCSPRef)
		{
			Int32 result;
			if (AOCSPRef != null)
			{
				result = FOCSPRefs.Add(AOCSPRef);
			}
			else
			{
				result = -1;
			}

			return result;
		}

		public void Insert(Int32 Index, TElXMLOCSPRef AOCSPRef)
		{
			FOCSPRefs.Insert(Index, AOCSPRef);
		}

		public void Delete(Int32 Index)
		{
			if ((Index >= 0) && (Index < Count))
			{
				(FOCSPRefs[Index] as TElXMLOCSPRef).Free();
				FOCSPRefs.RemoveAt(Index);
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
		}

		public void Clear()
		{
			Int32 vto;
			vto = FOCSPRefs.Count - 1;
			Int32 i;
			i = 0;
			// For Count 0, vto is -1 and the loop is skipped; otherwise each item is freed before
			// the list is emptied.
			if (i <= vto)
			{
				vto++;
				do
				{
					(FOCSPRefs[i] as TElXMLOCSPRef).Free();
					FOCSPRefs[i] = null;
					i++;
				}
				while (i != vto);
			}

			FOCSPRefs.Clear();
		}

		#endregion

		#region Properties

		public Int32 Count
		{
			get { return GetCount(); }
		}

		[System.Runtime.CompilerServices.IndexerName("OCSPRef")]
		public TElXMLOCSPRef this[Int32 Index]
		{
			get { return GetOCSPRef(Index); }
		}

        #endregion
    }

	#endregion
}
