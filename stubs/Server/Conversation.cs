using Core.Connection.Protobuf.Common;

namespace Server
{
    /// <summary>
    /// The server's side of one connection, chosen by the Proxy-Protocol header. Handles what every connection shares
    /// (client heartbeats, ProtoPingReq) and leaves the rest to the kind. A request it does not serve is answered with
    /// a ProtoErrorRes, so the client's request completes instead of waiting; while a maintenance period of the data goes on,
    /// every request gets the proxy's maintenance error.
    /// </summary>
    public abstract class Conversation
    {
        protected Conversation(State state, Settings settings)
        {
            State = state;
            Settings = settings;
        }

        public abstract string Kind { get; }
        public abstract PayloadTypes PayloadTypes { get; }
        protected State State { get; }
        protected Settings Settings { get; }
        protected Connection Connection { get; private set; }

        public virtual void Attach(Connection connection) => Connection = connection;

        public virtual void Detach()
        {
        }

        public void Handle(object message, string clientMsgId)
        {
            switch (message)
            {
                case ProtoHeartbeatEvent:
                    return;
                case ProtoPingReq ping:
                    Connection.Send(new ProtoPingRes { Timestamp = ping.Timestamp }, clientMsgId);
                    return;
            }
            if (clientMsgId != null && State.Data.Maintenance.Any(p => p.Start.ToUniversalTime() <= DateTime.UtcNow && DateTime.UtcNow < p.End.ToUniversalTime()))
            {
                // While a maintenance period of the data goes on, the proxy reaches no server behind it.
                Connection.Send(Error(Kind == "trading" ? "CH_SERVER_NOT_REACHABLE" : "CID_CONNECTION_IS_NOT_POSSIBLE", "The server is under maintenance"), clientMsgId);
                return;
            }
            if (!Serve(message, clientMsgId) && clientMsgId != null)
            {
                Connection.Send(Error("NOT_SUPPORTED", $"{message.GetType().Name} is not served by the stand-in"), clientMsgId);
            }
        }

        public static ProtoErrorRes Error(string code, string description) =>
            new() { ErrorCode = code, Description = description };

        /// <summary>Answers the message; false when this kind does not serve it.</summary>
        protected abstract bool Serve(object message, string clientMsgId);

        protected static long Milliseconds(DateTime time) =>
            new DateTimeOffset(DateTime.SpecifyKind(time, DateTimeKind.Utc)).ToUnixTimeMilliseconds();

        /// <summary>A money amount in the integer units of its digits (10000.00 with 2 digits is 1000000).</summary>
        protected static long Scaled(decimal amount, int digits) =>
            (long)decimal.Round(amount * (decimal)Math.Pow(10, digits), 0, MidpointRounding.AwayFromZero);
    }
}
