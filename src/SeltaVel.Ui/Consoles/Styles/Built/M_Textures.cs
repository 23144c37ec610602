/*
 * Built icon textures, each paired with a hover variant named with an Over suffix.
 * N_Textures.Build copies the references straight across, so the fields stay null until that call
 * and then hold whatever the definition held, null included.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Textures
    {
        public Texture2D Delete;

        public Texture2D DeleteOver;

        public Texture2D Favourite;

        public Texture2D FavouriteOver;

        public Texture2D Up;

        public Texture2D UpOver;

        public Texture2D Down;

        public Texture2D DownOver;

        public Texture2D Purchase;

        public Texture2D PurchaseOver;

        public Texture2D Order;

        public Texture2D OrderOver;

        public Texture2D Blank;

        public Texture2D BlankOver;

        public Texture2D Tick;

        public Texture2D TickOver;

        public Texture2D DefaultProject;

        public Texture2D DefaultProjectOver;
    }
}
