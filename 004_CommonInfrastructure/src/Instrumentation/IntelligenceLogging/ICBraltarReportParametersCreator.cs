/*
 * Builds upload parameters for a report from a description, a log and the application state. The
 * overloads add either an exception or a string-keyed map of extra state-file bytes.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    using System;
    using System.Collections.Generic;

    using Common.Infrastructure.Api.UploadingParameters;

    public interface ICBraltarReportParametersCreator
    {
        IUploadParameters Create(Exception exception, string description, string log, string applicationState);

        IUploadParameters Create(string description, string log, string applicationState);
        
        IUploadParameters Create(string description, string log, string applicationState, IDictionary<string, byte[]> additionalStateFiles);
    }
}
