/*
 * A Person with an added read-only Role, set once by the constructor.
 */
namespace SeltaVel.Ui.Examples.Credits
{
    public class Community : Person
    {
        public string Role { get; }

        public Community(string name, string role, string description) : base(name, description)
        {
            Role = role;
        }
    }

}
