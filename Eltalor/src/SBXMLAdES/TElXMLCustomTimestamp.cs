/*
 * Defines the abstract base for XAdES timestamp elements. Subclasses supply three things: how
 * timestamp info is obtained, how a timestamp is checked against a TElClientTSPInfo, and how one
 * is requested through a TSP client, each optionally with a crypto provider manager and provider.
 * The short CheckTimestamp and Timestamp overloads forward to the abstract ones with both provider
 * arguments null, so each subclass decides what null means. The nested MetaClass singleton reports
 * the type, but its factory methods throw because the class cannot be instantiated.
 */
namespace SBXMLAdES {
using SBXMLAdEST;
using SBXMLDefs;
using SBXMLCore;
using System;
using SBUtils;
using SBCryptoProv;
using SBTSPClient;
using System.Runtime.CompilerServices;

/// <summary>
/// The base object for all timestamp elements.
/// </summary>
internal abstract class TElXMLCustomTimestamp : TElXMLAdESElement {
    
    public abstract SBTSPClient.TElClientTSPInfo GetTimestampInfo();
    
    public abstract bool CheckTimestamp(SBTSPClient.TElClientTSPInfo Info, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov);
    
    public abstract int Timestamp(SBTSPClient.TElCustomTSPClient TSPClient, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov);
    
    public bool CheckTimestamp(SBTSPClient.TElClientTSPInfo Info) {
        return CheckTimestamp(Info, null, null);
    }
    
    public int Timestamp(SBTSPClient.TElCustomTSPClient TSPClient) {
        return Timestamp(TSPClient, null, null);
    }
    public class MetaClass : TElXMLAdESElement.MetaClass {
        
        internal static readonly MetaClass fInstance;
        
        static MetaClass() {
            fInstance = new MetaClass();
        }

        public MetaClass() {
        }

        public static MetaClass Instance {
            get {
                return fInstance;
            }
        }
        public override object @new(short AVersion, string AName, bool SupportedV141) {
            throw new Exception("abstract method");
        }
        
        protected internal object @new(short AVersion) {
            throw new Exception("abstract method");
        }
        
        public override Type ActualType {
            get {
                return typeof(TElXMLCustomTimestamp);
            }
        }
    }
    
    public override TElXMLAdESElement.MetaClass GetMetaClass() {
        return TElXMLCustomTimestamp.MetaClass.fInstance;
    }

    protected internal TElXMLCustomTimestamp(short AVersion) : 
            base(AVersion) {
    }
    
    protected TElXMLCustomTimestamp(short AVersion, string AName) : 
            base(AVersion, AName) {
    }
    
    protected internal TElXMLCustomTimestamp(short AVersion, string AName, bool SupportedV141) : 
            base(AVersion, AName, SupportedV141) {
    }
}
}
