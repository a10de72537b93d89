/*
 * One manual amount for a logical employer under a physical employer, scheme and payroll date such
 * as 20240131.
 */
namespace Integrate.ThirdParty.WebApi.DTO.ManualTransaction.Requests
{
    public class CreateManualTransactionRequest
    {
        public int PhysicalEmployerId { get; set; }
        public int LogicalEmployerId { get; set; }
        public string PayrollDate { get; set; }
        public int SchemeId { get; set; }
        public decimal Amount { get; set; }
    }
}
