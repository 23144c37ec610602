/*
 * Builds a complete IconSet from one IconSetParameters. GenerateIconSet works through a fixed
 * series of blocks, and the helpers it calls add their styles to the same set. Each block makes an
 * IconDesigner, paints it and passes designer.Save() to SetIcon. Many blocks then repaint that
 * designer for the Hover variant or a related style, so every Save happens before the next
 * repaint. The colour helpers repeat AbstractMaker's formulas because this class does not derive
 * from it, so a change to one copy does not reach the other.
 */
namespace SeltaVel.Ui.IconMaking
{
    using SeltaVel.Core.Types;
    using SeltaVel.Ui;
    using PlayerProfiles;
    using UnityEngine;

    public class IconSetMaker
    {
        public Rgba HoverAdjust(Rgba normalColor)
        {
            // Alpha only: A=100 gives 150, and A=230 clamps to 255.
            return new Rgba(normalColor.R, normalColor.G, normalColor.B, Clamp(normalColor.A + 50));
        }

        public Rgba SelectedAdjust(Rgba normalColor)
        {
            // Brightens each colour channel by 20 and alpha by 50, each clamped. For example,
            // (250,10,10,220) becomes (255,30,30,255).
            return new Rgba(Clamp(normalColor.R+20), Clamp(normalColor.G+20), Clamp(normalColor.B+20), Clamp(normalColor.A + 50));
        }   

        /// <summary>
        /// Keeps every channel sum inside 0–255 so the byte cast does not wrap.
        /// </summary>
        private static byte Clamp(int i)
        {
            if (i > 255)
            {
                i = 255;
            }
            else if (i < 0)
            {
                i = 0;
            }

            return (byte)i;
        }


        /// <summary>
        /// Writes Button and ButtonNoBoarder, each with Normal and Hover. The inner braces let each
        /// block declare its own designer.
        /// </summary>
        public void Button(IconSetParameters p, IconSet set)
        {
            {
                IconDesigner designer = new IconDesigner(16, 16);
                designer.CurvedBorder(0, 7, p.BorderColor);
                designer.CurvedBorder(1, 7, p.BorderColor);
                designer.FloodFill(p.InteractColor);
                set.SetIcon(Style.Button, Variant.Normal, designer.Save());
                // Repaints over the normal image: a hover-coloured fill, then a third outline pass
                // with first argument 2.
                designer.FloodFill(HoverAdjust(p.InteractColor));
                designer.CurvedBorder(2, 7, p.BorderColor);
                set.SetIcon(Style.Button, Variant.Hover, designer.Save());
            }


            {
                IconDesigner designer = new IconDesigner(16, 16);
                // The outline is drawn in the fill colour itself, so no contrasting edge shows
                // around the rounded shape.
                designer.CurvedBorder(0, 7, p.InteractColor);
                designer.FloodFill(p.InteractColor);
                set.SetIcon(Style.ButtonNoBoarder, Variant.Normal, designer.Save());
                designer.FloodFill(HoverAdjust(p.InteractColor));
                set.SetIcon(Style.ButtonNoBoarder, Variant.Hover, designer.Save());
            }
        }


