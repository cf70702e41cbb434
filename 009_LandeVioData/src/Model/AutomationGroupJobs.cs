/*
 * Defines an Entity Framework entity mapped to AutomationGroupJobs in the Automation model
 * namespace. Each object has an integer key and carries two integer references, GroupId and JobId,
 * plus per-entry settings for Sets, Copies, Pause, Prompt and an optional CustomPrompt text. The
 * class holds only scalar values and has no navigation properties, so callers resolve the
 * referenced ids themselves. Each setter brackets its write with ReportPropertyChanging and
 * ReportPropertyChanged so the object context records the edit. Only the key setter skips
 * notification when the value is unchanged.
 */
#pragma warning disable 1591

namespace LandeVio.Data.Model
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Automation", Name="AutomationGroupJobs")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public sealed class AutomationGroupJobs : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new AutomationGroupJobs object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="groupId">Initial value of the GroupId property.</param>
        /// <param name="jobId">Initial value of the JobId property.</param>
        public static AutomationGroupJobs CreateAutomationGroupJobs(global::System.Int32 id, global::System.Int32 groupId, global::System.Int32 jobId)
        {
            // The factory sets the three required integers, and the remaining values come from
            // field initializers and type defaults. For example, CreateAutomationGroupJobs(5, 2,
            // 7) yields Id 5, GroupId 2, JobId 7, Sets 1, Copies 1, Pause and Prompt false, and
            // CustomPrompt null.
            AutomationGroupJobs automationGroupJobs = new AutomationGroupJobs();
            automationGroupJobs.Id = id;
            automationGroupJobs.GroupId = groupId;
            automationGroupJobs.JobId = jobId;
            return automationGroupJobs;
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
                // Reassigning the current key does nothing and raises no change notifications,
                // while a different value is reported to the tracker.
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
        public global::System.Int32 GroupId
        {
            get
            {
                return _GroupId;
            }
            set
            {
                // GroupId and JobId are plain integers in this class. Setting one only stores the
                // number and reports the change, with no lookup or range check here.
                ReportPropertyChanging("GroupId");
                _GroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GroupId");
            }
        }
        private global::System.Int32 _GroupId;
    
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 JobId
        {
            get
            {
                return _JobId;
            }
            set
            {
                ReportPropertyChanging("JobId");
                _JobId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("JobId");
            }
        }
        private global::System.Int32 _JobId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Sets
        {
            get
            {
                return _Sets;
            }
            set
            {
                ReportPropertyChanging("Sets");
                // SetValidValue passes an int through as given, so zero or negative counts are
                // stored unchanged. Nothing in this setter enforces the default of 1.
                _Sets = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Sets");
            }
        }
        /// <summary>
        /// Initialized to 1, so an object from the constructor or the factory starts with a count
        /// of one rather than the int default of 0.
        /// </summary>
        private global::System.Int32 _Sets = 1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean Pause
        {
            get
            {
                return _Pause;
            }
            set
            {
                ReportPropertyChanging("Pause");
                // Boolean values pass through SetValidValue unchanged. The setter always notifies,
                // even when the flag already holds the assigned value.
                _Pause = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Pause");
            }
        }
        private global::System.Boolean _Pause;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean Prompt
        {
            get
            {
                return _Prompt;
            }
            set
            {
                ReportPropertyChanging("Prompt");
                _Prompt = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Prompt");
            }
        }
        private global::System.Boolean _Prompt;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CustomPrompt
        {
            get
            {
                return _CustomPrompt;
            }
            set
            {
                ReportPropertyChanging("CustomPrompt");
                // Passing true lets CustomPrompt be null, which matches its IsNullable=true
                // mapping. It is the only nullable property on this entity.
                _CustomPrompt = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CustomPrompt");
            }
        }
        private global::System.String _CustomPrompt;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Copies
        {
            get
            {
                return _Copies;
            }
            set
            {
                ReportPropertyChanging("Copies");
                _Copies = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Copies");
            }
        }
        /// <summary>
        /// Like Sets, Copies starts at 1 through its field initializer, because the factory does
        /// not assign it.
        /// </summary>
        private global::System.Int32 _Copies = 1;

        #endregion
    }
    
    #endregion
    
}
#pragma warning restore 1591
