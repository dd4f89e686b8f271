/*
 * Turns logical start and end into absolute left or right gravity flags, swapping them when the
 * cached culture service reports a right-to-left layout.
 */
using Android.Views;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
    public class LtrControlsGravityService : ILtrControlsGravityService
    {
        private readonly IDroidCachedCultureUIThreadService _droidCachedCultureUIThreadService;

        public LtrControlsGravityService(IDroidCachedCultureUIThreadService droidCachedCultureUIThreadService)
        {
            _droidCachedCultureUIThreadService = droidCachedCultureUIThreadService;
        }

        public GravityFlags GravityStart
        {
            get
            {
                // Example: in a right-to-left layout GravityStart gives Right and GravityEnd gives
                // Left; in left-to-right it is the reverse.
                return _droidCachedCultureUIThreadService.IsRightToLeftLayout ? GravityFlags.Right : GravityFlags.Left;
            }
        }

        public GravityFlags GravityEnd
        {
            get
            {
                return _droidCachedCultureUIThreadService.IsRightToLeftLayout ? GravityFlags.Left : GravityFlags.Right;
            }
        }
    }
}