        public IconSet GenerateIconSet(IconSetParameters p)
        {
            IconSet set = new IconSet();
            // Button styles are written first; the other blocks follow in order, and the finished
            // set is returned at the end.
            Button(p, set);

            //THE SCROLL

            {
                IconDesigner designer = new IconDesigner(8, 8);
                designer.FloodFill(p.FillColor);
                // Uses the SetIcon overload without a Variant; the hover image that follows names
                // Variant.Hover explicitly.
                set.SetIcon(Style.ScrollBorder, designer.Save());
             
                designer.FloodFill(HoverAdjust(p.FillColor));
                set.SetIcon(Style.ScrollBorder, Variant.Hover, designer.Save());
            }






            //SLIDER DOT



            {
                IconDesigner designer = new IconDesigner(32, 32);
                // Corners are drawn in HudSecondary on all four sides and the inside is filled
                // White; hover swaps the fill to WhiteWash.
                designer.Corners(0, 8, p.HudSecondary, true, true, true, true);
                designer.FloodFill(p.White);
                set.SetIcon(Style.Dot, designer.Save());
                designer.FloodFill(p.WhiteWash);
                set.SetIcon(Style.Dot, Variant.Hover, designer.Save());
            }

            


            //TEXT ENTRY

            {
                IconDesigner designer = new IconDesigner(16, 16);
                // Fill comes before Border and ClearTheCorner. The hover pass repeats all three in
                // the same order so its edge and corners match the normal image.
                designer.Fill(p.FillColor);
                designer.Border(p.BorderColor, true, true, true, true);
                designer.ClearTheCorner(8, p.BorderColor);
                set.SetIcon(Style.TextEditor, Variant.Normal, designer.Save());
                designer.Fill(HoverAdjust(p.FillColor));
                designer.Border(p.BorderColor, true, true, true, true);
                designer.ClearTheCorner(8, p.BorderColor);
                set.SetIcon(Style.TextEditor, Variant.Hover, designer.Save());
            }



            //SLIDERS

            {
                IconDesigner designer = new IconDesigner(8, 8);
                designer.Fill(p.SecondaryColor);
                // The border colour has alpha 0, so the edge pixels are fully transparent.
                designer.Border(new Rgba(0,0,0,0), true, true, true, true);
                set.SetIcon(Style.SliderFill, Variant.Normal, designer.Save());
            }

            {
                IconDesigner designer = new IconDesigner(8, 8);
                designer.Fill(new Rgba(255, 255, 255, 255));
                designer.Border(new Rgba(0, 0, 0, 0), true, true, true, true);
                set.SetIcon(Style.SliderPureWhiteFill, Variant.Normal, designer.Save());
            }


            {
                IconDesigner designer = new IconDesigner(8, 8);
                designer.Fill(p.FillColor);
                designer.Border(p.BorderColor, true, true, true, true);
                // The hover pass redraws the border after the hover fill, as in the text entry
                // block.
                set.SetIcon(Style.Slider, Variant.Normal, designer.Save());
                designer.Fill(HoverAdjust(p.FillColor));
                designer.Border(p.BorderColor, true, true, true, true);
                set.SetIcon(Style.Slider, Variant.Hover, designer.Save());
            }





            //CHOICE

            {
                // A 4x4 block of solid BorderColor with no hover variant.
                IconDesigner designer = new IconDesigner(4, 4);
                designer.Fill(p.BorderColor);
                set.SetIcon(Style.SliderMarker, Variant.Normal, designer.Save());
            }


            //TOGGLES

            {
                IconDesigner designer = new IconDesigner(32, 16);
                // Size 6 in BorderColor under size 5 in FillColor leaves a band of border colour,
                // a difference of 1 in the size argument.
                designer.Diamond(10, 8, 6, p.BorderColor);
                designer.Diamond(10, 8, 5, p.FillColor);
                set.SetIcon(Style.Toggle, Variant.Normal, designer.Save());
                // Hover cuts the inner diamond to 4, so the band widens from a difference of 1 to
                // 2 and takes the hover border colour.
                designer.Diamond(10, 8, 6, HoverAdjust(p.BorderColor));
                designer.Diamond(10, 8, 4, p.FillColor);
                set.SetIcon(Style.Toggle, Variant.Hover, designer.Save());

                // The size-6 diamond is repainted first so the previous hover band and smaller
                // inner diamond are covered before the active fill goes on. Active hover keeps the
                // plain BorderColor.
                designer.Diamond(10, 8, 6, p.BorderColor);
                designer.Diamond(10, 8, 5, p.SecondaryColor);
                set.SetIcon(Style.ToggleActive, Variant.Normal, designer.Save());
                designer.Diamond(10, 8, 6, p.BorderColor);
                designer.Diamond(10, 8, 4, p.SecondaryColor);
                set.SetIcon(Style.ToggleActive, Variant.Hover, designer.Save());
            }



            {
                IconDesigner designer = new IconDesigner(8, 8);
                designer.Fill(p.WindowBackground);
                // Borders only the two sides flagged true. The later two icons differ only in the
                // window background's alpha: 10 for the transparent one, 255 for the opaque one.
                designer.Border(p.WindowLineColor, false, false, true, true);
                set.SetIcon(Style.ConsoleWindow, designer.Save());

                designer.Fill(p.WindowBackground.ChangeAlpha(10));
                designer.Border(p.WindowLineColor, false, false, true, true);
                set.SetIcon(Style.ConsoleWindowTransparent, designer.Save());

                designer.Fill(p.WindowBackground.ChangeAlpha(255));
                designer.Border(p.WindowLineColor, false, false, true, true);
                set.SetIcon(Style.ConsoleWindowOpaque, designer.Save());
            }



            {
                IconDesigner designer = new IconDesigner(16, 16);
                designer.Fill(new Rgba(255, 255, 255, 255));
                designer.Border(p.BorderColor, true, true, true, true);
                set.SetIcon(Style.ColorButton, Variant.Normal, designer.Save());
                // Hover adds the thicker Border overload on top of the normal image without
                // refilling it.
                designer.Border(2, 0, p.BorderColor, 0, true, true, true, true);
                set.SetIcon(Style.ColorButton, Variant.Hover, designer.Save());
            }
     

            IconDesigner tooltipWindow = new IconDesigner(32, 32);
            // A curved outline in BorderColor, flood-filled Black, with a Normal variant only.
            tooltipWindow.CurvedBorder(0, 5, p.BorderColor);
            tooltipWindow.FloodFill(p.Black);
            set.SetIcon(Style.TooltipWindow, Variant.Normal, tooltipWindow.Save());



            IconDesigner tooltipSlider = new IconDesigner(32, 32);
            // The three tooltip slider icons share the 32x32 full-border layout and differ only in
            // fill: FillColor, HudSecondary and pure white.
            tooltipSlider.Fill(p.FillColor);
            tooltipSlider.Border(p.BorderColor, true, true, true, true);
            set.SetIcon(Style.TooltipSlider, Variant.Normal, tooltipSlider.Save());


            IconDesigner tooltipSliderFull = new IconDesigner(32, 32);
            tooltipSliderFull.Fill(p.HudSecondary);
            tooltipSliderFull.Border(p.BorderColor, true, true, true, true);
            set.SetIcon(Style.TooltipSliderFull, Variant.Normal, tooltipSliderFull.Save());


            IconDesigner tooltipSliderFullWhite = new IconDesigner(32, 32);
            tooltipSliderFullWhite.Fill(new Rgba(255, 255, 255, 255));
            tooltipSliderFullWhite.Border(p.BorderColor, true, true, true, true);
            set.SetIcon(Style.TooltipSliderFullWhite, Variant.Normal, tooltipSliderFullWhite.Save());
 

            // Adds the two HUD info bar styles.
            DoHud(p, set);


            IconDesigner tip = new IconDesigner(32, 32);
            // The outline and fill share FillColor, giving a rounded shape with no visible edge.
            tip.CurvedBorder(0, 5, p.FillColor);
            tip.FloodFill(p.FillColor);
            set.SetIcon(Style.TipOfTheDay, Variant.Normal, tip.Save());




            IconDesigner headerFooterColorsItem = new IconDesigner(8, 8);
            headerFooterColorsItem.Fill(p.WindowHeaderFooter);
            headerFooterColorsItem.Border(p.WindowLineColor, true, true, true, true);
            set.SetIcon(Style.ConsoleHeader, headerFooterColorsItem.Save());

            // Hover keeps the header image and draws the thicker border over it.
            headerFooterColorsItem.Border(2, 0, p.WindowLineColor, 0, true, true, true, true);
            set.SetIcon(Style.ConsoleHeader, Variant.Hover, headerFooterColorsItem.Save());


            IconDesigner headerFooterColors = new IconDesigner(16, 16);
            headerFooterColors.Fill(p.WindowHeaderFooter);
            headerFooterColors.Border(p.WindowLineColor, true, true, true, true);

            // Adds a diagonal across one corner, from (9,0) to (15,6).
            headerFooterColors.Line(9, 0, 15, 6, p.WindowLineColor);
       
            set.SetIcon(Style.ConsoleFooter, headerFooterColors.Save());

            headerFooterColors.Border(2, 0, p.WindowLineColor, 0, true, true, true, true);
            set.SetIcon(Style.ConsoleFooter, Variant.Hover, headerFooterColors.Save());



            IconDesigner closeButton = new IconDesigner(32, 32);
            closeButton.Fill(p.WindowHeaderFooter);
            closeButton.Border(p.WindowLineColor, true, true, true, true);

            // The two diagonals cross in an X with a 5-pixel margin inside the 32x32 icon.
            closeButton.Line(5, 5, 27, 27, p.WindowLineColor);
            closeButton.Line(5, 27, 27, 5, p.WindowLineColor);

            set.SetIcon(Style.CloseButton, Variant.Normal, closeButton.Save());

            closeButton.Border(2, 0, p.WindowLineColor, 0, true, true, true, true);
            set.SetIcon(Style.CloseButton, Variant.Hover, closeButton.Save());

            IconDesigner storeButton = new IconDesigner(32, 32);
            storeButton.Fill(p.WindowHeaderFooter);
            storeButton.Border(p.WindowLineColor, true, true, true, true);

            // A single horizontal line at y=5, from x=5 to x=27.
            storeButton.Line(5, 5, 27, 5, p.WindowLineColor);

            set.SetIcon(Style.StoreButton, Variant.Normal, storeButton.Save());

            storeButton.Border(2, 0, p.WindowLineColor, 0, true, true, true, true);
            set.SetIcon(Style.StoreButton, Variant.Hover, storeButton.Save());


            IconDesigner cyanBackground = new IconDesigner(16, 16);
            cyanBackground.CurvedBorder(0, 4, p.HudBorderColor);
            cyanBackground.FloodFill(p.FillColor);
            set.SetIcon(Style.CyanBackground, Variant.Normal, cyanBackground.Save());

            // The second fill produces a separate Style, CyanBackgroundSelected, rather than a
            // Hover variant.
            cyanBackground.FloodFill(p.HudSecondary);
            set.SetIcon(Style.CyanBackgroundSelected, Variant.Normal, cyanBackground.Save());


            IconDesigner whiteBackground = new IconDesigner(16, 16);
            whiteBackground.CurvedBorder(0, 4, p.HudBorderColor);
            whiteBackground.FloodFill(p.White);
            set.SetIcon(Style.WhiteBackground, Variant.Normal, whiteBackground.Save());
            // The same image is saved for both the plain and selected white styles.
            set.SetIcon(Style.WhiteBackgroundSelected, Variant.Normal, whiteBackground.Save());


            IconDesigner tabFull = new IconDesigner(32, 32);
            tabFull.Fill(p.Black);
            tabFull.CurvedBorder(0, 6, p.BorderColor);
            // The black fill, rounded outline and transparent flood give the selected tab's shape.
            tabFull.FloodFill(p.Transparent);
            IconDesigner partialCurtain = new IconDesigner(32, 32);
            partialCurtain.Fill(p.Transparent);
            partialCurtain.Border(p.BorderColor, false, false, true, true);
            // Copies the part of the two-sided-border curtain given by the ranges 0–31 and 0–15
            // into the tab.
            tabFull.CopyIn(partialCurtain, 0, 31, 0, 15);
            set.SetIcon(Style.TabSelected, Variant.Normal, tabFull.Save());


            IconDesigner tab = new IconDesigner(32, 32);
            tab.Fill(p.Black);
            // Builds the unselected tab from partial borders, a short line at x=31 and one corner;
            // Normal and Hover get the same image.
            tab.Border(1,6, p.BorderColor, 0, false, false, false, true);
            tab.Line(31, 0, 31, 6, p.BorderColor);
            tab.Border(1, 0, p.BorderColor, 0, false, true, false, false);
            tab.Corners(0, 6, p.BorderColor, false, true, false, false);
            set.SetIcon(Style.Tab, Variant.Normal, tab.Save());
            set.SetIcon(Style.Tab, Variant.Hover, tab.Save());


            IconDesigner tabAlternate = new IconDesigner(32, 32);
            tabAlternate.Fill(p.Black);
            // Only one side's flag is true, so TabAlternate gets a single border edge on a black
            // fill.
            tabAlternate.Border(p.BorderColor, false, true, false, false);
            set.SetIcon(Style.TabAlternate, Variant.Normal, tabAlternate.Save());

            MakeCircuits(p, set);

            IconDesigner segmentLight = new IconDesigner(8, 8);
            segmentLight.Fill(p.SegmentBright);
            set.SetIcon(Style.SegmentBright, Variant.Normal, segmentLight.Save());

            IconDesigner segmentDark = new IconDesigner(8, 8);
            segmentDark.Fill(p.SegmentDark);
            set.SetIcon(Style.SegmentDark, Variant.Normal, segmentDark.Save());

            IconDesigner segmentRed = new IconDesigner(8, 8);
            segmentRed.Fill(new Rgba(255, 0, 0, 255));
            set.SetIcon(Style.SegmentRed, Variant.Normal, segmentRed.Save());

            IconDesigner segmentDarkHeader = new IconDesigner(32, 32);
            segmentDarkHeader.Fill(p.SegmentDark);
            // Row 5 is drawn in BorderColor before the fill seeded at (20,20), which recolours the
            // area around that seed with the hover-brightened SegmentBright.
            segmentDarkHeader.Row(5,p.BorderColor);
            segmentDarkHeader.FloodFill(20, 20, HoverAdjust(p.SegmentBright));
            set.SetIcon(Style.SegmentDarkHeader, Variant.Normal, segmentDarkHeader.Save());

            IconDesigner heading = new IconDesigner(16,16);
            // Rows 3 to 0 run from opaque yellow through black at alpha 200, 120 and 10.
            heading.Row(3, new Rgba(255, 255, 0, 255));
            heading.Row(2, new Rgba(0, 0, 0, 200));
            heading.Row(1, new Rgba(0, 0, 0, 120));
            heading.Row(0, new Rgba(0, 0, 0, 10));


            set.SetIcon(Style.Heading, Variant.Normal, heading.Save());




            // The annotation, drop-down and graph styles are added last, after everything above.
            MakeAnnotations(p, set);

            DropDown(p, set);
            GraphBackground(p, set);

            return set;
        }




