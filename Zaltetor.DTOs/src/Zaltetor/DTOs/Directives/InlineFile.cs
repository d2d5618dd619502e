/*
 * Directive that names stored data by SourceDataID besides the common target fields.
 */
using Zaltetor.Paths;

namespace Zaltetor.DTOs.Directives;

public class InlineFile : Directive
{
    public RelativePath SourceDataID { get; set; }
}
