/*
 * One detail row of an authorisation: employers covered, logical employers comma-separated,
 * payment type and date.
 */
namespace Integrate.ThirdParty.WebApi.DTO.FirstAuth.Results
{
    public class AuthDetailListResult
    {
        public int Id { get; set; }
        public int PhysicalEmployerId { get; set; }
        public string LogicalEmployerIds { get; set; }
        public int PaymentTypeId { get; set; }
        public string PayrollDate { get; set; }
    }
}
