/*
 * A row of authorisations listed by payment type and payroll date.
 */
namespace Integrate.ThirdParty.WebApi.DTO.FirstAuth.Results
{
    public class FirstAuthDetailListResult
    {
        public int Id { get; set; }
        public int PaymentTypeId { get; set; }
        public string PayrollDate { get; set; }
    }
}
