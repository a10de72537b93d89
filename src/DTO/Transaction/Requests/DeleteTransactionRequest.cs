/*
 * Carries only the Id of the transaction to remove from the service.
 */
namespace Integrate.ThirdParty.WebApi.DTO.Transaction.Requests
{
    public class DeleteTransactionRequest
    {
        public int Id { get; set; }
    }
}
