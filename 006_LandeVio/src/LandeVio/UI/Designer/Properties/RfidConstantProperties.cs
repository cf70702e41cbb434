using System.IO;
using System.Windows.Controls;
using LandeVio.UI.Interception;
using LandeVio.UI.Designer.Properties.Attributes;


namespace LandeVio.UI.Designer.Properties
{
    /// <summary>
    /// RFId constant shape properties.
    /// </summary>
    [NotifyPropertyChanged]
    public class RfidConstantProperties : RectangleProperties
    {
        #region Variables

        private TextBox rfidTextBox = null;
        /// <summary>
        /// Unlike the rectangle radii, this property is given an explicit default of string.Empty.
        /// </summary>
        private static readonly DesignerProperty<TextBox, string> textProperty = new DesignerProperty<TextBox, string>("Text", string.Empty, sel => sel.Text, (sel, val) => sel.Text = val); 

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        [LocalizedDisplayName("PropertiesDictionary.NameText")]
        [LocalizedDescription("PropertiesDictionary.DescText")]
        public string Text
        {
            get
            {
                return this.GetProperty(textProperty, rfidTextBox);
            }
            set
            {
                this.SetProperty(textProperty, rfidTextBox, value);
            }
        }

        /// <summary>
        /// Only a TextBox target replaces the stored box; every target still goes to the base so
        /// the rectangle can bind too.
        /// </summary>
        public override void SetupShapeBindings(object target)
        {
            if (target is TextBox)
            {
                rfidTextBox = target as TextBox;
            }
            base.SetupShapeBindings(target);
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Encodes the <see cref="RfidConstantProperties"/> object into a <see cref="BinaryWriter"/> instance.
        /// </summary>
        /// <param name="writer"><see cref="BinaryWriter"/> stream.</param>
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            // The text follows the rectangle fields; BinaryWriter.Write(string) writes a length
            // prefix and throws on a null string, so Text must not be null here.
            writer.Write(Text);
        }

        /// <summary>
        /// Decodes a <see cref="BinaryReader"/>, extracting properties
        /// and changing the values of the internal the <see cref="RfidConstantProperties"/>
        /// object.
        /// </summary>
        /// <param name="reader"><see cref="BinaryReader"/> stream.</param>
        /// <param name="properties">Instance of properties to decode</param>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            // Rectangle fields are read first, in the same order Encode wrote them.
            base.Decode(reader, properties);
            var rfidProperties = properties as RfidConstantProperties;
            // A properties object of another type leaves the text string unread in the stream.
            if (rfidProperties != null)
            {
                rfidProperties.Text = reader.ReadString();
            }
        }
        #endregion Methods
    }
}
