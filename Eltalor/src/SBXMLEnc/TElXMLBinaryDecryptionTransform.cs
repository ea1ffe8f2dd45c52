/*
 * Decrypts every xenc EncryptedData element found from the input node into raw bytes and joins
 * them as the transform's binary output. GetEncryptedDataElements from the base class finds the
 * elements and applies the except filter. DecryptBinary then runs each element through its own
 * TElXMLDecryptor: first with the configured KeyData, then, while decryption still fails, with
 * whatever the OnKeyData handler supplies. Byte input is rejected outright. The nested MetaClass
 * singleton binds the transform to its algorithm URI and creates instances.
 */
namespace SBXMLEnc
{

using System;

internal class TElXMLBinaryDecryptionTransform : TElXMLCustomDecryptionTransform
{

    /// <summary>
    /// Builds a new transform with the same algorithm URI, key data and handler, and adds each
    /// except's Clone to it. The key-data object and the delegate are shared by reference, not
    /// copied.
    /// </summary>
    protected internal override SBXMLTransform.TElXMLTransform Clone()
    {
        TElXMLBinaryDecryptionTransform LI;
        var __this = this;
        SBXMLTransform.TElXMLTransform __fresult = default(SBXMLTransform.TElXMLTransform);
        int I;
        LI = new TElXMLBinaryDecryptionTransform();
        LI.TransformAlgorithmURI = FTransformAlgorithmURI;
        ((LI as TElXMLCustomDecryptionTransform) as TElXMLCustomDecryptionTransform).FKeyData = FKeyData;
        ((LI as TElXMLCustomDecryptionTransform) as TElXMLCustomDecryptionTransform).FOnKeyData = FOnKeyData;
        int _stop1 = (FExcepts.Count - 1);
        for (I = 0; I <= _stop1; I++) {
            ((LI as TElXMLCustomDecryptionTransform) as TElXMLCustomDecryptionTransform).Add(__this[I].Clone());
        }
        __fresult = LI;
        return __fresult;
    }

    /// <summary>
    /// Returns the plaintext bytes of one EncryptedData element, or throws EElXMLTransformError if
    /// no key gives an accepted result. The decryptor is created for this call and freed in
    /// finally, so only the returned array outlives it.
    /// </summary>
    protected internal byte[] DecryptBinary(SBXMLCore.TElXMLDOMElement EncryptedData)
    {
        int Result;
        byte[] __result = default(byte[]);
        SBXMLSec.TElXMLKeyInfoData KeyData;
        TElXMLDecryptor Decryptor;
        object LTemp;
        SBUtils.__Global.SetLength(ref __result, 0);
        Decryptor = new TElXMLDecryptor((System.ComponentModel.Component)null);
        try { {
                Decryptor.Load(EncryptedData);
                KeyData = null;
                if (FKeyData != null) {
                    // After Load, the decryptor's EncryptKey flag decides where the configured key
                    // goes: into KeyEncryptionKeyData when set, otherwise into KeyData.
                    if (Decryptor.EncryptKey) {
                        Decryptor.KeyEncryptionKeyData = FKeyData;
                    }
                    else {
                        Decryptor.KeyData = FKeyData;
                    }

                    Result = Decryptor.Decrypt(EncryptedData.OwnerDocument);
                }
                else {
                    // Without configured key data no attempt is made. The nonzero code 34303 is
                    // set as the result so that the OnKeyData loop below can still supply a key;
                    // with no handler attached, the throw below follows.
                    Result = 34303;
                }

                if (FOnKeyData != null) {
                    // Each pass hands the handler the current error code. Both 0 and 34050 end the
                    // loop and count as success.
                    while ((Result != 0) && (Result != 34050)) {
                        if (!FOnKeyData.Invoke(this, EncryptedData, Decryptor, Result, ref KeyData))
                            break;

                        // KeyData is passed by ref and kept across passes. If the handler returns
                        // true but leaves it null, the attempt repeats with the keys already set.
                        if (KeyData != null) {
                            if (Decryptor.EncryptKey) {
                                Decryptor.KeyEncryptionKeyData = KeyData;
                            }
                            else {
                                Decryptor.KeyData = KeyData;
                            }

                        }

                        Result = Decryptor.Decrypt(EncryptedData.OwnerDocument);
                    }

                }

                // Any code other than 0 or 34050 is put into the exception message in hex; for
                // example 34303 shows as 0x85ff.
                if ((Result == 0) || (Result == 34050)) {
                    __result = Decryptor.DecryptedData;
                }
                else
                    throw new SBXMLDefs.EElXMLTransformError(725516, "Binary decryption transform failed. Error code: 0x{0:x}", Result);

            } }
        finally {
            LTemp = Decryptor;
            SBUtils.__Global.FreeAndNil(ref LTemp);
            Decryptor = (TElXMLDecryptor)LTemp;
        }

        return __result;
    }

