using System;

namespace Core.Framework.Extension.Extensions {
    public static class EnumExtensions {
        /// <summary>
        /// All members of the enum, in the order of their values.
        /// </summary>
        public static TEnum[] GetValues<TEnum>() where TEnum : struct, Enum {
            return (TEnum[])Enum.GetValues(typeof(TEnum));
        }
    }
}
