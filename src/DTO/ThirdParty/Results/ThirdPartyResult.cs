/*
 * A single third party read back by Id: Id and name.
 */
namespace Integrate.ThirdParty.WebApi.DTO.ThirdParty.Results
{
    public class ThirdPartyResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
