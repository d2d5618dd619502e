using Zaltetor.Paths;

namespace Zaltetor.DTOs.Interventions
{
    /// <summary>
    /// Represents the response to a user intervention
    /// </summary>
    public enum InterventionResponse
    {
        /// <summary>
        /// Retry the operation
        /// </summary>
        Retry,
        
        /// <summary>
        /// Skip this item and continue
        /// </summary>
        Skip,
        
        /// <summary>
        /// Abort the entire operation
        /// </summary>
        Abort
    }
}
