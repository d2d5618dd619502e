namespace Zaltetor.DTOs.JsonConverters;

/// <summary>
/// The name a type is known by in stored JSON.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class JsonNameAttribute(string name) : Attribute
{
    public string Name { get; } = name;
}
