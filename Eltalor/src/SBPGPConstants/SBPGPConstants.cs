/*
 * Four static integer holders, one each for symmetric key, public key, hash and compression
 * algorithm; each is zero until assigned.
 */
namespace SBPGPConstants
{
  internal static class TSBPGPSymmetricKeyAlgorithm
  {
    public static int Value;
  };

  internal static class TSBPGPPublicKeyAlgorithm
  {
    public static int Value;
  };

  internal static class TSBPGPHashAlgorithm
  {
    public static int Value;
  };

  internal static class TSBPGPCompressionAlgorithm
  {
    public static int Value;
  };
}
