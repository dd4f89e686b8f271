// Other names the code uses for the app's Resource class: each repeats it by deriving from it.
namespace Mobile.Droid.miriNex
{
    /// <summary>Dimensions and colours under their lower-case resource-type names.</summary>
    public class mobileResource
    {
        public class dimen : Resource.Dimension
        {
        }

        public class color : Resource.Color
        {
        }
    }
}

namespace Mobile.Droid
{
    public class Resource : Mobile.Droid.miriNex.Resource
    {
    }
}

namespace Mobile.Domain
{
    public class Resource : Mobile.Droid.miriNex.Resource
    {
    }
}

namespace cTrader
{
    public class Resource : Mobile.Droid.miriNex.Resource
    {
    }

    public class Id : Mobile.Droid.miriNex.Resource.Id
    {
    }
}

namespace miriNex
{
    public class Resource : Mobile.Droid.miriNex.Resource
    {
    }
}
