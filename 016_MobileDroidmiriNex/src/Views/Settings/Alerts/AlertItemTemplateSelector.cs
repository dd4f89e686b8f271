/*
 * Chooses the row layout and the view holder for each alert item in the alert settings lists.
 * GetItemKind sorts an item into one of three kinds by the view-model interface it implements. The
 * two dictionaries then map that kind to a layout resource and to a holder factory. All three
 * kinds inflate one shared layout, so the difference between kinds lies in the holder, which binds
 * its own set of controls.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Settings.Alerts;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using System.Linq.Expressions;
using Mobile.Droid.miriNex.Converters;
using MvvmCross.Binding;
using Common.ViewModels.ValueSources;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.ViewModels.Settings.Alerts;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	public class AlertItemTemplateSelector : TemplateSelectorBase<AlertTypeKind>
	{
		/// <summary>
		/// The checks run from the narrowest kind to the widest, so order matters: an item that
		/// implements IMarginCallAlertViewModel is MarginCall even if it also matches a later test.
		/// A null item fails every `is` test and then reaches item.GetType(), which raises
		/// NullReferenceException.
		/// </summary>
		protected override AlertTypeKind GetItemKind(object item)
		{
			if (item is IMarginCallAlertViewModel)
				return AlertTypeKind.MarginCall;

			if (item is IPushAndEmailAlertViewModel)
				return AlertTypeKind.PushAndEmail;

			if (item is IAlertViewModel)
				return AlertTypeKind.EmailOnly;

			throw new InvalidOperationException($"Can't determinate alert type kind for {item.GetType()}");
		}

		/// <summary>
		/// The same layout is used for every kind. The holder decides which of its controls get
		/// bound or shown.
		/// </summary>
		protected override Dictionary<AlertTypeKind, int> ViewKindToLayoutIdDictionary { get; } =
			new Dictionary<AlertTypeKind, int>
			{
				{AlertTypeKind.EmailOnly, Resource.Layout.email_alert_item_view},
				{AlertTypeKind.PushAndEmail, Resource.Layout.email_alert_item_view},
				{AlertTypeKind.MarginCall, Resource.Layout.email_alert_item_view}
			};

		/// <summary>
		/// Each type argument fixes which view-model members that holder binds. For example, only
		/// the MarginCall holder binds the margin level spinner.
		/// </summary>
		protected override Dictionary<AlertTypeKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } =
			new Dictionary<AlertTypeKind, ViewHolderFactory>
			{
				{AlertTypeKind.EmailOnly, (view, context) => new EmailAlertItemViewHolder<EmailStatementSettingViewModel>(view, context)},
				{
					AlertTypeKind.PushAndEmail,
					(view, context) => new PushAndEmailAlertItemViewHolder<AlertViewModel>(view, context)
				},
				{
					AlertTypeKind.MarginCall,
					(view, context) => new MarginCallAlertItemViewHolder<MarginCallAlertViewModel>(view, context)
				}
			};
	}
}
