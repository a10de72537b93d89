/*
 * A scheme's Id together with just its contact name.
 */
namespace Integrate.ThirdParty.WebApi.DTO.Scheme.Results
{
    public class SchemeContactResult
    {
        public int Id { get; set; }
        public string ContactName { get; set; }
    }
}
