namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The largest volume the client has traded.
	/// </summary>
	public interface IMaximumVolumeQuestion : IQuestionnaireEnum<Enums.MaximumVolume>
	{
	}
}
