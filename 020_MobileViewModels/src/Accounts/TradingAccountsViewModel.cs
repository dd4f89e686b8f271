/*
 * Shows the user's loginable linked trader accounts as row view models built by a factory. The
 * rows are kept in a sorted collection and exposed through a UI-thread wrapper. The collection
 * re-sorts when the current credentials change, because the first sort key is whether an account
 * belongs to the current user. It also re-sorts when the repository reports an account update,
 * after which AccountsUpdated is raised. Dispose detaches both handlers and disposes the exposed
 * collection.
 */
using Mobile.LocalizedStrings;
using System;
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Base;
using Common.Domain.Application;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Accounts
{
	[Export(InstanceKind.PerDependency, typeof(TradingAccountsViewModel))]
	public class TradingAccountsViewModel : TabOrScreenViewModel, IFullScreenViewModel
	{
		private readonly ICurrentFrontendCredentialsProvider _currentFrontendCredentialsProvider;
		private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
		private readonly ISortedViewModelCollection<ITradingAccountViewModel> _viewModelCollection;

		public TradingAccountsViewModel(
			ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
			ICurrentFrontendCredentialsProvider currentFrontendCredentialsProvider,
			IViewModelCollectionFactory viewModelCollectionFactory,
			Core.Container.IFactory<ICIdTraderAccount, ITradingAccountViewModel> tradingAccountViewModelFactory)
		{
			AnalyticScreenId = "TradingAccounts";
			Title = MobileStrings.Trading_Accounts;

			_loginableLinkedAccountRepository = loginableLinkedAccountRepository;
			_currentFrontendCredentialsProvider = currentFrontendCredentialsProvider;

			_viewModelCollection = viewModelCollectionFactory
				.CreateSorted(_loginableLinkedAccountRepository.Accounts, tradingAccountViewModelFactory.Create, new ItemsRelayComparer<ITradingAccountViewModel>(CompareAccountViewModels));
			Accounts = _viewModelCollection.AsUIThreadCollection();

			// Sort is subscribed directly as the handler, so Dispose must remove the same method
			// group.
			_currentFrontendCredentialsProvider.CurrentCredentialsChanged += _viewModelCollection.Sort;
			_loginableLinkedAccountRepository.AccountUpdated += OnAccountUpdated;
		}

		public IUIThreadCollection<ITradingAccountViewModel> Accounts { get; }
		public string AnalyticScreenId { get; }
		public string Title { get; }
		public event Action AccountsUpdated;

		public void Dispose()
		{
			_currentFrontendCredentialsProvider.CurrentCredentialsChanged -= _viewModelCollection.Sort;
			_loginableLinkedAccountRepository.AccountUpdated -= OnAccountUpdated;

			Accounts.Dispose();
		}

		private void OnAccountUpdated(ICIdTraderAccount account)
		{
			_viewModelCollection.Sort();

			// Raised after sorting, so listeners see the new order.
			AccountsUpdated.Raise();
		}

		/// <summary>
		/// The keys apply in order: current user first, visible before hidden, live before demo,
		/// and named before unnamed. Ties then fall to names compared ignoring case, or to logins
		/// in ascending order when neither account has a name.
		/// </summary>
		private int CompareAccountViewModels(ITradingAccountViewModel leftViewModel, ITradingAccountViewModel rightViewModel)
		{
			var leftAccount = leftViewModel.CIdTraderAccountInMainThread;
			var rightAccount = rightViewModel.CIdTraderAccountInMainThread;
			if (TryCompare(IsCurrentUser, leftAccount, rightAccount, out var comparision))
			{
				return comparision;
			}

			if (TryCompare(account => !account.IsHidden, leftAccount, rightAccount, out comparision))
			{
				return comparision;
			}

			if (TryCompare(account => account.IsLive, leftAccount, rightAccount, out comparision))
			{
				return comparision;
			}

			if (TryCompare(account => account.AccountName.HasChars(), leftAccount, rightAccount, out comparision))
			{
				return comparision;
			}

			// Reached only when both accounts agree on having a name, so checking the left side
			// decides for both.
			return leftAccount.AccountName.HasChars()
				? string.Compare(leftAccount.AccountName, rightAccount.AccountName, StringComparison.OrdinalIgnoreCase)
				: leftAccount.TraderLogin.CompareTo(rightAccount.TraderLogin);
		}

		private static bool TryCompare(Func<ICIdTraderAccount, bool> predicate, ICIdTraderAccount leftAccount, ICIdTraderAccount rightAccount, out int compareResult)
		{
			var leftResult = predicate(leftAccount);
			var rightResult = predicate(rightAccount);
			var areNotTheSame = leftResult != rightResult;

			// The reversed comparison puts true first. With left true and right false,
			// false.CompareTo(true) gives -1, so the left account sorts ahead.
			compareResult = areNotTheSame ? rightResult.CompareTo(leftResult) : 0;

			return areNotTheSame;
		}

		private bool IsCurrentUser(ICIdTraderAccount account)
		{
			// With no current user, the ?. yields null and the equality is false, so no account
			// counts as current.
			return _currentFrontendCredentialsProvider.CurrentUser?.Login == account.TraderLogin;
		}
	}
}
