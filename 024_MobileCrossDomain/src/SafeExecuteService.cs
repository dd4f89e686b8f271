using System;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain
{
    /// <summary>
    /// Runs algo code so that an exception it throws is written to the algo log under the method's
    /// name and the algo is stopped, instead of reaching the message loop.
    /// </summary>
    public class SafeExecuteService : ISafeExecuteService
    {
        private readonly ILog _log;
        private readonly IStopAlgoService _stopAlgoService;

        public SafeExecuteService(ILog log, IStopAlgoService stopAlgoService)
        {
            _log = log;
            _stopAlgoService = stopAlgoService;
        }

        public void Execute(string methodName, Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                _log.Write(LogMessageType.Error, $"Crashed in {methodName} with {ex.GetType().Name}: {ex.Message}");
                _stopAlgoService.Stop();
            }
        }
    }
}
