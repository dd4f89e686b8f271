using System.Reflection;
using Core.Connection.Protobuf.CId.Messages;
using ProtoBuf;

namespace Server
{
    /// <summary>
    /// The users' profiles (KYC) at the broker: one per user, made on first use with the status the data's
    /// <c>KycStatuses</c> gives, validated for a user it does not list (the data's live accounts hold money, which a broker
    /// allows only to an activated profile); the fields a save sends, the documents uploaded, and the status a submit moves on. Each field's
    /// validity (<c>...Valid</c>) is worked out from the profile: a field is valid once it holds an answer (a yes/no
    /// question not answered yet reads as no, as the app shows it).
    /// </summary>
    public sealed partial class State
    {
        private const int KycDraft = 0, KycSubmitted = 1, KycValidated = 2, KycRevisionRequired = 4;

        private readonly Dictionary<long, ProtoCIDPellaroKyc> _kycs = new();

        /// <summary>The user's profile (a copy).</summary>
        public ProtoCIDPellaroKyc KycOf(User user, string plantId)
        {
            lock (_lock)
            {
                var kyc = Kyc(user, plantId);
                return Serializer.DeepClone(kyc);
            }
        }

        /// <summary>Stores the fields the request carries (those it sets); returns the profile as it is now.</summary>
        public ProtoCIDPellaroKyc UpdateKyc(User user, ProtoCIDPellaroKycUpdateUserReq request)
        {
            lock (_lock)
            {
                var kyc = Kyc(user, request.PlantId);
                foreach (var field in typeof(ProtoCIDPellaroKycUpdateUserReq).GetProperties())
                {
                    var target = typeof(ProtoCIDPellaroKyc).GetProperty(field.Name);
                    if (field.Name != nameof(request.PlantId) && target != null && IsGiven(request, field.Name))
                    {
                        target.SetValue(kyc, field.GetValue(request));
                    }
                }
                Validate(kyc);
                return Serializer.DeepClone(kyc);
            }
        }

        /// <summary>Adds an uploaded document to the profile.</summary>
        public ProtoCIDPellaroKyc AddKycDocument(User user, ProtoCIDPellaroKycDocumentUploadUserReq request)
        {
            lock (_lock)
            {
                var kyc = Kyc(user, request.PlantId);
                kyc.Document.Add(new ProtoCIDPellaroKycDocument
                {
                    DocumentId = _kycs.Values.SelectMany(k => k.Document).Select(d => d.DocumentId).DefaultIfEmpty(0).Max() + 1,
                    Type = request.Type,
                    DocumentDisplayName = request.DocumentDisplayName,
                    DocumentValid = !string.IsNullOrEmpty(request.Content),
                    UtcUploadTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
                });
                Validate(kyc);
                return Serializer.DeepClone(kyc);
            }
        }

        /// <summary>Submits the profile for the broker's review: a draft (or one sent back for revision) whose fields
        /// are all valid becomes submitted. Returns the profile, or the reason it was refused.</summary>
        public (ProtoCIDPellaroKyc Kyc, string Refused) SubmitKyc(User user, string plantId)
        {
            lock (_lock)
            {
                var kyc = Kyc(user, plantId);
                if ((int)kyc.Status != KycDraft && (int)kyc.Status != KycRevisionRequired)
                {
                    return (null, "The profile was submitted already");
                }
                var invalid = ValidityFlags().Where(f => !(bool)f.GetValue(kyc) && IsGiven(kyc, Answered(f.Name))).Select(f => Answered(f.Name)).ToList();
                if (kyc.FirstName.Trim() == "" || kyc.Surname.Trim() == "" || kyc.Country.Trim() == "" || invalid.Count > 0)
                {
                    return (null, "The profile is not complete: " + string.Join(", ", invalid.DefaultIfEmpty("name and country")));
                }
                kyc.Status = (ProtoCIDPellaroKycStatus)KycSubmitted;
                return (Serializer.DeepClone(kyc), null);
            }
        }

        private ProtoCIDPellaroKyc Kyc(User user, string plantId)
        {
            if (!_kycs.TryGetValue(user.UserId, out var kyc))
            {
                if (!Data.KycStatuses.TryGetValue(user.Email, out var status))
                {
                    status = KycValidated;
                }
                kyc = new ProtoCIDPellaroKyc { PlantId = plantId, Status = (ProtoCIDPellaroKycStatus)status, Email = user.Email };
                Validate(kyc);
                _kycs[user.UserId] = kyc;
            }
            return kyc;
        }

        /// <summary>The <c>...Valid</c> flags of the profile.</summary>
        private static IEnumerable<PropertyInfo> ValidityFlags() => typeof(ProtoCIDPellaroKyc).GetProperties()
            .Where(p => p.Name.EndsWith("Valid") && p.PropertyType == typeof(bool) && p.Name != nameof(ProtoCIDPellaroKyc.DocumentValid));

        /// <summary>The field a validity flag speaks of (<c>MaritalStatusValid</c> is the answer to <c>MaritalStatusQuestion</c>).</summary>
        private static string Answered(string flag)
        {
            var name = flag[..^"Valid".Length];
            return typeof(ProtoCIDPellaroKyc).GetProperty(name) != null ? name : name + "Question";
        }

        private static void Validate(ProtoCIDPellaroKyc kyc)
        {
            foreach (var flag in ValidityFlags())
            {
                var name = Answered(flag.Name);
                var value = typeof(ProtoCIDPellaroKyc).GetProperty(name)?.GetValue(kyc);
                flag.SetValue(kyc, IsGiven(kyc, name) ? !(value is string text && text.Trim() == "") : value is ProtoCIDPellaroCommonAnswers);
            }
            kyc.DocumentValid = kyc.Document.Count > 0 && kyc.Document.All(d => d.DocumentValid);
        }

        /// <summary>Whether a contract's optional field was set (protobuf-net's <c>ShouldSerialize...</c>).</summary>
        private static bool IsGiven(object contract, string field) =>
            contract.GetType().GetMethod("ShouldSerialize" + field, Type.EmptyTypes)?.Invoke(contract, null) is true;
    }
}
