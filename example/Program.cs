/*
 * Walks through the integration client's calls once, in order. It creates a third party and a
 * scheme under it, loads two manual transactions for that scheme and lists them back as a table.
 * It then authorises that payroll and prints a balancing report, first as text and then as file
 * bytes. Each step feeds the next, because new Ids come back in a command result's Data. Every
 * call goes through one client resolved from the service container.
 */
using Integrate.ThirdParty.WebApi.DTO.FirstAuth.Requests;
using Integrate.ThirdParty.WebApi.DTO.ManualTransaction.Requests;
using Integrate.ThirdParty.WebApi.DTO.Scheme.Requests;
using Integrate.ThirdParty.WebApi.DTO.ThirdParty.Requests;
using Integrate.ThirdParty.WebApi.Integration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Profile.Core.ApiIntegration.Configuration;
using Profile.Core.Domain.Commands;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace Example
{
    /// <summary>
    /// A caller of the library: ThirdPartyApi:BaseUrl, from the environment or the command line,
    /// points it at the service.
    /// </summary>
    internal static class Program
    {
        private static async Task Main(string[] args)
        {
            // Later sources override earlier ones, so a ThirdPartyApi:BaseUrl given on the command
            // line wins over one from the environment.
            IConfiguration configuration = new ConfigurationBuilder()
                .AddEnvironmentVariables()
                .AddCommandLine(args)
                .Build();
            ServiceCollection services = new ServiceCollection();
            services.AddSingleton<IApiIntegrationConfiguration>(new ApiIntegrationConfiguration(configuration));
            services.AddHttpContextAccessor();
            services.AddThirdPartyApiIntegration();
            // The client is resolved only after the configuration, the context accessor and the
            // integration are all registered, because the provider is built from the collection as
            // it stands at this call.
            IThirdPartyApiIntegration api = services.BuildServiceProvider().GetRequiredService<IThirdPartyApiIntegration>();

            ICommandResult thirdParty = await api.ThirdParty_Create(new CreateThirdPartyRequest { Name = "Staff Health Fund" });
            // Data is typed object, so Convert.ToInt32 turns the returned number into the new Id.
            // The scheme below needs that Id as its ThirdPartyId.
            int thirdPartyId = Convert.ToInt32(thirdParty.Data);
            ICommandResult scheme = await api.Scheme_Create(new CreateSchemeRequest { EmployerId = 3, ThirdPartyId = thirdPartyId, Name = "Health cover", ContactName = "Pat Lee" });
            int schemeId = Convert.ToInt32(scheme.Data);
            // Reading the scheme back by its new Id shows the Name that was posted.
            Console.WriteLine($"Third party {thirdPartyId}, scheme {schemeId}: {(await api.Scheme_Get(schemeId)).Name}");

            ICommandResult loaded = await api.ManualTransaction_Load(new LoadManualTransactionsRequest
            {
                ManualTransactions = new List<CreateManualTransactionRequest>
                {
                    new CreateManualTransactionRequest { PhysicalEmployerId = 3, LogicalEmployerId = 4, PayrollDate = "20240131", SchemeId = schemeId, Amount = 12.50m },
                    new CreateManualTransactionRequest { PhysicalEmployerId = 3, LogicalEmployerId = 5, PayrollDate = "20240131", SchemeId = schemeId, Amount = 30.00m }
                }
            });
            // For a load, Data holds how many transactions were kept: here 2.
            Console.WriteLine($"Loaded {loaded.Data} manual transactions");
            // The logical employers go as one comma-separated string, and the fields argument
            // names the columns each row carries. That is why the loop can read Id,
            // LogicalEmployerId and Amount by name.
            DataTable transactions = await api.Transaction_GetFilteredList(3, "4,5", "20240131", "Id,LogicalEmployerId,Amount", "all");
            foreach (DataRow row in transactions.Rows)
            {
                Console.WriteLine($"  transaction {row["Id"]}: logical employer {row["LogicalEmployerId"]}, amount {row["Amount"]}");
            }

            // The authorisation covers the same physical employer, logical employers and payroll
            // date as the loaded transactions. Its Data holds the new authorisation's Id.
            ICommandResult authorised = await api.FirstAuth_Authorize(new AuthorizeRequest { PhysicalEmployerId = 3, LogicalEmployerIds = "4,5", PaymentTypeId = 1, PayrollDate = "20240131" });
            Console.WriteLine($"Authorised payroll: {authorised.Success}, authorisation {authorised.Data}");
            Console.WriteLine(await api.Reports_PayrollBalancing(3, "4,5", "20240131"));
            // The Pdf call returns raw bytes, so only their length is printed.
            Console.WriteLine($"Its Pdf: {(await api.Reports_PayrollBalancingPdf(3, "4,5", "20240131")).Length} bytes");
        }
    }
}
