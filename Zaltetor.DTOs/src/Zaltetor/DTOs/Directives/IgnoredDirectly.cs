/*
 * Directive with no fields beyond the common ones; its type alone carries the meaning.
 */
namespace Zaltetor.DTOs.Directives;

public class IgnoredDirectly : Directive;
