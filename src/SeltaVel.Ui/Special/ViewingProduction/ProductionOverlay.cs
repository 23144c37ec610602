using SeltaVel.Core.Cameras;
using SeltaVel.Core.Logger;
using SeltaVel.Ui.Resources;
using UnityEngine;

namespace SeltaVel.Ui.Special.ViewingProduction
{
    public class ProductionOverlay
    {
        public ICamTrans CameraTransformer { get; set; }

        public static ProductionOverlay Instance => _instance ?? (_instance = new ProductionOverlay());

        private int _index;
        private static ProductionOverlay _instance;
        /// <summary>
        /// Ring buffer of 100 notes. New notes overwrite the oldest.
        /// </summary>
        private IProductionNote[] _notes = new IProductionNote[100];

        private ProductionOverlay()
        {
        }

        // Add a new note to be displayed
        public void Add(IProductionNote newNote)
        {
            // The index wraps to 0 after slot 99, so it always stays in 0..99.
            _notes[_index++] = newNote;
            
            if (_index >= 100)
            {
                _index = 0;
            }
        }

        // Display all notes that are in the overlay's list.
        public void OnGui()
        {
            // Only the 50 most recent slots are drawn, oldest first. Negative indices wrap: with
            // _index 10, i runs from -40 to 9, and -40 maps to slot 60.
            for (var i = _index - 50; i < _index; ++i)
            {
                var j = i;

                if (j < 0)
                {
                    j = 100 + i;
                }

                DisplayNote(_notes[j]);
            }
        }

        private void DisplayNote(IProductionNote note)
        {
            // nothing to do
            if (note == null)
            {
                return;
            }

            // No need to display for the time we don't need to
            if (note.TimeSinceProduction > 5f)
            {
                return;
            }
            
            // Get the camera transformer
            if (CameraTransformer == null)
            {
                "The camera transformer is null, so no viewing will occur".LogError(LogOptions.ToScreen);
                return;
            }

            // Determine where this is in game space, and calculate y
            var position = note.GameWorldPosition();
            var timesince = note.TimeSinceProduction;
            // The note rises one world unit per second.
            position += Vector3.up * timesince;

            // Determine the alpha
            var alpha = 1f;

            // Fades in over the first 0.5 s and out over the last second. At 0.25 s alpha is 0.5,
            // and at 4.5 s it is also 0.5.
            if (timesince < 0.5f)
            {
                alpha = timesince * 2f;
            }
            else if (timesince > 4)
            {
                alpha = 1f - (timesince - 4);
            }

            // Convert the position to a screen position
            bool visible;

            var screenpos = CameraTransformer.GameToScreen(position, out visible);

            // Display it if it is
            if (visible)
            {
                // The tint is set back to white after drawing so later GUI calls are not faded.
                GUI.color = new Color(1f, 1f, 1f, alpha);

                var content = new GUIContent($"{note.Commodity.ComponentId.Name}: {note.Quantity} {note.Commodity.UnitString}");

                var size = R_Ui.SO_ProductionOverlay.Get().STYLE_ProductionNote.CalcSize(content);

                // The label is centred on the projected screen point.
                var rect = new Rect(screenpos.x - size.x / 2f, screenpos.y - size.y / 2f, size.x, size.y);

                GUI.Label(rect, content, R_Ui.SO_ProductionOverlay.Get().STYLE_ProductionNote);

                GUI.color = Color.white;
            }
        }
    }
}
