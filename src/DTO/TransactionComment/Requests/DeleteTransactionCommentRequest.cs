/*
 * Carries only the Id of the transaction comment to remove.
 */
namespace Integrate.ThirdParty.WebApi.DTO.TransactionComment.Requests
{
    public class DeleteTransactionCommentRequest
    {
        public int Id { get; set; }
    }
}
