using WelteTix.Enums;

namespace WelteTix.Services
{
    /**
     * Service provider that provides the needed forwarder.
     */
    public interface IForwarderService
    {
        /**
         * Provides the forwarder we need.
         */
        IForwarder GetForwarder(ForwardingProtocol forwardingProtocol);
    }
}
