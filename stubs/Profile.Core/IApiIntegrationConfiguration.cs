// A small working replacement of the maker's Profile.Core library, written from its callers in src/.
namespace Profile.Core.ApiIntegration.Configuration
{
    public interface IApiIntegrationConfiguration
    {
        /// <summary>
        /// The base address of the service known by name.
        /// </summary>
        string GetBaseUrl(string name);
    }
}
