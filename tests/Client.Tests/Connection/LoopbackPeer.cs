/*
 * Helpers for both ends of a loopback test: the client side connects a pipeline manager and blocks
 * until it reports Connected, and the peer side reads the upgrade request and writes
 * length-prefixed ProtoMessage replies.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineManagement;
using Core.Framework.Extension.Connection;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Xunit;

namespace Client.Tests.Connection
{
    /// <summary>
    /// The two ends of a connection to a peer on loopback: the client connects its pipeline
    /// manager, the peer reads the upgrade request and answers framed messages.
    /// </summary>
    public static class LoopbackPeer
    {
        public static void ConnectAndWait(IPipelineManager manager, TcpListener listener, string hostName, TimeSpan wait)
        {
            using var connected = new ManualResetEventSlim();
            // Subscribed before Connect, so a Connected event raised during the call is not
            // missed.
            manager.Connected += _ => connected.Set();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            manager.Connect(new ConnectToEndPointMessage(new ConnectionEndPoint(hostName, "127.0.0.1", port)));
            Assert.True(connected.Wait(wait));
        }

        public static string ReadHandshake(Stream stream)
        {
            var text = new StringBuilder();
            // Reads one byte at a time up to the blank line, so no byte of the framed message that
            // follows is consumed; at end of stream it returns what it has read.
            while (!text.ToString().EndsWith("\n\n"))
            {
                var b = stream.ReadByte();
                if (b < 0)
                {
                    break;
                }
                text.Append((char)b);
            }
            return text.ToString();
        }

        public static void Reply(Stream stream, IHasPayloadType response, string cmdId)
        {
            var payload = new MemoryStream();
            Serializer.NonGeneric.Serialize(payload, response);
            var envelope = new ProtoMessage { PayloadType = response.PayloadType, Payload = payload.ToArray(), ClientMsgId = cmdId };
            // Uses the same Base128 length prefix the tests read requests with; Flush sends the
            // reply out at once.
            Serializer.SerializeWithLengthPrefix(stream, envelope, PrefixStyle.Base128);
            stream.Flush();
        }
    }
}
