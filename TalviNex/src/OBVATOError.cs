using System;

namespace TalviNex
{
    /// <summary>
    /// Error record carrying a type, a module and a message.
    /// </summary>
    public class OBVATOError
    {
        public En_ErrorType Type { get; set; }
        public En_STP_Module OBVATO_Module { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Leaves Type and OBVATO_Module at their enum default values and Message null.
        /// </summary>
        public OBVATOError()
        {
        }

        /// <summary>
        /// OBVATO_Module stays at its enum default value.
        /// </summary>
        public OBVATOError(En_ErrorType errorType, string message)
        {
            Message = message;
            Type = errorType;
        }
    }
}
