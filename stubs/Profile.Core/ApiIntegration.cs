// A small working replacement of the maker's Profile.Core library, written from its callers in src/.
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Profile.Core.ApiIntegration.Configuration;
using Profile.Core.Domain.Commands;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Profile.Core.ApiIntegration
{
    /// <summary>
    /// Base of a typed client for one named service: builds request addresses from the service's
    /// configured base address and sends GET and POST requests through one shared HttpClient.
    /// </summary>
    public abstract class ApiIntegration
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        private readonly Uri baseUri;
        private readonly IHttpContextAccessor httpContextAccessor;

        protected ApiIntegration(string name, IApiIntegrationConfiguration configuration)
            : this(name, configuration, null)
        {
        }

        /// <summary>
        /// With an accessor, each request carries the Authorization header of the current
        /// incoming request, where there is one.
        /// </summary>
        protected ApiIntegration(string name, IApiIntegrationConfiguration configuration, IHttpContextAccessor httpContextAccessor)
        {
            string baseUrl = configuration.GetBaseUrl(name);
            baseUri = new Uri(baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/");
            this.httpContextAccessor = httpContextAccessor;
        }

        protected Uri CreateRequestUri(string relativePath)
        {
            return new Uri(baseUri, relativePath);
        }

        /// <summary>
        /// T string gives the body as text, T byte[] the raw body bytes, any other T the JSON
        /// body read into it. A status other than success throws HttpRequestException.
        /// </summary>
        protected async Task<T> GetAsync<T>(Uri uri)
        {
            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)))
            {
                response.EnsureSuccessStatusCode();
                if (typeof(T) == typeof(byte[]))
                {
                    return (T)(object)await response.Content.ReadAsByteArrayAsync();
                }
                string body = await response.Content.ReadAsStringAsync();
                if (typeof(T) == typeof(string))
                {
                    return (T)(object)body;
                }
                return JsonConvert.DeserializeObject<T>(body);
            }
        }

        /// <summary>
        /// Posts dto as a JSON body and reads the JSON answer into a command result. A status
        /// other than success throws HttpRequestException.
        /// </summary>
        protected async Task<ICommandResult> PostAsync<T>(Uri uri, T dto)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(dto), Encoding.UTF8, "application/json")
            };
            using (HttpResponseMessage response = await SendAsync(request))
            {
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<CommandResult>(await response.Content.ReadAsStringAsync());
            }
        }

        private Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            string authorization = httpContextAccessor?.HttpContext?.Request.Headers.Authorization;
            if (!string.IsNullOrEmpty(authorization))
            {
                request.Headers.TryAddWithoutValidation("Authorization", authorization);
            }
            return HttpClient.SendAsync(request);
        }
    }
}
