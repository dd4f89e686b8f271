/*
 * Limits how many similar reports are allowed. Errors are counted by their text and exceptions by
 * a calculated hash, each in a separate counter that lasts as long as the instance. A register
 * call always records the occurrence and returns true while the count is within
 * MaximumSimilarErrorsSent.
 */
using Core.Framework.Extension.Application.Exceptions;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class CBraltarSpamPreventionService : ICBraltarSpamPreventionService
    {
        public CBraltarSpamPreventionService(
            ICBraltarParametersProvider cBraltarParametersProvider,
            IHashCodeCalculator hashCodeCalculator)
        {
            _maxSentCount = cBraltarParametersProvider.MaximumSimilarErrorsSent;
            _hashCodeCalculator = hashCodeCalculator;
            _exceptionsCounter = new InstanceCounter<string>();
            _errorsCounter = new InstanceCounter<string>();
        }

        public bool RegisterError(string error)
        {
            uint count = _errorsCounter.Count(error);
            // Counts start at 1. With a maximum of 3, the first three identical errors return true
            // and the fourth and later return false.
            return count <= _maxSentCount;
        }

        public bool RegisterException(System.Exception exception)
        {
            string hashCode = _hashCodeCalculator.CalculateHashCode(exception);
            uint count = _exceptionsCounter.Count(hashCode);

            return count <= _maxSentCount;
        }

        private readonly InstanceCounter<string> _errorsCounter;
        private readonly IHashCodeCalculator _hashCodeCalculator;
        private readonly InstanceCounter<string> _exceptionsCounter;
        private readonly uint _maxSentCount;
    }
}
