/*
 * Exception for package errors; the second constructor keeps the underlying exception as the inner
 * exception.
 */
using System;

namespace TallaVia.Exceptions
{
    public class PackageException : Exception
    {
        public PackageException(string message) : base(message)
        {
        }

        public PackageException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
