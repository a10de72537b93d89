/*
 * Carries only the Id of the manual transaction to remove.
 */
namespace Integrate.ThirdParty.WebApi.DTO.ManualTransaction.Requests
{
    public class DeleteManualTransactionRequest
    {
        public int Id { get; set; }
    }
}
