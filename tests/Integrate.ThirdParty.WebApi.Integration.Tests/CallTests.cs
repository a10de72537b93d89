/*
 * Exercises the integration client's calls through the host fixture's client, with one test per
 * call or per filtering rule. A test first writes its own rows through the helpers below. The
 * helpers assert that the create succeeded and return the new Id from Data. The test then reads
 * the rows back through a list or get call and compares fields or Ids. A key picked by one test
 * must stay unused by all the others: if two tests shared an employer, transaction number or date,
 * a Single() or Empty() assertion would see the other test's rows and fail for reasons unrelated
 * to the call under test.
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
using Integrate.ThirdParty.WebApi.DTO.Transaction.Requests;
using Integrate.ThirdParty.WebApi.DTO.TransactionComment.Requests;
using Newtonsoft.Json.Linq;
using Profile.Core.Domain.Commands;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Integrate.ThirdParty.WebApi.Integration.Tests
{
    /// <summary>
    /// One test per call. The host's rows are shared, so each test keys its rows by its own
    /// employer, transaction or payroll date.
    /// </summary>
    public class CallTests : IClassFixture<ServiceHost>
    {
        /// <summary>
        /// Taken from the class fixture, so every test in this class talks to the same host and
        /// sees the same stored rows.
        /// </summary>
        private readonly IThirdPartyApiIntegration api;
        public CallTests(ServiceHost host)
        {
            api = host.Api;
        }

        /// <summary>
        /// Fails the test at once unless the command succeeded, so a failed create is reported here
        /// rather than as a puzzling lookup failure later. Data is typed object, so Convert.ToInt32
        /// turns whatever numeric type the JSON reader produced into the Id.
        /// </summary>
        private static int NewId(ICommandResult result)
        {
            Assert.True(result.Success);
            return Convert.ToInt32(result.Data);
        }

        private static bool Has(DataTable table, int id)
        {
            // Integer cells of a table built from JSON numbers hold long values, as the assertions
            // below on (long)id show. The cell is therefore unboxed as long. Unboxing it as int
            // would throw InvalidCastException, because an unboxing cast must name the boxed type
            // exactly.
            return table.Rows.Cast<DataRow>().Any(row => (long)row["Id"] == id);
        }

        /// <summary>
        /// Posts an authorisation and returns its new Id. Callers pick a physical employer, payment
        /// type or date that no other test uses, so their rows stay apart.
        /// </summary>
        private async Task<int> Authorize(int physicalEmployerId, string logicalEmployerIds, int paymentTypeId, string payrollDate)
        {
            return NewId(await api.FirstAuth_Authorize(new AuthorizeRequest { PhysicalEmployerId = physicalEmployerId, LogicalEmployerIds = logicalEmployerIds, PaymentTypeId = paymentTypeId, PayrollDate = payrollDate }));
        }

        /// <summary>
        /// Every built transaction has physical employer 3, scheme 9 and amount 12.5. Only the
        /// logical employer and the date vary, so those are what the tests key their rows on.
        /// </summary>
        private static CreateManualTransactionRequest Transaction(int logicalEmployerId, string payrollDate = "20240131")
        {
            return new CreateManualTransactionRequest { PhysicalEmployerId = 3, LogicalEmployerId = logicalEmployerId, PayrollDate = payrollDate, SchemeId = 9, Amount = 12.5m };
        }

        private async Task<int> CreateTransaction(int logicalEmployerId, string payrollDate = "20240131")
        {
            return NewId(await api.ManualTransaction_Create(Transaction(logicalEmployerId, payrollDate)));
        }

        private async Task<int> CreateScheme(int employerId, int thirdPartyId)
        {
            return NewId(await api.Scheme_Create(new CreateSchemeRequest { EmployerId = employerId, ThirdPartyId = thirdPartyId, Name = "Health cover", ContactName = "Pat Lee" }));
        }

        private async Task<int> CreateThirdParty(string name)
        {
            return NewId(await api.ThirdParty_Create(new CreateThirdPartyRequest { Name = name }));
        }

        [Fact]
        public async Task FirstAuth_Authorize()
        {
            // Physical employer 1 appears in no other test, so Single() holds only if GetList
            // returns this authorisation and nothing else.
            int id = await Authorize(1, "4,5", 1, "20240131");
            Assert.Equal(id, (await api.FirstAuth_GetList(1, "4,5")).Single().Id);
        }

        [Fact]
        public async Task FirstAuth_GetList_KeepsThoseOfTheEmployers()
        {
            // Two authorisations share physical employer 2 but carry different logical employer
            // strings. Only the one for "4,5" must come back, with every field as posted.
            int id = await Authorize(2, "4,5", 1, "20240131");
            await Authorize(2, "6", 1, "20240131");
            FirstAuthListResult row = (await api.FirstAuth_GetList(2, "4,5")).Single();
            Assert.Equal((id, 2, "4,5", "20240131"), (row.Id, row.PhysicalEmployerId, row.LogicalEmployerIds, row.PayrollDate));
        }

        [Fact]
        public async Task FirstAuth_GetDetailList_KeepsThoseOfThePaymentTypeAndDate()
        {
            // The same payment type 33 is used on two dates. The list for 20240229 must keep only
            // the first authorisation.
            int id = await Authorize(3, "4", 33, "20240229");
            await Authorize(3, "4", 33, "20240331");
            FirstAuthDetailListResult row = (await api.FirstAuth_GetDetailList(33, "20240229")).Single();
            Assert.Equal((id, 33, "20240229"), (row.Id, row.PaymentTypeId, row.PayrollDate));
        }

        [Fact]
        public async Task FirstAuth_GetAuthDetail()
        {
            int id = await Authorize(4, "7,8", 44, "20240430");
            // The detail comes back as a list even for one Id, hence Single().
            AuthDetailListResult row = (await api.FirstAuth_GetAuthDetail(id)).Single();
            Assert.Equal((id, 4, "7,8", 44), (row.Id, row.PhysicalEmployerId, row.LogicalEmployerIds, row.PaymentTypeId));
        }

        [Fact]
        public async Task FirstAuth_UnAuthorize()
        {
            int id = await Authorize(5, "4", 1, "20240131");
            Assert.True((await api.FirstAuth_UnAuthorize(new UnAuthorizeRequest { Id = id })).Success);
            // After withdrawal, the detail list for that Id is empty; the call does not throw.
            Assert.Empty(await api.FirstAuth_GetAuthDetail(id));
        }

        [Fact]
        public async Task ManualTransaction_Create()
        {
            // Logical employer 101 is this test's own key. Asking for just the Id column is enough
            // for Has to find the new row.
            int id = await CreateTransaction(101);
            Assert.True(Has(await api.ManualTransaction_GetFilteredList(101, "Id", "all"), id));
        }

        [Fact]
        public async Task ManualTransaction_Load()
        {
            ICommandResult result = await api.ManualTransaction_Load(new LoadManualTransactionsRequest { ManualTransactions = new List<CreateManualTransactionRequest> { Transaction(102), Transaction(102) } });
            // Data carries the count of loaded items. A whole JSON number reads into an object as
            // a long, hence 2L rather than 2.
            Assert.Equal(2L, result.Data);
            // Both loaded items share logical employer 102, so that employer's list must hold
            // exactly these two rows and no others.
            Assert.Equal(2, (await api.ManualTransaction_GetFilteredList(102, "Id", "all")).Rows.Count);
        }

        [Fact]
        public async Task ManualTransaction_Get()
        {
            // A date other than the helper's default shows that the payroll date is stored as
            // given, not replaced.
            int id = await CreateTransaction(103, "20240229");
            ManualTransactionResult row = await api.ManualTransaction_Get(id);
            Assert.Equal((id, 3, 103, "20240229", 9, 12.5m), (row.Id, row.PhysicalEmployerId, row.LogicalEmployerId, row.PayrollDate, row.SchemeId, row.Amount));
        }

        [Fact]
        public async Task ManualTransaction_GetFilteredList_HasExactlyTheAskedColumns()
        {
            int id = await CreateTransaction(104);
            // Logical employer 105 adds a row that the filter for 104 must drop.
            await CreateTransaction(105);
            DataTable table = await api.ManualTransaction_GetFilteredList(104, "Amount,Id", "all");
            // The columns follow the order asked, Amount then Id, and no other column appears.
            Assert.Equal(new[] { "Amount", "Id" }, table.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            // The decimal 12.5 reads back as a double and the Id as a long, the types the table
            // gives to JSON numbers. Order matters too: Amount's value comes before Id's.
            Assert.Equal(new object[] { 12.5, (long)id }, table.Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public async Task ManualTransaction_Update()
        {
            int id = await CreateTransaction(106);
            // Only Id and Amount are set in the update, and only the Amount is checked afterwards.
            Assert.True((await api.ManualTransaction_Update(new UpdateManualTransactionRequest { Id = id, Amount = 7.25m })).Success);
            Assert.Equal(7.25m, (await api.ManualTransaction_Get(id)).Amount);
        }

        [Fact]
        public async Task ManualTransaction_Delete()
        {
            int id = await CreateTransaction(107);
            Assert.True((await api.ManualTransaction_Delete(new DeleteManualTransactionRequest { Id = id })).Success);
            // After the delete, the row is gone from its logical employer's list.
            Assert.False(Has(await api.ManualTransaction_GetFilteredList(107, "Id", "all"), id));
        }

        [Fact]
        public async Task PaymentEnquiry_GetSummary_GivesThePaymentsAsData()
        {
            int id = await Authorize(6, "4", 1, "20240531");
            await Authorize(6, "4", 1, "20240630");
            // Of the two authorisations for employer 6, only the one dated 20240531 matches the
            // request.
            ICommandResult result = await api.PaymentEnquiry_GetSummary(new PaymentEnquirySummaryListRequest { PhysicalEmployerId = 6, PayrollDate = "20240531" });
            // Data arrives as a JSON array (JArray) rather than a typed list, so the Id is read
            // from the single item's JSON and cast to int.
            Assert.Equal(id, (int)Assert.IsType<JArray>(result.Data).Single()["Id"]);
        }

        [Fact]
        public async Task PaymentEnquiry_GetSummaryItem()
        {
            int id = await Authorize(7, "4", 1, "20240731");
            // A summary item is read by the Id of the authorisation it stands for.
            PaymentEnquirySummaryResult item = await api.PaymentEnquiry_GetSummaryItem(id);
            Assert.Equal((id, 7, "20240731"), (item.Id, item.PhysicalEmployerId, item.PayrollDate));
        }

        [Fact]
        public async Task PaymentEnquiry_GetDetail()
        {
            int id = await Authorize(8, "4", 88, "20240831");
            // The detail list for one authorisation Id must hold exactly that authorisation, with
            // its payment type 88 and date.
            PaymentEnquiryDetailListResult row = (await api.PaymentEnquiry_GetDetail(id)).Single();
            Assert.Equal((id, 88, "20240831"), (row.Id, row.PaymentTypeId, row.PayrollDate));
        }

        [Fact]
        public async Task Reports_TextRoute_GivesTheText()
        {
            // The text route returns the report name followed by its arguments, separated by
            // spaces: FundingByTp, 3, 4,5 and 20240131.
            Assert.Equal("FundingByTp 3 4,5 20240131", await api.Reports_FundingByTp(3, "4,5", "20240131"));
        }

        [Fact]
        public async Task Reports_FileRoute_GivesTheBodyBytes()
        {
            // The Xlsx call returns the raw body bytes. They are decoded here as UTF-8 only so
            // they can be compared with the expected text.
            Assert.Equal("SchemeList 9", Encoding.UTF8.GetString(await api.Reports_SchemeListXlsx(9)));
        }

        [Fact]
        public async Task Scheme_Create()
        {
            int id = await CreateScheme(201, 1);
            // Employer 201 appears in no other test, so its list must hold only this scheme.
            Assert.Equal(id, (await api.Scheme_GetFilteredList(201, "all")).Single().Id);
        }

        [Fact]
        public async Task Scheme_Get()
        {
            int id = await CreateScheme(202, 2);
            SchemeResult scheme = await api.Scheme_Get(id);
            // Every posted field, including the contact, must read back unchanged by Id.
            Assert.Equal((id, 202, 2, "Health cover", "Pat Lee"), (scheme.Id, scheme.EmployerId, scheme.ThirdPartyId, scheme.Name, scheme.ContactName));
        }

        [Fact]
        public async Task Scheme_GetSchemeContact()
        {
            int id = await CreateScheme(203, 3);
            SchemeContactResult contact = await api.Scheme_GetSchemeContact(id);
            // The contact call returns only the Id and the contact name.
            Assert.Equal((id, "Pat Lee"), (contact.Id, contact.ContactName));
        }

        [Fact]
        public async Task Scheme_GetFilteredList_KeepsThoseOfTheEmployer()
        {
            int id = await CreateScheme(204, 4);
            // Both schemes share third party 4 but have different employers. The list for employer
            // 204 must keep only its own scheme.
            await CreateScheme(205, 4);
            Assert.Equal(id, (await api.Scheme_GetFilteredList(204, "all")).Single().Id);
        }

        [Fact]
        public async Task Scheme_Update()
        {
            int id = await CreateScheme(206, 6);
            // ContactName is left unset in this update; only the new Name is checked afterwards.
            Assert.True((await api.Scheme_Update(new UpdateSchemeRequest { Id = id, EmployerId = 206, ThirdPartyId = 7, Name = "Dental" })).Success);
            Assert.Equal("Dental", (await api.Scheme_Get(id)).Name);
        }

        [Fact]
        public async Task Scheme_Delete()
        {
            int id = await CreateScheme(207, 8);
            Assert.True((await api.Scheme_Delete(new DeleteSchemeRequest { Id = id })).Success);
            // Once its only scheme is deleted, employer 207's list is empty.
            Assert.Empty(await api.Scheme_GetFilteredList(207, "all"));
        }

        [Fact]
        public async Task ThirdParty_Create()
        {
            int id = await CreateThirdParty("Health Fund");
            // Third parties carry no employer key, so the list also holds other tests' third
            // parties. Contains is used here, not Single.
            Assert.Contains(await api.ThirdParty_GetFilteredList("all"), thirdParty => thirdParty.Id == id && thirdParty.Name == "Health Fund");
        }

        [Fact]
        public async Task ThirdParty_Get()
        {
            int id = await CreateThirdParty("Credit Union");
            Assert.Equal("Credit Union", (await api.ThirdParty_Get(id)).Name);
        }

        [Fact]
        public async Task ThirdParty_GetFilteredList_WithNoFilters_GivesEveryThirdParty()
        {
            int id = await CreateThirdParty("Listed");
            // A null filter must still produce a list that includes the new third party.
            Assert.Contains(await api.ThirdParty_GetFilteredList(null), thirdParty => thirdParty.Id == id);
        }

        [Fact]
        public async Task ThirdParty_GetUnScheduledList_LeavesOutThoseWithAScheme()
        {
            int scheduled = await CreateThirdParty("Scheduled");
            int unScheduled = await CreateThirdParty("Unscheduled");
            // Only the first third party gets a scheme, so it must drop out of the unscheduled
            // list while the second stays in.
            await CreateScheme(208, scheduled);
            // Other tests' third parties can appear in this list too, so only membership of these
            // two Ids is checked.
            List<int> ids = (await api.ThirdParty_GetUnScheduledList()).Select(thirdParty => thirdParty.Id).ToList();
            Assert.Contains(unScheduled, ids);
            Assert.DoesNotContain(scheduled, ids);
        }

        [Fact]
        public async Task ThirdParty_Update()
        {
            int id = await CreateThirdParty("Old name");
            Assert.True((await api.ThirdParty_Update(new UpdateThirdPartyRequest { Id = id, Name = "New name" })).Success);
            Assert.Equal("New name", (await api.ThirdParty_Get(id)).Name);
        }

        [Fact]
        public async Task ThirdParty_Delete()
        {
            int id = await CreateThirdParty("Gone");
            Assert.True((await api.ThirdParty_Delete(new DeleteThirdPartyRequest { Id = id })).Success);
            Assert.DoesNotContain(await api.ThirdParty_GetFilteredList("all"), thirdParty => thirdParty.Id == id);
        }

        [Fact]
        public async Task Transaction_GetFilteredList_KeepsThoseOfTheEmployersAndDate()
        {
            int first = await CreateTransaction(111, "20240331");
            int second = await CreateTransaction(112, "20240331");
            await CreateTransaction(113, "20240331");
            // Of the four rows, the third has another logical employer and the fourth another
            // date. Only the first two match the query.
            await CreateTransaction(111, "20240430");
            DataTable table = await api.Transaction_GetFilteredList(3, "111,112", "20240331", "Id", "all");
            // Assert.Equal compares the sequences in order, so the rows must come back in creation
            // order: first, then second.
            Assert.Equal(new object[] { (long)first, (long)second }, table.Rows.Cast<DataRow>().Select(row => row["Id"]));
        }

        [Fact]
        public async Task Transaction_Update()
        {
            int id = await CreateTransaction(114);
            // The update goes through the Transaction call but is read back through
            // ManualTransaction_Get. The test therefore shows both calls reach the same stored
            // row.
            Assert.True((await api.Transaction_Update(new UpdateTransactionRequest { Id = id, Amount = 8.5m })).Success);
            Assert.Equal(8.5m, (await api.ManualTransaction_Get(id)).Amount);
        }

        [Fact]
        public async Task Transaction_Delete()
        {
            int id = await CreateTransaction(115);
            // Deleted through the Transaction call, then checked through the ManualTransaction
            // list for logical employer 115.
            Assert.True((await api.Transaction_Delete(new DeleteTransactionRequest { Id = id })).Success);
            Assert.False(Has(await api.ManualTransaction_GetFilteredList(115, "Id", "all"), id));
        }

        [Fact]
        public async Task TransactionComment_Create()
        {
            // No transaction 121 is created first; the comment is keyed by that number alone.
            int id = NewId(await api.TransactionComment_Create(new CreateTransactionCommentRequest { TransactionId = 121, Comment = "Paid late" }));
            Assert.Equal((id, "Paid late"), (await api.TransactionComment_GetList(121)).Select(comment => (comment.Id, comment.Comment)).Single());
        }

        [Fact]
        public async Task TransactionComment_GetList_KeepsThoseOfTheTransaction()
        {
            await api.TransactionComment_Create(new CreateTransactionCommentRequest { TransactionId = 122, Comment = "First" });
            // The comment on transaction 123 must not appear in transaction 122's list.
            await api.TransactionComment_Create(new CreateTransactionCommentRequest { TransactionId = 123, Comment = "Other" });
            Assert.Equal("First", (await api.TransactionComment_GetList(122)).Single().Comment);
        }

        [Fact]
        public async Task TransactionComment_Delete()
        {
            int id = NewId(await api.TransactionComment_Create(new CreateTransactionCommentRequest { TransactionId = 124, Comment = "Wrong" }));
            Assert.True((await api.TransactionComment_Delete(new DeleteTransactionCommentRequest { Id = id })).Success);
            // After the delete, transaction 124 has no comments left.
            Assert.Empty(await api.TransactionComment_GetList(124));
        }
    }
}
