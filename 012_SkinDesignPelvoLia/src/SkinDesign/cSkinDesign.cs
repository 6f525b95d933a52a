/*
 * Keeps a process-wide list of skins and provides the drawing helpers that paint skinned controls
 * from them. InitSkins clamps a detail level into m_complex_level, resets the system skin at index
 * 0 and rebuilds three built-in skins. Each skin starts from a cColorScheme palette, which
 * cSkinDesignScheme expands into one cControlColourDesign per control kind and state. SelectSkin
 * and UpdateSkin change which skin CurrentSkin returns, or replace a skin with a copy, and
 * InitSkins, SelectSkin and UpdateSkin all end by calling RefreshSkin, which raises the handlers
 * registered through AddSkinChangeCallback. The Draw methods read one cControlColourDesign and
 * branch on m_complex_level to choose a gradient, a solid fill or no fill. The font helpers return
 * the font they were given when no size change is needed, so callers dispose only a font that
 * differs from the one they passed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace SkinDesign
{
    public static partial class cSkinDesign
    {
        /// <summary>
        /// Index values passed to the GDI GetDeviceCaps call; only these four are read, for the DPI
        /// pair and for the ratio of desktop height to logical screen height.
        /// </summary>
        enum DeviceCap
        {
            LOGPIXELSX = 88,   /* Logical pixels/inch in X				*/
            LOGPIXELSY = 90,   /* Logical pixels/inch in Y				*/

            VERTRES = 10,      /* Number of pixels in Y	*/
            DESKTOPVERTRES = 117,   /* Height, in pixels, of the virtual desktop */
        }

        /// <summary>
        /// Win32 query for one capability of a device context; the returned int is read as pixels
        /// or as pixels per inch depending on the index passed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Highest detail level that InitSkins accepts; larger requests are clamped to it. At level
        /// 3 backgrounds are solid, DrawHighlight and DrawGlow draw nothing, and DrawGlowEllipse
        /// draws a plain vertical ramp.
        /// </summary>
        public const int MAX_LEVEL = 3;

        /// <summary>
        /// Multicast delegate holding every handler added through AddSkinChangeCallback;
        /// RefreshSkin invokes it with a null sender and null args.
        /// </summary>
        static private EventHandler m_skin_update_event = null;

        /// <summary>
        /// Detail level read by every Draw method: 0 and 1 give gradients, 2 gives solid fills.
        /// InitSkins clamps it to 0..MAX_LEVEL, but a value written directly to this public field
        /// is not clamped; 5, for example, gets solid backgrounds and no output from DrawGlow or
        /// DrawGlowEllipse.
        /// </summary>
        static public int m_complex_level = 0;

        /// <summary>
        /// Position in the combined skin list: 0 means m_system_skin, and n greater than 0 means
        /// m_skins[n - 1]. SelectSkin clamps it, but as a public field it can also be set directly;
        /// CurrentSkin then falls back to the system skin for values at or above NumberSkins.
        /// </summary>
        static public int m_current_skin_index = 0;
        /// <summary>
        /// Skin at index 0. InitSkins resets this object in place, while UpdateSkin with index 0
        /// replaces it with a new object, so a reference taken from CurrentSkin before that call
        /// keeps the old skin.
        /// </summary>
        static private cSkinDesignScheme m_system_skin = new cSkinDesignScheme();
        /// <summary>
        /// Built-in skins at indexes 1 to Count. InitSkins clears the list and refills it with
        /// three entries, so NumberSkins is 4 afterwards.
        /// </summary>
        static private List<cSkinDesignScheme> m_skins = new List<cSkinDesignScheme>();

        /// <summary>
        /// Registers a handler that runs on every RefreshSkin; null is ignored. Adding the same
        /// handler twice makes it run twice per refresh, as with any multicast delegate.
        /// </summary>
        public static void AddSkinChangeCallback(EventHandler handler)
        {
            if (null != handler)
            {
                m_skin_update_event += handler;
            }
        }

        /// <summary>
        /// Unregisters one registration of handler; null is ignored, and removing a handler that
        /// was never added leaves the list unchanged.
        /// </summary>
        public static void RemoveSkinChangeCallback(EventHandler handler)
        {
            if (null != handler)
            {
                m_skin_update_event -= handler;
            }
        }

        /// <summary>
        /// Divides the physical desktop height by the logical screen height of the screen device
        /// context. A DESKTOPVERTRES of 1080 and a VERTRES of 864 give 1.25; equal heights give
        /// 1.0, and the result rises above 1 when the logical height is smaller than the physical
        /// one.
        /// </summary>
        static public float GetScalingFactor()
        {
            // Graphics.FromHwnd with IntPtr.Zero gives a Graphics for the whole screen, and GetHdc
            // exposes its device context for the GDI queries below.
            IntPtr hdcPrimaryMonitor = Graphics.FromHwnd(IntPtr.Zero).GetHdc();
            Int32 physicalScreenHeight = GetDeviceCaps(hdcPrimaryMonitor, (int)DeviceCap.DESKTOPVERTRES);
            Int32 logicalScreenHeight = GetDeviceCaps(hdcPrimaryMonitor, (int)DeviceCap.VERTRES);
            // Both heights are cast to float before dividing so the fraction survives; integer
            // division would turn 1.25 into 1. Float division does not throw, so a logical height
            // of zero produces infinity or NaN rather than an exception.
            float _screen_scaling_factor = (float)physicalScreenHeight / (float)logicalScreenHeight;
            return _screen_scaling_factor;
        }

        /// <summary>
        /// Reads the logical pixels per inch of the screen device context for each axis and packs
        /// them into a Point, horizontal in X and vertical in Y.
        /// </summary>
        static public Point GetDPI()
        {
            IntPtr hdcPrimaryMonitor = Graphics.FromHwnd(IntPtr.Zero).GetHdc();
            Int32 screenDPIx = GetDeviceCaps(hdcPrimaryMonitor, (int)DeviceCap.LOGPIXELSX);
            Int32 screenDPIy = GetDeviceCaps(hdcPrimaryMonitor, (int)DeviceCap.LOGPIXELSY);
            return new Point(screenDPIx, screenDPIy);
        }

        /// <summary>
        /// True only when both axes report exactly 96; a screen at 120 by 120, or one whose axes
        /// differ, gives false.
        /// </summary>
        static public bool Is96DPI()
        {
            Point screen_dpi = GetDPI();
            return screen_dpi.X == 96 && screen_dpi.Y == 96;
        }

        /// <summary>
        /// Maps m_current_skin_index onto the two stores: 0 returns m_system_skin, 1 to NumberSkins
        /// - 1 return m_skins[index - 1], and larger values fall back to m_system_skin. With three
        /// built-in skins, index 3 returns m_skins[2] and index 4 returns the system skin. The live
        /// object is returned, so editing its fields changes later drawing without raising the
        /// change event.
        /// </summary>
        public static cSkinDesignScheme CurrentSkin
        {
            get
            {
                if(m_current_skin_index == 0)
                {
                    return m_system_skin;
                }
                else if(m_current_skin_index < NumberSkins)
                {
                    return m_skins[m_current_skin_index - 1];
                }
                return m_system_skin;
            }
        }

        /// <summary>
        /// Number of selectable skins, counting the system skin at index 0, hence the + 1; before
        /// InitSkins runs it is 1.
        /// </summary>
        public static int NumberSkins
        {
            get
            {
                return m_skins.Count + 1;
            }
        }

        /// <summary>
        /// Clamps design_level into 0..MAX_LEVEL and stores it, then resets the system skin from
        /// the default palette and rebuilds the built-in skins from scratch. InitSkins(7) stores 3
        /// and InitSkins(-2) stores 0. Calling it again discards every change made through
        /// UpdateSkin, because the system skin is reinitialised and the list is refilled.
        /// </summary>
        public static void InitSkins(int design_level)
        {
            if(design_level < 0) { design_level = 0; }
            if(design_level > MAX_LEVEL) { design_level = MAX_LEVEL; }
            m_complex_level = design_level;

            // Selection returns to the system skin, so an earlier SelectSkin choice does not
            // survive reinitialisation.
            m_current_skin_index = 0;
            // Resets the existing system skin object from the default cColorScheme instead of
            // replacing it, so anyone holding a reference to it sees the reset values.
            m_system_skin.InitFromScheme(null);

             
            // Clearing first stops repeated calls from appending duplicate skins; the three Add
            // calls below fill indexes 1, 2 and 3.
            m_skins.Clear();
          
            //white
            cColorScheme s1 = new cColorScheme();
            // First built-in skin, at index 1: a light palette. All seventeen palette fields are
            // assigned, so none of the cColorScheme constructor defaults survive into it.
            s1.BRAVILIX_GREY_LIGHT_LIGHT = Color.FromArgb(246, 243, 237);
            s1.BRAVILIX_GREY_LIGHT = Color.FromArgb(226, 223, 217);
            s1.BRAVILIX_GREY = Color.FromArgb(206, 203, 197);
            s1.BRAVILIX_GREY_DARK = Color.FromArgb(186, 183, 177);
            // The background pair copies grey steps set above, so these assignments must stay
            // after them; moved earlier, they would copy the constructor defaults. Color is a
            // struct, so later changes to the greys would not flow into them either.
            s1.BRAVILIX_BACKGROUND_A = s1.BRAVILIX_GREY_LIGHT_LIGHT;
            s1.BRAVILIX_BACKGROUND_B = s1.BRAVILIX_GREY_LIGHT;
            s1.BRAVILIX_HIGHLIGHT_A = Color.FromArgb(255, 253, 250);
            s1.BRAVILIX_HIGHLIGHT_B = Color.FromArgb(255, 253, 250);
            s1.BRAVILIX_GLOW_A = Color.FromArgb(250, 245, 235);
            s1.BRAVILIX_GLOW_B = Color.FromArgb(250, 245, 235);
            s1.BRAVILIX_ACTIVE_A = Color.FromArgb(97, 183, 254);
            s1.BRAVILIX_ACTIVE_B = Color.DodgerBlue;
            s1.BRAVILIX_OUTLINE_GREY = Color.FromArgb(160, 160, 160);
            // Color.FromArgb(alpha, baseColor) keeps the RGB of the lightest grey and swaps its
            // alpha for 192, giving a partly transparent inner outline; it relies on the same
            // assignment order as the background pair.
            s1.BRAVILIX_INLINE_GREY = Color.FromArgb(192, s1.BRAVILIX_GREY_LIGHT_LIGHT);
            // The focus colour is the mid grey at alpha 100, so the rectangle DrawFocus draws
            // blends with whatever lies under it.
            s1.BRAVILIX_FOCUS_GREY = Color.FromArgb(100, s1.BRAVILIX_GREY);
            s1.BRAVILIX_TEXT = Color.Black;
            s1.BRAVILIX_TEXT_DISABLED = Color.FromArgb(128, 128, 128);
            // cSkinDesignScheme copies s1 inside InitFromScheme, so changes to s1 after this call
            // would not reach the stored skin.
            m_skins.Add(new cSkinDesignScheme(s1));

            // Second built-in skin, at index 2: dark greys with white text and blue glow and
            // active colours.
            cColorScheme s2 = new cColorScheme();
            s2.BRAVILIX_GREY_LIGHT_LIGHT = Color.FromArgb(70, 69, 66);
            s2.BRAVILIX_GREY_LIGHT = Color.FromArgb(55, 54, 51);
            s2.BRAVILIX_GREY = Color.FromArgb(40, 39, 36);
            s2.BRAVILIX_GREY_DARK = Color.FromArgb(25, 24, 21);
            s2.BRAVILIX_BACKGROUND_A = s2.BRAVILIX_GREY_LIGHT_LIGHT;
            s2.BRAVILIX_BACKGROUND_B = s2.BRAVILIX_GREY_LIGHT;
            s2.BRAVILIX_HIGHLIGHT_A = Color.FromArgb(150, 152, 155);
            s2.BRAVILIX_HIGHLIGHT_B = Color.FromArgb(150, 152, 155);
            s2.BRAVILIX_GLOW_A = Color.DodgerBlue;
            s2.BRAVILIX_GLOW_B = Color.CadetBlue;
            s2.BRAVILIX_ACTIVE_A = Color.DodgerBlue;
            s2.BRAVILIX_ACTIVE_B = Color.CadetBlue;
            s2.BRAVILIX_OUTLINE_GREY = Color.FromArgb(180, 180, 180);
            s2.BRAVILIX_INLINE_GREY = Color.FromArgb(192, s2.BRAVILIX_GREY_LIGHT_LIGHT);
            s2.BRAVILIX_FOCUS_GREY = Color.FromArgb(100, s2.BRAVILIX_GREY);
            s2.BRAVILIX_TEXT = Color.White;
            s2.BRAVILIX_TEXT_DISABLED = Color.FromArgb(128, 128, 128);
            // The skin is held in d2 so individual control designs can be tuned after
            // InitFromScheme has built them; the designs do not exist before construction.
            cSkinDesignScheme d2 = new cSkinDesignScheme(s2);
            // InitFromScheme gives the title a glow from 192 down to 0; this skin changes it to
            // run from 128 to 100.
            d2.TitleDesignNormal.GlowStartAlpha = 128;
            d2.TitleDesignNormal.GlowStopAlpha = 100;
            // Lowers the button highlight start alpha from the constructor default of 192 to 128,
            // so DrawHighlight paints a fainter sheen. ButtonDesignDisabled was already copied
            // inside InitFromScheme, so it does not pick up this change.
            d2.ButtonDesignNormal.HighlightStartAlpha = 128;
            m_skins.Add(d2);

            // Third built-in skin, at index 3: the same greys as the second skin, with orange and
            // red highlight, glow and active colours.
            cColorScheme s3 = new cColorScheme();
            s3.BRAVILIX_GREY_LIGHT_LIGHT = Color.FromArgb(70, 69, 66);
            s3.BRAVILIX_GREY_LIGHT = Color.FromArgb(55, 54, 51);
            s3.BRAVILIX_GREY = Color.FromArgb(40, 39, 36);
            s3.BRAVILIX_GREY_DARK = Color.FromArgb(25, 24, 21);
            s3.BRAVILIX_BACKGROUND_A = s3.BRAVILIX_GREY_LIGHT_LIGHT;
            s3.BRAVILIX_BACKGROUND_B = s3.BRAVILIX_GREY_LIGHT;
            s3.BRAVILIX_HIGHLIGHT_A = Color.FromArgb(80, 58, 40);
            s3.BRAVILIX_HIGHLIGHT_B = Color.OrangeRed;
            s3.BRAVILIX_GLOW_A = Color.DarkOrange;
            s3.BRAVILIX_GLOW_B = Color.OrangeRed;
            s3.BRAVILIX_ACTIVE_A = Color.DarkOrange;
            s3.BRAVILIX_ACTIVE_B = Color.OrangeRed;
            s3.BRAVILIX_OUTLINE_GREY = Color.FromArgb(180, 180, 180);
            s3.BRAVILIX_INLINE_GREY = Color.FromArgb(192, s3.BRAVILIX_GREY_LIGHT_LIGHT);
            s3.BRAVILIX_FOCUS_GREY = Color.FromArgb(100, s3.BRAVILIX_GREY);
            s3.BRAVILIX_TEXT = Color.White;
            s3.BRAVILIX_TEXT_DISABLED = Color.FromArgb(128, 128, 128);
            // Each disabled variant was copied inside InitFromScheme before the edits below, so
            // these edits change only the normal designs and the progress design.
            cSkinDesignScheme d3 = new cSkinDesignScheme(s3);
            // Tab bar glow drops from the InitFromScheme values of 100 and 50 to 50 and 25, half
            // its strength at both ends.
            d3.TabBarDesignNormal.GlowStartAlpha = 50;
            d3.TabBarDesignNormal.GlowStopAlpha = 25;
            // Active tab glow becomes 125 at both ends instead of running from 200 to 100, so the
            // active colour ramp has even opacity throughout.
            d3.TabBarActiveDesignNormal.GlowStartAlpha = 125;
            d3.TabBarActiveDesignNormal.GlowStopAlpha = 125;
            // Same title glow as the second skin: 128 to 100 instead of 192 to 0.
            d3.TitleDesignNormal.GlowStartAlpha = 128;
            d3.TitleDesignNormal.GlowStopAlpha = 100;
            // Button glow changes from the constructor defaults of 50 and 128 to 33 and 100.
            d3.ButtonDesignNormal.GlowStartAlpha = 33;
            d3.ButtonDesignNormal.GlowStopAlpha = 100;
            // Only the start colour is replaced; the stop colour stays at the palette's
            // BACKGROUND_B, so the button gradient runs between two colours, and at detail level 2
            // or 3 the solid fill uses this start colour.
            d3.ButtonDesignNormal.BackgroundStartColor = Color.FromArgb(80, 69, 66);
            // Progress glow end drops from 255 to 200, so its ramp finishes partly transparent.
            d3.ProgressDesign.GlowStopAlpha = 200;
            m_skins.Add(d3);

            // Handlers are notified once, after every skin exists, so a handler that reads
            // CurrentSkin gets the rebuilt system skin.
            RefreshSkin();
        }

        /// <summary>
        /// Clamps skin_index to 0..NumberSkins - 1, stores it and raises the change event. With
        /// four skins, SelectSkin(9) selects 3 and SelectSkin(-1) selects 0. The event fires even
        /// when the index does not change.
        /// </summary>
        public static void SelectSkin(int skin_index)
        {
            if(skin_index < 0) { skin_index = 0; }
            if(skin_index >= NumberSkins) { skin_index = NumberSkins - 1; }
            m_current_skin_index = skin_index;
            RefreshSkin();
        }

        /// <summary>
        /// Replaces the skin at the clamped index with a copy built by update_scheme.GetCopy, so
        /// the caller can go on editing its own object without affecting the stored skin. A null
        /// scheme is ignored and raises no event.
        /// </summary>
        public static void UpdateSkin(int skin_index, cSkinDesignScheme update_scheme)
        {
            if(update_scheme == null)
            {
                return;
            }

            // Out-of-range indexes are clamped rather than rejected, so UpdateSkin(10, s) with
            // four skins overwrites the skin at index 3.
            if(skin_index < 0) { skin_index = 0; }
            if(skin_index >= NumberSkins) { skin_index = NumberSkins - 1; }

            if(skin_index == 0)
            {
                // Index 0 replaces the system skin object itself, whereas InitSkins resets it in
                // place.
                m_system_skin = update_scheme.GetCopy();
            }
            else
            {
                // The list slot is index - 1 because index 0 belongs to the system skin.
                m_skins[skin_index - 1] = update_scheme.GetCopy();
            }
            RefreshSkin();
        }

        /// <summary>
        /// Applies update_scheme to the selected skin; m_current_skin_index is passed on as is and
        /// clamped inside the other overload.
        /// </summary>
        public static void UpdateSkin(cSkinDesignScheme update_scheme)
        {
            UpdateSkin(m_current_skin_index, update_scheme);
        }

        /// <summary>
        /// Runs every registered handler synchronously with a null sender and null EventArgs, so
        /// handlers must not rely on either argument. With no handlers registered it does nothing.
        /// </summary>
        public static void RefreshSkin()
        {
            if(m_skin_update_event != null)
            {
                m_skin_update_event(null, null);
            }
        }

        /// <summary>
        /// Returns base_font itself when the scale is exactly 1.0, otherwise a new Font with the
        /// same name and style at Size times the scale, which the caller then owns. An 8-point font
        /// scaled by 1.5 yields a 12-point font.
        /// </summary>
        public static Font GetFontWithScaleSize(Font base_font, float font_size_scale)
        {
            // The exact comparison matches the default 1.0f that DrawText passes, so the common
            // case allocates no font.
            if(font_size_scale == 1.0)
            {
                return base_font;
            }
            // The product is negative only for a negative scale, and is then raised to 0; a scale
            // of -1 on an 8-point font becomes size 0.
            float font_size = base_font.Size * font_size_scale;
            if(font_size < 0) { font_size = 0; }
            return new Font(base_font.Name, font_size, base_font.Style);
        }

        /// <summary>
        /// Same contract as GetFontWithScaleSize but with an absolute size: an equal size returns
        /// base_font unchanged, and any other size returns a new font that the caller must dispose.
        /// </summary>
        public static Font GetFontWithNewSize(Font base_font, float font_size)
        {
            if(font_size == base_font.Size)
            {
                return base_font;
            }
            if(font_size < 0) { font_size = 0; }
            return new Font(base_font.Name, font_size, base_font.Style);
        }

        /// <summary>
        /// Builds a font with base_font's family at font_size in font_style. As in the other
        /// helpers, the early return tests only the size and hands back base_font as is.
        /// </summary>
        public static Font GetFontWithNewSizeAndStyle(Font base_font, float font_size, FontStyle font_style)
        {
            if(font_size == base_font.Size)
            {
                return base_font;
            }
            if(font_size < 0) { font_size = 0; }
            return new Font(base_font.Name, font_size, font_style);
        }

        #region Drawing

        /// <summary>
        /// Draws one line with one pen, taking arguments in the same order as the two-pen overload.
        /// </summary>
        public static void DrawLine(Graphics g, int x1, int y1, int x2, int y2, Pen OutlineColor)
        {
            g.DrawLine(OutlineColor, x1, y1, x2, y2);
        }

        /// <summary>
        /// Draws a line and then a parallel line one pixel away in a second pen, giving a two-tone
        /// edge. A vertical line shifts the second copy one pixel right, and a horizontal line
        /// shifts it one pixel down. A diagonal line shifts both ways, because after the x shift x1
        /// and x2 still differ. When both end points are equal, the second line is drawn over the
        /// first.
        /// </summary>
        public static void DrawLine(Graphics g, int x1, int y1, int x2, int y2, Pen OutlineColor1, Pen OutlineColor2)
        {
            g.DrawLine(OutlineColor1, x1, y1, x2, y2);
            if (y1 != y2)
            {
                x1 += 1;
                x2 += 1;
            }
            if (x1 != x2)
            {
                y1 += 1;
                y2 += 1;
            }
            g.DrawLine(OutlineColor2, x1, y1, x2, y2);
        }

        /// <summary>
        /// Draws a one-pixel outer rectangle in OutlineColor and a second rectangle inside it in
        /// InlineColor. DrawRectangle covers Width + 1 by Height + 1 pixels, so Width and Height
        /// drop by one to keep the outline inside the area: for 100 by 40 at the origin the outline
        /// spans x 0..99 and y 0..39. Areas of 1 pixel or less in either direction, or a null
        /// design, draw nothing.
        /// </summary>
        public static void DrawOutline(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design)
        {
            if (ClientRectangle.Width > 1 && ClientRectangle.Height > 1 && colour_design != null)
            {
                ClientRectangle.Width--;
                ClientRectangle.Height--;
                g.DrawRectangle(colour_design.OutlineColor, ClientRectangle);
                // The decrement is undone so the inner rectangle below starts from the original
                // size; ClientRectangle is a struct parameter, so none of these edits reach the
                // caller.
                ClientRectangle.Width++;
                ClientRectangle.Height++;
            }
            // The inner rectangle is moved in by one pixel and shrunk by three, so under the Width
            // + 1 rule it lands one pixel inside the outer one: for 100 by 40 at the origin it is
            // drawn at 1,1 with size 97 by 37, covering x 1..98 and y 1..38.
            if (ClientRectangle.Width > 3 && ClientRectangle.Height > 3 && colour_design != null)
            {
                ClientRectangle.X += 1;
                ClientRectangle.Y += 1;
                ClientRectangle.Width -= 3;
                ClientRectangle.Height -= 3;
                g.DrawRectangle(colour_design.InlineColor, ClientRectangle);
            }
        }

        /// <summary>
        /// Fills the area with the background colours. At detail level 0 or 1 it draws a linear
        /// gradient from the start colour to the stop colour, each with its own alpha, left to
        /// right, or top to bottom when vertical is true. At higher levels it fills solid using
        /// only the start colour and start alpha. When both alphas are 0 it draws nothing.
        /// </summary>
        public static void DrawBackground(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design, bool vertical = false)
        {
            if (ClientRectangle.Width > 1 && ClientRectangle.Height > 1 && colour_design != null)
            {
                if(colour_design.BackgroundStartAlpha == 0 && colour_design.BackgroundStopAlpha == 0)
                {
                    return;
                }
                // Width and Height drop by one before filling, so for 100 by 40 at the origin the
                // fill covers x 0..98 and y 0..38, leaving unfilled the last column and row, where
                // DrawOutline puts its right and bottom edges.
                ClientRectangle.Width--;
                ClientRectangle.Height--;
                if (m_complex_level <= 1)
                {
                    // Rect builds a closed rectangular path, and its bounds also size the gradient
                    // brush, so the colour ramp spans exactly the filled area.
                    GraphicsPath path = Rect(ClientRectangle);
                    LinearGradientMode grad_mode = LinearGradientMode.Horizontal;
                    if (vertical)
                    {
                        grad_mode = LinearGradientMode.Vertical;
                    }
                    LinearGradientBrush brush = new LinearGradientBrush(path.GetBounds(), Color.FromArgb(colour_design.BackgroundStartAlpha, colour_design.BackgroundStartColor), Color.FromArgb(colour_design.BackgroundStopAlpha, colour_design.BackgroundStopColor), grad_mode);
                    g.FillPath(brush, path);
                    // Brush and path hold GDI+ resources, so each one is disposed right after use.
                    brush.Dispose();
                    path.Dispose();
                }
                else
                {
                    // The solid fill at level 2 and above reads only the start colour and start
                    // alpha; the stop pair is not used.
                    SolidBrush brush = new SolidBrush(Color.FromArgb(colour_design.BackgroundStartAlpha, colour_design.BackgroundStartColor));
                    g.FillRectangle(brush, ClientRectangle);
                    brush.Dispose();
                }
            }
        }

        /// <summary>
        /// Paints a gradient sheen over the first half of the area: the top half when vertical is
        /// true, which is the default, otherwise the left half. It draws only at detail level 0 or
        /// 1; at higher levels it returns without drawing. When both highlight alphas are 0 it also
        /// draws nothing.
        /// </summary>
        public static void DrawHighlight(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design, bool vertical = true)
        {
            if (ClientRectangle.Width > 0 && ClientRectangle.Height > 0 && colour_design != null)
            {
                if(colour_design.HighlightStartAlpha == 0 && colour_design.HighlightStopAlpha == 0)
                {
                    return;
                }
                if (vertical)
                {
                    // Integer halving: a height of 41 gives 20, so with odd sizes the sheen stops
                    // just short of the middle.
                    ClientRectangle.Height /= 2;
                }
                else
                {
                    ClientRectangle.Width /= 2;
                }

                if (m_complex_level <= 1)
                {
                    // The clip keeps the gradient inside the halved rectangle. ResetClip
                    // afterwards clears all clipping, including any clip the caller had set before
                    // this call.
                    g.SetClip(ClientRectangle);
                    GraphicsPath path = Rect(ClientRectangle);
                    LinearGradientMode grad_mode = LinearGradientMode.Horizontal;
                    if (vertical)
                    {
                        grad_mode = LinearGradientMode.Vertical;
                    }
                    LinearGradientBrush brush = new LinearGradientBrush(path.GetBounds(), Color.FromArgb(colour_design.HighlightStartAlpha, colour_design.HighlightStartColor), Color.FromArgb(colour_design.HighlightStopAlpha, colour_design.HighlightStopColor), grad_mode);
                    g.FillPath(brush, path);
                    brush.Dispose();
                    path.Dispose();
                    g.ResetClip();
                }
            }
        }

        /// <summary>
        /// Draws the focus rectangle only when Focused is true and the area is larger than 5 pixels
        /// in both directions. It sits two pixels in from the edges, inside both rectangles drawn
        /// by DrawOutline: for 100 by 40 at the origin it is drawn at 2,2 with size 95 by 35,
        /// spanning x 2..97 and y 2..37.
        /// </summary>
        public static void DrawFocus(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design, bool Focused)
        {
            if (ClientRectangle.Width > 5 && ClientRectangle.Height > 5 && colour_design != null)
            {
                if (Focused)
                {
                    ClientRectangle.X += 2;
                    ClientRectangle.Y += 2;
                    ClientRectangle.Width -= 5;
                    ClientRectangle.Height -= 5;
                    g.DrawRectangle(colour_design.FocusColor, ClientRectangle);
                }
            }
        }

        /// <summary>
        /// Paints a linear glow across the area from the start colour to the stop colour, each
        /// alpha scaled by base_alpha; invert_direction swaps which end gets the start colour.
        /// Level 0 or 1 draws the gradient, level 2 a solid fill in the start colour, and level 3
        /// nothing. When both glow alphas are 0 it draws nothing.
        /// </summary>
        public static void DrawGlow(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design, byte base_alpha = 255, bool vertical = false, bool invert_direction = false)
        {
            if (ClientRectangle.Width > 0 && ClientRectangle.Height > 0 && colour_design != null)
            {
                if (colour_design.GlowStartAlpha == 0 && colour_design.GlowStopAlpha == 0)
                {
                    return;
                }
                // Scales the design alpha by base_alpha out of 255 in integer arithmetic:
                // base_alpha 128 with GlowStartAlpha 200 gives 128 * 200 / 255 = 100. Two bytes
                // multiply to at most 65025, so the quotient never exceeds 255 and the mask leaves
                // it unchanged.
                byte GlowAStartAttr = (byte)((base_alpha * colour_design.GlowStartAlpha / 255) & 0xFF);
                byte GlowAStopAttr = (byte)((base_alpha * colour_design.GlowStopAlpha / 255) & 0xFF);
                if (m_complex_level <= 1)
                {
                    // The clip holds the fill to the rectangle while the gradient end points reach
                    // one pixel past it on each side.
                    g.SetClip(ClientRectangle);
                    LinearGradientBrush brush;
                    if (invert_direction == true)
                    {
                        if (vertical)
                        {
                            // The ramp runs from one pixel above Top to one pixel below Bottom, so
                            // the whole filled area lies inside a single ramp and the brush's
                            // repeat beyond its end points never shows. x is fixed at 0 because
                            // only the y direction matters for a vertical ramp.
                            brush = new LinearGradientBrush(new Point(0, ClientRectangle.Top - 1), new Point(0, ClientRectangle.Bottom + 1), Color.FromArgb(GlowAStopAttr, colour_design.GlowStopColor), Color.FromArgb(GlowAStartAttr, colour_design.GlowStartColor));
                        }
                        else
                        {
                            // Inverted horizontal case: the stop colour sits on the left and the
                            // start colour on the right.
                            brush = new LinearGradientBrush(new Point(ClientRectangle.Left - 1, 0), new Point(ClientRectangle.Right + 1, 0), Color.FromArgb(GlowAStopAttr, colour_design.GlowStopColor), Color.FromArgb(GlowAStartAttr, colour_design.GlowStartColor));
                        }
                    }
                    else
                    {
                        if (vertical)
                        {
                            // Normal vertical case: the start colour sits at the top edge and the
                            // stop colour at the bottom.
                            brush = new LinearGradientBrush(new Point(0, ClientRectangle.Top - 1), new Point(0, ClientRectangle.Bottom + 1), Color.FromArgb(GlowAStartAttr, colour_design.GlowStartColor), Color.FromArgb(GlowAStopAttr, colour_design.GlowStopColor));
                        }
                        else
                        {
                            brush = new LinearGradientBrush(new Point(ClientRectangle.Left - 1, 0), new Point(ClientRectangle.Right + 1, 0), Color.FromArgb(GlowAStartAttr, colour_design.GlowStartColor), Color.FromArgb(GlowAStopAttr, colour_design.GlowStopColor));
                        }
                    }
                    g.FillRectangle(brush, ClientRectangle);
                    brush.Dispose();
                    g.ResetClip();
                }
                else if (m_complex_level == 2)
                {
                    // Level 2 replaces the ramp with the start colour at its scaled alpha; the
                    // stop colour and stop alpha are not used.
                    SolidBrush brush = new SolidBrush(Color.FromArgb(GlowAStartAttr, colour_design.GlowStartColor));
                    g.FillRectangle(brush, ClientRectangle);
                    brush.Dispose();
                }
            }
        }

        /* horizontal ellipse clipped to viewport */
        public static void DrawGlowEllipse(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design, byte base_alpha = 255, int GlowOffset = 0)
        {
            // Paints two radial glows that fade to transparent at their edges: a wide, faint one
            // in the stop colour, centred on the area's horizontal middle, and a narrow, stronger
            // one in the start colour, centred on the left edge. GlowOffset moves both of them
            // right by that many pixels. Levels 0 to 2 draw the same ellipses; level 3 draws a
            // vertical linear ramp instead. When both glow alphas are 0 it draws nothing.
            if (ClientRectangle.Width > 0 && ClientRectangle.Height > 0 && colour_design != null)
            {
                if (colour_design.GlowStartAlpha == 0 && colour_design.GlowStopAlpha == 0)
                {
                    return;
                }
                // Same alpha scaling as DrawGlow: base_alpha times the design alpha, divided by
                // 255.
                byte GlowAStartAttr = (byte)((base_alpha * colour_design.GlowStartAlpha / 255) & 0xFF);
                byte GlowAStopAttr = (byte)((base_alpha * colour_design.GlowStopAlpha / 255) & 0xFF);

                // Both paths and both path brushes are created before the level branches and
                // disposed together after them.
                GraphicsPath wideEllipse = new GraphicsPath();
                GraphicsPath narrowEllipse = new GraphicsPath();
                // For a 100 by 20 area at the origin with GlowOffset 0, the wide ellipse is at
                // -55,0 with size 210 by 50, centred at 50,25. The narrow one is at -52,6 with
                // size 104 by 24, centred at 0,18. In general the narrow centre is at Left +
                // GlowOffset and Top + Height - 2.
                wideEllipse.AddEllipse(new Rectangle(GlowOffset - ((ClientRectangle.Width + 10) / 2) + ClientRectangle.Left, (ClientRectangle.Height / 2) - 10 + ClientRectangle.Top, (ClientRectangle.Width * 2) + 10, (ClientRectangle.Height * 2) + 10));
                narrowEllipse.AddEllipse(new Rectangle(GlowOffset - ((ClientRectangle.Width + 4) / 2) + ClientRectangle.Left, (ClientRectangle.Height / 2) - 4 + ClientRectangle.Top, (ClientRectangle.Width) + 4, (ClientRectangle.Height) + 4));
                // A PathGradientBrush built from an ellipse shades from CenterColor at the ellipse
                // centre to SurroundColors on its boundary; a single surround colour applies to
                // the whole boundary.
                PathGradientBrush bigGlow = new PathGradientBrush(wideEllipse);
                PathGradientBrush smallGlow = new PathGradientBrush(narrowEllipse);

                // Levels 0, 1 and 2 run the same steps.
                if (m_complex_level == 0)
                {
                    // This is the local SetClip helper. For a 100 by 20 area at the origin it
                    // clips to 97 by 17 starting at 1,1, so the glow does not cover the outer
                    // outline that DrawOutline draws at columns 0 and 99.
                    SetClip(g, ClientRectangle);
                    // The wide glow centre uses half the scaled stop alpha so it stays fainter
                    // than the narrow one: a scaled stop alpha of 255 gives 127.
                    bigGlow.CenterColor = Color.FromArgb((int)(GlowAStopAttr / 2), colour_design.GlowStopColor);
                    bigGlow.SurroundColors = new Color[] { Color.FromArgb(0, colour_design.GlowStopColor) };
                    smallGlow.CenterColor = Color.FromArgb((int)GlowAStartAttr, colour_design.GlowStartColor);
                    smallGlow.SurroundColors = new Color[] { Color.FromArgb(0, colour_design.GlowStartColor) };
                    // The wide glow is filled first so the narrow, stronger glow is blended over
                    // it.
                    g.FillPath(bigGlow, wideEllipse);
                    g.FillPath(smallGlow, narrowEllipse);
                    // ResetClip removes all clipping, not only the clip set here.
                    g.ResetClip();
                }
                else if (m_complex_level == 1)
                {
                    SetClip(g, ClientRectangle);
                    bigGlow.CenterColor = Color.FromArgb((int)(GlowAStopAttr / 2), colour_design.GlowStopColor);
                    bigGlow.SurroundColors = new Color[] { Color.FromArgb(0, colour_design.GlowStopColor) };
                    smallGlow.CenterColor = Color.FromArgb((int)GlowAStartAttr, colour_design.GlowStartColor);
                    smallGlow.SurroundColors = new Color[] { Color.FromArgb(0, colour_design.GlowStartColor) };
                    g.FillPath(bigGlow, wideEllipse);
                    g.FillPath(smallGlow, narrowEllipse);
                    g.ResetClip();
                }
                else if (m_complex_level == 2)
                {
                    SetClip(g, ClientRectangle);
                    bigGlow.CenterColor = Color.FromArgb((int)(GlowAStopAttr / 2), colour_design.GlowStopColor);
                    bigGlow.SurroundColors = new Color[] { Color.FromArgb(0, colour_design.GlowStopColor) };
                    smallGlow.CenterColor = Color.FromArgb((int)GlowAStartAttr, colour_design.GlowStartColor);
                    smallGlow.SurroundColors = new Color[] { Color.FromArgb(0, colour_design.GlowStartColor) };
                    g.FillPath(bigGlow, wideEllipse);
                    g.FillPath(smallGlow, narrowEllipse);
                    g.ResetClip();
                }
                else if (m_complex_level == 3)
                {
                    LinearGradientBrush brush;
                    // Level 3 draws no ellipse, but a vertical ramp from fully transparent at Top
                    // to the scaled start alpha at Bottom. It is not clipped and does not use
                    // GlowOffset.
                    brush = new LinearGradientBrush(new Point(0, ClientRectangle.Top), new Point(0, ClientRectangle.Bottom), Color.FromArgb(0, colour_design.GlowStopColor), Color.FromArgb(GlowAStartAttr, colour_design.GlowStartColor));
                    g.FillRectangle(brush, ClientRectangle);
                    brush.Dispose();
                }
                // All four GDI+ objects are released after whichever branch ran, including when
                // m_complex_level is outside 0..3 and nothing was drawn.
                wideEllipse.Dispose();
                narrowEllipse.Dispose();
                bigGlow.Dispose();
                smallGlow.Dispose();
            }
        }

        /// <summary>
        /// Draws with the design's own TextFont by passing null as the font override.
        /// </summary>
        public static void DrawText(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design, string text, ContentAlignment text_alignment, StringFormatFlags string_format_flags = 0, float font_scale = 1.0f, int x_offset = 0, int y_offset = 0, int margin = 0)
        {
            DrawText(g, ClientRectangle, colour_design, null, text, text_alignment, string_format_flags, font_scale, x_offset, y_offset, margin);
        }

        /// <summary>
        /// Draws text in the design's text brush after moving the rectangle by the offsets and
        /// shrinking it by margin on every side; font_scale resizes the chosen font through
        /// GetFontWithScaleSize. A null colour_design draws nothing. For example, 100 by 20 at the
        /// origin with x_offset 5 and margin 2 becomes X 7, Y 2, width 91, height 16.
        /// </summary>
        public static void DrawText(Graphics g, Rectangle ClientRectangle, cControlColourDesign colour_design, Font font_override, string text, ContentAlignment text_alignment, StringFormatFlags string_format_flags = 0, float font_scale = 1.0f, int x_offset = 0, int y_offset = 0, int margin = 0)
        {
            if(colour_design != null)
            {
                if(font_override == null)
                {
                    font_override = colour_design.TextFont;
                }
                // A new StringFormat is built for each call, combining the vertical and horizontal
                // alignment taken from the ContentAlignment value, and is disposed after drawing.
                StringFormat format = StringFormatAlignment(text_alignment);
                // Assigning FormatFlags replaces every flag on the new format; with the default 0
                // no flag is set, and DrawString wraps text within the rectangle.
                format.FormatFlags = string_format_flags;
                // The offset moves the left edge right and narrows the rectangle by the same
                // amount, so the right edge stays where it was; a negative offset widens the
                // rectangle to the left.
                if(x_offset != 0)
                {
                    ClientRectangle.X += x_offset;
                    ClientRectangle.Width -= x_offset;
                }
                if (y_offset != 0)
                {
                    ClientRectangle.Y += y_offset;
                    ClientRectangle.Height -= y_offset;
                }
                if(margin != 0)
                {
                    // Inflate with a negative value pulls in every side, so width and height each
                    // lose twice the margin.
                    ClientRectangle.Inflate(-margin, -margin);
                }
                Font draw_font = GetFontWithScaleSize(font_override, font_scale);
                g.DrawString(text, draw_font, colour_design.TextColor, ClientRectangle, format);
                // Only a font created by the scale helper is disposed; at scale 1.0, draw_font is
                // the caller's font or the design's font and must stay alive.
                if (!ReferenceEquals(draw_font, font_override)) { draw_font.Dispose(); }
                format.Dispose();
            }
        }

        /// <summary>
        /// Turns a ContentAlignment into StringFormat alignments: the row (Top, Middle, Bottom)
        /// sets LineAlignment to Near, Center or Far, and the column (Left, Center, Right) sets
        /// Alignment the same way. MiddleRight, for example, gives LineAlignment Center and
        /// Alignment Far. A value outside the nine named cases leaves both at their StringFormat
        /// defaults.
        /// </summary>
        private static StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat format = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            return format;
        }

        // Shrink the client rectangle, so we mask out the outlines
        public static void SetClip(Graphics g, Rectangle ClientRectangle)
        {
            // Moves the clip one pixel in at the top and left and two pixels in at the right and
            // bottom: a 100 by 20 rectangle at the origin clips to 97 by 17 starting at 1,1. The
            // caller's rectangle is a copy and stays unchanged, and the clip stays on g until
            // ResetClip is called.
            ClientRectangle.X += 1;
            ClientRectangle.Y += 1;
            ClientRectangle.Width -= 3;
            ClientRectangle.Height -= 3;
            g.SetClip(ClientRectangle);
        }

        /// <summary>
        /// Builds a closed four-sided path clockwise from the top-left corner: across the top, down
        /// the right side, back along the bottom and up the left side. Each AddLine starts where
        /// the previous one ended, so the segments join without gaps. DrawBackground and
        /// DrawHighlight fill this path and use its bounds to size their gradients.
        /// </summary>
        private static GraphicsPath Rect(RectangleF r)
        {
            float num = r.X, num2 = r.Y, num3 = r.Width, num4 = r.Height;

            GraphicsPath path = new GraphicsPath();
            path.AddLine(num, num2, num + num3, num2);
            path.AddLine(num + num3, num2, num + num3, num2 + num4);
            path.AddLine(num + num3, num2 + num4, num, num2 + num4);
            path.AddLine(num, num2 + num4, num, num2);
            return path;
        }

        /// <summary>
        /// Returns a new Region covering the whole rectangle with no inset; the caller owns it and
        /// must dispose it.
        /// </summary>
        public static Region GetRegion(Rectangle ClientRectangle)
        {
            return new Region(ClientRectangle);
        }

        #endregion

        /// <summary>
        /// Colours, alphas, pens, a brush and a font that the Draw methods read for one control
        /// kind and state. Each value is a public field wrapped by a PROP_ property, and the
        /// drawing code reads the fields directly. The pen, brush and font properties carry
        /// ExpandableObjectConverter so a PropertyGrid can expand them. GetCopy and the constructor
        /// build new pen, brush and font objects, so copies never share them.
        /// </summary>
        public class cControlColourDesign
        {
            public Color PROP_BackgroundStartColor
            {
                get { return this.BackgroundStartColor; }
                set { BackgroundStartColor = value; }
            }
            /// <summary>
            /// Background start colour; DrawBackground pairs it with BackgroundStartAlpha, and at
            /// detail level 2 and above it is the only background colour used.
            /// </summary>
            public Color BackgroundStartColor;

            public byte PROP_BackgroundStartAlpha
            {
                get { return this.BackgroundStartAlpha; }
                set { BackgroundStartAlpha = value; }
            }
            /// <summary>
            /// When this alpha and BackgroundStopAlpha are both 0, DrawBackground skips the fill;
            /// every panel design built in InitFromScheme uses that.
            /// </summary>
            public byte BackgroundStartAlpha;

            public Color PROP_BackgroundStopColor
            {
                get { return this.BackgroundStopColor; }
                set { BackgroundStopColor = value; }
            }
            public Color BackgroundStopColor;

            public byte PROP_BackgroundStopAlpha
            {
                get { return this.BackgroundStopAlpha; }
                set { BackgroundStopAlpha = value; }
            }
            public byte BackgroundStopAlpha;

            public Color PROP_HighlightStartColor
            {
                get { return this.HighlightStartColor; }
                set { HighlightStartColor = value; }
            }
            /// <summary>
            /// Highlight colours and alphas feed only DrawHighlight; a start of 192 and a stop of 0
            /// fade the sheen to nothing across the half it covers.
            /// </summary>
            public Color HighlightStartColor;

            public byte PROP_HighlightStartAlpha
            {
                get { return this.HighlightStartAlpha; }
                set { HighlightStartAlpha = value; }
            }
            public byte HighlightStartAlpha;

            public Color PROP_HighlightStopColor
            {
                get { return this.HighlightStopColor; }
                set { HighlightStopColor = value; }
            }
            public Color HighlightStopColor;

            public byte PROP_HighlightStopAlpha
            {
                get { return this.HighlightStopAlpha; }
                set { HighlightStopAlpha = value; }
            }
            public byte HighlightStopAlpha;

            public Color PROP_GlowStartColor
            {
                get { return this.GlowStartColor; }
                set { GlowStartColor = value; }
            }
            /// <summary>
            /// Glow colours and alphas feed DrawGlow and DrawGlowEllipse, and both methods scale
            /// the alphas by their base_alpha argument.
            /// </summary>
            public Color GlowStartColor;

            public byte PROP_GlowStartAlpha
            {
                get { return this.GlowStartAlpha; }
                set { GlowStartAlpha = value; }
            }
            public byte GlowStartAlpha;

            public Color PROP_GlowStopColor
            {
                get { return this.GlowStopColor; }
                set { GlowStopColor = value; }
            }
            public Color GlowStopColor;

            public byte PROP_GlowStopAlpha
            {
                get { return this.GlowStopAlpha; }
                set { GlowStopAlpha = value; }
            }
            public byte GlowStopAlpha;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public Pen PROP_OutlineColor
            {
                get { return this.OutlineColor; }
                set { OutlineColor = value; }
            }
            /// <summary>
            /// Pen for the outer rectangle in DrawOutline. The constructor and GetCopy rebuild it
            /// from its Color alone, so only its colour carries over into copies.
            /// </summary>
            public Pen OutlineColor;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public Pen PROP_InlineColor
            {
                get { return this.InlineColor; }
                set { InlineColor = value; }
            }
            /// <summary>
            /// Pen for the rectangle one pixel inside the outline in DrawOutline.
            /// </summary>
            public Pen InlineColor;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public Pen PROP_FocusColor
            {
                get { return this.FocusColor; }
                set { FocusColor = value; }
            }
            /// <summary>
            /// Pen used by DrawFocus, and only while the control is focused.
            /// </summary>
            public Pen FocusColor;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public SolidBrush PROP_TextColor
            {
                get { return this.TextColor; }
                set { TextColor = value; }
            }
            /// <summary>
            /// Brush that DrawText paints text with; disabled designs carry the palette's disabled
            /// text colour here.
            /// </summary>
            public SolidBrush TextColor;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public Font PROP_TextFont
            {
                get { return this.TextFont; }
                set { TextFont = value; }
            }
            /// <summary>
            /// Font that DrawText uses when no override is passed; DrawText may scale it into a
            /// temporary font but never disposes this one.
            /// </summary>
            public Font TextFont;
            #region Constructors
            /// <summary>
            /// Builds a design from the palette defaults alone by passing null for every override.
            /// </summary>
            public cControlColourDesign(cColorScheme base_scheme) :
            this(base_scheme, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null)
            {
            }

            /// <summary>
            /// Fills every value from base_scheme first, with fixed alphas (background 255 and 255,
            /// highlight 192 to 0, glow 50 to 128), then overwrites each value whose argument is
            /// not null. A null base_scheme falls back to a default cColorScheme. A font argument
            /// is copied, so the caller keeps ownership of the font it passed.
            /// </summary>
            public cControlColourDesign(cColorScheme base_scheme, Color? b1, byte? ab1, Color? b2, byte? ab2, Color? h1, byte? ah1, Color? h2, byte? ah2, Color? g1, byte? ag1, Color? g2, byte? ag2, Color? ol, Color? il, Color? f, Color? t, Font font)
            {
                if (base_scheme == null) { base_scheme = new cColorScheme(); }

                this.BackgroundStartColor = base_scheme.BRAVILIX_BACKGROUND_A;
                this.BackgroundStartAlpha = 255;
                this.BackgroundStopColor = base_scheme.BRAVILIX_BACKGROUND_B;
                this.BackgroundStopAlpha = 255;
                this.HighlightStartColor = base_scheme.BRAVILIX_HIGHLIGHT_A;
                this.HighlightStartAlpha = 192;
                this.HighlightStopColor = base_scheme.BRAVILIX_HIGHLIGHT_B;
                this.HighlightStopAlpha = 0;
                this.GlowStartColor = base_scheme.BRAVILIX_GLOW_A;
                this.GlowStartAlpha = 50;
                this.GlowStopColor = base_scheme.BRAVILIX_GLOW_B;
                this.GlowStopAlpha = 128;
                // Pens and the brush are built from palette colours here; overrides further down
                // build fresh ones from the override colours.
                this.OutlineColor = new Pen(base_scheme.BRAVILIX_OUTLINE_GREY);
                this.InlineColor = new Pen(base_scheme.BRAVILIX_INLINE_GREY);
                this.FocusColor = new Pen(base_scheme.BRAVILIX_FOCUS_GREY);
                this.TextColor = new SolidBrush(base_scheme.BRAVILIX_TEXT);
                // Default text font at 8 points for every design; a font argument replaces it with
                // a copy.
                this.TextFont = new Font("MS Sans Serif", 8.0f);

                // Each nullable argument is applied only when supplied. An alpha of 0 is a real
                // value, distinct from null, and when both alphas of a layer are 0 the Draw
                // methods skip that layer.
                if (b1 != null) { this.BackgroundStartColor = (Color)b1; }
                if (ab1 != null) { this.BackgroundStartAlpha = (byte)ab1; }
                if (b2 != null) { this.BackgroundStopColor = (Color)b2; }
                if (ab2 != null) { this.BackgroundStopAlpha = (byte)ab2; }
                if (h1 != null) { this.HighlightStartColor = (Color)h1; }
                if (ah1 != null) { this.HighlightStartAlpha = (byte)ah1; }
                if (h2 != null) { this.HighlightStopColor = (Color)h2; }
                if (ah2 != null) { this.HighlightStopAlpha = (byte)ah2; }
                if (g1 != null) { this.GlowStartColor = (Color)g1; }
                if (ag1 != null) { this.GlowStartAlpha = (byte)ag1; }
                if (g2 != null) { this.GlowStopColor = (Color)g2; }
                if (ag2 != null) { this.GlowStopAlpha = (byte)ag2; }
                if (ol != null) { this.OutlineColor = new Pen((Color)ol); }
                if (il != null) { this.InlineColor = new Pen((Color)il); }
                if (f != null) { this.FocusColor = new Pen((Color)f); }
                if (t != null) { this.TextColor = new SolidBrush((Color)t); }
                if (font != null) { this.TextFont = new Font(font, font.Style); }
            }
            #endregion
            /// <summary>
            /// Plain copy: every argument is null, so the overload below takes each value from this
            /// design.
            /// </summary>
            public cControlColourDesign GetCopy()
            {
                return GetCopy(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            }

            /// <summary>
            /// Copies this design, letting any non-null argument replace the matching value. Each
            /// null argument is filled from the current field, with pens and the brush contributing
            /// only their Color, and the full constructor then builds the result, copying the font
            /// so the copy does not share TextFont.
            /// </summary>
            public cControlColourDesign GetCopy(Color? b1, byte? ab1, Color? b2, byte? ab2, Color? h1, byte? ah1, Color? h2, byte? ah2, Color? g1, byte? ag1, Color? g2, byte? ag2, Color? ol, Color? il, Color? f, Color? t, Font font)
            {
                if (b1 == null) { b1 = BackgroundStartColor; }
                if (ab1 == null) { ab1 = BackgroundStartAlpha; }
                if (b2 == null) { b2 = BackgroundStopColor; }
                if (ab2 == null) { ab2 = BackgroundStopAlpha; }
                if (h1 == null) { h1 = HighlightStartColor; }
                if (ah1 == null) { ah1 = HighlightStartAlpha; }
                if (h2 == null) { h2 = HighlightStopColor; }
                if (ah2 == null) { ah2 = HighlightStopAlpha; }
                if (g1 == null) { g1 = GlowStartColor; }
                if (ag1 == null) { ag1 = GlowStartAlpha; }
                if (g2 == null) { g2 = GlowStopColor; }
                if (ag2 == null) { ag2 = GlowStopAlpha; }
                if (ol == null) { ol = OutlineColor.Color; }
                if (il == null) { il = InlineColor.Color; }
                if (f == null) { f = FocusColor.Color; }
                if (t == null) { t = TextColor.Color; }
                if (font == null) { font = TextFont; }


                // Every override is non-null by now, so the default palette that the constructor
                // falls back to for a null scheme is overwritten value by value.
                return new cControlColourDesign(null, b1, ab1, b2, ab2, h1, ah1, h2, ah2, g1, ag1, g2, ag2, ol, il, f, t, font);
            }
        }

        /// <summary>
        /// Named colours from which cSkinDesignScheme derives every control design; the constructor
        /// fills a default palette and GetCopy duplicates all seventeen values. Each value is a
        /// public field wrapped by a PROP_ property.
        /// </summary>
        public class cColorScheme
        {
            public Color PROP_BRAVILIX_GREY_LIGHT_LIGHT
            {
                get { return this.BRAVILIX_GREY_LIGHT_LIGHT; }
                set { BRAVILIX_GREY_LIGHT_LIGHT = value; }
            }
            public Color BRAVILIX_GREY_LIGHT_LIGHT;

            public Color PROP_BRAVILIX_GREY_LIGHT
            {
                get { return this.BRAVILIX_GREY_LIGHT; }
                set { BRAVILIX_GREY_LIGHT = value; }
            }
            public Color BRAVILIX_GREY_LIGHT;

            public Color PROP_BRAVILIX_GREY
            {
                get { return this.BRAVILIX_GREY; }
                set { BRAVILIX_GREY = value; }
            }
            public Color BRAVILIX_GREY;

            public Color PROP_BRAVILIX_GREY_DARK
            {
                get { return this.BRAVILIX_GREY_DARK; }
                set { BRAVILIX_GREY_DARK = value; }
            }
            public Color BRAVILIX_GREY_DARK;

            public Color PROP_BRAVILIX_BACKGROUND_A
            {
                get { return this.BRAVILIX_BACKGROUND_A; }
                set { BRAVILIX_BACKGROUND_A = value; }
            }
            public Color BRAVILIX_BACKGROUND_A;

            public Color PROP_BRAVILIX_BACKGROUND_B
            {
                get { return this.BRAVILIX_BACKGROUND_B; }
                set { BRAVILIX_BACKGROUND_B = value; }
            }
            public Color BRAVILIX_BACKGROUND_B;

            public Color PROP_BRAVILIX_GLOW_A
            {
                get { return this.BRAVILIX_GLOW_A; }
                set { BRAVILIX_GLOW_A = value; }
            }
            public Color BRAVILIX_GLOW_A;

            public Color PROP_BRAVILIX_GLOW_B
            {
                get { return this.BRAVILIX_GLOW_B; }
                set { BRAVILIX_GLOW_B = value; }
            }
            public Color BRAVILIX_GLOW_B;

            public Color PROP_BRAVILIX_HIGHLIGHT_A
            {
                get { return this.BRAVILIX_HIGHLIGHT_A; }
                set { BRAVILIX_HIGHLIGHT_A = value; }
            }
            public Color BRAVILIX_HIGHLIGHT_A;

            public Color PROP_BRAVILIX_HIGHLIGHT_B
            {
                get { return this.BRAVILIX_HIGHLIGHT_B; }
                set { BRAVILIX_HIGHLIGHT_B = value; }
            }
            public Color BRAVILIX_HIGHLIGHT_B;

            public Color PROP_BRAVILIX_ACTIVE_A
            {
                get { return this.BRAVILIX_ACTIVE_A; }
                set { BRAVILIX_ACTIVE_A = value; }
            }
            public Color BRAVILIX_ACTIVE_A;

            public Color PROP_BRAVILIX_ACTIVE_B
            {
                get { return this.BRAVILIX_ACTIVE_B; }
                set { BRAVILIX_ACTIVE_B = value; }
            }
            public Color BRAVILIX_ACTIVE_B;

            public Color PROP_BRAVILIX_OUTLINE_GREY
            {
                get { return this.BRAVILIX_OUTLINE_GREY; }
                set { BRAVILIX_OUTLINE_GREY = value; }
            }
            public Color BRAVILIX_OUTLINE_GREY;

            public Color PROP_BRAVILIX_INLINE_GREY
            {
                get { return this.BRAVILIX_INLINE_GREY; }
                set { BRAVILIX_INLINE_GREY = value; }
            }
            public Color BRAVILIX_INLINE_GREY;

            public Color PROP_BRAVILIX_FOCUS_GREY
            {
                get { return this.BRAVILIX_FOCUS_GREY; }
                set { BRAVILIX_FOCUS_GREY = value; }
            }
            public Color BRAVILIX_FOCUS_GREY;

            public Color PROP_BRAVILIX_TEXT
            {
                get { return this.BRAVILIX_TEXT; }
                set { BRAVILIX_TEXT = value; }
            }
            public Color BRAVILIX_TEXT;

            public Color PROP_BRAVILIX_TEXT_DISABLED
            {
                get { return this.BRAVILIX_TEXT_DISABLED; }
                set { BRAVILIX_TEXT_DISABLED = value; }
            }
            public Color BRAVILIX_TEXT_DISABLED;

            /// <summary>
            /// Default palette for the system skin and for any null scheme. Background B equals
            /// background A, so the default background gradient is flat; the outline equals the mid
            /// grey, and the inline and focus colours reuse the greys at alpha 192 and 100.
            /// </summary>
            public cColorScheme()
            {
                BRAVILIX_GREY_LIGHT_LIGHT = Color.FromArgb(212, 208, 200);
                BRAVILIX_GREY_LIGHT = Color.FromArgb(152, 148, 140);
                BRAVILIX_GREY = Color.FromArgb(142, 138, 130);
                BRAVILIX_GREY_DARK = Color.FromArgb(122, 118, 110);
                // Derived entries must follow the grey assignments they copy, and since Color is a
                // struct, later changes to the greys do not flow into them.
                BRAVILIX_BACKGROUND_A = BRAVILIX_GREY_LIGHT_LIGHT;
                BRAVILIX_BACKGROUND_B = BRAVILIX_GREY_LIGHT_LIGHT;
                BRAVILIX_GLOW_A = Color.FromArgb(245, 240, 230);
                BRAVILIX_GLOW_B = Color.FromArgb(235, 230, 220);
                BRAVILIX_HIGHLIGHT_A = Color.FromArgb(243, 235, 220);
                BRAVILIX_HIGHLIGHT_B = Color.FromArgb(243, 235, 220);
                BRAVILIX_ACTIVE_A = Color.FromArgb(97, 183, 254);
                BRAVILIX_ACTIVE_B = Color.DodgerBlue;
                BRAVILIX_OUTLINE_GREY = BRAVILIX_GREY;
                BRAVILIX_INLINE_GREY = Color.FromArgb(192, BRAVILIX_GREY_LIGHT_LIGHT);
                BRAVILIX_FOCUS_GREY = Color.FromArgb(100, BRAVILIX_GREY);
                BRAVILIX_TEXT = Color.Black;
                BRAVILIX_TEXT_DISABLED = Color.FromArgb(128, 128, 128);
            }

            /// <summary>
            /// Copies field by field through an object initialiser: the constructor first sets the
            /// defaults, then every field is overwritten with this palette's value. Color is a
            /// value type, so the copy shares nothing with the original.
            /// </summary>
            public cColorScheme GetCopy()
            {
                return new cColorScheme()
                {
                    BRAVILIX_GREY_LIGHT_LIGHT = this.BRAVILIX_GREY_LIGHT_LIGHT,
                    BRAVILIX_GREY_LIGHT = this.BRAVILIX_GREY_LIGHT,
                    BRAVILIX_GREY = this.BRAVILIX_GREY,
                    BRAVILIX_GREY_DARK = this.BRAVILIX_GREY_DARK,
                    BRAVILIX_BACKGROUND_A = this.BRAVILIX_BACKGROUND_A,
                    BRAVILIX_BACKGROUND_B = this.BRAVILIX_BACKGROUND_B,
                    BRAVILIX_GLOW_A = this.BRAVILIX_GLOW_A,
                    BRAVILIX_GLOW_B = this.BRAVILIX_GLOW_B,
                    BRAVILIX_HIGHLIGHT_A = this.BRAVILIX_HIGHLIGHT_A,
                    BRAVILIX_HIGHLIGHT_B = this.BRAVILIX_HIGHLIGHT_B,
                    BRAVILIX_ACTIVE_A = this.BRAVILIX_ACTIVE_A,
                    BRAVILIX_ACTIVE_B = this.BRAVILIX_ACTIVE_B,
                    BRAVILIX_OUTLINE_GREY = this.BRAVILIX_OUTLINE_GREY,
                    BRAVILIX_INLINE_GREY = this.BRAVILIX_INLINE_GREY,
                    BRAVILIX_FOCUS_GREY = this.BRAVILIX_FOCUS_GREY,
                    BRAVILIX_TEXT = this.BRAVILIX_TEXT,
                    BRAVILIX_TEXT_DISABLED = this.BRAVILIX_TEXT_DISABLED
                };
            }
        }

        /// <summary>
        /// A complete skin: a private palette, one cControlColourDesign per control kind and state,
        /// and three timing values. InitFromScheme derives all designs from a palette. GetCopy
        /// builds a skin from the same palette, then replaces each design with a copy of this
        /// skin's, so edits made after construction carry over.
        /// </summary>
        public class cSkinDesignScheme
        {
            [TypeConverter(typeof(ExpandableObjectConverter))]
            private cColorScheme PROP_m_color_scheme
            {
                get { return this.m_color_scheme; }
                set { m_color_scheme = value; }
            }
            /// <summary>
            /// Copy of the palette the designs were derived from; GetCopy passes it to
            /// InitFromScheme to seed the new skin.
            /// </summary>
            private cColorScheme m_color_scheme;


            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_OtherDesignNormal
            {
                get { return this.OtherDesignNormal; }
                set { OtherDesignNormal = value; }
            }
            /// <summary>
            /// Design built from the palette with no overrides; it has no disabled counterpart.
            /// </summary>
            public cControlColourDesign OtherDesignNormal;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_ButtonDesignNormal
            {
                get { return this.ButtonDesignNormal; }
                set { ButtonDesignNormal = value; }
            }
            public cControlColourDesign ButtonDesignNormal;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_ButtonDesignDisabled
            {
                get { return this.ButtonDesignDisabled; }
                set { ButtonDesignDisabled = value; }
            }
            public cControlColourDesign ButtonDesignDisabled;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_PanelDesignNormal
            {
                get { return this.PanelDesignNormal; }
                set { PanelDesignNormal = value; }
            }
            public cControlColourDesign PanelDesignNormal;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_PanelDesignDisabled
            {
                get { return this.PanelDesignDisabled; }
                set { PanelDesignDisabled = value; }
            }
            public cControlColourDesign PanelDesignDisabled;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_TabBarDesignNormal
            {
                get { return this.TabBarDesignNormal; }
                set { TabBarDesignNormal = value; }
            }
            public cControlColourDesign TabBarDesignNormal;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_TabBarDesignDisabled
            {
                get { return this.TabBarDesignDisabled; }
                set { TabBarDesignDisabled = value; }
            }
            public cControlColourDesign TabBarDesignDisabled;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_TabBarActiveDesignNormal
            {
                get { return this.TabBarActiveDesignNormal; }
                set { TabBarActiveDesignNormal = value; }
            }
            public cControlColourDesign TabBarActiveDesignNormal;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_TabBarActiveDesignDisabled
            {
                get { return this.TabBarActiveDesignDisabled; }
                set { TabBarActiveDesignDisabled = value; }
            }
            public cControlColourDesign TabBarActiveDesignDisabled;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_TitleDesignNormal
            {
                get { return this.TitleDesignNormal; }
                set { TitleDesignNormal = value; }
            }
            public cControlColourDesign TitleDesignNormal;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_TitleDesignDisabled
            {
                get { return this.TitleDesignDisabled; }
                set { TitleDesignDisabled = value; }
            }
            public cControlColourDesign TitleDesignDisabled;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_ProgressDesign
            {
                get { return this.ProgressDesign; }
                set { ProgressDesign = value; }
            }
            public cControlColourDesign ProgressDesign;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_ProgressFillDesign
            {
                get { return this.ProgressFillDesign; }
                set { ProgressFillDesign = value; }
            }
            public cControlColourDesign ProgressFillDesign;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_ProgressScanDesign
            {
                get { return this.ProgressScanDesign; }
                set { ProgressScanDesign = value; }
            }
            public cControlColourDesign ProgressScanDesign;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_ScrollBarDesignNormal
            {
                get { return this.ScrollBarDesignNormal; }
                set { ScrollBarDesignNormal = value; }
            }
            public cControlColourDesign ScrollBarDesignNormal;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_ScrollBarDesignDisabled
            {
                get { return this.ScrollBarDesignDisabled; }
                set { ScrollBarDesignDisabled = value; }
            }
            public cControlColourDesign ScrollBarDesignDisabled;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_SliderDesignNormal
            {
                get { return this.SliderDesignNormal; }
                set { SliderDesignNormal = value; }
            }
            public cControlColourDesign SliderDesignNormal;

            [TypeConverter(typeof(ExpandableObjectConverter))]
            public cControlColourDesign PROP_SliderDesignDisabled
            {
                get { return this.SliderDesignDisabled; }
                set { SliderDesignDisabled = value; }
            }
            public cControlColourDesign SliderDesignDisabled;

            /// <summary>
            /// Timing values kept per skin, set by field initialisers and carried over by GetCopy.
            /// InitFromScheme leaves them alone, so InitSkins does not reset them on the system
            /// skin.
            /// </summary>
            public int InProgressIntervall = 30;
            public int PROP_InProgressIntervall
            {
                get { return this.InProgressIntervall; }
                set { InProgressIntervall = value; }
            }

            public int GlowFadeIntervall = 18;

            public int PROP_GlowFadeIntervall
            {
                get { return this.GlowFadeIntervall; }
                set { GlowFadeIntervall = value; }
            }

            public int CollapseIntervall = 20;

            public int PROP_CollapseIntervall
            {
                get { return this.CollapseIntervall; }
                set { CollapseIntervall = value; }
            }

            /// <summary>
            /// Builds every design from the default palette, the same way InitSkins resets the
            /// system skin.
            /// </summary>
            public cSkinDesignScheme() 
            {
                this.InitFromScheme(null);
            }

            public cSkinDesignScheme(cColorScheme new_scheme)
            {
                this.InitFromScheme(new_scheme);
            }

            /// <summary>
            /// Copies the palette, then rebuilds every design from it and discards the old ones.
            /// Each disabled variant is a copy of its normal design with highlight and glow alphas
            /// set to 0 and text in the disabled colour; buttons, panels, titles and sliders also
            /// get a flat BACKGROUND_A background. Each normal design must be built before its
            /// disabled copy.
            /// </summary>
            public void InitFromScheme(cColorScheme new_scheme)
            {
                if (new_scheme == null) { new_scheme = new cColorScheme(); }
                // The palette is copied so later edits to the caller's cColorScheme do not change
                // this skin.
                this.m_color_scheme = new_scheme.GetCopy();
                this.OtherDesignNormal = new cControlColourDesign(m_color_scheme);

                this.ButtonDesignNormal = new cControlColourDesign(m_color_scheme);
                // Arguments run b1, ab1, b2, ab2, h1, ah1, h2, ah2, g1, ag1, g2, ag2, ol, il, f,
                // t, font. Here both background colours become BACKGROUND_A, all four highlight
                // and glow alphas become 0, and the text takes TEXT_DISABLED.
                this.ButtonDesignDisabled = ButtonDesignNormal.GetCopy(m_color_scheme.BRAVILIX_BACKGROUND_A, null, m_color_scheme.BRAVILIX_BACKGROUND_A, null, null, 0, null, 0, null, 0, null, 0, null, null, null, m_color_scheme.BRAVILIX_TEXT_DISABLED, null);

                // Panels get 0 for every alpha, so DrawBackground, DrawHighlight and DrawGlow all
                // return early for them, while DrawOutline and DrawText still draw, since they
                // read no alphas.
                this.PanelDesignNormal = new cControlColourDesign(m_color_scheme, null, 0, null, 0, null, 0, null, 0, null, 0, null, 0, null, null, null, null, null);
                this.PanelDesignDisabled = PanelDesignNormal.GetCopy(m_color_scheme.BRAVILIX_BACKGROUND_A, null, m_color_scheme.BRAVILIX_BACKGROUND_A, null, null, 0, null, 0, null, 0, null, 0, null, null, null, m_color_scheme.BRAVILIX_TEXT_DISABLED, null);

                // The title keeps the default background and highlight, but its glow runs from 192
                // down to 0.
                this.TitleDesignNormal = new cControlColourDesign(m_color_scheme, null, null, null, null, null, null, null, null, null, 192, null, 0, null, null, null, null, null);
                this.TitleDesignDisabled = TitleDesignNormal.GetCopy(m_color_scheme.BRAVILIX_BACKGROUND_A, null, m_color_scheme.BRAVILIX_BACKGROUND_A, null, null, 0, null, 0, null, 0, null, 0, null, null, null, m_color_scheme.BRAVILIX_TEXT_DISABLED, null);

                // Tab bars use the darkest grey at both background ends, which makes the
                // background flat, with no highlight and a glow from 100 to 50.
                this.TabBarDesignNormal = new cControlColourDesign(m_color_scheme, m_color_scheme.BRAVILIX_GREY_DARK, null, m_color_scheme.BRAVILIX_GREY_DARK, null, null, 0, null, 0, null, 100, null, 50, null, null, null, null, null);
                this.TabBarDesignDisabled = TabBarDesignNormal.GetCopy(null, null, null, null, null, 0, null, 0, null, 0, null, 0, null, null, null, m_color_scheme.BRAVILIX_TEXT_DISABLED, null);
                // The active tab takes the palette's ACTIVE pair as glow colours at 200 to 100 and
                // keeps the default highlight, unlike TabBarDesignNormal, which has none.
                this.TabBarActiveDesignNormal = new cControlColourDesign(m_color_scheme, m_color_scheme.BRAVILIX_GREY_DARK, null, m_color_scheme.BRAVILIX_GREY_DARK, null, null, null, null, null, m_color_scheme.BRAVILIX_ACTIVE_A, 200, m_color_scheme.BRAVILIX_ACTIVE_B, 100, null, null, null, null, null);
                this.TabBarActiveDesignDisabled = TabBarActiveDesignNormal.GetCopy(null, null, null, null, null, 0, null, 0, null, 0, null, 0, null, null, null, m_color_scheme.BRAVILIX_TEXT_DISABLED, null);

                // Progress background uses the darkest grey, with a highlight start of 75 and a
                // glow from 128 to 255.
                this.ProgressDesign = new cControlColourDesign(m_color_scheme, m_color_scheme.BRAVILIX_GREY_DARK, null, m_color_scheme.BRAVILIX_GREY_DARK, null, null, 75, null, null, null, 128, null, 255, null, null, null, null, null);
                this.ProgressFillDesign = new cControlColourDesign(m_color_scheme);
                // The scan design keeps the default background colours, with a highlight start of
                // 75 and a glow rising from fully transparent to 255.
                this.ProgressScanDesign = new cControlColourDesign(m_color_scheme, null, null, null, null, null, 75, null, null, null, 0, null, 255, null, null, null, null, null);

                // Scroll bars get a darkest-grey background and a highlight start of 75; their
                // glow keeps the constructor defaults.
                this.ScrollBarDesignNormal = new cControlColourDesign(m_color_scheme, m_color_scheme.BRAVILIX_GREY_DARK, null, m_color_scheme.BRAVILIX_GREY_DARK, null, null, 75, null, null, null, null, null, null, null, null, null, null, null);
                this.ScrollBarDesignDisabled = ScrollBarDesignNormal.GetCopy(null, null, null, null, null, 0, null, 0, null, 0, null, 0, null, null, null, m_color_scheme.BRAVILIX_TEXT_DISABLED, null);

                this.SliderDesignNormal = new cControlColourDesign(m_color_scheme);
                this.SliderDesignDisabled = SliderDesignNormal.GetCopy(m_color_scheme.BRAVILIX_BACKGROUND_A, null, m_color_scheme.BRAVILIX_BACKGROUND_A, null, null, 0, null, 0, null, 0, null, 0, null, null, null, m_color_scheme.BRAVILIX_TEXT_DISABLED, null);
            }

            /// <summary>
            /// Builds a skin with this skin's palette, overwrites every design with a copy of this
            /// skin's design and copies the three timing values, so tuning such as InitSkins
            /// applies to d2 and d3 survives the copy. The new skin shares no design, pen, brush or
            /// font with this one. A design field added to this class must also be copied here, or
            /// copies will carry the palette-derived version instead of the edited one.
            /// </summary>
            public cSkinDesignScheme GetCopy()
            {
                var new_scheme = new cSkinDesignScheme();
                // Sets the copy's palette; every design this call builds is replaced by the lines
                // below.
                new_scheme.InitFromScheme(this.m_color_scheme);
                new_scheme.OtherDesignNormal = this.OtherDesignNormal.GetCopy();
                new_scheme.ButtonDesignNormal = this.ButtonDesignNormal.GetCopy();
                new_scheme.ButtonDesignDisabled = this.ButtonDesignDisabled.GetCopy();
                new_scheme.PanelDesignNormal = this.PanelDesignNormal.GetCopy();
                new_scheme.PanelDesignDisabled = this.PanelDesignDisabled.GetCopy();
                new_scheme.TabBarDesignNormal = this.TabBarDesignNormal.GetCopy();
                new_scheme.TabBarDesignDisabled = this.TabBarDesignDisabled.GetCopy();
                new_scheme.TabBarActiveDesignNormal = this.TabBarActiveDesignNormal.GetCopy();
                new_scheme.TabBarActiveDesignDisabled = this.TabBarActiveDesignDisabled.GetCopy();
                new_scheme.TitleDesignNormal = this.TitleDesignNormal.GetCopy();
                new_scheme.TitleDesignDisabled = this.TitleDesignDisabled.GetCopy();
                new_scheme.ProgressDesign = this.ProgressDesign.GetCopy();
                new_scheme.ProgressFillDesign = this.ProgressFillDesign.GetCopy();
                new_scheme.ProgressScanDesign = this.ProgressScanDesign.GetCopy();
                new_scheme.ScrollBarDesignNormal = this.ScrollBarDesignNormal.GetCopy();
                new_scheme.ScrollBarDesignDisabled = this.ScrollBarDesignDisabled.GetCopy();
                new_scheme.SliderDesignNormal = this.SliderDesignNormal.GetCopy();
                new_scheme.SliderDesignDisabled = this.SliderDesignDisabled.GetCopy();
                // Timing values are copied last because InitFromScheme does not touch them;
                // without these lines the copy would keep the field initialiser defaults.
                new_scheme.InProgressIntervall = this.InProgressIntervall;
                new_scheme.GlowFadeIntervall = this.GlowFadeIntervall;
                new_scheme.CollapseIntervall = this.CollapseIntervall;
                return new_scheme;
            }
        }
    }
}
