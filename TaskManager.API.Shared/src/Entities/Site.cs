/*
 * Site with a production flag; the two-argument constructor leaves IsProduction false, and the
 * parameterless one leaves every property at its default.
 */
namespace TaskManager.API.Shared.Entities
{
    public class Site
    {
        public Site(int id, string name, bool isProduction)
        {
            Id = id;
            Name = name;
            IsProduction = isProduction;
        }

        public Site()
        {
        }

        public Site(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsProduction { get; set; }
    }
}
