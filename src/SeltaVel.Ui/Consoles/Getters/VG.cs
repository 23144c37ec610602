/*
 * Holds a fixed value, working out String once at construction. A null value leaves String null,
 * and Get returns the same value every time.
 */
using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    public class VG<T> : IV<T>
    {
        public VG(T givenValue)
        {
            this._givenValue = givenValue;
            if (this._givenValue != null)
            {
                this.String = this._givenValue.ToString();
            }
        }

        public T Get()
        {
            return this._givenValue;
        }

        public string String { get; }

        private readonly T _givenValue;
    }
}
