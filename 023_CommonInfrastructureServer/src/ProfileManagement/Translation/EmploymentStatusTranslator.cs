/*
 * A single exported translator. Unlike the translators that use null, it passes
 * EmploymentStatus.NotSpecified as the missing answer value and wraps each enum value in a new
 * EmploymentStatus.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the employment status answer; no answer is EmploymentStatus.NotSpecified.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IEmploymentStatusTranslator))]
	public class EmploymentStatusTranslator : QuestionnaireEnumTranslator<Enums.EmploymentStatus, IEmploymentStatus, ProtoCIDPellaroEmploymentStatus>, IEmploymentStatusTranslator
	{
		public EmploymentStatusTranslator()
			: base(EmploymentStatus.NotSpecified, value => new EmploymentStatus(value))
		{
		}
	}
}
