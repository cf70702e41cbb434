/*
 * Supplies the fixed text held in Text to drawing code, adjusted by the draw flags. When field
 * codes are requested, empty text becomes a placeholder, and forced upper case uses invariant
 * rules.
 */
using System.Globalization;
using LandeVio.UI.Core.Resources;

namespace LandeVio.UI.DataSource
{
    public sealed class ConstantDataSource : IDataSource
    {
        private string _text;

        public ConstantDataSource()
        {
            
        }

        //Public Properties
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
            }
        }

        //Public Methods
        public string GetText(DrawCodes flags)
        {
            if (flags.HasFlag(DrawCodes.FieldCodes))
            {
                // Only a null or empty Text is replaced; non-empty text falls through unchanged
                // even with field codes on.
                if (string.IsNullOrEmpty(Text))
                {
                    return Strings.General.ConstantFieldCode;
                }
            }

            string text = Text;
            // The null check lets a null Text come back as null, and invariant casing keeps the
            // output the same whatever the current culture is.
            if (flags.HasFlag(DrawCodes.ForceUpperCase) && text != null)
            {
                text = text.ToUpper(CultureInfo.InvariantCulture);
            }
            return text;
        }
    }
}
