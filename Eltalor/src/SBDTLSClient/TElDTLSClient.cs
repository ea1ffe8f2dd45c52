/*
 * Sets the inherited SSL client up as a DTLS client and exposes its datagram and retransmission
 * settings. Both constructors take the same three steps: set FUseDTLS, set FVersions, then call
 * DisableNonDTLSCipherSuites. RetransmissionTimerNeeded returns true, so the base client is told a
 * retransmission timer is wanted. Datagram size and timer value are written through the base
 * setter methods, while the other properties read and write their fields directly. A nested
 * metaclass singleton lets generic code create instances and ask for the actual type.
 */
using System;

using System.ComponentModel;
using SBClientChannel;

using SBPublicKeyCrypto;
using SBUtils;
using SBTypes;
using SBSimpleProperties;
using SBX509;
using SBX509Authoriy;
using SBCustomCertStorage;
using SBCustomCertStorageErrors;
using System.Runtime.Serialization.Formatters.Binary;

using SBX509Ext;
using SBProvInfo;
using SBStringList;
using SBSSLExtensions;
using SBSessionPool;
using SBSSLConstants;
using SBSSLExtCommon;
using SBSSLDefinitions;
using SBSSLCommon;
using SBSSLBaseServer;
using SBDTLSDefinitions;
using SBCompressionSupport;

namespace SBDTLSClient
{
    [ToolboxItem(true)]
    internal class TElDTLSClient : SBSSLClient.TElSSLClient
    {
        /// <summary>
        /// Returns true unconditionally, so the base client always treats this client as needing a
        /// retransmission timer.
        /// </summary>
        protected internal override bool RetransmissionTimerNeeded()
        {
            return true;
        }

		#region Constructors and destructors
		
		public TElDTLSClient(System.ComponentModel.Component Owner) : base(Owner)		
        {
            // Same steps in the same order as the parameterless constructor; a change to one must
            // be copied to the other.
            this.FUseDTLS = true;
            this.FVersions = 28;
            this.DisableNonDTLSCipherSuites();
        }			
		
		public TElDTLSClient() : base()		
        {
            this.FUseDTLS = true;
            this.FVersions = 28;
            this.DisableNonDTLSCipherSuites();
        }			
		
        public override void Destroy()
		{			
			base.Destroy();
		}

        /// <summary>
        /// The getter reads FDatagramSize directly, but the setter goes through SetDatagramSize, so
        /// any checks or side effects on a new size live there.
        /// </summary>
        protected override int DatagramSize
        {
            get
            {
                return FDatagramSize;
            }
            set
            {
                this.SetDatagramSize(value);
            }
        }

        /// <summary>
        /// Read-only and not cached: each read calls GetMaxDataSize again.
        /// </summary>
        protected override int MaxDataSize
        {
            get
            {
                return this.GetMaxDataSize();
            }
        }

        protected override bool SplitLongData
        {
            get
            {
                return FSplitLongData;
            }
            set
            {
                FSplitLongData = value;
            }
        }

        protected override bool UseRetransmissionTimer
        {
            get
            {
                return FUseRetransmissionTimer;
            }
            set
            {
                FUseRetransmissionTimer = value;
            }
        }

        protected override int TimerValue
        {
            get
            {
                return FTimerValue;
            }
            set
            {
                // Writes go through SetTimerValue rather than straight to FTimerValue, in the same
                // way DatagramSize uses its setter method.
                this.SetTimerValue(value);
            }
        }

        protected override bool AutoAdjustTimerValue
        {
            get
            {
                return FAutoAdjustTimerValue;
            }
            set
            {
                FAutoAdjustTimerValue = value;
            }
        }
		
		

		// Meta info

        public class MetaClass : SBSSLClient.TElSSLClient.MetaClass
        {
            /// <summary>
            /// Created once by the static constructor; GetMetaClass hands out this one object.
            /// </summary>
            internal static readonly MetaClass fInstance;

            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            public override Type ActualType
            {
                get { return typeof(TElDTLSClient); }
            }

            /// <summary>
            /// Not an override, so this overload is only reachable through a reference typed as
            /// this MetaClass.
            /// </summary>
            public object @new(Component Owner)
            {
                return new TElDTLSClient(Owner);
            }
            public override object @new()
            {
                return new TElDTLSClient();
            }
            static MetaClass()
            {
                fInstance = new MetaClass();
            }
        }
        public override SBSSLCommon.TElSSLClass.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

		#endregion Constructors and destructors
	}
}
