/*
 * Maps each AppKind to the view model type that hosts that app, and maps a view model type back to
 * its AppKind. ToViewModelType picks one concrete class per kind. ToAppKind tests assignability
 * against interfaces or classes in a fixed order and returns null when none matches.
 */
using System;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Blotter;

namespace Mobile.ViewModels.Apps
{
	public static class AppKindExtensions
	{
		public static Type ToViewModelType(this AppKind appKind)
		{
			switch (appKind)
			{
				case AppKind.Trade:
					return typeof(TradeAppViewModel);
				case AppKind.Copy:
					return typeof(CopyAppViewModel);
				case AppKind.Chat:
					return typeof(ChatAppViewModel);
				case AppKind.Blotter:
					return typeof(BlotterAppViewModel);
				case AppKind.FundsManagement:
					return typeof(FundsManagementViewModel);
				default:
					// Reached for any AppKind value without a case, including an integer cast to
					// AppKind.
					throw new InvalidOperationException("unreachable");
			}
		}

		public static AppKind? ToAppKind(this Type viewModelType)
		{
			// Checks run top to bottom, so a type implementing both IChatAppViewModel and
			// ITradeAppViewModel resolves to Chat; Trade is tried last.
			if (typeof(IChatAppViewModel).IsAssignableFrom(viewModelType))
				return AppKind.Chat;

			if (typeof(ICopyAppViewModel).IsAssignableFrom(viewModelType))
				return AppKind.Copy;

			if (typeof(BlotterAppViewModel).IsAssignableFrom(viewModelType))
				return AppKind.Blotter;

			if (typeof(FundsManagementViewModel).IsAssignableFrom(viewModelType))
				return AppKind.FundsManagement;

			if (typeof(ITradeAppViewModel).IsAssignableFrom(viewModelType))
				return AppKind.Trade;

			return null;
		}
	}
}
