/*
 * One payment summary item read by Id, with its employer and payroll date.
 */
namespace Integrate.ThirdParty.WebApi.DTO.PaymentEnquiry.Results
{
    public class PaymentEnquirySummaryResult
    {
        public int Id { get; set; }
        public int PhysicalEmployerId { get; set; }
        public string PayrollDate { get; set; }
    }
}
