using System;

/// <summary>
/// Marks a field that a prefab instance overrides.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class PreFabOverrideAttribute : Attribute
{
}
