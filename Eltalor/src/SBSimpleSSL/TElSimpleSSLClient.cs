/*
 * Declares an SSL client component and two exception types for it. TElSimpleSSLClient adds no
 * state or logic of its own: each override passes straight to the base class or to its getter and
 * setter helpers. Only UseInternalSocket is public; Address, Enabled, Port and UseIPv6 stay
 * protected. Every constructor of the two exception classes does nothing but pass its arguments,
 * in order, to the base constructor with the same shape. EElSSLClientConnectionLostError derives
 * from EElSimpleSSLClientError, so code that catches the general client error also catches a lost
 * connection.
 */
using System;
using System.ComponentModel;
using SBConstants;
using SBUtils;
using SBSockets;
using SBUDPSockets;
using SBTypes;
namespace SBSimpleSSL
{
  /// <summary>
  /// SSL client component that exposes the connection settings of 
  /// <see cref="TElCustomSimpleSSLClient"/>.
  /// </summary>
  /// <seealso cref="TElCustomSimpleSSLClient">TElCustomSimpleSSLClient object</seealso>
  [ToolboxItem(true)]
  [PopulateAsyncMethods(true)]
  internal class TElSimpleSSLClient : TElCustomSimpleSSLClient
  {
    /// <summary>
    /// Calls the base StartTLS and adds nothing, so TLS start-up works exactly as in
    /// TElCustomSimpleSSLClient; changes to it belong in the base class or in a further subclass.
    /// </summary>
    protected override void StartTLS()
    {
      base.StartTLS();
    }
    
    /// <summary>
    /// Passes Silent to the base StopTLS unchanged; this override adds no logic of its own.
    /// </summary>
    protected override void StopTLS(bool Silent)
    {
      base.StopTLS(Silent);
    }
    
    /// <summary>
    /// The override stays protected, so callers outside the class hierarchy cannot reach it. Both
    /// accessors go through GetAddress and SetAddress, so any check or side effect lives in those
    /// helpers and not here.
    /// </summary>
    protected override String Address
    {
      get
      {
        return GetAddress();
      }
      set
      {
        SetAddress(value);
      }
    }
    
    
    /// <summary>
    /// Reads and writes only through GetEnabled and SetEnabled; the property holds no value of its
    /// own.
    /// </summary>
    protected override Boolean Enabled
    {
      get
      {
        return GetEnabled();
      }
      set
      {
        SetEnabled(value);
      }
    }
    
    /// <summary>
    /// The getter calls GetPort but the setter calls SetPortValue, so when changing how the port is
    /// stored, both helpers must stay in step.
    /// </summary>
    protected override int Port
    {
      get
      {
        return GetPort();
      }
      set
      {
        SetPortValue(value);
      }
    }
    
    /// <summary>
    /// Like Address and Port, this only forwards to the GetUseIPv6 and SetUseIPv6 helpers and stays
    /// protected.
    /// </summary>
    protected override bool UseIPv6
    {
      get
      {
        return GetUseIPv6();
      }
      set
      {
        SetUseIPv6(value);
      }
    }
    
    /// <summary>
    /// The one public setting here. Reads return the field FUseInternalSocket directly, while
    /// writes go through SetUseInternalSocket. Assigning the field anywhere else would skip
    /// whatever that setter does.
    /// </summary>
    public bool UseInternalSocket
    {
      get
      {
        return FUseInternalSocket;
      }
      set
      {
        SetUseInternalSocket(value);
      }
    }
    
    /// <summary>
    /// Passes the owner component to the base constructor; nothing else is set up here.
    /// </summary>
    public TElSimpleSSLClient(TSBComponentBase AOwner) : base(AOwner)
    {}
    /// <summary>
    /// Parameterless form of the constructor that also leaves all set-up to the base class.
    /// </summary>
    public TElSimpleSSLClient() : base()
    {}
    
  }
  
  #region Class TElSimpleSSLClientErrors
  
  /// <summary>
  /// The exception class for errors of the simple SSL client.
  /// </summary>
  internal class EElSimpleSSLClientError : ESecureBlackboxError
  {
      
    /// <summary>
    /// These first overloads take a supplementary error code as the second argument, ahead of the
    /// message format and its one or two parameters. Each one forwards its arguments to the base
    /// class unchanged.
    /// </summary>
    public EElSimpleSSLClientError(Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
                              String Param1, String Param2):base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) {}
      
    public EElSimpleSSLClientError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
         Int32 Param1, String Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
         Int32 Param1, Int32 Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
         Int32 Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
         String Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
    {}
    
