/*
 * Feature names as string constants, so each name is written once. Because they are const, their
 * values are copied into calling code at compile time.
 */
namespace Common.Domain.Features
{
    public static class Features
    {
        public const string Blotter = "Blotter";
        public const string Copy = "Copy";
        public const string TestTools = "TestTools";
        public const string Chart = "Chart";
        public const string Settings = "Settings";
        public const string ModifyPosition = "ModifyPosition";
        public const string FundsManagement = "FundsManagement";
        public const string ProfileManagement = "ProfileManagement";
    }
}
