/*
 * Implements IThirdPartyApiIntegration as a thin client over the ApiIntegration base class under
 * the name "ThirdPartyApi". Each method does the same two steps. First it builds a relative route
 * Resource/v2/Action through CreateRequestUri, appending any ids or strings as path segments. Then
 * it awaits GetAsync for reads or PostAsync for commands and returns the result unchanged. Reads
 * name the expected result type on GetAsync, while commands name the request type on PostAsync and
 * get back an ICommandResult. The class declares no fields; the configuration and the optional
 * IHttpContextAccessor are only passed on to the base constructor.
 */
using Integrate.ThirdParty.WebApi.DTO.FirstAuth.Requests;
using Integrate.ThirdParty.WebApi.DTO.FirstAuth.Results;
using Integrate.ThirdParty.WebApi.DTO.ManualTransaction.Requests;
using Integrate.ThirdParty.WebApi.DTO.ManualTransaction.Results;
using Integrate.ThirdParty.WebApi.DTO.PaymentEnquiry.Requests;
using Integrate.ThirdParty.WebApi.DTO.PaymentEnquiry.Results;
using Integrate.ThirdParty.WebApi.DTO.Scheme.Requests;
using Integrate.ThirdParty.WebApi.DTO.Scheme.Results;
using Integrate.ThirdParty.WebApi.DTO.ThirdParty.Requests;
using Integrate.ThirdParty.WebApi.DTO.ThirdParty.Results;
using Integrate.ThirdParty.WebApi.DTO.Transaction.Requests;
using Integrate.ThirdParty.WebApi.DTO.TransactionComment.Requests;
using Integrate.ThirdParty.WebApi.DTO.TransactionComment.Results;
using Microsoft.AspNetCore.Http;
using Profile.Core.ApiIntegration;
using Profile.Core.ApiIntegration.Configuration;
using Profile.Core.Domain.Commands;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;


namespace Integrate.ThirdParty.WebApi.Integration
{
    /// <summary>
    /// Declares no state of its own, so two calls on one instance share only what the base class
    /// holds.
    /// </summary>
    public class ThirdPartyApiIntegration : ApiIntegration, IThirdPartyApiIntegration
    {
        /// <summary>
        /// Passes the fixed name "ThirdPartyApi" and the configuration to the base class, without
        /// an IHttpContextAccessor.
        /// </summary>
        public ThirdPartyApiIntegration(IApiIntegrationConfiguration configuration)
            : base("ThirdPartyApi", configuration)
        {
        }

        /// <summary>
        /// With the AddTransient registration, the Microsoft DI container picks the constructor
        /// with the most parameters it can resolve. It therefore uses this one when
        /// IHttpContextAccessor is registered and the one above otherwise. Both need
        /// IApiIntegrationConfiguration to be registered, or resolution throws.
        /// </summary>
        public ThirdPartyApiIntegration(IApiIntegrationConfiguration configuration, IHttpContextAccessor httpContextAccessor)
            : base("ThirdPartyApi", configuration, httpContextAccessor)
        {
        }

