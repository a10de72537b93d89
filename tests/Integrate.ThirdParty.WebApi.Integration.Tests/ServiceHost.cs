using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Profile.Core.ApiIntegration.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ThirdPartyApi;
using Xunit;

namespace Integrate.ThirdParty.WebApi.Integration.Tests
{
    /// <summary>
    /// The stand-in's routes hosted in-process on a free port of 127.0.0.1, and the library's
    /// client resolved from a container as a caller does, pointed at them.
    /// </summary>
    public class ServiceHost : IAsyncLifetime
    {
        private WebApplication app;

        public IThirdPartyApiIntegration Api { get; private set; }

        public async Task InitializeAsync()
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            app = builder.Build();
            app.MapThirdPartyApi();
            // A test endpoint: every route below "echo/" answers the Authorization header it received.
            app.MapGet("echo/{**route}", (HttpContext context) => "Authorization: " + context.Request.Headers.Authorization);
            await app.StartAsync();
            Api = Resolve(new ServiceCollection(), "");
        }

        public async Task DisposeAsync()
        {
            await app.DisposeAsync();
        }

        /// <summary>
        /// The client from services, with ThirdPartyApi:BaseUrl at path on this host.
        /// </summary>
        public IThirdPartyApiIntegration Resolve(IServiceCollection services, string path)
        {
            IConfiguration configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { ["ThirdPartyApi:BaseUrl"] = app.Urls.First() + path })
                .Build();
            services.AddSingleton<IApiIntegrationConfiguration>(new ApiIntegrationConfiguration(configuration));
            services.AddThirdPartyApiIntegration();
            return services.BuildServiceProvider().GetRequiredService<IThirdPartyApiIntegration>();
        }
    }
}
