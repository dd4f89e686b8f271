/*
 * A serializable pair of a title and a Uri string, neither of which is checked.
 */
using System;

namespace Core.GuiSettings.Kyc
{
    [Serializable]
    public class KycTermsDocument
    {
        public string Title { get; set; }
        public string Uri { get; set; }
    }
}
