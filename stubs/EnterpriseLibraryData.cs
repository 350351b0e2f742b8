// Stand-in for Enterprise Library's data access block, which no registry serves: only the types
// that this project calls and that its configuration builds. It runs real SQL on a real database.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Adds a command's parameters from the values given to Execute.
    /// </summary>
    public interface IParameterMapper
    {
        void AssignParameters(DbCommand command, object[] parameterValues);
    }

    /// <summary>
    /// Turns one result row into an object.
    /// </summary>
    public interface IRowMapper<TResult>
    {
        TResult MapRow(IDataRecord row);
    }

    /// <summary>
    /// Runs one command and gives back its rows as objects.
    /// </summary>
    public abstract class DataAccessor<TResult>
    {
        public abstract IEnumerable<TResult> Execute(params object[] parameterValues);
    }

    /// <summary>
    /// Runs a SQL string on the database of a named connection string. Its providerName names the
    /// provider's factory type, whose static Instance makes the connection.
    /// </summary>
    public class SqlStringAccessor<TResult> : DataAccessor<TResult>
    {
        private readonly string connectionStringName;
        private readonly string sqlString;
        private readonly IParameterMapper parameterMapper;
        private readonly IRowMapper<TResult> rowMapper;

        public SqlStringAccessor(string connectionStringName, string sqlString, IRowMapper<TResult> rowMapper)
            : this(connectionStringName, sqlString, null, rowMapper)
        {
        }

        public SqlStringAccessor(string connectionStringName, string sqlString, IParameterMapper parameterMapper,
            IRowMapper<TResult> rowMapper)
        {
            this.connectionStringName = connectionStringName;
            this.sqlString = sqlString;
            this.parameterMapper = parameterMapper;
            this.rowMapper = rowMapper;
        }

        /// <summary>
        /// Lazy: the command runs when the caller enumerates the result.
        /// </summary>
        public override IEnumerable<TResult> Execute(params object[] parameterValues)
        {
            var settings = ConfigurationManager.ConnectionStrings[connectionStringName];
            var factory = (DbProviderFactory)Type.GetType(settings.ProviderName, true)
                .GetField("Instance").GetValue(null);

            using (var connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sqlString;
                    if (parameterMapper != null)
                        parameterMapper.AssignParameters(command, parameterValues);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            yield return rowMapper.MapRow(reader);
                    }
                }
            }
        }
    }
}
