/*
 * Pairs a tab strip with a DecoratedViewPager. When the pager has tab view models, it replaces
 * each tab's view with a badge-capable view bound to that tab's model. The replacement runs later,
 * at low priority, on the UI thread dispatcher. Each SetupTabs call cancels the run still pending
 * from the previous call, so only the latest one applies.
 */
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Google.Android.Material.Tabs;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Positions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.DecoratedTabLayout")]
	public class DecoratedTabLayout : TabLayout
	{
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private IPrivateCancellationToken _privateCancellationToken;
		
		public DecoratedTabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			HorizontalFadingEdgeEnabled = true;
			SetFadingEdgeLength(160);
			_uiThreadDispatcher = Mobile.Domain.Application.RootResolver.Instance.Resolve<IUIThreadDispatcher>();
		}

		public void SetupTabs(DecoratedViewPager pager)
		{
			SetupWithViewPager(pager);
			
			if (pager.TabViewModels is null)
			{
				return;
			}
			
			_privateCancellationToken?.Cancel();
			_privateCancellationToken = new PrivateCancellationToken();

			_uiThreadDispatcher.ExecuteAsync(() =>
			{
				AdjustCustomTabViewsIfNeeded(pager);
			}, DispatcherPriority.Low, _privateCancellationToken.PublicToken);
		}
		
		private TabItemWithBadgeView CreateTabView(ITitleAndBadgeProvider titleAndBadgeProvider)
		{
			var view = new TabItemWithBadgeView(Context) { DataContext = titleAndBadgeProvider  };

			switch (titleAndBadgeProvider)
			{
				// Only position tabs get a fixed view id, Resource.Id.positionTabViewId.
				case ISymbolPositionsTabViewModel _:
					view.Id = Resource.Id.positionTabViewId;
					break;
			}

			return view;
		}

		private void AdjustCustomTabViewsIfNeeded(DecoratedViewPager pager)
		{
			// Checked again because the pager's tab list can change between scheduling and
			// running.
			if (pager.TabViewModels is null)
			{
				return;
			}
			
			var tabCount = TabCount;

			// Tab i pairs with the i-th view model; tabs whose model lacks ITitleAndBadgeProvider
			// keep their default view.
			for (var i = 0; i < tabCount; i++)
			{
				if (pager.TabViewModels.ElementAt(i) is ITitleAndBadgeProvider tabViewModel)
				{
					var tab = GetTabAt(i);
					var tabView = CreateTabView(tabViewModel);
					tab.SetCustomView(tabView);
				}
			}
		}
	}
}
