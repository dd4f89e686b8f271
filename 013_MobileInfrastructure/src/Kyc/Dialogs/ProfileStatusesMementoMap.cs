/*
 * Maps the Statuses property as a dictionary by name, so each user's entry is persisted with the
 * memento.
 */
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
    public class ProfileStatusesMementoMap : ClassMap<ProfileStatusesMemento>
    {
        public ProfileStatusesMementoMap()
        {
            MapAsDictionary(nameof(ProfileStatusesMemento.Statuses), t => t.Statuses,
                (t, value) => t.Statuses = value);
        }
    }
}
