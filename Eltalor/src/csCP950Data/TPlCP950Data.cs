/*
 * Defines a table-based charset type along with a metaclass, a single shared factory object that
 * reports the concrete type and builds new instances through the same three constructor forms.
 * GetMetaClass returns that shared metaclass, so code holding only a base charset reference can
 * still create matching instances.
 */
using csCP950Data;
using SBChSConvBase;

namespace csCP950Data
{
    internal class TPlCP950Data : TPlTableCharset
    {
        public override TPlCharset.MetaClass GetMetaClass()
        {
            return TPlCP950Data.MetaClass.fInstance;
        }

        public TPlCP950Data()
        {
        }

        public TPlCP950Data(int Shift)
            : base(Shift)
        {
        }

        public TPlCP950Data(bool NoInit)
            : base(NoInit)
        {
        }

        public new class MetaClass : TPlTableCharset.MetaClass
        {
            internal static readonly TPlCP950Data.MetaClass fInstance;

            public MetaClass()
            {
            }

            /// <summary>
            /// Runs before any static member of MetaClass is first used, so fInstance is set
            /// whenever it is read.
            /// </summary>
            static MetaClass()
            {
                fInstance = new TPlCP950Data.MetaClass();
            }

            public static TPlCP950Data.MetaClass Instance
            {
                get
                {
                    return TPlCP950Data.MetaClass.fInstance;
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(TPlCP950Data);
                }
            }

            public override object @new()
            {
                return (object)new TPlCP950Data();
            }

            public override object @new(int Shift)
            {
                return (object)new TPlCP950Data(Shift);
            }

            public override object @new(bool NoInit)
            {
                return (object)new TPlCP950Data(NoInit);
            }
        }
    }
}
