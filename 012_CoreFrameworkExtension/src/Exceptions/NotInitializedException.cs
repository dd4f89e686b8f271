using System;

namespace Core.Framework.Extension.Exceptions
{
    /// <summary>
    /// Thrown by a static service used before its Initialize call.
    /// </summary>
    public class NotInitializedException : InvalidOperationException
    {
        public NotInitializedException(string message) : base(message)
        {
        }
    }
}
