/*
 * State of one archived file: its index, path and a compression flag.
 */
using Zaltetor.Paths;

namespace Zaltetor.DTOs.BSA.FileStates;

public class BSAFile : AFile
{
    public bool FlipCompression { get; set; }

    public int Index { get; set; }

    public RelativePath Path { get; set; }
}
