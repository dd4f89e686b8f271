/*
 * Publishes a response together with its command id and optional additional types, and registers
 * or unregisters typed callbacks that receive the response and the id.
 */
using System;

namespace Common.Connection.Connection
{
    public interface IResponsePublisher
    {
        void PublishResponse(object response, string cmdId, params Type[] additionalResponseTypes);
        void RegisterCallback<TResponse>(Action<TResponse, string> callback);
        void UnregisterCallback<TResponse>(Action<TResponse, string> callback);
    }
}
