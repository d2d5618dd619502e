using System;
using System.Collections.Generic;
using System.Linq;

namespace Zaltetor.DTOs.Interventions
{
    /// <summary>
    /// Intervention for batched installation failures that allows granular per-item decisions.
    /// This enables users to retry or skip individual failed items without restarting the entire operation.
    /// </summary>
    public class BatchedInstallationErrorIntervention : AUserIntervention<BatchedInterventionResponse>
    {
        /// <summary>
        /// Gets the step name where the error occurred
        /// </summary>
        public string StepName { get; }

        /// <summary>
        /// Gets the step number in the installation process
        /// </summary>
        public int StepNumber { get; }

        /// <summary>
        /// Gets the total number of steps in the installation process
        /// </summary>
        public int TotalSteps { get; }

        /// <summary>
        /// Gets a description of the batched operation (e.g., "Patching 47 files", "Metadata Creation", "Building BSAs")
        /// </summary>
        public string BatchDescription { get; }

        /// <summary>
        /// Gets the list of errors that occurred during batch processing
        /// </summary>
        public IReadOnlyList<BatchedErrorItem> Errors { get; }

        /// <summary>
        /// Gets the total number of items in the batch (including successful ones)
        /// </summary>
        public int TotalItems { get; }

        /// <summary>
        /// Gets the count of failed items
        /// </summary>
        public int FailedItems => Errors.Count;

        /// <summary>
        /// Gets the count of successfully completed items
        /// </summary>
        public int SucceededItems => TotalItems - FailedItems;

        /// <summary>
        /// Gets the timestamp when the error occurred
        /// </summary>
        public DateTime Timestamp { get; }

        /// <summary>
        /// Gets whether all failed items can be skipped
        /// </summary>
        public bool AllCanSkip => Errors.All(e => e.CanSkip);

        /// <summary>
        /// Gets whether any failed items can be skipped
        /// </summary>
        public bool AnyCanSkip => Errors.Any(e => e.CanSkip);

        /// <summary>
        /// SucceededItems is TotalItems minus the error count, e.g. 47 items with 3 errors gives
        /// 44; totalItems is taken as given.
        /// </summary>
        public BatchedInstallationErrorIntervention(
            string stepName,
            int stepNumber,
            int totalSteps,
            string batchDescription,
            IEnumerable<BatchedErrorItem> errors,
            int totalItems)
        {
            StepName = stepName;
            StepNumber = stepNumber;
            TotalSteps = totalSteps;
            BatchDescription = batchDescription;
            // ToList enumerates the source once and copies it, so later changes to that source do
            // not alter Errors.
            Errors = errors.ToList().AsReadOnly();
            TotalItems = totalItems;
            // Local time at construction, printed later by GetFormattedDetails.
            Timestamp = DateTime.Now;

            // An empty batch is refused; otherwise AllCanSkip would be true for nothing and
            // SubmitResponses could finish with no decisions.
            if (Errors.Count == 0)
            {
                throw new ArgumentException("BatchedInstallationErrorIntervention requires at least one error", nameof(errors));
            }
        }

        /// <summary>
        /// Sets all failed items to retry
        /// </summary>
        public void RetryAll()
        {
            // Retry never fails SetResponse, so this always succeeds and overwrites earlier
            // per-item choices.
            foreach (var error in Errors)
            {
                error.SetResponse(InterventionResponse.Retry);
            }
        }

        /// <summary>
        /// Sets all failed items to skip (items that cannot be skipped are retried)
        /// </summary>
        public void SkipAllFailed()
        {
            foreach (var error in Errors)
            {
                // Non-skippable items fall back to Retry so SetResponse never throws midway and
                // leaves the batch half updated.
                error.SetResponse(error.CanSkip ? InterventionResponse.Skip : InterventionResponse.Retry);
            }
        }

        /// <summary>
        /// Sets the response for a specific error item
        /// </summary>
        public void SetItemResponse(Guid itemId, InterventionResponse response)
        {
            // Ids come from BatchedErrorItem, so an id from another batch is not found and throws.
            var error = Errors.FirstOrDefault(e => e.Id == itemId);
            if (error == null)
            {
                throw new ArgumentException($"No error found with ID {itemId}", nameof(itemId));
            }
            error.SetResponse(response);
        }

        /// <summary>
        /// Submits all item responses and completes the intervention
        /// </summary>
        public void SubmitResponses()
        {
            // Validate all items have responses set
            var unsetItems = Errors.Where(e => e.Response == null).ToList();
            // All or nothing: on throw no item changes and Finish is not called, so the user can
            // fill in the missing answers.
            if (unsetItems.Any())
            {
                throw new InvalidOperationException(
                    $"Cannot submit: {unsetItems.Count} items have no response set. " +
                    $"Items: {string.Join(", ", unsetItems.Select(e => e.ItemDescription))}");
            }

            // Build response dictionary
            var responses = Errors.ToDictionary(e => e.Id, e => e.Response!.Value);
            // Every item has a value by now, so the dictionary holds exactly one entry per error
            // id.
            var response = BatchedInterventionResponse.WithResponses(responses);

            Finish(response);
        }

        /// <summary>
        /// Aborts the entire batch operation
        /// </summary>
        public void Abort()
        {
            // Abort carries no per-item entries; readers should check IsAborted before
            // ItemResponses.
            Finish(BatchedInterventionResponse.Aborted());
        }

        /// <summary>
        /// Gets a summary of the batch failure for display
        /// </summary>
        public string GetSummary()
        {
            // For example "3 of 47 items failed".
            return $"{FailedItems} of {TotalItems} items failed";
        }

        /// <summary>
        /// Gets formatted error details for logging
        /// </summary>
        public string GetFormattedDetails()
        {
            var details = new List<string>
            {
                "Batched Installation Error Report",
                "================================",
                $"Timestamp: {Timestamp:yyyy-MM-dd HH:mm:ss}",
                $"Step: {StepName} ({StepNumber}/{TotalSteps})",
                $"Operation: {BatchDescription}",
                $"Summary: {GetSummary()}",
                "",
                "Errors:"
            };

            // Numbering is 1-based, e.g. "--- Error 1 of 3 ---".
            for (int i = 0; i < Errors.Count; i++)
            {
                var error = Errors[i];
                details.Add("");
                details.Add($"--- Error {i + 1} of {Errors.Count} ---");
                details.Add($"Item: {error.ItemDescription}");
                // Optional lines are left out when empty or null rather than printed blank.
                if (!string.IsNullOrEmpty(error.FilePath))
                {
                    details.Add($"File: {error.FilePath}");
                }
                details.Add($"Error Type: {error.ErrorType}");
                details.Add($"Message: {error.ErrorMessage}");
                if (!string.IsNullOrEmpty(error.InnerExceptionMessage))
                {
                    details.Add($"Inner Exception: {error.InnerExceptionMessage}");
                }
                details.Add($"Can Skip: {error.CanSkip}");
                if (!string.IsNullOrEmpty(error.StackTrace))
                {
                    details.Add("Stack Trace:");
                    details.Add(error.StackTrace);
                }
            }

            // Environment.NewLine gives the platform's line endings for log files.
            return string.Join(Environment.NewLine, details);
        }
    }
}
