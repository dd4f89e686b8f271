/*
 * Collects a byte stream in a growable MemoryStream and cuts it into complete frames. The injected
 * recognizer decides where each frame ends. Append writes at the end, and ExtractMessages copies
 * out every complete frame from the front. Any incomplete trailing frame is then moved to offset
 * 0, so the next Append continues it. Reset drops everything buffered but keeps the stream's
 * capacity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.Connection.Connection.Network;
using Common.Connection.Connection.Services;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.FileManagement;

namespace Common.Connection.Implementation.Connection
{
    public class ConnectionBuffer : IConnectionBuffer
    {
        public ConnectionBuffer(IIncomingMessageRecognizer incomingMessageRecognizer,
                                IMemoryStreamService memoryStreamService)
        {
            _memoryStreamService = memoryStreamService;
            _incomingMessageRecognizer = incomingMessageRecognizer;
            // The stream starts with 20000 bytes of capacity and grows in Append as needed.
            _stream = new MemoryStream(InitialBufferCapacity);
        }

        /// <summary>
        /// Try to extract all messages, and pack the partially received one (if any) at the beginning of the buffer.
        /// </summary>
        public IEnumerable<byte[]> ExtractMessages()
        {
            // Frames are read from startPosition to the stream's length, one after another, until
            // the recognizer reports that no complete frame is left. For example, with 25 buffered
            // bytes holding frames of 10 and 12, two arrays are returned, startPosition reaches
            // 22, and Pack keeps the last 3 bytes.
            var result = new List<byte[]>();
            var startPosition = 0;

            while (true)
            {
                int length;
                if (!_incomingMessageRecognizer.TryReadMessage(_stream, startPosition,
                                                               (int)_stream.Length, out length))
                {
                    break;
                }

                var bytes = new byte[length];
                _stream.Seek(startPosition, SeekOrigin.Begin);
                _stream.Read(bytes, 0, length);
                startPosition = startPosition + length;

                result.Add(bytes);
            }

            // If no frame was complete, nothing is moved and the partial data stays where it is.
            if (startPosition > 0)
            {
                Pack(startPosition);
            }

            return result;
        }

        public void Append(byte[] data)
        {
            Append(data, data.Length);
        }

        public void Append(IBuffer buffer)
        {
            Append(buffer.Bytes, buffer.Length);
        }

        private void Append(byte[] data, int bytesToAppend)
        {
            // The recognizer and extraction leave the position elsewhere, so writes must seek to
            // the end first.
            _stream.Seek(0, SeekOrigin.End);
            var requiredCapacity = bytesToAppend + (int)_stream.Length;
            if (requiredCapacity > _stream.Capacity)
            {
                // Capacity at least doubles when grown. With capacity 20000, length 19000 and 3000
                // new bytes, 22000 are needed, and the capacity becomes max(22000, 40000) = 40000.
                _stream.Capacity = Math.Max(requiredCapacity, _stream.Capacity*2);
            }
            _stream.Write(data, 0, bytesToAppend);
        }

        public void Reset()
        {
            _stream.SetLength(0);
        }

        private void Pack(int extractedMessagesLength)
        {
            var restLength = (int)_stream.Length - extractedMessagesLength;
            if (restLength > 0)
            {
                _stream.Seek(0, SeekOrigin.Begin);
                // Copies the leftover bytes from the stream's own underlying array to the front.
                _stream.Write(_memoryStreamService.GetBuffer(_stream), extractedMessagesLength, restLength);
            }

            // A negative remainder is logged and treated as zero, which leaves the buffer empty.
            if (restLength < 0)
            {
                _logger.Error("XT-7076. restLength = {0}. Stream.Length = {1}, extractedMessagesLength = {2}",
                              new object[] { restLength, _stream.Length, extractedMessagesLength });
                restLength = 0;
            }
            _stream.SetLength(restLength);
        }

        public const int InitialBufferCapacity = 20000;

        private readonly IIncomingMessageRecognizer _incomingMessageRecognizer;
        private readonly MemoryStream _stream;
        private readonly IMemoryStreamService _memoryStreamService;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ConnectionBuffer");
    }
}
