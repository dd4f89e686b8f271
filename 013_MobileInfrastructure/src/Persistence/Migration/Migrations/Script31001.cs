/*
 * Writes a fresh TutorialMemento storage with starting values: LastStep 1, zero progress and step
 * count, an empty ShownFrom, null trade side, symbol and result, and the shown-event flag false.
 * The private constants name the storage and each of its keys, so a key is spelled the same way
 * here as where it is read back.
 */
using Common.Infrastructure.Persistence;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public static class Script31001
    {
        private const string TutorialMemento = "TutorialMemento";

        private const string LastStep = "LastStep";

        private const string SelectedTradeSide = "SelectedTradeSide";

        private const string SelectedSymbolForPosition = "SelectedSymbolForPosition";

        private const string ProgressBarValue = "ProgressBarValue";

        private const string ShownFrom = "ShownFrom";

        private const string TradeResult = "TradeResult";

        private const string CountOfSteps = "CountOfSteps";

        private const string TutorialShownEventSent = "TutorialShownEventSent";

        public static void AddTutorialMemento(IStorageCollection storageCollection)
        {
            var tutorialMemento = new DynamicVariantType {
                {
                    LastStep, 1
                }, {
                    SelectedTradeSide, null
                }, {
                    SelectedSymbolForPosition, null
                }, {
                    ProgressBarValue, 0
                }, {
                    ShownFrom, string.Empty
                }, {
                    TradeResult, null
                }, {
                    CountOfSteps, 0
                }, {
                    TutorialShownEventSent, false
                }
            };

            // The storage is assigned through the indexer without checking for an existing one, so
            // tutorial progress already stored under this name is replaced.
            storageCollection[TutorialMemento] = tutorialMemento;
        }
    }
}
