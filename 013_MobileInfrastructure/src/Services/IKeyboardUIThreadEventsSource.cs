using System;

namespace Mobile.Infrastructure.Services
{
    /// <summary>
    /// NOTE: Events must be invoked in UIThread.
    /// </summary>
    public interface IKeyboardUIThreadEventsSource
    {
        /// <summary>
        /// Carries the keyboard height as a float, and the hide event carries no data.
        /// </summary>
        event Action<float> KeyboardWillShowWithHeight;
        event Action KeyboardWillHide;
    }
}
