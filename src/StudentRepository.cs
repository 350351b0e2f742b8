/*
 * Extends the generic student repository with a name lookup built on read-all.
 */
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace RepositoryPattern
{
    public class StudentRepository : Repository<Student>, IStudentRepository
    {
        private readonly DataAccessor<Student> accessor;
        public StudentRepository(DataAccessor<Student> dataAccessor)
            : base(dataAccessor)
        {
            accessor = dataAccessor;
        }

        public Student GetByName(string name)
        {
            // Reads every row, then matches in memory by exact, case-sensitive name, and returns
            // null when none matches.
            return GetAll().FirstOrDefault(student => student.Name == name);
        }
    }
}
