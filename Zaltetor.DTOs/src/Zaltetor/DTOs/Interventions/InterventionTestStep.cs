using System;

namespace Zaltetor.DTOs.Interventions
{
    /// <summary>
    /// Flags to test error handling in specific installation steps
    /// </summary>
    [Flags]
    public enum InterventionTestStep
    {
        /// <summary>
        /// One bit per step so steps combine with |, e.g. BuildBSAs | RemapMO2File = 36; None
        /// forces no errors.
        /// </summary>
        None = 0,
        InstallIncludedFiles = 1 << 0,
        WriteMetaFiles = 1 << 1,
        BuildBSAs = 1 << 2,
        GenerateZEditMerges = 1 << 3,
        ForcePortable = 1 << 4,
        RemapMO2File = 1 << 5,
    }
}
