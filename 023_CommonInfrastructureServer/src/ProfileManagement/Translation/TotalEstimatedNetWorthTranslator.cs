/*
 * Binds the net-worth domain enum, its wrapper interface and its protobuf message into the shared
 * questionnaire enum translator. It is exported as ITotalEstimatedNetWorthTranslator with
 * InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the total estimated net worth answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ITotalEstimatedNetWorthTranslator))]
	public class TotalEstimatedNetWorthTranslator : QuestionnaireEnumTranslator<Enums.TotalEstimatedNetWorth, ITotalEstimatedNetWorth, ProtoCIDPellaroTotalEstimatedNetWorth>, ITotalEstimatedNetWorthTranslator
	{
		/// <summary>
		/// Instead of a fixed answer list, the base gets a factory that wraps each value in a new
		/// TotalEstimatedNetWorth.
		/// </summary>
		public TotalEstimatedNetWorthTranslator()
			: base(null, value => new TotalEstimatedNetWorth(value))
		{
		}
	}
}
