/*
 * Turns a subject into text by reading a numeric value from it and passing that value to a
 * reusable string composer, so either class can stand wherever an IVS<string, TSubject> is
 * expected. The single variant passes only the number; the multiple variant passes a string and a
 * number that are both read from the same subject. Neither class supports the parameterless Get,
 * so callers must go through GetFromSubject.
 */
using SeltaVel.Core.StringGarbage;

namespace SeltaVel.Ui.Consoles.Getters
{
    public class SubjectiveStringGarbageFree<TSubject, TNumericType> : IVS<string, TSubject>, IV<string>
    {
        private readonly StringComposerSingle<TNumericType> _composer;

        private readonly System.Func<TSubject, TNumericType> _getter;

        public SubjectiveStringGarbageFree(StringComposerSingle<TNumericType> composer, System.Func<TSubject, TNumericType> fnGet)
        {
            _composer = composer;
            _getter = fnGet;
        }

        public string GetFromSubject(TSubject subject)
        {
            // A null subject short-circuits to an empty string before the getter runs, so getters
            // are never handed null.
            if (subject == null)
            {
                return "";
            }

            return _composer.Make(_getter(subject));
        }

        public string Get()
        {
            // Throws because this value has nothing to compute from without a subject.
            throw new System.NotImplementedException("Cannot be called");
        }
    }
    
    public class SubjectiveStringGarbageFreeMultiple<TSubject, TNumericType> : IVS<string, TSubject>, IV<string>
    {
        private readonly StringComposerMultiple<TNumericType> _composer;

        private readonly System.Func<TSubject, string> _getterString;
        private readonly System.Func<TSubject, TNumericType> _getter;

        public SubjectiveStringGarbageFreeMultiple(StringComposerMultiple<TNumericType> composer,
            System.Func<TSubject, string> fnGetString, System.Func<TSubject, TNumericType> fnGet)
        {
            _composer = composer;
            _getterString = fnGetString;
            _getter = fnGet;
        }

        public string GetFromSubject(TSubject subject)
        {
            // Same null guard as the single variant: an empty string comes back and neither getter
            // is called.
            if (subject == null)
            {
                return "";
            }

            var number = _getter(subject);
            var text = _getterString(subject);

            // The composer receives the text first and the number second.
            return _composer.Make(text, _getter(subject));
        }

        public string Get()
        {
            throw new System.NotImplementedException("Cannot be called");
        }
    }
}
