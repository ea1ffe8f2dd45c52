/*
 * Holds an XML digital signature in memory and converts it to and from DOM elements: a Signature
 * element in the XML-DSig namespace, or an AuthSignature element in the EBICS H003 namespace.
 * LoadFromXML clears the instance, reads the SignedInfo, SignatureValue and KeyInfo children, then
 * walks the Object children and moves XAdES QualifyingProperties and QualifyingPropertiesReference
 * elements into dedicated fields instead of the generic object list. SaveToXML writes the parts
 * back. When qualifying data is present it first calls SetSignaturePropertiesReference, which
 * stores in SignedInfo a reference to the SignedProperties element. Ownership flags decide which
 * qualifying-property objects Destroy, Clear and the setters free.
 */
using System;
using System.Linq;
using SBUtils;
using SBXMLDefs;
using SBXMLCore;
using SBXMLSec;
using SBSSLUtils;
using SBPKCS10;
using SBPKCS7;
using SBASN1Tree;
using SBASN1;
using SBConstants;
using SBCrypto;
using SBCryptoProv;
using SBRandom;
using SBCustomCertStorage;
using SBXMLAdES;

using SBStrUtils;

namespace SBXMLSig
{
    internal class TElXMLSignature : TElXMLCustomElement, IDisposable
    {
        /// <summary>
        /// Value of the Id attribute. Null and empty both count as "no Id";
        /// SetSignaturePropertiesReference generates one when local qualifying properties need a
        /// target.
        /// </summary>
        protected internal string FID;

        /// <summary>
        /// Created lazily by GetKeyInfo, so it stays null until read through the KeyInfo property
        /// or loaded; SaveToXML skips it while null or empty.
        /// </summary>
        protected internal SBXMLSec.TElXMLKeyInfo FKeyInfo;
        protected internal TElXMLSignedInfo FSignedInfo;

        protected internal TElXMLSignatureValue FSignatureValue;

        /// <summary>
        /// Holds only Object elements that are still non-empty after qualifying-property elements
        /// have been taken out of them. It is created lazily by GetObjects.
        /// </summary>
        protected internal TElXMLObjectList FObjects;

        /// <summary>
        /// Prefix that SaveToXML binds to the XML-DSig namespace on the root element; the
        /// constructor sets it to "ds".
        /// </summary>
        protected internal string FSignaturePrefix;

        /// <summary>
        /// 0 by default; 1 is set when LoadFromXML meets an EBICS AuthSignature element, and it
        /// makes SaveToXML emit AuthSignature instead of Signature.
        /// </summary>
        protected internal short FSignatureCompliance;

        /// <summary>
        /// Copied into a KeyInfo only when GetKeyInfo creates one, so changing it later does not
        /// reach a KeyInfo that already exists.
        /// </summary>
        protected internal TElCustomCryptoProviderManager FCryptoProviderManager = null;

        /// <summary>
        /// Local XAdES qualifying properties, owned or borrowed as recorded by
        /// FOwnQualifyingProperties. A non-null value alone makes SaveToXML emit a
        /// qualifying-properties Object.
        /// </summary>
        protected internal TElXMLQualifyingProperties FQualifyingProperties;

        /// <summary>
        /// References to qualifying properties kept elsewhere; the constructor creates an owned,
        /// empty list.
        /// </summary>
        protected internal TElXMLQualifyingPropertiesReferenceList FQualifyingPropertiesReferences;

        /// <summary>
        /// True only when this instance created FQualifyingProperties, through
        /// GetQualifyingProperties or LoadFromXML. Only then do Destroy, Clear and
        /// SetQualifyingProperties free it.
        /// </summary>
        protected internal bool FOwnQualifyingProperties;

        /// <summary>
        /// True for the list made in the constructor; false once a caller supplies a list through
        /// SetQualifyingPropertiesReferences.
        /// </summary>
        protected internal bool FOwnQualifyingPropertiesReferences;

        /// <summary>
        /// Lazily creates the KeyInfo and hands it the current crypto provider manager, so repeated
        /// calls return the same instance.
        /// </summary>
        protected internal SBXMLSec.TElXMLKeyInfo GetKeyInfo()
        {
            if (FKeyInfo == null)
            {
                FKeyInfo = new SBXMLSec.TElXMLKeyInfo();
                FKeyInfo.CryptoProviderManager = FCryptoProviderManager;
            }
            return FKeyInfo;
        }

