namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    using System;
    using System.Collections.Generic;
    using Api.UploadingParameters;

    internal class CBraltarReportParameters : IUploadParameters
    {
        public CBraltarReportParameters(string cBraltarUrl, IEnumerable<IUploadParameter> parameters)
        {
            // new Uri rejects a relative or malformed address with UriFormatException and null
            // with ArgumentNullException, so a bad URL fails at construction.
            Url = new Uri(cBraltarUrl);
            Parameters = parameters;
        }

        public Uri Url { get; }

        public IEnumerable<IUploadParameter> Parameters { get; }
    }
}
