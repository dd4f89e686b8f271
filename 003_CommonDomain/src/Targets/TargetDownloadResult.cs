/*
 * Extends the success flag of PromiseResult with the response of a target download, so one result
 * object carries both the outcome and the data.
 */
using Common.Domain.Promises;

namespace Common.Domain.Targets
{
    public class TargetDownloadResult : PromiseResult
    {
        public TargetDownloadResult(bool succeed, ITradingCentralResponse response) : base(succeed)
        {
            Response = response;
        }

        /// <summary>
        /// Null when the download failed.
        /// </summary>
        public ITradingCentralResponse Response { get; }
    }
}
