/*
 * Builds the multipart contents of a diagnostic report for upload. Common fields describe the
 * machine, application, memory, OS, time zone, subject and description, plus a zipped log.
 * Report-specific parts add the zipped application state and, for exceptions, the exception text.
 * The Create overloads differ in subject format, in which key index table is appended to field
 * names, and in what goes into state.zip. Each result pairs these parts with a URL that the
 * parameters provider picks from the description. All text fields and file headers use the
 * encoding shared with the HTTP layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Common.Infrastructure.Api.UploadingParameters;
using Common.Infrastructure.Http;
using Common.Infrastructure.Services;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class CBraltarReportParametersCreator : ICBraltarReportParametersCreator
    {
        public CBraltarReportParametersCreator(
            ICBraltarParametersProvider parametersProvider,
            IProductInfoProvider productInfoProvider,
            IHttpRequestParameters httpRequestParameters,
            IUserMachineIdProvider userMachineIdProvider,
            IMemoryStatusService memoryStatusService,
            IOperationSystemInfoProvider operationSystemInfoProvider,
            ITimeZoneInfoProvider timeZoneInfoProvider,
            IExceptionSerializer exceptionSerializer,
            IInstrumentationConfigurationService instrumentationConfigurationService,
            IZipArchiverService zipArchiverService)
        {
            _parametersProvider = parametersProvider;
            _productInfoProvider = productInfoProvider;
            _httpRequestParameters = httpRequestParameters;
            _userMachineIdProvider = userMachineIdProvider;
            _memoryStatusService = memoryStatusService;
            _operationSystemInfoProvider = operationSystemInfoProvider;
            _timeZoneInfoProvider = timeZoneInfoProvider;
            _exceptionSerializer = exceptionSerializer;
            _instrumentationConfigurationService = instrumentationConfigurationService;
            _zipArchiverService = zipArchiverService;
            // The short version is read once here and reused for every subject. The
            // application-name field reads TwoComponentVersion again on each report.
            _shortApplicationVersion = _productInfoProvider.TwoComponentVersion;
        }

        public IUploadParameters Create(Exception exception, string description, string log, string applicationState)
        {
            // Whatever GetRealException returns supplies both the subject's type name and hash and
            // the exception field, so a wrapper exception does not decide them.
            Exception realException = exception.GetRealException();
            string emailSubject = ComposeSubjectForException(realException);

            CBraltarReportParameters parameters = CreateUploadExceptionParameters(realException, description, log, emailSubject, applicationState);

            return parameters;
        }

        /// <summary>
        /// Error report without an exception. The subject is built from the description, and every
        /// key uses ErrorReportIndices.
        /// </summary>
        public IUploadParameters Create(string description, string log, string applicationState)
        {
            string emailSubject = ComposeErrorSubject(description);

            CBraltarReportParameters parameters = CreateUploadErrorParameters(description, log, emailSubject, applicationState);
            return parameters;
        }

        /// <summary>
        /// Same as the plain error overload, except that state.zip also holds the extra files. If
        /// the archive comes to more than 5242880 bytes (5 MB), for example 6000000, it is rebuilt
        /// with state.json alone, so the extra files are dropped but the application state is still
        /// sent.
        /// </summary>
        public IUploadParameters Create(string description, string log, string applicationState, IDictionary<string, byte[]> additionalStateFiles)
        {
            const int MaxStateZipSize = 5242880; //5 MB

            string emailSubject = ComposeErrorSubject(description);

            var encoding = _httpRequestParameters.Encoding;
            ArraySegment<byte> stateData;
            // The archive is finished and its bytes taken inside the using block, before the
            // archive is disposed.
            using (IInMemoryZipArchive archive = _zipArchiverService.CreateInMemoryZipArchive())
            {
                archive.AddStringData("state.json", applicationState, encoding);
                // Each dictionary key becomes a zip entry name. A null dictionary throws here,
                // before anything is built.
                foreach (var (fileName, contents) in additionalStateFiles)
                {
                    archive.AddFile(fileName, contents);
                }
                stateData = archive.CloseAndGetBuffer();
            }

            if (stateData.Count > MaxStateZipSize)
            {
                // The size is not checked again after the fallback, so state.json alone is sent
                // even if it still exceeds the limit.
                stateData = _zipArchiverService.CreateZipFileContainsTextFile("state.json", applicationState, encoding);
            }
            IUploadParameter[] reportParameters = { new FileParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.ApplicationState, CBraltarReportKeyIndices.ErrorReportIndices), "state.zip", stateData, encoding) };
            // Union compares items with Equals. The parameter classes keep reference equality, so
            // every part is kept, with the common parts first and state.zip last.
            IEnumerable<IUploadParameter> uploadParameters = CreateCommonParameters(
                description,
                log,
                emailSubject,
                CBraltarReportKeyIndices.ErrorReportIndices).Union(reportParameters);

            CBraltarReportParameters parameters = new CBraltarReportParameters(GetUrl(description), uploadParameters);
            return parameters;
        }

        /// <summary>
        /// Exception report: the common fields, plus state.zip and the exception text, all keyed
        /// with ExceptionReportIndices.
        /// </summary>
        private CBraltarReportParameters CreateUploadExceptionParameters(Exception realException, string description, string log, string emailSubject, string applicationState)
        {
            string exceptionParameter = ComposeExceptionParameter(realException);
            var indices = CBraltarReportKeyIndices.ExceptionReportIndices;
            IEnumerable<IUploadParameter> commonParameters = CreateCommonParameters(description, log, emailSubject, indices);
            var encoding = _httpRequestParameters.Encoding;
            ArraySegment<byte> stateData = _zipArchiverService.CreateZipFileContainsTextFile("state.json", applicationState, encoding);
            IUploadParameter[] reportParameters =
            {
                new FileParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.ApplicationState, indices), "state.zip", stateData, encoding),
                new KeyValueParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Exception, indices), exceptionParameter, encoding)
            };
            IEnumerable<IUploadParameter> uploadParameters = commonParameters.Union(reportParameters);

            var parameters = new CBraltarReportParameters(GetUrl(description), uploadParameters);
            return parameters;
        }

        private CBraltarReportParameters CreateUploadErrorParameters(string description, string log, string emailSubject, string applicationState)
        {
            IEnumerable<IUploadParameter> commonParameters = CreateCommonParameters(
                description,
                log,
                emailSubject,
                CBraltarReportKeyIndices.ErrorReportIndices);
            var encoding = _httpRequestParameters.Encoding;
            ArraySegment<byte> stateData = _zipArchiverService.CreateZipFileContainsTextFile("state.json", applicationState, encoding);
            IUploadParameter[] reportParameters =
            {
                new FileParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.ApplicationState, CBraltarReportKeyIndices.ErrorReportIndices), "state.zip", stateData, encoding)
            };
            IEnumerable<IUploadParameter> uploadParameters = commonParameters.Union(reportParameters);

            var parameters = new CBraltarReportParameters(GetUrl(description), uploadParameters);
            return parameters;
        }

        private string GetUrl(string description)
        {
            return _parametersProvider.GetUrl(description);
        }

        /// <summary>
        /// Example layout: the serializer's title, an empty line, then exception.ToString(), which
        /// includes the type, message, inner exceptions and stack trace.
        /// </summary>
        private string ComposeExceptionParameter(Exception exception)
        {
            string title = _exceptionSerializer.ComposeTitle(exception);
            return $"{title}{Environment.NewLine}{Environment.NewLine}{exception}";
        }

        /// <summary>
        /// Each key is a CBraltarReportKeys name passed through AddIndexFrom with the given table,
        /// so one field can be keyed differently per report kind. The log is zipped as log.txt
        /// inside log.zip, and the eight parts are returned in a fixed order.
        /// </summary>
        private IEnumerable<IUploadParameter> CreateCommonParameters(string description, string log, string emailSubject, IDictionary<string, string> indices)
        {
            System.Text.Encoding encoding = _httpRequestParameters.Encoding;

            string computerInfo = ComposeOperationSystemName();
            var logData = _zipArchiverService.CreateZipFileContainsTextFile("log.txt", log, encoding);

            IUploadParameter[] commonParameters =
            {
                new KeyValueParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Environment, indices), _userMachineIdProvider.Id, encoding),
                new KeyValueParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Application, indices), ComposeApplicationName(), encoding),
                new KeyValueParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Memory, indices), ComposeMemory(), encoding),
                new KeyValueParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Windows, indices), computerInfo, encoding),
                new KeyValueParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.TimeZone, indices), _timeZoneInfoProvider.LocalComputerTimeZone, encoding),
                new KeyValueParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Subject, indices), emailSubject, encoding),
                new KeyValueParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.Description, indices), description, encoding),
                new FileParameter(CBraltarReportKeyIndices.AddIndexFrom(CBraltarReportKeys.CompressedLog, indices), "log.zip", logData, encoding)
            };
            return commonParameters;
        }

        /// <summary>
        /// Example: 1200 used and 16384 total gives "1200 MB / 16384 MB".
        /// </summary>
        private string ComposeMemory()
        {
            long usedMemory = _memoryStatusService.GetTotalUsedMemoryInMegabytes();
            long totalMemory = _memoryStatusService.GetTotalDeviceMemoryInMegabytes();
            return $"{usedMemory} MB / {totalMemory} MB";
        }

        /// <summary>
        /// Broker name, application name, two-component version and revision number, joined with
        /// single spaces.
        /// </summary>
        private string ComposeApplicationName()
        {
            return _productInfoProvider.BrokerName + " " +
                   _productInfoProvider.ApplicationName + " " +
                   _productInfoProvider.TwoComponentVersion + " " +
                   _productInfoProvider.RevisionNumber;
        }

        private string ComposeOperationSystemName()
        {
            return _operationSystemInfoProvider.OperationSystemInfo;
        }

        /// <summary>
        /// Example: broker Development, a local build, application A, version 5.2 and description
        /// Crash give "DEV_LOCAL, A 5.2: Crash".
        /// </summary>
        private string ComposeErrorSubject(string description)
        {
            string repository = GetRepositoryName();

            return $"{repository}, {_productInfoProvider.ApplicationName} {_shortApplicationVersion}: {description}";
        }

        /// <summary>
        /// Unlike the error subject, this one has no comma after the tag, and the description is
        /// replaced by the type name and the serializer's hash. Example: "PROD A 5.2:
        /// NullReferenceException h", where h is the hash.
        /// </summary>
        private string ComposeSubjectForException(Exception exception)
        {
            string reportSubjectId = $" {_exceptionSerializer.ComposeHashCode(exception)}";
            string repository = GetRepositoryName();

            return
                $"{repository} {_productInfoProvider.ApplicationName} {_shortApplicationVersion}: {exception.GetType().Name}{reportSubjectId}";
        }

        /// <summary>
        /// Any broker name other than the two listed, including null, falls to PROD. IsLocalBuild
        /// then appends _LOCAL to whichever tag was chosen.
        /// </summary>
        private string GetRepositoryName()
        {
            string repository;
            switch (_productInfoProvider.BrokerName)
            {
                case "Development":
                    repository = "DEV";
                    break;
                case "Consolidation":
                    repository = "CONS";
                    break;
                default:
                    repository = "PROD";
                    break;
            }

            if (_instrumentationConfigurationService.IsLocalBuild)
            {
                repository += "_LOCAL";
            }

            return repository;
        }

        private readonly ICBraltarParametersProvider _parametersProvider;
        private readonly IProductInfoProvider _productInfoProvider;
        private readonly IHttpRequestParameters _httpRequestParameters;
        private readonly IUserMachineIdProvider _userMachineIdProvider;
        private readonly IMemoryStatusService _memoryStatusService;
        private readonly IOperationSystemInfoProvider _operationSystemInfoProvider;
        private readonly ITimeZoneInfoProvider _timeZoneInfoProvider;
        private readonly IExceptionSerializer _exceptionSerializer;
        private readonly IInstrumentationConfigurationService _instrumentationConfigurationService;
        private readonly IZipArchiverService _zipArchiverService;
        private readonly string _shortApplicationVersion;
    }
}
