namespace Android.Net
{
    public sealed class NetworkRequest : Java.Lang.Object
    {
        private NetworkRequest()
        {
        }

        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>
            /// Capabilities and transports are dropped, and Build always returns an empty request,
            /// whereas Android's builder keeps them.
            /// </summary>
            public Builder AddCapability(NetCapability capability) => this;

            public Builder AddTransportType(TransportType transportType) => this;

            public NetworkRequest Build() => new NetworkRequest();
        }
    }
}
