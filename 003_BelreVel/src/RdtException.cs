using System;

namespace BelreVel
{
    /// <summary>
    /// Errors of the gate connection (RdtGate); a DalsanoException under the name the connection code uses.
    /// </summary>
    public class RdtException : DalsanoException
    {
        public RdtException(string message) : base(message)
        {}

        public RdtException(string message, Exception e) : base(message, e)
        {}
    }
}
