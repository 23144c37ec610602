/*
 * Holds one credited item: a name, a description and an optional Link, all public fields set by
 * the constructor.
 */
namespace SeltaVel.Ui.Examples.Credits
{
    public class Attribution
    {
        public string Name;
        public string Description;
        public Link Link;

        public Attribution(string name, string description, Link link)
        {
            Name = name;
            Description = description;
            Link = link;
        }
    }
}
