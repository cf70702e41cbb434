using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using LandeVio.UI.Designer.Shapes;

namespace LandeVio.UI.Designer.Containers
{
    /// <summary>
    /// A group of elements moved as one: the members' shapes are moved into the group's own
    /// canvas (positions relative to the group) and back onto the design canvas when ungrouped,
    /// shifted by how far the group was moved meanwhile.
    /// </summary>
    public sealed class GroupShape : SimpleRectangleBase, IGroupShape
    {
        private readonly Canvas _panel;
        private readonly List<IDesignerElement> _children = new List<IDesignerElement>();
        private readonly Dictionary<IDesignerElement, Point> _childOrigins = new Dictionary<IDesignerElement, Point>();
        private Point _groupOrigin;
        private IUnityContainer _iocContainer;

        public GroupShape(Point origin, IDesignerContext context)
            : base(SimpleRectangleBehaviors.Move)
        {
            _panel = new Canvas();
            InitializeComponent(CreateRectangle(), origin, context);
        }

        /// <summary>
        /// The rectangle drawn while creating makes way for the members' canvas.
        /// </summary>
        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();
            ContentControl.Content = _panel;
        }

        public IEnumerable<IDesignerElement> ChildElements
        {
            get { return _children; }
        }

        public override bool IsZeroSizeElement
        {
            get { return _children.Count == 0; }
        }

        protected override void InitializeIocContainer(IUnityContainer iocContainer)
        {
            base.InitializeIocContainer(iocContainer);
            _iocContainer = iocContainer;
        }

        /// <summary>
        /// Takes the elements into the group; ApplyChildren places them.
        /// </summary>
        public void AddToGroup(IEnumerable<IDesignerElement> elements)
        {
            foreach (var element in elements.Where(e => !_children.Contains(e)).ToList())
            {
                if (element.IsSelected)
                {
                    element.Unselect();
                }
                _children.Add(element);
                _childOrigins[element] = element.Shape.Origin;
                element.Shape.Group(_panel);
                element.IsSelectable = false;
            }
        }

        /// <summary>
        /// Moves the group to the members' top left corner, sizes it to their bounds and places
        /// each member relative to it.
        /// </summary>
        public void ApplyChildren()
        {
            if (_children.Count == 0)
            {
                return;
            }

            var left = _children.Min(e => _childOrigins[e].X);
            var top = _children.Min(e => _childOrigins[e].Y);
            var right = _children.Max(e => _childOrigins[e].X + e.Size.Width);
            var bottom = _children.Max(e => _childOrigins[e].Y + e.Size.Height);

            _groupOrigin = new Point(left, top);
            AdjustAndLockTopLeft(_groupOrigin);
            SetWidthHeight(right - left, bottom - top);

            foreach (var child in _children)
            {
                var origin = _childOrigins[child];
                child.Shape.AdjustTopLeft(new Point(origin.X - left, origin.Y - top));
            }
        }

        /// <summary>
        /// Puts the members back on the design canvas at their places, moved along with the group.
        /// </summary>
        public void RemoveAllFromGroup()
        {
            var dx = Origin.X - _groupOrigin.X;
            var dy = Origin.Y - _groupOrigin.Y;

            foreach (var child in _children)
            {
                var origin = _childOrigins[child];
                child.Shape.Ungroup(Canvas);
                child.Shape.AdjustAndLockTopLeft(new Point(origin.X + dx, origin.Y + dy));
                child.IsSelectable = true;
            }

            _children.Clear();
            _childOrigins.Clear();
        }

        /// <summary>
        /// After the group's own properties, the members follow as serialized elements with their
        /// absolute positions.
        /// </summary>
        public override void CopyTo(BinaryWriter writer)
        {
            base.CopyTo(writer);

            var dx = Origin.X - _groupOrigin.X;
            var dy = Origin.Y - _groupOrigin.Y;
            writer.Write(_children.Count);
            foreach (var child in _children)
            {
                var origin = _childOrigins[child];
                writer.Write(origin.X + dx);
                writer.Write(origin.Y + dy);
                var bytes = child.CopyTo();
                writer.Write(bytes.Length);
                writer.Write(bytes);
            }
        }

        public override void RestoreFrom(BinaryReader reader)
        {
            base.RestoreFrom(reader);

            var count = reader.ReadInt32();
            var members = new List<IDesignerElement>();
            for (int i = 0; i < count; i++)
            {
                var origin = new Point(reader.ReadDouble(), reader.ReadDouble());
                var bytes = reader.ReadBytes(reader.ReadInt32());
                var member = DesignerElement.RestoreFrom(bytes, _iocContainer);
                member.Shape.AdjustAndLockTopLeft(origin);
                members.Add(member);
            }

            AddToGroup(members);
            ApplyChildren();
        }
    }
}
