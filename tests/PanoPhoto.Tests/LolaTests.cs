using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>J10: LOLA points (LoadLOLADialog, FilterLOLAMeasures, TravelMap), opened with O / Shift+O as the program does.</summary>
    public class LolaTests : IDisposable
    {
        /// <summary>The other tests share the window: no LOLA points, no filter window after each test.</summary>
        public void Dispose()
        {
            // xUnit calls Dispose after every test of this class, so each test leaves the shared
            // window with no LOLA points drawn and no filter acting.
            App.Run(() =>
            {
                // Without this, the orange points of one test would still be drawn in the frames
                // another test counts.
                App.F.HeightsMap = null; App.Set("ShowHeights", false);
                // FilterLOLA stays null until a build has made it. The filter is switched off as
                // well as hidden because it still applies each frame while hidden.
                if (App.F.FilterLOLA != null) { App.F.FilterLOLA.chkFilterLLOLA_ON.Checked = false; App.F.FilterLOLA.Hide(); }
            });
        }

        /// <summary>
        /// The saved marks file must start with exactly this line, and a header with only the first
        /// three columns is refused.
        /// </summary>
        const string Head = "Pt_Longitude, Pt_Latitude,topography ,Coordinated_Universal_Time  ,S";
        /// <summary>
        /// 1737400 · π / 180 ≈ 30323.6 m, so 0.01° of latitude is about 303.2 m.
        /// </summary>
        const double R = 1737400, M = R * Math.PI / 180; // metres per degree of latitude

        /// <summary>5×5 points, 0.01° apart, around lat 20 / lon 10; topography -1000 + 10·(row), S = 1..5 in turn.</summary>
        static string Csv(string name, string head = Head, string s = null)
        {
            // The rows run south to north, so each 0.01° north is 10 m higher. k gives each line
            // its own second and sets S = 1 + k % 5. With five columns, every row holds S = 1..5
            // once, so keeping only S = 1 and 3 leaves 2 · 5 = 10 points.
            var lines = new List<string> { head };
            int k = 0;
            for (int i = -2; i <= 2; i++)
                for (int j = -2; j <= 2; j++, k++)
                    lines.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0000000}, {1:0.0000000}, {2:0.00}, 2010-01-01T00:00:{3:00}, {4}",
                        10 + j * 0.01, 20 + i * 0.01, -1000 + 10 * i, k, s ?? (1 + k % 5).ToString()));
            // Tests that pass the same name overwrite the same file.
            var fn = Path.Combine(App.Dir, name);
            File.WriteAllLines(fn, lines);
            return fn;
        }

        /// <summary>Runs act on the first visible form of type T once it is open (a modal one blocks the UI thread).</summary>
        static void When<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, and the loop of a modal dialog keeps
            // it ticking. It is stopped before act runs, so act runs only once.
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms are taken, so act does not run on a form that is not shown
                // yet.
                foreach (Form d in Application.OpenForms)
                    if (d is T && d.Visible) { timer.Stop(); act((T)d); return; }
            };
            timer.Start();
        }
        /// <summary>Closes the next message box and returns (through box[0]) its text.</summary>
        static string[] Message()
        {
            // The tick fills the array after this method returns. box[0] stays null until a
            // message box has been closed.
            var box = new string[1];
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (Form d in Application.OpenForms)
                    if (d.GetType().Name == "MessageBoxForm" && d.Visible) { timer.Stop(); box[0] = (string)App.Get("msgbox_text", d); d.Close(); return; }
            };
            timer.Start();
            return box;
        }
        /// <summary>
        /// The handler is called by name with a null sender, as if its button had been clicked.
        /// </summary>
        static void Click(object o, string handler) { App.CallOn(o, handler, null, EventArgs.Empty); }
        static void Text(LoadLOLADialog d, string field, string text) { ((Control)App.Get(field, d)).Text = text; }

        /// <summary>O (or Shift+O): the dialog as the program opens it; observer at lat 20, lon 10, height -1000; act then runs in it.</summary>
        static void OpenDialog(Action<LoadLOLADialog> act)
        {
            // The wait is armed before the key because the dialog is modal. Act then runs while
            // App.Key is still inside it.
            App.Run(() => When<LoadLOLADialog>(d =>
            {
                // These values match the centre line of Csv, so that point comes out at the
                // origin.
                Text(d, "Lat_View", "20"); Text(d, "Lon_View", "10"); Text(d, "Height_View", "-1000"); Text(d, "Add_Height_View", "0");
                Text(d, "textBox_Correction_Lat", "0"); Text(d, "textBox_Correction_Lon", "0");
                ((CheckBox)App.Get("checkBox_ShowColorHeights", d)).Checked = false; ((ComboBox)App.Get("cbLOLApoints", d)).SelectedIndex = 1;
                ((CheckBox)App.Get("c_SHIFT")).Checked = false; // Shift+O is over once the dialog is up
                d.DialogResult = DialogResult.None; // Mono keeps the last result
                act(d);
                // If act has not closed the dialog, Cancel closes it, so App.Key returns.
                if (d.DialogResult == DialogResult.None) d.DialogResult = DialogResult.Cancel;
            }));
            App.Key(Keys.O, shift: true);
        }
        /// <summary>"Выбрать массивы…" with the given file, then "Построить 3D-модель".</summary>
        static void Build(LoadLOLADialog d, string csv)
        {
            // The file name is set before button1_Click opens the file dialog that takes it.
            App.Answer(csv);
            Click(d, "button1_Click");
            var b = (Button)App.Get("bBuildLOLA", d);
            // PerformClick on a disabled button does nothing. The assert makes a failed file
            // choice fail here instead of building nothing.
            Assert.True(b.Enabled);
            b.PerformClick();
        }
        static List<LoadLOLADialog.LOLA_Pt> Points()
        {
            // Flattens every loaded list into one list of points.
            return App.Run(() => App.F.HeightsMap.SelectMany(q => Enumerable.Range(0, q.Points_count).Select(q.Points)).ToList());
        }
        static LoadLOLADialog.LOLA_Pt At(List<LoadLOLADialog.LOLA_Pt> pts, double lat, double lon)
        {
            // The grid is 0.01° apart, so the 1e-4 tolerance matches one point at most. Single
            // throws on none or on several.
            return pts.Single(p => Math.Abs(p.Latitude - lat) < 1e-4 && Math.Abs(p.Longitude - lon) < 1e-4);
        }
        static int Lit(App.Frame f) { return f.Count(c => c.R + c.G + c.B > 60); }
        static int Orange(App.Frame f) { return f.Count(c => c.R > 200 && c.G < 100 && c.B < 50); } // 1, 0.25, 0: the plain colour

        [Fact]
        public void O_builds_the_points_around_the_observer_and_O_hides_and_shows_them()
        {
            App.Reset();
            var csv = Csv("lola.csv");
            OpenDialog(d => Build(d, csv));
            var pts = Points();
            Assert.Equal(25, pts.Count);
            var o = At(pts, 20, 10); // under the observer: 0 m away, at its height
            Assert.Equal(0, o.Pt.X, 1); Assert.Equal(0, o.Pt.Y, 1); Assert.Equal(0, o.Pt.Z, 1);
            // A point north of the observer lies ahead, at negative Z.
            var n = At(pts, 20.01, 10); // 0.01° north: ahead (-Z), 10 m higher
            Assert.Equal(0, n.Pt.X, 1); Assert.Equal(10, n.Pt.Y, 0); Assert.Equal(-0.01 * M, n.Pt.Z, 0);
            var e = At(pts, 20, 10.01); // 0.01° east: to the right (+X)
            // East distance shrinks with the cosine of latitude: 0.01 · 30323.6 · cos 20° ≈ 284.9
            // m.
            Assert.Equal(0.01 * M * Math.Cos(20 * Math.PI / 180), e.Pt.X, 0); Assert.Equal(0, e.Pt.Z, 0);
            Assert.Equal("20°0'0.00\"", App.Run(() => App.F.FilterLOLA.textBox_Latitude.Text));
            Assert.True(Orange(App.Draw()) > 50);
            // O without Shift only hides or shows the points. It keeps them loaded.
            App.Key(Keys.O);
            Assert.Equal(0, Orange(App.Draw()));
            App.Key(Keys.O);
            Assert.True(Orange(App.Draw()) > 50);
        }

        [Fact]
        public void Shift_H_colours_by_height_and_Ctrl_H_changes_the_point_shape()
        {
            App.Reset();
            var csv = Csv("lola.csv");
            OpenDialog(d => Build(d, csv));
            App.Run(() => App.F.FilterLOLA.Hide());
            bool colour = App.Run(() => App.F.ShowColorHeights);
            int shape = App.Run(() => App.F.ShowHeightsShape);
            var before = App.Draw();
            int orange = Orange(before);
            App.Key(Keys.H, shift: true);
            Assert.NotEqual(colour, App.Run(() => App.F.ShowColorHeights));
            var after = App.Draw();
            Assert.True(orange > 20 && Orange(after) == 0, orange + " orange pixels before Shift+H");
            // Colour goes back to plain, so the shape is the only difference from the first frame.
            App.Key(Keys.H, shift: true);
            App.Key(Keys.H, ctrl: true);
            // The shape cycles 0 → 1 → 2 → 0.
            Assert.Equal(shape >= 2 ? 0 : shape + 1, App.Run(() => App.F.ShowHeightsShape));
            Assert.NotEqual(Lit(before), Lit(App.Draw())); // triangles / lines / squares differ in area
        }

        [Fact]
        public void Filter_latitude_band_shows_only_its_points_and_marked_points_save_to_a_csv_O_loads_again()
        {
            App.Reset();
            var csv = Csv("lola.csv");
            OpenDialog(d => Build(d, csv)); // display lists on, as the dialog starts: the filter still applies each frame
            var f = App.Run(() => App.F.FilterLOLA);
            App.Run(() =>
            {
                f.Show();
                f.check_Longitude.Checked = false; f.check_Distance.Checked = false; f.check_Latitude.Checked = true;
                // "20 0 36" is 20°0'36" = 20.01°. Rows are 303 m apart, so ±150 m keeps only that
                // row.
                f.textBox_Latitude.Text = "20 0 36"; f.textBox_Width_Lat.Text = "300"; // 20.01° ± 150 m: one row of five
                // The filter is switched on last, after all its settings are in.
                f.cbFilterLOLA_type.SelectedIndex = 0; f.chkFilterLLOLA_ON.Checked = true;
            });
            // The Shown flags and the nearest point are only updated when a frame is drawn.
            App.Draw();
            var pts = Points();
            Assert.Equal(new[] { 20.01, 20.01, 20.01, 20.01, 20.01 }, pts.Where(p => p.Shown).Select(p => Math.Round(p.Latitude, 4)));
            Assert.Equal("20°0'36.00\"", App.Run(() => f.textBox_nearest_Lat.Text)); // the nearest shown point, straight ahead
            Assert.Equal("10°0'0.00\"", App.Run(() => f.textBox_nearest_Lon.Text));
            // 0.02 · 30323.6 · cos 20° ≈ 569.9 m east. The nearest shown point is then at 10.02° =
            // 10°1'12".
            App.Run(() => App.F.Cam[0].Pos = new Form1.Point3D(0.02 * M * Math.Cos(20 * Math.PI / 180), 0, 0)); // 0.02° east
            App.Draw();
            Assert.Equal("10°1'12.00\"", App.Run(() => f.textBox_nearest_Lon.Text)); // found again in the next frame
            var marks = Path.Combine(App.Dir, "marks.csv");
            // With no file present, the save dialog asks no "replace?" question.
            File.Delete(marks);
            // The box shown by MarkShown_Click is armed first. The filter is switched off before
            // the reload so that it cannot hide the points that come back.
            App.Run(() => { Message(); Click(f, "MarkShown_Click"); App.Answer(marks); Click(f, "SaveMarked_Click"); f.chkFilterLLOLA_ON.Checked = false; });
            Assert.Equal(Head, File.ReadLines(marks).First());
            OpenDialog(d => Build(d, marks));
            pts = Points();
            Assert.Equal(5, pts.Count);
            Assert.All(pts, p => Assert.Equal(20.01, p.Latitude, 4));
            Assert.All(pts, p => Assert.Equal(10, p.Pt.Y, 0)); // topography saved back as it was read
            // The five points of one row carry S = 1..5 once each.
            Assert.Equal("12345", string.Concat(pts.Select(p => p.S).OrderBy(c => c)));
        }

        [Fact]
        public void Corrections_move_the_points_by_their_metres_north_and_east()
        {
            App.Reset();
            var csv = Csv("lola.csv");
            OpenDialog(d =>
            {
                Text(d, "textBox_Correction_Lat", "1000"); Text(d, "textBox_Correction_Lon", "500"); // applied as typed
                // The corrections are put back even if Build fails, because later tests reuse the
                // same dialog.
                try { Build(d, csv); }
                finally { Text(d, "textBox_Correction_Lat", "0"); Text(d, "textBox_Correction_Lon", "0"); }
            });
            // 1000 m north is 1000 / 30323.6 ≈ 0.033°. 500 m east is divided by the metres per
            // degree at the moved latitude.
            double lat = 20 + 1000 / M;
            var o = At(Points(), lat, 10 + 500 / (M * Math.Cos(lat * Math.PI / 180))); // the point under the observer, moved
            // The moved point lies 1000 m ahead (-Z) and 500 m to the right (+X).
            Assert.InRange(o.Pt.Z, -1001, -999); Assert.InRange(o.Pt.X, 499, 501);
        }

        [Fact]
        public void Several_checked_files_keep_the_minimum_of_the_earlier_ones()
        {
            var csv = Csv("lola.csv");
            var one = Path.Combine(App.Dir, "lola-one.csv");
            File.WriteAllLines(one, new[] { Head, "10.0000000, 20.0000000, -1000.00, 2010-01-01T00:00:00, 1" }); // under the observer: 0
            double[] min = null;
            // Joining names with ";" loads several files in one call.
            OpenDialog(d => { d.LoadHeightsMap(csv); var a = d.min_H; d.LoadHeightsMap(csv + ";" + one); min = new[] { a, d.min_H }; });
            // The southern rows lie 20 m below the observer, so their minimum is -20 m. The single
            // point at 0 must not raise it.
            Assert.True(min[0] < 0);
            Assert.Equal(min[0], min[1]);
        }

        /// <summary>An observer west of 0° (as the dialog starts) and a file with 0..360° longitudes.</summary>
        [Fact]
        public void Longitudes_over_180_are_near_an_observer_at_a_negative_longitude()
        {
            var csv = Path.Combine(App.Dir, "lola360.csv");
            File.WriteAllLines(csv, new[] { Head, "352.0000000, 20.0000000, -1500.00, 2010-01-01T00:00:00, 1", "349.9900000, 20.0000000, -1200.00, 2010-01-01T00:00:01, 1" });
            OpenDialog(d => { });
            string height = null; double x = 0;
            App.Run(() =>
            {
                // The exact projection is switched off for one load and switched on again below.
                var d = App.F.LHD; var exact = (CheckBox)App.Get("checkBox_Exact_Projection_Function", d);
                Text(d, "Lon_View", "-10");
                // button2_Click shows a message box, so it is armed first.
                Message(); App.Answer(csv); Click(d, "button2_Click"); // "Выбрать массив и найти высоту в ближайшей точке"
                height = ((TextBox)App.Get("Height_View", d)).Text;
                exact.Checked = false;
                d.LoadHeightsMap(csv);
                x = d.LoadedListPoints.SelectMany(q => Enumerable.Range(0, q.Points_count).Select(q.Points)).Single(p => p.Longitude < 351).Pt.X;
                // The observer goes back to lon 10 for the tests that follow.
                exact.Checked = true; Text(d, "Lon_View", "10");
            });
            // An observer at -10° is at 350°. 349.99° is then 0.01° west of it and 352° is 2°
            // east, so the nearer point's height is used.
            Assert.Equal("-1200", height); // 0.01° west, not 352° = 2° east
            // 0.01 · 30323.6 · cos 20° ≈ 284.9 m, to the west.
            Assert.InRange(x, -290, -280); // 0.01° west, in metres
        }

        [Fact]
        public void TravelMap_two_clicks_give_the_correction_in_metres_shown()
        {
            App.Reset();
            var map = App.Image("map.png", 400, 300, System.Drawing.Color.Gray);
            string lat = null, lon = null, shown = null;
            OpenDialog(d =>
            {
                App.Answer(map); // armed here: timers armed inside a nested tick do not fire under Mono
                When<TravelMap>(t =>
                {
                    Click(t, "b_LoadMap_Click");
                    App.CallOn(t, "pMap_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 200, 150, 0)); // base
                    // The clicks are 30 px east and 40 px north of each other, and they come out
                    // as dX = 300 and dY = 400.
                    App.CallOn(t, "pMap_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 230, 110, 0)); // 30 px east, 40 px north
                    shown = ((Label)App.Get("lResult", t)).Text;
                    ((Button)App.Get("bOK", t)).PerformClick();
                });
                Click(d, "b_by_TravelMap_Click");
                lat = ((TextBox)App.Get("textBox_Correction_Lat", d)).Text;
                lon = ((TextBox)App.Get("textBox_Correction_Lon", d)).Text;
                // The corrections are put back to zero for later tests.
                Text(d, "textBox_Correction_Lat", "0"); Text(d, "textBox_Correction_Lon", "0");
            });
            Assert.Contains("dX=300", shown); Assert.Contains("dY=400", shown);
            // The north distance becomes the latitude correction and the east distance the
            // longitude correction.
            Assert.Equal("400", lat);
            Assert.Equal("300", lon);
        }

        [Fact]
        public void Parameters_save_and_load_round_trip()
        {
            var fn = Path.Combine(App.Dir, "lola-params.txt");
            File.Delete(fn); // no "replace?" question
            var fields = new[] { "Planet_Radius", "Lat_View", "Lon_View", "Height_View", "Add_Height_View", "textBox_frequency", "textBox_Correction_Lat", "textBox_Correction_Lon" };
            // Comma decimals must come back exactly as they were typed.
            var values = new[] { "1738000", "21,5", "-8,25", "-3760,15", "1,5", "7", "12,5", "-30" };
            string[] back = null; bool[] checks = null; int mode = -1;
            OpenDialog(d =>
            {
                for (int i = 0; i < fields.Length; i++) Text(d, fields[i], values[i]);
                foreach (var c in new[] { "use2", "use4", "checkBox_Exact_Projection_Function", "ckRandomly" }) ((CheckBox)App.Get(c, d)).Checked = false;
                foreach (var c in new[] { "chkRestrictWithMap", "checkBox_ShowColorHeights" }) ((CheckBox)App.Get(c, d)).Checked = true;
                ((ComboBox)App.Get("cbLOLApoints", d)).SelectedIndex = 2;
                App.Answer(fn); Click(d, "bSave_Click");
                // Every field is zeroed and every box inverted, so only the load can restore the
                // saved values.
                for (int i = 0; i < fields.Length; i++) Text(d, fields[i], "0");
                foreach (var c in new[] { "use2", "use4", "checkBox_Exact_Projection_Function", "ckRandomly", "chkRestrictWithMap", "checkBox_ShowColorHeights" })
                    ((CheckBox)App.Get(c, d)).Checked = !((CheckBox)App.Get(c, d)).Checked;
                App.Answer(fn); Click(d, "bLoad_Click");
                back = fields.Select(x => ((Control)App.Get(x, d)).Text).ToArray();
                checks = new[] { "use1", "use2", "use3", "use4", "use5", "checkBox_Exact_Projection_Function", "ckRandomly", "chkRestrictWithMap", "checkBox_ShowColorHeights" }
                    .Select(c => ((CheckBox)App.Get(c, d)).Checked).ToArray();
                mode = ((ComboBox)App.Get("cbLOLApoints", d)).SelectedIndex;
                // Defaults are put back for later tests. An empty frequency means no thinning.
                Text(d, "textBox_frequency", ""); Text(d, "Planet_Radius", "1737400"); Text(d, "textBox_Correction_Lat", "0"); Text(d, "textBox_Correction_Lon", "0");
                ((CheckBox)App.Get("chkRestrictWithMap", d)).Checked = false; ((CheckBox)App.Get("checkBox_ShowColorHeights", d)).Checked = false;
                foreach (var c in new[] { "use2", "use4", "checkBox_Exact_Projection_Function", "ckRandomly" }) ((CheckBox)App.Get(c, d)).Checked = true;
            });
            Assert.Equal(values, back);
            // use1, use3 and use5 are never changed here.
            Assert.Equal(new[] { true, false, true, false, true, false, false, true, true }, checks);
            Assert.Equal(2, mode);
            var lines = File.ReadAllLines(fn);
            Assert.Equal(17, lines.Length);
            Assert.Equal("LOLA open dialog parameters", lines[0]);
            // The use boxes are saved as digits, with 0 for each box left unchecked: 1, off, 3,
            // off, 5 gives "10305".
            Assert.Equal("10305(учитывать измерения с номером)", lines[3]);
        }

        /// <summary>Thinning and the "use measurement N" boxes (rules of LoadHeightsMap).</summary>
        [Theory]
        [InlineData("", "12345", 25)]
        [InlineData("5", "12345", 5)]   // every 5th line, not at random
        [InlineData("1", "1030", 10)]   // S = 1 and 3 only
        public void Thinning_and_measurement_numbers_select_the_points(string every, string use, int count)
        {
            App.Reset();
            var csv = Csv("lola.csv");
            OpenDialog(d =>
            {
                // "" keeps every line (25 points), and "5" keeps every 5th line (5 points).
                Text(d, "textBox_frequency", every);
                ((CheckBox)App.Get("ckRandomly", d)).Checked = false;
                for (int n = 1; n <= 5; n++) ((CheckBox)App.Get("use" + n, d)).Checked = use.Contains(n.ToString());
                Build(d, csv);
                // Thinning and all measurement numbers are switched back on for the tests that
                // follow.
                Text(d, "textBox_frequency", ""); ((CheckBox)App.Get("ckRandomly", d)).Checked = true;
                for (int n = 1; n <= 5; n++) ((CheckBox)App.Get("use" + n, d)).Checked = true;
            });
            Assert.Equal(count, Points().Count);
        }

        /// <summary>Inputs the dialog refuses, each with its own message.</summary>
        [Theory]
        [InlineData("csv", "Pt_Longitude, Pt_Latitude, topography", null, "не соответствует ожидаемому")]
        [InlineData("csv", Head, "x", "Ошибка: ")]                      // S is not an integer
        [InlineData("params", "LOLA dialog", null, "Это не файл параметров этого диалога!")]
        public void Wrong_inputs_are_refused_with_the_dialogs_message(string kind, string head, string s, string message)
        {
            // The kind sets the extension, and s is part of the name. With s null the name is
            // "wrong.csv".
            var fn = Csv("wrong" + s + "." + kind, head, s); // one file per case
            if (App.Run(() => App.F.LHD) == null) OpenDialog(d => { }); // the dialog as O creates it (a box shown from inside its timer tick stalls Mono's timers)
            var box = App.Run(() =>
            {
                // The box is armed in the same UI call, before the call that shows it.
                var d = App.F.LHD; var b = Message();
                if (kind == "csv") d.LoadHeightsMap(fn);
                else { App.Answer(fn); Click(d, "bLoad_Click"); }
                return b;
            });
            Assert.Contains(message, box[0]);
        }
    }
}
