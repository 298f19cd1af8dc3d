/*
 * Exception type with the usual four constructors: no arguments, a message, a message plus an
 * inner exception, and the protected serialization constructor that restores state from
 * SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Dravadex.Model
{
    internal class NoAvailableChannelsException : Exception
    {
        public NoAvailableChannelsException()
        {
        }

        public NoAvailableChannelsException(string message) : base(message)
        {
        }

        public NoAvailableChannelsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected NoAvailableChannelsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
