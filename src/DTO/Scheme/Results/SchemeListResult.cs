/*
 * A scheme row of a filtered list, carrying everything but the contact name.
 */
namespace Integrate.ThirdParty.WebApi.DTO.Scheme.Results
{
    public class SchemeListResult
    {
        public int Id { get; set; }
        public int EmployerId { get; set; }
        public int ThirdPartyId { get; set; }
        public string Name { get; set; }
    }
}
