/*
 * Lists five message strategy kinds; Default is the zero value.
 */
namespace Mobile.CrossDomain.Messages
{
    public enum MessageStrategyKind
    {
        Default,
        ProcessableInDataMode,
        StopHandling, 
        LocalLoop,
        UIEvent
    }
}
