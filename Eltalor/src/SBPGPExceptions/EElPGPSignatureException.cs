/*
 * A single static field holding an EElPGPInvalidSignatureException, null until assigned.
 */
namespace SBPGPExceptions
{
  internal static class EElPGPSignatureException
  {
    public static EElPGPInvalidSignatureException Value;
  };
}
