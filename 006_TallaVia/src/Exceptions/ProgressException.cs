/*
 * Exception that carries a progress error message and nothing else.
 */
using System;

namespace TallaVia.Exceptions
{
    public class ProgressException : Exception
    {
        public ProgressException(string message) : base(message)
        {
        }
    }
}
