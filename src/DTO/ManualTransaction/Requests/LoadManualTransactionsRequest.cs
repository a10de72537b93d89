using System.Collections.Generic;

namespace Integrate.ThirdParty.WebApi.DTO.ManualTransaction.Requests
{
    /// <summary>
    /// Wraps a list of manual transactions that are sent together in one post.
    /// </summary>
    public class LoadManualTransactionsRequest
    {
        public List<CreateManualTransactionRequest> ManualTransactions { get; set; }
    }
}
