using System;

namespace Zaltetor.DTOs.Interventions
{
    /// <summary>
    /// Intervention for installation processing failures that allows retry or skip decisions.
    /// This provides granular control over individual failures during installation.
    /// </summary>
    public class InstallationErrorIntervention : AUserIntervention<InterventionResponse>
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
        /// Gets a description of the operation that failed
        /// </summary>
        public string OperationDescription { get; }

        /// <summary>
        /// Gets the exception that occurred
        /// </summary>
        public Exception Exception { get; }

        /// <summary>
        /// Gets the file path being processed when the error occurred (if applicable)
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// Gets whether this individual item can be skipped
        /// </summary>
        public bool CanSkip { get; }

        /// <summary>
        /// Gets the timestamp when the error occurred
        /// </summary>
        public DateTime Timestamp { get; }

        /// <summary>
        /// canSkip defaults to false, so callers must opt in before Skip is allowed.
        /// </summary>
        public InstallationErrorIntervention(
            string stepName,
            int stepNumber,
            int totalSteps,
            string operationDescription,
            Exception exception,
            string filePath = null,
            bool canSkip = false)
        {
            StepName = stepName;
            StepNumber = stepNumber;
            TotalSteps = totalSteps;
            OperationDescription = operationDescription;
            Exception = exception;
            FilePath = filePath;
            CanSkip = canSkip;
            // Local time when the intervention is built, not when the exception was thrown.
            Timestamp = DateTime.Now;
        }

        /// <summary>
        /// Marks the intervention as requiring a retry
        /// </summary>
        public void Retry()
        {
            // Retry and Abort have no precondition; only Skip checks CanSkip.
            Finish(InterventionResponse.Retry);
        }

        /// <summary>
        /// Marks the intervention as requiring the item to be skipped
        /// </summary>
        public void Skip()
        {
            // Throws before Finish, so the intervention stays open and another choice can still be
            // made.
            if (!CanSkip)
            {
                throw new InvalidOperationException("This operation cannot be skipped");
            }
            Finish(InterventionResponse.Skip);
        }

        /// <summary>
        /// Marks the intervention as requiring the entire installation to be aborted
        /// </summary>
        public void Abort()
        {
            // Unlike Skip, this ends the whole installation, not just this item.
            Finish(InterventionResponse.Abort);
        }

        /// <summary>
        /// Gets the error type name for display
        /// </summary>
        public string ErrorType => Exception.GetType().Name;

        /// <summary>
        /// Gets the error message for display
        /// </summary>
        public string ErrorMessage => Exception.Message;

        /// <summary>
        /// Gets the stack trace for detailed error analysis
        /// </summary>
        public string StackTrace => Exception.StackTrace;

        /// <summary>
        /// Gets the inner exception details if available
        /// </summary>
        public string InnerExceptionMessage => Exception.InnerException?.Message;
    }
}
