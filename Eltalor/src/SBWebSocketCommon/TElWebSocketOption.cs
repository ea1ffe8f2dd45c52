/*
 * Holds the state shared by WebSocket options and extensions: an active flag that defaults to
 * true, a priority and a parameter string. Name returns empty here, and ParamStr goes through a
 * virtual getter and setter, so subclasses can supply a name and parse or build their parameters.
 * Clone relies on Assign to copy all three fields.
 */
namespace SBWebSocketCommon
{
	internal class TElWebSocketOption : SBUtils.TSBDisposableBase
	{
		private bool FActive;
		private int FPriority;
		private string FParamStr;

		protected virtual string GetName()
		{
			return "";
		}

		protected virtual string GetParamStr()
		{
			return FParamStr;
		}

		protected virtual void SetParamStr(string S)
		{
			FParamStr = S;
		}

		public TElWebSocketOption()
		{
			FActive = true;
			FPriority = 0;
			FParamStr = "";
		}

		public TElWebSocketOption(int APriority)
		{

			FActive = true;
			FPriority = APriority;
			FParamStr = "";
		}

		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(/* var */ ref FParamStr);
			base.Destroy();
		}

		/// <summary>
		/// Reads the other option's private fields directly; overrides should call this base so
		/// that Active, Priority and ParamStr still get copied.
		/// </summary>
		public virtual void Assign(TElWebSocketOption Option)
		{
			FActive = Option.FActive;
			FPriority = Option.FPriority;
			FParamStr = Option.FParamStr;
		}

		public virtual TElWebSocketOption Clone()
		{
			TElWebSocketOption Result = new TElWebSocketOption();
			Result.Assign(this);
			return Result;
		}

		public string Name
		{
			get
			{
				return GetName();
			}
		}

		public bool Active
		{
			get
			{
				return FActive;
			}
			set
			{
				FActive = value;
			}
		}

		public int Priority
		{
			get
			{
				return FPriority;
			}
			set
			{
				FPriority = value;
			}
		}

		public string ParamStr
		{
			get
			{
				return GetParamStr();
			}
			set
			{
				SetParamStr(value);
			}
		}
	}
}
