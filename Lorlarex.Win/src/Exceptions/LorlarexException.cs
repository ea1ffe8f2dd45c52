using System;

namespace Lorlarex.Exceptions
{
    /// <summary>
    /// An error of the Lorlarex code itself, as opposed to a network, XML or parse error.
    /// </summary>
    public class LorlarexException : Exception
    {
        public LorlarexException(string message) : base(message)
        {
        }
    }
}
