/*
 * Registers ThirdPartyApiIntegration as a transient IThirdPartyApiIntegration, so each resolution
 * creates a new client instance.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Integrate.ThirdParty.WebApi.Integration
{
    public static class ServiceExtension
    {
        public static void AddThirdPartyApiIntegration(this IServiceCollection services)
        {
            services.AddTransient<IThirdPartyApiIntegration, ThirdPartyApiIntegration>();
        }
    }
}
