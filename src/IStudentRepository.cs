/*
 * Student repository contract that adds a lookup of one student by name.
 */
namespace RepositoryPattern
{
    public interface IStudentRepository : IRepository<Student>
    {
        Student GetByName(string name);
    }
}
