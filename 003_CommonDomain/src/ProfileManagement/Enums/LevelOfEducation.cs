/*
 * Education levels numbered 1 to 6 implicitly, then BachelorDegree 7 and MasterDegree 8
 * explicitly.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum LevelOfEducation
    {
        Secondary = 1,
        HighSchool,
        UndergraduateDegree,
        PostgraduateDegree,
        DoctorDegree,
        NoneOfTheAbove,
        BachelorDegree = 7,
        MasterDegree = 8
    }
}
