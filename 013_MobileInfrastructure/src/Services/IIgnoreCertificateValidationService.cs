/*
 * Adjusts how the given HttpClientHandler handles certificate validation.
 */
using System.Net.Http;

namespace Mobile.Infrastructure.Services
{
    public interface IIgnoreCertificateValidationService
    {
        void IgnoreCertificateValidation(HttpClientHandler clientHandler);
    }
}
