/*
 * Coercion choices: default, or endless scrolling toward the future.
 */
namespace Mobile.ViewModels.Chart.Panels
{
    public enum CoercionMode
    {
        Default = 0,
        EndlessScrollingToTheFuture = 1
    }
}
