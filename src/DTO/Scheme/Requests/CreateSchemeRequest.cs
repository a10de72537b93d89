/*
 * Creates a scheme for an employer under an existing third party's Id, with name and contact.
 */
namespace Integrate.ThirdParty.WebApi.DTO.Scheme.Requests
{
    public class CreateSchemeRequest
    {
        public int EmployerId { get; set; }
        public int ThirdPartyId { get; set; }
        public string Name { get; set; }
        public string ContactName { get; set; }
    }
}
