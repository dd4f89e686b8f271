/*
 * Assembles a CBraltar intelligence service from platform services supplied by the caller, plus
 * HTTP, time zone, archiving and exception-recognition helpers created here. Create builds a fresh
 * object graph on every call and caches nothing, so the shared Instance saves only the
 * construction of the factory itself. One httpRequestParameters object goes both to the post
 * request service and to the report parameters creator, and one parameters provider feeds both the
 * report creator and spam prevention, so each pair works from the same settings.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Exceptions;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Time;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Connection;
using Common.Infrastructure.Http;
using Common.Infrastructure.Instrumentation.ExceptionRecognizer;
using Common.Infrastructure.Instrumentation.IntelligenceLogging;
using Common.Infrastructure.Services;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class MobileIntelligenceServiceFactory
    {
        public MobileIntelligenceServiceFactory()
        {
        }

        public static readonly MobileIntelligenceServiceFactory Instance = new MobileIntelligenceServiceFactory();

        public IIntelligenceService Create(
            IBuildConfiguration buildConfiguration,
            IProductInfoProvider productInfoProvider,
            IInstrumentationConfigurationService instrumentationConfigurationService,
            IUserMachineIdProvider userMachineIdProvider,
            IMemoryStatusService memoryStatusService,
            IHashCodeCalculator hashCodeCalculator,
            IExceptionSerializer exceptionSerializer,
            IOperationSystemInfoProvider operationSystemInfoProvider)
        {
            var httpRequestParameters = new HttpRequestParameters();
            var httpProxyProvider = new EmptyHttpProxyProvider();
            var httpPostRequestService = new HttpPostRequestService(httpRequestParameters, httpProxyProvider);

            var timeZoneInfoProvider = new TimeZoneInfoProvider();

            // Both URLs and the test tools flag come from the build configuration, so the report
            // targets are fixed by the build and not by anything passed in at runtime.
            var cBraltarParametersProvider = new CBraltarParametersProvider(
                buildConfiguration.CBraltarUrl,
                buildConfiguration.CBraltarTroubleshootingUrl,
                buildConfiguration.ShowTestTools);

            var zipArchiverService = new ZipArchiverService();

            var cBraltarReportParametersCreator = new CBraltarReportParametersCreator(
                cBraltarParametersProvider,
                productInfoProvider,
                httpRequestParameters,
                userMachineIdProvider,
                memoryStatusService,
                operationSystemInfoProvider,
                timeZoneInfoProvider,
                exceptionSerializer,
                instrumentationConfigurationService,
                zipArchiverService);

            // Spam prevention gets the raw hash calculator directly, while the report creator gets
            // the exception serializer; the two are passed in separately by the caller.
            var spamPreventionService = new CBraltarSpamPreventionService(
                cBraltarParametersProvider,
                hashCodeCalculator);

            var exceptionRecognizer =
                CommonExceptionRecognizerFactory.Create(new CommonExceptionRecognizerSettingsProvider());

            // The scheduler handed over is TaskScheduler.Default, the thread-pool scheduler, and
            // not a scheduler bound to a UI context.
            var cBraltarIntelligenceService = new CBraltarIntelligenceService(
                httpPostRequestService,
                cBraltarReportParametersCreator,
                spamPreventionService,
                TaskScheduler.Default,
                exceptionRecognizer);

            return cBraltarIntelligenceService;
        }
    }
}
