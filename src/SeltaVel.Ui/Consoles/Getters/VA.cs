/*
 * Wraps a parameterless delegate as an IV. Both Get and String call the delegate anew each time,
 * and String calls ToString on the result, which throws if the delegate returns null.
 */
using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    public class VA<T> : IV<T>
    {
        public VA(Func<T> getter)
        {
            this._getter = getter;
        }

        public T Get()
        {
            return this._getter();
        }

        public string String
        {
            get
            {
                return this.Get().ToString();
            }
        }

        private readonly Func<T> _getter;
    }
}
