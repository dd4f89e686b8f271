/*
 * Contract with one parameterless InitializeAndStart call for version mismatch handling.
 */
namespace Mobile.ViewModels.CId
{
    public interface ICIdApplicationVersionMismatchHandler
    {
        void InitializeAndStart();
    }
}
