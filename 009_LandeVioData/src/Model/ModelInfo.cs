// The entity classes of this assembly are mapped by their Edm attributes.
[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
