using System;
using System.ComponentModel;
using System.Net.Sockets;

using SBUtils;
using SBSimpleProperties;
using SBSocket;
using SBSSLConstants;
using SBX509;
using SBCustomCertStorage;
using SBCustomCertStorageErrors;
using SBSecureBaseClient;
using SBSecureBaseCore;
using SBSecureDefinitions;
using SBSecureTypes;
using SBSecureExtCommon;
using SBSSLDefinitions;
using SBSSLCommon;
using SBSSLExtCommon;
using SBSSLClient;

#if !SB_NET_35
#endif

namespace SBClient
{
    [ToolboxItem(false)]
    internal class TElSecureClient : SBSSLClient.TElSSLClient
    {
        #region Class: MetaClass
        public class MetaClass : SBSSLClient.TElSSLClient.MetaClass
        {
            internal static readonly MetaClass fInstance;

            static MetaClass()
            {
                fInstance = new MetaClass();
            }

            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            public override Type ActualType
            {
                get { return typeof(TElSecureClient); }
            }
            public override object @new()
            {
                return new TElSecureClient();
            }
            public object @new(System.ComponentModel.Component Owner)
            {
                return new TElSecureClient(Owner);
            }
        }
        #endregion

        #region Constructors and destructors

        public TElSecureClient(System.ComponentModel.Component Owner)
            : base(Owner)
        {
        }

        public TElSecureClient()
        {
        }

        #endregion Constructors and destructors

        #region Routines

        public override SBSSLCommon.TElSSLClass.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        #endregion
    }
}
