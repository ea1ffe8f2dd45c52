/*
 * Shared SSL building blocks: an abstract base for certificate-type handlers that register with a
 * container, a family of SSL error exceptions, and a base class holding one SSL extension's type,
 * data and flags. A handler joins a container through its SSLClass property. Setting it
 * unregisters the handler from the previous container and then registers it with the new one, so
 * the container's registration and the handler's back reference stay in step. The error classes
 * add no state: each constructor passes its arguments unchanged to its base, and the four client
 * and server variants all derive from EElSSLError. The extension class keeps its type and data
 * apart. Clear resets the type to -1 and the data to zero length, and Assign copies all four
 * fields from another instance.
 */
using System;
using SBUtils;
using SBX509;
using SBConstants;
using SBCustomCertStorage;
using SBPublicKeyCrypto;
using SBHashFunction;
using SBBlowfish;
using SBTwofish;
using SBAES;
using SBSHA1;
using SBSHA2;
using SBRijndael;
using SBPKCS10;
using SBPKCS7;
using SBRC2;
using SBSymmetricCrypto;
using SBPEM;
using SBRDN;
using SBASN1;
using Classes;
using SBX520;
using SBStrUtils;
using SBTypes;
using SBCustomCrypto;
using SBTimer;
using SBMath;
using SBRandom;
using SBDH;
using SBNamespaces;
using SBPublicKeyCryptoConstants;

namespace SBSSLCommon
{
	/// <summary>
	/// Declares no members of its own; everything reachable through it comes from __Global.
	/// </summary>
	internal class Unit : __Global 
	{
	}

	/// <summary>
	/// This base only stores the key index and the link to the owning container. Subclasses supply
	/// every abstract member: certificate type, outgoing data, remote certificate checks, key
	/// material and public key details.
	/// </summary>
	internal abstract class TElSSLCertificateTypeHandler : TSBComponentBase
	{
		
		/// <summary>
		/// Read and written only through KeyIndex here; nothing in this class checks it against
		/// KeyCount, so any int is accepted.
		/// </summary>
		protected internal int FKeyIndex;
		
		/// <summary>
		/// Assigning this field directly instead of through SSLClass skips the AddCertTypeHandler
		/// and RemoveCertTypeHandler calls, which leaves the container's registration out of step
		/// with the handler.
		/// </summary>
		protected internal IElSSLCertificateHandlerContainer FSSLClass;

		/// <summary>
		/// Backs the read-only KeyCount property; each subclass decides how the count is obtained.
		/// </summary>
		protected internal abstract int GetKeyCount();
		public abstract SBSSLConstants.TElSSLCertificateType GetCertificateType();
		/// <summary>
		/// Data is passed by ref so an implementation can replace the caller's array outright; the
		/// meaning of the int result and of Optional is set by each subclass.
		/// </summary>
		public abstract int GetDataForRemote(int CipherSuite, TSBKeyExchangeAlgorithm KeyExchange, 
			ref byte[] Data, int Optional);
		public abstract bool ValidateRemoteCert(byte[] Data, int Optional);

		/// <summary>
		/// Results come back through the three ref parameters rather than a return value, so a
		/// caller must pass variables that are already definitely assigned.
		/// </summary>
		public abstract void GetRemoteKeyMaterial(byte[] Data, int KeyType, ref int PKType, ref int KeyAlgorithm, 
			ref TElKeyMaterial KeyMaterial);

		public abstract TElKeyMaterial GetKeyMaterial();
		
		public abstract int GetPublicKeySize();
		
		public abstract int GetPublicKeyAlgorithm();

