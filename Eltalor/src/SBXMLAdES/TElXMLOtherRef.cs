/*
 * Declares the OtherRef element as a TElXMLAnyType subclass with no fields or behaviour of its
 * own. It only supplies the default element name OtherRef and its own metaclass, so generic code
 * can create instances through MetaClass.@new and identify the type through ActualType.
 */
using System;

namespace SBXMLAdES
{
	/* TElXMLOtherRef */

	#region Auxilliary declarations

	using TElXMLOtherRefBase = TElXMLAnyType;

	using TMetaClass = TElXMLAdESElement.MetaClass;

	#endregion

	#region TElXMLOtherRef class implementation

	internal class TElXMLOtherRef : TElXMLOtherRefBase
	{
		#region MetaClass class declaration

		/// <summary>
		/// Derives from the TElXMLAnyType metaclass, while GetMetaClass returns it through the
		/// TElXMLAdESElement metaclass type named by the TMetaClass alias.
		/// </summary>
		public new class MetaClass : TElXMLAnyType.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();

			public MetaClass()
			{
			}

			public static MetaClass Instance
			{
				get { return fInstance; }
			}

			public override Type ActualType
			{
				get { return typeof(TElXMLOtherRef); }
			}

			public Object @new(System.Int16 AVersion)
			{
				return new TElXMLOtherRef(AVersion);
			}

			public Object @new(System.Int16 AVersion, String AName)
			{
				return new TElXMLOtherRef(AVersion, AName);
			}

			public override Object @new(System.Int16 AVersion, String AName, Boolean SupportedV141)
			{
				return new TElXMLOtherRef(AVersion, AName, SupportedV141);
			}
		}

		#endregion

		#region Constructors

		public TElXMLOtherRef(System.Int16 AVersion)
			: this(AVersion, "OtherRef", false)
		{
		}

		public TElXMLOtherRef(System.Int16 AVersion, String AName)
			: this(AVersion, AName, false)
		{
		}

		/// <summary>
		/// Adds no behaviour of its own; all parsing and saving comes from TElXMLAnyType.
		/// </summary>
		public TElXMLOtherRef(System.Int16 AVersion, String AName, Boolean SupportedV141)
			: base(AVersion, AName, SupportedV141)
		{
		}

		#endregion

        #region Abstract member implementations

        public override TMetaClass GetMetaClass()
        {
            return TElXMLOtherRef.MetaClass.fInstance;
        }

        #endregion
    }

	#endregion
}
