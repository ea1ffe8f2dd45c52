/*
 * Holds a JPEG image for a PGP user attribute, keeping the bytes either in a linked image
 * subpacket or in a local array. Bytes move in and out only through the read and write event
 * handlers. The stream and file methods wrap a stream in a TElPGPStreamIO, swap its Read or Write
 * method in as the handler, run Load or Save, and then restore the previous handler. Load gathers
 * 65536-byte chunks until the handler reports zero bytes or sets a break flag; Save hands over the
 * whole buffer in one call. The file also declares three static integer holders.
 */
using System;
 using System.Collections.Generic;
 using System.ComponentModel;
 using System.IO;
 using System.Security;
 using SBUtils;
 using SBSimpleProperties;
 using SBSecureMemory;
 using SBPGPConstants;
 using SBPGPExceptions;
 using SBConstants;
 using SBTypes;
 using SBPGPMisc;
 using Org.Mentalis.Security.Cryptography;
 using SBPGPEntities;
 using SBPGPStreams;
 using SBProvInfo;
 using SBPGPProviders;
 using SBSystemProviders;
 using SBHashFunction;
 using SBPEMReader;
 using SBASN1;
 using SBASN1Tree;
 using SBCustomCertStorage;
 using SBRandom;
 using SBPublicKeyCrypto;
 using SBDSA;
 using SBRSA;
 using SBSSLCommon;
 using SBX509;
 using SBStringList;
 using SBDiffieHellman;
 using System.Runtime.Serialization.Formatters.Binary;
 using SBPGPUtils;
