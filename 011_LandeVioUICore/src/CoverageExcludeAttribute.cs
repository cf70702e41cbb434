/*
 * Marker attribute with no members that may be placed on any code element.
 */
using System;

[AttributeUsage(AttributeTargets.All)]
public sealed class CoverageExcludeAttribute : Attribute
{
}
