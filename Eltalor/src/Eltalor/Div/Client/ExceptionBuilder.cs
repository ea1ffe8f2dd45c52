using System;
using System.ServiceModel;
using Eltalor.Div.Common;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// An error reported by the service for a request it refuses (a fault with code "BusinessError").
    /// </summary>
    public class BusinessException : Exception
    {
        public BusinessException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A failure in the client, the configuration or the communication with the service.
    /// </summary>
    public class TechnicalException : Exception
    {
        public TechnicalException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal static class ExceptionBuilder
    {
        public static ArgumentNullException ArgumentNull(string parameterName)
        {
            return new ArgumentNullException(parameterName);
        }

        public static TechnicalException Technical(string message)
        {
            return new TechnicalException(message, null);
        }

        public static TechnicalException Technical(string message, Exception innerException)
        {
            return new TechnicalException(message, innerException);
        }

        /// <summary>
        /// Business faults become BusinessException, every other fault a TechnicalException.
        /// </summary>
        public static Exception FromFault(FaultException fault)
        {
            if (fault.Code != null && fault.Code.Name == Constants.ApiBusinessErrorCode)
                return new BusinessException(fault.Message, fault);
            return new TechnicalException(fault.Message, fault);
        }
    }

    internal static class ExceptionTechnicalMessages
    {
        public const string IncomingServerConfirmEmpty = "The service returned an empty server confirmation.";
        public const string NoKeyForCertificate = "The message holds no key for the given certificate.";
        public const string ConfigurationSectionMissing = "Configuration section '{0}' was not found.";
        public const string ConfigurationNoAddress = "The configuration names neither an endpoint nor a service address.";
        public const string CommunicationFailed = "Communication with the service failed: {0}";
    }
}
