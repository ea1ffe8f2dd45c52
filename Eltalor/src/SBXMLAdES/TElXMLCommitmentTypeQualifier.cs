/*
 * Declares the CommitmentTypeQualifier element as a subclass of TElXMLAnyType that adds no state
 * or behaviour of its own, so loading, saving and content handling all come from the base class.
 * The constructors only supply default arguments. The nested MetaClass singleton returns this type
 * from ActualType and builds new instances for a version, an optional name and the SupportedV141
 * flag.
 */
using System;
using SBUtils;
using SBXMLDefs;
using SBXMLCore;
using SBXMLUtils;
using SBXMLTransform;
using SBXMLSec;
using SBCertificateValidator;
using SBX509;
using SBSHA2;
using SBSHA;
using SBMD5;
using SBXCommon;
using SBWinCert;
using SBRDN;
using SBMerkleHashTree;
using SBRTFXMLTransform;
using SBEDDSAXMLTransform;
using SBESXML;
using SBCustomCertStorage;
using SBSHA3;
using SBCrypto;
using SBSocket;
using SBESXMLDefs;

namespace SBXMLAdES
{
	internal class TElXMLCommitmentTypeQualifier : TElXMLAnyType
	{
		/// <summary>
		/// Uses "CommitmentTypeQualifier" as the element name when none is given, and the next
		/// overload passes false for SupportedV141.
		/// </summary>
		public TElXMLCommitmentTypeQualifier(short AVersion) : this(AVersion, "CommitmentTypeQualifier")
		{
		}
		
		public TElXMLCommitmentTypeQualifier(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		public TElXMLCommitmentTypeQualifier(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
		}
		
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}

		public class MetaClass : TElXMLAnyType.MetaClass
		{
			static internal readonly MetaClass fInstance = new MetaClass();

			public MetaClass() : base()
			{
			}
			
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			
			public override Type ActualType
			{
				get
				{
					return typeof(TElXMLCommitmentTypeQualifier);
				}
			}
			
			public object @new(short AVersion)
			{
				return new TElXMLCommitmentTypeQualifier(AVersion);
			}
			
			public object @new(short AVersion, string AName)
			{
				return new TElXMLCommitmentTypeQualifier(AVersion, AName);
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLCommitmentTypeQualifier(AVersion, AName, SupportedV141);
			}
		}
	}
}
