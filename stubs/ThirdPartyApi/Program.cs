// A plain stand-in of the remote deduction service; ThirdPartyApiRoutes says what it answers.
using Microsoft.AspNetCore.Builder;

namespace ThirdPartyApi
{
    internal static class Program
    {
        /// <summary>
        /// Started with: dotnet run --project stubs/ThirdPartyApi --urls http://127.0.0.1:5080
        /// </summary>
        private static void Main(string[] args)
        {
            WebApplication app = WebApplication.Create(args);
            app.MapThirdPartyApi();
            app.Run();
        }
    }
}
