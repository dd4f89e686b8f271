/*
 * Builds back stack configurations as ordered lists of view model types, each with an optional
 * parameter. The top-level Create overloads make one-item stacks. TradeApp makes sure
 * TradeAppViewModel comes first. CopyApp builds two-item stacks with CopyAppViewModel first,
 * followed by a detail screen whose parameter object is built from the given id.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.ViewModels.Navigation
{
	public static class BackStackConfigurationFactory
	{
		/// <summary>
		/// One item with no parameter, so its ViewModelParameter is null.
		/// </summary>
		public static IBackStackConfiguration Create<TViewModelType>()
		{
			return new BackStackConfiguration(new IBackStackConfigurationItem[]
			{
				new BackStackConfigurationItem(typeof(TViewModelType))
			});
		}

		public static IBackStackConfiguration Create<TViewModelType>(object? parameters)
		{
			return new BackStackConfiguration(new IBackStackConfigurationItem[]
			{
				new BackStackConfigurationItem(typeof(TViewModelType), parameters)
			});
		}

		public static class TradeApp
		{
			/// <summary>
			/// Always one item: the trade app itself with the given parameter.
			/// </summary>
			public static IBackStackConfiguration Create(TradeAppViewModelParameters parameter)
			{
				return new BackStackConfiguration(new IBackStackConfigurationItem[]
				{
					new BackStackConfigurationItem(typeof(TradeAppViewModel), parameter)
				});
			}

			/// <summary>
			/// For a type that fails IsAssignableTo&lt;TradeAppViewModel&gt;, the result has two
			/// items: TradeAppViewModel with no parameter, then the type with the parameter. For
			/// TradeAppViewModel itself, the result is that single item.
			/// </summary>
			public static IBackStackConfiguration Create<TViewModelType>(object? parameter = null)
			{
				var items = new List<IBackStackConfigurationItem>();

				if (typeof(TViewModelType).IsAssignableTo<TradeAppViewModel>() == false)
				{
					items.Add(new BackStackConfigurationItem(typeof(TradeAppViewModel)));
				}

				items.Add(new BackStackConfigurationItem(typeof(TViewModelType), parameter));

				return new BackStackConfiguration(items);
			}

			/// <summary>
			/// The same rule as the generic overload, for callers that only know the type at run
			/// time.
			/// </summary>
			public static IBackStackConfiguration Create(Type viewModelType, object? parameter = null)
			{
				var items = new List<IBackStackConfigurationItem>();

				if (viewModelType.IsAssignableTo<TradeAppViewModel>() == false)
				{
					items.Add(new BackStackConfigurationItem(typeof(TradeAppViewModel)));
				}

				items.Add(new BackStackConfigurationItem(viewModelType, parameter));

				return new BackStackConfiguration(items);
			}
		}

		public static class CopyApp
		{
			/// <summary>
			/// Each CopyApp stack uses a fresh CopyAppViewModel item with no parameter as its first
			/// entry.
			/// </summary>
			public static IBackStackConfiguration CreateWithStrategy(long strategyId)
			{
				return new BackStackConfiguration(new IBackStackConfigurationItem[]
				{
					new BackStackConfigurationItem(typeof(CopyAppViewModel)),
					new BackStackConfigurationItem(typeof(StrategyProviderDetailsTabbedViewModel),
						StrategyProviderDetailsTabbedViewModelParameters.Create(strategyId))
				});
			}

			public static IBackStackConfiguration CreateWithRemoveFundsViewModel(long followerId)
			{
				return new BackStackConfiguration(new IBackStackConfigurationItem[]
				{
					new BackStackConfigurationItem(typeof(CopyAppViewModel)),
					new BackStackConfigurationItem(typeof(RemoveFundsViewModel), new RemoveFundsViewModelParameter
					{
						FollowerId = followerId
					})
				});
			}

			public static IBackStackConfiguration CreateWithFollowerDetails(long followerId)
			{
				return new BackStackConfiguration(new IBackStackConfigurationItem[]
				{
					new BackStackConfigurationItem(typeof(CopyAppViewModel)),
					new BackStackConfigurationItem(typeof(Apps.CopyApp.Followers.Details.FollowerDetailsViewModel),
						FollowerDetailsViewModelParameters.Create(followerId))
				});
			}
		}
	}
}
