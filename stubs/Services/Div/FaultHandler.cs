// Part of the Div service stand-in. Mono's ServiceHost answers every exception, FaultException too,
// with the fault code InternalServiceFault; this error handler sends a FaultException with its own
// code (BusinessError), as a .NET Framework host does.
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace DivStandIn
{
    internal class FaultHandler : IErrorHandler, IServiceBehavior
    {
        public bool HandleError(Exception error)
        {
            return error is FaultException;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            var faultException = error as FaultException;
            if (faultException != null)
                fault = Message.CreateMessage(version, faultException.CreateMessageFault(), faultException.Action);
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcher in serviceHostBase.ChannelDispatchers)
                ((ChannelDispatcher)dispatcher).ErrorHandlers.Add(this);
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters) { }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase) { }
    }
}
