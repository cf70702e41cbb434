/*
 * Defines a stored print-job record as an Entity Framework object-context entity with an integer
 * key, a required name, optional text fields for description, type, printer and XPS file path, a
 * label count and an optional binary ticket. Each setter writes its field between
 * ReportPropertyChanging and ReportPropertyChanged, so the owning context sees the edit both
 * before and after the value changes. SetValidValue enforces the nullability that each property's
 * attribute declares. The property names passed to the reporting calls must match the property
 * names exactly, or change tracking cannot map them.
 */
#pragma warning disable 1591

namespace LandeVio.Data.Model
{
    /// <summary>
    /// A print job kept for later printing: the saved XPS file, its printer and print ticket.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PrintLater", Name="PrintJob")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public sealed class PrintJob : global::System.Data.Objects.DataClasses.EntityObject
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
                // Only a differing value is reported, so assigning the current key, as happens
                // when the entity is filled from stored data, does not register as a key edit.
                // Every other setter below reports on every assignment, even when the value is
                // unchanged.
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // Name is declared non-nullable, so passing false makes SetValidValue reject a
                // null name with an exception instead of storing it.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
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
                // Passing true lets null through, matching IsNullable=true on Description. Type,
                // Printer and XpsPath follow the same rule below.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                ReportPropertyChanging("Type");
                _Type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
            }
        }
        private global::System.String _Type;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Printer
        {
            get
            {
                return _Printer;
            }
            set
            {
                ReportPropertyChanging("Printer");
                _Printer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Printer");
            }
        }
        private global::System.String _Printer;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String XpsPath
        {
            get
            {
                return _XpsPath;
            }
            set
            {
                ReportPropertyChanging("XpsPath");
                _XpsPath = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("XpsPath");
            }
        }
        private global::System.String _XpsPath;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Labels
        {
            get
            {
                return _Labels;
            }
            set
            {
                ReportPropertyChanging("Labels");
                // Labels is a non-nullable int, so it reads 0 until it is set. Nothing here checks
                // its range, so a negative count is stored as given.
                _Labels = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Labels");
            }
        }
        private global::System.Int32 _Labels;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] Ticket
        {
            get
            {
                // GetValidValue returns a copy of the stored array, so editing the returned bytes
                // neither changes the ticket nor marks the entity modified. Assign a whole new
                // array to change it.
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Ticket);
            }
            set
            {
                ReportPropertyChanging("Ticket");
                // Null is accepted here, and assigning an array with equal contents still reports
                // a change, because no comparison is made before the notices.
                _Ticket = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Ticket");
            }
        }
        private global::System.Byte[] _Ticket;
    }
}
#pragma warning restore 1591
