/*
 * Adds a text comment to the transaction named by its Id number.
 */
namespace Integrate.ThirdParty.WebApi.DTO.TransactionComment.Requests
{
    public class CreateTransactionCommentRequest
    {
        public int TransactionId { get; set; }
        public string Comment { get; set; }
    }
}
