/*
 * An exception type for a dropped server connection, with an optional message and no extra data.
 */
using System;

namespace Core.Framework.Extension.Exceptions
{
    public class ServerDroppedConnectionException : Exception
    {
        public ServerDroppedConnectionException()
        {
        }

        public ServerDroppedConnectionException(string message)
            : base(message)
        {
        }
    }
}
