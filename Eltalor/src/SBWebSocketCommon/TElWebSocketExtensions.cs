/*
 * Keeps WebSocket extensions and subprotocols in lists ordered by ascending Priority, using the
 * comparer at the end. Add appends an item and then re-sorts the whole list, so an index returned
 * earlier can shift after later Adds or Removes. The extension list also acts as one composite
 * extension. Encode passes a cloned message through each active entry in list order, and Decode
 * passes it in reverse order, freeing each intermediate message along the way. Both lists free
 * their remaining items in Destroy.
 */
using System;
using System.Collections;
using SBUtils;
namespace SBWebSocketCommon
{
	internal class TElWebSocketExtensions : TElWebSocketExtension
	{
		/// <summary>
		/// Kept sorted by Priority through Add and Sort, and the items in it are freed by Destroy.
		/// </summary>
		private ArrayList FList;

		private int GetCount()
		{
			return FList.Count;
		}

		private TElWebSocketExtension GetItem(int Index)
		{
			return FList[Index] as TElWebSocketExtension;
		}

		private bool HasActiveAfter(int Index)
		{
			for (int j = Index + 1; j < FList.Count; j++)
			{
				if ((FList[j] as TElWebSocketExtension).Active)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Builds the combined name from active entries only. For example, active A with ParamStr
		/// "x", inactive B and active C give "A; x, C". An empty list, or one with no active
		/// entries, gives "".
		/// </summary>
		protected override string GetName()
		{
			string result = "";

			int arrayEnd = FList.Count - 1;
			int i = 0;
			if (i <= arrayEnd)
			{
				// Raising arrayEnd to Count lets the do-while run i over 0..Count-1. The guard
				// above skips the loop entirely for an empty list.
				arrayEnd++;
				do
				{
					if ((FList[i] as TElWebSocketExtension).Active)
					{
						result += (FList[i] as TElWebSocketExtension).Name;
						if (((FList[i] as TElWebSocketExtension).ParamStr != null ? (FList[i] as TElWebSocketExtension).ParamStr.Length : 0) > 0)
						{
							result = result + "; " + (FList[i] as TElWebSocketExtension).ParamStr;
						}
						// A separator follows only when a later entry is active.
						if (HasActiveAfter(i))
						{
							result += ", ";
						}
					}
					i++;
				}
				while (i != arrayEnd);
			}
			return result;
		}

		public TElWebSocketExtensions() : base()
		{
			FList = new ArrayList();
		}

		public override void Destroy()
		{
			int arrayEnd = FList.Count - 1;
			int i = 0;
			if (i <= arrayEnd)
			{
				arrayEnd++;
				do
				{
					(FList[i] as TElWebSocketExtension).Free();
					i++;
				}
				while (i != arrayEnd);
			}
			{
				object __temp_object = FList;
				__Global.FreeAndNil(ref __temp_object);
				FList = (ArrayList)__temp_object;
			}
			base.Destroy();
		}

		/// <summary>
		/// Appends clones rather than the items themselves, so each list frees its own copies.
		/// Because Exts.Add re-sorts, the copies mix by priority with entries already in Exts.
		/// </summary>
		public void CopyTo(TElWebSocketExtensions Exts)
		{
			int arrayEnd = FList.Count - 1;
			int i = 0;
			if (i <= arrayEnd)
			{
				arrayEnd++;
				do
				{
					Exts.Add((FList[i] as TElWebSocketExtension).Clone());
					i++;
				}
				while (i != arrayEnd);
			}
		}

		public override TElWebSocketMessage Encode(TElWebSocketMessage Msg)
		{
			TElWebSocketMessage result;
			TElWebSocketMessage m;
			// The caller's Msg is cloned first, so the loop only ever frees messages this method
			// created itself or received from an extension.
			m = Msg.Clone();

			int arrayEnd = FList.Count - 1;
			int i = 0;
			if (i <= arrayEnd)
			{
				arrayEnd++;
				do
				{
					if ((FList[i] as TElWebSocketExtension).Active)
					{
						TElWebSocketMessage msg;
						// The extension must return a new object rather than m, because m is freed
						// immediately after this call.
						msg = (FList[i] as TElWebSocketExtension).Encode(m);
						{
							object __temp_object = m;
							__Global.FreeAndNil(ref __temp_object);
							m = (TElWebSocketMessage)__temp_object;
						}
						m = msg;
					}
					i++;
				}
				while (i != arrayEnd);
			}
			// With no active extensions, the result is just the clone. Either way, the caller owns
			// the returned message.
			result = m;
			return result;
		}

		/// <summary>
		/// Mirrors Encode and applies the active extensions in the reverse (descending-priority)
		/// order. The caller owns the returned message.
		/// </summary>
		public override TElWebSocketMessage Decode(TElWebSocketMessage Msg)
		{
			TElWebSocketMessage result;
			TElWebSocketMessage m;
			m = Msg.Clone();

			int arrayEnd = FList.Count - 1;
			// Walks from the last index down to 0, so the highest-priority entry decodes first. An
			// empty list skips the loop.
			int i = arrayEnd;
			if (i >= 0)
			{
				do
				{
					if ((FList[i] as TElWebSocketExtension).Active)
					{
						TElWebSocketMessage msg;
						msg = (FList[i] as TElWebSocketExtension).Decode(m);
						{
							object __temp_object = m;
							__Global.FreeAndNil(ref __temp_object);
							m = (TElWebSocketMessage)__temp_object;
						}
						m = msg;
					}
					i--;
				}
				while (i >= 0);
			}
			result = m;
			return result;
		}

		/// <summary>
		/// Returns the item's position after sorting. For example, with priorities [1, 5], adding
		/// priority 3 returns 1. ArrayList.Sort is not stable, so the order among equal priorities
		/// is not fixed.
		/// </summary>
		public int Add(TElWebSocketExtension Ext)
		{
			int result;
			TElWebSocketExtensions _this = this;
			FList.Add(Ext);
			_this.Sort();
			result = FList.IndexOf(Ext);
			return result;
		}

		/// <summary>
		/// Only drops the reference. The item is not freed here, and Destroy will no longer reach
		/// it.
		/// </summary>
		public void Remove(int Index)
		{
			FList.RemoveAt(Index);
		}

		public void Sort()
		{
			FList.Sort(new TElOptionsSortFunc());
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		public TElWebSocketExtension this[int Index] 
		{ 
			get 
			{
				TElWebSocketExtensions _this = this;
				return _this.GetItem(Index);
			}
		}
		public int Count 
		{ 
			get 
			{
				TElWebSocketExtensions _this = this;
				return _this.GetCount();
			}
		}
	}

	internal class TElWebSocketSubProtocols : TSBDisposableBase
	{
		protected internal TElWebSocketBase FOwner;
		private ArrayList FList;

		private int GetCount()
		{
			return FList.Count;
		}

		private TElWebSocketSubProtocol GetItem(int Index)
		{
			return FList[Index] as TElWebSocketSubProtocol;
		}

		public TElWebSocketSubProtocols() : base()
		{
			FList = new ArrayList();
		}

		public override void Destroy()
		{
			int arrayEnd = FList.Count - 1;
			int i = 0;
			if (i <= arrayEnd)
			{
				arrayEnd++;
				do
				{
					(FList[i] as TElWebSocketSubProtocol).Free();
					i++;
				}
				while (i != arrayEnd);
			}
			{
				object __temp_object = FList;
				__Global.FreeAndNil(ref __temp_object);
				FList = (ArrayList)__temp_object;
			}
			base.Destroy();
		}

		public void CopyTo(TElWebSocketSubProtocols Protos)
		{
			int arrayEnd = FList.Count - 1;
			int i = 0;
			if (i <= arrayEnd)
			{
				arrayEnd++;
				do
				{
					Protos.Add((FList[i] as TElWebSocketSubProtocol).Clone());
					i++;
				}
				while (i != arrayEnd);
			}
		}

		public int Add(TElWebSocketSubProtocol Proto)
		{
			int result;
			TElWebSocketSubProtocols _this = this;
			// The protocol receives the owner that is current at Add time. Changing FOwner later
			// does not update protocols already in the list.
			Proto.FOwner = FOwner;
			FList.Add(Proto);
			_this.Sort();
			result = FList.IndexOf(Proto);
			return result;
		}

		public void Remove(int Index)
		{
			FList.RemoveAt(Index);
		}

		public void Sort()
		{
			FList.Sort(new TElOptionsSortFunc());
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		public TElWebSocketSubProtocol this[int Index] 
		{ 
			get 
			{
				TElWebSocketSubProtocols _this = this;
				return _this.GetItem(Index);
			}
		}
		public int Count 
		{ 
			get 
			{
				TElWebSocketSubProtocols _this = this;
				return _this.GetCount();
			}
		}
		public TElWebSocketBase Owner { get { return FOwner; } }
	}

	internal class TElOptionsSortFunc : IComparer
	{
		/// <summary>
		/// Orders options by ascending Priority, and equal priorities compare as 0. Both arguments
		/// must be non-null TElWebSocketOption instances, otherwise reading Priority through the
		/// failed "as" cast throws NullReferenceException.
		/// </summary>
		public int Compare(object X, object Y)
		{
			int result;
			TElWebSocketOption A = X as TElWebSocketOption;
			TElWebSocketOption B = Y as TElWebSocketOption;
			if (A.Priority == B.Priority)
			{
				result = 0;
			}
			else
				if (A.Priority < B.Priority)
				{
					result = -1;
				}
				else
				{
					result = 1;
				}
			return result;
		}

	}
}
