/*
 * Wraps one IMBossShape and forwards create, delete, select, unselect and visibility to it, so
 * callers work with the behavior while the shape does the work. The constructor rejects a null
 * shape, and Shape has a private setter, so the wrapped shape stays the same for the behavior's
 * lifetime.
 */
using System;
using System.Windows;
using LandeVio.UI.ElteTix.Shapes;

namespace LandeVio.UI.ElteTix.Behaviors
{
    public sealed class ElteTixBehavior : IMBossBehavior
    {
        private IMBossShape shape;

        public ElteTixBehavior(IMBossShape shape)
        {
            if (shape == null)
            {
                throw new ArgumentNullException("shape");
            }
            Shape = shape;
        }

        public void Create()
        {
            Shape.Create();
        }

        public void Delete()
        {
            Shape.Delete();
        }

        public void Select()
        {
            Shape.Select();
        }

        public void Unselect()
        {
            Shape.Unselect();
        }

        public Visibility Visibility
        {
            get
            {
                return Shape.Visibility;
            }
            set
            {
                Shape.Visibility = value;
            }
        }

        public IMBossShape Shape
        {
            get
            {
                return shape;
            }
            private set
            {
                shape = value;
            }
        }
    }
}
