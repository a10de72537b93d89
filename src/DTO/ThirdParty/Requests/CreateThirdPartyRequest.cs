/*
 * Creates a third party from a name; the new Id comes back as Data.
 */
namespace Integrate.ThirdParty.WebApi.DTO.ThirdParty.Requests
{
    public class CreateThirdPartyRequest
    {
        public string Name { get; set; }
    }
}
