using Common.Domain.Targets;

namespace Common.ViewModels.Charts.Targets
{
    public interface ILevelViewModelCollectionFactory
    {
        /// <summary>
        /// All arrays are sorted from the lowest to higher price.
        /// </summary>
        ILevelViewModel[] Create(ITarget target);
    }
}
