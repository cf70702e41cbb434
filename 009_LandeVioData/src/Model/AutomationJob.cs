/*
 * Defines an Entity Framework entity mapped to AutomationJob in the Automation model namespace. It
 * has an integer key, a required name and four optional strings: Description, TemplatePath,
 * TablePath and Printer. The class stores those strings as given and does not open, check or
 * resolve the paths or the printer value. Setters follow the same notify-write-notify pattern,
 * reporting each change to the object context so it can track edits. The attributes also allow
 * data contract serialization with reference tracking and binary serialization.
 */
#pragma warning disable 1591

namespace LandeVio.Data.Model
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Automation", Name="AutomationJob")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public sealed class AutomationJob : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new AutomationJob object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static AutomationJob CreateAutomationJob(global::System.Int32 id, global::System.String name)
        {
            // The factory requires only Id and Name, and the four optional strings start as null.
            // A null name makes the Name setter throw, so the factory fails before it returns an
            // object.
            AutomationJob automationJob = new AutomationJob();
            automationJob.Id = id;
            automationJob.Name = name;
            return automationJob;
        }

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // Skips the notifications when the key is unchanged, so assigning the same id
                // again has no effect on change tracking.
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // False marks Name as required, so SetValidValue throws on null. By that point
                // ReportPropertyChanging has already been raised.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TemplatePath
        {
            get
            {
                return _TemplatePath;
            }
            set
            {
                ReportPropertyChanging("TemplatePath");
                // True permits null, so the path can be cleared. Empty or malformed paths are
                // stored as given, with no validation of their content.
                _TemplatePath = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TemplatePath");
            }
        }
        private global::System.String _TemplatePath;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TablePath
        {
            get
            {
                return _TablePath;
            }
            set
            {
                ReportPropertyChanging("TablePath");
                _TablePath = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TablePath");
            }
        }
        private global::System.String _TablePath;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // As with the other optional strings, the value is passed through with null
                // allowed and with no check that it names anything.
                _Printer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Printer");
            }
        }
        private global::System.String _Printer;

        #endregion
    }
    
    #endregion
    
}
#pragma warning restore 1591
