/*
 * Builds getter objects from constants or delegates so that console widgets can read values
 * uniformly through IV or IVS. A constant becomes VG or VSG, a parameterless delegate becomes VA
 * or VSA, and a subject delegate becomes VSAT. The mEvalOnce variants become VSAT_Once, which
 * caches the first result. The double overloads narrow to float, and gfs and gfsm route through
 * string composer classes.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.StringGarbage;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Getters
{
    public static class M
    {
        /// <summary>
        /// A constant wrapped here has its String fixed at construction, so later changes to a
        /// mutable object's ToString are not reflected.
        /// </summary>
        public static IV<T> m<T>(T givenValue)
        {
            return new VG<T>(givenValue);
        }

        /// <summary>
        /// The delegate runs on every Get, which suits values that change between frames.
        /// </summary>
        public static IV<T> m<T>(Func<T> fn)
        {
            return new VA<T>(fn);
        }

        /// <summary>
        /// The non-generic string overload lets m("text") bind without a type argument and yields
        /// an IV rather than an IVS.
        /// </summary>
        public static IV<string> m(string givenValue)
        {
            return new VG<string>(givenValue);
        }

        public static IV<IToolTip> m(ToolTip givenValue)
        {
            return new VG<IToolTip>(givenValue);
        }

        /// <summary>
        /// Unlike the other constant overloads, a null string gives back null instead of a wrapper,
        /// so callers must tolerate a missing getter.
        /// </summary>
        public static IVS<string, TSubject> m<TSubject>(string givenValue)
        {
            IVS<string, TSubject> result;
            if (givenValue == null)
            {
                result = null;
            }
            else
            {
                result = new VSG<string, TSubject>(givenValue);
            }
            return result;
        }

        public static IVS<string, TSubject> m<TSubject>(Func<TSubject, string> fn)
        {
            return new VSAT<string, TSubject>(fn);
        }

        /// <summary>
        /// A single composer is built per call around basicString, and fn supplies the numeric
        /// value that it formats for each subject.
        /// </summary>
        public static IVS<string, TSubject> gfs<TSubject, TNumericType>(string basicString, Func<TSubject, TNumericType> fn)
        {
            return new SubjectiveStringGarbageFree<TSubject, TNumericType>(new StringComposerSingle<TNumericType>(basicString), fn);
        }

        /// <summary>
        /// Here fnString supplies the format text per subject, as well as the number from fn, to a
        /// multiple-string composer.
        /// </summary>
        public static IVS<string, TSubject> gfsm<TSubject, TNumericType>(Func<TSubject, string> fnString, Func<TSubject, TNumericType> fn)
        {
            return new SubjectiveStringGarbageFreeMultiple<TSubject, TNumericType>(new StringComposerMultiple<TNumericType>(), fnString, fn);
        }

        /// <summary>
        /// The string is computed from the first non-null subject only; later subjects get that
        /// same string.
        /// </summary>
        public static IVS<string, TSubject> mEvalOnce<TSubject>(Func<TSubject, string> fn)
        {
            return new VSAT_Once<string, TSubject>(fn);
        }

        public static IVS<IToolTip, TSubject> m<TSubject>(ToolTip givenValue)
        {
            return new VSG<IToolTip, TSubject>(givenValue);
        }

        public static IVS<IToolTip, TSubject> m<TSubject>(IToolTip givenValue)
        {
            return new VSG<IToolTip, TSubject>(givenValue);
        }

        /// <summary>
        /// The subject is ignored and the tooltip delegate is called on every read.
        /// </summary>
        public static IVS<IToolTip, TSubject> m<TSubject>(Func<IToolTip> fn)
        {
            return new VSA<IToolTip, TSubject>(fn);
        }

        public static IVS<IToolTip, TSubject> m<TSubject>(Func<TSubject, IToolTip> fn)
        {
            return new VSAT<IToolTip, TSubject>(fn);
        }

        public static IVS<IToolTip, TSubject> mEvalOnce<TSubject>(Func<TSubject, IToolTip> fn)
        {
            return new VSAT_Once<IToolTip, TSubject>(fn);
        }

        public static IVS<float, TSubject> m<TSubject>(float givenValue)
        {
            return new VSG<float, TSubject>(givenValue);
        }

        public static IVS<float, TSubject> m<TSubject>(Func<TSubject, float> fn)
        {
            return new VSAT<float, TSubject>(fn);
        }

        public static IVS<float, TSubject> mEvalOnce<TSubject>(Func<TSubject, float> fn)
        {
            return new VSAT_Once<float, TSubject>(fn);
        }

        /// <summary>
        /// The double is narrowed to float once, at construction, so precision beyond float is
        /// lost; for example, 0.1 becomes the nearest float value.
        /// </summary>
        public static IVS<float, TSubject> m<TSubject>(double givenValue)
        {
            return new VSG<float, TSubject>((float)givenValue);
        }

        /// <summary>
        /// The cast happens on every call, after fn runs. A null subject still gives 0 because VSAT
        /// skips the lambda.
        /// </summary>
        public static IVS<float, TSubject> m<TSubject>(Func<TSubject, double> fn)
        {
            return new VSAT<float, TSubject>((TSubject t) => (float)fn(t));
        }

        public static IVS<float, TSubject> mEvalOnce<TSubject>(Func<TSubject, double> fn)
        {
            // The narrowing happens once, when the first non-null subject is evaluated.
            return new VSAT_Once<float, TSubject>((TSubject t) => (float)fn(t));
        }

        public static IVS<Color, TSubject> m<TSubject>(Color givenValue)
        {
            return new VSG<Color, TSubject>(givenValue);
        }

        public static IVS<Color, TSubject> m<TSubject>(Func<TSubject, Color> fn)
        {
            return new VSAT<Color, TSubject>(fn);
        }

        public static IVS<Color, TSubject> mEvalOnce<TSubject>(Func<TSubject, Color> fn)
        {
            return new VSAT_Once<Color, TSubject>(fn);
        }

        public static IVS<GUIStyle, TSubject> m<TSubject>(GUIStyle givenValue)
        {
            return new VSG<GUIStyle, TSubject>(givenValue);
        }

        public static IVS<GUIStyle, TSubject> m<TSubject>(Func<TSubject, GUIStyle> fn)
        {
            return new VSAT<GUIStyle, TSubject>(fn);
        }

        public static IVS<GUIStyle, TSubject> mEvalOnce<TSubject>(Func<TSubject, GUIStyle> fn)
        {
            return new VSAT_Once<GUIStyle, TSubject>(fn);
        }

        public static IVS<StylePlus, TSubject> m<TSubject>(StylePlus givenValue)
        {
            return new VSG<StylePlus, TSubject>(givenValue);
        }

        public static IVS<StylePlus, TSubject> m<TSubject>(Func<TSubject, StylePlus> fn)
        {
            return new VSAT<StylePlus, TSubject>(fn);
        }

        public static IVS<StylePlus, TSubject> mEvalOnce<TSubject>(Func<TSubject, StylePlus> fn)
        {
            return new VSAT_Once<StylePlus, TSubject>(fn);
        }

        public static IVS<UiDef, TSubject> m<TSubject>(UiDef givenValue)
        {
            return new VSG<UiDef, TSubject>(givenValue);
        }

        public static IVS<UiDef, TSubject> m<TSubject>(Func<TSubject, UiDef> fn)
        {
            return new VSAT<UiDef, TSubject>(fn);
        }

        public static IVS<UiDef, TSubject> mEvalOnce<TSubject>(Func<TSubject, UiDef> fn)
        {
            return new VSAT_Once<UiDef, TSubject>(fn);
        }

        public static IVS<bool, TSubject> m<TSubject>(bool givenValue)
        {
            return new VSG<bool, TSubject>(givenValue);
        }

        public static IVS<bool, TSubject> m<TSubject>(Func<TSubject, bool> fn)
        {
            return new VSAT<bool, TSubject>(fn);
        }

        public static IVS<bool, TSubject> mEvalOnce<TSubject>(Func<TSubject, bool> fn)
        {
            return new VSAT_Once<bool, TSubject>(fn);
        }

        public static IVS<Texture3D, TSubject> m<TSubject>(Texture3D givenValue)
        {
            return new VSG<Texture3D, TSubject>(givenValue);
        }

        public static IVS<Texture3D, TSubject> m<TSubject>(Func<TSubject, Texture3D> fn)
        {
            return new VSAT<Texture3D, TSubject>(fn);
        }

        public static IVS<Texture3D, TSubject> mEvalOnce<TSubject>(Func<TSubject, Texture3D> fn)
        {
            return new VSAT_Once<Texture3D, TSubject>(fn);
        }
    }
}
