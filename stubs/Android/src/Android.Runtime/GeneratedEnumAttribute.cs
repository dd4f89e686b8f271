namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
