/*
 * Builds on the rectangle element's property set, adding only a constructor that registers the
 * Text property name with the inherited IsDirtyFilter collection.
 */
using System.Windows;
using System.ComponentModel;
using System.Xml.Serialization;
using LandeVio.Data;
using LandeVio.UI.Interception;
using System.Windows.Controls;

namespace LandeVio.UI.Designer.Properties
{
    public partial class BarcodeConstantProperties : RectangleProperties {
        public BarcodeConstantProperties()
        {
            // The literal must match the property's name exactly, so renaming Text means updating
            // this string too.
            base.IsDirtyFilter.Add("Text");
        }
    }
}
