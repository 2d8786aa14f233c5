/*
 * Drives the height-map features through the running program. Each test resets state and queues a
 * Script of window-matching steps on a WinForms timer. It then presses K or Shift+K, and the
 * script fills in the modal dialogs the key opens, so the script must be queued before the key
 * press. Afterwards the tests read back the written PNG and CSV, the program's Carcass, HHypso,
 * HypsoH0, ShowCarcass and ViewPt values, or counts of coloured pixels in a drawn frame. Heights
 * are stored as pixel codes R*100+G equal to height plus 9999, and white means no data. Clear runs
 * before and after the K tests so that no map carries over into the next test; the degree tests
 * are plain static calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>J9: the height-map dialog (K, Shift+K), ImportDEM opened from it, the wireframe; the degree converters.</summary>
    public class MapTests
    {
        /// <summary>Plays the user in the modal windows K opens: each step waits for its window, then acts on it.
        /// If a step finds no window in 30 s, the modal windows are closed so that the test fails instead of hanging.</summary>
        static void Script(params Tuple<Func<Form, bool>, Action<Form>>[] steps)
        {
            // k indexes the next step to run. ticks is never reset, so the 150 ticks of 200 ms
            // give a 30 s limit for the whole script, not for each step.
            int k = 0, ticks = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // When every step has run, the timer stops itself so that it does not keep polling
                // during later tests.
                if (k >= steps.Length) { timer.Stop(); return; }
                if (++ticks > 150)
                {
                    timer.Stop();
                    // OpenForms is reversed so that the most recently opened modal closes first;
                    // each Close goes through BeginInvoke and runs after this tick handler
                    // returns.
                    foreach (var m in Application.OpenForms.Cast<Form>().Where(x => x.Modal).Reverse().ToList()) m.BeginInvoke((Action)m.Close);
                    return;
                }
                // The last-opened visible match wins, so a file dialog opened over the map dialog
                // is found before the map dialog beneath it.
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && steps[k].Item1(x));
                // The window for this step is not up yet, so the step is retried on the next tick.
                if (f == null) return;
                // k advances before the action is queued, so the next tick already waits for the
                // following window and no step runs twice.
                var a = steps[k++].Item2;
                // BeginInvoke runs the action on the form's own message loop, outside the timer's
                // tick.
                f.BeginInvoke((Action)(() => a(f)));
            };
            timer.Start();
        }
        /// <summary>
        /// A step whose window is any open form of type T.
        /// </summary>
        static Tuple<Func<Form, bool>, Action<Form>> On<T>(Action<Form> a) { return Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is T, a); }
        /// <summary>Mono's file dialog: types the file name and presses Open.</summary>
        static Tuple<Func<Form, bool>, Action<Form>> FileName(string fn)
        {
            // LoadKarkasMap also has an AcceptButton, so it is excluded; only a modal opened over
            // it can match.
            return Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.Modal && f.AcceptButton != null && !(f is LoadKarkasMap), d =>
            {
                Func<Control, ComboBox> box = null;
                // This is a depth-first search for the first ComboBox in DropDown style, the
                // editable file-name field. box is declared first so that the lambda can call
                // itself on child controls.
                box = c => c.Controls.Cast<Control>().Select(x => x is ComboBox && ((ComboBox)x).DropDownStyle == ComboBoxStyle.DropDown ? (ComboBox)x : box(x)).FirstOrDefault(x => x != null);
                box(d).Text = fn;
                d.AcceptButton.PerformClick();
            });
        }
        static void Click(Form f, string button) { ((Button)App.Get(button, f)).PerformClick(); }

        /// <summary>Fills the map dialog as the user does and presses OK.</summary>
        static Tuple<Func<Form, bool>, Action<Form>> MapDialog(string png, int x, int y, double scale, int colors, string opacity)
        {
            // The step waits until ImportDEM has closed, so it never fills the map dialog while
            // the import is still open over it.
            return Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is LoadKarkasMap && !Application.OpenForms.Cast<Form>().Any(o => o is ImportDEM), d =>
            {
                ((TextBox)App.Get("textBox_file", d)).Text = png;
                ((TextBox)App.Get("textBox_X", d)).Text = x.ToString();
                ((TextBox)App.Get("textBox_Y", d)).Text = y.ToString();
                ((TextBox)App.Get("textBox_ScaleX", d)).Text = scale.ToString();
                ((TextBox)App.Get("textBox_ScaleY", d)).Text = scale.ToString();
                ((LoadKarkasMap)d).comboBox_colors.SelectedIndex = colors;
                ((LoadKarkasMap)d).textBox_opacity.Text = opacity;
                // The same scale was written to both ScaleX and ScaleY before OK is pressed.
                Click(d, "button_OK");
            });
        }

        static void Clear()
        {
            // Nulls what a K load sets, so Carcass, HHypso and the ShowCarcass flag start empty.
            App.Run(() => { App.Set("Carcass", null); App.Set("ShowCarcass", false); App.Set("HHypso", null); });
        }

        static string Map(string name, int w, int h, Func<int, int, Color> px)
        {
            // Writes a w x h PNG into App.Dir and returns its path; px(i, j) gives the colour of
            // column i, row j.
            var fn = Path.Combine(App.Dir, name);
            using (var b = new Bitmap(w, h))
            {
                for (int i = 0; i < w; i++) for (int j = 0; j < h; j++) b.SetPixel(i, j, px(i, j));
                b.Save(fn, System.Drawing.Imaging.ImageFormat.Png);
            }
            return fn;
        }

        [Fact]
        public void K_opens_the_map_dialog_whose_ImportDEM_converts_a_grid_into_the_height_map_it_then_loads()
        {
            App.Reset(); Clear();
            var dem = Path.Combine(App.Dir, "dem.asc");
            // This is an ESRI ASCII grid whose first data row is the top one, so -1900 lies at
            // 26.10 + 2*0.001 = 26.102. The cell in the top row's last column is NODATA.
            File.WriteAllText(dem, "NCOLS 4\nNROWS 3\nXLLCENTER 3.60\nYLLCENTER 26.10\nCELLSIZE 0.001\nNODATA_VALUE -9999\n" +
                "-1900 -1901 -1902 -9999\n-1890 -1891 -1892 -1893\n-1880 -1881 -1882 -1883\n");
            var png = dem + "_0.png";
            // The outputs are deleted first, so the asserts can only pass on files this run
            // writes.
            File.Delete(png); File.Delete(dem + ".LOLA-format.csv");
            // The steps run in this order: map dialog → its ImportDEM button → ImportDEM's button1
            // → the file dialog with the grid → the map dialog again, now loading the PNG the
            // import wrote at observer pixel (1,1), 10 per pixel, scheme 0, opacity 1.
            App.Run(() => Script(
                On<LoadKarkasMap>(d => Click(d, "button_ImportDEM")),
                On<ImportDEM>(d => Click(d, "button1")),
                FileName(dem),
                MapDialog(png, 1, 1, 10, 0, "1")));
            App.Key(Keys.K);

            using (var b = new Bitmap(png))
            {
                Assert.Equal(Color.FromArgb(80, 99, 100).ToArgb(), b.GetPixel(0, 0).ToArgb()); // -1900+9999 = 80*100+99
                // -1891+9999 = 8108 = 81*100+8, with B staying 100.
                Assert.Equal(Color.FromArgb(81, 8, 100).ToArgb(), b.GetPixel(1, 1).ToArgb());
                Assert.Equal(Color.White.ToArgb(), b.GetPixel(3, 0).ToArgb()); // NODATA
            }
            // The second CSV line is the top-left cell: longitude 3.6 = XLLCENTER, latitude
            // 26.102, height -1900.
            Assert.Equal("3.6, 26.102, -1900,2099-01-01T23:59:59.99999999,0", File.ReadAllLines(dem + ".LOLA-format.csv")[1]);

            var carcass = (List<LoadKarkasMap.Vertex>)App.Get("Carcass");
            Assert.Equal(11, carcass.Count); // the white pixel is left out
            // The code under observer pixel (1,1) is 8108.
            Assert.Equal(8108.0, (double)App.Get("HypsoH0"));
            var hh = (short[,])App.Get("HHypso");
            // HHypso is indexed [column, row] and keeps the raw code, so the white NODATA pixel
            // reads 255*100+255 = 25755.
            Assert.Equal(new short[] { 8099, 8098, 8097, 25755, 8109, 8108 }, new[] { hh[0, 0], hh[1, 0], hh[2, 0], hh[3, 0], hh[0, 1], hh[1, 1] });
            Assert.True((bool)App.Get("ShowCarcass"));
            Clear();
        }

        [Fact]
        public void OK_builds_the_vertex_grid_in_the_LOLA_frame_from_the_pixel_codes()
        {
            App.Reset(); Clear();
            // 3x3: code 9999+10*i-5*j (R*100+G), the middle of the bottom row white
            var png = Map("codes.png", 3, 3, (i, j) => i == 1 && j == 2 ? Color.White : Color.FromArgb((9999 + 10 * i - 5 * j) / 100, (9999 + 10 * i - 5 * j) % 100, 100));
            App.Run(() => Script(MapDialog(png, 1, 1, 20, 0, "1")));
            App.Key(Keys.K);
            // Sorting by Z and then X fixes the order, whatever order the vertices were built in.
            var v = ((List<LoadKarkasMap.Vertex>)App.Get("Carcass")).OrderBy(p => p.Z).ThenBy(p => p.X).ToList();
            Assert.Equal(10004.0, (double)App.Get("HypsoH0"));
            // Nine pixels minus the white one.
            Assert.Equal(8, v.Count);
            var first = v[0]; // pixel (0,0): west and north of the observer, 5 m below him
            // X = (0-1)*20, Z = (0-1)*20 and Y = 9999-10004 = -5, so columns run east along X and
            // rows run south along Z.
            Assert.Equal(new[] { -20.0, -5.0, -20.0 }, new[] { first.X, first.Y, first.Z });
            var last = v[7]; // pixel (2,2): east and south, 5 m above
            // Pixel (2,2) has code 9999+20-10 = 10009, which is 5 above 10004.
            Assert.Equal(new[] { 20.0, 5.0, 20.0 }, new[] { last.X, last.Y, last.Z });
            // The white pixel (1,2) would have sat at X 0, Z 20.
            Assert.DoesNotContain(v, p => p.X == 0 && p.Z == 20);
            Assert.Equal(new Point(1, 1), (Point)App.Get("ViewPt"));

            // the observer on a white pixel: height taken as 0 (code 9999)
            App.Run(() => Script(MapDialog(png, 1, 2, 20, 0, "1")));
            App.Key(Keys.K, shift: true);
            // The observer pixel (1,2) is white, and its height is taken from code 9999 instead of
            // 25755.
            Assert.Equal(9999.0, (double)App.Get("HypsoH0"));
            Clear();
        }

        /// <summary>The north half 2000 m above the observer (bottom middle pixel), at 500 m per pixel: a plane 6..11 deg above the horizon.</summary>
        static string Plane()
        {
            // Rows 0..19 have code 11999, and the observer at (20,39) has 9999. Seen from row 39
            // the plane is 20..39 pixels away, 10000..19500 m, so atan(2000/10000) ≈ 11.3° and
            // atan(2000/19500) ≈ 5.9°.
            return Map("plane.png", 40, 40, (i, j) => j < 20 ? Color.FromArgb(119, 99, 100) : i == 20 && j == 39 ? Color.FromArgb(99, 99, 100) : Color.White);
        }
        /// <summary>
        /// Colours are judged by thresholds, not exact values. A pixel cannot be both green and
        /// orange, since isGreen needs R &lt; 10 and isOrange needs R &gt; 100.
        /// </summary>
        static readonly Func<Color, bool> isGreen = c => c.G > 60 && c.R < 10 && c.B < 10, isOrange = c => c.R > 100 && c.G > 40 && c.G < c.R && c.B < 10;

        [Theory]
        [InlineData(0, "1", 1)]   // one colour: green
        [InlineData(1, "1", 2)]   // by height: 2000 m above is orange
        [InlineData(0, "", 0)]    // no opacity: nothing seen, no crash
        [InlineData(1, "abc", 0)]
        public void Shift_K_reloads_the_wireframe_in_the_scheme_and_opacity_chosen_and_K_hides_it(int colors, string opacity, int seen)
        {
            App.Reset(); Clear();
            App.Run(() => Script(MapDialog(Plane(), 20, 39, 500, colors, opacity)));
            App.Key(Keys.K, shift: true);
            var f = App.Draw();
            int green = f.Count(isGreen), orange = f.Count(isOrange);
            // Only the expected colour may pass 500 pixels; for seen 0 both stay under.
            Assert.Equal(seen == 1, green > 500);
            Assert.Equal(seen == 2, orange > 500);

            // K without Shift hides the wireframe.
            App.Key(Keys.K);
            Assert.False((bool)App.Get("ShowCarcass"));
            Assert.Equal(0, App.Draw().Count(c => isGreen(c) || isOrange(c)));
            Clear();
        }

        [Fact]
        public void Shift_K_draws_the_new_scheme_even_if_the_view_was_redrawn_while_the_dialog_was_open()
        {
            App.Reset(); Clear();
            App.Run(() => Script(MapDialog(Plane(), 20, 39, 500, 0, "1")));
            App.Key(Keys.K, shift: true);
            Assert.True(App.Draw().Count(isGreen) > 500);
            // the comment's timer redraws the view while the dialog is up, with the old map
            App.Run(() => Script(On<LoadKarkasMap>(d => App.F.Visualizy()), MapDialog(Plane(), 20, 39, 500, 1, "1")));
            App.Key(Keys.K, shift: true);
            var f = App.Draw();
            Assert.Equal(0, f.Count(isGreen));
            Assert.True(f.Count(isOrange) > 500);
            Clear();
        }

        [Theory]
        [InlineData("26°07'55.99\"", 26.1322194)]
        [InlineData("26 07 55.99", 26.1322194)]
        [InlineData("-8,654343200875", -8.654343200875)]
        [InlineData("3.5", 3.5)]
        [InlineData("3°38'02\"E", 3.6338889)]     // the hemisphere letter is skipped
        [InlineData("26°07'56\"S", 26.1322222)]    // and does not change the sign
        [InlineData("-0°30'", -0.5)]
        [InlineData("26°0", 26.0)]                // partial input while typing
        [InlineData("26°07'5x", 26.1166667)]
        [InlineData("-", 0.0)]
        [InlineData("", 0.0)]
        public void ConvertDegrees_reads_decimals_and_DMS_and_ConvertToDegrees_writes_them_back(string s, double deg)
        {
            double a = LoadKarkasMap.ConvertDegrees(s);
            // Compared to 6 decimal places.
            Assert.Equal(deg, a, 6);
            string back = LoadKarkasMap.ConvertToDegrees(a);
            Assert.Equal(Math.Sign(deg) < 0, back.StartsWith("-"));
            // A tolerance of 1e-5° (0.036") is wider than the rounding to hundredths of a second,
            // which is 0.01"/3600 ≈ 2.8e-6°.
            Assert.True(Math.Abs(LoadKarkasMap.ConvertDegrees(back) - a) < 1e-5, back);
        }

        [Fact]
        public void ConvertToDegrees_writes_degrees_minutes_and_hundredths_of_a_second()
        {
            // Replace turns a culture's decimal comma into a point. 0.1322194*60 = 7.933 minutes,
            // and 0.933*60 = 55.99 seconds.
            Assert.Equal("26°7'55.99\"", LoadKarkasMap.ConvertToDegrees(26.1322194).Replace(',', '.'));
            Assert.Equal("-8°39'15.64\"", LoadKarkasMap.ConvertToDegrees(-8.654343200875).Replace(',', '.'));
        }
    }
}
