/*
 * Declares plain data holders for the SBMath namespace: two structs that each hold a byte array S
 * and two integer indexes, an exception type with the standard constructors, and a big-number
 * record. None of these types computes anything, so callers must call Initialize before the
 * structs' S arrays exist.
 */
using System;

namespace SBMath
{ 
    internal class Unit : SBMath.__Global
    { 
        public Unit() { }
    }

    internal struct TRC4Random
    {
        public byte[] S;
        public int I;
        public int J;

        /// <summary>
        /// S stays null in a default struct until this allocates the 256 bytes.
        /// </summary>
        public void Initialize() { S = new byte[256]; }
    }

    internal struct TRC4RandomContext
    {
        public byte[] S;
        public int I;
        public int J;
        public bool RandomInit;

        public void Initialize() { S = new byte[256]; }
    }

    internal class EElMathException : Exception
    {
        public EElMathException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        public EElMathException(string message, Exception innerException) : base(message, innerException) { }
        public EElMathException(string message) : base(message) { }
        public EElMathException() { }
    }

    internal class TLInt
    {
        public int Length;
        public bool Sign;
        public bool Disposed;

        /// <summary>
        /// Each instance allocates all 768 digits at construction.
        /// </summary>
        public uint[] Digits = new uint[768];

        public TLInt() { }
    }
}
