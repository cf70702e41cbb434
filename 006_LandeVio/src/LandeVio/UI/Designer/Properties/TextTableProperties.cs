/*
 * Exposes the settings of a text-table shape to the designer: five column letters, a delimiter
 * choice, a user-defined delimiter, a force-delimiter flag and an uppercase flag. Each public
 * property passes a static DesignerProperty descriptor and the current designTableDataSource to
 * GetProperty or SetProperty. Until SetupShapeBindings receives a TableDataSource, that field
 * holds a private instance built on a shared NullTableDataProvider. Encode writes the base
 * properties and then the nine table values in a fixed order, and Decode reads them back in the
 * same order into the instance it is given. SetPropertiesFromLegacy fills the same values from a
 * legacy TableText object, turning numeric column indexes into Base26 letters.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime;

using LandeVio.Core;
using LandeVio.Import.LegacyObjects;

using LandeVio.UI.Core.Extensions;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;
using LandeVio.UI.Table;


namespace LandeVio.UI.Designer.Properties
{
  [NotifyPropertyChanged]
  public sealed class TextTableProperties : TextConstantProperties
  {
    #region Public design mode properties

    /// <summary>
    /// Gets or sets the data source column referenced by the first table column.
    /// </summary>
    /// <value>The column letter.</value>
    [LocalizedDescription("PropertiesDictionary.DescTableColumn1")]
    [LocalizedDisplayName("PropertiesDictionary.NameTableColumn1")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public string TableColumn1
    {
      // Both accessors read designTableDataSource when they are called. After SetupShapeBindings
      // swaps in another TableDataSource, the same property reads and writes that source instead.
      // The other eight properties follow this same pattern with their own descriptors.
      get { return GetProperty(TableColumn1DesignTimeProperty, designTableDataSource); }
      set { SetProperty(TableColumn1DesignTimeProperty, designTableDataSource, value); }
    }

    /// <summary>
    /// Gets or sets the data source column referenced by the second table column.
    /// </summary>
    /// <value>The column letter.</value>
    [LocalizedDescription("PropertiesDictionary.DescTableColumn2")]
    [LocalizedDisplayName("PropertiesDictionary.NameTableColumn2")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public string TableColumn2
    {
      get { return GetProperty(TableColumn2DesignTimeProperty, designTableDataSource); }
      set { SetProperty(TableColumn2DesignTimeProperty, designTableDataSource, value); }
    }

    /// <summary>
    /// Gets or sets the data source column referenced by the third table column.
    /// </summary>
    /// <value>The column letter.</value>
    [LocalizedDescription("PropertiesDictionary.DescTableColumn3")]
    [LocalizedDisplayName("PropertiesDictionary.NameTableColumn3")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public string TableColumn3
    {
      get { return GetProperty(TableColumn3DesignTimeProperty, designTableDataSource); }
      set { SetProperty(TableColumn3DesignTimeProperty, designTableDataSource, value); }
    }

    /// <summary>
    /// Gets or sets the data source column referenced by the fourth table column.
    /// </summary>
    /// <value>The column letter.</value>
    [LocalizedDescription("PropertiesDictionary.DescTableColumn4")]
    [LocalizedDisplayName("PropertiesDictionary.NameTableColumn4")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public string TableColumn4
    {
      get { return GetProperty(TableColumn4DesignTimeProperty, designTableDataSource); }
      set { SetProperty(TableColumn4DesignTimeProperty, designTableDataSource, value); }
    }

    /// <summary>
    /// Gets or sets the data source column referenced by the fifth table column.
    /// </summary>
    /// <value>The column letter.</value>
    [LocalizedDescription("PropertiesDictionary.DescTableColumn5")]
    [LocalizedDisplayName("PropertiesDictionary.NameTableColumn5")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public string TableColumn5
    {
      get { return GetProperty(TableColumn5DesignTimeProperty, designTableDataSource); }
      set { SetProperty(TableColumn5DesignTimeProperty, designTableDataSource, value); }
    }

    /// <summary>
    /// Gets or sets the delimiter that separates the data source columns.
    /// </summary>
    [LocalizedDescription("PropertiesDictionary.DescDelimiter")]
    [LocalizedDisplayName("PropertiesDictionary.NameDelimiter")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public Delimiter Delimiter
    {
      // The descriptor for this property declares Delimiter.Tab as its default value.
      get { return GetProperty(DelimiterDesignTimeProperty, designTableDataSource); }
      set { SetProperty(DelimiterDesignTimeProperty, designTableDataSource, value); }
    }

    /// <summary>
    /// Gets or sets the user-defined delimiter that separates the data source columns.
    /// </summary>
    [LocalizedDescription("PropertiesDictionary.DescUserDelimiter")]
    [LocalizedDisplayName("PropertiesDictionary.NameUserDelimiter")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public string UserDelimiter
    {
      get { return GetProperty(UserDelimiterDesignTimeProperty, designTableDataSource); }
      set { SetProperty(UserDelimiterDesignTimeProperty, designTableDataSource, value); }
    }

    /// <summary>
    /// Gets or sets whether to force the delimiter.
    /// </summary>
    [LocalizedDescription("PropertiesDictionary.DescForceDelimiter")]
    [LocalizedDisplayName("PropertiesDictionary.NameForceDelimiter")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public bool ForceDelimiter
    {
      // The descriptor declares false as the default. UpperCase below uses the same default.
      get { return GetProperty(ForceDelimiterDesignTimeProperty, designTableDataSource); }
      set { SetProperty(ForceDelimiterDesignTimeProperty, designTableDataSource, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to make text uppercase.
    /// </summary>
    [LocalizedDescription("PropertiesDictionary.DescUpperCase")]
    [LocalizedDisplayName("PropertiesDictionary.NameUpperCase")]
    [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
    public bool UpperCase
    {
      get { return GetProperty(UpperCaseDesignTimeProperty, designTableDataSource); }
      set { SetProperty(UpperCaseDesignTimeProperty, designTableDataSource, value); }
    }

    #endregion



    /// <summary>
    /// Text table properties.
    /// </summary>
    public TextTableProperties()
    {
    }

    /// <summary>
    /// The table data source the design time properties are bound to.
    /// </summary>
    private TableDataSource designTableDataSource = new TableDataSource(NullTableDataProvider);

    /// <summary>
    /// Static initializers run before any instance is constructed, so this provider already exists
    /// when the designTableDataSource initializer above uses it. All default data sources share
    /// this one provider object.
    /// </summary>
    private static readonly ITableDataProvider NullTableDataProvider = new NullTableDataProvider();

    /// <summary>
    /// Each descriptor bundles a property name, a default value, and a getter and setter lambda
    /// over TableDataSource. The five column descriptors default to string.Empty and map one-to-one
    /// onto TableColumn1 to TableColumn5 of the source.
    /// </summary>
    private static readonly DesignerProperty<TableDataSource, string> TableColumn1DesignTimeProperty = new DesignerProperty<TableDataSource, string>("TableColumn1", string.Empty,
      (ts) => ts.TableColumn1,
      (ts, v) => ts.TableColumn1 = v);

    private static readonly DesignerProperty<TableDataSource, string> TableColumn2DesignTimeProperty = new DesignerProperty<TableDataSource, string>("TableColumn2", string.Empty,
      (ts) => ts.TableColumn2,
      (ts, v) => ts.TableColumn2 = v);

    private static readonly DesignerProperty<TableDataSource, string> TableColumn3DesignTimeProperty = new DesignerProperty<TableDataSource, string>("TableColumn3", string.Empty,
      (ts) => ts.TableColumn3,
      (ts, v) => ts.TableColumn3 = v);

    private static readonly DesignerProperty<TableDataSource, string> TableColumn4DesignTimeProperty = new DesignerProperty<TableDataSource, string>("TableColumn4", string.Empty,
      (ts) => ts.TableColumn4,
      (ts, v) => ts.TableColumn4 = v);

    private static readonly DesignerProperty<TableDataSource, string> TableColumn5DesignTimeProperty = new DesignerProperty<TableDataSource, string>("TableColumn5", string.Empty,
      (ts) => ts.TableColumn5,
      (ts, v) => ts.TableColumn5 = v);

    /// <summary>
    /// This descriptor is typed on the Delimiter enum rather than on string, and its default is
    /// Tab.
    /// </summary>
    private static readonly DesignerProperty<TableDataSource, Delimiter> DelimiterDesignTimeProperty = new DesignerProperty<TableDataSource, Delimiter>("Delimiter", Delimiter.Tab,
      (ts) => ts.Delimiter,
      (ts, v) => ts.Delimiter = v);

    /// <summary>
    /// The user-defined delimiter is stored as a string that defaults to empty, separately from the
    /// Delimiter enum value.
    /// </summary>
    private static readonly DesignerProperty<TableDataSource, string> UserDelimiterDesignTimeProperty = new DesignerProperty<TableDataSource, string>("UserDelimiter", string.Empty,
      (ts) => ts.UserDelimiter,
      (ts, v) => ts.UserDelimiter = v);

    private static readonly DesignerProperty<TableDataSource, bool> ForceDelimiterDesignTimeProperty = new DesignerProperty<TableDataSource, bool>("ForceDelimiter", false,
      (ts) => ts.ForceDelimiter,
      (ts, v) => ts.ForceDelimiter = v);

    private static readonly DesignerProperty<TableDataSource, bool> UpperCaseDesignTimeProperty = new DesignerProperty<TableDataSource, bool>("UpperCase", false,
      (ts) => ts.UpperCase,
      (ts, v) => ts.UpperCase = v);

    /// <summary>
    /// Only a TableDataSource target replaces the bound source. For any other target the previous
    /// source stays in place, which at first is the null-provider default. The target is passed on
    /// to the base class in every case.
    /// </summary>
    public override void SetupShapeBindings(object target)
    {
      if ( target is TableDataSource )
        designTableDataSource = target as TableDataSource;

      base.SetupShapeBindings(target);
    }

    #region Object Serialization

    /// <summary>
    /// Encode properties for TextTable shapes.
    /// </summary>
    public override void Encode(BinaryWriter writer)
    {
      // The base fields are written first, so the stream holds the base data followed by the table
      // data. Decode must read in this exact order, and adding or reordering a field here requires
      // the same change there.
      base.Encode(writer);

      // Each column letter goes through WriteCustomString, which Decode pairs with
      // ReadCustomString.
      writer.WriteCustomString(TableColumn1);
      writer.WriteCustomString(TableColumn2);
      writer.WriteCustomString(TableColumn3);
      writer.WriteCustomString(TableColumn4);
      writer.WriteCustomString(TableColumn5);
      // The enum is stored as its underlying Int32 value, so renumbering Delimiter members would
      // change how existing streams decode.
      writer.Write((int)Delimiter);
      writer.WriteCustomString(UserDelimiter);
      // BinaryWriter writes each bool as a single byte. Together with the Int32 above, this makes
      // the non-string part of the layout five bytes.
      writer.Write(ForceDelimiter);
      writer.Write(UpperCase);
    }

    /// <summary>
    /// Decode shape properties.
    /// </summary>
    /// <param name="reader">The reader.</param>
    /// <param name="properties">The properties to fill.</param>
    public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
    {
      // The base part is consumed first, which leaves the reader positioned at the first table
      // column string.
      base.Decode(reader, properties);

      // The values are written into the properties argument rather than into this instance. If
      // that argument is not a TextTableProperties, only the base part is decoded.
      var tt = properties as TextTableProperties;

      if ( tt == null )
        return;

      tt.TableColumn1 = reader.ReadCustomString();
      tt.TableColumn2 = reader.ReadCustomString();
      tt.TableColumn3 = reader.ReadCustomString();
      tt.TableColumn4 = reader.ReadCustomString();
      tt.TableColumn5 = reader.ReadCustomString();
      // The Int32 written by Encode is cast straight back to Delimiter.
      tt.Delimiter = (Delimiter)reader.ReadInt32();
      tt.UserDelimiter = reader.ReadCustomString();
      // The two flags are read in the same order Encode wrote them: ForceDelimiter first, then
      // UpperCase.
      tt.ForceDelimiter = reader.ReadBoolean();
      tt.UpperCase = reader.ReadBoolean();
    }

    #endregion

    /// <summary>
    /// Maps a legacy object onto the properties argument. The base mapping runs first. If either
    /// properties is not a TextTableProperties or obj is not a TableText, the method stops after
    /// the base step.
    /// </summary>
    public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
    {
      base.SetPropertiesFromLegacy(obj, properties);

      var tt = properties as TextTableProperties;

      if ( tt == null )
        return;

      var tableText = obj as TableText;

      if ( tableText == null )
        return;

      // In the legacy object, -1 means no column, and it becomes an empty string. Any other index
      // is converted with Base26.ToBase26. The legacy fields are numbered from zero, so Column0
      // feeds TableColumn1 and Column4 feeds TableColumn5.
      tt.TableColumn1 = tableText.Column0 == -1 ? string.Empty : Base26.ToBase26(tableText.Column0);
      tt.TableColumn2 = tableText.Column1 == -1 ? string.Empty : Base26.ToBase26(tableText.Column1);
      tt.TableColumn3 = tableText.Column2 == -1 ? string.Empty : Base26.ToBase26(tableText.Column2);
      tt.TableColumn4 = tableText.Column3 == -1 ? string.Empty : Base26.ToBase26(tableText.Column3);
      tt.TableColumn5 = tableText.Column4 == -1 ? string.Empty : Base26.ToBase26(tableText.Column4);

      // The legacy delimiter value is cast directly to the enum, so its numeric value is carried
      // over unchanged.
      tt.Delimiter = (Delimiter)tableText.Delimiter;
      tt.UserDelimiter = tableText.UserDelimiter;
      tt.ForceDelimiter = tableText.ForceDelimiter;
      // The legacy MakeUpperCase flag maps to UpperCase.
      tt.UpperCase = tableText.MakeUpperCase;
    }
  }
}
