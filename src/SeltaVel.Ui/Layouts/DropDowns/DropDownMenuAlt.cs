/*
 * Builds and runs a second immediate-mode drop-down, plus ready-made menus for two blueprint
 * enums. SetItems numbers each item and caches its GUI content. List draws the control for one GUI
 * pass, given a predicate that says whether a value is active and an action that makes it active.
 * It finds the active item, draws the closed button and, if this menu is the open one, draws the
 * item grid and applies any pick through the action. A static field shared by every menu of the
 * same T records the open menu, and isVisible is copied from it at the end of each List call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Core.UiSounds;

namespace SeltaVel.Ui.Layouts.DropDowns
{
    /// <summary>
    /// Each factory returns a new menu on every call. Item text and tips are looked up in the
    /// localisation file by key, with the given English text passed as the second argument.
    /// </summary>
    public class CommonDropDownMenus
    {
        public static ILocFile _locFile = Localisation.Loc.GetFile("UI_Layouts_CommonDropDownMenus");
        #region Blueprint type

        public static DropDownMenuAlt<Ftd.Planets.Factions.Designs.enumBlueprintType> BlueprintTypes()
        {
            var elem = new DropDownMenuAlt<Ftd.Planets.Factions.Designs.enumBlueprintType>();
            // The order here is the order shown in the list and sets the AutoIndex each item
            // receives.
            elem.SetItems(
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Ship", "Ship", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.ship,
                    ToolTip = _locFile.Get("DropDown_Ship_Tip", "Assign this design to be a ship", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Plane", "Plane", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.plane,
                    ToolTip = _locFile.Get("DropDown_Plane_Tip", "Assign this design to be a plane", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Ballooncraft", "Ballooncraft", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.balloon,
                    ToolTip = _locFile.Get("DropDown_Ballooncraft_Tip", "Assign this design to be a ballooncraft", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Thrustercraft", "Thrustercraft", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.thruster,
                    ToolTip = _locFile.Get("DropDown_Thrustercraft_Tip", "Assign this design to be a thrustercraft", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Helicopter", "Helicopter", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.helicopter,
                    ToolTip = _locFile.Get("DropDown_Helicopter_Tip", "Assign this design to be a helicopter", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Spacecraft", "Spacecraft", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.spaceship,
                    ToolTip = _locFile.Get("DropDown_Spacecraft_Tip", "Assign this design to be a spacecraft", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Submarine", "Submarine", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.submarine,
                    ToolTip = _locFile.Get("DropDown_Submarine_Tip", "Assign this design to be a submarine", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Installation", "Installation", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.installation,
                    ToolTip = _locFile.Get("DropDown_Installation_Tip", "Assign this design to be an installation (structure, fortress)", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Drone/Target", "Drone / Target", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.target,
                    ToolTip = _locFile.Get("DropDown_Drone/Target_Tip", "For target drones", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Building", "Building", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.building,
                    ToolTip = _locFile.Get("DropDown_Building_Tip", "For structures / scenary", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Tank", "Tank", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.tank,
                    ToolTip = _locFile.Get("DropDown_Tank_Tip", "For land vehicles", true)
                },
                new DropDownMenuAltItem<Ftd.Planets.Factions.Designs.enumBlueprintType>
                {
                    Name = _locFile.Get("DropDown_Experiment", "Experiment", true),
                    ObjectForAction = Ftd.Planets.Factions.Designs.enumBlueprintType.experiment,
                    ToolTip = _locFile.Get("DropDown_Experiment_Tip", "Test platforms etc.", true)
                }
            );
            return elem;
        }

        #endregion

        #region Blueprint usage

        public static DropDownMenuAlt<Core.Enumerations.enumBlueprintUsage> BlueprintUsage()
        {
            var elem = new DropDownMenuAlt<Core.Enumerations.enumBlueprintUsage>();
            // Every tooltip here is empty, so hovering these entries shows no tip.
            elem.SetItems(
                new DropDownMenuAltItem<Core.Enumerations.enumBlueprintUsage>
                {
                    Name = _locFile.Get("DropDown_None", "None", true),
                    ToolTip = "",
                    ObjectForAction = Core.Enumerations.enumBlueprintUsage.none
                },
                new DropDownMenuAltItem<Core.Enumerations.enumBlueprintUsage>
                {
                    Name = _locFile.Get("DropDown_Attack", "Attack", true),
                    ToolTip = "",
                    ObjectForAction = Core.Enumerations.enumBlueprintUsage.attack
                },
                new DropDownMenuAltItem<Core.Enumerations.enumBlueprintUsage>
                {
                    Name = _locFile.Get("DropDown_Defend", "Defend", true),
                    ToolTip = "",
                    ObjectForAction = Core.Enumerations.enumBlueprintUsage.defend
                },
                new DropDownMenuAltItem<Core.Enumerations.enumBlueprintUsage>
                {
                    Name = _locFile.Get("DropDown_Supply", "Supply", true),
                    ToolTip = "",
                    ObjectForAction = Core.Enumerations.enumBlueprintUsage.supply
                },
                new DropDownMenuAltItem<Core.Enumerations.enumBlueprintUsage>
                {
                    Name = _locFile.Get("DropDown_Support", "Support", true),
                    ToolTip = "",
                    ObjectForAction = Core.Enumerations.enumBlueprintUsage.support
                },
                new DropDownMenuAltItem<Core.Enumerations.enumBlueprintUsage>
                {
                    Name = _locFile.Get("DropDown_Gathering", "Gathering", true),
                    ToolTip = "",
                    ObjectForAction = Core.Enumerations.enumBlueprintUsage.gathering
                }
            );
            return elem;
        }

        #endregion
    }

    /// <inheritdoc cref="DropDownMenu{T}"/>
    public class DropDownMenuAlt<T>
    {
        /// <summary>
        /// Reads _items, which stays null until SetItems has run.
        /// </summary>
        public int ItemCount => _items.Length;
        /// <summary>
        /// Invoked when a click opens this menu, not when it closes.
        /// </summary>
        public Action OnOpen = null;

        private readonly GUIStyle _boxStyle;
        private readonly GUIStyle _listStyle;
        private readonly StylePlus _closedStyle;

        private int selectedItemIndex = 0;

        private DropDownMenuAltItem<T>[] _items;
        private GUIContent[] _itemGuiContent;

        public bool isVisible { get; private set; } = false;

        /// <summary>
        /// Static per closed generic type, so at most one DropDownMenuAlt&lt;T&gt; is open for each
        /// T.
        /// </summary>
        private static DropDownMenuAlt<T> current;

        /// <summary>
        /// When no item matches the predicate, List shows item 0; this flag decides whether select
        /// is also called with item 0's value.
        /// </summary>
        public bool RunSelectOnInvalidIndex = true;

        /// <param name="alignment">The alignment for the box text</param>
        public DropDownMenuAlt(TextAnchor alignment = TextAnchor.MiddleCenter)
        {
            _closedStyle = ConsoleStyles.Instance.Styles.Choices.DropDownClosed;
            _boxStyle = ConsoleStyles.Instance.Styles.Choices.DropDownButton.Style;
            _listStyle = ConsoleStyles.Instance.Styles.Choices.DropDownList.Style;

            // Alignment applies to the style used for the rows of the open list; the closed button
            // draws with _closedStyle.
            _boxStyle.alignment = alignment;
        }

        public void SetItems(params DropDownMenuAltItem<T>[] items)
        {
            _items = items;
            // GUI contents are built once here. Later changes to an item's Name show on the closed
            // button but not in the open list until SetItems runs again.
            _itemGuiContent = _items.Select(a => a.GetGuiContent()).ToArray();

            for (var i = 0; i < _items.Length; i++)
            {
                // AutoIndex lets List turn the matching item back into its position in the array.
                _items[i].AutoIndex = i;
            }
        }

        /// <summary>List handler</summary>
        /// <param name="isSelected">Function that tells us if this object is currently active</param>
        /// <param name="select">An action to set the given object as active</param>
        public void List(Func<T, bool> isSelected, Action<T> select, params GUILayoutOption[] options)
        {
            if (_items is null || _items.Length == 0) return;

            // The last item whose value passes isSelected wins. With items for A, B and C where
            // both A and C pass, index 2 is chosen. No match gives -1.
            selectedItemIndex = _items.LastOrDefault(t => isSelected(t.ObjectForAction))?.AutoIndex ?? -1;
            if (selectedItemIndex == -1)
            {
                // Clamping -1 gives 0, so the first item is shown as the fallback.
                selectedItemIndex = Mathf.Clamp(selectedItemIndex, 0, _items.Length - 1);
                if(RunSelectOnInvalidIndex)
                {
                    select(_items[selectedItemIndex].ObjectForAction);
                }
            }
            if (_items.Length == 0) return;

            // The closed button and the open list sit in one vertical group, closed after the
            // list.
            GUILayout.BeginVertical();

            // Closed dropdown menu
            _closedStyle.TextTintOnceOff = _items[selectedItemIndex].TextTint;
            var hit = _closedStyle.LayoutButton(_items[selectedItemIndex].Name, _items[selectedItemIndex].Name, options);
            // Any input on the closed button toggles the menu. Opening claims current and runs
            // OnOpen; a click on an open menu clears current.
            if (hit != InputType.None)
            {
                if (!isVisible)
                {
                    current = this;
                    OnOpen?.Invoke();
                }
                else
                {
                    current = null;
                }
            }
            // The button's tooltip is its Name, so a match means the closed button is hovered, and
            // its ToolTip text is shown through TipDisplayer at a scaled width of 300.
            if (GUI.tooltip == _items[selectedItemIndex].Name)
            {
                if (!string.IsNullOrEmpty(_items[selectedItemIndex].ToolTip))
                    TipDisplayer.Instance.SetTip(new Tips.ToolTip(_items[selectedItemIndex].ToolTip) { TipWidth = new ScaledSizing(300) });
            }
            
            // Open dropdown menu
            if (isVisible)
            {
                GUILayout.BeginVertical(_listStyle);
                // Passing -1 keeps every row from looking selected. SelectionGrid returns -1
                // unless a row is clicked on this pass, and then returns that row's index.
                selectedItemIndex = GUILayout.SelectionGrid(-1, _itemGuiContent, 1, _boxStyle, options);
                GUILayout.EndVertical();
                foreach (var item in _items)
                {
                    if (GUI.tooltip == item.Name)
                    {
                        if (!string.IsNullOrEmpty(item.ToolTip))
                            TipDisplayer.Instance.SetTip(new Tips.ToolTip(item.ToolTip) { TipWidth = new ScaledSizing(300) });
                    }
                }

                // A pick applies the value, closes the menu and plays a beep. selectedItemIndex is
                // worked out again from isSelected on the next call.
                if (selectedItemIndex != -1)
                {
                    select(_items[selectedItemIndex].ObjectForAction);
                    current = null;
                    GUISoundManager.GetSingleton().PlayBeep();
                }
            }

            GUILayout.EndVertical();
            // isVisible follows current here, after drawing, so clicks made on this pass show on
            // the next one.
            if (current == this)
            {
                isVisible = true;
            }
            else
            {
                isVisible = false;
            }

        }
    }

    /// <summary>
    /// Entry of DropDownMenuAlt: ObjectForAction is the value passed to the menu's predicate and
    /// action. SetItems overwrites AutoIndex with the entry's position.
    /// </summary>
    public class DropDownMenuAltItem<T>
    {
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public Color TextTint { get; set; } = Color.white;
        public T ObjectForAction { get; set; }
        public int AutoIndex { get; set; }

        /// <summary>
        /// Name is also the tooltip, so GUI.tooltip matching Name identifies the hovered entry.
        /// </summary>
        public GUIContent GetGuiContent()
        {
            return new GUIContent(Name, Name);
        }
    }
}
