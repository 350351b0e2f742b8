/*
 * Abstract base type from which entity classes such as Student derive.
 */
namespace RepositoryPattern
{
    public abstract class BaseEntity
    {
        protected BaseEntity()
        {
        }
    }
}
