namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// The client's answers to the profile questionnaire, kept on the server as a profile document.
    /// The type names the document kind whose preference keys IProfileKeysProvider gives.
    /// </summary>
    public class Questionnaire
    {
    }
}
