using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{    
    /// <summary>
    /// Stores the recipient's address, either Latvian or foreign.  Immutable
    /// type.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Checks whether the stored address is Latvian.
        /// </summary>
        public bool IsLatvianAddress { get; private set; }

        /// <summary>
        /// Checks whether the stored address is foreign.
        /// </summary>
        public bool IsForeignAddress { get; private set; }

        /// <summary>
        /// Gets the stored Latvian address.
        /// </summary>
        public LatvianAddress Latvian { get; private set; }

        /// <summary>
        /// Gets the stored foreign address.
        /// </summary>
        public ForeignAddress Foreign { get; private set; }

        /// <summary>
        /// Marks the instance as Latvian even if the argument is null; SchemaType then reads
        /// Latvian and fails when it builds the schema value.
        /// </summary>
        public Address(LatvianAddress latvianAddress)
        {
            this.Latvian = latvianAddress;
            this.IsLatvianAddress = true;
        }

        public Address(ForeignAddress foreignAddress)
        {
            this.Foreign = foreignAddress;
            this.IsForeignAddress = true;
        }

        /// <summary>
        /// Builds the instance from the schema form. Exactly one of the two flags ends up true.
        /// </summary>
        internal Address(AddressStructure schemaType)
        {
            this.SchemaType = schemaType;
        }

        internal AddressStructure SchemaType
        {
            get
            {
                var retval = new AddressStructure();
                // Only the Latvian flag is checked. Any instance that is not Latvian is treated as
                // foreign here.
                if (this.IsLatvianAddress)
                {
                    retval.Item = Latvian.SchemaType;
                }
                else
                {
                    retval.Item = Foreign.SchemaType;
                }
                return retval;
            }

            set
            {
                // Any item that is not a Latvian living place is cast to ForeignAddressStructure.
                // An item of some other type makes this cast throw InvalidCastException, and a
                // null item yields a foreign address holding null.
                var o = value.Item;
                if (o is PersonLivingPlaceLVAStructure)
                {
                    this.Latvian = new LatvianAddress();
                    this.Latvian.SchemaType = (PersonLivingPlaceLVAStructure)o;
                    this.IsLatvianAddress = true;
                }
                else 
                {
                    this.Foreign = new ForeignAddress();
                    this.Foreign.SchemaType = (ForeignAddressStructure)o;
                    this.IsForeignAddress = true;
                }
            }
        }
    }
}
