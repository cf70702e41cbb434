using System.ComponentModel;
using System.IO;
using System.Windows;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.ElteTix.Properties
{
    /// <summary>
    /// Settings every embossing line has: its place on the design, whether it is printed, and
    /// its offset on the tag (embosser positions).
    /// </summary>
    [NotifyPropertyChanged]
    public class ElteTixBaseProperties : NotifyPropertyChangedTransparentProxyBase
    {
        private bool doNotPrint;
        private Point origin;
        private int horizontalOffset;
        private int verticalOffset;

        public ElteTixBaseProperties()
        {
            IsDirtyFilter.Add("Origin");
        }

        [LocalizedDescription("PropertiesDictionary.DescDoNotPrint")]
        [LocalizedDisplayName("PropertiesDictionary.NameDoNotPrint")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        public bool DoNotPrint
        {
            get { return doNotPrint; }
            set
            {
                if (doNotPrint == value) return;
                doNotPrint = value;
                OnPropertyChanged("DoNotPrint");
            }
        }

        [Browsable(false)]
        public Point Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        [LocalizedDescription("PropertiesDictionary.DescOffsetX")]
        [LocalizedDisplayName("PropertiesDictionary.NameOffsetX")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        public int HorizontalOffset
        {
            get { return horizontalOffset; }
            set
            {
                if (horizontalOffset == value) return;
                horizontalOffset = value;
                OnPropertyChanged("HorizontalOffset");
            }
        }

        [LocalizedDescription("PropertiesDictionary.DescOffsetY")]
        [LocalizedDisplayName("PropertiesDictionary.NameOffsetY")]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        public int VerticalOffset
        {
            get { return verticalOffset; }
            set
            {
                if (verticalOffset == value) return;
                verticalOffset = value;
                OnPropertyChanged("VerticalOffset");
            }
        }

        public virtual void SetupShapeBindings(object target)
        {
        }

        /// <summary>
        /// Fixed layout: the print flag, the origin, then the two offsets; Decode reads them in the
        /// same order.
        /// </summary>
        public virtual void Encode(BinaryWriter writer)
        {
            writer.Write(DoNotPrint);
            writer.Write(Origin.X);
            writer.Write(Origin.Y);
            writer.Write(HorizontalOffset);
            writer.Write(VerticalOffset);
        }

        public virtual void Decode(BinaryReader reader, ElteTixBaseProperties properties)
        {
            properties.DoNotPrint = reader.ReadBoolean();
            var x = reader.ReadDouble();
            var y = reader.ReadDouble();
            properties.Origin = new Point(x, y);
            properties.HorizontalOffset = reader.ReadInt32();
            properties.VerticalOffset = reader.ReadInt32();
        }
    }
}
