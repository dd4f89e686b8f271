/*
 * Returns the current thread's stack trace as text from Environment.StackTrace, including this
 * provider's own frames.
 */
using System;
using Core.Container.Attributes;

namespace Core.Framework.Extension.System
{
    [Export(InstanceKind.Single, typeof(IStackTraceProvider))]
    public class StackTraceProvider : IStackTraceProvider
    {
        public string Get()
        {
            return Environment.StackTrace;
        }
    }
}
