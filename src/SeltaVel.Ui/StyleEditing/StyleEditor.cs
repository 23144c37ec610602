/*
 * Wraps a player's UI profile module so an editor can read and change font size, HUD icon and
 * button sizes, and shared margins and padding. Each setter writes the override and then calls
 * ConsoleStyles.Instance.PlayerPrefChanged so the console styles learn of the new value. Icon-set
 * parameter edits are instead pushed by an explicit FlushIconSetParameterChanges call. The reset
 * methods act on modules fetched from ProfileManager, not on the instance passed in.
 */
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;

namespace SeltaVel.Ui.StyleEditing
{
    public class StyleEditor
    {
        public MUi UiOptions;
        public IconSetParameters Parameters => UiOptions.IconParameters;
        
        public UiOverrides Overrides => UiOptions.UiOverrides;

        public StyleEditor(MUi mui)
        {
            UiOptions = mui;
        }
        
        public AutoConfigureOptions AutoAdjustMode
        {
            get => UiOptions.AutoConfigureType;
            set => UiOptions.AutoConfigureType = value;
        }
        
        public int FontSize
        {
            get => Overrides.FontSize;
            set
            {
                Overrides.FontSize = value;
                ConsoleStyles.Instance.PlayerPrefChanged();
            }
        }
        
        public int HudIconSize
        {
            
            // The stored dimension is cast to int, which drops any fraction.
            get => (int) Overrides.HudKeyDimension;
            set
            {
                Overrides.HudKeyDimension = value;
                ConsoleStyles.Instance.PlayerPrefChanged();                
            }
        }
        
        public int HudButtonSize
        {
            get => (int) Overrides.HudKeyButtonDimension;
            set
            {
                Overrides.HudKeyButtonDimension = value;
                ConsoleStyles.Instance.PlayerPrefChanged();                
            }
        }
        
        public int LeftRightMargin
        {
            get => Overrides.CommonMargin.left;
            set
            {
                // One value sets both sides, so the getter reads only the left side; a profile
                // whose left and right values differ reports the left one.
                Overrides.CommonMargin.left = value;
                Overrides.CommonMargin.right = value;
                ConsoleStyles.Instance.PlayerPrefChanged();                
            }
        }
        
        public int UpDownMargin
        {
            // The getter reads the bottom value, while the setter writes both top and bottom.
            get => Overrides.CommonMargin.bottom;
            set
            {
                Overrides.CommonMargin.top = value;
                Overrides.CommonMargin.bottom = value;
                ConsoleStyles.Instance.PlayerPrefChanged();                
            }
        }
        
        public int LeftRightPadding
        {
            get => Overrides.CommonPadding.left;
            set
            {
                Overrides.CommonPadding.left = value;
                Overrides.CommonPadding.right = value;
                ConsoleStyles.Instance.PlayerPrefChanged();                
            }
        }

        public int UpDownPadding
        {
            get => Overrides.CommonPadding.top;
            set
            {
                Overrides.CommonPadding.top = value;
                Overrides.CommonPadding.bottom = value;
                ConsoleStyles.Instance.PlayerPrefChanged();                
            }
        }

        public void FlushIconSetParameterChanges()
        {
            // Uses the two-argument call with true then false, unlike the setters, which call it
            // with no arguments.
            ConsoleStyles.Instance.PlayerPrefChanged(true, false);
        }

        public void ResetIcons()
        {
            // Resets through the profile manager's current MUi module rather than UiOptions, then
            // notifies the styles with true.
            ProfileManager.Instance.GetModule<MUi>().ResetIconsAndOverrides();
            ConsoleStyles.Instance.PlayerPrefChanged(true);
        }

        public void ResetCustomPositions() 
        { 
            // Only clears the sizing cache; the styles are not notified here.
            ProfileManager.Instance.GetModule<MUiSizing>().ClearCache();
        }
    }
}
