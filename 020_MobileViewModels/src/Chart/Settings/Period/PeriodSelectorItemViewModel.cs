/*
 * Builds and drives one selectable chart period entry in the period selector. The singleton
 * factory holds the shared services and passes them, with the per-entry text, period, selection
 * flag and a shared applied context, into each PeriodSelectorItemViewModel. An entry's favorite
 * state is read from the persistence service at construction and written back through the
 * thread-safe field's change callback when the toggle command flips it, subject to a cap that
 * shows a warning dialog instead. Applying writes the period into the chart period context and,
 * while the shared applied context is still false, closes the period selector page.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.ChartFrames;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Settings.Period;

[Export(InstanceKind.Single, typeof(IPeriodSelectorItemViewModelFactory))]
public class PeriodSelectorItemViewModelFactory : IPeriodSelectorItemViewModelFactory
{
	private readonly IChartFramePeriodContext _chartFramePeriodContext;
	private readonly ICloseTopViewModelService _closeTopViewModelService;
	private readonly IDialogService _dialogService;
	private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
	private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
	private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

	public PeriodSelectorItemViewModelFactory(
		IChartFramePeriodContext chartFramePeriodContext,
		IMobileRelayCommandFactory mobileRelayCommandFactory,
		IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
		ICloseTopViewModelService closeTopViewModelService,
		IDialogService dialogService,
		ISingularAsyncOperationFactory singularAsyncOperationFactory)
	{
		_chartFramePeriodContext = chartFramePeriodContext;
		_mobileRelayCommandFactory = mobileRelayCommandFactory;
		_favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
		_closeTopViewModelService = closeTopViewModelService;
		_dialogService = dialogService;
		_singularAsyncOperationFactory = singularAsyncOperationFactory;
	}

	/// <summary>
	/// Items given the same isAppliedContext object react to each other's Apply: once one of them
	/// sets it to true, the others no longer close the page.
	/// </summary>
	public IPeriodSelectorItemViewModel Create(
		string text,
		ChartFramePeriod chartFramePeriod,
		bool isSelected,
		IContext<bool> isAppliedContext)
	{
		return new PeriodSelectorItemViewModel(
			_mobileRelayCommandFactory,
			_chartFramePeriodContext,
			_favoriteChartFramePeriodPersistenceService,
			text,
			chartFramePeriod,
			isSelected,
			_closeTopViewModelService,
			isAppliedContext,
			_dialogService,
			_singularAsyncOperationFactory);
	}
}

public interface IPeriodSelectorItemViewModelFactory
{
	IPeriodSelectorItemViewModel Create(
		string text,
		ChartFramePeriod chartFramePeriod,
		bool isSelected,
		IContext<bool> isAppliedContext);
}

public sealed class PeriodSelectorItemViewModel : ViewModel, IPeriodSelectorItemViewModel
{
	private readonly IChartFramePeriodContext _chartFramePeriodContext;
	private readonly ICloseTopViewModelService _closeTopViewModelService;
	private readonly IDialogService _dialogService;
	private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
	private readonly IContext<bool> _isAppliedContext;
	private readonly IMobileThreadSafeField<bool> _isFavoriteField;
	private readonly ISingularAsyncOperation _showDialogOperation;
	/// <summary>
	/// True while the over-limit warning is on screen; Apply checks it and does nothing meanwhile.
	/// </summary>
	private bool _isWarningDialogShowing;

	public PeriodSelectorItemViewModel(
		IMobileRelayCommandFactory mobileRelayCommandFactory,
		IChartFramePeriodContext chartFramePeriodContext,
		IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
		string text,
		ChartFramePeriod chartFramePeriod,
		bool isSelected,
		ICloseTopViewModelService closeTopViewModelService,
		IContext<bool> isAppliedContext,
		IDialogService dialogService,
		ISingularAsyncOperationFactory singularAsyncOperationFactory)
	{
		_chartFramePeriodContext = chartFramePeriodContext;
		_favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
		Text = text;
		ChartFramePeriod = chartFramePeriod;
		IsSelected = isSelected;
		_closeTopViewModelService = closeTopViewModelService;
		_isAppliedContext = isAppliedContext;
		_dialogService = dialogService;
		// The initial favorite state is whether the persisted favorites already hold an entry
		// equal to this period; the change callback keeps persistence in step with later changes.
		_isFavoriteField = MobileThreadSafeFields.CreateMutable(
			this,
			_favoriteChartFramePeriodPersistenceService.Items.Any(item => item.Equals(ChartFramePeriod)),
			OnIsFavoriteFieldValueChanged);

		ApplyCommand = mobileRelayCommandFactory.Create(Apply);
		ToggleIsFavoriteCommand = mobileRelayCommandFactory.Create(ToggleIsFavorite);

		// The warning dialog runs as a singular async operation started from ToggleIsFavorite, so
		// the toggle command does not await it.
		_showDialogOperation = singularAsyncOperationFactory.Create(ShowYouExceedMaximumAmountOfFavouritesTimeframesDialog);
	}

	public string Text { get; }

	public bool IsSelected { get; }

	public bool IsFavorite
	{
		get => _isFavoriteField.Get();
		private set => _isFavoriteField.Set(value, nameof(IsFavorite));
	}

	public ChartFramePeriod ChartFramePeriod { get; }

	public IMobileCommand ApplyCommand { get; }
	public IMobileCommand ToggleIsFavoriteCommand { get; }

	/// <summary>
	/// Raises the flag for the dialog's lifetime; the awaited call is wrapped in
	/// HandleCancellation, and the flag is lowered once the await returns.
	/// </summary>
	private async Task ShowYouExceedMaximumAmountOfFavouritesTimeframesDialog(Core.Framework.Extension.Cancellation.IPublicCancellationToken publicCancellationToken)
	{
		_isWarningDialogShowing = true;
		await _dialogService.ShowMessageBoxAsync(
			string.Empty,
			MobileStrings.YouExceedMaximumAmountOfFavouritesTimeframes,
			MobileStrings.OK,
			publicCancellationToken).HandleCancellation();
		_isWarningDialogShowing = false;
	}

	private void ToggleIsFavorite()
	{
		// Worked case: with 20 saved favorites and this entry not a favorite, the check passes, so
		// the warning is shown and nothing is added; at 19 the toggle goes through and the count
		// reaches 20. Removing a favorite is never blocked, because the check requires
		// !IsFavorite.
		const int maximumFavouritesTimeframesAmount = 20;
		int currentFavouritesTimeframesAmount = _favoriteChartFramePeriodPersistenceService.Items.Count;
		if (!IsFavorite && currentFavouritesTimeframesAmount >= maximumFavouritesTimeframesAmount)
		{
			_showDialogOperation.Start();
			return;
		}

		// Setting the property goes through _isFavoriteField, whose change callback adds or
		// removes the period in persistence.
		IsFavorite = !IsFavorite;
	}

	/// <summary>
	/// Mirrors the new favorite value into the persistence service, so ToggleIsFavorite never calls
	/// AddFavorite or RemoveFavorite itself.
	/// </summary>
	private void OnIsFavoriteFieldValueChanged(bool value)
	{
		if (value)
		{
			_favoriteChartFramePeriodPersistenceService.AddFavorite(ChartFramePeriod);
		}
		else
		{
			_favoriteChartFramePeriodPersistenceService.RemoveFavorite(ChartFramePeriod);
		}
	}

	private void Apply()
	{
		// While the warning dialog is showing, an apply neither changes the chart period nor
		// closes the page.
		if (_isWarningDialogShowing)
		{
			return;
		}

		// The period is written to the shared context on every accepted apply, even after the page
		// has been marked applied.
		_chartFramePeriodContext.ChartFramePeriod = ChartFramePeriod;
		// Only the first apply for a given context flips it to true and closes the top
		// PeriodSelectorTabbedViewModel; later ones just update the period.
		if (_isAppliedContext.Value == false)
		{
			_isAppliedContext.Value = true;
			_closeTopViewModelService.CloseTopViewModel(typeof(PeriodSelectorTabbedViewModel));
		}
	}

	/// <summary>
	/// Releases the favorite field, both commands and the dialog operation created in the
	/// constructor.
	/// </summary>
	public void Dispose()
	{
		_isFavoriteField.Dispose();
		ApplyCommand.Dispose();
		ToggleIsFavoriteCommand.Dispose();
		_showDialogOperation.Dispose();
	}
}
