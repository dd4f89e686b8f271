/*
 * Tracks whether one market order command has finished, treating order acceptance, an error or
 * completion as the end. Setting Command detaches handlers from the previous command, clears the
 * completion flag and attaches to the new command. The first of the three events marks completion,
 * raises CommandDone and detaches.
 */
using System;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
	[Export(InstanceKind.PerDependency, typeof(IMarketOrderCommandListener))]
	public sealed class MarketOrderCommandListener : IMarketOrderCommandListener
	{
		private IMarketOrderCommand _command;
		private bool _isCommandComplete;

		public IMarketOrderCommand Command
		{
			get
			{
				return _command;
			}
			set
			{
				// Detaching first stops the old command's events from reaching OnDone. Assigning
				// the same command again resubscribes it and resets completion.
				Unsubscribe();

				_isCommandComplete = false;
				_command = value;

				Subscribe();
			}
		}

		public bool IsCommandComplete
        {
			get
			{
				// A null command counts as complete, so a fresh listener reads as finished.
				return Command == null || _isCommandComplete;
			}
			private set
            {
				_isCommandComplete = value;
            }
        }

		public event Action CommandDone;

		private void Subscribe()
		{
			if (_command == null)
			{
				return;
			}

			_command.Done += OnMarketOrderCommandDone;
			_command.Error += OnMarketOrderCommandError;
			_command.OrderAccepted += OnMarketOrderCommandOrderAccepted;
		}

		private void OnMarketOrderCommandOrderAccepted(ICreateOrderCommand command, string updatetime)
		{
			OnDone();
		}

		private void OnMarketOrderCommandError(ITradeCommand command, OrderErrorEventArgs a)
		{
			OnDone();
		}

		private void OnMarketOrderCommandDone(ITradeCommand command)
		{
			OnDone();
		}

		private void OnDone()
		{
			// The flag is set before CommandDone is raised, so handlers see IsCommandComplete as
			// true. Unsubscribing afterwards means a later event from the same command, such as
			// Done after OrderAccepted, does not raise CommandDone twice.
			IsCommandComplete = true;

			CommandDone.Raise();

			Unsubscribe();
		}

		private void Unsubscribe()
		{
			if (_command == null)
			{
				return;
			}

			_command.Done -= OnMarketOrderCommandDone;
			_command.Error -= OnMarketOrderCommandError;
			_command.OrderAccepted -= OnMarketOrderCommandOrderAccepted;
		}

		public void Dispose()
		{
			Unsubscribe();
		}
	}
}
