/*
 * Applies a subject delegate on each GetFromSubject call, with no caching. Get throws because
 * there is no subject to apply the delegate to.
 */
using System;

namespace SeltaVel.Ui.Consoles.Getters
{
    public class VSAT<T, TSubject> : IVS<T, TSubject>, IV<T>
    {
        public VSAT(Func<TSubject, T> getter)
        {
            this._getter = getter;
        }

        public T GetFromSubject(TSubject subject)
        {
            T result;
            // A null subject returns default(T) without calling the getter; for example, a float
            // getter gives 0. When TSubject is a value type, this check is never true.
            if (subject == null)
            {
                result = default(T);
            }
            else
            {
                result = this._getter(subject);
            }
            return result;
        }

        public T Get()
        {
            throw new NotImplementedException("Cannot be called");
        }

        private readonly Func<TSubject, T> _getter;
    }
}
