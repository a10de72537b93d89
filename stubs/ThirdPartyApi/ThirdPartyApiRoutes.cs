// A plain stand-in of the remote deduction service: it keeps in memory what is posted to it and
// answers every "Area/v2/Action" route that src/ThirdPartyApiIntegration.cs calls. It does not
// read the filters segment of a filtered list (the filter language is the real service's), and
// its Pdf and Xlsx reports are the UTF-8 bytes of the report's text, not real files.
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Builder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace ThirdPartyApi
{
    public static class ThirdPartyApiRoutes
    {
        /// <summary>
        /// Maps the service's routes on app. The rows belong to this mapping, so two hosts share
        /// none. Transaction routes work on the ManualTransaction rows, and PaymentEnquiry routes
        /// read the FirstAuth rows (an authorisation is a payment).
        /// </summary>
        public static void MapThirdPartyApi(this IEndpointRouteBuilder app)
        {
            RowStore store = new RowStore();

            List("FirstAuth/v2/GetList/{PhysicalEmployerId}/{LogicalEmployerIds}", "FirstAuth");
            List("FirstAuth/v2/GetDetailList/{PaymentTypeId}/{PayrollDate}", "FirstAuth");
            List("FirstAuth/v2/GetAuthDetail/{Id}", "FirstAuth");
            Create("FirstAuth/v2/Authorize", "FirstAuth");
            Delete("FirstAuth/v2/UnAuthorize", "FirstAuth");

            List("ManualTransaction/v2/GetFilteredList/{LogicalEmployerId}/{fields}/{filters}", "ManualTransaction");
            Get("ManualTransaction/v2/Get", "ManualTransaction");
            Create("ManualTransaction/v2/Create", "ManualTransaction");
            Update("ManualTransaction/v2/Update", "ManualTransaction");
            Delete("ManualTransaction/v2/Delete", "ManualTransaction");
            app.MapPost("ManualTransaction/v2/Load", (JsonObject load) =>
            {
                JsonArray items = load["ManualTransactions"].AsArray();
                foreach (JsonNode item in items)
                {
                    store.Add("ManualTransaction", item.DeepClone().AsObject());
                }
                return Command(true, null, items.Count);
            });

            app.MapPost("PaymentEnquiry/v2/GetSummary", (JsonObject query) =>
                Command(true, null, store.Rows("FirstAuth").Where(row => Is(row, "PhysicalEmployerId", query["PhysicalEmployerId"]) && Is(row, "PayrollDate", query["PayrollDate"]))));
            Get("PaymentEnquiry/v2/GetSummaryItem", "FirstAuth");
            List("PaymentEnquiry/v2/GetDetail/{Id}", "FirstAuth");

            string byPayroll = "{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}";
            Report("PayrollBalancing", byPayroll, "Pdf", "Xlsx");
            Report("FundingByTp", byPayroll, "Pdf", "Xlsx");
            Report("FundingByDeduction", byPayroll, "Pdf", "Xlsx");
            Report("SchemeList", "{physicalEmployerId}", "Pdf", "Xlsx");
            Report("PaymentAdvice", "{authId}", "Pdf");

            List("Scheme/v2/GetFilteredList/{EmployerId}/{filters?}", "Scheme");
            Get("Scheme/v2/Get", "Scheme");
            Get("Scheme/v2/GetSchemeContact", "Scheme");
            Create("Scheme/v2/Create", "Scheme");
            Update("Scheme/v2/Update", "Scheme");
            Delete("Scheme/v2/Delete", "Scheme");

            List("ThirdParty/v2/GetFilteredList/{filters?}", "ThirdParty");
            Get("ThirdParty/v2/Get", "ThirdParty");
            List("ThirdParty/v2/GetUnScheduledList", "ThirdParty", (row, values) =>
                !store.Rows("Scheme").Any(scheme => Is(scheme, "ThirdPartyId", row["Id"])));
            Create("ThirdParty/v2/Create", "ThirdParty");
            Update("ThirdParty/v2/Update", "ThirdParty");
            Delete("ThirdParty/v2/Delete", "ThirdParty");

            List("Transaction/v2/GetFilteredList/{PhysicalEmployerId}/{LogicalEmployerIds}/{PayrollDate}/{fields}/{filters}", "ManualTransaction", (row, values) =>
                Is(row, "PhysicalEmployerId", values["PhysicalEmployerId"]) && Is(row, "PayrollDate", values["PayrollDate"])
                && ((string)values["LogicalEmployerIds"]).Split(',').Contains(row["LogicalEmployerId"]?.ToString()));
            Update("Transaction/v2/Update", "ManualTransaction");
            Delete("Transaction/v2/Delete", "ManualTransaction");

            List("TransactionComment/v2/GetList/{TransactionId}", "TransactionComment");
            Create("TransactionComment/v2/Create", "TransactionComment");
            Delete("TransactionComment/v2/Delete", "TransactionComment");

            // A list keeps the rows whose properties equal the route values of the same name,
            // unless keep says otherwise; with a fields segment each row has exactly those columns.
            void List(string route, string collection, Func<JsonObject, RouteValueDictionary, bool> keep = null)
            {
                app.MapGet(route, (HttpContext context) =>
                {
                    RouteValueDictionary values = context.Request.RouteValues;
                    IEnumerable<JsonObject> rows = store.Rows(collection).Where(row => keep == null
                        ? values.Where(value => value.Key != "fields" && value.Key != "filters").All(value => Is(row, value.Key, value.Value))
                        : keep(row, values));
                    if (!values.TryGetValue("fields", out object fields))
                    {
                        return rows;
                    }
                    string[] columns = ((string)fields).Split(',');
                    return rows.Select(row => new JsonObject(columns.Select(column => KeyValuePair.Create(column, row[column]?.DeepClone()))));
                });
            }

            void Get(string route, string collection)
            {
                app.MapGet(route + "/{id:int}", (int id) => store.Find(collection, id) is JsonObject row ? Results.Json(row) : Results.NotFound());
            }

            void Create(string route, string collection)
            {
                app.MapPost(route, (JsonObject row) => Command(true, null, store.Add(collection, row)));
            }

            void Update(string route, string collection)
            {
                app.MapPost(route, (JsonObject values) => store.Update(collection, values) ? Command(true, null, null) : Missing(collection, values));
            }

            void Delete(string route, string collection)
            {
                app.MapPost(route, (JsonObject values) => store.Remove(collection, (int)values["Id"]) ? Command(true, null, null) : Missing(collection, values));
            }

            // The plain route answers text naming the report and its arguments; each file format's
            // route answers the bytes of that text.
            void Report(string name, string arguments, params string[] fileFormats)
            {
                app.MapGet($"Reports/v2/{name}/{arguments}", (HttpContext context) => ReportText(name, context));
                foreach (string format in fileFormats)
                {
                    app.MapGet($"Reports/v2/{name}{format}/{arguments}", (HttpContext context) =>
                        Results.Bytes(Encoding.UTF8.GetBytes(ReportText(name, context)), "application/octet-stream"));
                }
            }
        }

        private static string ReportText(string name, HttpContext context)
        {
            return name + " " + string.Join(" ", context.Request.RouteValues.Values);
        }

        private static bool Is(JsonObject row, string name, object value)
        {
            return row[name]?.ToString() == value?.ToString();
        }

        private static IResult Command(bool success, string message, object data)
        {
            return Results.Json(new { Success = success, Message = message, Data = data });
        }

        private static IResult Missing(string collection, JsonObject values)
        {
            return Command(false, $"No {collection} row has Id {values["Id"]}.", null);
        }
    }
}
