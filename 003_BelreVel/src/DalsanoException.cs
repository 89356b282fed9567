/*
 * Exception used throughout the gateway; both constructors prefix the message with "Gate: ", so
 * "Invalid package name" reads "Gate: Invalid package name".
 */
using System;

namespace BelreVel
{
    public class DalsanoException : Exception
    {
        public DalsanoException(string message) : base("Gate: " + message)
        {}

        public DalsanoException(string message, Exception e) : base("Gate: " + message, e)
        {}
    }
}
