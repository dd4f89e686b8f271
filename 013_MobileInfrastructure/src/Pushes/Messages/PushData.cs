/*
 * Wraps a string-to-string dictionary of push payload fields, keeping the reference it receives.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Pushes.Messages
{
    public class PushData : IPushData
    {
        public PushData(IDictionary<string, string> data)
        {
            Data = data;
        }

        public IDictionary<string, string> Data { get; }
    }
}
