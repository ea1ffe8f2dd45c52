/*
 * Ranks cipher suites for sorting. Each helper pairs an SSL object with two indices, and the
 * comparer orders helpers by the priority reported at the public index, highest first, then breaks
 * ties by the priority at the private index, lowest first.
 */
using System;
using System.Collections;
namespace SBSSLClient
{
    internal class TElCipherSuiteSortHelper
    {
        protected internal SBSSLCommon.TElSSLClass FSSLClass;

        protected internal int FPublicIndex;

        protected internal int FPrivateIndex;

        public TElCipherSuiteSortHelper(int PublicIndex, int PrivateIndex, SBSSLCommon.TElSSLClass Obj)
        {
            FSSLClass = Obj;
            FPublicIndex = PublicIndex;
            FPrivateIndex = PrivateIndex;
        }
    }

    internal class TCipherSuiteSortFuncClass : IComparer
    {
        public int Compare(Object X, Object Y)
        {
            TElCipherSuiteSortHelper XHelper = (TElCipherSuiteSortHelper)X;
            TElCipherSuiteSortHelper YHelper = (TElCipherSuiteSortHelper)Y;

            // Y minus X puts higher priorities first: X at 5 and Y at 3 gives -2, so X comes
            // before Y.
            int result = YHelper.FSSLClass.get_CipherSuitePriorities((short)YHelper.FPublicIndex) - XHelper.FSSLClass.get_CipherSuitePriorities((short)XHelper.FPublicIndex);

            if (result == 0)
            {
                // The operands are reversed here, so on a tie the lower private-index priority
                // sorts first.
                result = XHelper.FSSLClass.get_CipherSuitePriorities((short)XHelper.FPrivateIndex) - YHelper.FSSLClass.get_CipherSuitePriorities((short)YHelper.FPrivateIndex);
            }

            return result;
        }
    }
}
