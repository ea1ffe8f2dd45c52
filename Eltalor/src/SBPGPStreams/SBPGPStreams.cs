 /*
  * Shared constants for PGP stream processing: a metaclass holder, state numbers for each kind of
  * stream, the clearsigned-message header text, the hash-line prefix and an armor block size.
  * State numbers are reused across stream kinds, so a value only has meaning within the stream it
  * belongs to.
  */
 using SBUtils;
 using System.Security;
 using SBPGPMisc;
 using SBPGPEntities;
 using SBPGPConstants;
 using SBPGPExceptions;
 using SBPGPProviders;
 using SBStringList;
 using SBPGPKeys;
 using SBPGPUtils;
 namespace SBPGPStreams
 { 
  internal static class TElPGPStreamClass
  { 
    public static TElPGPStream.MetaClass Value;
  } 
 
  internal static class __Global
  {
  	  /// <summary>
  	  /// STATE_STRM_OVER, 255, is the one end value shared by every kind, and STATE_STRM_START is
  	  /// 0.
  	  /// </summary>
  	  internal const int STATE_STRM_OVER = 255; 
  	  internal const int STATE_STRM_START = 0; 
  	  /// <summary>
  	  /// Every kind's start state is also 0, and later values overlap between kinds, so compare
  	  /// states only within one stream's state machine.
  	  /// </summary>
  	  internal const int STATE_STRM_ENVELOPE_START = 0; 
  	  internal const int STATE_STRM_ENVELOPE_DATA = 1; 
  	  internal const int STATE_STRM_DECRYPT_START = 0;  
  	  internal const int STATE_STRM_DECRYPT_ESKS = 1; 
  	  internal const int STATE_STRM_DECRYPT_DATA = 2; 
  	  internal const int STATE_STRM_DECRYPT_DATA_PREFIX = 3; 
  	  internal const int STATE_STRM_ENCRYPT_START = 0;  
  	  internal const int STATE_STRM_ENCRYPT_DATA = 1; 
  	  internal const int STATE_STRM_UNENVELOPE_START = 0; 
  	  internal const int STATE_STRM_UNENVELOPE_DATA = 1; 
  	  internal const int STATE_STRM_DEARMOR_START = 0; 
  	  internal const int STATE_STRM_DEARMOR_HEADERS = 1; 
  	  internal const int STATE_STRM_DEARMOR_DATA = 2; 
  	  internal const int STATE_STRM_DEARMOR_CRC = 3; 
  	  internal const int STATE_STRM_DEARMOR_FOOTER = 4; 
  	  internal const int STATE_STRM_CLEARTEXT_VERIFY_START = 0; 
  	  internal const int STATE_STRM_CLEARTEXT_VERIFY_HEADER = 1; 
  	  internal const int STATE_STRM_CLEARTEXT_VERIFY_DATA = 2; 
  	  internal const int STATE_STRM_CLEARTEXT_VERIFY_SIG = 3; 
  	  internal const int STATE_STRM_ONEPASS_VERIFY_START = 0; 
  	  internal const int STATE_STRM_ONEPASS_VERIFY_CONT = 2; 
  	  internal const int STATE_STRM_ONEPASS_VERIFY_SIGPKT = 3; 
  	/// <summary>
  	/// HEADER includes its trailing CR LF, so it matches a whole line; HASHLINE has no line ending
  	/// and ends with a space.
  	/// </summary>
  	internal static readonly SBConstants.TByteArrayConst HEADER = "-----BEGIN PGP SIGNED MESSAGE-----\r\n"; 
  	internal static readonly SBConstants.TByteArrayConst HASHLINE = "Hash: "; 
  	internal const int SB_PGP_ARMOR_BLOCK_SIZE = 16; 
  } 
 }
