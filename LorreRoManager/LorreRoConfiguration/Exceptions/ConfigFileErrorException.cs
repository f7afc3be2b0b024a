/*
 * Exception type for configuration file errors, with the usual set of constructors.
 */
using System;
using System.Runtime.Serialization;

namespace LorreRoConfiguration.Exceptions
{
    [Serializable]
    public class ConfigFileErrorException : Exception
    {
        public ConfigFileErrorException() { }
        public ConfigFileErrorException(string message) : base(message) { }
        public ConfigFileErrorException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Used by serialization to rebuild the exception from stored data.
        /// </summary>
        protected ConfigFileErrorException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context) { }
    }
}
