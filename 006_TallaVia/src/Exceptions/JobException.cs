/*
 * Exception that carries a job error message and nothing else.
 */
using System;

namespace TallaVia.Exceptions
{
    public class JobException : Exception
    {
        public JobException(string message) : base(message)
        {
        }
    }
}
