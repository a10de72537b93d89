/*
 * Carries a third party's Id together with the new name to set.
 */
namespace Integrate.ThirdParty.WebApi.DTO.ThirdParty.Requests
{
    public class UpdateThirdPartyRequest
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