		/// <summary>
		/// Moves the handler between containers in a fixed order. Example: going from container A
		/// to B calls A.RemoveCertTypeHandler(this), then stores B, then calls
		/// B.AddCertTypeHandler(this). Passing null only detaches, and passing the current
		/// container does nothing.
		/// </summary>
		protected internal void SetSSLClass(IElSSLCertificateHandlerContainer Value)
		{
			// Interface-typed operands compare by reference, so an unchanged owner skips a
			// pointless remove-and-add pair.
			if (FSSLClass != Value)
			{
				// During RemoveCertTypeHandler the field still points at the old container,
				// because the assignment comes after this call.
				if (FSSLClass != null)
					FSSLClass.RemoveCertTypeHandler(this);
				FSSLClass = Value;
				// The field already holds the new container when AddCertTypeHandler runs, so the
				// container sees SSLClass pointing at itself during registration.
				if (FSSLClass != null)
					FSSLClass.AddCertTypeHandler(this);
			}
		}

		/// <summary>
		/// Plain accessor over FKeyIndex with no range check.
		/// </summary>
		public int KeyIndex
		{
			get
			{
				return FKeyIndex;
			}
			set
			{
				FKeyIndex = value;
			}
		}

		/// <summary>
		/// Calls GetKeyCount on every read; nothing is cached, so the value follows whatever the
		/// subclass reports at that moment.
		/// </summary>
		public int KeyCount
		{
			get
			{
				return GetKeyCount();
			}
		}

		/// <summary>
		/// The setter goes through SetSSLClass, so container registration follows every assignment.
		/// </summary>
		public IElSSLCertificateHandlerContainer SSLClass
		{
			get
			{
				return FSSLClass;
			}
			set
			{
				SetSSLClass(value);
			}
		}
		
	}

	/// <summary>
	/// Root of the SSL error types here. Each overload forwards its arguments to the matching
	/// ESecureBlackboxError constructor and adds no state, so message building is left entirely to
	/// that base.
	/// </summary>
	internal class EElSSLError : ESecureBlackboxError
	{
		/// <summary>
		/// Overloads that take ASupplErrorCode carry a second code alongside AErrorCode; the rest
		/// omit it. The int and String slots come in fixed patterns, so a call must match one of
		/// these exact signatures.
		/// </summary>
		public EElSSLError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1, String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, int Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3, int Param4) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, String Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, String Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, int Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, int Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, String Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLError(int AErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		/// <summary>
		/// Takes a finished message instead of a format, and passes AInsertErrorCodeToMessage
		/// through untouched.
		/// </summary>
		public EElSSLError(int AErrorCode, String AMessage, bool AInsertErrorCodeToMessage) : base
			(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}

		/// <summary>
		/// Passes InnerException to the base so the causing exception stays attached to the chain.
		/// </summary>
		public EElSSLError(int AErrorCode, String AMessage, Exception InnerException) : base
			(AErrorCode, AMessage, InnerException)
		{
		}

		public EElSSLError(int AErrorCode, int ASupplErrorCode, String AMessage) : base
			(AErrorCode, ASupplErrorCode, AMessage)
		{
		}

		public EElSSLError(int AErrorCode, String AMessage) : base
			(AErrorCode, AMessage)
		{
		}

		/// <summary>
		/// The only overload with no error code at all; just the message reaches the base.
		/// </summary>
		public EElSSLError(String AMessage) : base
			(AMessage)
		{
		}
	}

