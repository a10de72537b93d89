/*
 * One manual transaction read back by Id: the same fields as the create request, plus its Id.
 */
namespace Integrate.ThirdParty.WebApi.DTO.ManualTransaction.Results
{
    public class ManualTransactionResult
    {
        public int Id { get; set; }
        public int PhysicalEmployerId { get; set; }
        public int LogicalEmployerId { get; set; }
        public string PayrollDate { get; set; }
        public int SchemeId { get; set; }
        public decimal Amount { get; set; }
    }
}
