/*
 * Immutable result of GetCurrentSnapshot: per-type live counts plus three megabyte figures, each
 * -1 when no memory status service was set. TotalPhoneMemoryInMegabytes receives the device total.
 * The array is stored as given.
 */
namespace Common.Domain.MemoryProfiling
{
    public class MemorySnapshot
    {
        public MemorySnapshot(TypeSummary[] typeSummaries, long managedUsedMemoryInMegabytes, long totalUsedMemoryInMegabytes, long totalPhoneMemoryInMegabytes)
        {
            TypeSummaries = typeSummaries;
            ManagedUsedMemoryInMegabytes = managedUsedMemoryInMegabytes;
            TotalUsedMemoryInMegabytes = totalUsedMemoryInMegabytes;
            TotalPhoneMemoryInMegabytes = totalPhoneMemoryInMegabytes;
        }

        public TypeSummary[] TypeSummaries { get; }
        public long ManagedUsedMemoryInMegabytes { get; }
        public long TotalUsedMemoryInMegabytes { get; }
        public long TotalPhoneMemoryInMegabytes { get; }
    }
}
