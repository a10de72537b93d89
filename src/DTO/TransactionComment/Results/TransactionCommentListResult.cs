/*
 * A comment row listed for one transaction: its own Id, the transaction's Id and the text.
 */
namespace Integrate.ThirdParty.WebApi.DTO.TransactionComment.Results
{
    public class TransactionCommentListResult
    {
        public int Id { get; set; }
        public int TransactionId { get; set; }
        public string Comment { get; set; }
    }
}
