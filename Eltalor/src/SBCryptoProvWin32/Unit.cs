/*
 * Declares an empty Unit class whose only content is what it inherits from __Global.
 */
using System.Net.NetworkInformation;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;

namespace SBCryptoProvWin32
{
    class Unit : __Global
    {

    }
}
