// Plain English stand-in made from the keys (LocalizedStrings/generate.py): key words, `_N` as {N}.
namespace Mobile.LocalizedStrings
{
    public static class UniversalStrings
    {
        public static string DID0 => "DID {0}";
        public static string OID0 => "OID {0}";
        public static string PID0 => "PID {0}";
    }
}
