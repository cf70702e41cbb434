/*
 * Exposes the Text of a WPF TextBox as a designer property with a localized category, name and
 * description, and serializes it. SetupShapeBindings stores the TextBox that the getter and setter
 * act on. Encode appends Text after the base fields, and Decode reads it back in the same order
 * into the properties object it is given.
 */
using System;
using System.IO;
using System.Windows.Controls;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.ElteTix.Properties
{
    [NotifyPropertyChanged]
    public class ElteTixTextConstantProperties : ElteTixBaseProperties
    {
        #region Properties Defaults

        private TextBox _textBox;

        #endregion

        #region Properties

        /// <summary>
        /// Descriptor handed to the base GetProperty and SetProperty; its lambdas read and write
        /// Text on the stored box, with string.Empty passed as the default.
        /// </summary>
        private static readonly DesignerProperty<TextBox, String> TextProperty = new DesignerProperty<TextBox, String>("Text", string.Empty,
            textBox => textBox.Text, (textBox, s) => textBox.Text = s);

        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        [LocalizedDisplayName("PropertiesDictionary.NameText")]
        [LocalizedDescription("PropertiesDictionary.DescText")]
        public string Text
        {
            get { return GetProperty(TextProperty, _textBox); }
            set { SetProperty(TextProperty, _textBox, value); }
        }

        #endregion

        #region Methods

        public ElteTixTextConstantProperties()
        {
        }

        public override void SetupShapeBindings(object target)
        {
            // Targets of other types are skipped here but still passed on to the base class.
            if (target is TextBox)
                _textBox = target as TextBox;

            base.SetupShapeBindings(target);
        }

        #endregion

        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            // Written after the base fields so that Decode finds it at the same stream position.
            writer.Write(Text);
        }

        public override void Decode(BinaryReader reader, ElteTixBaseProperties properties)
        {
            base.Decode(reader, properties);
            ElteTixTextConstantProperties constantsProperties = properties as ElteTixTextConstantProperties;
            if (constantsProperties != null)
                constantsProperties.Text = reader.ReadString();
        }
    }
}
