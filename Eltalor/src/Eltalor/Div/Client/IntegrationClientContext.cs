/*
 * Builds a WCF channel factory from the checked configuration and runs each service call on its
 * own channel, adding two client identification headers under Constants.Namespace. A call that
 * does not reach Close aborts its channel and replaces the shared factory, so later calls start on
 * a fresh one. WCF faults, communication errors and timeouts are turned into the client's
 * BusinessException or TechnicalException. Dispose closes or aborts whichever factory is current.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Eltalor.Div.Client.Configuration;
using Eltalor.Div.Client.Reference;
using Eltalor.Div.Common;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Holds the channel factory for Reference.UnifiedServiceInterface and makes the service calls.
    /// </summary>
    internal sealed class IntegrationClientContext : IDisposable
    {
        private readonly InternalConfiguration _configuration;
        /// <summary>
        /// Not readonly, because Call swaps in a new factory after a failed call; _configuration is
        /// kept only for that rebuild.
        /// </summary>
        private ChannelFactory<UnifiedServiceInterface> _factory;

        public IntegrationClientContext(InternalConfiguration configuration)
        {
            _configuration = configuration;
            _factory = CreateFactory(configuration);
        }

        private static ChannelFactory<UnifiedServiceInterface> CreateFactory(InternalConfiguration configuration)
        {
            // With an endpoint name, the settings come from the config file's client endpoint, and
            // a given service address replaces that endpoint's address. InternalConfiguration
            // guarantees at least one of the two is non-null, so the else branch always has an
            // address.
            if (configuration.EndpointName != null)
            {
                return configuration.ServiceAddress == null
                    ? new ChannelFactory<UnifiedServiceInterface>(configuration.EndpointName)
                    : new ChannelFactory<UnifiedServiceInterface>(configuration.EndpointName, new EndpointAddress(configuration.ServiceAddress));
            }
            else
            {
                var binding = new BasicHttpBinding();
                // Raises the received-size and array-length quotas to int.MaxValue so large
                // attachment sections and envelopes are not rejected by the default limits.
                binding.MaxReceivedMessageSize = int.MaxValue;
                binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
                return new ChannelFactory<UnifiedServiceInterface>(binding, new EndpointAddress(configuration.ServiceAddress));
            }
        }

        /// <summary>
        /// Calls the service on a new channel with the client identification headers. Faults and
        /// communication errors come back as BusinessException or TechnicalException.
        /// </summary>
        public T Call<T>(Func<UnifiedServiceInterface, T> call)
        {
            UnifiedServiceInterface service = _factory.CreateChannel();
            var channel = (IClientChannel)service;
            // Set only after Close succeeds; any exception before that, including one from Close
            // itself, leaves it false so finally aborts the channel and rebuilds the factory.
            bool closed = false;
            try
            {
                T result;
                // The headers have to be added inside this scope and before the call, since they
                // go on the outgoing message of this channel's operation context.
                using (new OperationContextScope(channel))
                {
                    MessageHeaders headers = OperationContext.Current.OutgoingMessageHeaders;
                    headers.Add(System.ServiceModel.Channels.MessageHeader.CreateHeader(ClientHeaders.HeaderLibraryType, Constants.Namespace, ClientHeaders.LibraryTypeEltalorNet));
                    headers.Add(System.ServiceModel.Channels.MessageHeader.CreateHeader(ClientHeaders.HeaderLibraryVersion, Constants.Namespace, ClientHeaders.LibraryActualVersion));
                    result = call(service);
                }
                channel.Close();
                closed = true;
                return result;
            }
            catch (FaultException e)
            {
                // FaultException derives from CommunicationException, so its catch must stay
                // before the general one; otherwise business faults would all become
                // TechnicalException.
                throw ExceptionBuilder.FromFault(e);
            }
            catch (CommunicationException e)
            {
                throw ExceptionBuilder.Technical(string.Format(ExceptionTechnicalMessages.CommunicationFailed, e.Message), e);
            }
            catch (TimeoutException e)
            {
                // TimeoutException is not a CommunicationException, hence its own catch with the
                // same message.
                throw ExceptionBuilder.Technical(string.Format(ExceptionTechnicalMessages.CommunicationFailed, e.Message), e);
            }
            finally
            {
                if (!closed)
                {
                    channel.Abort();
                    // Under Mono (not .NET) aborting a channel disposes the factory's inner channel factory,
                    // so the factory is made again from the same configuration for the next call.
                    _factory.Abort();
                    _factory = CreateFactory(_configuration);
                }
            }
        }

        public void Dispose()
        {
            // An opened factory is closed gracefully; in any other state, such as created or
            // faulted, it is aborted.
            if (_factory.State == CommunicationState.Opened)
                _factory.Close();
            else
                _factory.Abort();
        }
    }
}
