/*
 * Defines the exceptions the SOAP layer throws. EElXMLSOAPError derives from EElXMLSecurityError,
 * and EElXMLSOAPSecurityError derives from EElXMLSOAPError, so catching either parent also catches
 * the narrower type. Every constructor passes its arguments unchanged to the matching base
 * constructor and adds no state or behaviour. The overloads differ in whether they take a numeric
 * error code, a supplementary code, an inner exception, a flag for putting the code into the
 * message, or a format pattern with up to four string or integer parameters. Any formatting is
 * left to the base constructors.
 */
using SBXMLDefs;

namespace SBXMLSOAPCore
{
	/// <summary>
	/// This is the general error for SOAP element handling. The classes in this namespace throw it
	/// with 725003 when no element is given, 725009 for an element with the wrong name or
	/// namespace, 729093 for unsupported operations and 729104 when a header block is not loaded.
	/// </summary>
	internal class EElXMLSOAPError : EElXMLSecurityError
	{
		public EElXMLSOAPError(string AMessage)
			: base(AMessage)
		{
		}
		
		/// <summary>
		/// This is the overload the SOAP helpers use: a numeric code plus a fixed message, often
		/// one of the constant texts.
		/// </summary>
		public EElXMLSOAPError(int AErrorCode, string AMessage)
			: base(AErrorCode, AMessage)
		{
		}
		
		/// <summary>
		/// The second integer is a supplementary code kept alongside the main one and forwarded
		/// untouched.
		/// </summary>
		public EElXMLSOAPError(int AErrorCode, int ASupplErrorCode, string AMessage) 
			: base(AErrorCode, ASupplErrorCode, AMessage) 
		{}

		/// <summary>
		/// Keeps the caught exception as the inner exception, so the original cause stays reachable
		/// when one error wraps another.
		/// </summary>
		public EElXMLSOAPError(int AErrorCode, string AMessage, System.Exception InnerException) 
			: base(AErrorCode, AMessage, InnerException)
		{
		}
	
		/// <summary>
		/// The flag goes to the base class, which decides whether the numeric code is written into
		/// the message text.
		/// </summary>
		public EElXMLSOAPError(int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage) 
			: base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}
		
		/// <summary>
		/// From here on the message is a format pattern whose placeholders are filled from the
		/// parameters, for example a pattern ending in ({0}) with Param1 = 5.
		/// </summary>
		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, string Param1) :
			base(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, int Param1) :
			base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, string Param1, int Param2) 
			: base(AErrorCode, AMessageFormat, Param1, Param2) 
		{}
		
		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, int Param1, string Param2) 
			: base(AErrorCode, AMessageFormat, Param1, Param2) 
		{}
		
		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, int Param1, int Param2) 
			: base(AErrorCode, AMessageFormat, Param1, Param2) 
		{}
		
		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, string Param1, string Param2) 
			: base(AErrorCode, AMessageFormat, Param1, Param2) 
		{}

		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, string Param1, int Param2, int Param3) :
			base(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}
		
		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3) :
			base(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElXMLSOAPError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3, int Param4) :
			base(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
		{
		}

		/// <summary>
		/// These overloads combine a supplementary code with a format pattern and one or two
		/// parameters.
		/// </summary>
		public EElXMLSOAPError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) 
		{}

		public EElXMLSOAPError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) 
		{}

		public EElXMLSOAPError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) 
		{}

		public EElXMLSOAPError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, string Param2) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) 
		{}

		public EElXMLSOAPError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1, string Param2) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) 
		{}
	}


	/// <summary>
	/// This is a narrower subclass for SOAP security processing. Its constructors mirror those of
	/// EElXMLSOAPError one for one, so any argument list valid for the parent is valid here, and a
	/// handler for EElXMLSOAPError also receives it.
	/// </summary>
	internal class EElXMLSOAPSecurityError : EElXMLSOAPError
	{
		public EElXMLSOAPSecurityError(string AMessage)
			: base(AMessage)
		{
		}
		
		public EElXMLSOAPSecurityError(int AErrorCode, string AMessage)
			: base(AErrorCode, AMessage)
		{
		}
		
		public EElXMLSOAPSecurityError(int AErrorCode, int ASupplErrorCode, string AMessage) 
			: base(AErrorCode, ASupplErrorCode, AMessage) 
		{}

		public EElXMLSOAPSecurityError(int AErrorCode, string AMessage, System.Exception InnerException) 
			: base(AErrorCode, AMessage, InnerException)
		{
		}
	
		public EElXMLSOAPSecurityError(int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage) 
			: base(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}
		
		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, string Param1) :
			base(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, int Param1) :
			base(AErrorCode, AMessageFormat, Param1)
		{
		}
		
		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, string Param1, int Param2) 
			: base(AErrorCode, AMessageFormat, Param1, Param2) 
		{}
		
		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, int Param1, string Param2) 
			: base(AErrorCode, AMessageFormat, Param1, Param2) 
		{}
		
		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, int Param1, int Param2) 
			: base(AErrorCode, AMessageFormat, Param1, Param2) 
		{}
		
		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, string Param1, string Param2) 
			: base(AErrorCode, AMessageFormat, Param1, Param2) 
		{}

		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, string Param1, int Param2, int Param3) :
			base(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}
		
		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3) :
			base(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElXMLSOAPSecurityError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3, int Param4) :
			base(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
		{
		}

		public EElXMLSOAPSecurityError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) 
		{}

		public EElXMLSOAPSecurityError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) 
		{}

		public EElXMLSOAPSecurityError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) 
		{}

		public EElXMLSOAPSecurityError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, string Param2) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) 
		{}

		public EElXMLSOAPSecurityError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1, string Param2) 
			: base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) 
		{}
	}
}
