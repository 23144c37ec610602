/*
 * Holds one donor record of name, amount and message, all public fields filled by the constructor.
 */
namespace SeltaVel.Ui.Examples.Credits
{
    public class Backer
    {
        public string Name;
        public string Message;
        public float Amount;

        public Backer(string name, float amount, string message)
        {
            Name = name;
            Amount = amount;
            Message = message;
        }
    }

}