        protected internal TElXMLObjectList GetObjects()
        {
            if (FObjects == null)
            {
                FObjects = new TElXMLObjectList();
            }
            return FObjects;
        }

        /// <summary>
        /// Reading the property creates an empty owned instance. Because of that, a plain read
        /// makes FQualifyingProperties non-null, and SaveToXML will then emit an Object and call
        /// SetSignaturePropertiesReference.
        /// </summary>
        protected internal TElXMLQualifyingProperties GetQualifyingProperties()
        {
            if (FQualifyingProperties == null)
            {
                FQualifyingProperties = new TElXMLQualifyingProperties(3);
                FOwnQualifyingProperties = true;
            }
            return FQualifyingProperties;
        }

        /// <summary>
        /// Builds the reference to the SignedProperties element and stores it in
        /// FSignedInfo.FSigPropRef. The element comes either from the local qualifying properties
        /// or from a referenced QualifyingProperties DOM element. Exactly one such source must
        /// exist, otherwise an EElXMLSecurityError is thrown.
        /// </summary>
        protected internal void SetSignaturePropertiesReference()
        {
            TElXMLSignature _this = this;
            string SignaturePropertiesId = null;
            // With no local properties and no references there is nothing to point at, so
            // FSigPropRef is left as it is.
            if ((FQualifyingProperties == null) && ((FQualifyingPropertiesReferences == null) || (FQualifyingPropertiesReferences.Count == 0)))
            {
                return;
            }
            bool ok = false;
            // The local properties count as a source when their XAdESVersion is not 1, or when
            // their SignedProperties is non-empty.
            if ((FQualifyingProperties != null) && ((FQualifyingProperties.XAdESVersion != 1) || (!FQualifyingProperties.SignedProperties.IsEmpty())))
            {
                ok = true;
            }
            if (FQualifyingPropertiesReferences != null)
            {
                int tempInt1 = FQualifyingPropertiesReferences.Count - 1;
                int i = 0;
                if (i <= tempInt1) do
                    {
                        // Each reference whose QualifyingProperties element has a SignedProperties
                        // child is a further source. If a source has already been counted, the
                        // method throws, so two sources never coexist.
                        if ((FQualifyingPropertiesReferences[i].QualifyingProperties != null) && (SBXMLUtils.__Global.FindChildElementByLocalName((FQualifyingPropertiesReferences[i].QualifyingProperties), "SignedProperties") != null))
                        {
                            if (ok)
                            {
                                throw new SBXMLDefs.EElXMLSecurityError(725788, "SignatureProperties element exist in more than one QualifyingProperties.");
                            }
                            ok = true;
                        }
                        ++i;
                    } while (i - 1 != tempInt1);
            }
            if (!ok)
            {
                throw new SBXMLDefs.EElXMLSecurityError(725789, "SignatureProperties element doesn't exist in QualifyingProperties.");
            }
            // Local non-empty properties need a Target. When neither Id nor Target is set, they
            // default to the signature's own Id; for example a random value of 12345 gives Id
            // "Signature-12345" and Target "#Signature-12345".
            if ((FQualifyingProperties != null) && !FQualifyingProperties.IsEmpty())
            {
                int tempInt2;
                { string tempWstr1 = FID; if (tempWstr1 != null) { tempInt2 = tempWstr1.Length; } else { tempInt2 = 0; } }
                if (tempInt2 == 0)
                {
                    FID = "Signature-" + SBStrUtils.__Global.IntToStr((long)(ulong)SBRandom.__Global.SBRndGenerate(2147483647));
                    // The generated Id is also written to the DOM element, but only if one has
                    // already been loaded or saved.
                    if (FXMLElement != null)
                    {
                        FXMLElement["Id"] = FID;
                    }
                }
                int tempInt3;
                { string tempWstr2 = FQualifyingProperties.Target; if (tempWstr2 != null) { tempInt3 = tempWstr2.Length; } else { tempInt3 = 0; } }
                if (tempInt3 == 0)
                {
                    FQualifyingProperties.Target = "#" + FID;
                }
            }
            TElXMLReference r;
            try
            {
                r = new SBXMLSec.TElXMLReference();
                // Uses the same test as above, so the local properties win whenever they were
                // counted as the source.
                if ((FQualifyingProperties != null) && ((FQualifyingProperties.XAdESVersion != 1) || (!FQualifyingProperties.SignedProperties.IsEmpty())))
                {
                    SignaturePropertiesId = FQualifyingProperties.SignedProperties.ID;
                    int tempInt4;
                    { string tempWstr3 = SignaturePropertiesId; if (tempWstr3 != null) { tempInt4 = tempWstr3.Length; } else { tempInt4 = 0; } }
                    // A missing SignedProperties Id is generated and stored back, so the URI built
                    // below resolves to the element that gets saved.
                    if (tempInt4 == 0)
                    {
                        SignaturePropertiesId = "SignedProperties-" + SBStrUtils.__Global.IntToStr((long)(ulong)SBRandom.__Global.SBRndGenerate(2147483647));
                        FQualifyingProperties.SignedProperties.ID = SignaturePropertiesId;
                    }
                    r.RefType = SBXMLAdES.__Global.GetXAdESReferenceType(FQualifyingProperties.XAdESVersion);
                    r.URI = "#" + SignaturePropertiesId;
                }
                else if (FQualifyingPropertiesReferences != null)
                {
                    // Takes the first reference whose QualifyingProperties element has a
                    // SignedProperties child. RefType and URINode are overwritten on each
                    // candidate, and the loop stops only once URINode is found.
                    int tempInt5 = FQualifyingPropertiesReferences.Count - 1;
                    int i = 0;
                    if (i <= tempInt5) do
                        {
                            if (FQualifyingPropertiesReferences[i].QualifyingProperties != null)
                            {
                                // The reference type comes from the XAdES version, which is
                                // derived from the namespace of the referenced
                                // QualifyingProperties element.
                                r.RefType = SBXMLAdES.__Global.GetXAdESReferenceType(SBXMLAdES.__Global.GetXAdESVersion(FQualifyingPropertiesReferences[i].QualifyingProperties.NamespaceURI));
                                r.URINode = SBXMLUtils.__Global.FindChildElementByLocalName((FQualifyingPropertiesReferences[i].QualifyingProperties), "SignedProperties");
                                if (r.URINode != null)
                                {
                                    SignaturePropertiesId = ((r.URINode as TElXMLDOMElement))["Id"];
                                    int tempInt6;
                                    { string tempWstr4 = SignaturePropertiesId; if (tempWstr4 != null) { tempInt6 = tempWstr4.Length; } else { tempInt6 = 0; } }
                                    // As with the local case, a SignedProperties element without
                                    // an Id gets a generated one written into the DOM, so that
                                    // "#Id" can resolve.
                                    if (tempInt6 == 0)
                                    {
                                        SignaturePropertiesId = "SignedProperties-" + SBStrUtils.__Global.IntToStr((long)(ulong)SBRandom.__Global.SBRndGenerate(2147483647));
                                        ((r.URINode as TElXMLDOMElement))["Id"] = SignaturePropertiesId;
                                    }
                                    r.URI = "#" + SignaturePropertiesId;
                                    break;
                                }
                            }
                            ++i;
                        } while (i - 1 != tempInt5);
                }
                // The reference is stored even when no branch set a URI on it.
                _this.FSignedInfo.FSigPropRef = r;
            }
            finally
            {
                SBUtils.__Global.ReleaseString(ref SignaturePropertiesId);
            }
        }

