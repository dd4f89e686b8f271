/*
 * Copy feature constants: a ceiling on the count of copy operations, plus strings for a help page
 * and a contact.
 */
namespace Mobile.ViewModels.Apps.CopyApp
{
    public static class CopyAppConstants
    {
        public const int MaximumAllowedAmountOfCopyOperations = 21474836;
        public const string HelpUrl = "https://help.vendor.example/menu/copy-app";
        public const string HelpEmail = "copy@vendor.example";
    }
}
