/*
 * Adds unsigned qualifying properties to an XAdES-style XML signature and finds the certificates
 * and revocation data those properties need. The properties are timestamps, certificate and
 * revocation references and values, counter signatures and timestamp validation data. Each public
 * Add method checks the current form, makes sure the UnsignedProperties and
 * UnsignedSignatureProperties containers exist, and builds an element. It appends that element
 * through the before-save event and an optional formatter, then re-parses the container so
 * FXAdESForm and FXAdESVersion match the document again. Validation results and values retrieved
 * through events collect in a PKI cache that is loaded lazily from the signature and freed on
 * Destroy or ClearPKICache. Every adding path needs FQualifyingProperties with a live XML element,
 * which means the signature must already be computed or loaded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using SBUtils;
using SBXMLDefs;
using SBXMLCore;
using SBXMLSec;
using SBXMLAdES;
using SBXMLSig;
using SBTSPClient;
using SBX509;
using SBCustomCertStorage;
using SBCRLStorage;
using SBOCSPClient;
using SBCryptoProv;
using SBCertValidator;
using SBCRL;


namespace SBXMLAdESIntf
{
	/// <summary>
	/// Abstract base shared by the concrete XAdES processors. Subclasses supply the four abstract
	/// timestamp methods, and the protected helpers below hold the logic they can share.
	/// </summary>
	[ToolboxItem(false)]
	internal abstract class TElXAdESProcessor : TSBComponentBase
	{
		protected int FIncluded;
		/// <summary>
		/// Bit flags for optional behaviour. Of these, only the lowest bit is read here: it is
		/// passed to AddCertificate when non-extended certificate references are built.
		/// </summary>
		protected int FXAdESOptions;
		protected TElXMLSignaturePolicyId FPolicyId;
		protected TElXMLSignatureProductionPlace FProductionPlace;
		protected TElXMLSignatureProductionPlaceV2 FProductionPlaceV2;
		protected TElXMLSignerRole FSignerRole;
		protected TElXMLSignerRoleV2 FSignerRoleV2;
		protected DateTime FSigningTime;
		protected TElCustomCertStorage FSigningCertificates;
		/// <summary>
		/// When true, Destroy frees FSigningCertificates. When false, the field is only cleared,
		/// because another owner frees the storage.
		/// </summary>
		protected bool FOwnSigningCertificates;
		/// <summary>
		/// Root of the qualifying properties. It must have an XML element before unsigned
		/// properties are added, and the Ensure and Add methods throw otherwise.
		/// </summary>
		protected TElXMLQualifyingProperties FQualifyingProperties;
		protected TElXMLQualifyingPropertiesReferenceList FQualifyingPropertiesReferences;
		/// <summary>
		/// When true, Destroy frees FQualifyingProperties. When false, the reference is only
		/// dropped.
		/// </summary>
		protected bool FOwnQualifyingProperties;
		/// <summary>
		/// Form code recomputed by ReloadUnsignedSignatureProperties after each change. The
		/// XAdESFormGreaterThan guards in the Add methods compare against it to reject adding a
		/// lower-form property to a signature already at a higher form.
		/// </summary>
		protected Int16 FXAdESForm;
		/// <summary>
		/// Version code that picks the timestamp element class and which property kinds are
		/// collected or extracted. The constructor sets 1. Reload reads it from the qualifying
		/// properties, and AddTimestampValidationData may raise it from 3 to 4.
		/// </summary>
		protected Int16 FXAdESVersion;
		/// <summary>
		/// SignedInfo and SignatureValue elements. GetUnsignedObjectsForTimestamping places them at
		/// the front of the node set that a timestamp covers.
		/// </summary>
		protected TElXMLDOMElement FSignedInfoElement;
		protected TElXMLDOMElement FSignatureValueElement;
		protected TElXMLKeyInfo FKeyInfo;
		protected TElXMLReferenceList FReferences;
		/// <summary>
		/// Held as a plain object. It is used as a TElXMLObjectList only when it is one, in the
		/// archive branch of GetUnsignedObjectsForTimestamping.
		/// </summary>
		protected object FObjects;
		/// <summary>
		/// Delay in seconds used by AllowGracePeriod. Zero means no delay.
		/// </summary>
		protected int FGracePeriod;
		protected bool FOfflineMode;
		/// <summary>
		/// Canonicalization code copied onto each new timestamp element. The constructor sets 1.
		/// </summary>
		protected Int16 FTimestampCanonicalizationMethod;
		protected TElCustomCertStorage FTrustedCertificates;
		/// <summary>
		/// Result remembered by GetSignerCertificate so later calls skip the lookup. ClearPKICache
		/// resets it.
		/// </summary>
		protected TElX509Certificate FCachedSignerCertificate;
		/// <summary>
		/// PKI cache. It is filled once by LoadPKICache from the signature's own data and then
		/// grows with whatever the validator uses and whatever the retrieve and certificate-needed
		/// events return. The OCSP list holds copies that this class owns and frees.
		/// </summary>
		protected TElMemoryCertStorage FCachedCertificates;
		protected TElMemoryCRLStorage FCachedCRLs;
		protected ArrayList FCachedOCSPResponses;
		/// <summary>
		/// Guards LoadPKICache so extraction runs once until ClearPKICache resets it.
		/// </summary>
		protected bool FCacheLoaded;
		/// <summary>
		/// DateTime.MinValue means "validate at the current UTC time". Any other value is passed to
		/// the validator as the validation moment.
		/// </summary>
		protected DateTime FValidationMoment;
		protected bool FForceCompleteChainValidation;
		protected bool FIgnoreChainValidationErrors;
		/// <summary>
		/// When the caller assigns a validator, it is used as is: it is not configured, does not
		/// get the CA-needed handler, and is not freed. When this is null, a private validator is
		/// created for each validation call.
		/// </summary>
		protected TElX509CertificateValidator FCertificateValidator;
		protected TSBXAdESBeforeSaveUnsignedPropertyEvent FOnBeforeSaveUnsignedProperty;
		protected TSBXAdESBeforeCertificateValidateEvent FOnBeforeCertificateValidate;
		protected TSBXAdESAfterCertificateValidateEvent FOnAfterCertificateValidate;
		protected TSBXAdESCertificateNeededEvent FOnCertificateNeeded;
		protected TSBXAdESStoreCertificateEvent FOnStoreCertificate;
		protected TSBXAdESStoreCRLEvent FOnStoreCRL;
		protected TSBXAdESStoreOCSPResponseEvent FOnStoreOCSPResponse;
		protected TSBXAdESRetrieveCertificateEvent FOnRetrieveCertificate;
		protected TSBXAdESRetrieveCertificateV2Event FOnRetrieveCertificateV2;
		protected TSBXAdESRetrieveCRLEvent FOnRetrieveCRL;
		protected TSBXAdESRetrieveOCSPResponseEvent FOnRetrieveOCSPResponse;
		protected TElCustomCryptoProviderManager FCryptoProviderManager;
		
		/// <summary>
		/// Each timestamp overload returns the TSP result code from the timestamping call. The
		/// one-argument overloads further down pass a null formatter.
		/// </summary>
		public abstract int AddSignatureTimestamp ( TElCustomTSPClient ATSPClient , TElXMLCustomFormatter Formatter ) ;

		public abstract int AddRefsOnlyTimestamp ( TElCustomTSPClient ATSPClient , TElXMLCustomFormatter Formatter ) ;

		public abstract int AddSigAndRefsTimestamp ( TElCustomTSPClient ATSPClient , TElXMLCustomFormatter Formatter ) ;

		public abstract int AddArchiveTimestamp ( TElCustomTSPClient ATSPClient , TElXMLCustomFormatter Formatter ) ;

		/// <summary>
		/// Builds the node set that a new timestamp must cover. It gathers the elements of existing
		/// unsigned properties chosen by TimestampID bits, keeps only those that come before
		/// Timestamp in document order, sorts them, and then adds the signature parts in front.
		/// Example: TimestampID 3 (bits 1 and 2) with no Timestamp gathers every SignatureTimeStamp
		/// plus the complete and attribute reference elements, sorts them, and puts SignatureValue
		/// at index 0.
		/// </summary>
		protected TElXMLNodeSet GetUnsignedObjectsForTimestamping ( TElXMLUnsignedSignatureProperties UnsignedSigProp , TElXMLGenericTimestamp Timestamp , int TimestampID ) 	
		{
			int ti;
			int i, j;
			TElXMLDOMElement Elem ;
			ArrayList elems = new ArrayList() ;
			// Without a given timestamp element the cutoff is Int32.MaxValue, so every present
			// element passes the RelativeIndex < ti filter below.
			if ((Timestamp != null) && (Timestamp.XMLElement != null)) 
				ti = Timestamp.XMLElement.RelativeIndex;
			else
				ti = Int32.MaxValue;
			// Existing signature timestamps are only gathered when bit 1 is combined with another
			// bit. For TimestampID 1 alone this block is skipped and the result is just
			// SignatureValue.
			if (((TimestampID & 1) > 0) && (TimestampID > 1)) 
			{
				j = ((int) UnsignedSigProp.SignatureTimestamps.Count) - 1;
	 			
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					Elem = UnsignedSigProp.SignatureTimestamps[i].XMLElement;
					
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
				}
			}
			// Bit 2 gathers the non-extended certificate and revocation reference elements. The
			// attribute reference pair is left out when the version is 1.
			if ((TimestampID & 2) > 0) 
			{
				Elem = UnsignedSigProp.CompleteCertificateRefs.XMLElement;
				if ((Elem != null) && (Elem.RelativeIndex < ti))
					elems.Add(Elem);
				Elem = UnsignedSigProp.CompleteRevocationRefs.XMLElement;
				if ((Elem != null) && (Elem.RelativeIndex < ti))
					elems.Add(Elem);
				if (FXAdESVersion != 1) 
				{
					Elem = UnsignedSigProp.AttributeCertificateRefs.XMLElement;
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
					Elem = UnsignedSigProp.AttributeRevocationRefs.XMLElement;
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
				}
			}
			// Bit 64 gathers the V2 certificate reference lists but reuses the same
			// CompleteRevocationRefs and AttributeRevocationRefs elements as the bit 2 branch.
			if ((TimestampID & 64) > 0) 
			{
				Elem = UnsignedSigProp.CompleteCertificateRefsV2.XMLElement;
				if ((Elem != null) && (Elem.RelativeIndex < ti))
					elems.Add(Elem);
				Elem = UnsignedSigProp.CompleteRevocationRefs.XMLElement;
				if ((Elem != null) && (Elem.RelativeIndex < ti))
					elems.Add(Elem);
				Elem = UnsignedSigProp.AttributeCertificateRefsV2.XMLElement;
				if ((Elem != null) && (Elem.RelativeIndex < ti))
					elems.Add(Elem);
				Elem = UnsignedSigProp.AttributeRevocationRefs.XMLElement;
				if ((Elem != null) && (Elem.RelativeIndex < ti))
					elems.Add(Elem);
			}
			// Bit 4 is part of the archive set. It gathers counter signatures, both kinds of
			// reference timestamps, certificate and revocation values and earlier archive
			// timestamps.
			if ((TimestampID & 4) > 0) 
			{
				j = ((int) UnsignedSigProp.CounterSignatures.Count) - 1;
	 			
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					Elem = UnsignedSigProp.CounterSignatures[i].XMLElement;
					
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
				}
				j = ((int) UnsignedSigProp.SigAndRefsTimestamps.Count) - 1;
	 			
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					Elem = UnsignedSigProp.SigAndRefsTimestamps[i].XMLElement;
					
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
				}
				j = ((int) UnsignedSigProp.RefsOnlyTimestamps.Count) - 1;
	 			
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					Elem = UnsignedSigProp.RefsOnlyTimestamps[i].XMLElement;
					
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
				}
				// The V2 reference timestamp lists are read only under version 4.
				if (FXAdESVersion == 4) 
				{
					j = ((int) UnsignedSigProp.SigAndRefsTimestampsV2.Count) - 1;
	 				
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						Elem = UnsignedSigProp.SigAndRefsTimestampsV2[i].XMLElement;
						
						if ((Elem != null) && (Elem.RelativeIndex < ti))
							elems.Add(Elem);
					}
					j = ((int) UnsignedSigProp.RefsOnlyTimestampsV2.Count) - 1;
	 				
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						Elem = UnsignedSigProp.RefsOnlyTimestampsV2[i].XMLElement;
						
						if ((Elem != null) && (Elem.RelativeIndex < ti))
							elems.Add(Elem);
					}
				}
				Elem = UnsignedSigProp.CertificateValues.XMLElement;
				if ((Elem != null) && (Elem.RelativeIndex < ti))
					elems.Add(Elem);
				Elem = UnsignedSigProp.RevocationValues.XMLElement;
				if ((Elem != null) && (Elem.RelativeIndex < ti))
					elems.Add(Elem);
				// Attribute authority certificate values and attribute revocation values are
				// included for versions 3 and 4.
				if ((FXAdESVersion == 3) || (FXAdESVersion == 4)) 
				{
					Elem = UnsignedSigProp.AttrAuthoritiesCertValues.XMLElement;
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
					Elem = UnsignedSigProp.AttributeRevocationValues.XMLElement;
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
				}
				j = ((int) UnsignedSigProp.ArchiveTimestamps.Count) - 1;
	 			
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					Elem = UnsignedSigProp.ArchiveTimestamps[i].XMLElement;
					
					if ((Elem != null) && (Elem.RelativeIndex < ti))
						elems.Add(Elem);
				}
				// Bit 32 (for example TimestampID 39 = 7 | 32) under version 4 also covers
				// TimeStampValidationData and the V141 archive timestamps.
				if ((FXAdESVersion == 4) && ((TimestampID & 32) > 0)) 
				{
					j = ((int) UnsignedSigProp.TimeStampValidationDataList.Count) - 1;
	 				
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						Elem = UnsignedSigProp.TimeStampValidationDataList[i].XMLElement;
						
						if ((Elem != null) && (Elem.RelativeIndex < ti))
							elems.Add(Elem);
					}
					j = ((int) UnsignedSigProp.ArchiveTimestampsV141.Count) - 1;
	 				
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						Elem = UnsignedSigProp.ArchiveTimestampsV141[i].XMLElement;
						
						if ((Elem != null) && (Elem.RelativeIndex < ti))
							elems.Add(Elem);
					}
				}
			}
			// Elements were collected kind by kind, so sorting by RelativeIndex puts them back
			// into document order before they are copied into the node set.
			elems.Sort((IComparer) new TXMLElementSortByRelativeIndex());
			TElXMLNodeSet result = new TElXMLNodeSet(false);
			j = ((int) elems.Count) - 1;
	 		
			for (i = 0; i <= ((j) - (0)); i ++) 
			{
				result.Add((TElXMLDOMElement) elems[i]);
			}
			// Only the temporary ArrayList is freed. The elements it pointed to now live in
			// result.
			object temp = elems;
			SBUtils.__Global.FreeAndNil(ref temp);
			elems = (ArrayList)temp;
			// All of bits 1, 2 and 4 mark the archive case, which also covers the signed parts of
			// the signature and not only unsigned properties.
			if ((TimestampID & 7) == 7) 
			{
				result.Insert(0, FSignedInfoElement);
				// Version 1 inserts each item at position 1, so the later inserts land first.
				// Tracing the three inserts gives SignedInfo, SignedSignatureProperties,
				// SignedDataObjectProperties, SignatureValue, followed by the sorted unsigned
				// elements.
				if (FXAdESVersion == 1) 
				{
					result.Insert(1, FSignatureValueElement);
					if (FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement != null) 
						result.Insert(1, ((TElXMLDOMElement)FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement));
					if (FQualifyingProperties.SignedProperties.SignedSignatureProperties.XMLElement != null) 
						result.Insert(1, ((TElXMLDOMElement)FQualifyingProperties.SignedProperties.SignedSignatureProperties.XMLElement));
				}
				else 
				{
					// Other versions give SignedInfo, SignatureValue and then KeyInfo when it has
					// an element. After that come the sorted unsigned elements, and then the
					// Object elements appended at the end.
					result.Insert(1, FSignatureValueElement);
					if ((FKeyInfo != null) && (FKeyInfo.XMLElement != null)) 
						result.Insert(2, ((TElXMLDOMElement)FKeyInfo.XMLElement));
					TElXMLObjectList objects = null;
					if (FObjects is TElXMLObjectList)
						objects = FObjects as TElXMLObjectList;
					j = ((int) objects.Count) - 1;
	 				
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						// The Object that contains QualifyingProperties is skipped, because its
						// content was gathered piece by piece above.
						if (FQualifyingProperties.XMLElement.ParentNode == objects[i].XMLElement)
							continue;
						// Under version 4 with bit 32, every remaining Object element is covered.
						if ((FXAdESVersion == 4) && ((TimestampID & 32) > 0)) 
							result.Add(objects[i].XMLElement);
						else 
						{
							// Otherwise an Object is left out when a Reference already points to
							// it, either by resolved node or by a "#Id" URI equal to the Object's
							// Id. Its content is then covered through the reference data.
							bool skip = false;
						
							int tj = ((int) FReferences.Count) - 1;
	 						
							// ti is reused as the loop index here. Its cutoff value is not read
							// again after the collection above.
							for (ti = 0; ti <= ((tj) - (0)); ti ++) 
							{
								if ((FReferences[ti].URINode == objects[i].XMLElement) || ((objects[i].ID != null) && (objects[i].ID.Length > 0) && (FReferences[ti].URI == ("#" + objects[i].ID)))) 
								{
									skip = true;
									break;
								}
							}
							if (!skip)
								result.Add(objects[i].XMLElement);
						}
					}
				}
			}
			else if ((TimestampID & 1) > 0) 
			{
				// For a signature or SigAndRefs timestamp, the SignatureValue element goes first,
				// ahead of the gathered elements.
				result.Insert(0, FSignatureValueElement);
			}
			return result; 
		}
		
		/// <summary>
		/// Creates one timestamp property of the kind chosen by TimestampID, sends it to the TSP,
		/// and appends it to UnsignedSignatureProperties. It returns 0 on success. A non-zero TSP
		/// result is returned at once, leaving nothing appended and the properties not reloaded.
		/// </summary>
		protected int AddUnsignedPropertiesTimestamp ( TElCustomTSPClient ATSPClient , int TimestampID , TElXMLCustomFormatter Formatter ) 	
		{
			int result;
			string tps;
			TElXMLTimestamp ts;
			TElXMLTimestamp_v1_2_2 tsv222;
			TElXMLNodeSet Nodes = null;
			TElXMLHashDataInfo refInfo;
			int i, j;
			TElXMLDOMElement node;
			result = 0;
			tps = null;
			// The containers must exist before nodes are gathered and before the new element is
			// appended.
			EnsureUnsignedSignatureProperties(Formatter);
			// Under version 4 an archive request (7) gains bit 32 and becomes 39, so timestamp
			// validation data and V141 archive timestamps are covered too.
			if (FXAdESVersion == 4) 
			{
				if (TimestampID == 7)
					TimestampID = 39;
			}
			// For extended forms the reference timestamps switch to the V2 kinds: 2 becomes 64,
			// and 3 becomes 65 (64 | 1), which keeps the SignatureValue and signature-timestamp
			// coverage.
			if ((SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm)) && (TimestampID == 2))
				TimestampID = 64;
			if ((SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm)) && (TimestampID == 3))
				TimestampID = 65;
			try 
			{
				// A null timestamp means no cutoff, so every existing matching element is covered.
				Nodes = GetUnsignedObjectsForTimestamping(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties, null, TimestampID);
				// Maps the final TimestampID to the element name. An ID not listed leaves tps
				// null.
				switch (TimestampID)
				{
					case 1:
						tps = "SignatureTimeStamp";
						break;
					case 2:
						tps = "RefsOnlyTimeStamp";
						break;
					case 3:
						tps = "SigAndRefsTimeStamp";
						break;
					case 7:
						tps = "ArchiveTimeStamp";
						break;
					case 39:
						tps = "ArchiveTimeStamp";
						break;
					case 64:
						tps = "RefsOnlyTimeStampV2";
						break;
					case 65:
						tps = "SigAndRefsTimeStampV2";
						break;
				}
				switch (FXAdESVersion)
				{
					case 1:
						ts = new TElXMLTimestamp(FXAdESVersion, tps);
						try 
						{
							// In version 1 an archive timestamp also hashes every signature
							// Reference's data, using a HashDataInfo that copies the reference's
							// URI, data, node and transforms.
							if (TimestampID == 7) 
							{
								int tj = ((int) FReferences.Count) - 1;
		 						
								for (i = 0; i <= ((tj) - (0)); i ++) 
								{
									refInfo = new TElXMLHashDataInfo(FXAdESVersion);
									// The HashDataInfo's own transform chain is freed before it is
									// replaced with a clone under the XAdES namespace, so the
									// default chain is not left behind.
									refInfo.TransformChain.Free();
									refInfo.TransformChain = FReferences[i].TransformChain.CloneTransforms(SBXMLAdES.__Global.GetXAdESNamespaceURI(FXAdESVersion));
									refInfo.URI = FReferences[i].URI;
									refInfo.URIData = FReferences[i].URIData;
									refInfo.URINode = FReferences[i].URINode;
									ts.HashDataInfos.Add(refInfo);
								}
							}
							j = ((int) Nodes.Count) - 1;
		 					
							for (i = 0; i <= ((j) - (0)); i ++) 
							{
								refInfo = new TElXMLHashDataInfo(FXAdESVersion);
								node = (TElXMLDOMElement) Nodes[i];
								// Covered elements are addressed by "#Id", so an element without
								// an Id gets a random decimal one written into the document.
								// Example: Id "80531" gives URI "#80531".
								if (string.IsNullOrEmpty((string)(node["Id"])))
									node["Id"] = SBStrUtils.__Global.IntToStr((long)(ulong)SBRandom.__Global.SBRndGenerate(2147483647u));
								refInfo.URI = ("#" + ((string)(node["Id"])));
								refInfo.URINode = node;
								ts.HashDataInfos.Add(refInfo);
							}
							// The timestamp is requested from ATSPClient. A non-zero code goes
							// back to the caller and the finally block still frees ts.
							result = ts.Timestamp(ATSPClient, FCryptoProviderManager, (TElCustomCryptoProvider)null);
							if (result != 0) 
								return result;
							AppendUnsignedSignatureProperty(ts, Formatter);
						}
						finally
						{
							object tempTs = ts;
							SBUtils.__Global.FreeAndNil(ref tempTs);
							ts = (TElXMLTimestamp)tempTs;
						}
						break;
					case 2:
						tsv222 = new TElXMLTimestamp_v1_2_2(FXAdESVersion, tps);
						try 
						{
							// The version 2 element carries its own canonicalization method and
							// lists covered data as Include entries instead of hash data infos.
							tsv222.CanonicalizationMethod = FTimestampCanonicalizationMethod;
							if (TimestampID == 7) 
							{
								int tj = ((int) FReferences.Count) - 1;
		 						
								for (i = 0; i <= ((tj) - (0)); i ++) 
								{
									// Each signature Reference is included by "#" plus its ID,
									// with ReferencedData set and the Reference object attached.
									TElXMLInclude include = new TElXMLInclude(FXAdESVersion);
									include.ReferencedData = true;
									include.URI = ("#" + FReferences[i].ID);
									include.URIReference = FReferences[i];
									tsv222.Includes.Add(include);
								}
							}
							j = ((int) Nodes.Count) - 1;
		 					
							for (i = 0; i <= ((j) - (0)); i ++) 
							{
								TElXMLInclude include = new TElXMLInclude(FXAdESVersion);
								node = (TElXMLDOMElement) Nodes[i];
								if (string.IsNullOrEmpty((string)(node["Id"])))
									node["Id"] = SBStrUtils.__Global.IntToStr((long)(ulong)SBRandom.__Global.SBRndGenerate(2147483647u));
								include.URI = ("#" + ((string)(node["Id"])));
								include.URINode = node;
								tsv222.Includes.Add(include);
							}
							result = tsv222.Timestamp(ATSPClient, FCryptoProviderManager, (TElCustomCryptoProvider)null);
							if (result != 0) 
								return result;
							AppendUnsignedSignatureProperty(tsv222, Formatter);
						}
						finally
						{
							object tempTs = tsv222;
							SBUtils.__Global.FreeAndNil(ref tempTs);
							tsv222 = (TElXMLTimestamp_v1_2_2)tempTs;
						}
						break;
					case 3:
					case 4:
					{
						TElXMLGenericTimestamp timestamp;
						// A version 4 archive timestamp is built with the extra constructor flag.
						// Every other case uses the two-argument constructor.
						if ((FXAdESVersion == 4) && ((TimestampID & 7) == 7))
							timestamp = new TElXMLGenericTimestamp((Int16)4, tps, true);
						else
							timestamp = new TElXMLGenericTimestamp(FXAdESVersion, tps);
						try 
						{
							timestamp.CryptoProviderManager = FCryptoProviderManager;
							timestamp.TSPClients.Add(ATSPClient);
							timestamp.CanonicalizationMethod = FTimestampCanonicalizationMethod;
							// Reference data is added before the gathered nodes, so in the archive
							// case the timestamp data starts with the references.
							if ((TimestampID & 7) == 7) 
							{
								int tj = ((int) FReferences.Count) - 1;
		 						
								for (i = 0; i <= ((tj) - (0)); i ++) 
								{
									timestamp.AddTimestampData(FReferences[i]);
								}
							}
							j = ((int) Nodes.Count) - 1;
		 					
							for (i = 0; i <= ((j) - (0)); i ++) 
							{
								timestamp.AddTimestampData(Nodes[i]);
							}
							result = timestamp.Timestamp();
							if (result != 0) 
								return result;
							AppendUnsignedSignatureProperty(timestamp, Formatter);
						}
						finally
						{
							object tempTs = timestamp;
							SBUtils.__Global.FreeAndNil(ref tempTs);
							timestamp = (TElXMLGenericTimestamp)tempTs;
						}
					}
						break;
				}
			}
			finally
			{
				// The node set is freed and tps released on every exit path, including early
				// returns and exceptions.
				object temp = Nodes;
				SBUtils.__Global.FreeAndNil(ref temp);
				Nodes = (TElXMLNodeSet)temp;
				SBUtils.__Global.ReleaseString(ref tps);
			}
			// Re-parses the container so the new timestamp shows up in the property lists and in
			// the recomputed form and version.
			ReloadUnsignedSignatureProperties();
			return result;
		}
		
		/// <summary>
		/// Fills the PKI cache from the signature's own certificates, CRLs and OCSP responses on
		/// first use.
		/// </summary>
		protected virtual void LoadPKICache ( ) 
		{
			if (FCacheLoaded)
				return;
			// The flag is set before extraction because the extract methods call
			// DoRetrieveCertificate, DoRetrieveCRL and DoRetrieveOCSPResponse, which call
			// LoadPKICache again. With the flag already set, those nested calls return at once.
			FCacheLoaded = true;
			ExtractAllCertificates(FCachedCertificates);
			ExtractAllCRLs(FCachedCRLs);
			ExtractAllOCSPResponses(FCachedOCSPResponses);
		}
		
		/// <summary>
		/// Validates the signer certificate of each TSP info, collects the chain certificates and
		/// revocation data used, and writes them as one TimeStampValidationData element. A null
		/// list gives xsvInvalid. The combined result starts at xsvValid: an incomplete result
		/// lowers it only from valid, and an invalid one always wins. Example: results Valid,
		/// Incomplete, Valid give xsvIncomplete, while Incomplete then Invalid gives xsvInvalid.
		/// </summary>
		protected TSBXAdESValidity AddTimestampValidationData ( ArrayList TSPInfos , string URI , TElXMLCustomFormatter Formatter ) 	
		{
			TSBXAdESValidity result = TSBXAdESValidity.xsvIncomplete;
			int errInd, i, j, k;
			errInd = 0;
			int vi;
			TSBXAdESValidity Validity;
			if (TSPInfos == null) 
			{
				result = TSBXAdESValidity.xsvInvalid;
				return result;
			}
			// Checked before the loop because the final write appends under QualifyingProperties.
			if ((FQualifyingProperties == null) || (FQualifyingProperties.XMLElement == null))
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			result = TSBXAdESValidity.xsvValid;
			LoadPKICache();
			TElMemoryCertStorage timestampCerts = new TElMemoryCertStorage(null);
			TElMemoryCRLStorage timestampCRLs = new TElMemoryCRLStorage();
			ArrayList timestampOCSPs = new ArrayList();
			try 
			{
				j = ((int) TSPInfos.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					TElClientTSPInfo tspInfo = TSPInfos[i] as TElClientTSPInfo;
					
					k = ((int) tspInfo.Certificates.Count) - 1;
		 			
					// errInd serves as the index while the timestamp's certificates are merged
					// into the shared storage, skipping ones already present.
					for (errInd = 0; errInd <= ((k) - (0)); errInd ++) 
					{
						if (timestampCerts.IndexOf(tspInfo.Certificates[errInd]) < 0)
							timestampCerts.Add(tspInfo.Certificates[errInd], true);
					}
					Validity = ValidateCertificateAndCollectRevocationInfo(tspInfo.GetSignerCertificate(), timestampCerts, timestampCRLs, timestampOCSPs);
					if ((Validity == TSBXAdESValidity.xsvIncomplete) && (result == TSBXAdESValidity.xsvValid))
						result = TSBXAdESValidity.xsvIncomplete;
					else if (Validity == TSBXAdESValidity.xsvInvalid)
						result = TSBXAdESValidity.xsvInvalid;
					// Unless chain errors are ignored, the first non-valid result returns before
					// anything is written. The finally block still frees the collected data.
					if ((result != TSBXAdESValidity.xsvValid) && (!FIgnoreChainValidationErrors))
						return result;
					// The timestamp signer's own certificate is removed from the collected set, so
					// it is not written into the validation data.
					vi =  timestampCerts.IndexOf(tspInfo.GetSignerCertificate());
					if (vi >= 0)
						timestampCerts.Remove(vi);
				}
				// Writes the collected set. If nothing was collected, that call returns without
				// adding an element.
				AddTimestampValidationData(timestampCerts, timestampCRLs, timestampOCSPs, URI, Formatter);
			}
			finally
			{
				// The OCSP entries are copies created by
				// ValidateCertificateAndCollectRevocationInfo, so this method frees them before
				// freeing the list and the two storages.
				j = ((int) timestampOCSPs.Count) - 1;
		 		
				for (errInd = 0; errInd <= ((j) - (0)); errInd ++) 
				{
					((TElOCSPResponse) timestampOCSPs[errInd]).Free();
					timestampOCSPs[errInd] = null;
				}
				timestampOCSPs.Clear();
				object temp = timestampOCSPs;
				SBUtils.__Global.FreeAndNil(ref temp);
				timestampOCSPs = (ArrayList)temp;
				temp = timestampCRLs;
				SBUtils.__Global.FreeAndNil(ref temp);
				timestampCRLs = (TElMemoryCRLStorage)temp;
				temp = timestampCerts;
				SBUtils.__Global.FreeAndNil(ref temp);
				timestampCerts = (TElMemoryCertStorage)temp;
			}
			return result;
		}
		
		public TSBXAdESValidity AddTimestampValidationData ( ) 	
		{
			return AddTimestampValidationData((TElXMLCustomFormatter)null);
		}
		
		/// <summary>
		/// Gathers TSP infos from every timestamp list in the signed data-object properties and in
		/// the unsigned signature properties, then writes one validation data element with no URI.
		/// </summary>
		public virtual TSBXAdESValidity AddTimestampValidationData ( TElXMLCustomFormatter Formatter ) 	
		{
			int i;
			ArrayList tspInfos;
			tspInfos = new ArrayList();
			try 
			{
				TElXMLUnsignedSignatureProperties unsignedSignatureProperties = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties;
				LoadTimestampInfos(tspInfos, FQualifyingProperties.SignedProperties.SignedDataObjectProperties.IndividualDataObjectsTimestamps);
				LoadTimestampInfos(tspInfos, FQualifyingProperties.SignedProperties.SignedDataObjectProperties.AllDataObjectsTimestamps);
				LoadTimestampInfos(tspInfos, unsignedSignatureProperties.SignatureTimestamps);
				LoadTimestampInfos(tspInfos, unsignedSignatureProperties.RefsOnlyTimestamps);
				LoadTimestampInfos(tspInfos, unsignedSignatureProperties.RefsOnlyTimestampsV2);
				LoadTimestampInfos(tspInfos, unsignedSignatureProperties.SigAndRefsTimestamps);
				LoadTimestampInfos(tspInfos, unsignedSignatureProperties.SigAndRefsTimestampsV2);
				LoadTimestampInfos(tspInfos, unsignedSignatureProperties.ArchiveTimestamps);
				LoadTimestampInfos(tspInfos, unsignedSignatureProperties.ArchiveTimestampsV141);
				return AddTimestampValidationData(tspInfos, "", Formatter);
			}
			finally
			{
				// The infos returned by GetTimestampInfo are freed here together with the list, so
				// this overload owns them.
				int j = ((int) tspInfos.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					((TElClientTSPInfo) tspInfos[i]).Free();
					tspInfos[i] = null;
				}
				object temp = tspInfos;
				SBUtils.__Global.FreeAndNil(ref temp);
				tspInfos = (ArrayList)temp;
			}
		}
		
		/// <summary>
		/// Wraps a single info in a temporary list. Only the list is freed, so the caller keeps
		/// ownership of TSPInfo.
		/// </summary>
		public TSBXAdESValidity AddTimestampValidationData ( TElClientTSPInfo TSPInfo , string URI , TElXMLCustomFormatter Formatter ) 	
		{
			ArrayList tspInfos;
			tspInfos = new ArrayList();
			try 
			{
				tspInfos.Add(TSPInfo);
				return AddTimestampValidationData(tspInfos,URI,Formatter);
			}
			finally
			{
				object temp = tspInfos;
				SBUtils.__Global.FreeAndNil(ref temp);
				tspInfos = (ArrayList)temp;
			}
		}
		
		public void AddTimestampValidationData ( TElCustomCertStorage Certs , TElCustomCRLStorage CRLs , ArrayList OCSPResponses , TElXMLCustomFormatter Formatter ) 	
		{
			AddTimestampValidationData(Certs, CRLs, OCSPResponses, "",Formatter);
		}

		/// <summary>
		/// Appends one TimeStampValidationData element holding the given certificates, CRLs and
		/// OCSP responses. When all three are null or empty nothing happens. Versions below 3
		/// throw. Version 3 is raised to 4 in the processor state before writing, so later version
		/// checks see 4.
		/// </summary>
		public void AddTimestampValidationData ( TElCustomCertStorage Certs , TElCustomCRLStorage CRLs , ArrayList OCSPResponses , string URI , TElXMLCustomFormatter Formatter ) 	
		{
			int i, j;
			TElXMLTimeStampValidationData ch;
			if ((((Certs == null) || (Certs.Count == 0)) && 
				 ((CRLs == null) || (CRLs.Count == 0))) && 
				 ((OCSPResponses == null) || (OCSPResponses.Count == 0)))
				return;
			if (FXAdESVersion < 3)
				throw new EElXMLAdESError(726273, "Invalid XAdES version");
			if (FXAdESVersion == 3)
				FXAdESVersion = 4;
			EnsureUnsignedSignatureProperties(Formatter);
			ch = new TElXMLTimeStampValidationData(FXAdESVersion);
			FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.TimeStampValidationDataList.Add(ch);
			// An empty or null URI leaves the element's URI unset.
			if (URI != null && URI.Length > 0)
			 	ch.URI = URI;
			if (Certs != null) 
			{
				TElXMLCertificateValues certValues = ch.CertificateValues;
				j = ((int) Certs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					certValues.EncapsulatedX509Certificates.AddCertificate(Certs[i], FXAdESVersion);
				}
			}
			// The RevocationValues child is fetched whether or not revocation data was passed. The
			// CRLs and OCSP responses are added to it below.
			TElXMLRevocationValues revValues = ch.RevocationValues;
			if (CRLs != null) 
			{
				j = ((int) CRLs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					revValues.CRLValues.AddCRL(CRLs[i], FXAdESVersion);
				}
			}
			if (OCSPResponses != null) 
			{
				j = ((int) OCSPResponses.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					TElOCSPResponse ocsp;
					ocsp = (TElOCSPResponse) OCSPResponses[i];
					revValues.OCSPValues.AddOCSPResponse(ocsp, FXAdESVersion);
				}
			}
			AppendUnsignedSignatureProperty(ch, Formatter);
			// Reload keeps FXAdESVersion at 4 afterwards, since the validation data list is now
			// non-empty.
			ReloadUnsignedSignatureProperties();
		}

		/// <summary>
		/// Appends the TSP infos found in a timestamp list. A generic list entry can carry several
		/// infos, read through TimestampInfoCount. Other lists give one info per timestamp. Null
		/// infos are skipped, and a null list adds nothing.
		/// </summary>
		protected void LoadTimestampInfos ( ArrayList TSPInfos , TElXMLCustomTimestampList Timestamps ) 	
		{
			int ti, tj, tk;
			if (Timestamps == null)
				return;
			int j = ((int) Timestamps.Count) - 1;
	 		
			for (ti = 0; ti <= ((j) - (0)); ti ++) 
			{
				if (Timestamps is TElXMLGenericTimestampList) 
				{
					TElXMLGenericTimestampList ctl = Timestamps as TElXMLGenericTimestampList;
					
					tk = ((int) ctl[ti].TimestampInfoCount) - 1;
		 			
					for (tj = 0; tj <= ((tk) - (0)); tj ++) 
					{
						TElClientTSPInfo tspInfo = ctl[ti].GetTimestampInfo(tj);
						
						if (tspInfo != null)
							TSPInfos.Add(tspInfo);
					}
				}
				else 
				{
					TElClientTSPInfo tspInfo = Timestamps[ti].GetTimestampInfo();
					if(tspInfo != null)
						TSPInfos.Add(tspInfo);
				}
			}
		}

		/// <summary>
		/// Fires OnBeforeSaveUnsignedProperty before the element is serialized, so handlers can
		/// change it. Then it places the element as the last property of
		/// UnsignedSignatureProperties.
		/// </summary>
		protected void AppendUnsignedSignatureProperty ( TElXMLAdESElement Element , TElXMLCustomFormatter Formatter ) 	
		{
			DoBeforeSaveUnsignedProperty(Element);
			TElXMLUnsignedSignatureProperties unsignedSigProp = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties;
			TElXMLDOMDocument doc = FQualifyingProperties.XMLElement.OwnerDocument;
			if (Formatter != null) 
			{
				TElXMLDOMNode lc = unsignedSigProp.XMLElement.LastChild;
				// DOM node type 3 is a text node. With a formatter, the new element goes before
				// trailing text so the formatter's whitespace stays at the end of the container.
				if ((lc != null) && (lc.NodeType == 3))
					Formatter.InsertBefore(unsignedSigProp.XMLElement, lc, Element, doc);
				else
					Formatter.AppendElement(unsignedSigProp.XMLElement, Element, doc);
			}
			else
				unsignedSigProp.XMLElement.AppendChild(Element.SaveToXML(doc));
		}

		/// <summary>
		/// Creates the UnsignedProperties and UnsignedSignatureProperties elements when they are
		/// missing, in that order, because the second is a child of the first. It throws when the
		/// qualifying properties are missing or have no XML element.
		/// </summary>
		protected void EnsureUnsignedSignatureProperties ( TElXMLCustomFormatter Formatter ) 	
		{
			if ((FQualifyingProperties == null) || (FQualifyingProperties.XMLElement == null))
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			if (FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XMLElement == null) 
			{
				TElXMLDOMDocument doc = FQualifyingProperties.XMLElement.OwnerDocument;
				if (FQualifyingProperties.UnsignedProperties.XMLElement == null) 
				{
					if (Formatter != null) 
					{
						Formatter.AppendElement(FQualifyingProperties.XMLElement, FQualifyingProperties.UnsignedProperties, doc);
						// After each append through the formatter, the parent is pushed onto the
						// formatter, so later appends are formatted one level deeper.
						Formatter.Push(FQualifyingProperties.XMLElement);
					}
					else
						FQualifyingProperties.XMLElement.AppendChild(FQualifyingProperties.UnsignedProperties.SaveToXML(doc));
				}
				// Checked again because the UnsignedProperties save above may already have
				// produced this element.
				if (FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XMLElement == null) 
				{
					if (Formatter != null) 
					{
						Formatter.AppendElement(FQualifyingProperties.UnsignedProperties.XMLElement, FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties, doc);
						Formatter.Push(FQualifyingProperties.UnsignedProperties.XMLElement);
					}
					else
						FQualifyingProperties.UnsignedProperties.XMLElement.AppendChild(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SaveToXML(doc));
				}
			}
		}

		/// <summary>
		/// Re-parses UnsignedSignatureProperties from XML and derives the form and version from the
		/// document. Every Add method calls it after changing the tree.
		/// </summary>
		protected virtual void ReloadUnsignedSignatureProperties ( ) 	
		{
			TElXMLSignedSignatureProperties signedSigProp;
			TElXMLUnsignedSignatureProperties unsignedSigProp;
			FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.LoadFromXML(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XMLElement);
			signedSigProp = FQualifyingProperties.SignedProperties.SignedSignatureProperties;
			unsignedSigProp = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties;
			FXAdESForm = unsignedSigProp.XAdESForm;
			// Signed properties that use a V2 signing certificate, production place or signer role
			// move the form to its extended variant. An extended form of 15 drops to 14 when no V2
			// reference timestamps exist.
			if ((!signedSigProp.IsEmpty()) && ((!signedSigProp.SigningCertificateV2.IsEmpty() || !FProductionPlaceV2.IsEmpty()) || !FSignerRoleV2.IsEmpty())) 
			{
				FXAdESForm = SBXMLAdES.__Global.XAdESFormToExtendedForm(FXAdESForm);
				if ((FXAdESForm == 15) && (FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SigAndRefsTimestampsV2.Count == 0) && (FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.RefsOnlyTimestampsV2.Count == 0))
					FXAdESForm = 14;
			}
			FXAdESVersion = FQualifyingProperties.XAdESVersion;
			// A document marked version 3 is treated as version 4 once it holds validation data,
			// V2 reference timestamps or V141 archive timestamps.
			if ((FXAdESVersion == 3) && (unsignedSigProp.TimeStampValidationDataList != null && unsignedSigProp.TimeStampValidationDataList.Count > 0 || unsignedSigProp.RefsOnlyTimestampsV2 != null && unsignedSigProp.RefsOnlyTimestampsV2.Count > 0 || unsignedSigProp.SigAndRefsTimestampsV2 != null && unsignedSigProp.SigAndRefsTimestampsV2.Count > 0 || unsignedSigProp.ArchiveTimestampsV141 != null && unsignedSigProp.ArchiveTimestampsV141.Count > 0))
				FXAdESVersion = 4;
		}

		protected TSBXAdESValidity ValidateCertificate ( TElX509Certificate Cert ) 	
		{
			return ValidateCertificateAndCollectRevocationInfo(Cert, null, null, null);
		}

		/// <summary>
		/// Validates Cert and reports which certificates, CRLs and OCSP responses the validator
		/// used. These are merged into the optional caller collections and into the PKI cache
		/// without duplicates. The result is xsvValid for cvOk and xsvInvalid for cvInvalid. Any
		/// other status, including the initial cvChainUnvalidated left after a swallowed exception,
		/// gives xsvIncomplete.
		/// </summary>
		protected TSBXAdESValidity ValidateCertificateAndCollectRevocationInfo ( TElX509Certificate Cert , TElCustomCertStorage Certs , TElCustomCRLStorage CRLs , ArrayList OCSPResponses ) 	
		{
			TSBXAdESValidity result;
			int i, j;
			result = TSBXAdESValidity.xsvIncomplete;
			TSBCertificateValidity vstatus = TSBCertificateValidity.cvChainUnvalidated;
			int reason = 0;
			LoadPKICache();
			TElX509CertificateValidator validator;
			if (FCertificateValidator != null)
				validator = FCertificateValidator;
			else
				validator = new TElX509CertificateValidator();
			try 
			{
				// Only a private validator is configured here. It uses system stores but ignores
				// system trust and checks both CRL and OCSP. When chain errors are ignored,
				// mandatory checks are relaxed and self-signed certificates are trusted
				// implicitly.
				if (FCertificateValidator == null) 
				{
					validator.UseSystemStorages = true;
					validator.IgnoreSystemTrust = true;
					validator.CheckCRL = true;
					validator.CheckOCSP = true;
					validator.OfflineMode = FOfflineMode;
					if (FIgnoreChainValidationErrors) 
					{
						validator.MandatoryCRLCheck = false;
						validator.MandatoryOCSPCheck = false;
						validator.MandatoryRevocationCheck = false;
						validator.CheckValidityPeriodForTrusted = false;
						validator.IgnoreCAKeyUsage = true;
						validator.ValidateInvalidCertificates = true;
						validator.ForceCompleteChainValidationForTrusted = false;
						validator.ImplicitlyTrustSelfSignedCertificates = true;
					}
					if (Certs != null && Certs.Count > 0)
						validator.AddKnownCertificates(Certs);
					if (CRLs != null && CRLs.Count > 0)
						validator.AddKnownCRLs(CRLs);
					if (OCSPResponses != null) 
					{
						j = ((int) OCSPResponses.Count) - 1;
			 			
						for (i = 0; i <= ((j) - (0)); i ++) 
						{
							validator.AddKnownOCSPResponses((TElOCSPResponse)OCSPResponses[i]);
						}
					}
					// The CA-needed handler lets the private validator find missing issuers in the
					// PKI cache or through OnCertificateNeeded.
					validator.OnCACertificateNeeded += new TSBCACertificateNeededEvent(HandleCACertificateNeeded);
				}
				// Cache contents and trusted certificates are added to every validator, external
				// ones included.
				validator.AddKnownCertificates(FCachedCertificates);
				validator.AddKnownCRLs(FCachedCRLs);
				j = ((int) FCachedOCSPResponses.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					validator.AddKnownOCSPResponses((TElOCSPResponse)FCachedOCSPResponses[i]);
				}
				if (FTrustedCertificates != null)
					validator.AddTrustedCertificates(FTrustedCertificates);
				DoBeforeCertificateValidate(Cert, validator);
				try 
				{
					validator.CacheValidationResults = false;
					// Results are not cached by the validator, so a later call revalidates. A
					// ValidationMoment of DateTime.MinValue means the current UTC time.
					validator.Validate(Cert, (TElCustomCertStorage)null, FForceCompleteChainValidation, SBUtils.__Global.DateTimeEquals(FValidationMoment, DateTime.MinValue) ? SBUtils.__Global.UTCNow() : FValidationMoment, ref vstatus, ref reason);
				}
				catch (Exception e)
				{
					// The exception is swallowed only when chain errors are ignored and the
					// default handler does not ask for a rethrow. In that case vstatus stays
					// cvChainUnvalidated and the result is xsvIncomplete. Otherwise the
					// after-validate event gets cvInvalid with reason 1 before the rethrow.
					if (SBUtils.__Global.DefaultExceptionHandler(e) || (!FIgnoreChainValidationErrors)) 
					{
						DoAfterCertificateValidate(Cert, validator, TSBCertificateValidity.cvInvalid, 1);
						throw;
					}
				}
				DoAfterCertificateValidate(Cert, validator, vstatus, reason);
				switch (vstatus) 
				{
					case TSBCertificateValidity.cvOk:
						result = TSBXAdESValidity.xsvValid;
						break;
					case TSBCertificateValidity.cvInvalid:
						result = TSBXAdESValidity.xsvInvalid;
						break;
				}
				j = ((int) validator.UsedCertificates.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					// Used certificates go into Certs, if given, and into the cache, each only
					// when not already present.
					if (Certs != null && Certs.IndexOf(validator.UsedCertificates[i]) < 0)
						Certs.Add(validator.UsedCertificates[i], true);
					if (FCachedCertificates.IndexOf(validator.UsedCertificates[i]) < 0)
						FCachedCertificates.Add(validator.UsedCertificates[i], true);
				}
				j = ((int) validator.UsedCRLs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					bool PresentFlag;
					// CRLs are compared with SameCRL rather than by reference, so an equal CRL
					// already present is not added twice.
					if (CRLs != null) 
					{
						PresentFlag = false;
						int vi;
						int tj = ((int) CRLs.Count) - 1;
		 				
						for (vi = 0; vi <= ((tj) - (0)); vi ++) 
						{
							if (CRLs[vi].SameCRL(validator.UsedCRLs[i], true))
							{
								PresentFlag = true;
								break;
							}
						}
						if (!PresentFlag)
							CRLs.Add(validator.UsedCRLs[i]);
					}
					PresentFlag = false;
					int k;
					int tj1 = ((int) FCachedCRLs.Count) - 1;
		 			
					for (k = 0; k <= ((tj1) - (0)); k ++) 
					{
						if (FCachedCRLs[k].SameCRL(validator.UsedCRLs[i], true))
						{
							PresentFlag = true;
							break;
						}
					}
					if (!PresentFlag)
						FCachedCRLs.Add(validator.UsedCRLs[i]);
				}
				j = ((int) validator.UsedOCSPResponses.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					bool PresentFlag;
					TElOCSPResponse ocsp;
					if (OCSPResponses != null) 
					{
						PresentFlag = false;
						int vi;
						int tj = ((int) OCSPResponses.Count) - 1;
		 				
						for (vi = 0; vi <= ((tj) - (0)); vi ++) 
						{
							if (((TElOCSPResponse)validator.UsedOCSPResponses[i]).EqualsTo((TElOCSPResponse)OCSPResponses[vi]))
							{
								PresentFlag = true;
								break;
							}
						}
						// New OCSP responses are stored as fresh copies made with Assign, so the
						// caller's list and the cache each own their entries and free them
						// independently of the validator.
						if (!PresentFlag) 
						{
							ocsp = new TElOCSPResponse();
							OCSPResponses.Add(ocsp);
							ocsp.Assign((validator.UsedOCSPResponses[i] as TElOCSPResponse));
						}
					}
					PresentFlag = false;
					int k;
					int tj1 = ((int) FCachedOCSPResponses.Count) - 1;
		 			
					for (k = 0; k <= ((tj1) - (0)); k ++) 
					{
						if (((TElOCSPResponse)validator.UsedOCSPResponses[i]).EqualsTo((TElOCSPResponse)FCachedOCSPResponses[k]))
						{
							PresentFlag = true;
							break;
						}
					}
					if (!PresentFlag) 
					{
						ocsp = new TElOCSPResponse();
						FCachedOCSPResponses.Add(ocsp);
						ocsp.Assign((validator.UsedOCSPResponses[i] as TElOCSPResponse));
					}
				}
			}
			finally
			{
				// Only the privately created validator is freed. An assigned CertificateValidator
				// belongs to the caller.
				if (FCertificateValidator == null) 
				{
					object temp = validator;
					SBUtils.__Global.FreeAndNil(ref temp);
					validator = (TElX509CertificateValidator)temp;
				}
			}
			return result;
		}

		/// <summary>
		/// Blocks the calling thread for GracePeriod seconds. Example: 5 sleeps 5000 ms.
		/// </summary>
		protected void AllowGracePeriod ( ) 	
		{
			if (FGracePeriod != 0)
				Thread.Sleep(FGracePeriod * 1000);
		}
		
		protected void DoBeforeCertificateValidate ( TElX509Certificate Cert , TElX509CertificateValidator CertValidator ) 	
		{
			if (FOnBeforeCertificateValidate != null)
				FOnBeforeCertificateValidate(this, Cert, CertValidator);
		}

		protected void DoAfterCertificateValidate ( TElX509Certificate Cert , TElX509CertificateValidator CertValidator , TSBCertificateValidity Validity , int Reason ) 	
		{
			if (FOnAfterCertificateValidate != null)
				FOnAfterCertificateValidate(this, Cert, CertValidator, Validity, Reason);
		}

		protected void DoBeforeSaveUnsignedProperty ( TElXMLAdESElement Element ) 	
		{
			if (FOnBeforeSaveUnsignedProperty != null)
				FOnBeforeSaveUnsignedProperty(this, Element);
		}

		/// <summary>
		/// Finds a certificate matching Lookup, first in the PKI cache and then through
		/// OnCertificateNeeded. A certificate returned by the event is added to the cache if
		/// absent, and the cached instance is handed back. Cert is reset to null first, so no match
		/// leaves it null. A null Lookup skips the cache search.
		/// </summary>
		protected void DoCertificateNeeded ( TElCertificateLookup Lookup , ref TElX509Certificate Cert ) 	
		{
			int i;
			Cert = null;
			LoadPKICache();
			if (Lookup != null) 
			{
				i =  FCachedCertificates.FindFirst(Lookup);
				if (i >= 0) 
				{
					Cert = FCachedCertificates[i];
					return;
				}
			}
			if (FOnCertificateNeeded != null) 
			{
				FOnCertificateNeeded(this, Lookup, ref Cert);
				if (Cert != null) 
				{
					i = FCachedCertificates.IndexOf(Cert);
					if (i < 0) 
					{
						i = FCachedCertificates.Count;
						FCachedCertificates.Add(Cert, true);
					}
					Cert = FCachedCertificates[i];
				}
			}
		}

		/// <summary>
		/// Builds a lookup for the issuer from the certificate's issuer name. When the lowest bit
		/// of Extensions.Included is set, the lookup also matches the authority key identifier as
		/// the subject key identifier.
		/// </summary>
		protected void HandleCACertificateNeeded ( object Sender , TElX509Certificate Certificate , ref TElX509Certificate CACertificate ) 	
		{
			TElCertificateLookup lookup;
			lookup = new TElCertificateLookup(null);
			try {
				lookup.Criteria = 2;
				lookup.Options = 3;
				lookup.SubjectRDN.Assign(Certificate.IssuerRDN);
				if ((Certificate.Extensions.Included & 1) == 1) 
				{
					lookup.Criteria = lookup.Criteria + 128;
					lookup.SubjectKeyIdentifier = Certificate.Extensions.AuthorityKeyIdentifier.KeyIdentifier;
				}
				DoCertificateNeeded(lookup, ref CACertificate);
			}
			finally
			{
				object temp = lookup;
				SBUtils.__Global.FreeAndNil(ref temp);
				lookup = (TElCertificateLookup)temp;
			}
		}

		/// <summary>
		/// The URI starts as EmptyXMLString. Without a handler, that empty value is written as the
		/// reference URI.
		/// </summary>
		protected void DoStoreCertificate ( TElX509Certificate Cert , ref string URI ) 	
		{
			URI = SBXMLDefs.__Global.EmptyXMLString;
			if (FOnStoreCertificate != null)
				FOnStoreCertificate(this, Cert, ref URI);
		}

		protected void DoStoreCRL ( TElAbstractCRL CRL , ref string URI ) 	
		{
			URI = SBXMLDefs.__Global.EmptyXMLString;
			if (FOnStoreCRL != null)
				FOnStoreCRL(this, CRL, ref URI);
		}

		protected void DoStoreOCSPResponse ( TElOCSPResponse OCSPResponse , ref string URI ) 	
		{
			URI = SBXMLDefs.__Global.EmptyXMLString;
			if (FOnStoreOCSPResponse != null)
				FOnStoreOCSPResponse(this, OCSPResponse, ref URI);
		}

		/// <summary>
		/// Resolves a CertID to a certificate: first by digest, issuer and serial in the PKI cache,
		/// then through OnRetrieveCertificate. A retrieved certificate that does not match the
		/// CertID throws. Otherwise it is cached, and when the handler sets toFree the handler's
		/// instance is freed after caching.
		/// </summary>
		protected void DoRetrieveCertificate ( string URI , TElXMLCertID CertID , ref TElX509Certificate Cert ) 	
		{
			int i;
			Cert = null;
			LoadPKICache();
			TElCertificateLookup lookup = new TElCertificateLookup(null);
			TElX509Certificate retrievedCert;
			bool toFree;
			object temp;
			try {
				lookup.Criteria = 5121;
				lookup.Options = 7;
				lookup.CertificateHash = CertID.CertDigest.DigestValue;
				lookup.CertificateHashAlgorithm = SBXMLSec.__Global.DigestMethodToHashAlgorithm(SBXMLSec.__Global.URIToDigestMethod(CertID.CertDigest.DigestMethod));
				lookup.IssuerRDN.Assign(CertID.IssuerSerial.IssuerRDN);
				lookup.SerialNumber = CertID.IssuerSerial.SerialNumber;
				i = FCachedCertificates.FindFirst(lookup);
				if (i >= 0) 
				{
					Cert = FCachedCertificates[i];
					return;
				}
				if (FOnRetrieveCertificate != null) 
				{
					retrievedCert = null;
					toFree = false;
					FOnRetrieveCertificate(this, URI, CertID, ref retrievedCert, ref toFree);
					if (retrievedCert != null) 
					{
						if (!CertID.IsMatch(retrievedCert))
							throw new EElXMLAdESError(726288, "Retrieved certificate does not match specified CertID.");
						i = FCachedCertificates.IndexOf(retrievedCert);
						if (i < 0) 
						{
							i = FCachedCertificates.Count;
							FCachedCertificates.Add(retrievedCert, true);
						}
						Cert = FCachedCertificates[i];
						if (toFree) 
						{
							temp = retrievedCert;
							SBUtils.__Global.FreeAndNil(ref temp);
							retrievedCert = (TElX509Certificate)temp;
						}
					}
				}
				// Runs the lookup once more through DoCertificateNeeded, which resets Cert and
				// searches the cache, which may now hold the retrieved certificate, before falling
				// back to OnCertificateNeeded.
				DoCertificateNeeded(lookup, ref Cert);
			}
			finally
			{
				temp = lookup;
				SBUtils.__Global.FreeAndNil(ref temp);
				lookup = (TElCertificateLookup)temp;
			}
		}

		/// <summary>
		/// V2 CertIDs carry no issuer and serial, so the lookup matches on the certificate digest
		/// alone. The rest follows DoRetrieveCertificate.
		/// </summary>
		protected void DoRetrieveCertificateV2 ( string URI , TElXMLCertIDV2 CertID , ref TElX509Certificate Cert ) 	
		{
			int i;
			Cert = null;
			LoadPKICache();
			TElCertificateLookup lookup = new TElCertificateLookup(null);
			TElX509Certificate retrievedCert;
			bool toFree;
			object temp;
			try {
				lookup.Criteria = 4096;
				lookup.Options = 7;
				lookup.CertificateHash = CertID.CertDigest.DigestValue;
				lookup.CertificateHashAlgorithm = SBXMLSec.__Global.DigestMethodToHashAlgorithm(SBXMLSec.__Global.URIToDigestMethod(CertID.CertDigest.DigestMethod));
				i = FCachedCertificates.FindFirst(lookup);
				if (i >= 0) 
				{
					Cert = FCachedCertificates[i];
					return;
				}
				if (FOnRetrieveCertificateV2 != null) 
				{
					retrievedCert = null;
					toFree = false;
					FOnRetrieveCertificateV2(this, URI, CertID, ref retrievedCert, ref toFree);
					if (retrievedCert != null) 
					{
						if (!CertID.IsMatch(retrievedCert))
							throw new EElXMLAdESError(726288, "Retrieved certificate does not match specified CertID.");
						i = FCachedCertificates.IndexOf(retrievedCert);
						if (i < 0) 
						{
							i = FCachedCertificates.Count;
							FCachedCertificates.Add(retrievedCert, true);
						}
						Cert = FCachedCertificates[i];
						if (toFree) 
						{
							temp = retrievedCert;
							SBUtils.__Global.FreeAndNil(ref temp);
							retrievedCert = (TElX509Certificate)temp;
						}
					}
				}
				DoCertificateNeeded(lookup, ref Cert);
			}
			finally
			{
				temp = lookup;
				SBUtils.__Global.FreeAndNil(ref temp);
				lookup = (TElCertificateLookup)temp;
			}
		}

		/// <summary>
		/// Resolves a CRL reference: a cached CRL matching CRLRef wins. Otherwise OnRetrieveCRL is
		/// asked, its result must match the reference or an error is thrown, and an equal CRL
		/// already cached is reused instead of adding a duplicate.
		/// </summary>
		protected void DoRetrieveCRL ( string URI , TElXMLCRLRef CRLRef , ref TElAbstractCRL CRL ) 	
		{
			int i;
			CRL = null;
			LoadPKICache();
			int j = ((int) FCachedCRLs.Count) - 1;
	 		
			for (i = 0; i <= ((j) - (0)); i ++) 
			{
				if (CRLRef.IsMatch(FCachedCRLs[i])) 
				{
					CRL = FCachedCRLs[i];
					return;
				}
			}
			if (FOnRetrieveCRL != null) 
			{
				TElAbstractCRL retrievedCRL = null;
				bool toFree = false;
				FOnRetrieveCRL(this, URI, CRLRef, ref retrievedCRL, ref toFree);
				if (retrievedCRL != null) 
				{
					if (!CRLRef.IsMatch(retrievedCRL))
						throw new EElXMLAdESError(726289, "Retrieved CRL does not match specified CRLRef.");
					int ci = -1;
					j = ((int) FCachedCRLs.Count) - 1;
	 				
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						if (FCachedCRLs[i].SameCRL(retrievedCRL, true))
						{
							ci = i;
							break;
						}
					}
					if (ci < 0) 
					{
						ci = FCachedCRLs.Count;
						FCachedCRLs.Add(retrievedCRL);
					}
					CRL = FCachedCRLs[ci];
					// The caller's instance is freed only after the cache has taken it, or after
					// an equal cached CRL was chosen.
					if (toFree) 
					{
						object temp = retrievedCRL;
						SBUtils.__Global.FreeAndNil(ref temp);
						retrievedCRL = (TElAbstractCRL)temp;
					}
				}
			}
		}

		/// <summary>
		/// Resolves an OCSP reference like DoRetrieveCRL. A newly retrieved response is copied into
		/// a cache-owned object with Assign, so freeing the handler's instance when toFree is set
		/// leaves the cache entry intact.
		/// </summary>
		protected void DoRetrieveOCSPResponse ( string URI , TElXMLOCSPRef OCSPRef , ref TElOCSPResponse OCSPResponse ) 	
		{
			int i;
			OCSPResponse = null;
			LoadPKICache();
			int j = ((int) FCachedOCSPResponses.Count) - 1;
	 		
			for (i = 0; i <= ((j) - (0)); i ++) 
			{
				if (OCSPRef.IsMatch((TElOCSPResponse)FCachedOCSPResponses[i])) 
				{
					OCSPResponse = (TElOCSPResponse)FCachedOCSPResponses[i];
					return;
				}
			}
			if (FOnRetrieveOCSPResponse != null) 
			{
				TElOCSPResponse retrievedOCSP = null;
				bool toFree = false;
				FOnRetrieveOCSPResponse(this, URI, OCSPRef, ref retrievedOCSP, ref toFree);
				if (retrievedOCSP != null) 
				{
					if (!OCSPRef.IsMatch(retrievedOCSP))
						throw new EElXMLAdESError(726290, "Retrieved OCSP response does not match specified OCSPRef.");
					int ci = -1;
					j = ((int) FCachedOCSPResponses.Count) - 1;
		 			
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						if (retrievedOCSP.EqualsTo((TElOCSPResponse)FCachedOCSPResponses[i])) 
						{
							ci = i;
							break;
						}
					}
					if (ci < 0) 
					{
						OCSPResponse = new TElOCSPResponse();
						FCachedOCSPResponses.Add(OCSPResponse);
						OCSPResponse.Assign(retrievedOCSP);
					}
					else
						OCSPResponse = (TElOCSPResponse) FCachedOCSPResponses[ci];
					if (toFree) 
					{
						object temp = retrievedOCSP;
						SBUtils.__Global.FreeAndNil(ref temp);
						retrievedOCSP = (TElOCSPResponse)temp;
					}
				}
			}
		}
		
		/// <summary>
		/// Returns null when there are no qualifying properties. The extract methods call it only
		/// under version 4 or higher.
		/// </summary>
		protected TElXMLTimeStampValidationDataList GetTimeStampValidationDataList ( ) 	
		{
			TElXMLTimeStampValidationDataList result;
			if (FQualifyingProperties != null)
				result = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.TimeStampValidationDataList;
			else
				result = null;
			return result;
		}
		
		protected void SetCertificateValidator ( TElX509CertificateValidator Value ) 	
		{
			FCertificateValidator = Value;
		}

		protected void SetCryptoProviderManager ( TElCustomCryptoProviderManager Value ) 	
		{
			FCryptoProviderManager = Value;
		}

		protected void SetTrustedCertificates ( TElCustomCertStorage Value ) 	
		{
			FTrustedCertificates = Value;
		}
		
		/// <summary>
		/// Sets defaults: an empty cache, validation at the current time, complete chain validation
		/// forced, errors not ignored, online mode, no grace period, and version and form 1. No
		/// signature state is set.
		/// </summary>
		public TElXAdESProcessor ( Component AOwner )
		{
			this.FTrustedCertificates = null;
			this.FCachedSignerCertificate = null;
			this.FCachedCertificates = new TElMemoryCertStorage(null);
			this.FCachedCRLs = new TElMemoryCRLStorage();
			this.FCachedOCSPResponses = new ArrayList();
			this.FCacheLoaded = false;
			this.FValidationMoment = DateTime.MinValue;
			this.FForceCompleteChainValidation = true;
			this.FIgnoreChainValidationErrors = false;
			this.FOfflineMode = false;
			this.FGracePeriod = 0;
			this.FTimestampCanonicalizationMethod = 1;
			this.FIncluded = 0;
			this.FXAdESOptions = 0;
			this.FSigningTime = DateTime.MinValue;
			this.FXAdESVersion = 1;
			this.FXAdESForm = 1;
			this.FCertificateValidator = null;
			this.FPolicyId = null;
			this.FProductionPlace = null;
			this.FProductionPlaceV2 = null;
			this.FSignerRole = null;
			this.FSignerRoleV2 = null;
			this.FSigningCertificates = null;
			this.FOwnSigningCertificates = false;
			this.FQualifyingProperties = null;
			this.FOwnQualifyingProperties = false;
			this.FQualifyingPropertiesReferences = null;
			this.FSignedInfoElement = null;
			this.FSignatureValueElement = null;
			this.FKeyInfo = null;
			this.FReferences = null;
			this.FObjects = null;
		}

		public TElXAdESProcessor() : this((Component)null)
		{
		}

		/// <summary>
		/// ClearPKICache runs first so the cached OCSP copies are freed before their list. Signing
		/// certificates and qualifying properties are freed only when their ownership flags are
		/// set.
		/// </summary>
		public override void Destroy()
		{
			ClearPKICache();
			object __tempVar0 = FCachedOCSPResponses;
			SBUtils.__Global.FreeAndNil(ref __tempVar0);
			this.FCachedOCSPResponses = (ArrayList)__tempVar0;
			__tempVar0 = FCachedCRLs;
			SBUtils.__Global.FreeAndNil(ref __tempVar0);
			this.FCachedCRLs = (TElMemoryCRLStorage)__tempVar0;
			__tempVar0 = FCachedCertificates;
			SBUtils.__Global.FreeAndNil(ref __tempVar0);
			this.FCachedCertificates = (TElMemoryCertStorage)__tempVar0;
			if (FOwnSigningCertificates) 
			{
				__tempVar0 = FSigningCertificates;
				SBUtils.__Global.FreeAndNil(ref __tempVar0);
				this.FSigningCertificates = (TElCustomCertStorage)__tempVar0;
			}
			else
				this.FSigningCertificates = null;
			if (FOwnQualifyingProperties) 
			{
				__tempVar0 = FQualifyingProperties;
				SBUtils.__Global.FreeAndNil(ref __tempVar0);
				this.FQualifyingProperties = (TElXMLQualifyingProperties)__tempVar0;
			}
			else
				this.FQualifyingProperties = null;
			base.Destroy();
		}

		public void AddCounterSignature ( TElXMLProcessor Signer ) 	
		{
			AddCounterSignature(Signer, null);
		}
		
		/// <summary>
		/// Adds a counter signature made by Signer over this signature. References with no resolved
		/// URI and no digest are resolved by Id against the signature element and digested. An
		/// empty CounterSignature property is appended, and the signer saves its signature into
		/// that node.
		/// </summary>
		public virtual void AddCounterSignature ( TElXMLProcessor Signer , TElXMLCustomFormatter Formatter ) 	
		{
			string aid;
			int i, j;
			TElXMLSigner ts;
			TElXMLReference t;
			TElXMLDOMNode node;
			TElXMLCounterSignature el;
			aid = null;
			// Counter signatures are refused once the form is above 3, like the other lower-form
			// properties.
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 3)) 
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			ts = Signer as TElXMLSigner;
			j = ((int) ts.References.Count) - 1;
	 		
			for (i = 0; i <= ((j) - (0)); i ++) 
			{
				t = ts.References[i];
				
				// Only references that are still unresolved and have no digest value get resolved.
				// An Id that is not found leaves the reference untouched.
				if (!t.IsURIResolved() && ((t.DigestValue == null) || (((System.Array)(t.DigestValue)).Length == 0))) 
				{
					if (SBXMLUtils.__Global.ExtractIdFromLocalURI(t.URI, out aid) && (aid != null) && (aid.Length > 0))
						node = SBXMLUtils.__Global.FindElementById(FSignatureValueElement.ParentNode as TElXMLDOMElement, aid);
					else
						node = null;
					if (node != null) 
					{
						t.URINode = node;
						t.UpdateDigestValue();
					}
				}
				SBUtils.__Global.ReleaseString(ref aid);
			}
			el = new TElXMLCounterSignature(FXAdESVersion);
			try 
			{
				AppendUnsignedSignatureProperty(el, Formatter);
				node = el.XMLElement;
				try 
				{
					ts.SignatureType = 4;
					// A signature is generated only when SignedInfo has no canonicalization method
					// yet. Otherwise the existing signature is saved as it is.
					if ((ts.Signature.SignedInfo.CanonicalizationMethod == null) || (ts.Signature.SignedInfo.CanonicalizationMethod.Length == 0))
						ts.GenerateSignature();
					ts.Save(ref node);
				}
				catch (Exception)
				{
					// If signing or saving fails, the half-filled CounterSignature element is
					// removed so no empty property stays in the document.
					FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XMLElement.RemoveChild(node);
					throw;
				}
			}
			finally
			{
				// The wrapper object is freed either way. After a successful save its XML element
				// stays in the document and is picked up by the reload.
				object temp = el;
				SBUtils.__Global.FreeAndNil(ref temp);
				el = (TElXMLCounterSignature)temp;
			}
			ReloadUnsignedSignatureProperties();
		}
		
		public int AddSignatureTimestamp ( TElCustomTSPClient ATSPClient ) 	
		{
			return AddSignatureTimestamp(ATSPClient, null);
		}

		public int AddRefsOnlyTimestamp ( TElCustomTSPClient ATSPClient ) 	
		{
			return AddRefsOnlyTimestamp(ATSPClient, null);
		}

		public int AddSigAndRefsTimestamp ( TElCustomTSPClient ATSPClient ) 	
		{
			return AddSigAndRefsTimestamp(ATSPClient, null);
		}

		public int AddArchiveTimestamp ( TElCustomTSPClient ATSPClient ) 	
		{
			return AddArchiveTimestamp(ATSPClient, null);
		}

		public void AddAttributeCertificateRefs ( TElCustomCertStorage Certs ) 	
		{
			AddAttributeCertificateRefs(Certs, (Int16)1, null);
		}
		
		/// <summary>
		/// Writes AttributeCertificateRefs, or the V2 list for extended forms, with one entry per
		/// certificate. Empty input does nothing. There may be at most one such element: if it
		/// already exists, an error is thrown. Each entry's URI comes from OnStoreCertificate.
		/// </summary>
		public virtual void AddAttributeCertificateRefs ( TElCustomCertStorage Certs , Int16 DigestMethod , TElXMLCustomFormatter Formatter ) 	
		{
			string uri;
			int i, j;
			TElXMLCompleteCertificateRefs certRefs;
			TElXMLCertIDListV2 certRefsV2;
			uri = null;
			if ((Certs == null) || (Certs.Count == 0))
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 5))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm)) 
			{
				certRefs = null;
				certRefsV2 = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeCertificateRefsV2;
				if (certRefsV2.XMLElement != null)
					throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			}
			else 
			{
				certRefs = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeCertificateRefs;
				certRefsV2 = null;
				if (certRefs.XMLElement != null)
					throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			}
			j = ((int) Certs.Count) - 1;
	 		
			for (i = 0; i <= ((j) - (0)); i ++) 
			{
				uri = "";
				DoStoreCertificate(Certs[i], ref uri);
				int idx;
				if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm)) 
				{
					idx = certRefsV2.AddCertificate(Certs[i], DigestMethod, FXAdESVersion);
					certRefsV2[idx].URI = uri;
				}
				else 
				{
					// The non-extended list passes the lowest XAdESOptions bit as a flag to
					// AddCertificate. The V2 list takes no such flag.
					idx = certRefs.CertRefs.AddCertificate(Certs[i], DigestMethod, (FXAdESOptions & 1) == 1, FXAdESVersion);
					certRefs.CertRefs[idx].URI = uri;
				}
			}
			SBUtils.__Global.ReleaseString(ref uri);
			if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm))
				AppendUnsignedSignatureProperty(certRefsV2, Formatter);
			else
				AppendUnsignedSignatureProperty(certRefs, Formatter);
			ReloadUnsignedSignatureProperties();
		}

		public void AddCompleteCertificateRefs ( TElCustomCertStorage Certs ) 	
		{
			AddCompleteCertificateRefs(Certs, (Int16)1, null);
		}
		
		/// <summary>
		/// Same flow as AddAttributeCertificateRefs, but for CompleteCertificateRefs or
		/// CompleteCertificateRefsV2. Here the stored URI is kept only when the version is not 1.
		/// </summary>
		public virtual void AddCompleteCertificateRefs ( TElCustomCertStorage Certs , Int16 DigestMethod , TElXMLCustomFormatter Formatter ) 	
		{
			string uri;
			int i, j;
			TElXMLCompleteCertificateRefs certRefs;
			TElXMLCertIDListV2 certRefsV2;
			uri = null;
			if (Certs == null || Certs.Count == 0)
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 5))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm)) 
			{
				certRefs = null;
				certRefsV2 = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CompleteCertificateRefsV2;
				if (certRefsV2.XMLElement != null)
					throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			}
			else 
			{
				certRefs = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CompleteCertificateRefs;
				certRefsV2 = null;
				if (certRefs.XMLElement != null)
					throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			}
			j = ((int) Certs.Count) - 1;
	 		
			for (i = 0; i <= ((j) - (0)); i ++) 
			{
				uri = "";
				DoStoreCertificate(Certs[i], ref uri);
				int idx;
				if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm)) 
				{
					idx = certRefsV2.AddCertificate(Certs[i], DigestMethod, FXAdESVersion);
					if (FXAdESVersion != 1)
						certRefsV2[idx].URI = uri;
				}
				else 
				{
					idx = certRefs.CertRefs.AddCertificate(Certs[i], DigestMethod, (FXAdESOptions & 1) == 1, FXAdESVersion);
					if (FXAdESVersion != 1)
						certRefs.CertRefs[idx].URI = uri;
				}
			}
			SBUtils.__Global.ReleaseString(ref uri);
			if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm))
				AppendUnsignedSignatureProperty(certRefsV2, Formatter);
			else
				AppendUnsignedSignatureProperty(certRefs, Formatter);
			ReloadUnsignedSignatureProperties();
		}

		public void AddAttributeRevocationRefs ( TElCustomCRLStorage CRLs , ArrayList OCSPResponses ) 	
		{
			AddAttributeRevocationRefs(CRLs, OCSPResponses, (Int16)1, true, null);
		}
		
		/// <summary>
		/// Writes AttributeRevocationRefs from the given CRLs and OCSP responses. The element is
		/// the same for every form. It is skipped when both inputs are empty, and an error is
		/// thrown if it already exists. URIs come from the store events, and ResponderIdByKey is
		/// passed when OCSP references are built.
		/// </summary>
		public void AddAttributeRevocationRefs ( TElCustomCRLStorage CRLs , ArrayList OCSPResponses , Int16 DigestMethod , bool ResponderIdByKey , TElXMLCustomFormatter Formatter ) 	
		{
			string uri;
			int i, crli;
			uri = null;
			if (((CRLs == null) || (CRLs.Count == 0)) && ((OCSPResponses == null) || (OCSPResponses.Count == 0)))
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 5))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			TElXMLCompleteRevocationRefs revRefs = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeRevocationRefs;
			if (revRefs.XMLElement != null)
				throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			if (CRLs != null) 
			{
				int j = ((int) CRLs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					uri = "";
					DoStoreCRL(CRLs[i], ref uri);
					crli = revRefs.CRLRefs.AddCRL(CRLs[i], DigestMethod, FXAdESVersion);
					revRefs.CRLRefs[crli].CRLIdentifier.URI = uri;
				}
			}
			if (OCSPResponses != null) 
			{
				int j = ((int) OCSPResponses.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					uri = "";
					TElOCSPResponse ocsp; 
					ocsp = (TElOCSPResponse) OCSPResponses[i];
					DoStoreOCSPResponse(ocsp, ref uri);
					crli = revRefs.OCSPRefs.AddOCSP(ocsp, ResponderIdByKey, DigestMethod, FXAdESVersion);
					revRefs.OCSPRefs[crli].OCSPIdentifier.URI = uri;
				}
			}
			SBUtils.__Global.ReleaseString(ref uri);
			AppendUnsignedSignatureProperty(revRefs, Formatter);
			ReloadUnsignedSignatureProperties();
		}

		public void AddCompleteRevocationRefs ( TElCustomCRLStorage CRLs , ArrayList OCSPResponses ) 	
		{
			AddCompleteRevocationRefs(CRLs, OCSPResponses, (Int16)1, true, null);
		}
		
		/// <summary>
		/// Same flow as AddAttributeRevocationRefs, but writes CompleteRevocationRefs.
		/// </summary>
		public void AddCompleteRevocationRefs ( TElCustomCRLStorage CRLs , ArrayList OCSPResponses , Int16 DigestMethod , bool ResponderIdByKey , TElXMLCustomFormatter Formatter ) 	
		{
			string uri;
			int i, crli;
			uri = null;
			if (((CRLs == null) || (CRLs.Count == 0)) && ((OCSPResponses == null) || (OCSPResponses.Count == 0)))
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 5))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			TElXMLCompleteRevocationRefs revRefs = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CompleteRevocationRefs;
			if (revRefs.XMLElement != null)
				throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			if (CRLs != null) 
			{
				int j = ((int) CRLs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					uri = "";
					DoStoreCRL(CRLs[i], ref uri);
					crli = revRefs.CRLRefs.AddCRL(CRLs[i], DigestMethod, FXAdESVersion);
					revRefs.CRLRefs[crli].CRLIdentifier.URI = uri;
				}
			}
			if (OCSPResponses != null) 
			{
				int j = ((int) OCSPResponses.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					uri = "";
					TElOCSPResponse ocsp; 
					ocsp = (TElOCSPResponse) OCSPResponses[i];
					DoStoreOCSPResponse(ocsp, ref uri);
					crli = revRefs.OCSPRefs.AddOCSP(ocsp, ResponderIdByKey, DigestMethod, FXAdESVersion);
					revRefs.OCSPRefs[crli].OCSPIdentifier.URI = uri;
				}
			}
			SBUtils.__Global.ReleaseString(ref uri);
			AppendUnsignedSignatureProperty(revRefs, Formatter);
			ReloadUnsignedSignatureProperties();
		}

		public TSBXAdESValidity AddValidationDataRefs ( ) 	
		{
			return AddValidationDataRefs(null, true, true, (Int16)1, true, null);
		}
		
		public virtual TSBXAdESValidity AddValidationDataRefs ( TElX509Certificate SigningCertificate , Int16 DigestMethod , bool ResponderIdByKey , TElXMLCustomFormatter Formatter ) 	
		{
			return AddValidationDataRefs(SigningCertificate, true, true, DigestMethod, ResponderIdByKey, Formatter);
		}

		/// <summary>
		/// Validates the signing certificate, or the one found by GetSignerCertificate when null,
		/// and writes references to the chain and revocation data used. Unless chain errors are
		/// ignored, a non-valid result returns before anything is written. IncludeCRL and
		/// IncludeOCSP set to false leave the matching collection null, so that kind is neither
		/// collected nor referenced.
		/// </summary>
		public virtual TSBXAdESValidity AddValidationDataRefs ( TElX509Certificate SigningCertificate , bool IncludeCRL , bool IncludeOCSP , Int16 DigestMethod , bool ResponderIdByKey , TElXMLCustomFormatter Formatter ) 	
		{
			int di;
			TSBXAdESValidity result;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 5))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			if ((FQualifyingProperties == null) || (FQualifyingProperties.XMLElement == null))
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			result = TSBXAdESValidity.xsvIncomplete;
			LoadPKICache();
			if (SigningCertificate == null) 
			{
				SigningCertificate = GetSignerCertificate();
				if (SigningCertificate == null)
					throw new EElXMLAdESError(726284, "Signing certificate not found");
			}
			TElMemoryCertStorage Certs = new TElMemoryCertStorage(null);
			TElMemoryCRLStorage CRLs = null;
			ArrayList OCSPResponses = null;
			if (IncludeCRL)
				CRLs = new TElMemoryCRLStorage();
			if (IncludeOCSP)
				OCSPResponses = new ArrayList();
			try 
			{
				result = ValidateCertificateAndCollectRevocationInfo(SigningCertificate, Certs, CRLs, OCSPResponses);
				if ((result != TSBXAdESValidity.xsvValid) && (!FIgnoreChainValidationErrors))
					return result;
				// The signing certificate itself is removed before writing the references.
				di = Certs.IndexOf(SigningCertificate);
				if (di >= 0)
					Certs.Remove(di);
				AddCompleteCertificateRefs(Certs, DigestMethod, Formatter);
				AddCompleteRevocationRefs(CRLs, OCSPResponses, DigestMethod, ResponderIdByKey, Formatter);
				// With certified signer roles (version other than 1), the same collections are
				// cleared and reused to validate each role certificate. Results combine as in
				// AddTimestampValidationData, and the role chains are written as attribute
				// references.
				if ((FXAdESVersion != 1) && (!FSignerRole.IsEmpty()) && (FSignerRole.CertifiedRoles.Count > 0)) 
				{
					int i, j;
					Certs.Clear();
					if (CRLs != null) 
						CRLs.Clear();
					if (OCSPResponses != null) 
					{
						j = ((int) OCSPResponses.Count) - 1;
		 				
						for (i = 0; i <= ((j) - (0)); i ++) 
						{
							((TElOCSPResponse) OCSPResponses[i]).Free();
							OCSPResponses[i] = null;
						}
						OCSPResponses.Clear();
					}
					j = ((int) FSignerRole.CertifiedRoles.Count) - 1;
		 			
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						TSBXAdESValidity tmpResult;
						tmpResult = ValidateCertificateAndCollectRevocationInfo(FSignerRole.CertifiedRoles[i], Certs, CRLs, OCSPResponses);
						if ((tmpResult == TSBXAdESValidity.xsvIncomplete) && (result == TSBXAdESValidity.xsvValid))
							result = TSBXAdESValidity.xsvIncomplete;
						else if (tmpResult == TSBXAdESValidity.xsvInvalid)
							result = TSBXAdESValidity.xsvInvalid;
						if ((result != TSBXAdESValidity.xsvValid) && (!FIgnoreChainValidationErrors))
							return result;
						int prci = Certs.IndexOf(FSignerRole.CertifiedRoles[i]);
						if (prci >= 0)
							Certs.Remove(prci);
					}
					AddAttributeCertificateRefs(Certs, DigestMethod, Formatter);
					AddAttributeRevocationRefs(CRLs, OCSPResponses, DigestMethod, ResponderIdByKey, Formatter);
				}
			}
			finally
			{
				// The OCSP entries are copies owned by this method, so they are freed here on
				// every exit path.
				if (OCSPResponses != null) 
				{
					int j = ((int) OCSPResponses.Count) - 1;
		 			
					for (int i = 0; i <= ((j) - (0)); i ++) 
					{
						((TElOCSPResponse) OCSPResponses[i]).Free();
						OCSPResponses[i] = null;
					}
					OCSPResponses.Clear();
				}
				object temp = OCSPResponses;
				SBUtils.__Global.FreeAndNil(ref temp);
				OCSPResponses = (ArrayList)temp;
				temp = CRLs;
				SBUtils.__Global.FreeAndNil(ref temp);
				CRLs = (TElMemoryCRLStorage)temp;
				temp = Certs;
				SBUtils.__Global.FreeAndNil(ref temp);
				Certs = (TElMemoryCertStorage)temp;
			}
			return result;
		}

		public void AddAttrAuthoritiesCertValues ( TElCustomCertStorage Certs ) 	
		{
			AddAttrAuthoritiesCertValues(Certs, null);
		}

		/// <summary>
		/// Writes AttrAuthoritiesCertValues. Empty input does nothing, a form above 7 or an
		/// existing element throws, and certificates are encapsulated in the order given.
		/// </summary>
		public void AddAttrAuthoritiesCertValues ( TElCustomCertStorage Certs , TElXMLCustomFormatter Formatter ) 	
		{
			int i, j;
			TElXMLCertificateValues certValues;
			if ((Certs == null) || (Certs.Count == 0))
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 7))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			certValues = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttrAuthoritiesCertValues;
			if (certValues.XMLElement != null)
				throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			j = ((int) Certs.Count) - 1;
	 		
			for (i = 0; i <= ((j) - (0)); i ++) 
			{
				certValues.EncapsulatedX509Certificates.AddCertificate(Certs[i], FXAdESVersion);
			}
			AppendUnsignedSignatureProperty(certValues, Formatter);
			ReloadUnsignedSignatureProperties();
		}

		public void AddCertificateValues ( TElCustomCertStorage Certs ) 	
		{
			AddCertificateValues(Certs, null);
		}
		
		/// <summary>
		/// Writes CertificateValues under the same rules as AddAttrAuthoritiesCertValues.
		/// </summary>
		public void AddCertificateValues ( TElCustomCertStorage Certs , TElXMLCustomFormatter Formatter ) 	
		{
			int i, j;
			TElXMLCertificateValues certValues;
			if ((Certs == null) || (Certs.Count == 0))
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 7))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			certValues = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CertificateValues;
			if (certValues.XMLElement != null)
				throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			j = ((int) Certs.Count) - 1;
	 		
			for (i = 0; i <= ((j) - (0)); i ++) 
			{
				certValues.EncapsulatedX509Certificates.AddCertificate(Certs[i], FXAdESVersion);
			}
			AppendUnsignedSignatureProperty(certValues, Formatter);
			ReloadUnsignedSignatureProperties();
		}

		public void AddAttributeRevocationValues ( TElCustomCRLStorage CRLs , ArrayList OCSPResponses ) 	
		{
			AddAttributeRevocationValues(CRLs, OCSPResponses, null);
		}
		
		/// <summary>
		/// Writes AttributeRevocationValues, with CRLs first and then OCSP responses. It is skipped
		/// when both are empty, and an error is thrown if the element already exists.
		/// </summary>
		public void AddAttributeRevocationValues ( TElCustomCRLStorage CRLs , ArrayList OCSPResponses , TElXMLCustomFormatter Formatter ) 	
		{
			TElXMLRevocationValues revValues;
			int i, j;
			TElOCSPResponse ocsp;
			if (((CRLs == null) || (CRLs.Count == 0)) && ((OCSPResponses == null) || (OCSPResponses.Count == 0)))
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 7))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			revValues = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeRevocationValues;
			if (revValues.XMLElement != null)
				throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			if (CRLs != null) 
			{
				j = ((int) CRLs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					revValues.CRLValues.AddCRL(CRLs[i], FXAdESVersion);
				}
			}
			if (OCSPResponses != null) 
			{
				j = ((int) OCSPResponses.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					ocsp = (TElOCSPResponse) OCSPResponses[i];
					revValues.OCSPValues.AddOCSPResponse(ocsp, FXAdESVersion);
				}
			}
			AppendUnsignedSignatureProperty(revValues, Formatter);
			ReloadUnsignedSignatureProperties();
		}

		public void AddRevocationValues ( TElCustomCRLStorage CRLs , ArrayList OCSPResponses ) 	
		{
			AddRevocationValues(CRLs, OCSPResponses, null);
		}
		
		/// <summary>
		/// Writes RevocationValues under the same rules as AddAttributeRevocationValues.
		/// </summary>
		public void AddRevocationValues ( TElCustomCRLStorage CRLs , ArrayList OCSPResponses , TElXMLCustomFormatter Formatter ) 	
		{
			TElXMLRevocationValues revValues;
			int i, j;
			TElOCSPResponse ocsp;
			if (((CRLs == null) || (CRLs.Count == 0)) && ((OCSPResponses == null) || (OCSPResponses.Count == 0)))
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 7))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			EnsureUnsignedSignatureProperties(Formatter);
			revValues = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.RevocationValues;
			if (revValues.XMLElement != null)
				throw new EElXMLAdESError(726292, "Unsigned signature property already exists.");
			if (CRLs != null) 
			{
				j = ((int) CRLs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					revValues.CRLValues.AddCRL(CRLs[i], FXAdESVersion);
				}
			}
			if (OCSPResponses != null) 
			{
				j = ((int) OCSPResponses.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					ocsp = (TElOCSPResponse) OCSPResponses[i];
					revValues.OCSPValues.AddOCSPResponse(ocsp, FXAdESVersion);
				}
			}
			AppendUnsignedSignatureProperty(revValues, Formatter);
			ReloadUnsignedSignatureProperties();
		}

		public TSBXAdESValidity AddValidationDataValues ( ) 	
		{
			return AddValidationDataValues(null, true, true, null);
		}
		
		public virtual TSBXAdESValidity AddValidationDataValues ( TElX509Certificate SigningCertificate , TElXMLCustomFormatter Formatter ) 	
		{
			return AddValidationDataValues(SigningCertificate, true, true, Formatter);
		}

		/// <summary>
		/// Like AddValidationDataRefs, but writes the values themselves. The signing certificate is
		/// not removed here, so it is encapsulated in CertificateValues along with its chain. Role
		/// certificates are handled only from version 3 on and are removed before
		/// AttrAuthoritiesCertValues is written.
		/// </summary>
		public virtual TSBXAdESValidity AddValidationDataValues ( TElX509Certificate SigningCertificate , bool IncludeCRL , bool IncludeOCSP , TElXMLCustomFormatter Formatter ) 	
		{
			int di;
			TSBXAdESValidity result;
			if (SBXMLAdES.__Global.XAdESFormGreaterThan(FXAdESForm, 7))
				throw new EElXMLAdESError(726291, "Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.");
			if ((FQualifyingProperties == null) || (FQualifyingProperties.XMLElement == null))
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			result = TSBXAdESValidity.xsvIncomplete;
			LoadPKICache();
			if (SigningCertificate == null) 
			{
				SigningCertificate = GetSignerCertificate();
				if (SigningCertificate == null)
					throw new EElXMLAdESError(726284, "Signing certificate not found");
			}
			TElMemoryCertStorage Certs = new TElMemoryCertStorage(null);
			TElMemoryCRLStorage CRLs = null;
			ArrayList OCSPResponses = null;
			if (IncludeCRL)
				CRLs = new TElMemoryCRLStorage();
			if (IncludeOCSP)
				OCSPResponses = new ArrayList();
			try 
			{
				result = ValidateCertificateAndCollectRevocationInfo(SigningCertificate, Certs, CRLs, OCSPResponses);
				if ((result != TSBXAdESValidity.xsvValid) && (!FIgnoreChainValidationErrors))
					return result;
				AddCertificateValues(Certs, Formatter);
				AddRevocationValues(CRLs, OCSPResponses, Formatter);
				if (FXAdESVersion >= 3 && !FSignerRole.IsEmpty() && (FSignerRole.CertifiedRoles.Count > 0)) 
				{
					int i, j;
					Certs.Clear();
					if (CRLs != null) 
						CRLs.Clear();
					if (OCSPResponses != null) 
					{
						j = ((int) OCSPResponses.Count) - 1;
		 				
						for (i = 0; i <= ((j) - (0)); i ++) 
						{
							((TElOCSPResponse) OCSPResponses[i]).Free();
							OCSPResponses[i] = null;
						}
						OCSPResponses.Clear();
					}
					j = ((int) FSignerRole.CertifiedRoles.Count) - 1;
		 			
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						TSBXAdESValidity tmpResult;
						tmpResult = ValidateCertificateAndCollectRevocationInfo(FSignerRole.CertifiedRoles[i], Certs, CRLs, OCSPResponses);
						if ((tmpResult == TSBXAdESValidity.xsvIncomplete) && (result == TSBXAdESValidity.xsvValid))
							result = TSBXAdESValidity.xsvIncomplete;
						else if (tmpResult == TSBXAdESValidity.xsvInvalid)
							result = TSBXAdESValidity.xsvInvalid;
						if ((result != TSBXAdESValidity.xsvValid) && (!FIgnoreChainValidationErrors))
							return result;
						di = Certs.IndexOf(FSignerRole.CertifiedRoles[i]);
						if (di >= 0)
							Certs.Remove(di);
					}
					AddAttrAuthoritiesCertValues(Certs, Formatter);
					AddAttributeRevocationValues(CRLs, OCSPResponses, Formatter);
				}
			}
			finally
			{
				if (OCSPResponses != null) 
				{
					int j = ((int) OCSPResponses.Count) - 1;
		 			
					for (int i = 0; i <= ((j) - (0)); i ++) 
					{
						((TElOCSPResponse) OCSPResponses[i]).Free();
						OCSPResponses[i] = null;
					}
					OCSPResponses.Clear();
				}
				object temp = OCSPResponses;
				SBUtils.__Global.FreeAndNil(ref temp);
				OCSPResponses = (ArrayList)temp;
				temp = CRLs;
				SBUtils.__Global.FreeAndNil(ref temp);
				CRLs = (TElMemoryCRLStorage)temp;
				temp = Certs;
				SBUtils.__Global.FreeAndNil(ref temp);
				Certs = (TElMemoryCertStorage)temp;
			}
			return result;
		}

		/// <summary>
		/// Finds the signing certificate in this order: the remembered result, then the first chain
		/// of FSigningCertificates, then the SigningCertificate and SigningCertificateV2 CertIDs
		/// resolved through DoCertificateNeeded. Fallback sources are used only when no CertIDs
		/// exist and nothing chained was found.
		/// </summary>
		public TElX509Certificate GetSignerCertificate ( ) 	
		{
			TElX509Certificate result = null;
			TElX509Certificate Cert = null;
			if (FCachedSignerCertificate != null) 
			{
				result = FCachedSignerCertificate;
				return result;
			}
			if ((FSigningCertificates != null) && (FSigningCertificates.Count > 0) && (FSigningCertificates.ChainCount > 0)) 
			{
				// get_Chains(0) gives the index of the first chain's certificate, which is
				// returned directly without being remembered.
				result = FSigningCertificates[FSigningCertificates.get_Chains(0)];
				return result;
			}
			if (FQualifyingProperties == null)
				return result;
			int i, j;
			TElXMLCertIDList Certs = FQualifyingProperties.SignedProperties.SignedSignatureProperties.SigningCertificate;
			TElXMLCertIDListV2 CertsV2 = FQualifyingProperties.SignedProperties.SignedSignatureProperties.SigningCertificateV2;
			TElMemoryCertStorage validCerts = new TElMemoryCertStorage(null);
			try 
			{
				j = ((int) Certs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					try 
					{
						TElCertificateLookup lookup = new TElCertificateLookup(null);
						try 
						{
							lookup.Criteria = 5121;
							lookup.Options = 7;
							lookup.CertificateHash = Certs[i].CertDigest.DigestValue;
							lookup.CertificateHashAlgorithm = SBXMLSec.__Global.DigestMethodToHashAlgorithm(SBXMLSec.__Global.URIToDigestMethod(Certs[i].CertDigest.DigestMethod));
							lookup.IssuerRDN.Assign(Certs[i].IssuerSerial.IssuerRDN);
							lookup.SerialNumber = Certs[i].IssuerSerial.SerialNumber;
							// The digest, issuer and serial lookup is tried first. If it finds
							// nothing, the criteria are narrowed to the digest-only value and the
							// lookup is tried again.
							DoCertificateNeeded(lookup, ref Cert);
							if (Cert == null) 
							{
								lookup.Criteria = 4096;
								DoCertificateNeeded(lookup, ref Cert);
							}
							if (Cert != null)
								validCerts.Add(Cert, true);
						}
						finally
						{
							object __tempVar0 = lookup;
							SBUtils.__Global.FreeAndNil(ref __tempVar0);
							lookup = (TElCertificateLookup)__tempVar0;
						}
					}
					catch (Exception E)
					{
						// Lookup errors for one CertID are swallowed unless the default handler
						// asks for a rethrow, so one bad reference does not stop the others.
						if (SBUtils.__Global.DefaultExceptionHandler(E))
							throw;
					}
				}
				j = ((int) CertsV2.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					try 
					{
						TElCertificateLookup lookup = new TElCertificateLookup(null);
						try 
						{
							lookup.Criteria = 4096;
							lookup.Options = 7;
							lookup.CertificateHash = CertsV2[i].CertDigest.DigestValue;
							lookup.CertificateHashAlgorithm = SBXMLSec.__Global.DigestMethodToHashAlgorithm(SBXMLSec.__Global.URIToDigestMethod(CertsV2[i].CertDigest.DigestMethod));
							DoCertificateNeeded(lookup, ref Cert);
							if (Cert != null)
								validCerts.Add(Cert, true);
						}
						finally
						{
							object __tempVar0 = lookup;
							SBUtils.__Global.FreeAndNil(ref __tempVar0);
							lookup = (TElCertificateLookup)__tempVar0;
						}
					}
					catch (Exception E)
					{
						if (SBUtils.__Global.DefaultExceptionHandler(E))
							throw;
					}
				}
				if ((Certs.Count == 0) && (CertsV2.Count == 0) && ((validCerts.Count == 0) || (validCerts.ChainCount == 0)))
				{
					validCerts.Clear();
					// For a verifier subclass whose inner verifier is a TElXMLVerifier, that
					// verifier's signer certificate is added to the cache and the candidates.
					// Certificates from KeyInfo are added as well.
					if ((this is TElXAdESVerifier) && ((this as TElXAdESVerifier).FVerifier != null) && ((this as TElXAdESVerifier).FVerifier is TElXMLVerifier))
					{
						TElXMLVerifier verif = (this as TElXAdESVerifier).FVerifier as TElXMLVerifier;
						if (verif.SignerCertificate != null)
						{
							if (!FCachedCertificates.Contains(verif.SignerCertificate))
								FCachedCertificates.Add(verif.SignerCertificate, true);
							validCerts.Add(verif.SignerCertificate, true);
						}
					}
					if (FKeyInfo != null)
						FKeyInfo.ExtractAllCertificates(validCerts);
				}
				if ((validCerts.Count > 0) && (validCerts.ChainCount > 0)) 
				{
					Cert = validCerts[validCerts.get_Chains(0)];
					// The first chain's certificate is looked up in the cache by SHA-1 hash. The
					// cached instance is returned and remembered, which keeps it valid after the
					// temporary storage is freed. Without a cache match the result stays null.
					i = FCachedCertificates.FindByHashSHA1(Cert.GetHashSHA1());
					if (i >= 0) 
					{
						result = FCachedCertificates[i];
						FCachedSignerCertificate = result;
						return result;
					}
				}
			}
			finally
			{
				object __tempVar0 = validCerts;
				SBUtils.__Global.FreeAndNil(ref __tempVar0);
				validCerts = (TElMemoryCertStorage)__tempVar0;
			}
			return result;
		}

		/// <summary>
		/// Frees the cached OCSP copies, empties the certificate and CRL storages, and forgets the
		/// signer certificate. The next LoadPKICache reloads from the signature.
		/// </summary>
		public void ClearPKICache ( ) 	
		{
			int i, j;
			if (FCachedOCSPResponses != null) 
			{
				j = ((int) FCachedOCSPResponses.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					((TElOCSPResponse) FCachedOCSPResponses[i]).Free();
					FCachedOCSPResponses[i] = null;
				}
			}
			FCachedOCSPResponses.Clear();
			FCachedCRLs.Clear();
			FCachedCertificates.Clear();
			FCachedSignerCertificate = null;
			FCacheLoaded = false;
		}

		/// <summary>
		/// Copies certificates from KeyInfo, the signing certificates and the certified roles into
		/// Certs. Then, by form and version, it adds the certificate values, the certificates
		/// resolved from certificate references, and those in timestamp validation data. Entries
		/// already present are skipped, except for the KeyInfo and signing-certificate exports.
		/// </summary>
		public virtual void ExtractAllCertificates ( TElCustomCertStorage Certs ) 	
		{
			int i, j;
			if (FKeyInfo != null) 
				FKeyInfo.ExtractAllCertificates(Certs);
			if (FSigningCertificates != null) 
				FSigningCertificates.ExportTo(Certs);
			if (!FSignerRole.IsEmpty()) 
			{
				// Errors reading the certified roles are swallowed unless the default handler asks
				// for a rethrow.
				try 
				{
					j = ((int) FSignerRole.CertifiedRoles.Count) - 1;
		 			
					for (i = 0; i <= ((j) - (0)); i ++) 
					{
						TElX509Certificate Cert = FSignerRole.CertifiedRoles[i];
						if (Certs.IndexOf(Cert) < 0)
							Certs.Add(Cert, true);
					}
				}
				catch (Exception E)
				{
					if (SBUtils.__Global.DefaultExceptionHandler(E))
						throw;
				}
			}
			if (FQualifyingProperties == null)
				return;
			// Certificate values are read from form 7 up and reference lists from form 5 up. The
			// attribute authority values need version 3 or higher, and the attribute references
			// need a version other than 1.
			if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(FXAdESForm, 7)) 
			{
				ExtractAllCertificatesFromCertificateValues(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CertificateValues, Certs);
				if (FXAdESVersion >= 3)
					ExtractAllCertificatesFromCertificateValues(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttrAuthoritiesCertValues, Certs);
			}
			if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(FXAdESForm, 5)) 
			{
				if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm))
					ExtractAllCertificatesFromCertIDsV2(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CompleteCertificateRefsV2, Certs);
				else
					ExtractAllCertificatesFromCertIDs(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CompleteCertificateRefs, Certs);
				if (FXAdESVersion != 1) 
				{
					if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm))
						ExtractAllCertificatesFromCertIDsV2(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeCertificateRefsV2, Certs);
					else
						ExtractAllCertificatesFromCertIDs(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeCertificateRefs, Certs);
				}
			}
			if (FXAdESVersion >= 4) 
			{
				TElXMLTimeStampValidationDataList tslist = GetTimeStampValidationDataList();
				j = ((int) tslist.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					ExtractAllCertificatesFromCertificateValues(tslist[i].CertificateValues, Certs);
				}
			}
		}

		/// <summary>
		/// Collects CRLs from revocation values (form 7 and up), from resolved revocation
		/// references (form 5 and up) and from timestamp validation data (version 4 and up).
		/// Entries equal by SameCRL are skipped.
		/// </summary>
		public void ExtractAllCRLs ( TElCustomCRLStorage CRLs ) 	
		{
			if (FQualifyingProperties == null)
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(FXAdESForm, 7)) 
			{
				ExtractAllCRLsFromRevocationValues(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.RevocationValues, CRLs);
				if (FXAdESVersion >= 3)
					ExtractAllCRLsFromRevocationValues(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeRevocationValues, CRLs);
			}
			if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(FXAdESForm, 5)) 
			{
				ExtractAllCRLsFromCompleteRevocationRefs(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CompleteRevocationRefs, CRLs);
				if (FXAdESVersion != 1) 
					ExtractAllCRLsFromCompleteRevocationRefs(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeRevocationRefs, CRLs);
			}
			if (FXAdESVersion >= 4) 
			{
				int i, j;
				TElXMLTimeStampValidationDataList tslist = GetTimeStampValidationDataList();
				j = ((int) tslist.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					ExtractAllCRLsFromRevocationValues(tslist[i].RevocationValues, CRLs);
				}
			}
		}

		/// <summary>
		/// Collects OCSP responses from the same sources as ExtractAllCRLs. New entries are added
		/// as copies made with Assign, and the target list then owns them.
		/// </summary>
		public void ExtractAllOCSPResponses ( ArrayList OCSPResponses ) 	
		{
			if (FQualifyingProperties == null)
				return;
			if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(FXAdESForm, 7)) 
			{
				ExtractAllOCSPResponsesFromRevocationValues(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.RevocationValues, OCSPResponses);
				if (FXAdESVersion >= 3)
					ExtractAllOCSPResponsesFromRevocationValues(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeRevocationValues, OCSPResponses);
			}
			if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(FXAdESForm, 5)) 
			{
				ExtractAllOCSPResponsesFromCompleteRevocationRefs(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.CompleteRevocationRefs, OCSPResponses);
				if (FXAdESVersion != 1) 
					ExtractAllOCSPResponsesFromCompleteRevocationRefs(FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.AttributeRevocationRefs, OCSPResponses);
			}
			if (FXAdESVersion >= 4) 
			{
				int i, j;
				TElXMLTimeStampValidationDataList tslist = GetTimeStampValidationDataList();
				j = ((int) tslist.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					ExtractAllOCSPResponsesFromRevocationValues(tslist[i].RevocationValues, OCSPResponses);
				}
			}
		}
		
		/// <summary>
		/// Seconds to wait in AllowGracePeriod. Zero disables the wait.
		/// </summary>
		public int GracePeriod 
		{
			get { return FGracePeriod; }
			set
			{
				FGracePeriod = value;
			}
		}

		public bool OfflineMode 
		{
			get { return FOfflineMode; }
			set
			{
				FOfflineMode = value;
			}
		}

		public Int16 TimestampCanonicalizationMethod 
		{
			get { return FTimestampCanonicalizationMethod; }
			set
			{
				FTimestampCanonicalizationMethod = value;
			}
		}

		public int XAdESOptions 
		{
			get { return FXAdESOptions; }
			set
			{
				FXAdESOptions = value;
			}
		}

		/// <summary>
		/// DateTime.MinValue, the default, means the current UTC time at each validation.
		/// </summary>
		public DateTime ValidationMoment 
		{
			get { return FValidationMoment; }
			set
			{
				FValidationMoment = value;
			}
		}

		public bool ForceCompleteChainValidation 
		{
			get { return FForceCompleteChainValidation; }
			set
			{
				FForceCompleteChainValidation = value;
			}
		}

		/// <summary>
		/// When true, non-valid chain results no longer stop the Add methods early, and the private
		/// validator relaxes its revocation, validity-period and trust checks.
		/// </summary>
		public bool IgnoreChainValidationErrors 
		{
			get { return FIgnoreChainValidationErrors; }
			set
			{
				FIgnoreChainValidationErrors = value;
			}
		}

		public TElCustomCertStorage TrustedCertificates 
		{
			get { return FTrustedCertificates; }
			set
			{
				SetTrustedCertificates(value);
			}
		}

		public TElCustomCryptoProviderManager CryptoProviderManager 
		{
			get { return FCryptoProviderManager; }
			set
			{
				SetCryptoProviderManager(value);
			}
		}

		/// <summary>
		/// Assigning a validator makes it shared: it is reused as is, not configured, and not freed
		/// by this class.
		/// </summary>
		public TElX509CertificateValidator CertificateValidator 
		{
			get { return FCertificateValidator; }
			set
			{
				SetCertificateValidator(value);
			}
		}
		
		/// <summary>
		/// Events keep multicast delegates, so several handlers can be attached. The Do methods
		/// above invoke the combined delegate when it is not null.
		/// </summary>
		public event TSBXAdESBeforeSaveUnsignedPropertyEvent OnBeforeSaveUnsignedProperty 
		{
			add
			{
				FOnBeforeSaveUnsignedProperty = (TSBXAdESBeforeSaveUnsignedPropertyEvent) Delegate.Combine(FOnBeforeSaveUnsignedProperty, value);
			}
			remove
			{
				FOnBeforeSaveUnsignedProperty = (TSBXAdESBeforeSaveUnsignedPropertyEvent) Delegate.Remove(FOnBeforeSaveUnsignedProperty, value);
			}
		}

		public event TSBXAdESBeforeCertificateValidateEvent OnBeforeCertificateValidate 
		{
			add
			{
				FOnBeforeCertificateValidate = (TSBXAdESBeforeCertificateValidateEvent) Delegate.Combine(FOnBeforeCertificateValidate, value);
			}
			remove
			{
				FOnBeforeCertificateValidate = (TSBXAdESBeforeCertificateValidateEvent) Delegate.Remove(FOnBeforeCertificateValidate, value);
			}
		}

		public event TSBXAdESAfterCertificateValidateEvent OnAfterCertificateValidate 
		{
			add
			{
				FOnAfterCertificateValidate = (TSBXAdESAfterCertificateValidateEvent) Delegate.Combine(FOnAfterCertificateValidate, value);
			}
			remove
			{
				FOnAfterCertificateValidate = (TSBXAdESAfterCertificateValidateEvent) Delegate.Remove(FOnAfterCertificateValidate, value);
			}
		}

		public event TSBXAdESCertificateNeededEvent OnCertificateNeeded 
		{
			add
			{
				FOnCertificateNeeded = (TSBXAdESCertificateNeededEvent) Delegate.Combine(FOnCertificateNeeded, value);
			}
			remove
			{
				FOnCertificateNeeded = (TSBXAdESCertificateNeededEvent) Delegate.Remove(FOnCertificateNeeded, value);
			}
		}

		public event TSBXAdESStoreCertificateEvent OnStoreCertificate 
		{
			add
			{
				FOnStoreCertificate = (TSBXAdESStoreCertificateEvent) Delegate.Combine(FOnStoreCertificate, value);
			}
			remove
			{
				FOnStoreCertificate = (TSBXAdESStoreCertificateEvent) Delegate.Remove(FOnStoreCertificate, value);
			}
		}

		public event TSBXAdESStoreCRLEvent OnStoreCRL 
		{
			add
			{
				FOnStoreCRL = (TSBXAdESStoreCRLEvent) Delegate.Combine(FOnStoreCRL, value);
			}
			remove
			{
				FOnStoreCRL = (TSBXAdESStoreCRLEvent) Delegate.Remove(FOnStoreCRL, value);
			}
		}

		public event TSBXAdESStoreOCSPResponseEvent OnStoreOCSPResponse 
		{
			add
			{
				FOnStoreOCSPResponse = (TSBXAdESStoreOCSPResponseEvent) Delegate.Combine(FOnStoreOCSPResponse, value);
			}
			remove
			{
				FOnStoreOCSPResponse = (TSBXAdESStoreOCSPResponseEvent) Delegate.Remove(FOnStoreOCSPResponse, value);
			}
		}

		/// <summary>
		/// Adds each encapsulated certificate that is not already in Certs. An empty values element
		/// adds nothing.
		/// </summary>
		private void ExtractAllCertificatesFromCertificateValues ( TElXMLCertificateValues CertValues , TElCustomCertStorage Certs ) 	
		{
			int i, j;
			if (!CertValues.IsEmpty()) 
			{
				j = ((int) CertValues.EncapsulatedX509Certificates.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					TElX509Certificate Cert = CertValues.EncapsulatedX509Certificates[i];
					if (Certs.IndexOf(Cert) < 0)
						Certs.Add(Cert, true);
				}
			}
		}

		/// <summary>
		/// Adds CRLs from a values element, skipping ones equal by SameCRL to a CRL already in the
		/// storage.
		/// </summary>
		private void ExtractAllCRLsFromRevocationValues ( TElXMLRevocationValues RevValues , TElCustomCRLStorage CRLs ) 	
		{
			int i, j;
			if (!RevValues.IsEmpty()) 
			{
				j = ((int) RevValues.CRLValues.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					TElAbstractCRL CRL = RevValues.CRLValues[i];
					if (!FindCRLInCRLStorage(CRL, CRLs))
						CRLs.Add(CRL);
				}
			}
		}
		
		/// <summary>
		/// Adds a copy of each OCSP value not already present by EqualsTo. The copies belong to the
		/// target list.
		/// </summary>
		private void ExtractAllOCSPResponsesFromRevocationValues ( TElXMLRevocationValues RevValues , ArrayList OCSPResponses ) 	
		{
			int i, j;
			if (!RevValues.IsEmpty()) 
			{
				j = ((int) RevValues.OCSPValues.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					if (!FindOCSPResponseInOCSPResponseStorage(RevValues.OCSPValues[i], OCSPResponses)) 
					{
						TElOCSPResponse OCSPResponse = new TElOCSPResponse();
						OCSPResponses.Add(OCSPResponse);
						OCSPResponse.Assign(RevValues.OCSPValues[i]);
					}
				}
			}
		}
		
		/// <summary>
		/// Resolves each CertID through DoRetrieveCertificate. A reference that cannot be resolved
		/// leaves Cert null and is skipped.
		/// </summary>
		private void ExtractAllCertificatesFromCertIDs ( TElXMLCompleteCertificateRefs CertRefs , TElCustomCertStorage Certs ) 	
		{
			int i;
			TElX509Certificate Cert = null;
			if (!CertRefs.IsEmpty()) 
			{
				int j = ((int) CertRefs.CertRefs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					TElXMLCertID CertID = CertRefs.CertRefs[i];
					DoRetrieveCertificate(CertID.URI, CertID, ref Cert);
					if ((Cert != null) && (Certs.IndexOf(Cert) < 0))
						Certs.Add(Cert, true);
				}
			}
		}

		/// <summary>
		/// V2 counterpart that resolves by digest only through DoRetrieveCertificateV2.
		/// </summary>
		private void ExtractAllCertificatesFromCertIDsV2 ( TElXMLCertIDListV2 CertRefs , TElCustomCertStorage Certs ) 	
		{
			int i;
			TElX509Certificate Cert = null;
			if (!CertRefs.IsEmpty()) 
			{
				int j = ((int) CertRefs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					TElXMLCertIDV2 CertID = CertRefs[i];
					DoRetrieveCertificateV2(CertID.URI, CertID, ref Cert);
					if ((Cert != null) && (Certs.IndexOf(Cert) < 0))
						Certs.Add(Cert, true);
				}
			}
		}

		/// <summary>
		/// Linear search using SameCRL. An empty storage returns false.
		/// </summary>
		private bool FindCRLInCRLStorage ( TElAbstractCRL CRL , TElCustomCRLStorage CRLs ) 	
		{
			bool result = false;
			int j = ((int) CRLs.Count) - 1;
	 		
			for (int i = 0; i <= ((j) - (0)); i ++) 
			{
				if (CRLs[i].SameCRL(CRL, true)) 
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Resolves each CRL reference through DoRetrieveCRL and adds each resolved CRL that is not
		/// already in the storage.
		/// </summary>
		private void ExtractAllCRLsFromCompleteRevocationRefs ( TElXMLCompleteRevocationRefs RevRefs , TElCustomCRLStorage CRLs ) 	
		{
			int i;
			TElAbstractCRL CRL = null;
			if (!RevRefs.IsEmpty()) 
			{
				int j = ((int) RevRefs.CRLRefs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					TElXMLCRLRef CRLRef = RevRefs.CRLRefs[i];
					DoRetrieveCRL(CRLRef.CRLIdentifier.URI, CRLRef, ref CRL);
					if ((CRL != null) && (!FindCRLInCRLStorage(CRL, CRLs)))
						CRLs.Add(CRL);
				}
			}
		}
		
		/// <summary>
		/// Resolves each OCSP reference through DoRetrieveOCSPResponse and stores a copy of each
		/// new response, so the cache instance is not shared with the target list.
		/// </summary>
		private void ExtractAllOCSPResponsesFromCompleteRevocationRefs ( TElXMLCompleteRevocationRefs RevRefs , ArrayList OCSPResponses ) 	
		{
			int i;
			TElOCSPResponse OCSPResponse = null;
			if (!RevRefs.IsEmpty()) 
			{
				int j = ((int) RevRefs.OCSPRefs.Count) - 1;
		 		
				for (i = 0; i <= ((j) - (0)); i ++) 
				{
					TElXMLOCSPRef OCSPRef = RevRefs.OCSPRefs[i];
					DoRetrieveOCSPResponse(OCSPRef.OCSPIdentifier.URI, OCSPRef, ref OCSPResponse);
					if ((OCSPResponse != null) && (!FindOCSPResponseInOCSPResponseStorage(OCSPResponse, OCSPResponses))) 
					{
						TElOCSPResponse newOCSPResponse = new TElOCSPResponse();
						OCSPResponses.Add(newOCSPResponse);
						newOCSPResponse.Assign(OCSPResponse);
					}
				}
			}
		}
		
		/// <summary>
		/// Linear search using EqualsTo. An empty list returns false.
		/// </summary>
		private bool FindOCSPResponseInOCSPResponseStorage ( TElOCSPResponse OCSPResponse , ArrayList OCSPResponses ) 	
		{
			bool result = false;
			int j = ((int) OCSPResponses.Count) - 1;
	 		
			for (int i = 0; i <= ((j) - (0)); i ++) 
			{
				if (OCSPResponse.EqualsTo((TElOCSPResponse)OCSPResponses[i])) 
				{
					result = true;
					break;
				}
			}
			return result;
		}
	}
}