        /// <summary>
        /// Writes HudInfoBar with a fade applied after the fill, and HudInfoBarFull, which has no
        /// fade and gets HudSecondary after the FillColor fill.
        /// </summary>
        private void DoHud(IconSetParameters p, IconSet set)
        {
            IconDesigner hudInfoBar = new IconDesigner(32, 32);
            hudInfoBar.CurvedBorder(1, 5, p.HudBorderColor);
            hudInfoBar.FloodFill(p.FillColor);

            hudInfoBar.FadeRight(10);

            set.SetIcon(Style.HudInfoBar, Variant.Normal, hudInfoBar.Save());



            IconDesigner hudInfoBarFull = new IconDesigner(32, 32);
            hudInfoBarFull.CurvedBorder(1, 5, p.HudBorderColor);
            hudInfoBarFull.FloodFill(p.FillColor);
            hudInfoBarFull.FloodFill(p.HudSecondary);

            set.SetIcon(Style.HudInfoBarFull, Variant.Normal, hudInfoBarFull.Save());
        }


        /// <summary>
        /// Paints an 8x8 FillColor square with three White pixels in opposite corners:
        /// (0,0),(1,0),(0,1) and (7,7),(6,7),(7,6).
        /// </summary>
        private static void MakeAnnotations(IconSetParameters p, IconSet set)
        {
            IconDesigner drawActionLabel = new IconDesigner(8, 8);
            drawActionLabel.Fill(p.FillColor);

            drawActionLabel.Set(0, 0, p.White);
            drawActionLabel.Set(1, 0, p.White);
            drawActionLabel.Set(0, 1, p.White);

            // 7 is the last index on an 8-pixel side.
            int j = 7;
            drawActionLabel.Set(j, j, p.White);
            drawActionLabel.Set(j - 1, j, p.White);
            drawActionLabel.Set(j, j - 1, p.White);

            set.SetIcon(Style.AnnotationLabelCorner, drawActionLabel.Save());
        }


