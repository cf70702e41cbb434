/*
 * Two ways a wizard arranges its parts: stacked or side by side.
 */
namespace LandeVio.UI
{
    public enum WizardLayout
    {
        Stacked,
        SideBySide
    }
}
