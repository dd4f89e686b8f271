/*
 * Exposes one flag telling whether the implementing value is blank.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
    public interface IIsBlankProvider
    {
        bool IsBlank { get; }
    }
}
