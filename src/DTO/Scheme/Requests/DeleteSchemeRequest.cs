/*
 * Carries only the Id of the scheme to remove.
 */
namespace Integrate.ThirdParty.WebApi.DTO.Scheme.Requests
{
    public class DeleteSchemeRequest
    {
        public int Id { get; set; }
    }
}
