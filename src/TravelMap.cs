/*
 * Lets the user load a map image, mark a base site and then a travel point, and read their offset
 * in meters using the meters-per-pixel value in textScale. All stored points are in image pixels,
 * and Map_offset shifts the image for panning (Shift plus left drag), so the mouse handlers
 * subtract it and pMap_Paint adds it back. A point with X of -1 is unset. The first click sets
 * Site_pt, the second sets Travel_pt and enables OK, and later clicks move Travel_pt and anchor a
 * measuring line. Traverse_pt_correction_Lat and Traverse_pt_correction_Lon turn the two points
 * into meter offsets.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PanoPhoto
{
    public partial class TravelMap : Form
    {
        public static TravelMap tMap = null;
        /// <summary>
        /// Image-pixel coordinates, not control coordinates. An X below zero means the point is not
        /// placed yet.
        /// </summary>
        public Point Site_pt = new Point(-1, -1);
        public Point Travel_pt = new Point(-1, -1);
        Point Measure_pt = new Point(-1, -1);
        Point Measure_to = new Point(-1, -1);
        /// <summary>
        /// Control-pixel position where the image's top-left corner is drawn.
        /// </summary>
        Point Map_offset= new Point(0, 0);
        /// <summary>
        /// Captured on a Shift press so that each move computes the offset from the drag start
        /// instead of adding up small deltas.
        /// </summary>
        Point Drag_from = new Point(-1, -1);
        Point Offset_at_drag_start = new Point(0, 0);
        Bitmap Map = null;
        public TravelMap()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Screen Y grows downward, so site minus travel gives a result that is positive upward.
        /// Example: Site Y=100, Travel Y=70, scale 10 gives 300 m.
        /// </summary>
        public double Traverse_pt_correction_Lat()
        {
            double scale = Form1.ConvertToDouble(textScale.Text);
            return (Site_pt.Y - Travel_pt.Y) * scale; // на карте Y вниз, широта вверх - как dY в lResult
        }
        /// <summary>
        /// Positive when the travel point is to the right of the site. Example: Travel X=150, Site
        /// X=100, scale 10 gives 500 m.
        /// </summary>
        public double Traverse_pt_correction_Lon()
        {
            double scale = Form1.ConvertToDouble(textScale.Text);
            return (Travel_pt.X - Site_pt.X) * scale;
            
        }
        private void b_LoadMap_Click(object sender, EventArgs e)
        {
            if (openMapDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The new bitmap is built before the old one is disposed. If loading throws,
                    // Map still holds the previous image.
                    Bitmap old = Map;
                    Map = new Bitmap(openMapDlg.FileName);
                    if (old != null) old.Dispose();
                    // The old points are in the previous image's pixels, so they are cleared and
                    // OK stays off until a new travel point is set.
                    Site_pt = new Point(-1, -1);
                    Travel_pt = new Point(-1, -1);
                    Measure_pt = Measure_to = new Point(-1, -1);
                    lHelp.Visible = false;
                    pMap.Invalidate();
                    bOK.Enabled = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Translator.go("Ошибка: ") + ex.Message);
                }
            }
        }
        private void pMap_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = pMap.ClientRectangle;
            // Fills the area that the panned image leaves uncovered.
            g.FillRectangle(Brushes.Silver, r);
            if (Map != null)
            {
                // Drawn at native size with no scaling, so one image pixel is one screen pixel,
                // which matches a scale given in meters per pixel.
                g.DrawImage(Map, new Rectangle(Map_offset.X,  Map_offset.Y, Map.Width, Map.Height), new Rectangle(0, 0, Map.Width, Map.Height), GraphicsUnit.Pixel);
                // The translation is undone in finally so it does not affect later drawing on the
                // same Graphics.
                GraphicsState gs = g.Save();
                try
                {
                    g.TranslateTransform(Map_offset.X, Map_offset.Y);
                    if (Site_pt.X >= 0)
                    {
                        g.DrawLine(Pens.Red, new Point(Site_pt.X - 10, Site_pt.Y), new Point(Site_pt.X + 10, Site_pt.Y));
                        g.DrawLine(Pens.Red, new Point(Site_pt.X, Site_pt.Y-10), new Point(Site_pt.X, Site_pt.Y+10));
                        g.DrawEllipse(Pens.Red, new Rectangle(Site_pt.X - 10, Site_pt.Y - 10, 20, 20));
                    }
                    if (Travel_pt.X >= 0)
                    {
                        g.DrawLine(Pens.Green, new Point(Travel_pt.X - 10, Travel_pt.Y), new Point(Travel_pt.X + 10, Travel_pt.Y));
                        g.DrawLine(Pens.Green, new Point(Travel_pt.X, Travel_pt.Y - 10), new Point(Travel_pt.X, Travel_pt.Y + 10));
                        g.DrawEllipse(Pens.Green, new Rectangle(Travel_pt.X - 10, Travel_pt.Y - 10, 20, 20));

                    }
                    // The measuring line appears only after both of its ends are known.
                    if (Measure_pt.X >= 0 && Measure_to.X >= 0)
                    {
                        g.DrawLine(Pens.White, Measure_pt, Measure_to);
                    }
                }
                finally
                {
                    g.Restore(gs);
                }
            }
        }

        /// <summary>
        /// Restarts the site-then-travel click sequence but keeps the loaded map and its pan
        /// offset.
        /// </summary>
        private void bSetSite_Click(object sender, EventArgs e)
        {
            Site_pt = new Point(-1, -1);
            Travel_pt = new Point(-1, -1);
            Measure_pt = Measure_to = new Point(-1, -1);
            bOK.Enabled = false;
            pMap.Invalidate();
        }

        private void textScale_TextChanged(object sender, EventArgs e)
        {
            String txt = textScale.Text;
            bool fl_wr = false;
            // Walks backward so that removing index i does not shift characters not yet checked.
            // Example: "1a0" becomes "10". Assigning Text raises this event again, but that pass
            // finds nothing to remove and stops.
            for (int i = txt.Length - 1; i >= 0; --i)
                if (("0123456789.,").IndexOf(txt[i]) < 0)
                {
                    fl_wr = true;
                    txt = txt.Substring(0, i) + txt.Substring(i + 1);
                }

            if (fl_wr)
                textScale.Text = txt;
        }

        private void pMap_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A Shift press starts a pan instead of placing a point.
                if (Form1.F1.Is_SHIFT())
                {
                    Drag_from = new Point(e.X, e.Y);
                    Offset_at_drag_start = Map_offset;
                }
                else
                {
                    if (Site_pt.X < 0)
                    {
                        // Subtracting the pan offset turns the click into image coordinates, so
                        // the marker stays on the same map spot when panned.
                        Site_pt = new Point(e.X - Map_offset.X, e.Y - Map_offset.Y);
                        pMap.Invalidate();
                    }
                    else
                    {
                        if (Travel_pt.X < 0)
                        {
                            Travel_pt = new Point(e.X - Map_offset.X, e.Y - Map_offset.Y);
                            pMap.Invalidate();
                            // dY is negated so that up is positive, the same convention as
                            // Traverse_pt_correction_Lat.
                            lResult.Text = Translator.go("Задана точка на карте:") + " dX=" + ((Travel_pt.X - Site_pt.X) * Form1.ConvertToDouble(textScale.Text)) + Translator.go("м") + ", dY=" + ((-(Travel_pt.Y - Site_pt.Y)) * Form1.ConvertToDouble(textScale.Text)) + Translator.go("м");
                            bOK.Enabled = true;
                        }
                        else
                        {
                            // Third and later clicks move the travel point and also start a
                            // measuring line from it.
                            Measure_pt = new Point(e.X - Map_offset.X, e.Y - Map_offset.Y);
                            Travel_pt = new Point(e.X - Map_offset.X, e.Y - Map_offset.Y);
                            lResult.Text = Translator.go("Задана точка на карте:") + " dX=" + ((Travel_pt.X - Site_pt.X) * Form1.ConvertToDouble(textScale.Text)) + "м, dY=" + ((-(Travel_pt.Y - Site_pt.Y)) * Form1.ConvertToDouble(textScale.Text)) + "м";
                            pMap.Invalidate();
                        }
                    }
                }
            }
        }
        private double Sqr(double x) { return x * x; }
        private void pMap_MouseMove(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                if (Form1.F1.Is_SHIFT())
                {
                    // Example: offset (0,0) at the press, pressed at (50,50), moved to (80,40)
                    // gives offset (30,-10).
                    Map_offset = new Point(Offset_at_drag_start.X + e.X - Drag_from.X, Offset_at_drag_start.Y + e.Y - Drag_from.Y);
                    pMap.Invalidate();
                }
                else
                {
                    if (Measure_pt.X >= 0)
                    {
                        Measure_to = new Point(e.X - Map_offset.X, e.Y - Map_offset.Y);
                        // A Manhattan-distance threshold ignores jitter. A move of 1,1 sums to 2
                        // and is skipped.
                        if (Math.Abs(Measure_pt.X - Measure_to.X) + Math.Abs(Measure_pt.Y - Measure_to.Y) > 2)
                        {
                            int W = Measure_to.X - Measure_pt.X;
                            int H = Measure_to.Y - Measure_pt.Y;
                            double scale = Form1.ConvertToDouble(textScale.Text);
                            
                            // W and H are signed pixel deltas, and L is their Euclidean length.
                            // Example: W=30, H=40, scale 10 gives L=50 px = 500 m.
                            lResult.Text = Translator.go("Измерено: ") + "W=" + W.ToString() + " " + Translator.go("пикс.") + "=" + (W * scale).ToString() + " " + Translator.go("м") + ", H=" + H.ToString() + " " + Translator.go("пикс.") + "=" + (H * scale).ToString() + "м, L=" + (Math.Sqrt(Sqr(W) + Sqr(H)) * scale).ToString() + " " + Translator.go("м");
                            pMap.Invalidate();
                        }
                    }
                }
            }
        }

        private void pMap_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the map shows or hides the help text.
            lHelp.Visible = !lHelp.Visible;
        }

        private void TravelMap_Load(object sender, EventArgs e)
        {
            Translator.Translate_form(this, "Travel map");
        }

    }
}
