/*
 * Exception subclass that adds no data of its own, so callers can catch this case on its own. The
 * protected serialization constructor and [Serializable] let instances be serialized and rebuilt.
 */
using System;
using System.Runtime.Serialization;

namespace LorreRoConfiguration.Exceptions
{
    [Serializable]
    public class SectionNotExistException : Exception
    {
        public SectionNotExistException()
        {
        }

        public SectionNotExistException(string message)
            : base(message)
        {
        }

        public SectionNotExistException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected SectionNotExistException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
