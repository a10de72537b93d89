/*
 * A third party row of a filtered list: its Id and name.
 */
namespace Integrate.ThirdParty.WebApi.DTO.ThirdParty.Results
{
    public class ThirdPartyListResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
