using System;

namespace Zaltetor.DTOs.Interventions
{
    /// <summary>
    /// Represents an individual error item within a batched installation failure.
    /// </summary>
    public class BatchedErrorItem
    {
        /// <summary>
        /// Unique identifier for this error
        /// </summary>
        public Guid Id { get; }

        /// <summary>
        /// Description of what failed (e.g., "Extracting textures.bsa", "Patching MainFile.esp")
        /// </summary>
        public string ItemDescription { get; }

        /// <summary>
        /// The exception that occurred for this item
        /// </summary>
        public Exception Exception { get; }

        /// <summary>
        /// Optional file path related to this error
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// Whether this specific item can be skipped
        /// </summary>
        public bool CanSkip { get; }

        /// <summary>
        /// Response set by user for this item (null until user responds)
        /// </summary>
        public InterventionResponse? Response { get; private set; }

        /// <summary>
        /// Type of error (for grouping/UI display)
        /// </summary>
        public string ErrorType => Exception.GetType().Name;

        /// <summary>
        /// Error message for display
        /// </summary>
        public string ErrorMessage => Exception.Message;

        /// <summary>
        /// Stack trace for detailed analysis
        /// </summary>
        public string StackTrace => Exception.StackTrace;

        /// <summary>
        /// Inner exception if present
        /// </summary>
        public string InnerExceptionMessage => Exception.InnerException?.Message;

        /// <summary>
        /// Defaults to skippable, the reverse of InstallationErrorIntervention, where canSkip
        /// defaults to false.
        /// </summary>
        public BatchedErrorItem(
            string itemDescription,
            Exception exception,
            string filePath = null,
            bool canSkip = true)
        {
            // Each item gets a fresh id even when descriptions repeat; SetItemResponse and the
            // response dictionary key items by this id.
            Id = Guid.NewGuid();
            ItemDescription = itemDescription;
            Exception = exception;
            FilePath = filePath;
            CanSkip = canSkip;
        }

        /// <summary>
        /// Sets the response for this specific item
        /// </summary>
        public void SetResponse(InterventionResponse response)
        {
            // Only Skip is gated; Retry and Abort are always accepted. On throw the previous
            // Response is left unchanged.
            if (response == InterventionResponse.Skip && !CanSkip)
            {
                throw new InvalidOperationException($"Item '{ItemDescription}' cannot be skipped");
            }
            Response = response;
        }

        /// <summary>
        /// Clears the response for this item
        /// </summary>
        public void ClearResponse()
        {
            // Back to null, so SubmitResponses will refuse the batch until this item is answered
            // again.
            Response = null;
        }
    }
}
