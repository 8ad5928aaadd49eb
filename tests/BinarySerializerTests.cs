/*
 * Checks three behaviours of BinarySerializer. ClientData and ServerData survive a round trip. An
 * object of a type with no serialization attributes serializes to null instead of throwing.
 * Reading bytes back as a different message type throws a SerializationException that names the
 * type that was written.
 */
using System.Runtime.Serialization;
using DataLink.Shared.Net;
using Xunit;

namespace DataLink.Shared.Net.Tests
{
    public class BinarySerializerTests
    {
        #region private types

        /// <summary>
        /// It carries no attributes, which makes it the input that SerializeObject turns into null.
        /// </summary>
        private class Unmarked
        {
        }

        #endregion

        #region tests

        [Fact]
        public void MessagesRoundTrip()
        {
            var clientBytes = BinarySerializer.SerializeObject(new ClientData { Context = "ctx", Script = "print(1)" });
            var client = BinarySerializer.DeserializeObject<ClientData>(clientBytes);
            Assert.Equal("ctx", client.Context);
            Assert.Equal("print(1)", client.Script);

            var serverBytes = BinarySerializer.SerializeObject(new ServerData { ScriptResult = "1" });
            Assert.Equal("1", BinarySerializer.DeserializeObject<ServerData>(serverBytes).ScriptResult);
        }

        [Fact]
        public void UnmarkedTypeGivesNull()
        {
            Assert.Null(BinarySerializer.SerializeObject(new Unmarked()));
        }

        [Fact]
        public void BinderRefusesAnotherType()
        {
            var bytes = BinarySerializer.SerializeObject(new ClientData { Context = "ctx" });
            var error = Assert.Throws<SerializationException>(() => BinarySerializer.DeserializeObject<ServerData>(bytes));
            // The message holds the full name of ClientData, the type that was written, not
            // ServerData, the type that was requested.
            Assert.Contains(typeof(ClientData).FullName, error.Message);
        }

        #endregion
    }
}
