using System;
using System.Collections.Generic;

namespace Common.Infrastructure.Api.UploadingParameters
{
    /// <summary>
    /// The address of an upload and the parts sent to it.
    /// </summary>
    public interface IUploadParameters
    {
        Uri Url { get; }

        IEnumerable<IUploadParameter> Parameters { get; }
    }
}
