/*
 * Maps the memento's TimeOffset through a getter lambda and a setter lambda.
 */
namespace Mobile.Domain.Time
{
	using Core.Mapper.Configuration;

	public class UserTimeOffsetMementoMap : ClassMap<UserTimeOffsetMemento>
	{
		public UserTimeOffsetMementoMap()
		{
			Map(x => x.TimeOffset, (x, value) => x.TimeOffset = value);
		}
	}
}
