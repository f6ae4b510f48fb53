/*
 * Wraps any exception in an ApiHandlerException that carries a user-facing message and keeps the
 * original as the inner exception.
 */
using System;

namespace TaskManager.API.Shared.Infrastructure
{
    public static class ApiExceptionExtensions
    {
        public static ApiHandlerException ToApiExeption(this Exception exception, string userMessage)
        {
            return new ApiHandlerException(userMessage, exception);
        }
    }
}
