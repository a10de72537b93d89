/*
 * Declares the asynchronous client contract for the third-party web API, grouped into regions by
 * resource: first authorisation, manual transactions, payment enquiries, reports, schemes, third
 * parties, transactions and transaction comments. Reads take ids and strings and return DTOs,
 * lists of DTOs, a DataTable, a report string or report file bytes. Every method that takes a
 * request object returns ICommandResult. ServiceExtension binds the interface to
 * ThirdPartyApiIntegration, which builds a v2 route from each method's arguments and hands it to
 * GetAsync or PostAsync on its base class.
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
using Profile.Core.Domain.Commands;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace Integrate.ThirdParty.WebApi.Integration
{
    /// <summary>
    /// Members are named Resource_Action, and ThirdPartyApiIntegration turns that name into the
    /// route Resource/v2/Action, so Scheme_Get(7) requests Scheme/v2/Get/7.
    /// </summary>
    public interface IThirdPartyApiIntegration
    {
        #region FirstAuth
        /// <summary>
        /// logicalEmployerIds is a single string rather than a list, and the implementation places
        /// it unchanged into one route segment.
        /// </summary>
        Task<List<FirstAuthListResult>> FirstAuth_GetList(int physicalEmployerId, string logicalEmployerIds);
        /// <summary>
        /// payrollDate is a string that the client inserts into the route without parsing or
        /// reformatting it.
        /// </summary>
        Task<List<FirstAuthDetailListResult>> FirstAuth_GetDetailList(int paymentTypeId, string payrollDate);
        Task<List<AuthDetailListResult>> FirstAuth_GetAuthDetail(int authId);
        Task<ICommandResult> FirstAuth_Authorize(AuthorizeRequest dto);
        Task<ICommandResult> FirstAuth_UnAuthorize(UnAuthorizeRequest dto);
        #endregion
        #region ManualTransaction
        /// <summary>
        /// Returns an untyped DataTable rather than a DTO, so callers work with columns and rows;
        /// fields and filters each fill one route segment.
        /// </summary>
        Task<DataTable> ManualTransaction_GetFilteredList(int logicalEmployerId, string fields, string filters);
        Task<ManualTransactionResult> ManualTransaction_Get(int id);
        Task<ICommandResult> ManualTransaction_Create(CreateManualTransactionRequest dto);
        Task<ICommandResult> ManualTransaction_Update(UpdateManualTransactionRequest dto);
        Task<ICommandResult> ManualTransaction_Delete(DeleteManualTransactionRequest dto);
        Task<ICommandResult> ManualTransaction_Load(LoadManualTransactionsRequest dto);
        #endregion
        #region PaymentEnquiry
        /// <summary>
        /// Despite its Get name, this takes a request object and is sent by POST, so it returns
        /// ICommandResult like the write commands.
        /// </summary>
        Task<ICommandResult> PaymentEnquiry_GetSummary(PaymentEnquirySummaryListRequest dto);
        Task<PaymentEnquirySummaryResult> PaymentEnquiry_GetSummaryItem(int id);
        Task<List<PaymentEnquiryDetailListResult>> PaymentEnquiry_GetDetail(int summaryId);
        #endregion
        #region Reports
        /// <summary>
        /// Each report has a string form plus Pdf and Xlsx forms that take the same arguments and
        /// return the file as a byte array.
        /// </summary>
        Task<string> Reports_PayrollBalancing(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<byte[]> Reports_PayrollBalancingPdf(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<byte[]> Reports_PayrollBalancingXlsx(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<string> Reports_FundingByTp(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<byte[]> Reports_FundingByTpPdf(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<byte[]> Reports_FundingByTpXlsx(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<string> Reports_FundingByDeduction(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<byte[]> Reports_FundingByDeductionPdf(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<byte[]> Reports_FundingByDeductionXlsx(int physicalEmployerId, string logicalEmployerIds, string payrollDate);
        Task<string> Reports_SchemeList(int physicalEmployerId);
        Task<byte[]> Reports_SchemeListPdf(int physicalEmployerId);
        Task<byte[]> Reports_SchemeListXlsx(int physicalEmployerId);
        /// <summary>
        /// PaymentAdvice is keyed by an auth id and, unlike the other reports, has no Xlsx form.
        /// </summary>
        Task<string> Reports_PaymentAdvice(int authId);
        Task<byte[]> Reports_PaymentAdvicePdf(int authId);
        #endregion
        #region Scheme
        Task<List<SchemeListResult>> Scheme_GetFilteredList(int employerId, string filters);
        Task<SchemeResult> Scheme_Get(int schemeId);
        Task<SchemeContactResult> Scheme_GetSchemeContact(int schemeId);
        Task<ICommandResult> Scheme_Create(CreateSchemeRequest dto);
        Task<ICommandResult> Scheme_Update(UpdateSchemeRequest dto);
        Task<ICommandResult> Scheme_Delete(DeleteSchemeRequest dto);
        #endregion
        #region ThirdParty
        Task<List<ThirdPartyListResult>> ThirdParty_GetFilteredList(string filters);
        Task<ThirdPartyResult> ThirdParty_Get(int id);
        Task<List<UnScheduledThirdPartyListResult>> ThirdParty_GetUnScheduledList();
        Task<ICommandResult> ThirdParty_Create(CreateThirdPartyRequest dto);
        Task<ICommandResult> ThirdParty_Update(UpdateThirdPartyRequest dto);
        Task<ICommandResult> ThirdParty_Delete(DeleteThirdPartyRequest dto);
        #endregion
        #region Transaction
        /// <summary>
        /// The five arguments fill five route segments in this order, and a null or empty argument
        /// leaves an empty segment.
        /// </summary>
        Task<DataTable> Transaction_GetFilteredList(int physicalEmployerId, string logicalEmployerIds, string payrollDate, string fields, string filters);
        Task<ICommandResult> Transaction_Update(UpdateTransactionRequest dto);
        Task<ICommandResult> Transaction_Delete(DeleteTransactionRequest dto);
        #endregion
        #region TransactionComment
        Task<List<TransactionCommentListResult>> TransactionComment_GetList(int transactionId);
        Task<ICommandResult> TransactionComment_Create(CreateTransactionCommentRequest dto);
        Task<ICommandResult> TransactionComment_Delete(DeleteTransactionCommentRequest dto);
        #endregion
    }
}