    public static string GetDefaultTransformAlgorithmURI()
    {
        return TElXMLBinaryDecryptionTransform.MetaClass.fInstance.GetDefaultTransformAlgorithmURI();
    }

    public static bool IsTransformAlgorithmSupported(string Algorithm)
    {
        return TElXMLBinaryDecryptionTransform.MetaClass.fInstance.IsTransformAlgorithmSupported(Algorithm);
    }

    /// <summary>
    /// Byte input holds no EncryptedData elements, so this overload clears earlier output and
    /// always throws.
    /// </summary>
    public override short TransformData(byte[] Data)
    {
        ClearData();
        throw new SBXMLDefs.EElXMLTransformError(725514, "Cann't apply {0} transform to binary data. ({1})", "Binary Decryption", "");
    }

    /// <summary>
    /// Decrypts each non-excepted EncryptedData element and appends the plaintexts to
    /// FTransformedData in the order the query returns them. For example, two elements that decrypt
    /// to 3 and 5 bytes give an 8-byte result. ClearData runs first so output from an earlier call
    /// is not carried over.
    /// </summary>
    public override short TransformData(SBXMLCore.TElXMLDOMNode Node, SBXMLCore.TElXMLDOMNode Reference)
    {
        var __this = this;
        short __fresult = default(short);
        SBXMLCore.TElXMLNodeSet EncElements;
        int I;
        object LTemp;
        ClearData();
        // The return value is 1 on every path that completes, including a null Node, which yields
        // no data.
        __fresult = 1;
        if (Node == null)
            return __fresult;

        EncElements = __this.GetEncryptedDataElements(Node);
        try { {
                for (I = 0; I <= EncElements.Count - 1; I++) {
                    // Only element nodes (type 1) are passed on, because DecryptBinary needs a
                    // TElXMLDOMElement.
                    if (EncElements[I].NodeType == 1) {
                        FTransformedData = SBUtils.__Global.SBConcatArrays(FTransformedData, __this.DecryptBinary(EncElements[I] as SBXMLCore.TElXMLDOMElement));
                    }

                }

            } }
        finally {
            // The caller owns the node set returned by GetEncryptedDataElements, and it is freed
            // here even when a decryption throws.
            LTemp = EncElements;
            SBUtils.__Global.FreeAndNil(ref LTemp);
            EncElements = (SBXMLCore.TElXMLNodeSet)LTemp;
        }

        return __fresult;
    }

    /// <summary>
    /// Same as the single-node overload applied to the first input node, whose query covers them all.
    /// References are not recorded.
    /// </summary>
    public override short TransformData(SBXMLCore.TElXMLDOMNodeList Nodes, SBXMLCore.TElXMLDOMNode[] Reference)
    {
        var __this = this;
        short __fresult = default(short);
        int I;
        SBXMLCore.TElXMLNodeSet EncElements;
        int Iq;
        object LTemp;
        ClearData();
        __fresult = 1;
        if (Nodes == null)
            return __fresult;

        // The query is document-wide and the nodes of a list share one parent, so the first node
        // already finds every EncryptedData element; each further node would decrypt them again.
        int _stop1 = Math.Min(Nodes.Length, 1) - 1;
        for (I = 0; I <= _stop1; I++) {
            EncElements = __this.GetEncryptedDataElements(Nodes[I]);
            try { {
                    for (Iq = 0; Iq <= EncElements.Count - 1; Iq++) {
                        if (EncElements[Iq].NodeType == 1) {
                            FTransformedData = SBUtils.__Global.SBConcatArrays(FTransformedData, __this.DecryptBinary(EncElements[Iq] as SBXMLCore.TElXMLDOMElement));
                        }

                    }

                } }
            finally {
                LTemp = EncElements;
                SBUtils.__Global.FreeAndNil(ref LTemp);
                EncElements = (SBXMLCore.TElXMLNodeSet)LTemp;
            }

        }

        return __fresult;
    }

    public override SBXMLTransform.TElXMLTransform.MetaClass GetMetaClass()
    {
        return TElXMLBinaryDecryptionTransform.MetaClass.fInstance;
    }

    public class MetaClass : TElXMLCustomDecryptionTransform.MetaClass
    {

        internal static readonly MetaClass fInstance;

        static MetaClass()
        {
            {
                fInstance = new MetaClass();
            }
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
                return typeof(TElXMLBinaryDecryptionTransform);
            }
        }

        public override string GetDefaultTransformAlgorithmURI()
        {
            return "http://www.w3.org/2002/07/decrypt#Binary";
        }

        public override bool IsTransformAlgorithmSupported(string Algorithm)
        {
            // The match is exact and case-sensitive, so the XML decryption URI is not accepted
            // here.
            return Algorithm == "http://www.w3.org/2002/07/decrypt#Binary";
        }

        public override object @new()
        {
            return new TElXMLBinaryDecryptionTransform();
        }

        public MetaClass() : base()
        {
        }
    }
}

}
