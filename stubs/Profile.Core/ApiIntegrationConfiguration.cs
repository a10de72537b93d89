// A small working replacement of the maker's Profile.Core library, written from its callers in src/.
using Microsoft.Extensions.Configuration;

namespace Profile.Core.ApiIntegration.Configuration
{
    /// <summary>
    /// Reads a service's base address from the configuration entry "&lt;name&gt;:BaseUrl", for
    /// example ThirdPartyApi:BaseUrl, or the environment variable ThirdPartyApi__BaseUrl.
    /// </summary>
    public class ApiIntegrationConfiguration : IApiIntegrationConfiguration
    {
        private readonly IConfiguration configuration;

        public ApiIntegrationConfiguration(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public string GetBaseUrl(string name)
        {
            return configuration[$"{name}:BaseUrl"];
        }
    }
}