        private static void MakeCircuits(IconSetParameters p, IconSet set)
        {
            IconDesigner circuitBoard = new IconDesigner(8, 8);
            circuitBoard.Fill(p.FillColor);
            circuitBoard.Border(p.BorderColor, true, true, true, true);
            // Uses the Variant-less SetIcon overload, as do the other circuit icons.
            set.SetIcon(Style.CircuitBoard, circuitBoard.Save());


            IconDesigner component = new IconDesigner(8, 8);
            component.Fill(p.WhiteWash);
            component.Border(2, 0, p.BorderColor, 0, true, true, true, true);
            set.SetIcon(Style.CircuitComponent, component.Save());
            // CircuitComponent and CircuitInOut are saved from the same image.
            set.SetIcon(Style.CircuitInOut, component.Save());


            // CircuitLine reuses the component image with a White border drawn over the thicker
            // BorderColor one.
            component.Border(p.White, true, true, true, true);
            set.SetIcon(Style.CircuitLine, component.Save());
        }


        public void GraphBackground(IconSetParameters p, IconSet set)
        {
            // Draws a border only; there is no fill call before it.
            IconDesigner graphBackground = new IconDesigner(32, 32);
            graphBackground.Border(p.BorderColor, true, true, true, true);
            set.SetIcon(Style.GraphBackground, Variant.Normal, graphBackground.Save());
        }



