/// <summary>
/// Provides compile-time Git information for the current build.
/// </summary>
internal class ThisAssembly
{
    /// <summary>
    /// All values are const, so any assembly that references them gets them copied in at its own
    /// compile time and must be rebuilt to pick up new ones. The numbers are strings and must be
    /// parsed before arithmetic. The fields restate one another and must agree: Tag is BaseTag, a
    /// dash, Commits, a dash and "g" plus Commit, as in "release-3.6" + "-21-g" + "00e49c56".
    /// Commit is the first eight characters of Sha. IsDirtyString is the lower-case text of
    /// IsDirty. Here SemVer.Patch matches Commits (21) on top of BaseVersion 3.6.0. SemVer.Source
    /// "Tag" shows the version came from that tag. With an empty Label, DashLabel is also empty, so
    /// the full version reads 3.6.21 with no pre-release suffix.
    /// </summary>
    public static class Git
    {
        /// <summary>
        /// Commit hash of the current build.
        /// </summary>
        public const string Commit = "00e49c56";
        /// <summary>
        /// SHA-1 hash of the current build.
        /// </summary>
        public const string Sha = "00e49c56ae3daca383dd730fd8bff7a86b88be6d";
        /// <summary>
        /// Date of the current build.
        /// </summary>
        public const string CommitDate = "2026-01-22T12:50:46-05:00";
        /// <summary>
        /// Number of commits ahead of HEAD of the current build.
        /// </summary>
        public const string Commits = "21";
        /// <summary>
        /// Tag of the current build.
        /// </summary>
        public const string Tag = "release-3.6-21-g00e49c56";
        /// <summary>
        /// Base tag of the current build.
        /// </summary>
        public const string BaseTag = "release-3.6";

        /// <summary>
        /// Repository URL of the current build.
        /// </summary>
        public const string RepositoryUrl = "https://code.example/dev/installer-fork";
        /// <summary>
        /// Branch of the current build.
        /// </summary>
        public const string Branch = "main";

        /// <summary>
        /// Indicates whether the repository had any pending changes, as a lower-case string representation of a bool.
        /// </summary>
        public const string IsDirtyString = "false";
        /// <summary>
        /// Indicates whether the repository had any pending changes.
        /// </summary>
        public const bool IsDirty = false;

        /// <summary>
        /// Git base tag info for the current build.
        /// </summary>
        public static class BaseVersion
        {
            /// <summary>
            /// Major release number.
            /// </summary>
            public const string Major = "3";
            /// <summary>
            /// Minor release number.
            /// </summary>
            public const string Minor = "6";
            /// <summary>
            /// Patch number on top of the <see cref="Major"/>.<see cref="Minor"/> release.
            /// </summary>
            public const string Patch = "0";
        }

        /// <summary>
        /// Git SemVer info for the current build.
        /// </summary>
        public static class SemVer
        {
            /// <summary>
            /// Major release number.
            /// </summary>
            public const string Major = "3";
            /// <summary>
            /// Minor release number.
            /// </summary>
            public const string Minor = "6";
            /// <summary>
            /// Patch number on top of the <see cref="Major"/>.<see cref="Minor"/> release.
            /// </summary>
            public const string Patch = "21";
            /// <summary>
            /// Pre-release label to append after the version core.
            /// </summary>
            public const string Label = "";
            /// <summary>
            /// Same as the <see cref="Label"/> but with added leading dash.
            /// </summary>
            public const string DashLabel = "";
            /// <summary>
            /// Source of semantic info.
            /// One of: None - no relevant info found, Tag - semver is inferred from git tag, Default - semver is inferred from default pre-release label.
            /// </summary>
            public const string Source = "Tag";

        }
    }
}
