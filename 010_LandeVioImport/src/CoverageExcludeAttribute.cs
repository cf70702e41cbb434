/*
 * Declares a parameterless marker attribute that can be applied to any target.
 */
using System;

[AttributeUsage(AttributeTargets.All)]
public sealed class CoverageExcludeAttribute : Attribute {
    public CoverageExcludeAttribute() {
    }
}
