/*
 * Maps each data record to a Student from its Name, Age and Address columns.
 */
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace RepositoryPattern
{
    public class StudentRowMapper : IRowMapper<Student>
    {
        public Student MapRow(IDataRecord row)
        {
            var student = new Student();
            // Columns are looked up by name, so their order in the result does not matter.
            student.Name = row.GetString(row.GetOrdinal("Name"));
            student.Age = row.GetString(row.GetOrdinal("Age"));
            student.Address = row.GetString(row.GetOrdinal("Address"));
            return student;
        }
    }
}
