/*
 * Wraps a section in a JSON envelope with two properties, Type and Section, and reads it back by
 * resolving Type first. Both Deserialize overloads end in the private string overload, so byte
 * arrays and streams are read the same way. Bad envelopes throw InvalidDataException, and
 * malformed JSON throws from JObject.Parse.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Core.GuiSettings.Model
{
    /// <summary>
    /// Stores one section as UTF-8 JSON together with the full name of its type, so the section
    /// comes back as the type it was stored as. Only section types of this assembly are accepted.
    /// </summary>
    public class GuiSettingsSectionSerializer : IGuiSettingsSectionSerializer
    {
        private const string TypePropertyName = "Type";
        private const string SectionPropertyName = "Section";

        public byte[] Serialize(ISettingsSection section)
        {
            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }

            var envelope = new JObject
            {
                [TypePropertyName] = section.GetType().FullName,
                [SectionPropertyName] = JObject.FromObject(section)
            };

            // Formatting.None writes compact JSON without indentation.
            return Encoding.UTF8.GetBytes(envelope.ToString(Formatting.None));
        }

        public ISettingsSection Deserialize(byte[] bytes)
        {
            return Deserialize(Encoding.UTF8.GetString(bytes));
        }

        public ISettingsSection Deserialize(Stream stream)
        {
            // Disposing the reader also closes the stream the caller passed in.
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return Deserialize(reader.ReadToEnd());
            }
        }

        private static ISettingsSection Deserialize(string json)
        {
            var envelope = JObject.Parse(json);
            var typeName = (string)envelope[TypePropertyName];
            // The type name is resolved by full name, and only within the assembly that defines
            // ISettingsSection.
            var sectionType = typeof(ISettingsSection).Assembly.GetType(typeName ?? string.Empty);
            // A type that exists but is not a section is refused in the same way as an unknown
            // name.
            if (sectionType == null || !typeof(ISettingsSection).IsAssignableFrom(sectionType))
            {
                throw new InvalidDataException($"Unknown GUI settings section type '{typeName}'");
            }

            var section = envelope[SectionPropertyName];
            if (section == null)
            {
                throw new InvalidDataException($"GUI settings section '{typeName}' has no content");
            }

            // ToObject uses the type named in the envelope, so a stored PELLAROSettingsSection
            // comes back as a PELLAROSettingsSection.
            return (ISettingsSection)section.ToObject(sectionType);
        }
    }
}
