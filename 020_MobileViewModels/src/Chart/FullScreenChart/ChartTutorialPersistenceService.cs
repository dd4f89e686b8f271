/*
 * Tracks whether the chart tutorial has been shown, backed by a memento that the persistence
 * service saves, and keeps a second flag in memory only.
 */
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Chart.FullScreenChart {
  [Export(InstanceKind.Single, typeof (IChartTutorialPersistenceService))]
  public sealed class ChartTutorialPersistenceService : IChartTutorialPersistenceService {
    private readonly ChartTutorialMemento _memento;
    private readonly IPersistenceService _persistenceService;

    public ChartTutorialPersistenceService(ChartTutorialMemento memento,
                                           IPersistenceService persistenceService) {
      _memento = memento;
      _persistenceService = persistenceService;
    }

    public bool IsShown {
      get {
        return _memento.IsShown;
      }
      set {
        // An equal value returns early, so no save is started. A real change updates the memento,
        // then starts SaveAsync without waiting for it.
        if (_memento.IsShown == value) {
          return;
        }
        _memento.IsShown = value;
        _persistenceService.SaveAsync();
      }
    }

    /// <summary>
    /// Never written to the memento, so it lasts only as long as this instance.
    /// </summary>
    public bool IsPressedLaterInCurrentApplicationSession { get; set; }
  }
}
