/*
 * Minimal login contract exposing only the read-only EmailOrPellaro string.
 */
namespace Mobile.ViewModels.CId
{
    public interface ILoginViewModel
    {
        string EmailOrPellaro { get; }
    }
}
