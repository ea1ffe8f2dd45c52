/*
 * Converts between hash-algorithm object identifiers, stored as byte arrays in the SB_OID_* fields
 * of this partial class, and the integer algorithm codes used elsewhere in the program.
 * GetHashAlgorithmByOID tests the input against each OID field in a fixed order with
 * SBUtils.__Global.CompareContent and returns the code paired with the first match, or 32767 when
 * none match. GetOIDByHashAlgorithm goes the other way with a switch and falls back to
 * SBUtils.__Global.EmptyArray() for codes it does not know. The two tables pair the same 28 OID
 * fields with the same 28 codes, so a matched OID passed through both methods comes back as the
 * field it matched. Neither method changes the shared fields, so calls can come in any order.
 */
using System.Resources;
using System.Security.Cryptography;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using SBUtils;
using SBX509;
using SBPublicKeyCrypto;
namespace SBConstants {
    #pragma warning disable 1591
    internal partial class __Global {
        /// <summary>
        /// Returns the integer code for an OID given as raw bytes, comparing by content rather than
        /// by reference, so a freshly decoded array matches the stored field. The chain is a long
        /// if/else ladder: the first field whose bytes equal the input decides the result, and
        /// later fields are not tested. If two fields ever held equal bytes, only the earlier one's
        /// code could be returned. What happens for a null input depends on CompareContent, which
        /// this method calls directly with no guard of its own.
        /// </summary>
        public static int GetHashAlgorithmByOID(byte[] OID)
        {
            // Left unassigned on purpose; every leaf of the ladder, including the final else,
            // assigns it, which satisfies C# definite assignment before the single return.
            int retval;
            // SHA1 is the first test, so an input equal to that field is decided after one
            // comparison and yields 28929, while an OID that matches nothing goes through all 28
            // comparisons before falling back.
            if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA1))
            {
                retval = 28929;
            }
            else
            {
                // MD2 and MD4 take 28931 and 28936; the codes are not in the same order as the
                // tests, so the test order carries no meaning for the numbers.
                if (SBUtils.__Global.CompareContent(OID, SB_OID_MD2))
                {
                    retval = 28931;
                }
                else
                {
                    if (SBUtils.__Global.CompareContent(OID, SB_OID_MD4))
                    {
                        retval = 28936;
                    }
                    else
                    {
                        if (SBUtils.__Global.CompareContent(OID, SB_OID_MD5))
                        {
                            retval = 28930;
                        }
                        else
                        {
                            // The four SHA-2 sizes map to 28935, 28932, 28933 and 28934; these
                            // must stay equal to the matching case labels in GetOIDByHashAlgorithm
                            // or a round trip would yield a different OID.
                            if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA224))
                            {
                                retval = 28935;
                            }
                            else
                            {
                                if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA256))
                                {
                                    retval = 28932;
                                }
                                else
                                {
                                    if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA384))
                                    {
                                        retval = 28933;
                                    }
                                    else
                                    {
                                        if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA512))
                                        {
                                            retval = 28934;
                                        }
                                        else
                                        {
                                            // SHA3 fields give 28943, 28946, 28944 and 28945 for
                                            // the 224, 256, 384 and 512 fields in that order, so
                                            // the codes do not grow with the digest size.
                                            if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA3_224))
                                            {
                                                retval = 28943;
                                            }
                                            else
                                            {
                                                if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA3_256))
                                                {
                                                    retval = 28946;
                                                }
                                                else
                                                {
                                                    if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA3_384))
                                                    {
                                                        retval = 28944;
                                                    }
                                                    else
                                                    {
                                                        if (SBUtils.__Global.CompareContent(OID, SB_OID_SHA3_512))
                                                        {
                                                            retval = 28945;
                                                        }
                                                        else
                                                        {
                                                            // Plain SHAKE fields give 28955 and 28956; the _LEN
                                                            // fields tested next are separate OIDs with their
                                                            // own codes, so an input equal to SB_OID_SHAKE_128
                                                            // gives 28955 and never 28957.
                                                            if (SBUtils.__Global.CompareContent(OID, SB_OID_SHAKE_128))
                                                            {
                                                                retval = 28955;
                                                            }
                                                            else
                                                            {
                                                                if (SBUtils.__Global.CompareContent(OID, SB_OID_SHAKE_256))
                                                                {
                                                                    retval = 28956;
                                                                }
                                                                else
                                                                {
                                                                    // The _LEN variants take 28957 and 28958, the
                                                                    // highest codes in this table; each is matched only
                                                                    // if its bytes differ from the plain SHAKE fields
                                                                    // tested just above.
                                                                    if (SBUtils.__Global.CompareContent(OID, SB_OID_SHAKE_128_LEN))
                                                                    {
                                                                        retval = 28957;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (SBUtils.__Global.CompareContent(OID, SB_OID_SHAKE_256_LEN))
                                                                        {
                                                                            retval = 28958;
                                                                        }
                                                                        else
                                                                        {
                                                                            // The BLAKE2S fields for 128, 160, 224 and 256 take
                                                                            // the consecutive codes 28947 to 28950 in test
                                                                            // order.
                                                                            if (SBUtils.__Global.CompareContent(OID, SB_OID_BLAKE2S_128))
                                                                            {
                                                                                retval = 28947;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (SBUtils.__Global.CompareContent(OID, SB_OID_BLAKE2S_160))
                                                                                {
                                                                                    retval = 28948;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (SBUtils.__Global.CompareContent(OID, SB_OID_BLAKE2S_224))
                                                                                    {
                                                                                        retval = 28949;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (SBUtils.__Global.CompareContent(OID, SB_OID_BLAKE2S_256))
                                                                                        {
                                                                                            retval = 28950;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // The BLAKE2B fields for 160, 256, 384 and 512
                                                                                            // continue the run with 28951 to 28954, right after
                                                                                            // the BLAKE2S codes.
                                                                                            if (SBUtils.__Global.CompareContent(OID, SB_OID_BLAKE2B_160))
                                                                                            {
                                                                                                retval = 28951;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (SBUtils.__Global.CompareContent(OID, SB_OID_BLAKE2B_256))
                                                                                                {
                                                                                                    retval = 28952;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (SBUtils.__Global.CompareContent(OID, SB_OID_BLAKE2B_384))
                                                                                                    {
                                                                                                        retval = 28953;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (SBUtils.__Global.CompareContent(OID, SB_OID_BLAKE2B_512))
                                                                                                        {
                                                                                                            retval = 28954;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // RIPEMD160 gets 28937, which sits just below the
                                                                                                            // gap in the code range: 28938 and 28939 are
                                                                                                            // produced by no branch here and are handled by no
                                                                                                            // case in the reverse method.
                                                                                                            if (SBUtils.__Global.CompareContent(OID, SB_OID_RIPEMD160))
                                                                                                            {
                                                                                                                retval = 28937;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // GOST R 34.11-94 and Whirlpool take 28940 and
                                                                                                                // 28941, the codes just above that gap.
                                                                                                                if (SBUtils.__Global.CompareContent(OID, SB_OID_GOST_R3411_1994))
                                                                                                                {
                                                                                                                    retval = 28940;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (SBUtils.__Global.CompareContent(OID, SB_OID_WHIRLPOOL))
                                                                                                                    {
                                                                                                                        retval = 28941;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        // The Poly1305 field is the last OID tested and
                                                                                                                        // takes 28942; anything added to the table should
                                                                                                                        // also get a matching case in GetOIDByHashAlgorithm.
                                                                                                                        if (SBUtils.__Global.CompareContent(OID, SB_OID_POLY1305_ELDOS))
                                                                                                                        {
                                                                                                                            retval = 28942;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            // 32767 is the result for any input equal to none of
                                                                                                                            // the 28 fields; passing it on to
                                                                                                                            // GetOIDByHashAlgorithm lands in that method's
                                                                                                                            // default branch and gives the EmptyArray result.
                                                                                                                            retval = 32767;
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The single return point hands back whichever code the ladder stored; the method
            // itself never throws.
            return(retval);
        }
        
        /// <summary>
        /// Returns the OID field paired with an integer algorithm code, the reverse of
        /// GetHashAlgorithmByOID. For example 28932 yields SB_OID_SHA256, and GetHashAlgorithmByOID
        /// given that array's bytes yields 28932 again. The value returned for a known code comes
        /// from the shared static field, not from a new array built here.
        /// </summary>
        public static byte[] GetOIDByHashAlgorithm(int Algorithm)
        {
            // Set by each case, including default, before the break, so it is definitely assigned
            // at the return.
            byte[] OID;
            // C# requires distinct constant case labels, so unlike the ladder above the case order
            // has no effect on the result; it follows the same order as the ladder to make the two
            // tables easy to compare.
            switch (Algorithm)
            {
                // Each case casts the field to byte[] and stores it; the pairs here must match the
                // ladder above exactly, for example 28929 with the SHA1 field in both methods.
                case 28929:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA1);
                    break;
                case 28931:
                    OID = (byte[])(SBConstants.__Global.SB_OID_MD2);
                    break;
                case 28936:
                    OID = (byte[])(SBConstants.__Global.SB_OID_MD4);
                    break;
                case 28930:
                    OID = (byte[])(SBConstants.__Global.SB_OID_MD5);
                    break;
                case 28935:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA224);
                    break;
                case 28932:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA256);
                    break;
                case 28933:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA384);
                    break;
                case 28934:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA512);
                    break;
                // The SHA3 codes 28943 to 28946 are listed in the field order 224, 256, 384, 512,
                // not in numeric order, mirroring the ladder.
                case 28943:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA3_224);
                    break;
                case 28946:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA3_256);
                    break;
                case 28944:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA3_384);
                    break;
                case 28945:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHA3_512);
                    break;
                // 28955 and 28956 give the plain SHAKE fields, and 28957 and 28958 give the _LEN
                // fields, so the two SHAKE forms stay apart in both directions.
                case 28955:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHAKE_128);
                    break;
                case 28956:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHAKE_256);
                    break;
                case 28957:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHAKE_128_LEN);
                    break;
                case 28958:
                    OID = (byte[])(SBConstants.__Global.SB_OID_SHAKE_256_LEN);
                    break;
                // 28947 to 28954 give the eight BLAKE2S and BLAKE2B fields in one consecutive run.
                case 28947:
                    OID = (byte[])(SBConstants.__Global.SB_OID_BLAKE2S_128);
                    break;
                case 28948:
                    OID = (byte[])(SBConstants.__Global.SB_OID_BLAKE2S_160);
                    break;
                case 28949:
                    OID = (byte[])(SBConstants.__Global.SB_OID_BLAKE2S_224);
                    break;
                case 28950:
                    OID = (byte[])(SBConstants.__Global.SB_OID_BLAKE2S_256);
                    break;
                case 28951:
                    OID = (byte[])(SBConstants.__Global.SB_OID_BLAKE2B_160);
                    break;
                case 28952:
                    OID = (byte[])(SBConstants.__Global.SB_OID_BLAKE2B_256);
                    break;
                case 28953:
                    OID = (byte[])(SBConstants.__Global.SB_OID_BLAKE2B_384);
                    break;
                case 28954:
                    OID = (byte[])(SBConstants.__Global.SB_OID_BLAKE2B_512);
                    break;
                // After 28937 the next case is 28940, so the codes 28938 and 28939 go to the
                // default branch and give the EmptyArray result.
                case 28937:
                    OID = (byte[])(SBConstants.__Global.SB_OID_RIPEMD160);
                    break;
                case 28940:
                    OID = (byte[])(SBConstants.__Global.SB_OID_GOST_R3411_1994);
                    break;
                case 28941:
                    OID = (byte[])(SBConstants.__Global.SB_OID_WHIRLPOOL);
                    break;
                // 28942 gives the Poly1305 field, the last pairing and the same one the ladder
                // tests last.
                case 28942:
                    OID = (byte[])(SBConstants.__Global.SB_OID_POLY1305_ELDOS);
                    break;
                // Any code not listed, such as 32767 from a failed lookup, 28938, 0 or a negative
                // number, gives the result of SBUtils.__Global.EmptyArray() instead of throwing;
                // callers have to check for that result to tell a miss from a hit.
                default:
                    OID = SBUtils.__Global.EmptyArray();
                    break;
            }
            // The single return point passes back either the paired OID field or the EmptyArray
            // fallback.
            return(OID);
        }
    }
}
