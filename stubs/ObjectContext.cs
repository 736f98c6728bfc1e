// Stand-in for the Entity Framework object context that a data source's context derives from
// (no Entity Framework provider for the databases that run here is served). It keeps each
// entity set in the table of that name, through the ADO.NET provider that the entity connection
// string names (Npgsql, for PostgreSQL); the columns are the implementation type's own
// properties, and "Id" is the key that the database generates.
namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Keeps each entity set in the table of that name, using hand-built SQL on a new connection
    /// for each call. Entity Framework's ObjectContext instead builds its model from the metadata
    /// and lets the provider generate the SQL, whereas this stub quotes names in double quotes and
    /// reads generated keys back with RETURNING.
    /// </summary>
    public abstract class ObjectContext
    {
        private const string Key = "Id";
        private readonly DbProviderFactory factory;
        private readonly string connectionString;

        protected ObjectContext(string entityConnectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = entityConnectionString };
            // Only the provider and provider connection string entries are read. The metadata
            // entry, which Entity Framework would load the model from, is ignored in this stub.
            this.factory = DbProviderFactories.GetFactory((string)builder["provider"]);
            this.connectionString = (string)builder["provider connection string"];
        }

        private static PropertyInfo[] Columns(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }

        internal static object[] Values(object entity)
        {
            return Columns(entity.GetType()).Select(column => column.GetValue(entity)).ToArray();
        }

        internal List<object> Load(string table, Type type, Func<Type, object> create)
        {
            PropertyInfo[] columns = Columns(type);
            string sql = "SELECT " + string.Join(", ", columns.Select(column => Quote(column.Name))) + " FROM " + Quote(table) + " ORDER BY " + Quote(Key);
            return this.Execute(sql, null, new PropertyInfo[0], command =>
            {
                var entities = new List<object>();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object entity = create(type);
                        foreach (PropertyInfo column in columns)
                        {
                            object value = reader[column.Name];
                            column.SetValue(entity, value is DBNull ? null : value);
                        }
                        entities.Add(entity);
                    }
                }
                return entities;
            });
        }

        internal void Insert(string table, object entity)
        {
            PropertyInfo[] columns = Columns(entity.GetType()).Where(column => column.Name != Key).ToArray();
            string sql = "INSERT INTO " + Quote(table) + " (" + string.Join(", ", columns.Select(column => Quote(column.Name))) +
                ") VALUES (" + string.Join(", ", columns.Select((column, i) => "@p" + i)) + ") RETURNING " + Quote(Key);
            PropertyInfo key = entity.GetType().GetProperty(Key);
            key.SetValue(entity, Convert.ChangeType(this.Execute(sql, entity, columns, command => command.ExecuteScalar()), key.PropertyType));
        }

        internal void Update(string table, object entity)
        {
            PropertyInfo[] columns = Columns(entity.GetType()).Where(column => column.Name != Key).ToArray();
            string sql = "UPDATE " + Quote(table) + " SET " + string.Join(", ", columns.Select((column, i) => Quote(column.Name) + " = @p" + i)) +
                " WHERE " + Quote(Key) + " = @p" + columns.Length;
            this.Execute(sql, entity, columns.Concat(new[] { entity.GetType().GetProperty(Key) }), command => command.ExecuteNonQuery());
        }

        internal void Delete(string table, object entity)
        {
            string sql = "DELETE FROM " + Quote(table) + " WHERE " + Quote(Key) + " = @p0";
            this.Execute(sql, entity, new[] { entity.GetType().GetProperty(Key) }, command => command.ExecuteNonQuery());
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }

        /// <summary>Runs sql on a new connection, with the entity's values of parameters as @p0, @p1, ...</summary>
        private TResult Execute<TResult>(string sql, object entity, IEnumerable<PropertyInfo> parameters, Func<DbCommand, TResult> run)
        {
            using (DbConnection connection = this.factory.CreateConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                connection.ConnectionString = this.connectionString;
                connection.Open();
                command.CommandText = sql;
                foreach (PropertyInfo parameter in parameters)
                {
                    DbParameter value = command.CreateParameter();
                    value.ParameterName = "@p" + command.Parameters.Count;
                    value.Value = parameter.GetValue(entity) ?? DBNull.Value;
                    command.Parameters.Add(value);
                }
                return run(command);
            }
        }
    }
}
