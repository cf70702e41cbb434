using System.IO;
using App.Printing;
using LandeVio.Core;
using LandeVio.Data;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Core.Resources.Strings;
using LandeVio.UI.Designer.Controls;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.Designer.Properties
{
    [NotifyPropertyChanged]
    public class TextConstantProperties : TextCommonProperties
    {
        #region Dependency Properties
        /// <summary>
        /// Null until SetupShapeBindings receives a ScalingTextBox; Text reads and writes go
        /// through this control.
        /// </summary>
        private ScalingTextBox _textControl;

        private static readonly DesignerProperty<ScalingTextBox, string> TextProperty =
            new DesignerProperty<ScalingTextBox, string>(StringLookup.Get(4532), string.Empty, textBox => textBox.Text, (textBox, value) => textBox.Text = value);

        [LocalizedCategory("PropertiesDictionary.CategoryTextBox"), LocalizedDisplayName("PropertiesDictionary.NameText"), LocalizedDescription("PropertiesDictionary.DescText")]
        public string Text
        {
            get { return GetProperty(TextProperty, _textControl); }
            set { SetProperty(TextProperty, _textControl, value); }
        }
        #endregion

        /// <summary>
        /// Set DependencyProperties binding for target. Also sets the target property if the given object is the correct type.
        /// </summary>
        /// <param name="target">Target object to bind</param>
        public override void SetupShapeBindings(object target)
        {
            // Other target types leave the stored control unchanged and are passed on to the base
            // class.
            if (target is ScalingTextBox)
                _textControl = target as ScalingTextBox;

            base.SetupShapeBindings(target);
        }

        //Local Function to save to File
        #region Database
        public override void Encode(BinaryWriter writer)
        {
            // Base fields come first; the text is the last field, written as a length-prefixed
            // BinaryWriter string.
            base.Encode(writer);
            // don't save the text, if it is the placeholder field code
            writer.Write(Text.Equals(General.ConstantFieldCode) ? string.Empty : Text);
        }

        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            // The string is read only when the cast succeeds, so a mismatched object leaves it in
            // the stream.
            base.Decode(reader, properties);

            var textData = properties as TextConstantProperties;
            if (textData != null)
                textData.Text = reader.ReadString();
        }
        #endregion

        #region Legacy Import
        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            base.SetPropertiesFromLegacy(obj, properties);

            var textObj = obj as ConstantText;
            if (textObj == null)
                return;

            var td = properties as TextConstantProperties;
            if (td == null)
                return;

            // The legacy text is passed through ProveConstantText before it is assigned.
            td.Text = ProveConstantText(textObj.Text);
        }
        #endregion

        /// <summary>
        /// Removes a trailing comma-quote pair, so abc," becomes abc; other text is returned
        /// unchanged.
        /// </summary>
        private static string ProveConstantText(string text)
        {
            //act für *.clp, ocx hängt immer "," an, wenn eine variable im "fließtext" gedruckt werden soll
            return text.EndsWith(",\"") ? text.Substring(0, text.Length - 2) : text;
        }
    }
}
