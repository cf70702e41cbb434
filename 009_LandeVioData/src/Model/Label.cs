#pragma warning disable 1591

namespace LandeVio.Data.Model
{
    /// <summary>
    /// A label stock of the label library (size, sheet layout and thermal transfer settings); sizes are in layout units.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Labels", Name="Label")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public sealed class Label : global::System.Data.Objects.DataClasses.EntityObject
    {
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CollectionName
        {
            get
            {
                return _CollectionName;
            }
            set
            {
                ReportPropertyChanging("CollectionName");
                _CollectionName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CollectionName");
            }
        }
        private global::System.String _CollectionName;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Family
        {
            get
            {
                return _Family;
            }
            set
            {
                ReportPropertyChanging("Family");
                _Family = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Family");
            }
        }
        private global::System.String _Family;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double Width
        {
            get
            {
                return _Width;
            }
            set
            {
                ReportPropertyChanging("Width");
                _Width = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Width");
            }
        }
        private global::System.Double _Width;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double Height
        {
            get
            {
                return _Height;
            }
            set
            {
                ReportPropertyChanging("Height");
                _Height = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Height");
            }
        }
        private global::System.Double _Height;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Shape
        {
            get
            {
                return _Shape;
            }
            set
            {
                ReportPropertyChanging("Shape");
                _Shape = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Shape");
            }
        }
        private global::System.String _Shape;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                ReportPropertyChanging("Radius");
                _Radius = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Radius");
            }
        }
        private global::System.Double _Radius;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PaperSize
        {
            get
            {
                return _PaperSize;
            }
            set
            {
                ReportPropertyChanging("PaperSize");
                _PaperSize = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PaperSize");
            }
        }
        private global::System.String _PaperSize;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double PaperWidth
        {
            get
            {
                return _PaperWidth;
            }
            set
            {
                ReportPropertyChanging("PaperWidth");
                _PaperWidth = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PaperWidth");
            }
        }
        private global::System.Double _PaperWidth;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double PaperLength
        {
            get
            {
                return _PaperLength;
            }
            set
            {
                ReportPropertyChanging("PaperLength");
                _PaperLength = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PaperLength");
            }
        }
        private global::System.Double _PaperLength;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Orientation
        {
            get
            {
                return _Orientation;
            }
            set
            {
                ReportPropertyChanging("Orientation");
                _Orientation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Orientation");
            }
        }
        private global::System.String _Orientation;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double MarginTop
        {
            get
            {
                return _MarginTop;
            }
            set
            {
                ReportPropertyChanging("MarginTop");
                _MarginTop = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MarginTop");
            }
        }
        private global::System.Double _MarginTop;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double MarginLeft
        {
            get
            {
                return _MarginLeft;
            }
            set
            {
                ReportPropertyChanging("MarginLeft");
                _MarginLeft = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MarginLeft");
            }
        }
        private global::System.Double _MarginLeft;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double MarginRight
        {
            get
            {
                return _MarginRight;
            }
            set
            {
                ReportPropertyChanging("MarginRight");
                _MarginRight = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MarginRight");
            }
        }
        private global::System.Double _MarginRight;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double MarginBottom
        {
            get
            {
                return _MarginBottom;
            }
            set
            {
                ReportPropertyChanging("MarginBottom");
                _MarginBottom = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MarginBottom");
            }
        }
        private global::System.Double _MarginBottom;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double Columns
        {
            get
            {
                return _Columns;
            }
            set
            {
                ReportPropertyChanging("Columns");
                _Columns = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Columns");
            }
        }
        private global::System.Double _Columns;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double Rows
        {
            get
            {
                return _Rows;
            }
            set
            {
                ReportPropertyChanging("Rows");
                _Rows = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Rows");
            }
        }
        private global::System.Double _Rows;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double ColumnGap
        {
            get
            {
                return _ColumnGap;
            }
            set
            {
                ReportPropertyChanging("ColumnGap");
                _ColumnGap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColumnGap");
            }
        }
        private global::System.Double _ColumnGap;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double RowGap
        {
            get
            {
                return _RowGap;
            }
            set
            {
                ReportPropertyChanging("RowGap");
                _RowGap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RowGap");
            }
        }
        private global::System.Double _RowGap;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double ColumnGroups
        {
            get
            {
                return _ColumnGroups;
            }
            set
            {
                ReportPropertyChanging("ColumnGroups");
                _ColumnGroups = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColumnGroups");
            }
        }
        private global::System.Double _ColumnGroups;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double ColumnGroupGap
        {
            get
            {
                return _ColumnGroupGap;
            }
            set
            {
                ReportPropertyChanging("ColumnGroupGap");
                _ColumnGroupGap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColumnGroupGap");
            }
        }
        private global::System.Double _ColumnGroupGap;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double RowGroups
        {
            get
            {
                return _RowGroups;
            }
            set
            {
                ReportPropertyChanging("RowGroups");
                _RowGroups = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RowGroups");
            }
        }
        private global::System.Double _RowGroups;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double RowGroupGap
        {
            get
            {
                return _RowGroupGap;
            }
            set
            {
                ReportPropertyChanging("RowGroupGap");
                _RowGroupGap = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RowGroupGap");
            }
        }
        private global::System.Double _RowGroupGap;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EvrinixTT
        {
            get
            {
                return _EvrinixTT;
            }
            set
            {
                ReportPropertyChanging("EvrinixTT");
                _EvrinixTT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("EvrinixTT");
            }
        }
        private global::System.String _EvrinixTT;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TTMedia
        {
            get
            {
                return _TTMedia;
            }
            set
            {
                ReportPropertyChanging("TTMedia");
                _TTMedia = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TTMedia");
            }
        }
        private global::System.String _TTMedia;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double TTGapWidth
        {
            get
            {
                return _TTGapWidth;
            }
            set
            {
                ReportPropertyChanging("TTGapWidth");
                _TTGapWidth = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TTGapWidth");
            }
        }
        private global::System.Double _TTGapWidth;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double TTGapOffset
        {
            get
            {
                return _TTGapOffset;
            }
            set
            {
                ReportPropertyChanging("TTGapOffset");
                _TTGapOffset = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TTGapOffset");
            }
        }
        private global::System.Double _TTGapOffset;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TTPrintDirection
        {
            get
            {
                return _TTPrintDirection;
            }
            set
            {
                ReportPropertyChanging("TTPrintDirection");
                _TTPrintDirection = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TTPrintDirection");
            }
        }
        private global::System.String _TTPrintDirection;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TTPreferredPrinter
        {
            get
            {
                return _TTPreferredPrinter;
            }
            set
            {
                ReportPropertyChanging("TTPreferredPrinter");
                _TTPreferredPrinter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TTPreferredPrinter");
            }
        }
        private global::System.String _TTPreferredPrinter;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double TTPrintSpeed
        {
            get
            {
                return _TTPrintSpeed;
            }
            set
            {
                ReportPropertyChanging("TTPrintSpeed");
                _TTPrintSpeed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TTPrintSpeed");
            }
        }
        private global::System.Double _TTPrintSpeed;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double TTBackSpeed
        {
            get
            {
                return _TTBackSpeed;
            }
            set
            {
                ReportPropertyChanging("TTBackSpeed");
                _TTBackSpeed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TTBackSpeed");
            }
        }
        private global::System.Double _TTBackSpeed;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double TTSlewSpeed
        {
            get
            {
                return _TTSlewSpeed;
            }
            set
            {
                ReportPropertyChanging("TTSlewSpeed");
                _TTSlewSpeed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TTSlewSpeed");
            }
        }
        private global::System.Double _TTSlewSpeed;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double TTHeat
        {
            get
            {
                return _TTHeat;
            }
            set
            {
                ReportPropertyChanging("TTHeat");
                _TTHeat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TTHeat");
            }
        }
        private global::System.Double _TTHeat;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TytonTT
        {
            get
            {
                return _TytonTT;
            }
            set
            {
                ReportPropertyChanging("TytonTT");
                _TytonTT = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TytonTT");
            }
        }
        private global::System.String _TytonTT;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean PreMadeTemplate
        {
            get
            {
                return _PreMadeTemplate;
            }
            set
            {
                ReportPropertyChanging("PreMadeTemplate");
                _PreMadeTemplate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PreMadeTemplate");
            }
        }
        private global::System.Boolean _PreMadeTemplate;
    }
}
#pragma warning restore 1591
