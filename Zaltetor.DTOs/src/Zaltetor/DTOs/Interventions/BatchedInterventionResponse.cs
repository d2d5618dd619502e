using System;
using System.Collections.Generic;
using System.Linq;

namespace Zaltetor.DTOs.Interventions
{
    /// <summary>
    /// Response to a batched installation error intervention, containing per-item decisions.
    /// </summary>
    public class BatchedInterventionResponse
    {
        /// <summary>
        /// Gets whether the operation was aborted
        /// </summary>
        public bool IsAborted { get; }

        /// <summary>
        /// Gets the responses for each item in the batch
        /// </summary>
        public IReadOnlyDictionary<Guid, InterventionResponse> ItemResponses { get; }

        /// <summary>
        /// Private so instances come only from Aborted or WithResponses; the dictionary reference
        /// is stored as passed.
        /// </summary>
        private BatchedInterventionResponse(bool isAborted, Dictionary<Guid, InterventionResponse> itemResponses)
        {
            IsAborted = isAborted;
            ItemResponses = itemResponses;
        }

        /// <summary>
        /// Creates an aborted response (user aborts entire operation)
        /// </summary>
        public static BatchedInterventionResponse Aborted()
        {
            // Empty map: ItemsToRetry and ItemsToSkip yield nothing and GetResponseForItem returns
            // null for every id.
            return new BatchedInterventionResponse(true, new Dictionary<Guid, InterventionResponse>());
        }

        /// <summary>
        /// Creates a response with per-item decisions
        /// </summary>
        public static BatchedInterventionResponse WithResponses(Dictionary<Guid, InterventionResponse> responses)
        {
            // IsAborted stays false even if some items hold Abort; those entries appear in neither
            // ItemsToRetry nor ItemsToSkip.
            return new BatchedInterventionResponse(false, responses);
        }

        /// <summary>
        /// Gets the list of item IDs that should be retried
        /// </summary>
        public IEnumerable<Guid> ItemsToRetry => 
            ItemResponses.Where(kvp => kvp.Value == InterventionResponse.Retry).Select(kvp => kvp.Key);

        /// <summary>
        /// Gets the list of item IDs that should be skipped
        /// </summary>
        public IEnumerable<Guid> ItemsToSkip => 
            ItemResponses.Where(kvp => kvp.Value == InterventionResponse.Skip).Select(kvp => kvp.Key);

        /// <summary>
        /// Gets the response for a specific item
        /// </summary>
        public InterventionResponse? GetResponseForItem(Guid itemId)
        {
            // Null means the id has no entry, as opposed to a recorded decision.
            return ItemResponses.TryGetValue(itemId, out var response) ? response : null;
        }
    }
}
