/*
 * Carries an archive and the destination path for a user intervention whose response type is a
 * Hash; it stores both exactly as given.
 */
using Zaltetor.Hashing.xxHash64;
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Interventions
{
    public class ManualBlobDownload : AUserIntervention<Hash>
    {
        public Archive Archive { get;}
        public AbsolutePath Destination { get; }

        public ManualBlobDownload(Archive archive, AbsolutePath destination)
        {
            Archive = archive;
            Destination = destination;
        }
    }
}
