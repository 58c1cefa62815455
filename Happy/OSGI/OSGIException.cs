/*
 * Exception type for bundle container errors, carrying only a message.
 */
using System;

namespace Happy.OSGI
{
    public sealed class OSGIException : Exception
    {
        public OSGIException(string message)
            : base(message)
        {
        }
    }
}
