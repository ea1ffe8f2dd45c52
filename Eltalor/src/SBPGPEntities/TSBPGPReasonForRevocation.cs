/*
 * A single static integer field, which stays zero until something assigns it.
 */
namespace SBPGPEntities
{
  internal static class TSBPGPReasonForRevocation
  {
    public static int Value;
  };
}
