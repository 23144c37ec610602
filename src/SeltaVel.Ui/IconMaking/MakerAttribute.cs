/*
 * Marks an icon maker class with its identifier, display name and description, and defines a small
 * integer pair type.
 */
using System;
using SeltaVel.Localisation;
using SeltaVel.Ui.Consoles.Getters;

namespace SeltaVel.Ui.IconMaking
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class MakerAttribute : Attribute
    {
        public virtual string Name { get; protected set; }

        public virtual string Description { get; protected set; }

        public virtual Guid Identifier { get; }

        public virtual string Author { get; } = "";

        public MakerAttribute(string ident, string name = "", string description = "")
        {
            // ident must be a GUID string, because new Guid throws FormatException otherwise.
            Identifier = new Guid(ident);
            this.Name = name;
            this.Description = description;
        }
    }

    public class XY
    {
        public int X;
        public int Y;

        public XY(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override string ToString()
        {
            // Prints as X,Y, for example 3,4.
            return $"{X},{Y}";
        }
    }
}
