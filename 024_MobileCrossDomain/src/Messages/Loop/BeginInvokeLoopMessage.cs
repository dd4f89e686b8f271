using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.Loop
{
    /// <summary>
    /// An action queued to run later on the algo's message loop.
    /// </summary>
    [Serializable]
    public class BeginInvokeLoopMessage : Message
    {
        public BeginInvokeLoopMessage(string methodName, Action action)
            : base(MessageStrategyKind.LocalLoop)
        {
            MethodName = methodName;
            Action = action;
        }

        public string MethodName { get; }

        public Action Action { get; }
    }
}
