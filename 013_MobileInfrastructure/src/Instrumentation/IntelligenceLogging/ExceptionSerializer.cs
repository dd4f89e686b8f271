/*
 * Builds text identifiers for an exception: a title that joins two separate hashes with the
 * configured product name and version, and a short tag holding only the first hash. The injected
 * calculator supplies the first hash to both methods, so title and tag share it, while the numeric
 * hash service created in the constructor adds the second.
 */
using System;
using Core.Framework.Extension.Application.Exceptions;
using Core.Framework.Extension.Implementation.Application.Exceptions;
using Common.Domain.Application;
using Common.Infrastructure.Instrumentation.IntelligenceLogging;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class ExceptionSerializer : IExceptionSerializer
    {
        private readonly IHashCodeCalculator _mobileHashCodeCalculator;
        private readonly string _productNameWithVersion;
        private readonly NumericHashService _numericHashService;

        public ExceptionSerializer(
            IInstrumentationConfigurationService instrumentationConfigurationService,
            IHashCodeCalculator mobileHashCodeCalculator)
        {
            _mobileHashCodeCalculator = mobileHashCodeCalculator;
            // Read once at construction, so a later change to the configured product name does not
            // reach titles built by this instance.
            _productNameWithVersion = instrumentationConfigurationService.SimplifiedProductNameWithVersion;
            _numericHashService = NumericHashService.Create();
        }

        public string ComposeTitle(Exception exception)
        {
            var hashCode = _mobileHashCodeCalculator.CalculateHashCode(exception);
            var numericHash = _numericHashService.CalculateHashCode(exception);
            // With a calculator hash abc and numeric hash 123 the title reads "Exception #abc #123
            // in " followed by the product text and a colon.
            return $"Exception #{hashCode} #{numericHash} in {_productNameWithVersion}:";
        }

        public string ComposeHashCode(Exception exception)
        {
            var hashCode = _mobileHashCodeCalculator.CalculateHashCode(exception);
            return $"#{hashCode}";
        }
    }
}
