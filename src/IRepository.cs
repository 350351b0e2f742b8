/*
 * Generic contract to insert one entity and read all entities of type T.
 */
using System.Collections.Generic;

namespace RepositoryPattern
{
    public interface IRepository<T> where T: class
    {
        T Insert(T entity);
        IEnumerable<T> GetAll();
    }
}
