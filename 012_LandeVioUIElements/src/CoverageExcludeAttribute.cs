using System;

/// <summary>
///	To ignore classes/methods for coverage if needed
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public sealed class CoverageExcludeAttribute : Attribute
{
}
