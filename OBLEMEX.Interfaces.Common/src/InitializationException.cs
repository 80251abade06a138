using System;

namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Исключение возникающее в случае неправильной попытки инициализации интерфейса или процесса внутри него.
    /// </summary>
    public class InitializationException : Exception
    {
        /// <summary>
        /// Raised when an interface or a process inside it cannot be set up; the constructors only
        /// pass message and inner exception to Exception.
        /// </summary>
        public InitializationException()
        {
        }
        public InitializationException(string message)
            : base(message)
        {
        }
        public InitializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
