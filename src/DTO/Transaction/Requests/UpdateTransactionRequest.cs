/*
 * Sets a new amount on the transaction that has the given Id.
 */
namespace Integrate.ThirdParty.WebApi.DTO.Transaction.Requests
{
    public class UpdateTransactionRequest
    {
        public int Id { get; set; }
        public decimal Amount { get; set; }
    }
}
