/*
 * Holds the tutorial progress that is persisted, and declares how the mapper reads and writes each
 * property. TutorialMemento is a plain property bag whose constructor sets the starting values of
 * a tutorial that has not begun. TutorialMementoMap registers every property with a getter and a
 * setter. The two enum properties go through converters to integers, with a nullable converter for
 * the trade side so that a missing side can be kept.
 */
using Common.Domain;
using Common.Domain.Persistence;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial.Persistence
{
	public class TutorialMemento : IRootMemento, IStorableMemento
	{
		/// <summary>
		/// A freshly constructed memento sits at the Start step with no trade side, no symbol, zero
		/// progress and zero steps, and it marks the tutorial as shown "automatically".
		/// </summary>
		public TutorialMemento()
		{
			LastStep = TutorialStep.Start;
			SelectedTradeSide = null;
			SelectedSymbolForPosition = null;
			ProgressBarValue = 0;
			ShownFrom = "automatically";
			TradeResult = null;
			CountOfSteps = 0;

			TutorialShownEventSent = false;
		}

		public TutorialStep LastStep { get; set; }

		public TradeSide? SelectedTradeSide { get; set; }

		public string SelectedSymbolForPosition { get; set; }

		public int ProgressBarValue { get; set; }
		public string ShownFrom { get; set; }
		public string TradeResult { get; set; }
		public int CountOfSteps { get; set; }
		public bool TutorialShownEventSent { get; set; }
	}
	
	public class TutorialMementoMap : ClassMap<TutorialMemento>
	{
		public TutorialMementoMap()
        {
	        // Both enums are stored through int converters, so stored data depends on the numeric
	        // values of the TutorialStep and TradeSide members.
	        Map(t => t.LastStep, t => t.LastStep, (t, value) => t.LastStep = value).UseTypeConverter<EnumToIntConverter<TutorialStep>>();
	        Map(t => t.SelectedTradeSide, t => t.SelectedTradeSide, (t, value) => t.SelectedTradeSide = value).UseTypeConverter<NullableEnumToIntConverter<TradeSide>>();
            Map(t => t.SelectedSymbolForPosition, t => t.SelectedSymbolForPosition, (t, value) => t.SelectedSymbolForPosition = value);
			Map(t => t.ProgressBarValue, t => t.ProgressBarValue, (t, value) => t.ProgressBarValue = value);
            Map(t => t.ShownFrom, t => t.ShownFrom, (t, value) => t.ShownFrom = value);
            Map(t => t.TradeResult, t => t.TradeResult, (t, value) => t.TradeResult = value);
			Map(t => t.CountOfSteps, t => t.CountOfSteps, (t, value) => t.CountOfSteps = value);
			Map(t => t.TutorialShownEventSent, t => t.TutorialShownEventSent, (t, value) => t.TutorialShownEventSent = value);
        }
	}
}