        /// <summary>
        /// Replaces the qualifying properties, freeing the old object only if this instance owned
        /// it. The new value is always treated as borrowed, and assigning the current object again
        /// does nothing.
        /// </summary>
        protected internal void SetQualifyingProperties(TElXMLQualifyingProperties Value)
        {
            if (object.ReferenceEquals(Value, FQualifyingProperties))
            {
                return;
            }
            if (FOwnQualifyingProperties)
            {
                object _TempObject = FQualifyingProperties;
                SBUtils.__Global.FreeAndNil(ref _TempObject);
                FQualifyingProperties = (TElXMLQualifyingProperties)_TempObject;
            }
            FOwnQualifyingProperties = false;
            FQualifyingProperties = Value;
        }

        /// <summary>
        /// Same ownership rule as SetQualifyingProperties, applied to the reference list. Passing
        /// null is accepted and leaves the field null.
        /// </summary>
        protected internal void SetQualifyingPropertiesReferences(TElXMLQualifyingPropertiesReferenceList Value)
        {
            if (object.ReferenceEquals(Value, FQualifyingPropertiesReferences))
            {
                return;
            }
            if (FOwnQualifyingPropertiesReferences)
            {
                object _TempObject = FQualifyingPropertiesReferences;
                SBUtils.__Global.FreeAndNil(ref _TempObject);
                FQualifyingPropertiesReferences = (TElXMLQualifyingPropertiesReferenceList)_TempObject;
            }
            FOwnQualifyingPropertiesReferences = false;
            FQualifyingPropertiesReferences = Value;
        }

