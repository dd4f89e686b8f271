/*
 * A titled link, offered as a plain UrlWithToken and a FrameUrlWithToken variant.
 */
namespace Common.Domain.Application.Configuration.Elronex
{
    public interface IMyElronexInfo
    {
        string Title { get; }
        string UrlWithToken { get; }
        string FrameUrlWithToken { get; }
    }
}
