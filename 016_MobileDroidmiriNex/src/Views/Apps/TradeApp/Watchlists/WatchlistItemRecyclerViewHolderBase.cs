/*
 * Keeps a watchlist symbol row in step with its view model by hand, without fluent bindings. When
 * the data context changes, the row queues an unsubscribe from the old view model on the
 * main-thread dispatcher, hides its detail views, stores the new one as CurrentViewModel, queues a
 * subscribe and writes the symbol name at once. Property changes and refreshes go through
 * ScheduleForUIThread, which drops an action if its view model is no longer current, so a recycled
 * row does not show another item's values. After HideDetails, each detail view stays invisible
 * until its first value is written.
 */
using System;
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Converters.Symbols;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Color = Android.Graphics.Color;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    /// <summary>
    /// TViewModel must be a reference type that implements IWatchlistSymbolItemViewModelBase.
    /// Subclasses can extend the subscribe, unsubscribe, hide and refresh hooks.
    /// </summary>
    public abstract class WatchlistItemRecyclerViewHolderBase<TViewModel> : BaseRecyclerViewHolder<TViewModel> where TViewModel : class, IWatchlistSymbolItemViewModelBase
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Each flag records whether its view has been made visible since the last HideDetails, so
        /// Visibility is set only on the first update.
        /// </summary>
        private bool _highShown;
        private bool _lowShown;
        private bool _priceDeviationInPercentageShown;
        private bool _priceDeviationInPipsShown;
        private bool _symbolStatusShown;

        protected WatchlistItemRecyclerViewHolderBase(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            _mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
            _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            
            // This is how a recycled holder finds out it now shows a different item.
            context.DataContextChanged += OnDataContextChangedInUIThread;
            
            if (CurrentViewModel != null)
            {
                ScheduleForUIThread(CurrentViewModel, () =>
                {
                    UpdatePrimaryProperties();
                    ScheduleUpdateSecondaryProperties();
                });
            }

            // The click handler is attached once and reads CurrentViewModel when the click
            // happens, so it keeps working across rebinding.
            SubscribeToButtons();
        }

        public TViewModel CurrentViewModel { get; private set; }

        /// <summary>
        /// The order matters here. The old view model is copied to a local before CurrentViewModel
        /// is replaced, so the queued unsubscribe detaches the old one and not the new one.
        /// </summary>
        private void OnDataContextChangedInUIThread(object sender, EventArgs e)
        {
            if (CurrentViewModel != null)
            {
                var previousViewModel = CurrentViewModel;
                _mainThreadDispatcher.ExecuteAsync(() => UnsubscribeInMainThread(previousViewModel), DispatcherPriority.Middle, PublicCancellationToken.None);
                
                // Old values are hidden right away, so the previous item's high, low, deviation
                // and status are not shown while the new values are still pending.
                HideDetails();
            }

            // This is an explicit cast: a null DataContext gives null, and a DataContext of an
            // unrelated type throws.
            var newViewModel = (TViewModel) DataContext;
           
            CurrentViewModel = newViewModel;

            // With no view model, the details stay hidden and nothing is subscribed.
            if (CurrentViewModel == null)
                return;

            // SubscribeInMainThread also queues a full refresh, so values set before the
            // subscription still reach the row.
            _mainThreadDispatcher.ExecuteAsync(() => SubscribeInMainThread(newViewModel), DispatcherPriority.Middle, PublicCancellationToken.None);
            
            // The name is written here, so the caller must be on the UI thread.
            UpdatePrimaryProperties();
        }

        /// <summary>
        /// The handler is attached first and the refreshes are queued afterwards, so no change is
        /// missed between the two steps.
        /// </summary>
        protected virtual void SubscribeInMainThread(TViewModel viewModel)
        {
            viewModel.PropertyChanged += OnDataContextPropertyChanged;
            
            ScheduleUpdatePrimaryProperties();
            ScheduleUpdateSecondaryProperties();
        }

        protected virtual void UnsubscribeInMainThread(TViewModel viewModel)
        {
            viewModel.PropertyChanged -= OnDataContextPropertyChanged;
        }

        /// <summary>
        /// The handler can run on any thread that raises PropertyChanged. It captures
        /// CurrentViewModel at that moment and does the actual work on the UI dispatcher. Each
        /// known property name updates only its own view.
        /// </summary>
        protected virtual void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ScheduleForUIThread(CurrentViewModel, () =>
            {
                switch (e.PropertyName)
                {
                    case nameof(IWatchlistSymbolItemViewModelBase.High):
                        OnHighUpdated();
                        break;
                    case nameof(IWatchlistSymbolItemViewModelBase.Low):
                        OnLowUpdated();
                        break;
                    case nameof(IWatchlistSymbolItemViewModelBase.SymbolState):
                        OnSymbolStatusUpdated();
                        break;
                    case nameof(IWatchlistSymbolItemViewModelBase.SymbolPriceDeviationInPercentage):
                        OnPriceDeviationInPercentageUpdated();
                        break;
                    case nameof(IWatchlistSymbolItemViewModelBase.SymbolPriceDeviationInPips):
                        OnPriceDeviationInPipsUpdated();
                        break;
                }

                // A null or empty property name means all properties changed, so the name is
                // written and every detail view is refreshed.
                if (string.IsNullOrEmpty(e.PropertyName))
                {
                    UpdatePrimaryProperties();
                    ScheduleUpdateSecondaryProperties();
                }
            });
        }

        /// <summary>
        /// Invisible keeps the space the views take in the layout, so the row does not change size
        /// when values appear.
        /// </summary>
        protected virtual void HideDetails()
        {
            PriceDeviationInPipsTextView.Visibility = ViewStates.Invisible;
            PriceDeviationInPercentageTextView.Visibility = ViewStates.Invisible;
            HighTextView.Visibility = ViewStates.Invisible;
            LowTextView.Visibility = ViewStates.Invisible;
            StatusImageView.Visibility = ViewStates.Invisible;
            _priceDeviationInPercentageShown = false;
            _priceDeviationInPipsShown = false;
            _highShown = false;
            _lowShown = false;
            _symbolStatusShown = false;
        }

        /// <summary>
        /// This method runs synchronously, so it needs the UI thread and a non-null
        /// CurrentViewModel.
        /// </summary>
        protected virtual void UpdatePrimaryProperties()
        {
            SymbolNameTextView.Text = CurrentViewModel.SymbolName;
        }

        protected virtual void ScheduleUpdatePrimaryProperties()
        {
            ScheduleForUIThread(CurrentViewModel, () =>
            {
                SymbolNameTextView.Text = CurrentViewModel.SymbolName;
            });
        }

        /// <summary>
        /// Each update is queued as a separate action, and each one checks on its own whether its
        /// view model is still current.
        /// </summary>
        protected virtual void ScheduleUpdateSecondaryProperties()
        {
            ScheduleForUIThread(CurrentViewModel, OnPriceDeviationInPercentageUpdated);
            ScheduleForUIThread(CurrentViewModel, OnPriceDeviationInPipsUpdated);
            ScheduleForUIThread(CurrentViewModel, OnHighUpdated);
            ScheduleForUIThread(CurrentViewModel, OnLowUpdated);
            ScheduleForUIThread(CurrentViewModel, OnSymbolStatusUpdated);
            ScheduleForUIThread(CurrentViewModel, OnIsIncludedIntoWatchlistUpdated);
        }

        /// <summary>
        /// The action is queued at High priority with no cancellation, and at run time it is
        /// compared with CurrentViewModel by reference. Example: a refresh is queued for view model
        /// A, then the row is rebound to B before it runs; CurrentViewModel is now B, not A, so the
        /// refresh is skipped.
        /// </summary>
        protected void ScheduleForUIThread(TViewModel sender, Action action)
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (CurrentViewModel != sender || CurrentViewModel == null)
                    return;

                action();
            }, DispatcherPriority.High, PublicCancellationToken.None);
        }

        /// <summary>
        /// This hook does nothing here; subclasses override it to reflect membership in the
        /// watchlist.
        /// </summary>
        protected virtual void OnIsIncludedIntoWatchlistUpdated()
        {
        }

        /// <summary>
        /// The symbol state chooses the status icon and also the text color of the name, high and
        /// low views. The deviation views get their color elsewhere.
        /// </summary>
        private void OnSymbolStatusUpdated()
        {
            if (CurrentViewModel == null)
                return;

            if (!_symbolStatusShown)
            {
                _symbolStatusShown = true;
                StatusImageView.Visibility = ViewStates.Visible;
            }
            
            var imgRes = SymbolStateToImageIdConverter.Convert(CurrentViewModel.SymbolState);
            
            StatusImageView.SetImageResource(imgRes);
            
            // The converter receives null as its second argument.
            var colorId = SymbolStateToTextColorConverter.Convert(CurrentViewModel.SymbolState, null);

            var color = ColorExtensions.ColorFromResourceId(colorId);
            
            SymbolNameTextView.SetTextColor(color);
            HighTextView.SetTextColor(color);
            LowTextView.SetTextColor(color);
        }
        
        private void OnLowUpdated()
        {
            if (CurrentViewModel == null)
                return;

            if (!_lowShown)
            {
                _lowShown = true;
                LowTextView.Visibility = ViewStates.Visible;
            }

            // The text is the prefix, a colon and the value, with no space between them: a prefix
            // P and a Low of 1.2345 give "P:1.2345".
            LowTextView.Text = $"{MobileStrings.WatchlistsTab_LowPrefix}:{CurrentViewModel.Low}";
        }
        
        private void OnHighUpdated()
        {
            if (CurrentViewModel == null)
                return;

            if (!_highShown)
            {
                _highShown = true;
                HighTextView.Visibility = ViewStates.Visible;
            }

            HighTextView.Text = $"{MobileStrings.WatchlistsTab_HighPrefix}:{CurrentViewModel.High}";
        }

        private void OnPriceDeviationInPercentageUpdated()
        {
            if (CurrentViewModel == null)
                return;

            if (!_priceDeviationInPercentageShown)
            {
                _priceDeviationInPercentageShown = true;
                PriceDeviationInPercentageTextView.Visibility = ViewStates.Visible;
            }

            // The color comes from SymbolPriceDeviationInPercentage, while the text comes from
            // PriceDeviationInPercentage.
            var color = ColorExtensions.ColorFromResourceId(DailyChangeToColorConverter.Convert(CurrentViewModel.SymbolPriceDeviationInPercentage));

            PriceDeviationInPercentageTextView.Text = DailyChangePercentConverter.Convert(CurrentViewModel.PriceDeviationInPercentage);
            PriceDeviationInPercentageTextView.SetTextColor(color);
        }

        private void OnPriceDeviationInPipsUpdated()
        {
            if (CurrentViewModel == null)
                return;

            if (!_priceDeviationInPipsShown)
            {
                _priceDeviationInPipsShown = true;
                PriceDeviationInPipsTextView.Visibility = ViewStates.Visible;
            }

            // The same split as the percentage view: the color comes from
            // SymbolPriceDeviationInPips and the text from PriceDeviationInPips.
            var color = ColorExtensions.ColorFromResourceId(DailyChangeToColorConverter.Convert(CurrentViewModel.SymbolPriceDeviationInPips));

            PriceDeviationInPipsTextView.Text = DailyChangePipsConverter.Convert(CurrentViewModel.PriceDeviationInPips);
            PriceDeviationInPipsTextView.SetTextColor(color);
        }
        
        private void SubscribeToButtons()
        {
            this.StatusImageView.Click += OnStatusImageViewClick;
        }

        private TextView _symbolNameTextView;
        /// <summary>
        /// The view is found on first access and cached after that; the other view properties below
        /// work the same way.
        /// </summary>
        private TextView SymbolNameTextView => _symbolNameTextView ?? (_symbolNameTextView = FindViewById<TextView>(Resource.Id.symbolNameTextView));
        
        private TextView _priceDeviationInPercentageTextView;
        private TextView PriceDeviationInPercentageTextView => _priceDeviationInPercentageTextView ?? (_priceDeviationInPercentageTextView = FindViewById<TextView>(Resource.Id.priceDeviationInPercentageTextView));

        private TextView _priceDeviationInPipsTextView;
        private TextView PriceDeviationInPipsTextView => _priceDeviationInPipsTextView ?? (_priceDeviationInPipsTextView = FindViewById<TextView>(Resource.Id.priceDeviationInPipsTextView));
        
        private TextView _highTextView;
        private TextView HighTextView => _highTextView ?? (_highTextView = FindViewById<TextView>(Resource.Id.highTextView));
        
        private TextView _lowTextView;
        private TextView LowTextView => _lowTextView ?? (_lowTextView = FindViewById<TextView>(Resource.Id.lowTextView));
        
        private ImageView _statusImageView;
        private ImageView StatusImageView => _statusImageView ?? (_statusImageView = FindViewById<ImageView>(Resource.Id.statusImageView));

        /// <summary>
        /// Does nothing while no item is bound; otherwise it runs DescribeSymbolStateCommand with a
        /// default (null) parameter.
        /// </summary>
        private void OnStatusImageViewClick(object s, EventArgs e)
        {
            var viewModel = (IWatchlistSymbolItemViewModelBase)CurrentViewModel;
            if (viewModel == null)
                return;

            viewModel.DescribeSymbolStateCommand.Execute(default);
        }
    }
}