        /// <summary>
        /// The reference list starts as an owned empty list, while KeyInfo, Objects and qualifying
        /// properties start null and are created on demand.
        /// </summary>
        public TElXMLSignature()
        {
            FSignedInfo = new TElXMLSignedInfo();
            FSignatureValue = new TElXMLSignatureValue();
            FQualifyingProperties = null;
            FOwnQualifyingProperties = false;
            FQualifyingPropertiesReferences = new TElXMLQualifyingPropertiesReferenceList();
            FOwnQualifyingPropertiesReferences = true;
            FSignaturePrefix = "ds";
            FSignatureCompliance = 0;
            FID = SBXMLDefs.__Global.EmptyXMLString;
            FKeyInfo = null;
            FObjects = null;
            FCryptoProviderManager = null;
        }

        /// <summary>
        /// Frees the parts this instance always owns. Qualifying properties and the reference list
        /// are freed only when the ownership flags say so; otherwise they are just dropped.
        /// </summary>
        public override void Destroy()
        {
            object _TempObject;
            _TempObject = FKeyInfo;
            SBUtils.__Global.FreeAndNil(ref _TempObject);
            FKeyInfo = (TElXMLKeyInfo)_TempObject;
            _TempObject = FObjects;
            SBUtils.__Global.FreeAndNil(ref _TempObject);
            FObjects = (TElXMLObjectList)_TempObject;
            _TempObject = FSignatureValue;
            SBUtils.__Global.FreeAndNil(ref _TempObject);
            FSignatureValue = (TElXMLSignatureValue)_TempObject;
            _TempObject = FSignedInfo;
            SBUtils.__Global.FreeAndNil(ref _TempObject);
            FSignedInfo = (TElXMLSignedInfo)_TempObject;
            if (FOwnQualifyingProperties)
            {
                _TempObject = FQualifyingProperties;
                SBUtils.__Global.FreeAndNil(ref _TempObject);
                FQualifyingProperties = (TElXMLQualifyingProperties)_TempObject;
            }
            else
            {
                FQualifyingProperties = null;
            }
            if (FOwnQualifyingPropertiesReferences)
            {
                _TempObject = FQualifyingPropertiesReferences;
                SBUtils.__Global.FreeAndNil(ref _TempObject);
                FQualifyingPropertiesReferences = (TElXMLQualifyingPropertiesReferenceList)_TempObject;
            }
            else
            {
                FQualifyingPropertiesReferences = null;
            }
            SBUtils.__Global.ReleaseString(ref FID);
            SBUtils.__Global.ReleaseString(ref FSignaturePrefix);
            base.Destroy();
        }

