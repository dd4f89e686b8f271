using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// J2-J4 from the first screen: Google and Facebook sign-in (the device's own accounts, stubs/GooglePlayServices and
    /// stubs/Xamarin.Facebook), sign-up of signup3@example.com (a new ID, asked to accept the EULA) and the forgotten-password
    /// request for Forgot@Example.com (typed in mixed case, as a user may). The runs let the app finish its start first (the
    /// splash screen comes first). The commands go as one array: a first plain string would be taken for the install folder
    /// (OnDevice.Run(data, commands)).
    /// </summary>
    public class SignUpJobsTests
    {
        [Fact]
        public void J2_SignInWithGoogleOrFacebook_OpensThatUsersAccount()
        {
            var google = OnDevice.LastScreen(OnDevice.Run(["wait 5", "tap SignUpWithGoogleButton", "wait 8", OnDevice.WaitFor("LinkedTraderAccountLogin")]));
            var facebook = OnDevice.LastScreen(OnDevice.Run(["wait 5", "tap SignUpWithFacebookButton", "wait 8", OnDevice.WaitFor("LinkedTraderAccountLogin")]));

            Assert.Contains("LinkedTraderAccountLogin TextView \"Demo USD\"", google);
            Assert.Contains("LinkedTraderAccountLogin TextView \"Demo GBP\"", facebook);
        }

        [Fact]
        public void J3_SignUp_SignsTheNewIdInAndAsksForTheEula()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(["wait 5", "type EmailOrCTraderIdDecoratedEditText signup3@example.com",
                "type PasswordDecoratedEditText signup1234", "tap SignUpButton", OnDevice.WaitFor("AcknowledgeAndContinueButton", 60)]));

            Assert.Contains("TradeAppMenuItem", screen);
            Assert.Contains("AcknowledgeAndContinueButton", screen);
        }

        [Fact]
        public void J4_ForgotPassword_SendsTheResetLink()
        {
            var screen = OnDevice.LastScreen(OnDevice.Run(["wait 3", "tap LogInClickableTextView", "tap ForgotPasswordHyperlink",
                "type forget_password_name Forgot@Example.com", "tap forget_password_reset", OnDevice.WaitFor("Password Reset Link Will Be Sent")]));

            Assert.Contains("Account Exists For Forgot@Example.com Password Reset Link Will Be Sent", screen);
        }
    }
}
