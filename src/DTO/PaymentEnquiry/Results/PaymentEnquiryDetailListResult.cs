/*
 * One detail row of a payment enquiry: the payment's Id, type and payroll date.
 */
namespace Integrate.ThirdParty.WebApi.DTO.PaymentEnquiry.Results
{
    public class PaymentEnquiryDetailListResult
    {
        public int Id { get; set; }
        public int PaymentTypeId { get; set; }
        public string PayrollDate { get; set; }
    }
}