    /// <summary>
    /// From here the overloads drop the supplementary code. They take a format string and one to
    /// four Int32 or String parameters, all passed to the base in the same order.
    /// </summary>
    public EElSimpleSSLClientError(Int32 AErrorCode, String AMessageFormat, Int32 Param1, Int32 Param2, 
                              Int32 Param3, Int32 Param4):base(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4) {}
      
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessageFormat, Int32 Param1, Int32 Param2, 
         Int32 Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3) 
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessageFormat, String Param1, Int32 Param2, 
         Int32 Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3) 
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessageFormat, String Param1, 
         String Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessageFormat, Int32 Param1, 
         Int32 Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessageFormat, Int32 Param1, 
         String Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessageFormat, String Param1, 
         Int32 Param2) : base(AErrorCode, AMessageFormat, Param1, Param2)
    {}
    
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessageFormat, 
             Int32 Param1) : base(AErrorCode, AMessageFormat, Param1) {}
      
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessageFormat, 
             String Param1) : base(AErrorCode, AMessageFormat, Param1) {}
       
    /// <summary>
    /// AInsertErrorCodeToMessage reaches the base constructor as given; this class does not act on
    /// the flag itself.
    /// </summary>
    public EElSimpleSSLClientError(Int32 AErrorCode, String AMessage, bool AInsertErrorCodeToMessage) : 
      base(AErrorCode, AMessage, AInsertErrorCodeToMessage) {}
  
    /// <summary>
    /// The inner exception is forwarded to the base, so the cause of the error travels with this
    /// one.
    /// </summary>
    public EElSimpleSSLClientError(Int32 AErrorCode, String AMessage, System.Exception InnerException) : 
      base(AErrorCode, AMessage, InnerException) {}
  
    public EElSimpleSSLClientError
      (Int32 AErrorCode, Int32 ASupplErrorCode, 
             String AMessage) : base(AErrorCode, ASupplErrorCode, AMessage) {}
      
    public EElSimpleSSLClientError
      (Int32 AErrorCode, String AMessage) : base(AErrorCode, AMessage) {}
      
    /// <summary>
    /// Message-only form; the error code, if any, is left to the base constructor.
    /// </summary>
    public EElSimpleSSLClientError(String AMessage) : base(AMessage) {}
    
  } // class EElSimpleSSLClientError
  
  /// <summary>
  /// The exception class for a lost connection to the host
  /// </summary>
  internal class EElSSLClientConnectionLostError : EElSimpleSSLClientError
  {
    /// <summary>
    /// Its overloads mirror those of EElSimpleSSLClientError, and each one forwards to the
    /// constructor of the same shape. A catch block that handles this error on its own must come
    /// before one for EElSimpleSSLClientError, or C# rejects it as unreachable.
    /// </summary>
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
          String Param1, String Param2) :
      base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
         Int32 Param1, String Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
    {}
    
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
         Int32 Param1, Int32 Param2) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1, Param2)
    {}
    
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
         Int32 Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1)
    {}
    
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, Int32 ASupplErrorCode, String AMessageFormat, 
         String Param1) : base(AErrorCode, ASupplErrorCode, AMessageFormat, Param1) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, 
               Int32 Param1, Int32 Param2, 
         Int32 Param3, Int32 Param4) : 
           base(AErrorCode, AMessageFormat, Param1, Param2, Param3, Param4) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, 
             Int32 Param1, Int32 Param2, 
             Int32 Param3) : base(AErrorCode, AMessageFormat, Param1, Param2, Param3) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, 
         String Param1, Int32 Param2, 
             Int32 Param3) : base
                                (AErrorCode, AMessageFormat, Param1, Param2, Param3) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, String Param1, 
         String Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, Int32 Param1, 
         Int32 Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, Int32 Param1, 
         String Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, String Param1, 
         Int32 Param2) : base(AErrorCode, AMessageFormat, Param1, Param2) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, 
             Int32 Param1) : base(AErrorCode, AMessageFormat, Param1) {}
      
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessageFormat, 
             String Param1) : base(AErrorCode, AMessageFormat, Param1) {}
       
    /// <summary>
    /// Forwards the flag the same way as the matching constructor of the parent class.
    /// </summary>
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessage, bool AInsertErrorCodeToMessage) : 
        base(AErrorCode, AMessage, AInsertErrorCodeToMessage) {}
  
    /// <summary>
    /// Keeps the inner exception, so a handler can inspect the failure that caused the lost
    /// connection.
    /// </summary>
    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessage, System.Exception InnerException) : 
        base(AErrorCode, AMessage, InnerException) {}

    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, Int32 ASupplErrorCode, 
             String AMessage) : base(AErrorCode, ASupplErrorCode, AMessage) {}

    public EElSSLClientConnectionLostError
      (Int32 AErrorCode, String AMessage) : base(AErrorCode, AMessage) {}

    /// <summary>
    /// Simplest form; it forwards only the message text.
    /// </summary>
    public EElSSLClientConnectionLostError(String AMessage) : base(AMessage) {}
  }
  
  #endregion Class TElSimpleSSLClientErrors
  
}
