/*
 * Builds repositories from data accessors that are resolved by name from the Unity configuration,
 * then runs a single insert of a sample student. Each helper creates its own container, loads the
 * configuration, resolves a named accessor, wraps it in a repository and calls it, discarding any
 * exception.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Unity;
using Microsoft.Practices.Unity.Configuration;

namespace RepositoryPattern
{
    class Program
    {
        public static void GetAll()
        {
            try
            {
                var container = new UnityContainer();
                container.LoadConfiguration();

                // The registration name selects which configured accessor, and so which command,
                // is returned.
                var accessor = container.Resolve<DataAccessor<Student>>("StudentGetall");

                IStudentRepository stuRepo = new StudentRepository(accessor);
                stuRepo.GetAll().ToList();
            }
            catch (Exception)
            {
            }
        }

        public static void Insert(Student s)
        {
            try
            {
                var container = new UnityContainer(); 
                container.LoadConfiguration();

                var accessor = container.Resolve<DataAccessor<Student>>("StudentInsert");
                
                // The generic repository is enough here because only Insert is called.
                IRepository<Student> stuRepo = new Repository<Student>(accessor);
                stuRepo.Insert(s);
            }
            catch (Exception)
            {
            }
            
        }


        static void Main(string[] args)
        {
            try
            {
                Student s = new Student{ Name = "Elvino", Age = "28", Address = "Agra" };
                Insert(s);
            }
            catch (Exception)
            {
            }

        }
    }
}
