 /*
  * Three static holders, two single byte arrays and one array of byte arrays, all null until
  * assigned.
  */
 using System.Security;
 using SBTypes;
 using SBUtils;
 using SBPGPEntities;
 using SBPGPConstants;
 using SBPGPExceptions;
 using SBPGPProviders;
 using SBASN1;
 using SBASN1Tree;
 using SBCustomCertStorage;
 using SBStringList;
 using SBPGPMisc;
 using SBPGPKeys;
 using SBPGPStreams;
 using SBPGPUtils;
namespace SBPGPUtils
 { 
  internal static class TSBKeyID
  {
    public static byte[] Value;
  };

  internal static class TSBKeyIDs
  {
      public static byte[][] Value;
  };

  internal static class TSBKeyFP
  {
    public static byte[] Value;
  };
 }
