// The resource classes live in the namespace LandeVio.UI.Core.Resources.Strings; files write
// Strings.General.X after importing only LandeVio.UI.Core.Resources, which does not bring the
// nested namespace into scope.
global using Strings = LandeVio.UI.Core.Resources.Strings;
