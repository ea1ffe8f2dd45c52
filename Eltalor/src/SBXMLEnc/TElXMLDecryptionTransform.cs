/*
 * Decrypts the EncryptedData elements inside an XML node and returns the node with each one
 * replaced by its decrypted XML content. Decrypt works on a deep copy, where every EncryptedData
 * element is swapped for a numbered placeholder text node. The copy is then serialised canonically
 * and reparsed, and FindTextNode locates each placeholder so it can be replaced by the nodes that
 * DecryptXML returns. Those nodes are scanned again for further EncryptedData. The TransformData
 * overloads store the results along with matching reference nodes; byte input is rejected, and the
 * MetaClass binds the XML decryption URI.
 */
namespace SBXMLEnc
{

using System;

internal class TElXMLDecryptionTransform : TElXMLCustomDecryptionTransform
{

    /// <summary>
    /// Builds a new transform with the same URI, key data and handler, plus each except's Clone;
    /// the key data and the handler are shared by reference.
    /// </summary>
    protected internal override SBXMLTransform.TElXMLTransform Clone()
    {
        TElXMLDecryptionTransform LI;
        var __this = this;
        SBXMLTransform.TElXMLTransform __fresult = default(SBXMLTransform.TElXMLTransform);
        int I;
        LI = new TElXMLDecryptionTransform();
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
    /// Returns a node list that the caller owns, built from a canonical serialisation reparsed into
    /// Node's document. ReferenceNode is passed to the canonical writer whenever the node being
    /// written is an element.
    /// </summary>
    protected internal SBXMLCore.TElXMLDOMNodeList Decrypt(SBXMLCore.TElXMLDOMNode Node, SBXMLCore.TElXMLDOMNode ReferenceNode)
    {
        string OurXML;
        var __this = this;
        OurXML = null;
        SBXMLCore.TElXMLDOMNodeList __fresult = default(SBXMLCore.TElXMLDOMNodeList);
        SBXMLCore.TElXMLDOMDocument Doc;
        SBXMLCore.TElXMLNodeSet EncryptedDataElements;
        SBXMLCore.TElXMLDOMNode Cloned;
        SBXMLCore.TElXMLNodeSet ClonedEncryptedDataElements;
        SBXMLCore.TElXMLNamespaceMap NSMap;
        int J;
        SBXMLCore.TElXMLDOMNode NewNode;
        SBXMLCore.TElXMLDOMText Place;
        SBXMLCore.TElXMLDOMNodeList DecryptedNodes;
        int I;
        SBXMLCore.TElXMLNodeSet NextLevel;
        int Kk;
        int K;
        int Q;
        int Qq;
        SBXMLCore.TElXMLDOMNodeList TempDecryptedXML;
        SBXMLCore.TElXMLDOMNode InsertParent;
        int InsertLimit;
        int InsertIndex;
        object LTemp;
        try { {
                Doc = Node.OwnerDocument;
                EncryptedDataElements = __this.GetEncryptedDataElements(Node);
                // With nothing to decrypt, the node is still returned as a freshly parsed
                // canonical copy rather than as itself.
                if (EncryptedDataElements.Count == 0) {
                    if ((Node as SBXMLCore.TElXMLDOMElement) != null) {
                        OurXML = (Node as SBXMLCore.TElXMLDOMElement).GetOuterXMLCanonical(Convert.ToInt16(1), ReferenceNode);
                    }
                    else {
                        OurXML = Node.GetOuterXMLCanonical(Convert.ToInt16(1));
                    }
                    __fresult = SBXMLUtils.__Global.ParseNodeListFromXMLString(OurXML, Doc);
                    LTemp = EncryptedDataElements;
                    SBUtils.__Global.FreeAndNil(ref LTemp);
                    EncryptedDataElements = (SBXMLCore.TElXMLNodeSet)LTemp;
                    return __fresult;
                }

                // The placeholders go into a deep copy, while EncryptedDataElements keeps pointing
                // into the original tree that DecryptXML reads from.
                Cloned = Node.CloneNode(true);
                ClonedEncryptedDataElements = __this.GetEncryptedDataElements(Cloned);
                for (I = 0 , J = ClonedEncryptedDataElements.Count - 1; I <= J; I++) {
                    // The I-th EncryptedData of the copy becomes the text 'ENCRYPTED_DATA_I'. Both
                    // queries run over the same tree structure in the same order, so placeholder 1
                    // stands where EncryptedDataElements[1] stood, and the loop below pairs them.
                    NewNode = Doc.CreateTextNode("ENCRYPTED_DATA_" + I);
                    // If the copied node is itself an EncryptedData element, there is no parent to
                    // replace it in, so the placeholder text node becomes the whole copy.
                    if (ClonedEncryptedDataElements[I] == Cloned) {
                        LTemp = Cloned;
                        SBUtils.__Global.FreeAndNil(ref LTemp);
                        Cloned = (SBXMLCore.TElXMLDOMNode)LTemp;
                        Cloned = NewNode;
                    }
                    else {
                        ClonedEncryptedDataElements[I].ParentNode.ReplaceChild(NewNode, ClonedEncryptedDataElements[I]);
                    }

                }

                LTemp = ClonedEncryptedDataElements;
                SBUtils.__Global.FreeAndNil(ref LTemp);
                ClonedEncryptedDataElements = (SBXMLCore.TElXMLNodeSet)LTemp;
                NSMap = new SBXMLCore.TElXMLNamespaceMap();
                try {
                    NSMap.AddNamespace("xenc", "http://www.w3.org/2001/04/xmlenc#");
                    // Removes any EncryptedData element still left in the copy, so none reaches
                    // the canonical text.
                    ClonedEncryptedDataElements = Cloned.SelectNodes("//xenc:EncryptedData");
                    for (I = 0 , J = ClonedEncryptedDataElements.Count - 1; I <= J; I++) {
                        if (ClonedEncryptedDataElements[I].ParentNode != null) {
                            ClonedEncryptedDataElements[I].ParentNode.RemoveChild(ClonedEncryptedDataElements[I]);
                        }

                    }

                    LTemp = ClonedEncryptedDataElements;
                    SBUtils.__Global.FreeAndNil(ref LTemp);
                    ClonedEncryptedDataElements = (SBXMLCore.TElXMLNodeSet)LTemp;
                }
                finally {
                    LTemp = NSMap;
                    SBUtils.__Global.FreeAndNil(ref LTemp);
                    NSMap = (SBXMLCore.TElXMLNamespaceMap)LTemp;
                }

                if ((Cloned as SBXMLCore.TElXMLDOMElement) != null) {
                    OurXML = (Cloned as SBXMLCore.TElXMLDOMElement).GetOuterXMLCanonical(Convert.ToInt16(1), ReferenceNode);
                }
                else {
                    OurXML = Cloned.GetOuterXMLCanonical(Convert.ToInt16(1));
                }

                // Reparsing turns the placeholder strings back into text nodes that FindTextNode
                // can search. A placeholder contains only letters, digits and underscores, so
                // canonicalisation writes it unchanged.
                Cloned = SBXMLUtils.__Global.ParseElementFromXMLString(OurXML, Node.OwnerDocument);
                for (K = 0 , Kk = EncryptedDataElements.Count - 1; K <= Kk; K++) {
                    // If a placeholder cannot be found as a whole text node, the transform aborts
                    // with 724993 instead of silently dropping content.
                    Place = __this.FindTextNode(Cloned, "ENCRYPTED_DATA_" + K) as SBXMLCore.TElXMLDOMText;
                    if (Place == null)
                        throw new SBXMLDefs.EElXMLTransformError(724993, "Transform internal error");

                    DecryptedNodes = __this.DecryptXML(EncryptedDataElements[K] as SBXMLCore.TElXMLDOMElement);
                    // A null result skips this element and leaves its placeholder text in the
                    // output.
                    if (DecryptedNodes == null)
                        continue;

                    I = 0;
                    for (; ; ) {
                        if (!(I < DecryptedNodes.Length))
                            break;

                        NextLevel = __this.GetEncryptedDataElements(DecryptedNodes[I]);
                        if ((NextLevel != null) && (NextLevel.Count > 0)) {
                            for (Q = 0 , Qq = NextLevel.Count - 1; Q <= Qq; Q++) {
                                TempDecryptedXML = __this.DecryptXML(NextLevel[Q] as SBXMLCore.TElXMLDOMElement);
                                // A decrypted node that is itself an encrypted element cannot be
                                // replaced through the generic path below.
                                if (NextLevel[Q] == DecryptedNodes[I]) {
                                    if (DecryptedNodes.Length == 0) {
                                        LTemp = DecryptedNodes;
                                        SBUtils.__Global.FreeAndNil(ref LTemp);
                                        DecryptedNodes = (SBXMLCore.TElXMLDOMNodeList)LTemp;
                                        DecryptedNodes = TempDecryptedXML;
                                    }
                                    else {
                                        InsertParent = DecryptedNodes[0].ParentNode;
                                        InsertLimit = TempDecryptedXML.Length - 1;
                                        for (InsertIndex = 0; InsertIndex <= InsertLimit; InsertIndex++) {
                                            InsertParent.InsertBefore(TempDecryptedXML[InsertIndex].CloneNode(true), DecryptedNodes[I]);
                                        }
                                        LTemp = TempDecryptedXML;
                                        SBUtils.__Global.FreeAndNil(ref LTemp);
                                        TempDecryptedXML = (SBXMLCore.TElXMLDOMNodeList)LTemp;
                                    }

                                    break;
                                }

                                InsertLimit = TempDecryptedXML.Length - 1;
                                for (InsertIndex = 0; InsertIndex <= InsertLimit; InsertIndex++) {
                                    NextLevel[Q].ParentNode.InsertBefore(TempDecryptedXML[InsertIndex].CloneNode(true), NextLevel[Q]);
                                }

                                NextLevel[Q].ParentNode.RemoveChild(NextLevel[Q]);
                                LTemp = TempDecryptedXML;
                                SBUtils.__Global.FreeAndNil(ref LTemp);
                                TempDecryptedXML = (SBXMLCore.TElXMLDOMNodeList)LTemp;
                            }

                        }
                        else {
                            I++;
                        }

                        LTemp = NextLevel;
                        SBUtils.__Global.FreeAndNil(ref LTemp);
                        NextLevel = (SBXMLCore.TElXMLNodeSet)LTemp;
                    }

                    // When the placeholder is the whole copy there is no tree to splice into, so
                    // the decrypted nodes themselves are returned.
                    if (Place == Cloned) {
                        LTemp = Cloned;
                        SBUtils.__Global.FreeAndNil(ref LTemp);
                        Cloned = (SBXMLCore.TElXMLDOMNode)LTemp;
                        __fresult = DecryptedNodes;
                        return __fresult;
                    }

                    // Clones of the decrypted nodes are inserted before the placeholder in their
                    // original order, then the placeholder is removed. For example, decrypted
                    // siblings A and B end up as A B exactly where 'ENCRYPTED_DATA_K' stood.
                    InsertLimit = DecryptedNodes.Length - 1;
                    for (InsertIndex = 0; InsertIndex <= InsertLimit; InsertIndex++) {
                        Place.ParentNode.InsertBefore(DecryptedNodes[InsertIndex].CloneNode(true), Place);
                    }

                    Place.ParentNode.RemoveChild(Place);
                    LTemp = DecryptedNodes;
                    SBUtils.__Global.FreeAndNil(ref LTemp);
                    DecryptedNodes = (SBXMLCore.TElXMLDOMNodeList)LTemp;
                }

                // Once every placeholder has been filled, the rebuilt copy is returned as a
                // one-node list.
                __fresult = SBXMLTransform.__Global.NodeToNodeList(Cloned);
                return __fresult;
            } }
        finally { SBUtils.__Global.ReleaseString(ref OurXML);
            }
    }

    /// <summary>
    /// Decrypts one EncryptedData element into XML nodes. Unlike the binary transform, only code 0
    /// counts as success, and a successful result without node output throws 725517.
    /// </summary>
    protected internal SBXMLCore.TElXMLDOMNodeList DecryptXML(SBXMLCore.TElXMLDOMElement EncryptedData)
    {
        int Result;
        SBXMLSec.TElXMLKeyInfoData KeyData;
        SBXMLCore.TElXMLDOMNodeList __fresult = default(SBXMLCore.TElXMLDOMNodeList);
        TElXMLDecryptor Decryptor;
        object LTemp;
        Decryptor = new TElXMLDecryptor((System.ComponentModel.Component)null);
        try { {
                Decryptor.Load(EncryptedData);
                KeyData = null;
                if (FKeyData != null) {
                    if (Decryptor.EncryptKey) {
                        Decryptor.KeyEncryptionKeyData = FKeyData;
                    }
                    else {
                        Decryptor.KeyData = FKeyData;
                    }

                    Result = Decryptor.Decrypt(EncryptedData.OwnerDocument);
                }
                else {
                    // Without configured key data, the result starts as the nonzero code 34303,
                    // which leaves it to the handler loop to supply a key.
                    Result = 34303;
                }

                if (FOnKeyData != null) {
                    // Retries until success or until the handler returns false. A handler that
                    // returns true without changing KeyData repeats the attempt with the same
                    // keys.
                    while (Result != 0) {
                        if (!FOnKeyData.Invoke(this, EncryptedData, Decryptor, Result, ref KeyData))
                            break;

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

                if (Result == 0) {
                    if (Decryptor.DecryptedNode != null) {
                        __fresult = SBXMLTransform.__Global.NodeToNodeList(Decryptor.DecryptedNode);
                        // Clearing the decryptor's reference before it is freed in finally hands
                        // the node, or the list below, over to the caller.
                        Decryptor.DecryptedNode = null;
                    }
                    else if (Decryptor.DecryptedNodeList != null) {
                        __fresult = Decryptor.DecryptedNodeList;
                        Decryptor.DecryptedNodeList = null;
                    }
                    else
                        throw new SBXMLDefs.EElXMLTransformError(725517, "Decryption transform returned binary data");

                }
                else
                    throw new SBXMLDefs.EElXMLTransformError(725515, "Decryption transform failed. Error code: 0x{0:x}", Result);

            } }
        finally {
            LTemp = Decryptor;
            SBUtils.__Global.FreeAndNil(ref LTemp);
            Decryptor = (TElXMLDecryptor)LTemp;
        }

        return __fresult;
    }

    public static string GetDefaultTransformAlgorithmURI()
    {
        return TElXMLDecryptionTransform.MetaClass.fInstance.GetDefaultTransformAlgorithmURI();
    }

    public static bool IsTransformAlgorithmSupported(string Algorithm)
    {
        return TElXMLDecryptionTransform.MetaClass.fInstance.IsTransformAlgorithmSupported(Algorithm);
    }

    /// <summary>
    /// Byte input has no elements to decrypt, so this overload clears earlier output and always
    /// throws.
    /// </summary>
    public override short TransformData(byte[] Data)
    {
        ClearData();
        throw new SBXMLDefs.EElXMLTransformError(725514, "Cann't apply {0} transform to binary data. ({1})", "Decryption", "");
    }

    /// <summary>
    /// Stores the nodes decrypted from Node and pairs each one with the same Reference; for
    /// example, three result nodes give [Reference, Reference, Reference]. Returns 4 on every path
    /// that completes, including a null Node.
    /// </summary>
    public override short TransformData(SBXMLCore.TElXMLDOMNode Node, SBXMLCore.TElXMLDOMNode Reference)
    {
        var __this = this;
        short __fresult = default(short);
        int I;
        ClearData();
        __fresult = 4;
        if (Node == null)
            return __fresult;

        FTransformedNodes = __this.Decrypt(Node, Reference);
        FReferenceNodes = new SBXMLCore.TElXMLDOMNode[FTransformedNodes.Length];
        int _stop1 = (FReferenceNodes == null ? 0 : ((System.Array)FReferenceNodes).Length) - 1;
        for (I = 0; I <= _stop1; I++) {
            FReferenceNodes[I] = Reference;
        }

        return __fresult;
    }

    /// <summary>
    /// Decrypts each node in the list and merges the results into FTransformedNodes. A non-empty
    /// Reference is indexed in step with Nodes, so it needs at least Nodes.Length entries.
    /// </summary>
    public override short TransformData(SBXMLCore.TElXMLDOMNodeList Nodes, SBXMLCore.TElXMLDOMNode[] Reference)
    {
        var __this = this;
        short __fresult = default(short);
        int FilledNodes;
        int I;
        SBXMLCore.TElXMLDOMNodeList DecryptedNodes;
        SBXMLCore.TElXMLDOMNode AppendParent;
        int AppendLimit;
        int AppendIndex;
        int FillLimit;
        int FillIndex;
        object LTemp;
        ClearData();
        __fresult = 4;
        if (Nodes == null)
            return __fresult;

        FilledNodes = 0;
        // FReferenceNodes is reset to empty only when reference nodes are given; otherwise it
        // stays as ClearData left it.
        if (Reference != null) {
            if (((System.Array)Reference).Length > 0) {
                FReferenceNodes = new SBXMLCore.TElXMLDOMNode[0];
            }
        }

        int _stop1 = Nodes.Length - 1;
        for (I = 0; I <= _stop1; I++) {
            if ((Reference != null) && (((System.Array)Reference).Length > 0)) {
                DecryptedNodes = __this.Decrypt(Nodes[I], Reference[I]);
            }
            else
                DecryptedNodes = __this.Decrypt(Nodes[I], null);

            if (DecryptedNodes == null)
                continue;

            // Empty results are freed and skipped, so they add no reference entries.
            if (DecryptedNodes.Length == 0) {
                LTemp = DecryptedNodes;
                SBUtils.__Global.FreeAndNil(ref LTemp);
                DecryptedNodes = (SBXMLCore.TElXMLDOMNodeList)LTemp;
                continue;
            }

            // The first non-empty result becomes FTransformedNodes. Later results are cloned under
            // the parent of its first node, and their own list is freed.
            if (FTransformedNodes == null) {
                FTransformedNodes = DecryptedNodes;
            }
            else {
                AppendParent = FTransformedNodes[0].ParentNode;
                AppendLimit = DecryptedNodes.Length - 1;
                for (AppendIndex = 0; AppendIndex <= AppendLimit; AppendIndex++) {
                    AppendParent.AppendChild(DecryptedNodes[AppendIndex].CloneNode(true));
                }
                LTemp = DecryptedNodes;
                SBUtils.__Global.FreeAndNil(ref LTemp);
                DecryptedNodes = (SBXMLCore.TElXMLDOMNodeList)LTemp;
            }

            if (Reference != null) {
                if (((System.Array)Reference).Length > 0) {
                    LTemp = FReferenceNodes;
                    // Grows FReferenceNodes to the current length of FTransformedNodes and fills
                    // only the slots from FilledNodes onward with Reference[I]. If the list grows
                    // from 2 to 5 entries, slots 2 to 4 receive Reference[I] and the earlier slots
                    // keep their values.
                    SBUtils.__Global.SetLength(ref LTemp, FTransformedNodes.Length);
                    FReferenceNodes = (SBXMLCore.TElXMLDOMNode[])LTemp;
                    FillLimit = FTransformedNodes.Length - 1;
                    for (FillIndex = FilledNodes; FillIndex <= FillLimit; FillIndex++) {
                        FReferenceNodes[FillIndex] = Reference[I];
                    }

                    FilledNodes = FTransformedNodes.Length;
                }
            }

        }

        return __fresult;
    }

    public override SBXMLTransform.TElXMLTransform.MetaClass GetMetaClass()
    {
        return TElXMLDecryptionTransform.MetaClass.fInstance;
    }

    /// <summary>
    /// Depth-first, pre-order search that returns the first text node whose Data equals Text
    /// exactly, or null. Because the comparison is exact, 'ENCRYPTED_DATA_1' does not match
    /// 'ENCRYPTED_DATA_10'.
    /// </summary>
    private SBXMLCore.TElXMLDOMNode FindTextNode(SBXMLCore.TElXMLDOMNode Node, string Text)
    {
        SBXMLCore.TElXMLDOMNode __fresult = default(SBXMLCore.TElXMLDOMNode);
        var __this = this;
        __fresult = null;
        if (Node.NodeType == 3) {
            if ((Node as SBXMLCore.TElXMLDOMText).Data == Text) {
                __fresult = Node;
                return __fresult;
            }

        }

        Node = Node.FirstChild;
        for (; ; ) {
            // The loop ends as soon as a child's subtree returns a match, so later siblings are
            // not visited.
            if (!(((Node != null) && __fresult == null)))
                break;

            __fresult = __this.FindTextNode(Node, Text);
            Node = Node.NextSibling;
        }

        return __fresult;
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
                return typeof(TElXMLDecryptionTransform);
            }
        }

        public override string GetDefaultTransformAlgorithmURI()
        {
            return "http://www.w3.org/2002/07/decrypt#XML";
        }

        public override bool IsTransformAlgorithmSupported(string Algorithm)
        {
            // Exact, case-sensitive match against the XML decryption URI only.
            return Algorithm == "http://www.w3.org/2002/07/decrypt#XML";
        }

        public override object @new()
        {
            return new TElXMLDecryptionTransform();
        }

        public MetaClass() : base()
        {
        }
    }
}

}
