/*
 * Maintains a list of TElSSLServerName entries for an SSL extension of fixed type 0 and serializes
 * them in GetExtensionData. Add creates an entry and returns its index, and the caller fills it
 * through the Names indexer. The list owns its entries: Remove, Clear and Destroy free each entry
 * they drop.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SBUtils;
using SBConstants;
using SBSSLConstants;
using SBSSLCommon;

namespace SBSSLCommon
{
	internal class TElServerNameSSLExtension : TElCustomSSLExtension
	{
		private ArrayList FNames;
		private int GetCount()
		{
			return FNames.Count;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElSSLServerName GetName(int Index)
		{
			return (FNames[Index] as TElSSLServerName);
		}

		protected override void SetExtensionType(int Value)
		{
		}

		protected override int GetExtensionType()
		{
			return 0;
		}

		protected override byte[] GetExtensionData()
		{
			byte[] retVal = null;
			byte[] nameData = null;
			
			// When Server is true the extension data is empty.
			if (Server)
			{
				nameData = SBUtils.__Global.EmptyArray();
			}
			else
			{
				// Client layout: a two-byte big-endian total length, then, for each host name
				// entry, a type byte, a two-byte big-endian length and the UTF-8 bytes. Entries of
				// other types are skipped. E.g. one host name "ab" gives seven bytes: 0, 5, type,
				// 0, 2, 'a', 'b'.
				SBUtils.__Global.SetLength(ref nameData, 2);
				for (int i = 0, j = Count; i < j; ++i)
				{
					if (this[i].FNameType == TSBSSLServerNameType.sbHostName)
					{
						retVal = SBStrUtils.__Global.StrToUTF8(this[i].FName);
						int nameLen = ((retVal != null) ? retVal.Length : 0);
						int nameOffset = (nameData != null) ? nameData.Length : 0;
						SBUtils.__Global.SetLength(ref nameData, nameOffset + nameLen + 3);
						nameData[nameOffset] = (byte)TSBSSLServerNameType.sbHostName;
						nameData[nameOffset + 1] = (byte)((nameLen >> 8) & 255);
						nameData[nameOffset + 2] = (byte)(nameLen & 255);
						SBUtils.__Global.SBMove(retVal, 0, nameData, nameOffset + 3, nameLen);
					}
				}

				// The total excludes its own two bytes, which is why 2 is subtracted.
				int extLen = ((nameData != null) ? nameData.Length : 0) - 2;
				nameData[0] = (byte)((extLen >> 8) & 255);
				nameData[1] = (byte)(extLen & 255);
			}

			// retVal served only as the per-name UTF-8 buffer; the method returns nameData.
			SBUtils.__Global.ReleaseArray(ref retVal);
			return nameData;
		}

		public TElServerNameSSLExtension() : base()
		{
			FNames = new ArrayList();
		}

		public override void Destroy()
		{
			Clear();
			object o = FNames;
			SBUtils.__Global.FreeAndNil(ref o);
			FNames = (ArrayList)o;
			base.Destroy();
		}

		public override void Assign(TElCustomSSLExtension Source)
		{
			if (!(Source is TElServerNameSSLExtension))
				throw new EConvertError("Invalid object type");
			base.Assign(Source);
			// Copies are appended after any entries already present, and each copy is a new
			// TElSSLServerName with the source's type and name.
			for (int i = 0, j = (Source as TElServerNameSSLExtension).Count; i < j; ++i)
			{
				int idx = Add();
				this[idx].FNameType = (Source as TElServerNameSSLExtension)[i].FNameType;
				this[idx].FName = (Source as TElServerNameSSLExtension)[i].FName;
			}
		}

		public int Add()
		{
			return FNames.Add(new TElSSLServerName());
		}

		public void Remove(int Index)
		{
			(FNames[Index] as TElSSLServerName).Free();
			// Entries after Index move down by one position.
			FNames.RemoveAt(Index);
		}

		public override void Clear()
		{
			base.Clear();
			for (int i = 0, j = FNames.Count; i < j; ++i)
				(FNames[i] as TElSSLServerName).Free();


			FNames.Clear();
		}

		[IndexerName("Names")]
		public TElSSLServerName this[int Index]
		{
			get
			{
				return GetName(Index);
			}
		}

		public int Count
		{
			get
			{
				return GetCount();
			}
		}
	}
}
