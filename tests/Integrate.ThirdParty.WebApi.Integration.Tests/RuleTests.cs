/*
 * Integration tests that run the client against the routes hosted by the shared ServiceHost
 * fixture. Reading an absent id should throw, while updating or deleting one should report failure
 * with the id in the message. The outgoing Authorization header should copy the caller's current
 * request, or be empty when there is none.
 */
using Integrate.ThirdParty.WebApi.DTO.Scheme.Requests;
using Integrate.ThirdParty.WebApi.DTO.ThirdParty.Requests;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Profile.Core.Domain.Commands;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace Integrate.ThirdParty.WebApi.Integration.Tests
{
    /// <summary>
    /// Missing rows, and the Authorization header handed on from the caller's current request.
    /// </summary>
    public class RuleTests : IClassFixture<ServiceHost>
    {
        private readonly ServiceHost host;

        public RuleTests(ServiceHost host)
        {
            this.host = host;
        }

        [Fact]
        public async Task Get_OfAMissingRow_ThrowsHttpRequestException()
        {
            await Assert.ThrowsAsync<HttpRequestException>(() => host.Api.Scheme_Get(999));
        }

        [Fact]
        public async Task UpdateAndDelete_OfAMissingId_ComeBackUnsuccessful()
        {
            ICommandResult updated = await host.Api.ThirdParty_Update(new UpdateThirdPartyRequest { Id = 999, Name = "Nobody" });
            ICommandResult deleted = await host.Api.Scheme_Delete(new DeleteSchemeRequest { Id = 999 });
            // Comparing one tuple checks both flags in a single assertion, so a failure reports
            // both values together.
            Assert.Equal((false, false), (updated.Success, deleted.Success));
            // Because the messages are joined, "999" must appear in at least one of them, not
            // necessarily both.
            Assert.Contains("999", updated.Message + deleted.Message);
        }

        [Fact]
        public async Task Request_CarriesTheCurrentRequestsAuthorizationHeader_OrNone()
        {
            ServiceCollection withoutContext = new ServiceCollection();
            withoutContext.AddHttpContextAccessor();
            // The "/echo" base path routes the report call to the echo endpoint, which returns the
            // header it received; with no current context, the header value is empty.
            Assert.Equal("Authorization: ", await host.Resolve(withoutContext, "/echo").Reports_SchemeList(1));

            // Set only now: HttpContextAccessor keeps the current context for the rest of the flow.
            DefaultHttpContext current = new DefaultHttpContext();
            current.Request.Headers.Authorization = "Bearer caller-token";
            ServiceCollection withContext = new ServiceCollection();
            withContext.AddSingleton<IHttpContextAccessor>(new HttpContextAccessor { HttpContext = current });
            Assert.Equal("Authorization: Bearer caller-token", await host.Resolve(withContext, "/echo").Reports_SchemeList(1));
        }
    }
}
