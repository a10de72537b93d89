/*
 * Asks for the payment summary of one physical employer and payroll date.
 */
namespace Integrate.ThirdParty.WebApi.DTO.PaymentEnquiry.Requests
{
    public class PaymentEnquirySummaryListRequest
    {
        public int PhysicalEmployerId { get; set; }
        public string PayrollDate { get; set; }
    }
}