        /// <summary>
        /// Resets to an empty signature while keeping the same SignedInfo and SignatureValue
        /// objects, cleared in place. KeyInfo and Objects are freed and will be recreated lazily.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            FID = SBXMLDefs.__Global.EmptyXMLString;
            FSignedInfo.Clear();
            FSignatureValue.Clear();
            FSignatureCompliance = 0;
            object _TempObject = FKeyInfo;
            SBUtils.__Global.FreeAndNil(ref _TempObject);
            FKeyInfo = (TElXMLKeyInfo)_TempObject;
            _TempObject = FObjects;
            SBUtils.__Global.FreeAndNil(ref _TempObject);
            FObjects = (TElXMLObjectList)_TempObject;
            // Owned qualifying properties are freed and borrowed ones are dropped; either way the
            // flag ends false.
            if (FOwnQualifyingProperties)
            {
                _TempObject = FQualifyingProperties;
                SBUtils.__Global.FreeAndNil(ref _TempObject);
                FQualifyingProperties = (TElXMLQualifyingProperties)_TempObject;
            }
            else
            {
                FQualifyingProperties = null;
            }
            FOwnQualifyingProperties = false;
            // The reference list is emptied in place, including a list supplied by a caller, and
            // ownership of it is unchanged.
            if (FQualifyingPropertiesReferences != null)
            {
                FQualifyingPropertiesReferences.Clear();
            }
        }

        /// <summary>
        /// Empty means no Id and empty or absent KeyInfo, SignedInfo, SignatureValue and Objects.
        /// Qualifying properties and their references are not checked.
        /// </summary>
        public bool IsEmpty()
        {
            int tempInt1;
            {
                string tempWstr1 = FID; if (tempWstr1 != null) { tempInt1 = tempWstr1.Length; } else { tempInt1 = 0; }
            }
            return (tempInt1 == 0 && ((FKeyInfo == null) || FKeyInfo.IsEmpty()) && FSignedInfo.IsEmpty() && ((FSignatureValue == null) || FSignatureValue.IsEmpty()) && ((FObjects == null) || FObjects.Count == 0));
        }