	/// <summary>
	/// Same overload set as EElSSLError, each forwarding to it unchanged. As a distinct type, a
	/// catch clause can single it out, while a handler for EElSSLError still catches it.
	/// </summary>
	internal class EElSecureClientError : EElSSLError
	{
		public EElSecureClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1, 
			String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, 
			String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, 
			int Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSecureClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3, 
			int Param4) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, String Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, String Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, int Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, int Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, String Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessage, bool AInsertErrorCodeToMessage) : base
			(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessage, Exception InnerException) : base
			(AErrorCode, AMessage, InnerException)
		{
		}

		public EElSecureClientError(int AErrorCode, int ASupplErrorCode, String AMessage) : base
			(AErrorCode, ASupplErrorCode, AMessage)
		{
		}

		public EElSecureClientError(int AErrorCode, String AMessage) : base
			(AErrorCode, AMessage)
		{
		}

		public EElSecureClientError(String AMessage) : base
			(AMessage)
		{
		}
	}

	/// <summary>
	/// Mirrors the EElSSLError overloads with plain forwarding, giving catch clauses a separate
	/// type that still matches EElSSLError.
	/// </summary>
	internal class EElSecureServerError : EElSSLError
	{
		public EElSecureServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1, 
			String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, 
			String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, 
			int Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSecureServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3, 
			int Param4) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, String Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, String Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, int Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, int Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, String Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessage, bool AInsertErrorCodeToMessage) : base
			(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessage, Exception InnerException) : base
			(AErrorCode, AMessage, InnerException)
		{
		}

		public EElSecureServerError(int AErrorCode, int ASupplErrorCode, String AMessage) : base
			(AErrorCode, ASupplErrorCode, AMessage)
		{
		}

		public EElSecureServerError(int AErrorCode, String AMessage) : base
			(AErrorCode, AMessage)
		{
		}

		public EElSecureServerError(String AMessage) : base
			(AMessage)
		{
		}
	}

	/// <summary>
	/// Another forwarding-only subtype of EElSSLError with the identical set of overloads.
	/// </summary>
	internal class EElSSLClientError : EElSSLError
	{
		public EElSSLClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1, 
			String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, 
			String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, int Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLClientError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3, 
			int Param4) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, String Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, String Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, int Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, int Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, String Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessage, bool AInsertErrorCodeToMessage) : base
			(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessage, Exception InnerException) : base
			(AErrorCode, AMessage, InnerException)
		{
		}

		public EElSSLClientError(int AErrorCode, int ASupplErrorCode, String AMessage) : base
			(AErrorCode, ASupplErrorCode, AMessage)
		{
		}

		public EElSSLClientError(int AErrorCode, String AMessage) : base
			(AErrorCode, AMessage)
		{
		}

		public EElSSLClientError(String AMessage) : base
			(AMessage)
		{
		}
	}

	/// <summary>
	/// Forwarding-only subtype of EElSSLError, parallel to EElSSLClientError, with the same
	/// overloads.
	/// </summary>
	internal class EElSSLServerError : EElSSLError
	{
		public EElSSLServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1, 
			String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, 
			String Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1, int Param2) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLServerError(int AErrorCode, int ASupplErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3, 
			int Param4) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, int Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, String Param1, int Param2, int Param3) : base
			(AErrorCode, AMessageFormat, Param1, Param2, Param3)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, String Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, int Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, int Param1, String Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, String Param1, int Param2) : base
			(AErrorCode, AMessageFormat, Param1, Param2)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, int Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessageFormat, String Param1) : base
			(AErrorCode, AMessageFormat, Param1)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessage, bool AInsertErrorCodeToMessage) : base
			(AErrorCode, AMessage, AInsertErrorCodeToMessage)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessage, Exception InnerException) : base
			(AErrorCode, AMessage, InnerException)
		{
		}

		public EElSSLServerError(int AErrorCode, int ASupplErrorCode, String AMessage) : base
			(AErrorCode, ASupplErrorCode, AMessage)
		{
		}

		public EElSSLServerError(int AErrorCode, String AMessage) : base
			(AErrorCode, AMessage)
		{
		}

		public EElSSLServerError(String AMessage) : base
			(AMessage)
		{
		}
	}

	/// <summary>
	/// Holds one extension's numeric type, raw data bytes, enabled flag and server flag. The
	/// accessors for type and data are virtual, so a subclass can change how they are read or
	/// stored while the public properties stay the same.
	/// </summary>
	internal class TElCustomSSLExtension : TSBDisposableBase
	{
		
		/// <summary>
		/// Starts at 0, because the constructor does not set it; it becomes -1 only once Clear
		/// runs.
		/// </summary>
		internal int FExtensionType;

		/// <summary>
		/// Null on construction, because the constructor never sets it; it is given a value by the
		/// ExtensionData setter, Assign or Clear, and released in Destroy.
		/// </summary>
		internal byte[] FExtensionData;

		/// <summary>
		/// Set to false explicitly by the constructor, and left alone by Clear.
		/// </summary>
		internal bool FEnabled;

		/// <summary>
		/// Never set by the constructor, so it starts as false; only the Server setter and Assign
		/// change it.
		/// </summary>
		internal bool FServer;

		/// <summary>
		/// Changes only the type; the stored data bytes are left as they were.
		/// </summary>
		protected virtual void SetExtensionType(int Value)
		{
			FExtensionType = Value;
		}

		protected virtual int GetExtensionType()
		{
			return FExtensionType;
		}

		protected virtual void SetExtensionData(byte[] Value)
		{
			// Clear also resets ExtensionType to -1, so the current type is kept and restored
			// around it; assigning ExtensionData leaves any type set earlier in place.
			int OldType = FExtensionType;
			Clear();
			// Example: with type 5 and some old data, assigning new data leaves the type at 5 and
			// replaces the bytes. Without this line, the type would read -1 afterwards.
			FExtensionType = OldType;
			FExtensionData = SBUtils.__Global.CloneArray(Value);
		}

		protected virtual byte[] GetExtensionData()
		{
			return FExtensionData;
		}

		public TElCustomSSLExtension()
		{
			FEnabled = false;
		}

		/// <summary>
		/// Releases the data array before handing over to the base Destroy, so the bytes are dealt
		/// with while this object's fields are still in use.
		/// </summary>
		public override void Destroy()
		{
			SBUtils.__Global.ReleaseArray(ref FExtensionData);
			base.Destroy();
		}

		/// <summary>
		/// Runs Clear first and then copies every field from Source. A null Source throws
		/// NullReferenceException at the first field read, after Clear has already reset this
		/// instance.
		/// </summary>
		public virtual void Assign(TElCustomSSLExtension Source)
		{
			// The type and data that Clear resets are overwritten straight away; Clear runs here
			// so that an overriding Clear in a subclass also takes effect during Assign.
			Clear();
			FExtensionType = Source.FExtensionType;
			FExtensionData = SBUtils.__Global.CloneArray(Source.FExtensionData);
			FEnabled = Source.FEnabled;
			FServer = Source.FServer;
		}

		/// <summary>
		/// Leaves Enabled and Server untouched. Because SetExtensionData and Assign both call this
		/// virtual method, an override also changes what those two do.
		/// </summary>
		public virtual void Clear()
		{
			FExtensionType = -1;
			SBUtils.__Global.SetLength(ref FExtensionData, 0);
		}

		/// <summary>
		/// Routes through the virtual accessors, so a subclass override applies to every read and
		/// write of this property.
		/// </summary>
		public int ExtensionType
		{
			get
			{
				return GetExtensionType();
			}
			set
			{
				SetExtensionType(value);
			}
		}

		/// <summary>
		/// The base getter returns the stored array reference itself, so a caller who changes its
		/// elements changes the extension's data. The setter goes through SetExtensionData, which
		/// keeps the current type.
		/// </summary>
		public byte[] ExtensionData
		{
			get
			{
				return GetExtensionData();
			}
			set
			{
				SetExtensionData(value);
			}
		}

		/// <summary>
		/// Plain flag: Clear does not reset it, and Assign copies it.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return FEnabled;
			}
			set
			{
				FEnabled = value;
			}
		}

		/// <summary>
		/// Plain flag set only here or by Assign; it starts false and Clear leaves it unchanged.
		/// </summary>
		public bool Server
		{
			get
			{
				return FServer;
			}
			set
			{
				FServer = value;
			}
		}
	}
}