namespace SBPGPKeys
 { 
  [ToolboxItem(false)]
  [PopulateAsyncMethods(true)]
  internal class TElPGPJpegImage : TSBDisposableBase 
  { 
    /// <summary>
    /// When this is non-null, the subpacket holds the image bytes and both GetJpegData and
    /// SetJpegData bypass FJpegData.
    /// </summary>
    internal TElPGPUserAttrImageSubpacket FUserAttrSubpacket; 
    internal byte[] FJpegData; 
    internal TSBPGPWriteEvent FOnWrite; 
    internal TSBPGPReadEvent FOnRead; 

    /// <summary>
    /// Uses the subpacket's data whenever a subpacket is linked; FJpegData is only read when there
    /// is none.
    /// </summary>
    internal byte[] GetJpegData() 
    { 
      byte[] Result; 
      if (FUserAttrSubpacket != null) 
      { 
        Result = FUserAttrSubpacket.ImageData; 
      } 
      else 
      { 
        Result = FJpegData; 
      } 
      return Result; 
    } 

    /// <summary>
    /// The value is passed through SBStrUtils Copy before it is stored, in whichever place the
    /// getter reads from.
    /// </summary>
    internal void SetJpegData(byte[] Value) 
    { 
      if (FUserAttrSubpacket != null) 
      { 
        FUserAttrSubpacket.ImageData = SBStrUtils.__Global.Copy(Value); 
      } 
      else 
      { 
        FJpegData = SBStrUtils.__Global.Copy(Value); 
      } 
    } 

    public TElPGPJpegImage() : base()
    {
        FDisposed = false; 
        FUserAttrSubpacket = null; 
        FOnWrite = null; 
        FOnRead = null; 
    }

    public TElPGPJpegImage(TElPGPUserAttrImageSubpacket Source) 
    { 
      // Only ImageFormat 1 is accepted; any other value throws before any field is set.
      if (Source.ImageFormat != 1) 
        throw new EElPGPInvalidDataException("Invalid parameter"); 

      FDisposed = false; 
      FUserAttrSubpacket = Source; 
      FJpegData = Source.ImageData; 
    } 

    public event TSBPGPReadEvent OnRead
    {
        add
        {
            FOnRead = (TSBPGPReadEvent)Delegate.Combine(FOnRead, value);
        }
        remove
        {
            FOnRead = (TSBPGPReadEvent)Delegate.Remove(FOnRead, value);
        }
    }

    public event TSBPGPWriteEvent OnWrite
    {
        add
        {
            FOnWrite = (TSBPGPWriteEvent)Delegate.Combine(FOnWrite, value);
        }
        remove
        {
            FOnWrite = (TSBPGPWriteEvent)Delegate.Remove(FOnWrite, value);
        }
    }

    public byte[] JpegData
    {
        get
        {
            return GetJpegData();
        }
        set
        {
            SetJpegData(value);
        }
    }

    /// <summary>
    /// Only FJpegData is passed to ReleaseArray; the linked subpacket is left as it is.
    /// </summary>
    public override void Destroy() 
    { 
        SBUtils.__Global.ReleaseArray(ref FJpegData);

      base.Destroy(); 
    } 

    /// <summary>
    /// When the source has a subpacket, the same subpacket object is shared, so later writes
    /// through either image reach both; otherwise the bytes go through Copy. The event handlers are
    /// taken from the source in both cases.
    /// </summary>
    public void Assign(TElPGPJpegImage Source) 
    { 
      if (Source.FUserAttrSubpacket != null) 
      { 
        FUserAttrSubpacket = Source.FUserAttrSubpacket; 
        FJpegData = FUserAttrSubpacket.ImageData; 
      } 
      else 
      { 
        FUserAttrSubpacket = null; 
        FJpegData = SBStrUtils.__Global.Copy(Source.FJpegData); 
      } 

      FOnRead = Source.FOnRead; 
      FOnWrite = Source.FOnWrite; 
    } 

    public void AssignTo(TElPGPJpegImage Dest) 
    { 
      Dest.Assign(this); 
    } 

    /// <summary>
    /// Does nothing when there is no write handler or the data is empty; otherwise it writes the
    /// whole buffer in one call from offset 0.
    /// </summary>
    public void Save() 
    { 

      if (FOnWrite != null)
      {
        if ((this.JpegData != null ? this.JpegData.Length : 0) > 0) 
            FOnWrite(this, null, JpegData, 0, (JpegData != null ? JpegData.Length : 0));
      }
    } 

    /// <summary>
    /// Each pass grows Output by 65536, reads up to 65536 bytes into TmpBytes and appends BytesRead
    /// of them. For example, reads of 65536, then 1000, then 0 give NewPos 66536. Bytes returned in
    /// the same call that sets UserBreak are still appended.
    /// </summary>
    public void Load() 
    { 
      bool UserBreak = false; 
      int BytesRead = 0; 
      byte [] Output = null; 
      byte [] TmpBytes = null; 
      

      if (FOnRead != null) 
      { 
        try 
        { 
          int NewPos = 0; 
          do 
          { 
            SBUtils.__Global.SetLength(ref Output, NewPos + 65536); 
            SBUtils.__Global.SetLength(ref TmpBytes, 65536); 
            
            FOnRead(this, null, ref TmpBytes, 65536, ref BytesRead, ref UserBreak); 
            
            SBUtils.__Global.SBMove(TmpBytes, 0, Output, NewPos, BytesRead); 
            NewPos += BytesRead; 
          } while (!(UserBreak || (BytesRead == 0))); 
          
          // Trims Output from its last grown size down to the bytes actually read before it is
          // stored through the JpegData setter.
          SBUtils.__Global.SetLength(ref Output, NewPos); 
          this.JpegData = Output; 
        } 
        finally 
        { 
          SBUtils.__Global.ReleaseArray(ref Output);
          SBUtils.__Global.ReleaseArray(ref TmpBytes);
        }
      } 
    } 

    public void SaveToStream(Stream Stream) 
    { 
      TElPGPStreamIO IO = new TElPGPStreamIO(Stream); 
      // The caller's handler is saved and put back in the finally block, so it is restored and IO
      // is freed even if Save throws.
      TSBPGPWriteEvent SaveOnWrite = FOnWrite; 
      try 
      { 
        FOnWrite = new TSBPGPWriteEvent(IO.Write); 
        Save(); 
      } 
       finally 
      { 
        FOnWrite = SaveOnWrite; 
        object Obj = IO; 
        SBUtils.__Global.FreeAndNil(ref Obj); 
      } 
    } 

    public void LoadFromStream(Stream Stream) 
    { 
      TElPGPStreamIO IO = new TElPGPStreamIO(Stream); 
      TSBPGPReadEvent SaveOnRead = FOnRead; 
      try 
      { 
        FOnRead = new TSBPGPReadEvent(IO.Read); 
        Load(); 
      } 
       finally 
      { 
        FOnRead = SaveOnRead; 
        object Obj = IO; 
        SBUtils.__Global.FreeAndNil(ref Obj); 
      } 
    } 

    public void SaveToFile(string FileName) 
    { 
      // Returns before the FileStream is made, so with no data an existing file is not
      // overwritten; otherwise FileMode.Create replaces it.
      if ((JpegData != null ? JpegData.Length : 0) == 0) return; 
      FileStream Stream = new FileStream(FileName, FileMode.Create); 
      try 
      { 
        SaveToStream(Stream); 
      } 
       finally 
      { 
        object Obj = Stream; 
        SBUtils.__Global.FreeAndNil(ref Obj); 
      } 
    } 

    public void LoadFromFile(string FileName) 
    { 
      // Opened read-only with FileShare.Read; FileStream throws if the file does not exist.
      FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read); 
      try 
      { 
        LoadFromStream(Stream); 
      } 
       finally 
      { 
        object Obj = Stream; 
        SBUtils.__Global.FreeAndNil(ref Obj); 
      } 
    } 

 } 

  /// <summary>
  /// Static integer holders, each zero until assigned.
  /// </summary>
  internal static class TSBPGPPublicKeyAlgorithm
  {
    public static int Value;
  }

  internal static class TSBPGPUserCertificationType
  {
    public static int Value;
  }

  internal static class TSBPGPKeyTrust
  {
    public static int Value;
  }

 } // Namespace