        public override void LoadFromXML(TElXMLDOMElement Element)
        {
            TElXMLSignature _this = this;
            // Clearing comes before the null check, so a null element still leaves the instance
            // cleared before the exception is thrown.
            Clear();
            if (Element == null)
            {
                throw new SBXMLDefs.EElXMLSecurityError(725006, "No XML element available.");
            }
            FSignatureCompliance = 0;
            // The element must be named Signature and be in the XML-DSig namespace or carry the
            // "ds" prefix; otherwise only an EBICS AuthSignature is accepted.
            if (Element.LocalName != "Signature" || Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds")
            {
                if (Element.LocalName == "AuthSignature" && Element.NamespaceURI == "http://www.ebics.org/H003")
                {
                    FSignatureCompliance = 1;
                }
                else
                {
                    throw new SBXMLDefs.EElXMLSecurityError(725009, "Invalid XML element.");
                }
            }
            // The loaded element is remembered, so later Id changes in
            // SetSignaturePropertiesReference are written to it.
            FXMLElement = Element;
            FID = Element["Id"];
            // Each of these children is optional; a missing one leaves the cleared part as it is.
            // KeyInfo goes through the property, which creates it lazily with the provider
            // manager.
            TElXMLDOMElement tempNode = SBXMLSec.__Global.FindChildElementSig(Element, "SignedInfo");
            if (tempNode != null)
            {
                _this.SignedInfo.LoadFromXML(tempNode);
            }
            tempNode = SBXMLSec.__Global.FindChildElementSig(Element, "SignatureValue");
            if (tempNode != null)
            {
                _this.SignatureValue.LoadFromXML(tempNode);
            }
            tempNode = SBXMLSec.__Global.FindChildElementSig(Element, "KeyInfo");
            if (tempNode != null)
            {
                _this.KeyInfo.LoadFromXML(tempNode);
            }

            // Only direct element children named Object, in the XML-DSig namespace or with the
            // "ds" prefix, are turned into objects; all other children are ignored here.
            TElXMLDOMNode n = Element.FirstChild;
            while (n != null)
            {
                if ((n.NodeType == 1) && n.LocalName == "Object" && (n.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#" || n.Prefix == "ds"))
                {
                    TElXMLObject obj = new TElXMLObject();
                    try
                    {
                        obj.LoadFromXML(n as TElXMLDOMElement);
                        // Qualifying data is taken only while none has been found yet. After one
                        // Object yields any, later Objects are kept whole, even if they contain
                        // more QualifyingProperties.
                        if ((FQualifyingProperties == null) && (FQualifyingPropertiesReferences.Count == 0))
                        {
                            int i = 0;
                            while (i < obj.DataList.Count)
                            {
                                if (obj.DataList[i] is TElXMLDOMElement)
                                {
                                    // Finds the first child of the Object element with the same
                                    // node name and namespace as the data entry, and uses that DOM
                                    // element for the checks and loading below.
                                    TElXMLDOMNode e = n.FirstChild;
                                    tempNode = obj.DataList[i] as TElXMLDOMElement;
                                    while ((e != null) && ((e.NodeName != tempNode.NodeName) || (e.NamespaceURI != tempNode.NamespaceURI)))
                                    {
                                        e = e.NextSibling;
                                    }
                                    // Entries with no matching element child are left in the
                                    // object.
                                    if ((e == null) || !(e is TElXMLDOMElement))
                                    {
                                        ++i;
                                        continue;
                                    }
                                    tempNode = e as TElXMLDOMElement;
                                    bool isQProps = false;
                                    if ((tempNode.NamespaceURI == "http://uri.etsi.org/01903/v1.1.1#" || tempNode.NamespaceURI == "http://uri.etsi.org/01903/v1.2.2#" || tempNode.NamespaceURI == "http://uri.etsi.org/01903/v1.3.2#") && tempNode.LocalName == "QualifyingProperties")
                                    {
                                        // A second non-empty QualifyingProperties inside the same
                                        // Object is rejected.
                                        if ((FQualifyingProperties != null) && (!FQualifyingProperties.IsEmpty()))
                                        {
                                            throw new SBXMLDefs.EElXMLSecurityError(725787, "Too many QualifyingProperties elements.");
                                        }
                                        // The version passed to the new instance is derived from
                                        // the element's namespace, and the instance is marked
                                        // owned so Destroy and Clear free it.
                                        FQualifyingProperties = new TElXMLQualifyingProperties(SBXMLAdES.__Global.GetXAdESVersion(tempNode.NamespaceURI));
                                        FOwnQualifyingProperties = true;
                                        _this.GetQualifyingProperties().LoadFromXML(tempNode);
                                        isQProps = true;
                                    }
                                    else if ((tempNode.NamespaceURI == "http://uri.etsi.org/01903/v1.1.1#" || tempNode.NamespaceURI == "http://uri.etsi.org/01903/v1.2.2#" || tempNode.NamespaceURI == "http://uri.etsi.org/01903/v1.3.2#") && tempNode.LocalName == "QualifyingPropertiesReference")
                                    {
                                        // If loading the reference fails, it is freed and the
                                        // error is rethrown, so a failed entry is never added to
                                        // the list.
                                        TElXMLQualifyingPropertiesReference qpr = new TElXMLQualifyingPropertiesReference(SBXMLAdES.__Global.GetXAdESVersion(tempNode.NamespaceURI));
                                        try
                                        {
                                            qpr.LoadFromXML(tempNode);
                                            FQualifyingPropertiesReferences.Add(qpr);
                                            isQProps = true;
                                        }
                                        catch (System.Exception)
                                        {
                                            object _TempObject = qpr;
                                            SBUtils.__Global.FreeAndNil(ref _TempObject);
                                            qpr = (TElXMLQualifyingPropertiesReference)_TempObject;
                                            throw;
                                        }
                                    }
                                    // Taken entries are freed and removed from the object's data.
                                    // The index is not advanced because RemoveAt shifts the next
                                    // entry into slot i; for data [QualifyingProperties, X], i
                                    // stays 0 and then checks X.
                                    if (isQProps)
                                    {
                                        tempNode = obj.DataList[i] as TElXMLDOMElement;
                                        tempNode.Free();
                                        obj.DataList[i] = null;
                                        obj.DataList.RemoveAt(i);
                                        continue;
                                    }
                                }
                                ++i;
                            }
                        }
                        // An Object whose only content was qualifying data ends up empty, so it is
                        // freed rather than added to Objects.
                        if (!obj.IsEmpty())
                        {
                            _this.GetObjects().Add(obj);
                        }
                        else
                        {
                            object _TempObject = obj;
                            SBUtils.__Global.FreeAndNil(ref _TempObject);
                            obj = (TElXMLObject)_TempObject;
                        }
                    }
                    catch (System.Exception)
                    {
                        object _TempObject = obj;
                        SBUtils.__Global.FreeAndNil(ref _TempObject);
                        obj = (TElXMLObject)_TempObject;
                        throw;
                    }
                }
                n = n.NextSibling;
            }
        }

        /// <summary>
        /// Builds a new signature element in Document. An optional Formatter appends children in
        /// its own way; without one, children are appended directly. SignedInfo is written last but
        /// inserted first, so the result holds SignedInfo, SignatureValue, KeyInfo, the
        /// qualifying-properties Object, then the other Objects.
        /// </summary>
        public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
        {
            TElXMLSignature _this = this;
            if (Document == null)
            {
                throw new SBXMLDefs.EElXMLSecurityError(725002, "No XML document available.");
            }
            TElXMLDOMElement result;
            // Compliance 1 chooses the EBICS AuthSignature element; any other value chooses the
            // XML-DSig Signature element.
            if (FSignatureCompliance == 1)
            {
                result = Document.CreateElementNS("http://www.ebics.org/H003", "AuthSignature");
            }
            else
            {
                result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Signature");
            }
            FXMLElement = result;
            // Binds FSignaturePrefix to the XML-DSig namespace on the root element.
            SBXMLUtils.__Global.AddPrefixes(result, FSignaturePrefix, "http://www.w3.org/2000/09/xmldsig#");
            int tempInt1;
            { string tempWstr1 = FID; if (tempWstr1 != null) { tempInt1 = tempWstr1.Length; } else { tempInt1 = 0; } }
            if (tempInt1 > 0)
            {
                result["Id"] = FID;
            }
            try
            {
                TElXMLDOMNode sigVal;
                // SignatureValue is appended even when it is empty.
                if (Formatter != null)
                {
                    Formatter.AppendElement(result, FSignatureValue, Document);
                }
                else
                {
                    sigVal = FSignatureValue.SaveToXML(Document);
                    result.AppendChild(sigVal);
                }
                if ((FKeyInfo != null) && !FKeyInfo.IsEmpty())
                {
                    if (Formatter != null)
                    {
                        Formatter.AppendElement(result, FKeyInfo, Document);
                    }
                    else
                    {
                        sigVal = FKeyInfo.SaveToXML(Document);
                        result.AppendChild(sigVal);
                    }
                }
                // Qualifying data goes into its own Object element. A reference already present in
                // FSigPropRef is kept; otherwise one is built now, and that may assign Ids and
                // throw if the sources are wrong.
                if ((FQualifyingProperties != null) || ((FQualifyingPropertiesReferences != null) && (FQualifyingPropertiesReferences.Count > 0)))
                {
                    if (_this.FSignedInfo.FSigPropRef == null)
                    {
                        _this.SetSignaturePropertiesReference();
                    }
                    TElXMLDOMElement objElement = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Object");
                    // The formatter is pushed with result while children are placed into
                    // objElement, then popped before objElement itself is added to result.
                    if (Formatter != null)
                    {
                        Formatter.Push(result);
                    }
                    if ((FQualifyingProperties != null) && !FQualifyingProperties.IsEmpty())
                    {
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(objElement, FQualifyingProperties, Document);
                        }
                        else
                        {
                            sigVal = FQualifyingProperties.SaveToXML(Document);
                            objElement.AppendChild(sigVal);
                        }
                    }
                    // Every reference in the list is written, whether or not it has a
                    // SignedProperties child.
                    if (FQualifyingPropertiesReferences != null)
                    {
                        int tempInt2 = FQualifyingPropertiesReferences.Count - 1;
                        int i = 0;
                        if (i <= tempInt2) do
                            {
                                if (Formatter != null)
                                {
                                    Formatter.AppendElement(objElement, FQualifyingPropertiesReferences[i], Document);
                                }
                                else
                                {
                                    sigVal = FQualifyingPropertiesReferences[i].SaveToXML(Document);
                                    objElement.AppendChild(sigVal);
                                }
                                ++i;
                            } while (i - 1 != tempInt2);
                    }
                    if (Formatter != null)
                    {
                        Formatter.Pop();
                        Formatter.AppendElement(result, objElement);
                    }
                    else
                    {
                        result.AppendChild(objElement);
                    }
                    // After saving, the reference is pointed at the SignedProperties element just
                    // written, and its URIData is cleared. Because SignedInfo is serialized only
                    // after this, FSigPropRef already holds that node when SignedInfo is saved.
                    if ((FQualifyingProperties != null) && !FQualifyingProperties.IsEmpty())
                    {
                        sigVal = FQualifyingProperties.SignedProperties.XMLElement;
                        if (sigVal != null)
                        {
                            _this.FSignedInfo.FSigPropRef.URIData = SBUtils.__Global.EmptyArray();
                            _this.FSignedInfo.FSigPropRef.URINode = sigVal;
                        }
                    }
                }
                // Null and empty entries in Objects are skipped.
                if (FObjects != null)
                {
                    int tempInt3 = FObjects.Count - 1;
                    int i = 0;
                    if (i <= tempInt3) do
                        {
                            if ((FObjects[i] != null) && !FObjects[i].IsEmpty())
                            {
                                if (Formatter != null)
                                {
                                    Formatter.AppendElement(result, FObjects[i], Document);
                                }
                                else
                                {
                                    result.AppendChild(FObjects[i].SaveToXML(Document));
                                }
                            }
                            ++i;
                        } while (i - 1 != tempInt3);
                }
                // Inserting before the first child places SignedInfo at the front, ahead of the
                // SignatureValue appended earlier.
                if (Formatter != null)
                {
                    Formatter.InsertBefore(result, result.FirstChild, FSignedInfo, Document);
                }
                else
                {
                    result.InsertBefore(FSignedInfo.SaveToXML(Document), result.FirstChild);
                }
            }
            catch (System.Exception)
            {
                // On any failure the partly built element is freed and the exception rethrown, so
                // no half-built element is returned.
                object _TempObject = result;
                SBUtils.__Global.FreeAndNil(ref _TempObject);
                result = (TElXMLDOMElement)_TempObject;
                throw;
            }
            return result;
        }

        public string ID
        {
            get
            {
                return FID;
            }

            set
            {
                FID = value;
            }
        }

        public TElXMLSignedInfo SignedInfo
        {
            get
            {
                return FSignedInfo;
            }

            set
            {
                FSignedInfo = value;
            }
        }

        public TElXMLSignatureValue SignatureValue
        {
            get
            {
                return FSignatureValue;
            }

            set
            {
                FSignatureValue = value;
            }
        }

        /// <summary>
        /// The getter creates a KeyInfo on first read. The setter replaces the field without
        /// freeing the previous instance.
        /// </summary>
        public SBXMLSec.TElXMLKeyInfo KeyInfo
        {
            get
            {
                TElXMLSignature _this = this;
                return _this.GetKeyInfo();
            }

            set
            {
                FKeyInfo = value;
            }
        }

        /// <summary>
        /// Read-only; the first read creates an empty list.
        /// </summary>
        public TElXMLObjectList Objects
        {
            get
            {
                TElXMLSignature _this = this;
                return _this.GetObjects();
            }
        }

        public string SignaturePrefix
        {
            get
            {
                return FSignaturePrefix;
            }

            set
            {
                FSignaturePrefix = value;
            }
        }

        public short SignatureCompliance
        {
            get
            {
                return FSignatureCompliance;
            }

            set
            {
                FSignatureCompliance = value;
            }
        }

        public TElCustomCryptoProviderManager CryptoProviderManager
        {
            get
            {
                return FCryptoProviderManager;
            }

            set
            {
                FCryptoProviderManager = value;
            }
        }

        /// <summary>
        /// The getter creates an owned instance on first read; the setter follows the ownership
        /// rules of SetQualifyingProperties.
        /// </summary>
        public TElXMLQualifyingProperties QualifyingProperties
        {
            get
            {
                TElXMLSignature _this = this;
                return _this.GetQualifyingProperties();
            }

            set
            {
                TElXMLSignature _this = this;
                _this.SetQualifyingProperties(value);
            }
        }

        /// <summary>
        /// The getter returns the field as it is, which may be null after a caller has set null.
        /// </summary>
        public TElXMLQualifyingPropertiesReferenceList QualifyingPropertiesReferences
        {
            get
            {
                return FQualifyingPropertiesReferences;
            }

            set
            {
                TElXMLSignature _this = this;
                _this.SetQualifyingPropertiesReferences(value);
            }
        }
    }
}
