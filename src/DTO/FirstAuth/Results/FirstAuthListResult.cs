/*
 * A row of authorisations listed for a physical employer and its comma-separated logical
 * employers.
 */
namespace Integrate.ThirdParty.WebApi.DTO.FirstAuth.Results
{
    public class FirstAuthListResult
    {
        public int Id { get; set; }
        public int PhysicalEmployerId { get; set; }
        public string LogicalEmployerIds { get; set; }
        public string PayrollDate { get; set; }
    }
}
