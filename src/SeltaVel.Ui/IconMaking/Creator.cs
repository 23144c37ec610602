/*
 * Finds every icon maker in the program, lets the user pick one from a drop-down, and applies the
 * chosen one to texture pairs. Makers are found once, in the static constructor, and all Creator
 * instances share them. They also share the icons each maker has generated. A new Creator clears
 * those cached icons so the next Make regenerates them with its own parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SeltaVel.Core.CSharp;
using SeltaVel.Core.UiSounds;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;
using System.Reflection;
using SeltaVel.Ui.Layouts.DropDowns;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SeltaVel.Ui.IconMaking
{
    public class Creator
    {
        private readonly IconSetParameters _parameters;

        private static Dictionary<Guid, MakerOption> _makersByIdentifier = new Dictionary<Guid, MakerOption>();

        private static readonly List<MakerOption> _allMakers;

        /// <summary>
        /// Wraps each maker that Mirror.ConstructAllOfInterface returns. It keeps only those with a
        /// MakerAttribute and a non-null maker.
        /// </summary>
        static Creator()
        {
            _allMakers = (from t in Mirror.ConstructAllOfInterface<IMakerMethods>()
                select new MakerOption(t)
                into t
                where t.Valid
                select t).ToList();

            // If two makers share an identifier, the later one wins the lookup, though both stay
            // in the list.
            foreach (var t in _allMakers)
            {
                _makersByIdentifier[t.Identifier] = t;
            }
        }

        /// <summary>
        /// Each maker receives a new IconSetParameters and onSave as its save callback.
        /// </summary>
        public static void MakeBitmaps(Action<IconDesigner, string> onSave)
        {
            var p = new IconSetParameters();

            foreach (var t in _allMakers)
            {
                t.ConstructedMaker.Make(p, onSave);
            }
        }

        public static DropDownMenuAlt<MakerOption> GetDropDownOfOptions(Guid defaultChoice)
        {
            DropDownMenuAlt<MakerOption> dropDownMenuAlt = new DropDownMenuAlt<MakerOption>(TextAnchor.MiddleCenter);
            List<DropDownMenuAltItem<MakerOption>> list = new List<DropDownMenuAltItem<MakerOption>>();

            foreach (var t in _allMakers)
            {
                // The maker whose identifier equals defaultChoice gets a [DEFAULT] suffix. Items
                // keep the list order.
                string name = t.Identifier == defaultChoice ? t.Attribute.Name + " [DEFAULT]" : t.Attribute.Name;

                list.Add(new DropDownMenuAltItem<MakerOption>
                {
                    Name = name,
                    ToolTip = t.Attribute.Description,
                    ObjectForAction = t
                });
            }


            dropDownMenuAlt.SetItems(list.ToArray());
            return dropDownMenuAlt;
        }

        public Creator(IconSetParameters parameters)
        {
            _parameters = parameters;

            foreach (var m in _allMakers)
            {
                m.Reset();
            }
        }


        /// <summary>
        /// Falls back from the current choice to the default choice, then to the first maker found.
        /// With no makers, nothing is applied.
        /// </summary>
        public void Make(TexPair pair, ImChoice choice)
        {
            MakerOption makerOption;

            if (!_makersByIdentifier.TryGetValue(choice.GetCurrentChoice(), out makerOption))
            {
                if (!_makersByIdentifier.TryGetValue(choice.DefaultChoice, out makerOption))
                {
                    makerOption = _allMakers.FirstOrDefault();
                }
            }

            makerOption?.ApplyTo(pair, _parameters);
        }

        public class MakerOption
        {
            private ModableIcons _alreadyGenerated = null;

            public MakerAttribute Attribute { get; }
            public IMakerMethods ConstructedMaker { get; }


            public bool Valid => Attribute != null && ConstructedMaker != null;

            public MakerOption(IMakerMethods maker)
            {
                ConstructedMaker = maker;

                Attribute = maker.GetType().GetCustomAttribute<MakerAttribute>();
            }

            public Guid Identifier => Attribute.Identifier;



            /// <summary>
            /// Icons are generated on first use with the parameters passed at that time. They are
            /// reused afterwards whatever p is, until Reset.
            /// </summary>
            public void ApplyTo(TexPair pair, IconSetParameters p)
            {
                if (_alreadyGenerated == null)
                {
                    _alreadyGenerated = ConstructedMaker.Make(p, null);
                }

                _alreadyGenerated.ApplyTo(pair);
            }

            public void Reset()
            {
                _alreadyGenerated = null;
            }
        }
    }
}
