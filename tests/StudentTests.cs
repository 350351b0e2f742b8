/*
 * Runs the student jobs against a SQLite file, students.db, which the constructor rebuilds from
 * schema.sql before each test. Each accessor comes from a fresh Unity container filled from the
 * config's "unity" section and is picked by its registration name, so the tests use the configured
 * SQL. Rows are compared as "Name|Age|Address" strings.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.Unity.Configuration;
using Unity;
using Xunit;

namespace RepositoryPattern.Tests
{
    /// <summary>
    /// The jobs, through the configured accessors on a fresh students.db for each test. One class,
    /// so the tests that share the file never run in parallel.
    /// </summary>
    public class StudentTests
    {
        public StudentTests()
        {
            // Pooled connections from an earlier test can keep the file open, which would make the
            // delete below fail.
            SqliteConnection.ClearAllPools();
            // File.Delete does not throw when the file is absent, so the first test also starts
            // clean.
            File.Delete("students.db");
            Sql(File.ReadAllText("schema.sql"));
        }

        private static void Sql(string text)
        {
            using (var connection = new SqliteConnection("Data Source=students.db"))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = text;
                    command.ExecuteNonQuery();
                }
            }
        }

        private static DataAccessor<Student> Accessor(string name)
        {
            var container = new UnityContainer();
            container.LoadConfiguration();
            return container.Resolve<DataAccessor<Student>>(name);
        }

        private static Student Insert(string name, string age, string address)
        {
            var student = new Student { Name = name, Age = age, Address = address };
            return new Repository<Student>(Accessor("StudentInsert")).Insert(student);
        }

        private static string Text(Student s)
        {
            return s.Name + "|" + s.Age + "|" + s.Address;
        }

        private static void RunMain()
        {
            // Main is static, so the target is null, and it gets an empty argument array.
            typeof(Student).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        }

        [Fact]
        public void StartInsertsElvino()
        {
            RunMain();

            var all = new StudentRepository(Accessor("StudentGetall")).GetAll();
            Assert.Equal(new[] { "Elvino|28|Agra" }, all.Select(Text));
        }

        [Fact]
        public void InsertGivesBackTheInsertedRow()
        {
            Assert.Equal("Asha|31|Pune", Text(Insert("Asha", "31", "Pune")));
        }

        [Fact]
        public void GetAllIsLazyAndListsEveryStudent()
        {
            // The query runs only when the assert below enumerates the result, after both inserts,
            // so both rows appear.
            var all = new StudentRepository(Accessor("StudentGetall")).GetAll();
            Insert("Asha", "31", "Pune");
            Insert("Ravi", "22", "Delhi");

            // Sorting makes the check independent of the order the rows come back in.
            Assert.Equal(new[] { "Asha|31|Pune", "Ravi|22|Delhi" }, all.Select(Text).OrderBy(t => t));
        }

        [Fact]
        public void GetByNameFindsTheFirstWithThatExactName()
        {
            Insert("Asha", "31", "Pune");
            Insert("Ravi", "22", "Delhi");
            Insert("Ravi", "40", "Goa");
            var repository = new StudentRepository(Accessor("StudentGetall"));

            // Of the two Ravi rows, the one inserted first is returned, and the lowercase lookup
            // shows that matching is case-sensitive.
            Assert.Equal("Ravi|22|Delhi", Text(repository.GetByName("Ravi")));
            Assert.Null(repository.GetByName("ravi"));
        }

        [Fact]
        public void ChecksHold()
        {
            var repository = new Repository<Student>(null);
            Assert.Equal("Accessor not configured", Assert.Throws<Exception>(() => repository.Insert(new Student())).Message);
            Assert.Equal("Accessor not configured", Assert.Throws<Exception>(() => repository.GetAll()).Message);

            var command = new SqliteCommand();
            // A value that is not a Student adds no parameters.
            new StudentParameterMapper().AssignParameters(command, new object[] { "not a student" });
            Assert.Empty(command.Parameters);

            Sql("DROP TABLE Student");
            // A failure inside Main surfaces from Invoke as an exception, so this passes only if
            // Main completes without throwing when the table is gone.
            RunMain();
        }
    }
}
