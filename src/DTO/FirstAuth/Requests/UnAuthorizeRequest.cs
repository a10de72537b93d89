/*
 * Carries only the Id of the authorisation to withdraw.
 */
namespace Integrate.ThirdParty.WebApi.DTO.FirstAuth.Requests
{
    public class UnAuthorizeRequest
    {
        public int Id { get; set; }
    }
}
