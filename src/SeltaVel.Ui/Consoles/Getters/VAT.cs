/*
 * Binds a subject at construction and applies the getter to it on every Get. String recomputes
 * through Get each time it is read.
 */
using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    public class VAT<T, TSubject> : IV<T>
    {
        public VAT(TSubject subject, Func<TSubject, T> getter)
        {
            this._subject = subject;
            this._getter = getter;
        }

        public T Get()
        {
            return this._getter(this._subject);
        }

        public string String
        {
            get
            {
                return this.Get().ToString();
            }
        }

        private readonly Func<TSubject, T> _getter;

        private readonly TSubject _subject;
    }
}
