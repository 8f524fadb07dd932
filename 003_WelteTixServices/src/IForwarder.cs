using WelteTix.Enums;

namespace WelteTix.Services
{
    /**
     * The interface of all port forwarders.
     */
    public interface IForwarder
    {
        // The protocol, so we know which one to use
        public ForwardingProtocol ForwardingProtocol { get; }

        // Start forwarding
        public void Start();

        // Stop forwarding
        public void Stop();
    }
}
