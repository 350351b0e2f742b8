/*
 * Plain data entity holding a student's name, age and address as strings, filled by the row mapper
 * and read by the parameter mapper.
 */
namespace RepositoryPattern
{
   public class Student  : BaseEntity
    {
       private string name;
       public string Name
       {
           get { return name; }
           set { name = value; }
       }

       private string age;
       public string Age
       {
           get { return age; }
           set { age = value; }
       }

       private string address;
       public string Address
       {
           get { return address; }
           set { address = value; }
       }
    }
}
