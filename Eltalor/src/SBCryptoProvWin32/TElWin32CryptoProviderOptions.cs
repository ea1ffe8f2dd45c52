/*
 * Holds the switches for the Win32 crypto provider: which kinds of operation it takes on, which
 * CryptoAPI provider families (CSPs) and CNG it may use, and flags such as FIPS mode, key-context
 * caching, key exportability and machine-account use. Init gives every flag a default after the
 * base class sets its own defaults. Assign copies all of the flags from another instance of this
 * type, after copying the shared base settings. Each public property simply reads or writes its
 * backing field, with no checks and no side effects, so values can be changed in any order.
 */
namespace SBCryptoProvWin32
{
    /// <summary>
    /// Derives from the generic provider options, so a Win32 options object can be passed wherever
    /// the base type is taken, including as the argument of Assign.
    /// </summary>
    internal class TElWin32CryptoProviderOptions : 
        SBCryptoProv.TElCustomCryptoProviderOptions
    {
	/// <summary>
	/// Defaults to true. Of the four operation-kind flags (public key, symmetric, hashing,
	/// non-private), it is the only one Init switches on.
	/// </summary>
	protected internal bool 
            FUseForPublicKeyOperations;

	protected internal bool 
            FUseForSymmetricKeyOperations;

	protected internal bool 
            FUseForHashingOperations;

	protected internal bool 
            FUseForNonPrivateOperations;

	/// <summary>
	/// Defaults to false in Init.
	/// </summary>
	protected internal bool 
            FThreadSafe;

	/// <summary>
	/// Start of the CSP-selection flags. Init turns on the base, strong, enhanced, AES, DSS, both
	/// DSS/DH, both Schannel and GOST entries, and leaves the RSA-signature entry and all four
	/// elliptic-curve entries off.
	/// </summary>
	protected internal bool 
            FUseBaseCSP;

	protected internal bool 
            FUseStrongCSP;

	protected internal bool 
            FUseEnhancedCSP;	

	protected internal bool 
            FUseAESCSP;

	protected internal bool 
            FUseDSSCSP;

	protected internal bool 
            FUseBaseDSSDHCSP;	

	protected internal bool 
            FUseEnhancedDSSDHCSP;	

	protected internal bool 
            FUseRSASchannelCSP;	

	protected internal bool 
            FUseRSASignatureCSP;	

	protected internal bool 
            FUseECDSASigCSP;	

	protected internal bool 
            FUseECNRASigCSP;	

	protected internal bool 
            FUseECDSAFullCSP;	

	protected internal bool 
            FUseECNRAFullCSP;	

	protected internal bool 
            FUseDHSchannelCSP;

	protected internal bool 
            FUseCPGOST;

	/// <summary>
	/// Set to true by Init, and copied last of all by Assign, after the flags declared below it.
	/// </summary>
	protected internal bool 
            FUseCNGProvider;

	/// <summary>
	/// The property is also named FIPSMode, so the field carries a doubled F; defaults to false.
	/// </summary>
	protected internal bool 
            FFIPSMode;

	protected internal bool 
            FCacheKeyContexts;

	protected internal bool 
            FStorePublicKeysInMemoryContainers;

	/// <summary>
	/// The two enhanced-CSP flags start out differently: this one false, AutoSelectEnhancedCSP
	/// true.
	/// </summary>
	protected internal bool 
            FForceEnhancedCSPForLongKeys;

	protected internal bool 
            FAutoSelectEnhancedCSP;

	// if true, then CryptImportKey/CryptExportKey operations are attempted
        // with alternative key spec on failure.

	protected internal bool 
            FTryAlternativeKeySpecOnFailure;

	/// <summary>
	/// Init sets this to false, so by default the option asks for non-exportable private keys.
	/// </summary>
	protected internal bool 
            FGenerateExportablePrivateKeys;

	protected internal bool 
            FUseLocalMachineAccount;

        /// <summary>
        /// Overrides the base hook to add this class's defaults. base.Init() runs first so the base
        /// settings exist before these flags are written. Every field declared in this class gets a
        /// value here, so a new field needs its default added too.
        /// </summary>
        protected override void Init()
        {
            base.Init();
	
            FUseForPublicKeyOperations = true;
            FUseForSymmetricKeyOperations = false;
            FUseForHashingOperations = false;
            FUseForNonPrivateOperations = false;
            FThreadSafe = false;
            FUseBaseCSP = true;
            FUseStrongCSP = true;
            FUseEnhancedCSP = true;
            FUseAESCSP = true;
            FUseDSSCSP = true;
            FUseBaseDSSDHCSP = true;
            FUseEnhancedDSSDHCSP = true;
            FUseRSASchannelCSP = true;
            FUseRSASignatureCSP = false;
            FUseECDSASigCSP = false;
            FUseECNRASigCSP = false;
            FUseECDSAFullCSP = false;
            FUseECNRAFullCSP = false;
            FUseDHSchannelCSP = true;
            FUseCPGOST = true;
            FFIPSMode = false;
            FCacheKeyContexts = false;
            FStorePublicKeysInMemoryContainers = true;
            FForceEnhancedCSPForLongKeys = false;
            FAutoSelectEnhancedCSP = true;
            FTryAlternativeKeySpecOnFailure = true;
            FGenerateExportablePrivateKeys = false;
            FUseLocalMachineAccount = false;
            // Assigned last, out of declaration order. The order has no effect because each line
            // is an independent assignment.
            FUseCNGProvider = true;
        }


/// <summary>
/// Copies settings from Options into this instance. base.Assign always runs first. The Win32 flags
/// are copied only when Options is this type or derives from it, so a plain base-class options
/// object changes just the shared settings and leaves every flag here as it was.
/// </summary>
public 
		override void Assign(
          SBCryptoProv.TElCustomCryptoProviderOptions Options)
        {
            base.Assign(Options);

            if (Options is TElWin32CryptoProviderOptions)
            {
	     // The is-check above guarantees this as-cast is not null.
	     TElWin32CryptoProviderOptions OptionsSpecific = 
                Options as TElWin32CryptoProviderOptions;

                FUseForPublicKeyOperations = 
                    OptionsSpecific.FUseForPublicKeyOperations;
                FUseForSymmetricKeyOperations = 
                    OptionsSpecific.FUseForSymmetricKeyOperations;
                FUseForHashingOperations = 
                    OptionsSpecific.FUseForHashingOperations;
                FUseForNonPrivateOperations = 
                    OptionsSpecific.FUseForNonPrivateOperations;
                FThreadSafe = OptionsSpecific.FThreadSafe;
                FUseBaseCSP = OptionsSpecific.FUseBaseCSP;
                FUseStrongCSP = OptionsSpecific.FUseStrongCSP;
                FUseEnhancedCSP = OptionsSpecific.FUseEnhancedCSP;
                FUseAESCSP = OptionsSpecific.FUseAESCSP;
                FUseDSSCSP = OptionsSpecific.FUseDSSCSP;
                FUseBaseDSSDHCSP = OptionsSpecific.FUseBaseDSSDHCSP;
                FUseEnhancedDSSDHCSP = OptionsSpecific.FUseEnhancedDSSDHCSP;
                FUseRSASchannelCSP = OptionsSpecific.FUseRSASchannelCSP;
                FUseRSASignatureCSP = OptionsSpecific.FUseRSASignatureCSP;
                FUseECDSASigCSP = OptionsSpecific.FUseECDSASigCSP;
                FUseECNRASigCSP = OptionsSpecific.FUseECNRASigCSP;
                FUseECDSAFullCSP = OptionsSpecific.FUseECDSAFullCSP;
                FUseECNRAFullCSP = OptionsSpecific.FUseECNRAFullCSP;
                FUseDHSchannelCSP = OptionsSpecific.FUseDHSchannelCSP;
                FUseCPGOST = OptionsSpecific.FUseCPGOST;
                FFIPSMode = OptionsSpecific.FFIPSMode;
                FCacheKeyContexts = OptionsSpecific.FCacheKeyContexts;
                FStorePublicKeysInMemoryContainers = 
                    OptionsSpecific.FStorePublicKeysInMemoryContainers;
                FForceEnhancedCSPForLongKeys = 
                    OptionsSpecific.FForceEnhancedCSPForLongKeys;
                FAutoSelectEnhancedCSP = OptionsSpecific.FAutoSelectEnhancedCSP;
                FTryAlternativeKeySpecOnFailure = 
                    OptionsSpecific.FTryAlternativeKeySpecOnFailure;
                FGenerateExportablePrivateKeys = 
                    OptionsSpecific.FGenerateExportablePrivateKeys;
                FUseLocalMachineAccount = OptionsSpecific.FUseLocalMachineAccount;
                // All 29 fields are copied. A field added to the class must be added here as well,
                // or a copy keeps the target's old value for it.
                FUseCNGProvider = OptionsSpecific.FUseCNGProvider;
            }
        }

        /// <summary>
        /// Each property from here on is a plain wrapper over its F-prefixed field, with no
        /// validation and no events; defaults come only from Init.
        /// </summary>
        public bool
	UseForPublicKeyOperations
	{
		get
		{
			return this.FUseForPublicKeyOperations;
		}
		set
		{
			this.FUseForPublicKeyOperations = value;
		}
	}

	public bool
	UseForSymmetricKeyOperations
	{
		get
		{
			return this.FUseForSymmetricKeyOperations;
		}
		set
		{
			this.FUseForSymmetricKeyOperations = value;
		}
	}

	public bool
	UseForHashingOperations
	{
		get
		{
			return this.FUseForHashingOperations;
		}
		set
		{
			this.FUseForHashingOperations = value;
		}
	}

	public bool
	UseForNonPrivateOperations
	{
		get
		{
			return this.FUseForNonPrivateOperations;
		}
		set
		{
			this.FUseForNonPrivateOperations = value;
		}
	}

	/// <summary>
	/// Reading this only reports the flag; nothing in this class locks anything or changes
	/// behaviour when it is true.
	/// </summary>
	public bool
	ThreadSafe
	{
		get
		{
			return this.FThreadSafe;
		}
		set
		{
			this.FThreadSafe = value;
		}
	}
	
	public bool
	UseBaseCSP
	{
		get
		{
			return this.FUseBaseCSP;
		}
		set
		{
			this.FUseBaseCSP = value;
		}
	}
				
	public bool
	UseStrongCSP
	{
		get
		{
			return this.FUseStrongCSP;
		}
		set
		{
			this.FUseStrongCSP = value;
		}
	}
			
	public bool
	UseEnhancedCSP
	{
		get
		{
			return this.FUseEnhancedCSP;
		}
		set
		{
			this.FUseEnhancedCSP = value;
		}
	}
		
	public bool
	UseAESCSP
	{
		get
		{
			return this.FUseAESCSP;
		}
		set
		{
			this.FUseAESCSP = value;
		}
	}
		
	public bool
	UseDSSCSP
	{
		get
		{
			return this.FUseDSSCSP;
		}
		set
		{
			this.FUseDSSCSP = value;
		}
	}
		
	public bool
	UseBaseDSSDHCSP
	{
		get
		{
			return this.FUseBaseDSSDHCSP;
		}
		set
		{
			this.FUseBaseDSSDHCSP = value;
		}
	}
		
	public bool
	UseEnhancedDSSDHCSP
	{
		get
		{
			return this.FUseEnhancedDSSDHCSP;
		}
		set
		{
			this.FUseEnhancedDSSDHCSP = value;
		}
	}							
		
	public bool
	UseRSASchannelCSP
	{
		get
		{
			return this.FUseRSASchannelCSP;
		}
		set
		{
			this.FUseRSASchannelCSP = value;
		}
	}
		
	public bool
	UseRSASignatureCSP
	{
		get
		{
			return this.FUseRSASignatureCSP;
		}
		set
		{
			this.FUseRSASignatureCSP = value;
		}
	}
		
	public bool
	UseECDSASigCSP
	{
		get
		{
			return this.FUseECDSASigCSP;
		}
		set
		{
			this.FUseECDSASigCSP = value;
		}
	}
		
	public bool
	UseECNRASigCSP
	{
		get
		{
			return this.FUseECNRASigCSP;
		}
		set
		{
			this.FUseECNRASigCSP = value;
		}
	}
		
	public bool
	UseECDSAFullCSP
	{
		get
		{
			return this.FUseECDSAFullCSP;
		}
		set
		{
			this.FUseECDSAFullCSP = value;
		}
	}
		
	public bool
	UseECNRAFullCSP
	{
		get
		{
			return this.FUseECNRAFullCSP;
		}
		set
		{
			this.FUseECNRAFullCSP = value;
		}
	}
		
	public bool
	UseDHSchannelCSP
	{
		get
		{
			return this.FUseDHSchannelCSP;
		}
		set
		{
			this.FUseDHSchannelCSP = value;
		}
	}
		
	public bool
	UseCPGOST
	{
		get
		{
			return this.FUseCPGOST;
		}
		set
		{
			this.FUseCPGOST = value;
		}
	}

	public bool
	UseCNGProvider
	{
		get
		{
			return this.FUseCNGProvider;
		}
		set
		{
			this.FUseCNGProvider = value;
		}
	}

	public bool
	FIPSMode
	{
		get
		{
			return this.FFIPSMode;
		}
		set
		{
			this.FFIPSMode = value;
		}
	}
		
	public bool
	CacheKeyContexts
	{
		get
		{
			return this.FCacheKeyContexts;
		}
		set
		{
			this.FCacheKeyContexts = value;
		}
	}
		
	public bool
	StorePublicKeysInMemoryContainers
	{
		get
		{
			return this.FStorePublicKeysInMemoryContainers;
		}
		set
		{
			this.FStorePublicKeysInMemoryContainers = value;
		}
	}
		
	public bool
	ForceEnhancedCSPForLongKeys
	{
		get
		{
			return this.FForceEnhancedCSPForLongKeys;
		}
		set
		{
			this.FForceEnhancedCSPForLongKeys = value;
		}
	}
		
	public bool
	AutoSelectEnhancedCSP
	{
		get
		{
			return this.FAutoSelectEnhancedCSP;
		}
		set
		{
			this.FAutoSelectEnhancedCSP = value;
		}
	}
		
	/// <summary>
	/// Determines if CryptImportKey/CryptExportKey operations
        /// are attempted with alternative (AT_KEYEXCHANGE or AT_SIGNATURE) 
        /// key spec on failure. 
        /// </summary>
	public bool
	TryAlternativeKeySpecOnFailure
	{
		get
		{
			return this.FTryAlternativeKeySpecOnFailure;
		}
		set
		{
			this.FTryAlternativeKeySpecOnFailure = value;
		}
	}
		
	/// <summary>
	/// Determines if generated private keys should be exportable.
        /// </summary>
	public bool
	GenerateExportablePrivateKeys
	{
		get
		{
			return this.FGenerateExportablePrivateKeys;
		}
		set
		{
			this.FGenerateExportablePrivateKeys = value;
		}
	}
		
	/// <summary>
	/// Defaults to false in Init, and Assign copies it like the other flags.
	/// </summary>
	public bool
	UseLocalMachineAccount
	{
		get
		{
			return this.FUseLocalMachineAccount;
		}
		set
		{
			this.FUseLocalMachineAccount = value;
		}
	}
    }
}
