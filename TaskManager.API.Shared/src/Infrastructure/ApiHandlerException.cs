/*
 * Exception that carries a separate UserFriendlyMessage alongside the technical Message.
 */
using System;

namespace TaskManager.API.Shared.Infrastructure
{
    public class ApiHandlerException : Exception
    {
        public string UserFriendlyMessage { get; }

        /// <summary>
        /// Leaves Message at the base Exception default.
        /// </summary>
        public ApiHandlerException(string userFriendlyMessage)
        {
            UserFriendlyMessage = userFriendlyMessage;
        }

        /// <summary>
        /// Copies the inner exception's Message as its own, so innerException must not be null.
        /// </summary>
        public ApiHandlerException(string userFriendlyMessage, Exception innerException)
            : base(innerException.Message, innerException)
        {
            UserFriendlyMessage = userFriendlyMessage;
        }
    }
}
