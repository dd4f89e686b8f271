/*
 * Exposes a byte array alongside a separate length, and is disposable.
 */
using System;

namespace Common.Connection.Connection.Services
{
    public interface IBuffer : IDisposable
    {
        byte[] Bytes { get; }
        int Length { get; }
    }
}
