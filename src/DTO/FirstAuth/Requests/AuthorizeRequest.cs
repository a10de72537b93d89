/*
 * Posted to authorise one payroll date's payment of a type for comma-separated logical employers.
 */
namespace Integrate.ThirdParty.WebApi.DTO.FirstAuth.Requests
{
    public class AuthorizeRequest
    {
        public int PhysicalEmployerId { get; set; }
        public string LogicalEmployerIds { get; set; }
        public int PaymentTypeId { get; set; }
        public string PayrollDate { get; set; }
    }
}
