/*
 * Checks that BinarySerializer.Instance round-trips a serializable class with public fields and
 * gives back an object with equal field values.
 */
using System;
using Core.Framework.Extension.Serialization;
using Xunit;

namespace Client.Tests.Framework
{
    public class BinarySerializerTests
    {
        [Fact]
        public void Serialize_ThenDeserialize_GivesEqualObject()
        {
            var value = new Settings { Name = "EURUSD", Zoom = 1.5 };

            var copy = BinarySerializer.Instance.Deserialize<Settings>(BinarySerializer.Instance.Serialize(value));

            Assert.Equal("EURUSD", copy.Name);
            Assert.Equal(1.5, copy.Zoom);
        }

        /// <summary>
        /// The type is marked as serializable for binary serialization, and its fields are public
        /// so the test can compare them.
        /// </summary>
        [Serializable]
        private class Settings
        {
            public string Name;
            public double Zoom;
        }
    }
}
