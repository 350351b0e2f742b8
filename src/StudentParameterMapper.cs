/*
 * Turns a Student passed as the first execution value into three string command parameters named
 * after its properties, for the Enterprise Library accessor to send with its command.
 */
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace RepositoryPattern
{
    public class StudentParameterMapper : IParameterMapper
    {
        public void AssignParameters(DbCommand command, object[] parameterValues)
        {
            var student = parameterValues[0] as Student;

            // A first value that is not a Student leaves the command with no parameters added.
            if (student == null) return;

            var nameParam = command.CreateParameter();
            nameParam.ParameterName = "@Name";
            // Each parameter is a string with a declared size of 50, the same for all three.
            nameParam.Size = 50;
            nameParam.DbType = DbType.String;
            nameParam.Value = student.Name;
            command.Parameters.Add(nameParam);

            var ageParam = command.CreateParameter();
            ageParam.ParameterName = "@Age";
            ageParam.Size = 50;
            ageParam.DbType = DbType.String;
            ageParam.Value = student.Age;
            command.Parameters.Add(ageParam);

            var addressParam = command.CreateParameter();
            addressParam.ParameterName = "@Address";
            addressParam.Size = 50;
            addressParam.DbType = DbType.String;
            addressParam.Value = student.Address;
            command.Parameters.Add(addressParam);
        }
    }
}
