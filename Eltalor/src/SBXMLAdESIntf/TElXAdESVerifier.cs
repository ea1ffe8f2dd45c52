/*
 * Reads the XAdES qualifying properties of an XML signature that a TElXMLVerifier has already
 * processed, exposes them, checks every timestamp they carry and can append further unsigned
 * timestamps. The public Load(Verifier) stores the verifier and hands the signature parts to the
 * internal Load. That Load derives the XAdES version and form, collects signing certificates and
 * then fills six lists of TElClientTSPInfo objects through LoadUnsignedSignatureProperties.
 * Validate walks those lists through InternalValidateTimestamps and CheckTimestamp, which match
 * each info back to its XML timestamp element, and then validates the signer certificate. The
 * lists own their items, so each reload goes through ClearTSPInfos first.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.CompilerServices;
using SBUtils;
using SBCustomCertStorage;
using SBX509;
using SBTSPClient;
using SBXMLDefs;
using SBXMLAdES;
using SBXMLCore;
using SBXMLSec;
using SBXMLSig;
using SBXMLUtils;
namespace SBXMLAdESIntf
{
	
	/// <summary>
	/// Verifier side of the XAdES processor. Load must run before the getters, Validate or the
	/// Add*Timestamp methods return meaningful results.
	/// </summary>
	[ToolboxItem(true)]
	internal class TElXAdESVerifier : TElXAdESProcessor
	{
		/// <summary>
		/// Set only by the public Load. Validate returns Reasons 2 unless this is a TElXMLVerifier,
		/// and LoadPKICache adds its signer certificate to the cache.
		/// </summary>
		protected internal TElXMLProcessor FVerifier;
		
		/// <summary>
		/// Optional external certificate store searched first by Load for certificates matching the
		/// cert IDs. It is only referenced here: SetCertStorage assigns it and Destroy does not
		/// free it.
		/// </summary>
		protected internal TElCustomCertStorage FCertStorage;
		/// <summary>
		/// Cert ID lists taken by reference from the signed signature properties during Load.
		/// Destroy sets them to null, and the count getters then report 0.
		/// </summary>
		protected internal TElXMLCertIDList FCertIDs;
		protected internal TElXMLCertIDListV2 FCertIDV2s;
		/// <summary>
		/// Signature timestamp info chosen by LoadUnsignedSignatureProperties. It is an element of
		/// FSignatureTSPInfos, so ClearTSPInfos only drops the reference instead of freeing it.
		/// </summary>
		protected internal TElClientTSPInfo FTSPInfo;
		/// <summary>
		/// Each of these six lists owns its TElClientTSPInfo items, which ClearTSPInfos frees. The
		/// refs-only, sig-and-refs and archive lists hold the older-format entries first, followed
		/// by the V2 or v1.4.1 entries, and CheckTimestamp relies on that order.
		/// </summary>
		protected internal ArrayList FIndividualDataObjectsTSPInfos;
		protected internal ArrayList FAllDataObjectsTSPInfos;
		protected internal ArrayList FSignatureTSPInfos;
		protected internal ArrayList FRefsOnlyTSPInfos;
		protected internal ArrayList FSigAndRefsTSPInfos;
		protected internal ArrayList FArchiveTSPInfos;
		/// <summary>
		/// Earliest time among fully valid signature, sig-and-refs and archive timestamps, filled
		/// in during validation. DateTime.MinValue means no such timestamp has been accepted yet.
		/// </summary>
		protected internal DateTime FCertifiedSigningTime;
		/// <summary>
		/// Latest time among fully valid archive timestamps. It stays DateTime.MinValue until one
		/// is accepted.
		/// </summary>
		protected internal DateTime FLastArchivalTime;
		
		/// <summary>
		/// Frees every timestamp info in all six lists, empties the lists and resets both derived
		/// times. Load and ReloadUnsignedSignatureProperties call it first, because
		/// LoadUnsignedSignatureProperties only appends.
		/// </summary>
		protected internal void ClearTSPInfos()
		{
			this.FTSPInfo = null;
			// Loop pattern used throughout: the bound starts at Count - 1 and the body is skipped
			// when it is negative. For Count 3 the bound becomes 3 and Ind runs 0, 1, 2. An empty
			// list therefore needs no special case.
			var _step1 = this.FIndividualDataObjectsTSPInfos.Count - 1;
			int Ind = 0;
			if (Ind <= _step1)
			{
				_step1++;
				do
				{
					(this.FIndividualDataObjectsTSPInfos[Ind] as TElClientTSPInfo).Free();
					// The slot is nulled before Clear, so no reference to a freed info stays in
					// the list.
					this.FIndividualDataObjectsTSPInfos[Ind] = null;
					Ind++;
				} while (Ind != _step1);
			}
			this.FIndividualDataObjectsTSPInfos.Clear();
			_step1 = this.FAllDataObjectsTSPInfos.Count - 1;
			Ind = 0;
			if (Ind <= _step1)
			{
				_step1++;
				do
				{
					(this.FAllDataObjectsTSPInfos[Ind] as TElClientTSPInfo).Free();
					this.FAllDataObjectsTSPInfos[Ind] = null;
					Ind++;
				} while (Ind != _step1);
			}
			this.FAllDataObjectsTSPInfos.Clear();
			_step1 = this.FSignatureTSPInfos.Count - 1;
			Ind = 0;
			if (Ind <= _step1)
			{
				_step1++;
				do
				{
					(this.FSignatureTSPInfos[Ind] as TElClientTSPInfo).Free();
					this.FSignatureTSPInfos[Ind] = null;
					Ind++;
				} while (Ind != _step1);
			}
			this.FSignatureTSPInfos.Clear();
			_step1 = this.FRefsOnlyTSPInfos.Count - 1;
			Ind = 0;
			if (Ind <= _step1)
			{
				_step1++;
				do
				{
					(this.FRefsOnlyTSPInfos[Ind] as TElClientTSPInfo).Free();
					this.FRefsOnlyTSPInfos[Ind] = null;
					Ind++;
				} while (Ind != _step1);
			}
			this.FRefsOnlyTSPInfos.Clear();
			_step1 = this.FSigAndRefsTSPInfos.Count - 1;
			Ind = 0;
			if (Ind <= _step1)
			{
				_step1++;
				do
				{
					(this.FSigAndRefsTSPInfos[Ind] as TElClientTSPInfo).Free();
					this.FSigAndRefsTSPInfos[Ind] = null;
					Ind++;
				} while (Ind != _step1);
			}
			this.FSigAndRefsTSPInfos.Clear();
			_step1 = this.FArchiveTSPInfos.Count - 1;
			Ind = 0;
			if (Ind <= _step1)
			{
				_step1++;
				do
				{
					(this.FArchiveTSPInfos[Ind] as TElClientTSPInfo).Free();
					this.FArchiveTSPInfos[Ind] = null;
					Ind++;
				} while (Ind != _step1);
			}
			this.FArchiveTSPInfos.Clear();
			// Resetting to MinValue lets the next validation pass rebuild these times from
			// scratch, because InternalValidateTimestamps treats MinValue as unset.
			this.FCertifiedSigningTime = DateTime.MinValue;
			this.FLastArchivalTime = DateTime.MinValue;
		}
		
		/// <summary>
		/// Binds the verifier to the given signature parts and derives everything else from them.
		/// The order matters: stale state is cleared, the version and form are computed, signing
		/// certificates are collected, and only then are the timestamp lists filled.
		/// </summary>
		protected internal void Load(TElXMLQualifyingProperties QProp, 
			TElXMLQualifyingPropertiesReferenceList QPropRefList, 
			TElXMLDOMElement SignedInfo, 
			TElXMLDOMElement SignatureValue, 
			TElXMLKeyInfo KeyInfo, 
			TElXMLReferenceList AReferences, 
			object AObjects)
		{
			var Self = this;
			// Both clears run before any field changes, so timestamps or cached certificates from
			// a previously loaded signature never mix with the new one.
			Self.ClearTSPInfos();
			Self.ClearPKICache();
			this.FQualifyingProperties = QProp;
			// The qualifying properties belong to the signature passed in and are only referenced
			// here.
			this.FOwnQualifyingProperties = false;
			this.FQualifyingPropertiesReferences = QPropRefList;
			this.FSignedInfoElement = SignedInfo;
			this.FSignatureValueElement = SignatureValue;
			this.FKeyInfo = KeyInfo;
			this.FReferences = AReferences;
			this.FObjects = AObjects;
			this.FSigningCertificates.Clear();
			this.FSigningCertificates.CryptoProviderManager = this.FCryptoProviderManager;
			// With no qualifying properties the method stops here. The signing certificate store
			// is already empty and the timestamp lists are cleared, and IsEnabled reports false.
			if (this.FQualifyingProperties == null || this.FQualifyingProperties.IsEmpty())
			{
				return ;
			}
			this.FXAdESVersion = this.FQualifyingProperties.XAdESVersion;
			var UP = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties;
			// A version 3 signature is promoted to 4 as soon as any of the newer unsigned elements
			// is present. For example, version 3 with one ArchiveTimestampsV141 entry yields
			// FXAdESVersion 4.
			if ((this.FXAdESVersion == 3 && (UP.TimeStampValidationDataList != null && UP.TimeStampValidationDataList.Count > 0 || UP.RefsOnlyTimestampsV2 != null && UP.RefsOnlyTimestampsV2.Count > 0 || UP.SigAndRefsTimestampsV2 != null && UP.SigAndRefsTimestampsV2.Count > 0 || UP.ArchiveTimestampsV141 != null && UP.ArchiveTimestampsV141.Count > 0)))
			{
				this.FXAdESVersion = 4;
			}
			var SP = this.FQualifyingProperties.SignedProperties.SignedSignatureProperties;
			this.FProductionPlace = SP.SignatureProductionPlace;
			this.FProductionPlaceV2 = SP.SignatureProductionPlaceV2;
			this.FSignerRole = SP.SignerRole;
			this.FSignerRoleV2 = SP.SignerRoleV2;
			// With no unsigned signature properties, the form is 1 for XAdES version 1 and 3
			// otherwise. Otherwise the form recorded in the unsigned properties is used.
			if (this.FQualifyingProperties.UnsignedProperties.IsEmpty() || this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.IsEmpty())
			{
				if (this.FQualifyingProperties.XAdESVersion == 1)
				{
					this.FXAdESForm = 1;
				}
				else
				{
					this.FXAdESForm = 3;
				}
			}
			else
			{
				this.FXAdESForm = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XAdESForm;
			}
			// Any V2 signed element (SigningCertificateV2, ProductionPlaceV2, SignerRoleV2) maps
			// the form through XAdESFormToExtendedForm. An extended form 15 with neither V2
			// refs-only nor V2 sig-and-refs timestamps is then lowered to 14.
			if (!SP.IsEmpty() && (!SP.SigningCertificateV2.IsEmpty() || !this.FProductionPlaceV2.IsEmpty() || !this.FSignerRoleV2.IsEmpty()))
			{
				this.FXAdESForm = SBXMLAdES.__Global.XAdESFormToExtendedForm(this.FXAdESForm);
				if (this.FXAdESForm == 15 && this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SigAndRefsTimestampsV2.Count == 0 && this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.RefsOnlyTimestampsV2.Count == 0)
				{
					this.FXAdESForm = 14;
				}
			}
			// Form 3 without a signature policy identifier is lowered to 2, and form 10 likewise
			// to 9. Both checks run after the extended-form mapping, so they see the final value.
			if (this.FXAdESForm == 3 && SP.SignaturePolicyIdentifier.IsEmpty())
			{
				this.FXAdESForm = 2;
			}
			if (this.FXAdESForm == 10 && SP.SignaturePolicyIdentifier.IsEmpty())
			{
				this.FXAdESForm = 9;
			}
			// Builds the Included bit mask: 1 signer role, 2 production place, 4 signer role V2, 8
			// production place V2. A signature with a signer role and a V2 production place gives
			// 1 + 8 = 9.
			this.FIncluded = 0;
			if (!this.FSignerRole.IsEmpty())
			{
				this.FIncluded++;
			}
			if (!this.FSignerRoleV2.IsEmpty())
			{
				this.FIncluded += 4;
			}
			if (!this.FProductionPlace.IsEmpty())
			{
				this.FIncluded += 2;
			}
			if (!this.FProductionPlaceV2.IsEmpty())
			{
				this.FIncluded += 8;
			}
			// For an implied policy, PolicyId is null even though a policy identifier element
			// exists.
			if (SP.SignaturePolicyIdentifier.SignaturePolicyImplied)
			{
				this.FPolicyId = null;
			}
			else
			{
				this.FPolicyId = SP.SignaturePolicyIdentifier.SignaturePolicyId;
			}
			// Reading SignedTimeUTC can throw. Exceptions that DefaultExceptionHandler does not
			// ask to rethrow leave SigningTime at DateTime.MinValue instead of aborting the load.
			try
			{
				this.FSigningTime = SP.SignedTimeUTC;
			}
			catch (Exception E)
			{
				if (SBUtils.__Global.DefaultExceptionHandler(E))
				{
					throw ;
				}
				this.FSigningTime = DateTime.MinValue;
			}
			this.FCertIDs = SP.SigningCertificate;
			this.FCertIDV2s = SP.SigningCertificateV2;
			int i;
			// First pass: each certificate in the external store that matches a V1 or a V2 cert ID
			// is added once. The IsPresent check also stops the V2 test from re-adding a
			// certificate the V1 test just added.
			if (this.FCertStorage != null)
			{
				var _step1 = this.FCertStorage.Count - 1;
				i = 0;
				if (i <= _step1)
				{
					_step1++;
					do
					{
						if (this.FCertIDs.HasCertificate(this.FCertStorage[i]) >= 0 && !this.FSigningCertificates.IsPresent(this.FCertStorage[i]))
						{
							this.FSigningCertificates.Add(this.FCertStorage[i], true);
						}
						if (this.FCertIDV2s.HasCertificate(this.FCertStorage[i]) >= 0 && !this.FSigningCertificates.IsPresent(this.FCertStorage[i]))
						{
							this.FSigningCertificates.Add(this.FCertStorage[i], true);
						}
						i++;
					} while (i != _step1);
				}
			}
			// Runs only when fewer certificates were found than there are V1 cert IDs. For 3 IDs
			// and 1 match, every certificate the processor can extract is gathered into a
			// temporary store and matched too.
			if (this.FCertIDs.Count > this.FSigningCertificates.Count)
			{
				var CertStorage = new TElMemoryCertStorage(null);
				try
				{
					Self.ExtractAllCertificates(CertStorage);
					int _step2 = CertStorage.Count - 1;
					i = 0;
					if (i <= _step2)
					{
						_step2++;
						do
						{
							if (this.FCertIDs.HasCertificate(CertStorage[i]) >= 0 && !this.FSigningCertificates.IsPresent(CertStorage[i]))
							{
								this.FSigningCertificates.Add(CertStorage[i], true);
							}
							i++;
						} while (i != _step2);
					}
				}
				finally
				{
					// The temporary store is freed in finally, so it is released even if
					// extraction or matching throws.
					object __tmpCertStorage = CertStorage;
					SBUtils.__Global.FreeAndNil(ref __tmpCertStorage);
					CertStorage = (TElMemoryCertStorage) __tmpCertStorage;
				}
			}
			// Same fallback for V2 cert IDs, with a second extraction into a new temporary store.
			if (this.FCertIDV2s.Count > this.FSigningCertificates.Count)
			{
				var CertStorage = new TElMemoryCertStorage(null);
				try
				{
					Self.ExtractAllCertificates(CertStorage);
					int _step3 = CertStorage.Count - 1;
					i = 0;
					if (i <= _step3)
					{
						_step3++;
						do
						{
							if (this.FCertIDV2s.HasCertificate(CertStorage[i]) >= 0 && !this.FSigningCertificates.IsPresent(CertStorage[i]))
							{
								this.FSigningCertificates.Add(CertStorage[i], true);
							}
							i++;
						} while (i != _step3);
					}
				}
				finally
				{
					object __tmpCertStorage2 = CertStorage;
					SBUtils.__Global.FreeAndNil(ref __tmpCertStorage2);
					CertStorage = (TElMemoryCertStorage) __tmpCertStorage2;
				}
			}
			// Timestamp infos are loaded last, after the signing certificates are known.
			Self.LoadUnsignedSignatureProperties();
			// If the PKI cache was loaded during the steps above, it is dropped so that
			// LoadPKICache rebuilds it from the newly loaded data.
			if (this.FCacheLoaded)
			{
				Self.ClearPKICache();
			}
		}
		
		/// <summary>
		/// Entry point for callers. It accepts only a TElXMLVerifier and stores it before
		/// delegating, so FVerifier is set even if the inner Load throws.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Load(TElXMLProcessor Verifier)
		{
			var Self = this;
			if (!(Verifier is TElXMLVerifier))
			{
				throw new EElXMLAdESError(726295, "Verifier processor expected");
			}
			this.FVerifier = Verifier;
			var Signature = (Verifier as TElXMLVerifier).Signature;
			Self.Load(Signature.QualifyingProperties, Signature.QualifyingPropertiesReferences, Signature.SignedInfo.XMLElement, Signature.SignatureValue.XMLElement, Signature.KeyInfo, (Verifier as TElXMLVerifier).References, Signature.Objects);
		}
		
		/// <summary>
		/// Loads the cache only once per load. It adds the verifier's signer certificate after the
		/// base entries, skipping it when it is already there.
		/// </summary>
		protected override void LoadPKICache()
		{
			if (this.FCacheLoaded)
			{
				return ;
			}
			base.LoadPKICache();
			if (this.FVerifier != null)
			{
				if ((this.FVerifier is TElXMLVerifier) && (this.FVerifier as TElXMLVerifier).SignerCertificate != null)
				{
					if (!this.FCachedCertificates.Contains((this.FVerifier as TElXMLVerifier).SignerCertificate))
					{
						this.FCachedCertificates.Add((this.FVerifier as TElXMLVerifier).SignerCertificate, true);
					}
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the derived state after the unsigned properties are reloaded, so the cache and
		/// timestamp lists mirror the current XML. The clears come first because loading appends.
		/// </summary>
		protected override void ReloadUnsignedSignatureProperties()
		{
			var Self = this;
			base.ReloadUnsignedSignatureProperties();
			Self.ClearPKICache();
			Self.ClearTSPInfos();
			Self.LoadUnsignedSignatureProperties();
		}
		
		/// <summary>
		/// Converts every timestamp element into TSP infos, then picks the signature timestamp
		/// exposed by the Timestamp property. That choice depends on FXAdESVersion, and Index stays
		/// -1 for any version other than 1 to 4.
		/// </summary>
		protected internal void LoadUnsignedSignatureProperties()
		{
			var Self = this;
			string URI = null;
			// The Id attribute of SignatureValue is what a version 1 or 2 signature timestamp must
			// reference to be chosen.
			var SignatureValueId = this.FSignatureValueElement["Id"];
			var SP = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties;
			Self.LoadTimestampInfos(this.FIndividualDataObjectsTSPInfos, this.FQualifyingProperties.SignedProperties.SignedDataObjectProperties.IndividualDataObjectsTimestamps);
			Self.LoadTimestampInfos(this.FAllDataObjectsTSPInfos, this.FQualifyingProperties.SignedProperties.SignedDataObjectProperties.AllDataObjectsTimestamps);
			Self.LoadTimestampInfos(this.FSignatureTSPInfos, SP.SignatureTimestamps);
			Self.LoadTimestampInfos(this.FRefsOnlyTSPInfos, SP.RefsOnlyTimestamps);
			// The V1 and V2 lists go into the same TSP list, V1 first. CheckTimestamp maps an
			// index back to an element by walking the V1 list before the V2 list.
			Self.LoadTimestampInfos(this.FRefsOnlyTSPInfos, SP.RefsOnlyTimestampsV2);
			Self.LoadTimestampInfos(this.FSigAndRefsTSPInfos, SP.SigAndRefsTimestamps);
			Self.LoadTimestampInfos(this.FSigAndRefsTSPInfos, SP.SigAndRefsTimestampsV2);
			Self.LoadTimestampInfos(this.FArchiveTSPInfos, SP.ArchiveTimestamps);
			Self.LoadTimestampInfos(this.FArchiveTSPInfos, SP.ArchiveTimestampsV141);
			var TimestampList = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps;
			int Index = -1;
			switch (this.FXAdESVersion)
			{
				case 1:
					var _step1 = TimestampList.Count - 1;
					int i = 0;
					if (i <= _step1)
					{
						_step1++;
						do
						{
							{
								var _step2 = (TimestampList[i] as TElXMLTimestamp).HashDataInfos.Count - 1;
								int j = 0;
								if (j <= _step2)
								{
									_step2++;
									do
									{
										// Version 1: a timestamp is chosen when any HashDataInfo
										// URI is a local reference to the SignatureValue Id.
										if (SBXMLUtils.__Global.ExtractIdFromLocalURI((TimestampList[i] as TElXMLTimestamp).HashDataInfos[j].URI, out URI) && URI == SignatureValueId)
										{
											Index = i;
											// This break leaves only the inner loop; the Index
											// check below then leaves the outer one, so the first
											// matching timestamp wins.
											break;
										}
										j++;
									} while (j != _step2);
								}
							}
							if (Index >= 0)
							{
								break;
							}
							i++;
						} while (i != _step1);
					}
					break;
				case 2:
					var _step3 = TimestampList.Count - 1;
					i = 0;
					if (i <= _step3)
					{
						_step3++;
						do
						{
							{
								var _step4 = (TimestampList[i] as TElXMLTimestamp_v1_2_2).Includes.Count - 1;
								int j = 0;
								if (j <= _step4)
								{
									_step4++;
									do
									{
										// Version 2: the same match, but through the Includes of
										// each v1.2.2 timestamp.
										if (SBXMLUtils.__Global.ExtractIdFromLocalURI((TimestampList[i] as TElXMLTimestamp_v1_2_2).Includes[j].URI, out URI) && URI == SignatureValueId)
										{
											Index = i;
											break;
										}
										j++;
									} while (j != _step4);
								}
							}
							if (Index >= 0)
							{
								break;
							}
							i++;
						} while (i != _step3);
					}
					break;
				case 3:
				case 4:
					var _step5 = TimestampList.Count - 1;
					i = 0;
					if (i <= _step5)
					{
						_step5++;
						do
						{
							// Versions 3 and 4: a timestamp without explicit Includes sets Index
							// to 0. The first signature timestamp info is therefore chosen
							// whenever any such timestamp exists.
							if ((TimestampList[i] as TElXMLGenericTimestamp).Includes.Count == 0)
							{
								Index = 0;
							}
							i++;
						} while (i != _step5);
					}
					break;
			}
			// The count check keeps a found element index from reading past the TSP info list.
			if (Index >= 0 && this.FSignatureTSPInfos.Count > Index)
			{
				this.FTSPInfo = this.FSignatureTSPInfos[Index] as TElClientTSPInfo;
			}
			SBUtils.__Global.ReleaseString(ref SignatureValueId);
			SBUtils.__Global.ReleaseString(ref URI);
		}
		
		/// <summary>
		/// Validates all six lists into one result. Each list gets its own pair of Reasons bits,
		/// with the incomplete bit always double the invalid bit: 65536/131072 individual data
		/// objects, 262144/524288 all data objects, up to 67108864/134217728 archive.
		/// </summary>
		protected internal TSBXAdESValidity InternalValidateTimestamps(ref int Reasons)
		{
			var Self = this;
			TSBXAdESValidity Result = TSBXAdESValidity.xsvValid;
			DateTime paramFirst = DateTime.MinValue;
			DateTime paramLast = DateTime.MinValue;
			// The data-object and refs-only lists write their times into throwaway locals. Only
			// the signature, sig-and-refs and archive lists feed FCertifiedSigningTime, and only
			// the archive list feeds FLastArchivalTime.
			Self.InternalValidateTimestamps(this.FIndividualDataObjectsTSPInfos, ref Result, ref paramFirst, ref paramLast, 65536, 131072, ref Reasons);
			Self.InternalValidateTimestamps(this.FAllDataObjectsTSPInfos, ref Result, ref paramFirst, ref paramLast, 262144, 524288, ref Reasons);
			Self.InternalValidateTimestamps(this.FSignatureTSPInfos, ref Result, ref this.FCertifiedSigningTime, ref paramLast, 1048576, 2097152, ref Reasons);
			Self.InternalValidateTimestamps(this.FRefsOnlyTSPInfos, ref Result, ref paramFirst, ref paramLast, 4194304, 8388608, ref Reasons);
			Self.InternalValidateTimestamps(this.FSigAndRefsTSPInfos, ref Result, ref this.FCertifiedSigningTime, ref paramLast, 16777216, 33554432, ref Reasons);
			Self.InternalValidateTimestamps(this.FArchiveTSPInfos, ref Result, ref this.FCertifiedSigningTime, ref this.FLastArchivalTime, 67108864, 134217728, ref Reasons);
			return Result;
		}
		
		/// <summary>
		/// Enabled means qualifying properties were loaded and are not empty.
		/// </summary>
		protected internal bool GetIsEnabled()
		{
			return this.FQualifyingProperties != null && !this.FQualifyingProperties.IsEmpty();
		}
		
		/// <summary>
		/// Returns 0 before Load and after Destroy, when the list reference is null.
		/// </summary>
		protected internal int GetCertIDCount()
		{
			int Result;
			if (this.FCertIDs != null)
			{
				Result = this.FCertIDs.Count;
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
		
		protected internal int GetCertIDV2Count()
		{
			int Result;
			if (this.FCertIDV2s != null)
			{
				Result = this.FCertIDV2s.Count;
			}
			else
			{
				Result = 0;
			}
			return Result;
		}
		
		/// <summary>
		/// Only stores the reference; Load reads it on the next call.
		/// </summary>
		protected internal void SetCertStorage(TElCustomCertStorage Value)
		{
			if (this.FCertStorage != Value)
			{
				this.FCertStorage = Value;
			}
		}
		
		protected internal int GetIndividualDataObjectsTimestampCount()
		{
			return this.FIndividualDataObjectsTSPInfos.Count;
		}
		
		protected internal int GetAllDataObjectsTimestampCount()
		{
			return this.FAllDataObjectsTSPInfos.Count;
		}
		
		protected internal int GetSignatureTimestampCount()
		{
			return this.FSignatureTSPInfos.Count;
		}
		
		protected internal int GetRefsOnlyTimestampCount()
		{
			return this.FRefsOnlyTSPInfos.Count;
		}
		
		protected internal int GetSigAndRefsTimestampCount()
		{
			return this.FSigAndRefsTSPInfos.Count;
		}
		
		protected internal int GetArchiveTimestampCount()
		{
			return this.FArchiveTSPInfos.Count;
		}
		
		/// <summary>
		/// Out-of-range indices, including negative ones, and a null list all raise EElXMLAdESError
		/// instead of returning null. The other indexed getters below follow the same rule.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElXMLCertID GetCertID(int Index)
		{
			TElXMLCertID Result;
			if (this.FCertIDs != null && Index >= 0 && Index < this.FCertIDs.Count)
			{
				Result = this.FCertIDs[Index];
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return Result;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElXMLCertIDV2 GetCertIDV2(int Index)
		{
			TElXMLCertIDV2 Result;
			if (this.FCertIDV2s != null && Index >= 0 && Index < this.FCertIDV2s.Count)
			{
				Result = this.FCertIDV2s[Index];
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return Result;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElClientTSPInfo GetIndividualDataObjectsTimestamp(int Index)
		{
			TElClientTSPInfo Result;
			if (Index >= 0 && Index < this.FIndividualDataObjectsTSPInfos.Count)
			{
				Result = this.FIndividualDataObjectsTSPInfos[Index] as TElClientTSPInfo;
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return Result;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElClientTSPInfo GetAllDataObjectsTimestamp(int Index)
		{
			TElClientTSPInfo Result;
			if (Index >= 0 && Index < this.FAllDataObjectsTSPInfos.Count)
			{
				Result = this.FAllDataObjectsTSPInfos[Index] as TElClientTSPInfo;
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return Result;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElClientTSPInfo GetSignatureTimestamp(int Index)
		{
			TElClientTSPInfo Result;
			if (Index >= 0 && Index < this.FSignatureTSPInfos.Count)
			{
				Result = this.FSignatureTSPInfos[Index] as TElClientTSPInfo;
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return Result;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElClientTSPInfo GetRefsOnlyTimestamp(int Index)
		{
			TElClientTSPInfo Result;
			if (Index >= 0 && Index < this.FRefsOnlyTSPInfos.Count)
			{
				Result = this.FRefsOnlyTSPInfos[Index] as TElClientTSPInfo;
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return Result;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElClientTSPInfo GetSigAndRefsTimestamp(int Index)
		{
			TElClientTSPInfo Result;
			if (Index >= 0 && Index < this.FSigAndRefsTSPInfos.Count)
			{
				Result = this.FSigAndRefsTSPInfos[Index] as TElClientTSPInfo;
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return Result;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TElClientTSPInfo GetArchiveTimestamp(int Index)
		{
			TElClientTSPInfo Result;
			if (Index >= 0 && Index < this.FArchiveTSPInfos.Count)
			{
				Result = this.FArchiveTSPInfos[Index] as TElClientTSPInfo;
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return Result;
		}
		
		/// <summary>
		/// Creates the signing certificate store this object owns and the six empty lists.
		/// ClearTSPInfos and Load dereference them, so they must exist before either runs.
		/// </summary>
		public TElXAdESVerifier(Component AOwner) : base()
		{
			this.FSigningCertificates = new TElMemoryCertStorage(null);
			this.FOwnSigningCertificates = true;
			this.FIndividualDataObjectsTSPInfos = new ArrayList();
			this.FAllDataObjectsTSPInfos = new ArrayList();
			this.FSignatureTSPInfos = new ArrayList();
			this.FRefsOnlyTSPInfos = new ArrayList();
			this.FSigAndRefsTSPInfos = new ArrayList();
			this.FArchiveTSPInfos = new ArrayList();
			this.FCertifiedSigningTime = DateTime.MinValue;
			this.FLastArchivalTime = DateTime.MinValue;
		}
		
		public TElXAdESVerifier() : this(null)
		{
		}
		
		/// <summary>
		/// Drops the borrowed references, then frees the owned objects. ClearTSPInfos must run
		/// before the lists themselves are freed, because it frees the items they hold.
		/// </summary>
		public override void Destroy()
		{
			var Self = this;
			this.FCertIDs = null;
			this.FCertIDV2s = null;
			this.FPolicyId = null;
			this.FProductionPlace = null;
			this.FProductionPlaceV2 = null;
			this.FSignerRole = null;
			this.FSignerRoleV2 = null;
			this.FQualifyingPropertiesReferences = null;
			object __tmpFSigningCertificates = this.FSigningCertificates;
			SBUtils.__Global.FreeAndNil(ref __tmpFSigningCertificates);
			this.FSigningCertificates = (TElCustomCertStorage) __tmpFSigningCertificates;
			Self.ClearTSPInfos();
			object __tmpFIndividualDataObjectsTSPInfos = this.FIndividualDataObjectsTSPInfos;
			SBUtils.__Global.FreeAndNil(ref __tmpFIndividualDataObjectsTSPInfos);
			this.FIndividualDataObjectsTSPInfos = (ArrayList) __tmpFIndividualDataObjectsTSPInfos;
			object __tmpFAllDataObjectsTSPInfos = this.FAllDataObjectsTSPInfos;
			SBUtils.__Global.FreeAndNil(ref __tmpFAllDataObjectsTSPInfos);
			this.FAllDataObjectsTSPInfos = (ArrayList) __tmpFAllDataObjectsTSPInfos;
			object __tmpFSignatureTSPInfos = this.FSignatureTSPInfos;
			SBUtils.__Global.FreeAndNil(ref __tmpFSignatureTSPInfos);
			this.FSignatureTSPInfos = (ArrayList) __tmpFSignatureTSPInfos;
			object __tmpFRefsOnlyTSPInfos = this.FRefsOnlyTSPInfos;
			SBUtils.__Global.FreeAndNil(ref __tmpFRefsOnlyTSPInfos);
			this.FRefsOnlyTSPInfos = (ArrayList) __tmpFRefsOnlyTSPInfos;
			object __tmpFSigAndRefsTSPInfos = this.FSigAndRefsTSPInfos;
			SBUtils.__Global.FreeAndNil(ref __tmpFSigAndRefsTSPInfos);
			this.FSigAndRefsTSPInfos = (ArrayList) __tmpFSigAndRefsTSPInfos;
			object __tmpFArchiveTSPInfos = this.FArchiveTSPInfos;
			SBUtils.__Global.FreeAndNil(ref __tmpFArchiveTSPInfos);
			this.FArchiveTSPInfos = (ArrayList) __tmpFArchiveTSPInfos;
			// The base teardown runs last, after this class has released what it added.
			base.Destroy();
		}
		
		/// <summary>
		/// Counter-signing needs a signer processor and qualifying properties that already have an
		/// XML element, which means the signature has been computed.
		/// </summary>
		public override void AddCounterSignature(TElXMLProcessor Signer, TElXMLCustomFormatter Formatter)
		{
			if (!(Signer is TElXMLSigner))
			{
				throw new EElXMLAdESError(726287, "Signer processor expected");
			}
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null))
			{
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			}
			base.AddCounterSignature(Signer, Formatter);
		}
		
		/// <summary>
		/// Each Add*Timestamp method passes a category to AddUnsignedPropertiesTimestamp: 1
		/// signature, 2 refs-only, 64 refs-only V2, 3 sig-and-refs, 65 sig-and-refs V2, 7 archive.
		/// CheckTimestamp uses the same values.
		/// </summary>
		public override int AddSignatureTimestamp(TElCustomTSPClient ATSPClient, TElXMLCustomFormatter Formatter)
		{
			var Self = this;
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null))
			{
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			}
			return Self.AddUnsignedPropertiesTimestamp(ATSPClient, 1, Formatter);
		}
		
		public override int AddRefsOnlyTimestamp(TElCustomTSPClient ATSPClient, TElXMLCustomFormatter Formatter)
		{
			var Self = this;
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null))
			{
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			}
			return Self.AddUnsignedPropertiesTimestamp(ATSPClient, 2, Formatter);
		}
		
		public int AddRefsOnlyTimestampV2(TElCustomTSPClient ATSPClient)
		{
			var Self = this;
			return Self.AddRefsOnlyTimestampV2(ATSPClient, null);
		}
		
		/// <summary>
		/// UpgradeToXAdESv141 runs before the property check. It throws for versions other than 3
		/// and 4, and it leaves version 4 in place even if the check that follows throws.
		/// </summary>
		public int AddRefsOnlyTimestampV2(TElCustomTSPClient ATSPClient, TElXMLCustomFormatter Formatter)
		{
			var Self = this;
			Self.UpgradeToXAdESv141();
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null))
			{
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			}
			return Self.AddUnsignedPropertiesTimestamp(ATSPClient, 64, Formatter);
		}
		
		public override int AddSigAndRefsTimestamp(TElCustomTSPClient ATSPClient, TElXMLCustomFormatter Formatter)
		{
			var Self = this;
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null))
			{
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			}
			return Self.AddUnsignedPropertiesTimestamp(ATSPClient, 3, Formatter);
		}
		
		public int AddSigAndRefsTimestampV2(TElCustomTSPClient ATSPClient)
		{
			var Self = this;
			return Self.AddSigAndRefsTimestampV2(ATSPClient, null);
		}
		
		public int AddSigAndRefsTimestampV2(TElCustomTSPClient ATSPClient, TElXMLCustomFormatter Formatter)
		{
			var Self = this;
			Self.UpgradeToXAdESv141();
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null))
			{
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			}
			return Self.AddUnsignedPropertiesTimestamp(ATSPClient, 65, Formatter);
		}
		
		public override int AddArchiveTimestamp(TElCustomTSPClient ATSPClient, TElXMLCustomFormatter Formatter)
		{
			var Self = this;
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null))
			{
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			}
			return Self.AddUnsignedPropertiesTimestamp(ATSPClient, 7, Formatter);
		}
		
		public int AddArchiveTimestampV141(TElCustomTSPClient ATSPClient)
		{
			var Self = this;
			return Self.AddArchiveTimestampV141(ATSPClient, null);
		}
		
		/// <summary>
		/// Uses the same category 7 as AddArchiveTimestamp. The only difference in this method is
		/// the version being raised to 4 just before.
		/// </summary>
		public int AddArchiveTimestampV141(TElCustomTSPClient ATSPClient, TElXMLCustomFormatter Formatter)
		{
			var Self = this;
			Self.UpgradeToXAdESv141();
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null))
			{
				throw new EElXMLAdESError(726285, "QualifyingProperties object not found (or signature is not calculated).");
			}
			return Self.AddUnsignedPropertiesTimestamp(ATSPClient, 7, Formatter);
		}
		
		/// <summary>
		/// Gathers the infos of all six lists into one temporary list, in list order, and passes it
		/// to the base overload. The temporary list is released in finally.
		/// </summary>
		public override TSBXAdESValidity AddTimestampValidationData(TElXMLCustomFormatter Formatter)
		{
			var Self = this;
			var Info = new ArrayList();
			try
			{
				Self.InternalFill(this.FIndividualDataObjectsTSPInfos, Info);
				Self.InternalFill(this.FAllDataObjectsTSPInfos, Info);
				Self.InternalFill(this.FSignatureTSPInfos, Info);
				Self.InternalFill(this.FRefsOnlyTSPInfos, Info);
				Self.InternalFill(this.FSigAndRefsTSPInfos, Info);
				Self.InternalFill(this.FArchiveTSPInfos, Info);
				return Self.AddTimestampValidationData(Info, "", Formatter);
			}
			finally
			{
				object __tmpInfo = Info;
				SBUtils.__Global.FreeAndNil(ref __tmpInfo);
				Info = (ArrayList) __tmpInfo;
			}
		}
		
		/// <summary>
		/// Finds Info by reference in the six lists, checked in a fixed order, and remembers its
		/// XML list and category: 16 individual, 8 all data objects, 1 signature, 2 refs-only, 3
		/// sig-and-refs, 7 archive. An info found in none of them yields false.
		/// </summary>
		public bool CheckTimestamp(TElClientTSPInfo Info)
		{
			var Self = this;
			string URI = null;
			bool Result = false;
			int Index = -1;
			TElXMLCustomTimestampList TimestampList = null;
			int TimestampCategory = 0;
			TElXMLCustomTimestampList TimestampListV2 = null;
			int _step1 = this.FIndividualDataObjectsTSPInfos.Count - 1;
			int i = 0;
			if (i <= _step1)
			{
				_step1++;
				do
				{
					if ((this.FIndividualDataObjectsTSPInfos[i] as TElClientTSPInfo) == Info)
					{
						TimestampList = this.FQualifyingProperties.SignedProperties.SignedDataObjectProperties.IndividualDataObjectsTimestamps;
						TimestampCategory = 16;
						Index = i;
						break;
					}
					i++;
				} while (i != _step1);
			}
			if (Index < 0)
			{
				int _step2 = this.FAllDataObjectsTSPInfos.Count - 1;
				i = 0;
				if (i <= _step2)
				{
					_step2++;
					do
					{
						if ((this.FAllDataObjectsTSPInfos[i] as TElClientTSPInfo) == Info)
						{
							TimestampList = this.FQualifyingProperties.SignedProperties.SignedDataObjectProperties.AllDataObjectsTimestamps;
							TimestampCategory = 8;
							Index = i;
							break;
						}
						i++;
					} while (i != _step2);
				}
			}
			if (Index < 0)
			{
				int _step3 = this.FSignatureTSPInfos.Count - 1;
				i = 0;
				if (i <= _step3)
				{
					_step3++;
					do
					{
						if ((this.FSignatureTSPInfos[i] as TElClientTSPInfo) == Info)
						{
							TimestampList = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps;
							TimestampCategory = 1;
							Index = i;
							break;
						}
						i++;
					} while (i != _step3);
				}
			}
			if (Index < 0)
			{
				int _step4 = this.FRefsOnlyTSPInfos.Count - 1;
				i = 0;
				if (i <= _step4)
				{
					_step4++;
					do
					{
						if ((this.FRefsOnlyTSPInfos[i] as TElClientTSPInfo) == Info)
						{
							TimestampList = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.RefsOnlyTimestamps;
							TimestampListV2 = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.RefsOnlyTimestampsV2;
							TimestampCategory = 2;
							Index = i;
							break;
						}
						i++;
					} while (i != _step4);
				}
			}
			if (Index < 0)
			{
				int _step5 = this.FSigAndRefsTSPInfos.Count - 1;
				i = 0;
				if (i <= _step5)
				{
					_step5++;
					do
					{
						if ((this.FSigAndRefsTSPInfos[i] as TElClientTSPInfo) == Info)
						{
							TimestampList = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SigAndRefsTimestamps;
							TimestampListV2 = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SigAndRefsTimestampsV2;
							TimestampCategory = 3;
							Index = i;
							break;
						}
						i++;
					} while (i != _step5);
				}
			}
			if (Index < 0)
			{
				int _step6 = this.FArchiveTSPInfos.Count - 1;
				i = 0;
				if (i <= _step6)
				{
					_step6++;
					do
					{
						if ((this.FArchiveTSPInfos[i] as TElClientTSPInfo) == Info)
						{
							TimestampList = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.ArchiveTimestamps;
							TimestampListV2 = this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.ArchiveTimestampsV141;
							TimestampCategory = 7;
							Index = i;
							break;
						}
						i++;
					} while (i != _step6);
				}
			}
			if (Index < 0)
			{
				return Result;
			}
			TElXMLCustomTimestamp Timestamp = null;
			// In generic lists one element can hold several infos, so the flat index is reduced by
			// each element's TimestampInfoCount. Example: V1 counts 2 and 1 with Index 3 leave
			// Index 0 past the V1 list, and the walk continues into the V2 list.
			if (TimestampList is TElXMLGenericTimestampList)
			{
				var TSpList = TimestampList as TElXMLGenericTimestampList;
				i = 0;
				while(!(i >= TSpList.Count || TSpList[i].TimestampInfoCount > Index))
				{
					Index -= TSpList[i].TimestampInfoCount;
					i++;
				}
				if (i < TSpList.Count)
				{
					Timestamp = TSpList[i];
				}
				else
				{
					TSpList = TimestampListV2 as TElXMLGenericTimestampList;
					i = 0;
					while(!(i >= TSpList.Count || TSpList[i].TimestampInfoCount > Index))
					{
						Index -= TSpList[i].TimestampInfoCount;
						i++;
					}
					if (i < TSpList.Count)
					{
						Timestamp = TSpList[i];
						// A match in the V2 list switches the category to its V2 value: 2 becomes
						// 64, 3 becomes 65 and 7 becomes 39.
						if (TimestampCategory == 2)
						{
							TimestampCategory = 64;
						}
						else
							if (TimestampCategory == 3)
						{
							TimestampCategory = 65;
						}
						else
							if (TimestampCategory == 7)
						{
							TimestampCategory = 39;
						}
					}
				}
			}
			else
				if (Index < TimestampList.Count)
			{
				Timestamp = TimestampList[Index];
			}
			if (Timestamp == null)
			{
				return Result;
			}
			// The document element is the scope for resolving local Id references. An empty URI
			// covers the whole document.
			var Root = this.FQualifyingProperties.XMLElement.OwnerDocument.DocumentElement;
			if (Root == null)
			{
				return Result;
			}
			switch (this.FXAdESVersion)
			{
				// Version 1: each HashDataInfo gets its node resolved, with an empty URI meaning
				// the root. Non-local URIs are left unresolved, and the timestamp element then
				// checks itself.
				case 1:
					if (!(Timestamp is TElXMLTimestamp))
					{
						return Result;
					}
					var Timestamp1 = Timestamp as TElXMLTimestamp;
					var _step7 = Timestamp1.HashDataInfos.Count - 1;
					i = 0;
					if (i <= _step7)
					{
						_step7++;
						do
						{
							string TempValue = Timestamp1.HashDataInfos[i].URI;
							int _step8;
							if (TempValue != null)
							{
								_step8 = TempValue.Length;
							}
							else
							{
								_step8 = 0;
							}
							if (_step8 == 0)
							{
								Timestamp1.HashDataInfos[i].URINode = Root;
							}
							else if (SBXMLUtils.__Global.ExtractIdFromLocalURI(Timestamp1.HashDataInfos[i].URI, out URI) && URI != null && URI.Length > 0)
							{
								Timestamp1.HashDataInfos[i].URINode = SBXMLUtils.__Global.FindElementById(Root, URI);
							}
							i++;
						} while (i != _step7);
					}
					Result = Timestamp1.CheckTimestamp(Info, this.FCryptoProviderManager, null);
					break;
				// Version 2 resolves Includes in the same way as version 1.
				case 2:
					if (!(Timestamp is TElXMLTimestamp_v1_2_2))
					{
						return Result;
					}
					var Timestamp2 = Timestamp as TElXMLTimestamp_v1_2_2;
					var _step9 = Timestamp2.Includes.Count - 1;
					i = 0;
					if (i <= _step9)
					{
						_step9++;
						do
						{
							string TempValue = Timestamp2.Includes[i].URI;
							int _step10;
							if (TempValue != null)
							{
								_step10 = TempValue.Length;
							}
							else
							{
								_step10 = 0;
							}
							if (_step10 == 0)
							{
								Timestamp2.Includes[i].URINode = Root;
							}
							else if (SBXMLUtils.__Global.ExtractIdFromLocalURI(Timestamp2.Includes[i].URI, out URI) && URI != null && URI.Length > 0)
							{
								Timestamp2.Includes[i].URINode = SBXMLUtils.__Global.FindElementById(Root, URI);
							}
							i++;
						} while (i != _step9);
					}
					Result = Timestamp2.CheckTimestamp(Info, this.FCryptoProviderManager, null);
					break;
				case 3:
				case 4:
					if (!(Timestamp is TElXMLGenericTimestamp))
					{
						return Result;
					}
					var Timestamp3 = Timestamp as TElXMLGenericTimestamp;
					var _step11 = Timestamp3.Includes.Count - 1;
					i = 0;
					if (i <= _step11)
					{
						_step11++;
						do
						{
							// Versions 3 and 4: an Include that refers to referenced data is bound
							// to the signature Reference with the same ID. The element lookup is
							// used only when it does not refer to referenced data or no Reference
							// matched.
							if (SBXMLUtils.__Global.ExtractIdFromLocalURI(Timestamp3.Includes[i].URI, out URI) && URI != null && URI.Length > 0)
							{
								if (Timestamp3.Includes[i].ReferencedData)
								{
									var _step12 = this.FReferences.Count - 1;
									int j = 0;
									if (j <= _step12)
									{
										_step12++;
										do
										{
											if (this.FReferences.get_ReferenceDefault(j).ID == URI)
											{
												Timestamp3.Includes[i].URIReference = this.FReferences.get_ReferenceDefault(j);
												break;
											}
											j++;
										} while (j != _step12);
									}
								}
								if (Timestamp3.Includes[i].ReferencedData == false || Timestamp3.Includes[i].URIReference == null)
								{
									Timestamp3.Includes[i].URINode = SBXMLUtils.__Global.FindElementById(Root, URI);
								}
							}
							i++;
						} while (i != _step11);
					}
					// With explicit Includes, the timestamp checks what they point to. Otherwise
					// the covered data is rebuilt below from the category.
					if (Timestamp3.Includes.Count > 0)
					{
						Result = Timestamp3.CheckTimestamp(Info, this.FCryptoProviderManager, null);
						break;
					}
					Timestamp3.CryptoProviderManager = this.FCryptoProviderManager;
					TElXMLNodeSet UnsignedObjects = null;
					// Unsigned objects are gathered for every category except the two data-object
					// ones. The node set is freed in the finally block.
					if (TimestampCategory != 16 && TimestampCategory != 8)
					{
						UnsignedObjects = Self.GetUnsignedObjectsForTimestamping(this.FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties, Timestamp3, TimestampCategory);
					}
					try
					{
						Timestamp3.StartTimestampCheck(Info);
						// The (category & 7) == 7 test matches 7 and 39, the archive categories.
						// With 8 (all data objects), every signature reference is hashed in order.
						// Categories 1, 2, 3, 64 and 65 add no references here.
						if ((TimestampCategory & 7) == 7 || TimestampCategory == 8)
						{
							var _step13 = this.FReferences.Count - 1;
							i = 0;
							if (i <= _step13)
							{
								_step13++;
								do
								{
									bool Skip = false;
									// An all-data-objects timestamp must not cover the
									// SignedProperties it lives in. A reference is skipped when
									// its resolved node, or the element its local Id resolves to,
									// is the SignedProperties element.
									if (TimestampCategory == 8)
									{
										if (this.FReferences.get_ReferenceDefault(i).URINode == this.FQualifyingProperties.SignedProperties.XMLElement)
										{
											Skip = true;
										}
										else if (this.FReferences.get_ReferenceDefault(i).IsURIResolved() == false && SBXMLUtils.__Global.ExtractIdFromLocalURI(this.FReferences.get_ReferenceDefault(i).URI, out URI) && URI != null && URI.Length > 0 && SBXMLUtils.__Global.FindElementById(Root, URI) == this.FQualifyingProperties.SignedProperties.XMLElement)
										{
											Skip = true;
										}
									}
									if (!Skip)
									{
										Timestamp3.AddTimestampData(this.FReferences.get_ReferenceDefault(i));
									}
									i++;
								} while (i != _step13);
							}
						}
						if (TimestampCategory != 16 && TimestampCategory != 8)
						{
							var _step14 = UnsignedObjects.Count - 1;
							i = 0;
							if (i <= _step14)
							{
								_step14++;
								do
								{
									Timestamp3.AddTimestampData(UnsignedObjects[i]);
									i++;
								} while (i != _step14);
							}
						}
						Result = Timestamp3.FinishTimestampCheck();
					}
					finally
					{
						object __tmpUnsignedObjects = UnsignedObjects;
						SBUtils.__Global.FreeAndNil(ref __tmpUnsignedObjects);
						UnsignedObjects = (TElXMLNodeSet) __tmpUnsignedObjects;
					}
					break;
			}
			SBUtils.__Global.ReleaseString(ref URI);
			return Result;
		}
		
		/// <summary>
		/// After the base certificates, adds certificates only from timestamp infos whose
		/// LastValidationResult is 0. IndexOf prevents duplicates.
		/// </summary>
		public override void ExtractAllCertificates(TElCustomCertStorage Certs)
		{
			var Self = this;
			base.ExtractAllCertificates(Certs);
			Self.InternalExtract(this.FIndividualDataObjectsTSPInfos, Certs);
			Self.InternalExtract(this.FAllDataObjectsTSPInfos, Certs);
			Self.InternalExtract(this.FSignatureTSPInfos, Certs);
			Self.InternalExtract(this.FRefsOnlyTSPInfos, Certs);
			Self.InternalExtract(this.FSigAndRefsTSPInfos, Certs);
			Self.InternalExtract(this.FArchiveTSPInfos, Certs);
		}
		
		/// <summary>
		/// Version 4 is a no-op, version 3 becomes 4, and any other version raises an error.
		/// </summary>
		public void UpgradeToXAdESv141()
		{
			if (this.FXAdESVersion == 4)
			{
				return ;
			}
			if (this.FXAdESVersion != 3)
			{
				throw new EElXMLAdESError(726273, "Invalid XAdES version");
			}
			this.FXAdESVersion = 4;
		}
		
		public TSBXAdESValidity Validate(ref int Reasons)
		{
			var Self = this;
			return Self.Validate(null, ref Reasons);
		}
		
		/// <summary>
		/// Early failures assign Reasons outright: 2 for missing properties or a missing
		/// TElXMLVerifier, 4 for no signing certificate, 64 for a mismatch with the verifier's
		/// certificate, 1 for a swallowed exception. Later checks OR bits into Reasons.
		/// </summary>
		public TSBXAdESValidity Validate(TElX509Certificate SigningCertificate, ref int Reasons)
		{
			var Self = this;
			TSBXAdESValidity Result;
			if (this.FQualifyingProperties == null || !(this.FQualifyingProperties.XMLElement != null) || !(this.FVerifier is TElXMLVerifier))
			{
				Reasons = 2;
				Result = TSBXAdESValidity.xsvInvalid;
				return Result;
			}
			try
			{
				// The PKI cache is loaded before the signer certificate is looked up; the call is
				// a no-op if the cache is already loaded.
				Self.LoadPKICache();
				if (SigningCertificate == null)
				{
					SigningCertificate = Self.GetSignerCertificate();
					if (SigningCertificate == null)
					{
						Reasons = 4;
						Result = TSBXAdESValidity.xsvInvalid;
						return Result;
					}
				}
				var Cert = (this.FVerifier as TElXMLVerifier).SignerCertificate;
				if (Cert != null && !SigningCertificate.Equals(Cert))
				{
					Reasons = 64;
					Result = TSBXAdESValidity.xsvInvalid;
					return Result;
				}
				// Reasons is reset here so that the timestamp and certificate bits accumulate from
				// zero. For example, a signature timestamp whose certificate is incomplete plus a
				// valid signer certificate gives Reasons 2097152 and xsvIncomplete.
				Reasons = 0;
				Result = Self.InternalValidateTimestamps(ref Reasons);
				var Validity = Self.ValidateCertificate(SigningCertificate);
				// An incomplete certificate only lowers a valid result to incomplete, while an
				// invalid certificate always makes the result invalid.
				if (Validity == TSBXAdESValidity.xsvIncomplete)
				{
					Reasons |= 16;
					if (Result == TSBXAdESValidity.xsvValid)
					{
						Result = TSBXAdESValidity.xsvIncomplete;
					}
				}
				else if (Validity == TSBXAdESValidity.xsvInvalid)
				{
					Reasons |= 32;
					Result = TSBXAdESValidity.xsvInvalid;
				}
			}
			catch (Exception E)
			{
				if (SBUtils.__Global.DefaultExceptionHandler(E))
				{
					throw ;
				}
				Reasons = 1;
				Result = TSBXAdESValidity.xsvInvalid;
			}
			return Result;
		}
		
		public bool IsEnabled
		{
			get
			{
				var Self = this;
				return Self.GetIsEnabled();
			}
		}
		
		/// <summary>
		/// Bit mask computed by Load: 1 signer role, 2 production place, 4 signer role V2, 8
		/// production place V2.
		/// </summary>
		public int Included
		{
			get
			{
				return this.FIncluded;
			}
		}
		
		[IndexerName("CertIDs")]
		public TElXMLCertID this[int Index]
		{
			get
			{
				var Self = this;
				return Self.GetCertID(Index);
			}
		}
		public int CertIDCount
		{
			get
			{
				var Self = this;
				return Self.GetCertIDCount();
			}
		}
		
		[SpecialName]
		public TElXMLCertIDV2 get_CertIDV2s(int Index)
		{
			var Self = this;
			return Self.GetCertIDV2(Index);
		}
		public int CertIDV2Count
		{
			get
			{
				var Self = this;
				return Self.GetCertIDV2Count();
			}
		}
		
		public TElXMLSignaturePolicyId PolicyId
		{
			get
			{
				return this.FPolicyId;
			}
		}
		
		public TElXMLSignatureProductionPlace ProductionPlace
		{
			get
			{
				return this.FProductionPlace;
			}
		}
		
		public TElXMLSignatureProductionPlaceV2 ProductionPlaceV2
		{
			get
			{
				return this.FProductionPlaceV2;
			}
		}
		
		public TElXMLSignerRole SignerRole
		{
			get
			{
				return this.FSignerRole;
			}
		}
		
		public TElXMLSignerRoleV2 SignerRoleV2
		{
			get
			{
				return this.FSignerRoleV2;
			}
		}
		
		public TElCustomCertStorage SigningCertificates
		{
			get
			{
				return this.FSigningCertificates;
			}
		}
		
		public DateTime SigningTime
		{
			get
			{
				return this.FSigningTime;
			}
		}
		
		/// <summary>
		/// Stays DateTime.MinValue until a validation has accepted a signature, sig-and-refs or
		/// archive timestamp.
		/// </summary>
		public DateTime CertifiedSigningTime
		{
			get
			{
				return this.FCertifiedSigningTime;
			}
		}
		
		public DateTime LastArchivalTime
		{
			get
			{
				return this.FLastArchivalTime;
			}
		}
		
		/// <summary>
		/// May be null when no signature timestamp matched the SignatureValue.
		/// </summary>
		public TElClientTSPInfo Timestamp
		{
			get
			{
				return this.FTSPInfo;
			}
		}
		
		public int IndividualDataObjectsTimestampCount
		{
			get
			{
				var Self = this;
				return Self.GetIndividualDataObjectsTimestampCount();
			}
		}
		
		[SpecialName]
		public TElClientTSPInfo get_IndividualDataObjectsTimestamps(int Index)
		{
			var Self = this;
			return Self.GetIndividualDataObjectsTimestamp(Index);
		}
		public int AllDataObjectsTimestampCount
		{
			get
			{
				var Self = this;
				return Self.GetAllDataObjectsTimestampCount();
			}
		}
		
		[SpecialName]
		public TElClientTSPInfo get_AllDataObjectsTimestamps(int Index)
		{
			var Self = this;
			return Self.GetAllDataObjectsTimestamp(Index);
		}
		public int SignatureTimestampCount
		{
			get
			{
				var Self = this;
				return Self.GetSignatureTimestampCount();
			}
		}
		
		[SpecialName]
		public TElClientTSPInfo get_SignatureTimestamps(int Index)
		{
			var Self = this;
			return Self.GetSignatureTimestamp(Index);
		}
		public int RefsOnlyTimestampCount
		{
			get
			{
				var Self = this;
				return Self.GetRefsOnlyTimestampCount();
			}
		}
		
		[SpecialName]
		public TElClientTSPInfo get_RefsOnlyTimestamps(int Index)
		{
			var Self = this;
			return Self.GetRefsOnlyTimestamp(Index);
		}
		public int SigAndRefsTimestampCount
		{
			get
			{
				var Self = this;
				return Self.GetSigAndRefsTimestampCount();
			}
		}
		
		[SpecialName]
		public TElClientTSPInfo get_SigAndRefsTimestamps(int Index)
		{
			var Self = this;
			return Self.GetSigAndRefsTimestamp(Index);
		}
		public int ArchiveTimestampCount
		{
			get
			{
				var Self = this;
				return Self.GetArchiveTimestampCount();
			}
		}
		
		[SpecialName]
		public TElClientTSPInfo get_ArchiveTimestamps(int Index)
		{
			var Self = this;
			return Self.GetArchiveTimestamp(Index);
		}
		
		public TElXMLTimeStampValidationDataList TimeStampValidationDataList
		{
			get
			{
				var Self = this;
				return Self.GetTimeStampValidationDataList();
			}
		}
		
		public TElXMLQualifyingProperties QualifyingProperties
		{
			get
			{
				return this.FQualifyingProperties;
			}
		}
		
		public TElXMLQualifyingPropertiesReferenceList QualifyingPropertiesReferences
		{
			get
			{
				return this.FQualifyingPropertiesReferences;
			}
		}
		
		/// <summary>
		/// Form as derived by Load, including the extended-form mapping and the lowering for a
		/// missing policy.
		/// </summary>
		public short XAdESForm
		{
			get
			{
				return this.FXAdESForm;
			}
		}
		
		public short XAdESVersion
		{
			get
			{
				return this.FXAdESVersion;
			}
		}
		
		/// <summary>
		/// Only affects the next Load, because the store is read while the signing certificates are
		/// collected.
		/// </summary>
		public TElCustomCertStorage CertStorage
		{
			get
			{
				return this.FCertStorage;
			}
			set
			{
				var Self = this;
				Self.SetCertStorage(value);
			}
		}
		
		/// <summary>
		/// These events only combine or remove delegates on fields declared outside this class.
		/// </summary>
		public event TSBXAdESRetrieveCertificateEvent OnRetrieveCertificate
		{
			add
			{
				FOnRetrieveCertificate = (TSBXAdESRetrieveCertificateEvent) Delegate.Combine(FOnRetrieveCertificate, value);
			}
			remove
			{
				FOnRetrieveCertificate = (TSBXAdESRetrieveCertificateEvent) Delegate.Remove(FOnRetrieveCertificate, value);
			}
		}
		
		public event TSBXAdESRetrieveCertificateV2Event OnRetrieveCertificateV2
		{
			add
			{
				FOnRetrieveCertificateV2 = (TSBXAdESRetrieveCertificateV2Event) Delegate.Combine(FOnRetrieveCertificateV2, value);
			}
			remove
			{
				FOnRetrieveCertificateV2 = (TSBXAdESRetrieveCertificateV2Event) Delegate.Remove(FOnRetrieveCertificateV2, value);
			}
		}
		
		public event TSBXAdESRetrieveCRLEvent OnRetrieveCRL
		{
			add
			{
				FOnRetrieveCRL = (TSBXAdESRetrieveCRLEvent) Delegate.Combine(FOnRetrieveCRL, value);
			}
			remove
			{
				FOnRetrieveCRL = (TSBXAdESRetrieveCRLEvent) Delegate.Remove(FOnRetrieveCRL, value);
			}
		}
		
		public event TSBXAdESRetrieveOCSPResponseEvent OnRetrieveOCSPResponse
		{
			add
			{
				FOnRetrieveOCSPResponse = (TSBXAdESRetrieveOCSPResponseEvent) Delegate.Combine(FOnRetrieveOCSPResponse, value);
			}
			remove
			{
				FOnRetrieveOCSPResponse = (TSBXAdESRetrieveOCSPResponseEvent) Delegate.Remove(FOnRetrieveOCSPResponse, value);
			}
		}
		/// <summary>
		/// Appends each item of Source to TSPInfos in order. Only object references are added, and
		/// the items still belong to Source.
		/// </summary>
		void InternalFill(ArrayList Source, ArrayList TSPInfos)
		{
			var _step1 = Source.Count - 1;
			int i = 0;
			if (i <= _step1)
			{
				_step1++;
				do
				{
					TSPInfos.Add(Source[i]);
					i++;
				} while (i != _step1);
			}
		}
		
		/// <summary>
		/// Null infos and infos whose last validation result is not 0 contribute no certificates.
		/// IndexOf keeps Certs free of duplicates.
		/// </summary>
		void InternalExtract(ArrayList TSPInfos, TElCustomCertStorage Certs)
		{
			var _step1 = TSPInfos.Count - 1;
			int i = 0;
			if (i <= _step1)
			{
				_step1++;
				do
				{
					var TSPInfo = (TElClientTSPInfo) TSPInfos[i];
					if (TSPInfo != null && TSPInfo.LastValidationResult == 0)
					{
						var _step2 = TSPInfo.Certificates.Count - 1;
						int j = 0;
						if (j <= _step2)
						{
							_step2++;
							do
							{
								if (Certs.IndexOf(TSPInfo.Certificates[j]) < 0)
								{
									Certs.Add(TSPInfo.Certificates[j], true);
								}
								j++;
							} while (j != _step2);
						}
					}
					i++;
				} while (i != _step1);
			}
		}
		
		/// <summary>
		/// Timestamps later than FValidationMoment are skipped entirely, so they set no bit and
		/// change no time. A null entry, a failed last validation or a failed CheckTimestamp sets
		/// InvalidReason.
		/// </summary>
		void InternalValidateTimestamps(ArrayList TSPInfos, ref TSBXAdESValidity Validity, ref DateTime FirstTime, ref DateTime LastTime, int InvalidReason, int IncompleteReason, ref int Reasons)
		{
			var Self = this;
			int _step1 = TSPInfos.Count - 1;
			int i = 0;
			if (i <= _step1)
			{
				_step1++;
				do
				{
					var TSPInfo = (TElClientTSPInfo) TSPInfos[i];
					if (TSPInfo == null)
					{
						Reasons |= InvalidReason;
						Validity = TSBXAdESValidity.xsvInvalid;
					}
					else if (SBUtils.__Global.DateTimeCompare(TSPInfo.Time, this.FValidationMoment) <= 0)
					{
						if (TSPInfo.LastValidationResult != 0 || !Self.CheckTimestamp(TSPInfo))
						{
							Reasons |= InvalidReason;
							Validity = TSBXAdESValidity.xsvInvalid;
						}
						else
						{
							// The timestamp's own signer certificate decides between incomplete
							// and invalid, using the same rules Validate applies to the signature
							// certificate.
							var Certificate = TSPInfo.GetSignerCertificate();
							var Validity1 = Self.ValidateCertificate(Certificate);
							if (Validity1 == TSBXAdESValidity.xsvIncomplete)
							{
								Reasons |= IncompleteReason;
								if (Validity == TSBXAdESValidity.xsvValid)
								{
									Validity = TSBXAdESValidity.xsvIncomplete;
								}
							}
							else if (Validity1 == TSBXAdESValidity.xsvInvalid)
							{
								Reasons |= InvalidReason;
								Validity = TSBXAdESValidity.xsvInvalid;
							}
							else
							{
								// Only fully valid timestamps move the times, and MinValue counts
								// as unset. With valid times T2 and then an earlier T1, FirstTime
								// becomes T2 and then T1, while LastTime becomes T2 and stays
								// there.
								if (SBUtils.__Global.DateTimeEquals(FirstTime, DateTime.MinValue) || SBUtils.__Global.DateTimeCompare(FirstTime, TSPInfo.Time) > 0)
								{
									FirstTime = TSPInfo.Time;
								}
								if (SBUtils.__Global.DateTimeEquals(LastTime, DateTime.MinValue) || SBUtils.__Global.DateTimeCompare(LastTime, TSPInfo.Time) < 0)
								{
									LastTime = TSPInfo.Time;
								}
							}
						}
					}
					i++;
				} while (i != _step1);
			}
		}
	}
}
