/*
 * Provides the three maximum-volume answers as fixed, non-blank instances, each wrapping the
 * Enums.MaximumVolume member with the same name.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// The maximum volume answers.
	/// </summary>
	public sealed class MaximumVolumeQuestion : QuestionnaireEnum<Enums.MaximumVolume>, IMaximumVolumeQuestion
	{
		public static readonly MaximumVolumeQuestion Euro10K = new MaximumVolumeQuestion(Enums.MaximumVolume.Euro10K);
		public static readonly MaximumVolumeQuestion Euro13K = new MaximumVolumeQuestion(Enums.MaximumVolume.Euro13K);
		public static readonly MaximumVolumeQuestion Euro30K = new MaximumVolumeQuestion(Enums.MaximumVolume.Euro30K);

		/// <summary>
		/// Private, so these three fields are the only instances of the class.
		/// </summary>
		private MaximumVolumeQuestion(Enums.MaximumVolume value, bool isBlank = false)
			: base(value, isBlank)
		{
		}
	}
}
