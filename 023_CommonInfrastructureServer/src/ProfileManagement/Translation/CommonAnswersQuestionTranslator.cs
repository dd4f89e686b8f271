using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Infrastructure.Server.ProfileManagement.Translation.Extensions;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates a yes/no questionnaire answer, which travels as the shared common-answers
	/// message; an answer that is neither yes nor no is the unset placeholder.
	/// </summary>
	public abstract class CommonAnswersQuestionTranslator<TDomain>
		where TDomain : class, IQuestionnaireEnum<bool>
	{
		private readonly TDomain _notSpecified;
		private readonly TDomain _yes;
		private readonly TDomain _no;

		protected CommonAnswersQuestionTranslator(TDomain notSpecified, TDomain yes, TDomain no)
		{
			_notSpecified = notSpecified;
			_yes = yes;
			_no = no;
		}

		public ProtoCIDPellaroCommonAnswers ToProto(TDomain domain)
		{
			return (domain == null || domain.IsBlank ? (bool?)null : domain.Value).ToProtoCommonAnswers();
		}

		public TDomain ToDomain(ProtoCIDPellaroCommonAnswers proto)
		{
			var answer = proto.ToNullableBoolean();
			if (!answer.HasValue)
			{
				return _notSpecified;
			}

			return answer.Value ? _yes : _no;
		}
	}
}
