/*
 * Declares four logging calls, each taking the caller's type and an error, info or warning
 * message.
 */
using System;

namespace Telvibex.LoggingService
{
    public interface ILoggingService
    {
        void Error(Type type, string message);
        void ErrorFormat(Type type, string format, params object[] args);
        void InfoFormat(Type type, string format, params object[] args);
        void WarnFormat(Type type, string format, params object[] args);
    }
}
