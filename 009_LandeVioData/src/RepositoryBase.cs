namespace LandeVio.Data
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;

    /// <summary>
    /// Repository over one entity set of an Entity Framework container. The container is created
    /// through its (EntityConnection) constructor; its model metadata is embedded in this assembly
    /// under the container's type name (.csdl, .ssdl, .msl), and the store tables are created from
    /// the embedded .sql script of the same name when they do not exist yet.
    /// </summary>
    /// <typeparam name="T">The entity type.</typeparam>
    public abstract class RepositoryBase<T> : IRepository<T> where T : class
    {
        private readonly ObjectContext _context;
        private readonly ObjectSet<T> _objectSet;

        protected RepositoryBase(ConnectionStringSettings settings, Type containerType, string entitySetName)
        {
            var assemblyName = containerType.Assembly.GetName().Name;
            // SQL Server (the network mode) has its own store model and table script, named
            // "<container>.SqlClient"; every other provider takes the SQLite ones.
            var storeName = containerType.Name + (settings.ProviderName == "System.Data.SqlClient" ? ".SqlClient" : string.Empty);
            var builder = new EntityConnectionStringBuilder
                          {
                              Provider = settings.ProviderName,
                              ProviderConnectionString = settings.ConnectionString,
                              Metadata = string.Format("res://{0}/{1}.csdl|res://{0}/{2}.ssdl|res://{0}/{1}.msl", assemblyName, containerType.Name, storeName)
                          };
            var connection = new EntityConnection(builder.ConnectionString);
            CreateStore(connection.StoreConnection, containerType, storeName);

            _context = (ObjectContext)Activator.CreateInstance(containerType, connection);
            // The entity set name comes from the hidden string table; without it the set is found by
            // the entity type.
            _objectSet = string.IsNullOrEmpty(entitySetName) ? _context.CreateObjectSet<T>() : _context.CreateObjectSet<T>(entitySetName);
        }

        public IQueryable<T> Fetch()
        {
            return _objectSet;
        }

        public IEnumerable<T> GetAll()
        {
            return _objectSet.ToList();
        }

        public IEnumerable<T> Find(Expression<Func<T, bool>> predicate)
        {
            return _objectSet.Where(predicate);
        }

        public T Single(Expression<Func<T, bool>> predicate)
        {
            return _objectSet.Single(predicate);
        }

        public T First(Expression<Func<T, bool>> predicate)
        {
            return _objectSet.First(predicate);
        }

        public void Add(T entity)
        {
            _objectSet.AddObject(entity);
        }

        public void Delete(T entity)
        {
            _objectSet.DeleteObject(entity);
        }

        public void Attach(T entity)
        {
            _objectSet.Attach(entity);
        }

        public void AttachUpdated(T obj)
        {
            ObjectStateEntry entry;
            if (!_context.ObjectStateManager.TryGetObjectStateEntry(obj, out entry))
            {
                // Another instance with the same key (an edited copy) is tracked: it takes the values.
                if (_context.ObjectStateManager.TryGetObjectStateEntry(_context.CreateEntityKey(_objectSet.EntitySet.EntityContainer.Name + "." + _objectSet.EntitySet.Name, obj), out entry))
                {
                    _objectSet.ApplyCurrentValues(obj);
                }
                else
                {
                    _objectSet.Attach(obj);
                    entry = _context.ObjectStateManager.GetObjectStateEntry(obj);
                }
            }
            entry.ChangeState(EntityState.Modified);
        }

        public void SaveChanges()
        {
            _context.SaveChanges();
        }

        public void SaveChanges(SaveOptions options)
        {
            _context.SaveChanges(options);
        }

        public void Dispose()
        {
            _context.Dispose();
        }

        /// <summary>
        /// Adds a column that an older store lacks: when the table has no column of that name,
        /// "ALTER TABLE table ADD column definition" is run. Nothing is done while a name is empty.
        /// </summary>
        protected void DoSchemaUpdate(string columnName, string columnDefinition, string tableName)
        {
            if (string.IsNullOrEmpty(columnName) || string.IsNullOrEmpty(columnDefinition) || string.IsNullOrEmpty(tableName)) return;

            var connection = ((EntityConnection)_context.Connection).StoreConnection;
            OpenStore(connection, () =>
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM [" + tableName + "] WHERE 1 = 0";
                    using (var reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                    {
                        for (var i = 0; i < reader.FieldCount; i++)
                        {
                            if (string.Equals(reader.GetName(i), columnName, StringComparison.OrdinalIgnoreCase)) return;
                        }
                    }
                    command.CommandText = "ALTER TABLE [" + tableName + "] ADD [" + columnName + "] " + columnDefinition;
                    command.ExecuteNonQuery();
                }
            });
        }

        private static void CreateStore(DbConnection connection, Type containerType, string storeName)
        {
            var stream = containerType.Assembly.GetManifestResourceStream(storeName + ".sql");
            if (stream == null) return;

            string script;
            using (var reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }

            OpenStore(connection, () =>
            {
                foreach (var statement in script.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (statement.Trim().Length == 0) continue;
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = statement;
                        command.ExecuteNonQuery();
                    }
                }
            });
        }

        private static void OpenStore(DbConnection connection, Action action)
        {
            var wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed) connection.Open();
            try
            {
                action();
            }
            finally
            {
                if (wasClosed) connection.Close();
            }
        }
    }
}
