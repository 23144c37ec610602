/*
 * Ignores the subject argument entirely, so GetFromSubject and Get both just invoke the stored
 * delegate, once per call.
 */
using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    public class VSA<T, TSubject> : IVS<T, TSubject>, IV<T>
    {
        public VSA(Func<T> getter)
        {
            this._getter = getter;
        }

        public T GetFromSubject(TSubject subject)
        {
            return this._getter();
        }

        public T Get()
        {
            return this._getter();
        }

        private readonly Func<T> _getter;
    }
}
