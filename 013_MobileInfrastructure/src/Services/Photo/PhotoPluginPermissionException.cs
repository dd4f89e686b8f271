/*
 * Thrown by the photo wrappers in place of their plugins' permission exceptions; carries only the
 * message.
 */
using System;

namespace Mobile.Infrastructure.Services.Photo
{
    public class PhotoPluginPermissionException : Exception
    {
        public PhotoPluginPermissionException(string message)
            : base(message)
        {
        }
    }
}
