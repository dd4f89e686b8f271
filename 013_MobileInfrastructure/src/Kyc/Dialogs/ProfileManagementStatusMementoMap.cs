/*
 * Maps the memento's Status by name and passes it through EnumToIntConverter, so the enum is
 * persisted as an integer.
 */
using Common.Domain.ProfileManagement.Enums;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
    public class ProfileManagementStatusMementoMap : ClassMap<ProfileManagementStatusMemento>
    {
        public ProfileManagementStatusMementoMap()
        {
            Map(nameof(ProfileManagementStatusMemento.Status), memento => memento.Status,
                    (memento, status) => memento.Status = status)
                .UseTypeConverter<EnumToIntConverter<Status>>();
        }
    }
}
