/*
 * Holds a constant that GetFromSubject and Get both return, whatever the subject. String is
 * computed once at construction and is null when the value is null.
 */
using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    public class VSG<T, TSubject> : IVS<T, TSubject>, IV<T>
    {
        public VSG(T givenValue)
        {
            // This empty assignment is overwritten two lines later, so String ends up either as
            // the value's ToString or as null.
            this._string = "";
            this._givenValue = givenValue;
            T value = this._givenValue;
            this._string = ((value != null) ? value.ToString() : null);
        }

        public string String
        {
            get
            {
                return this._string;
            }
        }

        public T GetFromSubject(TSubject subject)
        {
            return this._givenValue;
        }

        public T Get()
        {
            return this._givenValue;
        }

        private readonly T _givenValue;

        private readonly string _string;
    }
}