        public void DropDown(IconSetParameters p, IconSet set)
        {
            IconDesigner button = new IconDesigner(32, 32);
            button.Fill(p.FillColor);
            button.Border(p.BorderColor, true, true, true, true);

            // The two lines meet at (24,8) from (20,24) and (28,24), forming a V near the right
            // side.
            button.Line(20, 24, 24, 8, p.White);
            button.Line(28, 24, 24, 8, p.White);

            set.SetIcon(Style.DropDown, Variant.Normal, button.Save());
            // Hover repeats the fill, border and both lines in the normal order, so the V stays on
            // top.
            button.Fill(HoverAdjust(p.FillColor));
            button.Border(p.BorderColor, true, true, true, true);


            button.Line(20, 24, 24, 8, p.White);
            button.Line(28, 24, 24, 8, p.White);

            set.SetIcon(Style.DropDown, Variant.Hover, button.Save());


            IconDesigner dropDownItem = new IconDesigner(4, 4);
            // A 4x4 SecondaryColor block, with a hover version from HoverAdjust.
            dropDownItem.Fill(p.SecondaryColor);
            set.SetIcon(Style.DropDownItem, Variant.Normal, dropDownItem.Save());

            dropDownItem.Fill(HoverAdjust(p.SecondaryColor));
            set.SetIcon(Style.DropDownItem, Variant.Hover, dropDownItem.Save());
        }
    }
}
