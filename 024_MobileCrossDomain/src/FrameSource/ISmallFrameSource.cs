/*
 * A disposable source of a parameterless Frame event.
 */
using System;

namespace Mobile.CrossDomain.FrameSource
{
    public interface ISmallFrameSource : IDisposable
    {
        event Action Frame;
    }
}
