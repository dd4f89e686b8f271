/*
 * Employment states serialized by data contract under their names; numbering starts at 1, so the
 * default zero matches no member.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement
{
    [DataContract]
    public enum Employment
	{
		[EnumMember(Value = "Employed")]
		Employed = 1,

		[EnumMember(Value = "SelfEmployed")]
		SelfEmployed = 2,

		[EnumMember(Value = "Retired")]
		Retired = 3,

		[EnumMember(Value = "Unemployed")]
		Unemployed = 4
	}
}
