/*
 * Gives a typed view of the base list's FTimestamps storage for generic time-stamps. Add ignores a
 * null item and returns -1, while Insert passes its arguments straight through.
 */
using System;

namespace SBXMLAdES
{
	internal class TElXMLGenericTimestampList : TElXMLCustomTimestampList
	{
		protected TElXMLGenericTimestamp GetTimestamp(int Index)
		{
			
			TElXMLGenericTimestamp Result;
			if (Index < 0 || Index >= this.Count)
			{
				throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			else
			{
				// The index is checked first, and the cast uses "as", so an entry of another
				// time-stamp type comes back as null.
				Result = FTimestamps[Index] as TElXMLGenericTimestamp;
			}
			return Result;
		}

		public int Add(TElXMLGenericTimestamp ATimestamp)
		{
			
			int Result;
			if (ATimestamp != null)
			{
				Result = FTimestamps.Add(ATimestamp);
			}
			else
			{
				Result = -1;
			}
			return Result;
		}

		public void Insert(int Index, TElXMLGenericTimestamp ATimestamp)
		{
			
			FTimestamps.Insert(Index, ATimestamp);
		}

		#region Indexed Properties

		 /// <summary>
		 /// Under this name, other .NET languages see the indexer as "Timestamp".
		 /// </summary>
		 [System.Runtime.CompilerServices.IndexerName("Timestamp")]
		 public TElXMLGenericTimestamp this[int Index]
		 {
		 	get
		 	{
		 		return GetTimestamp(Index);
		 	}
		 }

		#endregion
	}

}
