using System;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.Enums;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation.Extensions
{
    /// <summary>
    /// The KYC status, source of income and document type travel as the numbers of the domain
    /// enums; a number the domain does not know goes to the unknown enum handler.
    /// </summary>
    public static class ProtoKycEnumExtensions
    {
        public static Status ToDomain(this ProtoCIDPellaroKycStatus protoStatus)
        {
            var value = (int)protoStatus;
            return Enum.IsDefined(typeof(Status), value)
                ? (Status)value
                : UnknownEnumHelper.HandleUnknownEnumValue(protoStatus, Status.Draft, nameof(ProtoKycEnumExtensions));
        }

        public static ProtoCIDPellaroKycStatus ToProto(this Status status)
        {
            return (ProtoCIDPellaroKycStatus)(int)status;
        }

        /// <summary>
        /// 0 is the unset answer and gives null.
        /// </summary>
        public static SourceOfIncome? ToDomain(this ProtoCIDPellaroSourceOfIncome protoSourceOfIncome)
        {
            var value = (int)protoSourceOfIncome;
            if (value == 0)
            {
                return null;
            }

            return Enum.IsDefined(typeof(SourceOfIncome), value)
                ? (SourceOfIncome)value
                : UnknownEnumHelper.HandleUnknownEnumValue(protoSourceOfIncome, (SourceOfIncome?)null, nameof(ProtoKycEnumExtensions));
        }

        /// <summary>
        /// No answer is sent as 0.
        /// </summary>
        public static ProtoCIDPellaroSourceOfIncome ToProto(this SourceOfIncome? sourceOfIncome)
        {
            return sourceOfIncome.HasValue ? (ProtoCIDPellaroSourceOfIncome)(int)sourceOfIncome.Value : default;
        }

        public static DocumentType ToDomain(this ProtoCIDPellaroKycDocumentType protoDocumentType)
        {
            var value = (int)protoDocumentType;
            return Enum.IsDefined(typeof(DocumentType), value)
                ? (DocumentType)value
                : UnknownEnumHelper.HandleUnknownEnumValue(protoDocumentType, DocumentType.Other, nameof(ProtoKycEnumExtensions));
        }

        public static ProtoCIDPellaroKycDocumentType ToProto(this DocumentType documentType)
        {
            return (ProtoCIDPellaroKycDocumentType)(int)documentType;
        }

        /// <summary>
        /// An answer that is neither yes nor no (unset) gives null.
        /// </summary>
        public static bool? ToNullableBoolean(this ProtoCIDPellaroCommonAnswers answer)
        {
            switch (answer)
            {
                case ProtoCIDPellaroCommonAnswers.YES:
                    return true;
                case ProtoCIDPellaroCommonAnswers.NO:
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// No answer is sent as 0, which is neither yes nor no.
        /// </summary>
        public static ProtoCIDPellaroCommonAnswers ToProtoCommonAnswers(this bool? answer)
        {
            if (!answer.HasValue)
            {
                return default;
            }

            return answer.Value ? ProtoCIDPellaroCommonAnswers.YES : ProtoCIDPellaroCommonAnswers.NO;
        }
    }
}
