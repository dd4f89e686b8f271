/*
 * True only when the top view model type is non-null and assignable to T.
 */
namespace Mobile.ViewModels.Navigation
{
    public static class TopViewModelServiceExtensions
    {
        public static bool ViewModelTypeIs<T>(this ITopViewModelService topViewModelService)
        {
            return topViewModelService.ViewModelType != null && typeof(T).IsAssignableFrom(topViewModelService.ViewModelType);
        }
    }
}
