/*
 * Definition holding the icon textures, each normal texture paired with an Over texture for the
 * hover state. Unlike the style definitions, it has no font size or spacing to apply, so Build is
 * a direct copy of references into M_Textures.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Textures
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

        /// <summary>
        /// Assigns each field across one by one. A texture left unset here arrives in the built
        /// object as null, and adding a texture needs a field in both classes plus a line here.
        /// </summary>
        public void Build(M_Textures built)
        {
            built.Delete = this.Delete;
            built.DeleteOver = this.DeleteOver;

            built.Favourite = this.Favourite;
            built.FavouriteOver = this.FavouriteOver;

            built.Up = this.Up;
            built.UpOver = this.UpOver;

            built.Down = this.Down;
            built.DownOver = this.DownOver;

            built.Purchase = this.Purchase;
            built.PurchaseOver = this.PurchaseOver;

            built.Order = this.Order;
            built.OrderOver = this.OrderOver;

            built.Blank = this.Blank;
            built.BlankOver = this.BlankOver;

            built.Tick = this.Tick;
            built.TickOver = this.TickOver;

            built.DefaultProject = this.DefaultProject;
            built.DefaultProjectOver = this.DefaultProjectOver;
        }
    }
}
