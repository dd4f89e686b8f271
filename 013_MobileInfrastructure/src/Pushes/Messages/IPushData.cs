/*
 * Raw push payload held as a dictionary of string keys and values.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushData
    {
        IDictionary<string, string> Data { get; }
    }
}
