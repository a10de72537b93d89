// A small working replacement of the maker's Profile.Core library, written from its callers in src/.
namespace Profile.Core.Domain.Commands
{
    /// <summary>
    /// The answer of a command the service ran: whether it succeeded, why not, and any value it
    /// gives back (a new Id, a count, or rows).
    /// </summary>
    public interface ICommandResult
    {
        bool Success { get; }
        string Message { get; }
        object Data { get; }
    }
}
