using System;
using System.IO;
using System.Windows;
using Microsoft.Practices.Unity;
using LandeVio.UI.ElteTix.Behaviors;
using LandeVio.UI.ElteTix.Properties;
using LandeVio.UI.ElteTix.Shapes;

namespace LandeVio.UI.ElteTix
{
    /// <summary>
    /// One line of an embossing design. Like the label designer's elements it owns a child Unity
    /// container in which its properties (by mode name) and itself are registered before its
    /// shape is resolved by mode name (ElteTixDesignerModule).
    /// </summary>
    public sealed class ElteTixElement : IMBossElement
    {
        private readonly ElteTixModes _mode;
        private IUnityContainer _container;
        private IMBossBehavior _behavior;
        private ElteTixBaseProperties _properties;
        private bool _disposed;

        public ElteTixElement(ElteTixModes mode, Point origin, IUnityContainer iocContainer)
        {
            _mode = mode;
            _container = iocContainer.CreateChildContainer();
            _container.RegisterInstance(origin);
            _container.RegisterInstance<IMBossElement>(this);

            _properties = _container.Resolve<ElteTixBaseProperties>(mode.ToString());
            _container.RegisterInstance(_properties);

            var shape = _container.Resolve<IMBossShape>(mode.ToString());
            _behavior = shape.GetBehavior<IMBossBehavior>();
            _behavior.Create();
        }

        public ElteTixModes Mode
        {
            get { return _mode; }
        }

        public IMBossShape Shape
        {
            get { return _behavior.Shape; }
        }

        public bool IsDirty
        {
            get { return Shape.IsDirty; }
            set { Shape.IsDirty = value; }
        }

        public bool DoNotPrint
        {
            get { return _properties.DoNotPrint; }
        }

        public int PosX
        {
            get { return _properties.HorizontalOffset; }
        }

        public int PosY
        {
            get { return _properties.VerticalOffset; }
        }

        public bool IsShowFieldCodes
        {
            get { return Shape.IsShowFieldCodes; }
            set { Shape.IsShowFieldCodes = value; }
        }

        public void Select()
        {
            _behavior.Select();
        }

        public void Unselect()
        {
            _behavior.Unselect();
        }

        public void Delete()
        {
            _behavior.Delete();
        }

        public void Undelete()
        {
            _behavior.Create();
        }

        public void SetOffset(int horizontal, int vertical)
        {
            _properties.HorizontalOffset = horizontal;
            _properties.VerticalOffset = vertical;
        }

        public void SetMaxLength(int length)
        {
            Shape.SetMaxLength(length);
        }

        public void IsVisible(bool visibility)
        {
            _behavior.Visibility = visibility ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// A new element of the other kind at the same place, keeping the print flag and offsets.
        /// </summary>
        public IMBossElement CopyAndChangeShape(ElteTixModes newMode)
        {
            var element = new ElteTixElement(newMode, Shape.Origin, _container.Parent);
            element._properties.DoNotPrint = _properties.DoNotPrint;
            element.SetOffset(PosX, PosY);
            element.SetMaxLength(Shape.GetMaxLength());
            element.IsShowFieldCodes = IsShowFieldCodes;
            return element;
        }

        /// <summary>
        /// Mode and origin, then the shape's properties.
        /// </summary>
        public void Encode(BinaryWriter writer)
        {
            writer.Write((int)_mode);
            writer.Write(Shape.Origin.X);
            writer.Write(Shape.Origin.Y);
            writer.Write(Shape.GetMaxLength());
            Shape.Encode(writer);
        }

        public byte[] CopyTo()
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream))
                {
                    Encode(writer);
                    writer.Flush();
                    return stream.ToArray();
                }
            }
        }

        public static IMBossElement RestoreFrom(byte[] data, IUnityContainer iocContainer)
        {
            using (var reader = new BinaryReader(new MemoryStream(data)))
            {
                return Decode(reader, iocContainer);
            }
        }

        public static IMBossElement Decode(BinaryReader reader, IUnityContainer iocContainer)
        {
            var mode = (ElteTixModes)reader.ReadInt32();
            var origin = new Point(reader.ReadDouble(), reader.ReadDouble());
            var maxLength = reader.ReadInt32();

            var element = new ElteTixElement(mode, origin, iocContainer);
            element.SetMaxLength(maxLength);
            element.Shape.Decode(reader);
            return element;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            Shape.Dispose();
            _behavior = null;
            _properties = null;
            _container.Dispose();
            _container = null;
        }
    }
}
