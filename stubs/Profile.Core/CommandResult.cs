// A small working replacement of the maker's Profile.Core library, written from its callers in src/.
namespace Profile.Core.Domain.Commands
{
    /// <summary>
    /// ICommandResult with setters, so that a service's JSON answer reads into it.
    /// </summary>
    public class CommandResult : ICommandResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
}
