/*
 * Holds one log service for later lookup.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    using System;

    public class LogServiceProvider : ILogServiceProvider
    {
        private ILogService _logService;

        public ILogService GetLogService()
        {
            // Throws until Initialize has stored a non-null service; passing null to Initialize
            // returns the provider to this state.
            if (_logService == null)
            {
                throw new InvalidOperationException("Not initialized");
            }

            return _logService;
        }

        public void Initialize(ILogService logService)
        {
            _logService = logService;
        }
    }
}
