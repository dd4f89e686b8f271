/*
 * Maps the filter memento for persistence, storing FilterTypes as an integer through the
 * enum-to-int converter.
 */
using Core.Mapper.Configuration;
using Core.Mapper.Converters;
using Mobile.Domain.Copy.Followers.Filter;

namespace Mobile.Infrastructure.Copy.Followers.Filter;

public class FollowersFilterMementoMap: ClassMap<FollowersFilterMemento>
{
    public FollowersFilterMementoMap()
    {
        Map(m => m.FilterTypes)
            .UseTypeConverter<EnumToIntConverter<FollowersFilterType>>();
    }
}
