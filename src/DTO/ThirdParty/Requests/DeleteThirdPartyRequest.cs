/*
 * Carries only the Id of the third party to remove.
 */
namespace Integrate.ThirdParty.WebApi.DTO.ThirdParty.Requests
{
    public class DeleteThirdPartyRequest
    {
        public int Id { get; set; }
    }
}
