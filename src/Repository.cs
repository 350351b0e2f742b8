/*
 * Generic repository that forwards every call to the one Enterprise Library data accessor supplied
 * at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace RepositoryPattern
{
    public class Repository<T> : IRepository<T> where T : class 
    {
        private readonly DataAccessor<T> accessor;

        public Repository(DataAccessor<T> dataAccessor)
        {
            accessor = dataAccessor;
        }

        public T Insert(T entity)
        {
            if (accessor == null)
                throw new Exception("Accessor not configured");

            // The entity is passed as the accessor's parameter value. SingleOrDefault yields null
            // when no row comes back and throws when more than one row does.
            return accessor.Execute(entity).SingleOrDefault();
        }

        public IEnumerable<T> GetAll()
        {
            if (accessor == null)
                throw new Exception("Accessor not configured");

            return accessor.Execute();
        }
    }
}
