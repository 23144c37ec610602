/*
 * Caches the getter's result from the first non-null subject and returns that value for every
 * later subject. Until then it returns default(T) and keeps no record of the calls. Get throws
 * because it has no subject.
 */
using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    public class VSAT_Once<T, TSubject> : IVS<T, TSubject>, IV<T>
    {
        public VSAT_Once(Func<TSubject, T> getter)
        {
            this._getter = getter;
        }

        public T GetFromSubject(TSubject subject)
        {
            // A null subject neither evaluates nor sets _doneOnce, so the first real subject still
            // triggers the single evaluation.
            if (!this._doneOnce && subject != null)
            {
                this._evaled = this._getter(subject);
                this._doneOnce = true;
            }
            return this._evaled;
        }

        public T Get()
        {
            throw new NotImplementedException("Cannot be called");
        }

        private Func<TSubject, T> _getter;

        private bool _doneOnce = false;

        private T _evaled = default(T);
    }
}
