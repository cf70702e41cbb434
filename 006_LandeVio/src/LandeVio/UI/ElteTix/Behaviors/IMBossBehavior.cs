using System.Windows;
using LandeVio.UI.ElteTix.Shapes;

namespace LandeVio.UI.ElteTix.Behaviors
{
    /// <summary>
    /// Behavior for an ElteTix shape, including its visibility.
    /// </summary>
    public interface IMBossBehavior
    {
        void Create();

        void Delete();

        void Select();

        void Unselect();

        Visibility Visibility { get; set; }

        IMBossShape Shape { get; }
    }
}
