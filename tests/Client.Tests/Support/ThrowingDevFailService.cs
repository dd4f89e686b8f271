using System;
using Core.Framework.Extension.Application;

namespace Client.Tests.Support
{
    /// <summary>
    /// Fails every time, where the app's service fails only with the test tools on.
    /// </summary>
    public sealed class ThrowingDevFailService : IDevFailService
    {
        public void FailIfNeeded(string shortErrorDescriptionWithoutDynamicInfo, Exception exception) => throw exception;

        public void FailIfNeeded(string shortErrorDescriptionWithoutDynamicInfo) => throw new InvalidOperationException(shortErrorDescriptionWithoutDynamicInfo);

        public void FailIfNeeded(Exception exception) => throw exception;
    }
}