        #region FirstAuth
        public async Task<List<FirstAuthListResult>> FirstAuth_GetList(int physicalEmployerId, string logicalEmployerIds)
        {
            // For FirstAuth_GetList(12, "3") this builds FirstAuth/v2/GetList/12/3. The int is
            // formatted by ToString, and the string is inserted as given, because interpolation
            // does no escaping.
            Uri uri = CreateRequestUri($"FirstAuth/v2/GetList/{physicalEmployerId}/{logicalEmployerIds}");

            // The result of GetAsync is returned without any null or status check here, so empty
            // or failed responses are handled wherever GetAsync handles them.
            return await GetAsync<List<FirstAuthListResult>>
            (
                uri
            );
        }
        public async Task<List<FirstAuthDetailListResult>> FirstAuth_GetDetailList(int paymentTypeId, string payrollDate)
        {
            // payrollDate is appended as given, so a value containing '/' puts extra separators
            // into the route string.
            Uri uri = CreateRequestUri($"FirstAuth/v2/GetDetailList/{paymentTypeId}/{payrollDate}");

            return await GetAsync<List<FirstAuthDetailListResult>>
            (
                uri
            );
        }
        public async Task<List<AuthDetailListResult>> FirstAuth_GetAuthDetail(int authId)
        {
            // The route has one variable segment, the auth id, and the result is a list even
            // though a single id is requested.
            Uri uri = CreateRequestUri($"FirstAuth/v2/GetAuthDetail/{authId}");

            return await GetAsync<List<AuthDetailListResult>>
            (
                uri
            );
        }
        public async Task<ICommandResult> FirstAuth_Authorize(AuthorizeRequest dto)
        {
            // Commands use a fixed route with no path parameters, so all of their input is the dto
            // handed to PostAsync.
            Uri uri = CreateRequestUri("FirstAuth/v2/Authorize");

            // PostAsync is generic over the request type, not the result type, and its
            // ICommandResult becomes this method's result.
            return await PostAsync<AuthorizeRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> FirstAuth_UnAuthorize(UnAuthorizeRequest dto)
        {
            Uri uri = CreateRequestUri("FirstAuth/v2/UnAuthorize");

            return await PostAsync<UnAuthorizeRequest>
            (
                uri,
                dto
            );
        }
        #endregion
        #region ManualTransaction
        public async Task<DataTable> ManualTransaction_GetFilteredList(int logicalEmployerId, string fields, string filters)
        {
            // fields and filters fill the last two segments. For (5, "a", "b") the route is
            // ManualTransaction/v2/GetFilteredList/5/a/b, while a null fields gives
            // GetFilteredList/5//b.
            Uri uri = CreateRequestUri($"ManualTransaction/v2/GetFilteredList/{logicalEmployerId}/{fields}/{filters}");

            // Asking GetAsync for a DataTable gives untyped rows and columns instead of the DTO
            // results the other reads use.
            return await GetAsync<DataTable>
            (
                uri
            );
        }
        public async Task<ManualTransactionResult> ManualTransaction_Get(int id)
        {
            Uri uri = CreateRequestUri($"ManualTransaction/v2/Get/{id}");

            return await GetAsync<ManualTransactionResult>
            (
                uri
            );
        }
        public async Task<ICommandResult> ManualTransaction_Create(CreateManualTransactionRequest dto)
        {
            Uri uri = CreateRequestUri("ManualTransaction/v2/Create");

            return await PostAsync<CreateManualTransactionRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> ManualTransaction_Update(UpdateManualTransactionRequest dto)
        {
            Uri uri = CreateRequestUri("ManualTransaction/v2/Update");

            return await PostAsync<UpdateManualTransactionRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> ManualTransaction_Delete(DeleteManualTransactionRequest dto)
        {
            Uri uri = CreateRequestUri("ManualTransaction/v2/Delete");

            return await PostAsync<DeleteManualTransactionRequest>
            (
                uri,
                dto
            );
        }
        /// <summary>
        /// Load has its own request type and route but is otherwise sent the same way as Create,
        /// Update and Delete.
        /// </summary>
        public async Task<ICommandResult> ManualTransaction_Load(LoadManualTransactionsRequest dto)
        {
            Uri uri = CreateRequestUri("ManualTransaction/v2/Load");

            return await PostAsync<LoadManualTransactionsRequest>
            (
                uri,
                dto
            );
        }
        #endregion
        #region PaymentEnquiry
        public async Task<ICommandResult> PaymentEnquiry_GetSummary(PaymentEnquirySummaryListRequest dto)
        {
            // This read is done by POST. The summary request goes as a dto, and the method returns
            // the ICommandResult from PostAsync rather than a typed summary list. Single items and
            // details have their own GET methods below, keyed by an int id.
            Uri uri = CreateRequestUri("PaymentEnquiry/v2/GetSummary");

            return await PostAsync<PaymentEnquirySummaryListRequest>
            (
                uri,
                dto
            );
        }
        public async Task<PaymentEnquirySummaryResult> PaymentEnquiry_GetSummaryItem(int id)
        {
            // The summary item is addressed by its id as the only variable segment.
            Uri uri = CreateRequestUri($"PaymentEnquiry/v2/GetSummaryItem/{id}");

            return await GetAsync<PaymentEnquirySummaryResult>
            (
                uri
            );
        }
        public async Task<List<PaymentEnquiryDetailListResult>> PaymentEnquiry_GetDetail(int summaryId)
        {
            // summaryId is the only variable segment; the result is a list of detail rows for that
            // id.
            Uri uri = CreateRequestUri($"PaymentEnquiry/v2/GetDetail/{summaryId}");

            return await GetAsync<List<PaymentEnquiryDetailListResult>>
            (
                uri
            );
        }
        #endregion
        #region Reports
        public async Task<string> Reports_PayrollBalancing(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            // Report routes share one pattern: Reports/v2/, the report name, Pdf or Xlsx for the
            // binary forms, then the arguments. For example, (12, "3", d) gives
            // Reports/v2/PayrollBalancing/12/3/ followed by d.
            Uri uri = CreateRequestUri($"Reports/v2/PayrollBalancing/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            // The string form asks GetAsync for a string, and the Pdf and Xlsx forms below ask for
            // byte[] with the same three arguments.
            return await GetAsync<string>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_PayrollBalancingPdf(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            Uri uri = CreateRequestUri($"Reports/v2/PayrollBalancingPdf/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            // Requesting byte[] leaves turning the response into file bytes to GetAsync; this
            // method adds no processing.
            return await GetAsync<byte[]>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_PayrollBalancingXlsx(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            Uri uri = CreateRequestUri($"Reports/v2/PayrollBalancingXlsx/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            // Same route arguments as the Pdf form, with Xlsx in place of Pdf in the action name.
            return await GetAsync<byte[]>
            (
                uri
            );
        }
        public async Task<string> Reports_FundingByTp(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            // FundingByTp takes the same three arguments in the same order as PayrollBalancing, so
            // only the report name in the route differs.
            Uri uri = CreateRequestUri($"Reports/v2/FundingByTp/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            return await GetAsync<string>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_FundingByTpPdf(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            Uri uri = CreateRequestUri($"Reports/v2/FundingByTpPdf/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            return await GetAsync<byte[]>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_FundingByTpXlsx(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            Uri uri = CreateRequestUri($"Reports/v2/FundingByTpXlsx/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            return await GetAsync<byte[]>
            (
                uri
            );
        }
        public async Task<string> Reports_FundingByDeduction(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            // FundingByDeduction follows the same three-argument route pattern as the other
            // funding report.
            Uri uri = CreateRequestUri($"Reports/v2/FundingByDeduction/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            return await GetAsync<string>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_FundingByDeductionPdf(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            Uri uri = CreateRequestUri($"Reports/v2/FundingByDeductionPdf/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            return await GetAsync<byte[]>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_FundingByDeductionXlsx(int physicalEmployerId, string logicalEmployerIds, string payrollDate)
        {
            Uri uri = CreateRequestUri($"Reports/v2/FundingByDeductionXlsx/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}");

            return await GetAsync<byte[]>
            (
                uri
            );
        }
        public async Task<string> Reports_SchemeList(int physicalEmployerId)
        {
            // SchemeList reports take only the physical employer id, so their routes have one
            // variable segment.
            Uri uri = CreateRequestUri($"Reports/v2/SchemeList/{physicalEmployerId}");

            return await GetAsync<string>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_SchemeListPdf(int physicalEmployerId)
        {
            Uri uri = CreateRequestUri($"Reports/v2/SchemeListPdf/{physicalEmployerId}");

            return await GetAsync<byte[]>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_SchemeListXlsx(int physicalEmployerId)
        {
            Uri uri = CreateRequestUri($"Reports/v2/SchemeListXlsx/{physicalEmployerId}");

            return await GetAsync<byte[]>
            (
                uri
            );
        }
        /// <summary>
        /// PaymentAdvice is keyed by authId and has only a string form and a Pdf form.
        /// </summary>
        public async Task<string> Reports_PaymentAdvice(int authId)
        {
            Uri uri = CreateRequestUri($"Reports/v2/PaymentAdvice/{authId}");

            return await GetAsync<string>
            (
                uri
            );
        }
        public async Task<byte[]> Reports_PaymentAdvicePdf(int authId)
        {
            Uri uri = CreateRequestUri($"Reports/v2/PaymentAdvicePdf/{authId}");

            return await GetAsync<byte[]>
            (
                uri
            );
        }
        #endregion
        #region Scheme
        public async Task<List<SchemeListResult>> Scheme_GetFilteredList(int employerId, string filters)
        {
            // employerId and filters fill two segments, and a null filters leaves the route ending
            // in '/' after the id.
            Uri uri = CreateRequestUri($"Scheme/v2/GetFilteredList/{employerId}/{filters}");

            return await GetAsync<List<SchemeListResult>>
            (
                uri
            );
        }
        public async Task<SchemeResult> Scheme_Get(int schemeId)
        {
            Uri uri = CreateRequestUri($"Scheme/v2/Get/{schemeId}");

            return await GetAsync<SchemeResult>
            (
                uri
            );
        }
        public async Task<SchemeContactResult> Scheme_GetSchemeContact(int schemeId)
        {
            // The contact is fetched with its own route keyed by schemeId, separate from
            // Scheme_Get.
            Uri uri = CreateRequestUri($"Scheme/v2/GetSchemeContact/{schemeId}");

            return await GetAsync<SchemeContactResult>
            (
                uri
            );
        }
        public async Task<ICommandResult> Scheme_Create(CreateSchemeRequest dto)
        {
            Uri uri = CreateRequestUri("Scheme/v2/Create");

            return await PostAsync<CreateSchemeRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> Scheme_Update(UpdateSchemeRequest dto)
        {
            Uri uri = CreateRequestUri("Scheme/v2/Update");

            return await PostAsync<UpdateSchemeRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> Scheme_Delete(DeleteSchemeRequest dto)
        {
            Uri uri = CreateRequestUri("Scheme/v2/Delete");

            return await PostAsync<DeleteSchemeRequest>
            (
                uri,
                dto
            );
        }
        #endregion
        #region ThirdParty
        public async Task<List<ThirdPartyListResult>> ThirdParty_GetFilteredList(string filters)
        {
            // A null filters adds nothing and leaves the route ending in "GetFilteredList/".
            Uri uri = CreateRequestUri($"ThirdParty/v2/GetFilteredList/{filters}");

            return await GetAsync<List<ThirdPartyListResult>>
            (
                uri
            );
        }
        public async Task<ThirdPartyResult> ThirdParty_Get(int id)
        {
            Uri uri = CreateRequestUri($"ThirdParty/v2/Get/{id}");

            return await GetAsync<ThirdPartyResult>
            (
                uri
            );
        }
        public async Task<List<UnScheduledThirdPartyListResult>> ThirdParty_GetUnScheduledList()
        {
            // A fixed route with no variable segments, and GetAsync is asked for a list of
            // UnScheduledThirdPartyListResult.
            Uri uri = CreateRequestUri("ThirdParty/v2/GetUnScheduledList");

            return await GetAsync<List<UnScheduledThirdPartyListResult>>
            (
                uri
            );
        }
        public async Task<ICommandResult> ThirdParty_Create(CreateThirdPartyRequest dto)
        {
            Uri uri = CreateRequestUri("ThirdParty/v2/Create");

            return await PostAsync<CreateThirdPartyRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> ThirdParty_Update(UpdateThirdPartyRequest dto)
        {
            Uri uri = CreateRequestUri("ThirdParty/v2/Update");

            return await PostAsync<UpdateThirdPartyRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> ThirdParty_Delete(DeleteThirdPartyRequest dto)
        {
            Uri uri = CreateRequestUri("ThirdParty/v2/Delete");

            return await PostAsync<DeleteThirdPartyRequest>
            (
                uri,
                dto
            );
        }
        #endregion
        #region Transaction
        public async Task<DataTable> Transaction_GetFilteredList(int physicalEmployerId, string logicalEmployerIds, string payrollDate, string fields, string filters)
        {
            // The five arguments fill five segments in order, so (1, "2", d, "f", "g") gives a
            // route ending 1/2/d/f/g. A null argument in the middle produces '//' at that point,
            // and a null filters leaves a trailing '/'.
            Uri uri = CreateRequestUri($"Transaction/v2/GetFilteredList/{physicalEmployerId}/{logicalEmployerIds}/{payrollDate}/{fields}/{filters}");

            return await GetAsync<DataTable>
            (
                uri
            );
        }
        public async Task<ICommandResult> Transaction_Update(UpdateTransactionRequest dto)
        {
            // Transaction commands, like the others, carry their input only in the dto and use a
            // route with no path parameters.
            Uri uri = CreateRequestUri("Transaction/v2/Update");

            return await PostAsync<UpdateTransactionRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> Transaction_Delete(DeleteTransactionRequest dto)
        {
            Uri uri = CreateRequestUri("Transaction/v2/Delete");

            return await PostAsync<DeleteTransactionRequest>
            (
                uri,
                dto
            );
        }
        #endregion
        #region TransactionComment
        public async Task<List<TransactionCommentListResult>> TransactionComment_GetList(int transactionId)
        {
            // Comments are listed by the id of their transaction, while Create and Delete below
            // take request objects instead of ids.
            Uri uri = CreateRequestUri($"TransactionComment/v2/GetList/{transactionId}");

            return await GetAsync<List<TransactionCommentListResult>>
            (
                uri
            );
        }
        public async Task<ICommandResult> TransactionComment_Create(CreateTransactionCommentRequest dto)
        {
            Uri uri = CreateRequestUri("TransactionComment/v2/Create");

            return await PostAsync<CreateTransactionCommentRequest>
            (
                uri,
                dto
            );
        }
        public async Task<ICommandResult> TransactionComment_Delete(DeleteTransactionCommentRequest dto)
        {
            // Like every command in this class, it returns the ICommandResult from PostAsync
            // without inspecting it.
            Uri uri = CreateRequestUri("TransactionComment/v2/Delete");

            return await PostAsync<DeleteTransactionCommentRequest>
            (
                uri,
                dto
            );
        }
        #endregion
    }
}
