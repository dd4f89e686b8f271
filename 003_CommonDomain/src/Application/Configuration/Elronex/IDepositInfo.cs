namespace Common.Domain.Application.Configuration.Elronex
{
    public interface IDepositInfo
    {
        string UrlWithToken { get; }
        /// <summary>
        /// The Frame variant serves embedded frames; see IElronexBrokerInfo.UseFramesInMobile.
        /// </summary>
        string FrameUrlWithToken { get; }
    }
}
