/*
 * Implicit values make Dark 0, which is the default, and Light 1.
 */
namespace Common.Domain.Application
{
    public enum ColorTheme
    {
        Dark,
        Light
    }
}
