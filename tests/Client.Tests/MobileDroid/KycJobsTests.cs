using System;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// Activating the account (KYC): the onboarding ribbon opens the activation screen (J15), and filling the three
    /// sections and activating submits the profile to the hub (J64). Each test signs in its own user with a draft
    /// profile at the broker (kycNN@example.com, data.json KycStatuses), kept by the hub (HubConversation.Kyc).
    /// </summary>
    public class KycJobsTests
    {
        private static string[] SignedIn(int job, params string[] commands) =>
            ["wait 3", .. OnDevice.SignIn($"kyc{job}@example.com", "kyc1234"), "wait 5", "tap btnNotNow", "wait 2", .. commands];

        [Fact]
        public void J15_ActivateAccountRibbon_OpensTheActivationScreen()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(SignedIn(15, "tap view_elronex_fluid_support_onboarding_item_title_text", OnDevice.WaitFor("continueOrActivateButton"))));

            Assert.Contains("textViewTitle TextView \"Details\"", screen);
            Assert.Contains("continueOrActivateButton Button \"Activate Account View Model Save And Continue\"", screen);
        }

        /// <summary>From the side menu to the last section: the details typed (the date of birth on the date picker's wheels, an
        /// under-age one first), details and questionnaire saved.</summary>
        private static readonly string[] DetailsSaved =
        [
            "tap \"Navigate up\"", "tap \"Fluid Onboarding Ribbon Activate Account\"", "wait 3",
            "type propertiesListView#0 Jane", "type propertiesListView#1 Doe",
            "tap dateInsetEditText#1", "type DatePicker 2015-06-01", "tap android:button1",
            "tap dateInsetEditText#1", "type DatePicker 1990-02-01", "tap android:button1",
            "tap BindableSpinner", "tap \"CYPRUS\"", "type propertiesListView#4 35712345678",
            "type propertiesListView#5 1 Main Street", "type propertiesListView#6 Limassol", "type propertiesListView#7 3036",
            "wait 5", "tap continueOrActivateButton", "wait 2", "tap continueOrActivateButton", "wait 2"
        ];

        /// <summary>Agreement ticked, the appropriateness warning accepted, Activate.</summary>
        private static readonly string[] Activated =
            ["tap view_profile_server_property_checkbox", "tap kyc_profile_final_section_accept_warning_button", "wait 4", "tap continueOrActivateButton",
                OnDevice.WaitFor("Title TextView \"Under Review\"")];

        /// <summary>The activation screen opened again shows the profile as the hub keeps it: the date of birth picked.</summary>
        [Fact]
        public void J64_ActivateAccount_SubmitsTheProfile()
        {
            var transcript = OnDevice.Run(SignedIn(64, [.. DetailsSaved, "back", "tap \"Navigate up\"",
                "tap \"Fluid Onboarding Ribbon Activate Account\"", OnDevice.WaitFor("dateInsetEditText AppCompatEditText"), .. Activated]));

            Assert.Contains("error \"Profile Management User Age Is Under 18 Years Old Error Message\"", transcript);
            Assert.Contains("dateInsetEditText AppCompatEditText \"01/02/1990\"", transcript[transcript.LastIndexOf("> back", StringComparison.Ordinal)..]);
            Assert.Contains("Title TextView \"Under Review\"", OnDevice.LastScreen(transcript));
        }

        /// <summary>
        /// kyc64d's accounts are of country 196, whose KYC settings (data.json KycPerCountry) ask for an ID document: the
        /// last section asks for it, the photo picked from the device's gallery is uploaded, and only then can the profile
        /// be submitted.
        /// </summary>
        [Fact]
        public void J64_ActivateAccount_UploadsTheIdDocument()
        {
            var transcript = OnDevice.Run(["wait 3", .. OnDevice.SignIn("kyc64d@example.com", "kyc1234"), "wait 5", "tap btnNotNow", "wait 2",
                .. DetailsSaved, "tap view_profile_document_upload_gallery_button", "wait 4", .. Activated]);

            Assert.Contains("[device] pick photo", transcript);
            Assert.Contains("Title TextView \"Under Review\"", OnDevice.LastScreen(transcript));
        }
    }
}
