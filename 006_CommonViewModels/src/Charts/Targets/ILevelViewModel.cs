/*
 * Chart price level view model that raises property change notifications; callers can set only the
 * target price offset.
 */
using System.ComponentModel;

namespace Common.ViewModels.Charts.Targets
{
    public interface ILevelViewModel : INotifyPropertyChanged
    {
        LevelType LevelType { get; }
        double Price { get; }
        bool IsPivot { get; }
        bool IsTarget { get; }
        string Title { get; }
        LevelColor LevelColor { get; }
        double TargetPriceOffset { get; set; }
    }
}
