/*
 * Gives IEndpointBehavior a base class with four empty virtual methods, so a subclass overrides
 * only the hooks it needs. WCFClientWrapperBase attaches such a behavior to its endpoint.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace ObviNix.Core.WCF
{
    public abstract class WCFEndpointBehaviorBase : IEndpointBehavior
    {
        public virtual void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public virtual void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public virtual void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public virtual void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
