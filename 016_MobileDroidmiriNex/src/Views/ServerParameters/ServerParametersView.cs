/*
 * A connection settings screen with two groups, cServer and cID, each holding a switch and several
 * text fields. Each switch is bound both to its view model flag and to the enabled state of its
 * group's fields, so custom values can only be edited while that switch is on. A button runs the
 * view model's reset command, and Localize fills every caption with fixed English text.
 */
using Android.Content;
using Android.Gms.Common;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.ServerParameters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.ServerParameters
{
    public class ServerParametersView : BaseFullScreenFragment<ServerParametersViewModel>
    {
        protected override int LayoutId => Resource.Layout.server_params_view;

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseFragment<ServerParametersViewModel>, ServerParametersViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Text and checked bindings tie each control to one view model property. The two port
            // fields go through NullableIntToStringConverter to convert between the port values
            // and the edit text.
            bindingSet
                .BindChecked(UseCustomCServerSettingsTextViewSwitch, vm => vm.UseCustomCServerSettings)
                .BindText(ServerEditText, vm => vm.CServerAddress)
                .BindText(CServerPortEditText, vm => vm.CServerPort, NullableIntToStringConverter.Instance)
                .BindText(ProductIdEditText, vm => vm.ProductId)
                .BindText(PlantIdEditText, vm => vm.PlantId)
                .BindText(BrokerNameEditText, vm => vm.ImmutableSimplifiedBrokerName)

                .BindChecked(UseCustomCidSettingsSwitch, vm => vm.UseCustomCidSettings)
                .BindText(CidProxyAddressEditText, vm => vm.CidProxyAddress)
                .BindText(CidPortEditText, vm => vm.CidPort, NullableIntToStringConverter.Instance)
                .BindText(SSOUrlEditText, vm => vm.SSOUrl);

            // Enabled state follows the group switch: the first five fields follow
            // UseCustomCServerSettings and the last three follow UseCustomCidSettings. Disabling a
            // field here does not change the value it shows.
            bindingSet
                .BindEnability(ServerEditText, vm => vm.UseCustomCServerSettings)
                .BindEnability(CServerPortEditText, vm => vm.UseCustomCServerSettings)
                .BindEnability(ProductIdEditText, vm => vm.UseCustomCServerSettings)
                .BindEnability(PlantIdEditText, vm => vm.UseCustomCServerSettings)
                .BindEnability(BrokerNameEditText, vm => vm.UseCustomCServerSettings)
                .BindEnability(CidProxyAddressEditText, vm => vm.UseCustomCidSettings)
                .BindEnability(CidPortEditText, vm => vm.UseCustomCidSettings)
                .BindEnability(SSOUrlEditText, vm => vm.UseCustomCidSettings);

            bindingSet
                .BindClick(ResetSettingsButton, vm => vm.ResetCommand);
        }

        /// <summary>
        /// Captions are literal English strings rather than MobileStrings entries, so they stay the
        /// same in every app language.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            CServerHeaderTextView.Text = "cServer";
            UseCustomCServerSettingsTextView.Text = "Use custom cServer settings";
            ServerTextView.Text = "Proxy address";
            CServerPortTextView.Text = "Port";
            ProductIdTextView.Text = "Product id";
            PlantIdTextView.Text = "Plant id";
            BrokerNameTextView.Text = "SimplifiedBrokerName";
            CidHeaderTextView.Text = "cID";
            UseCustomCidSettingsTextView.Text = "Use custom cId settings";
            // The cID group reuses the same Proxy address and Port captions as the cServer group,
            // so only the group headers set above tell the two apart.
            CidProxyAddressTextView.Text = "Proxy address";
            CidPortTextView.Text = "Port";
            SSOUrlTextView.Text = "SSO Url";
            ResetSettingsButton.Text = "Reset connection settings";
        }

        /// <summary>
        /// Like every view property in this class, this one looks the view up with FindViewById on
        /// each access; none of them is cached.
        /// </summary>
        private TextView CServerHeaderTextView => FindViewById<TextView>(Resource.Id.cserver_header);
        private TextView UseCustomCServerSettingsTextView => FindViewById<TextView>(Resource.Id.use_custom_cserver_settings);
        private TextView ServerTextView => FindViewById<TextView>(Resource.Id.server_uri);
        private TextView CServerPortTextView => FindViewById<TextView>(Resource.Id.cserver_port);
        private TextView ProductIdTextView => FindViewById<TextView>(Resource.Id.product_id);
        private TextView PlantIdTextView => FindViewById<TextView>(Resource.Id.plant_id);
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.broker_name);
        private TextView CidHeaderTextView => FindViewById<TextView>(Resource.Id.cid_header);
        private TextView UseCustomCidSettingsTextView => FindViewById<TextView>(Resource.Id.use_custom_cid_settings);
        private TextView CidProxyAddressTextView => FindViewById<TextView>(Resource.Id.cidproxy_uri);
        private TextView CidPortTextView => FindViewById<TextView>(Resource.Id.cidproxy_port);
        private TextView SSOUrlTextView => FindViewById<TextView>(Resource.Id.sso_url);

        /// <summary>
        /// Despite its name, this is the cServer switch control, not a TextView; its caption is the
        /// separate UseCustomCServerSettingsTextView.
        /// </summary>
        private SwitchCompat UseCustomCServerSettingsTextViewSwitch => FindViewById<SwitchCompat>(Resource.Id.use_custom_cserver_settings_switch);
        private EditText ServerEditText => FindViewById<EditText>(Resource.Id.server_uri_editText);
        private EditText CServerPortEditText => FindViewById<EditText>(Resource.Id.cserver_port_editText);
        private EditText ProductIdEditText => FindViewById<EditText>(Resource.Id.product_id_editText);
        private EditText PlantIdEditText => FindViewById<EditText>(Resource.Id.plant_id_editText);
        private EditText BrokerNameEditText => FindViewById<EditText>(Resource.Id.broker_name_editText);
        
        private SwitchCompat UseCustomCidSettingsSwitch => FindViewById<SwitchCompat>(Resource.Id.use_custom_cid_settings_switch);
        private EditText CidProxyAddressEditText => FindViewById<EditText>(Resource.Id.cidproxy_uri_editText);
        private EditText CidPortEditText => FindViewById<EditText>(Resource.Id.cidproxy_port_editText);
        private EditText SSOUrlEditText => FindViewById<EditText>(Resource.Id.sso_url_editText);
        /// <summary>
        /// The reset button is a plain Button, and its text is set in Localize rather than bound.
        /// </summary>
        private Button ResetSettingsButton => FindViewById<Button>(Resource.Id.reset_connection_settings);
    }
}
