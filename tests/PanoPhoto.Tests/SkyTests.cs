using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>J11: Sun and Earth in the lunar sky (SkyLines, Ctrl+T), ephemerides, tracks in the view.</summary>
    public class SkyTests : IDisposable
    {
        const string Head = "Sun&Earth on the Moon Sky\n{0}\nMissionStart=07/26/1971 13:34:00\nLMArrive=104:42:29\nLMReturn=08/02/1971 17:11:23\n";
        static SkyLines Sky { get { return SkyLines.Sky_Lines_Form; } }

        // Ctrl+T, then "Загрузить" with the file chosen in the file dialog, as a user does
        static void LoadThroughDialog(string line2, string body)
        {
            var fn = Path.Combine(App.Dir, "sky.txt");
            // Written in Windows-1251, the encoding the Load button reads, so ° and Cyrillic
            // letters survive.
            File.WriteAllText(fn, string.Format(Head, line2) + body, Encoding.GetEncoding(1251));
            App.Key(Keys.T, ctrl: true);
            // The file name is queued for the dialog, then the button handler runs as a click
            // would.
            App.Run(() => { App.Answer(fn); App.CallOn(Sky, "button1_Click", null, EventArgs.Empty); });
        }

        // Load_from_stream as the project loader calls it; returns the text of the message box shown, if any
        static string LoadStream(string text)
        {
            // The form is opened by Ctrl+T only when it does not exist yet.
            if (Sky == null) App.Key(Keys.T, ctrl: true);
            string shown = null;
            App.Run(() =>
            {
                // Load_from_stream shows its error box modally, so a timer on the UI thread
                // records the first box and closes it.
                var t = new Timer { Interval = 100 };
                t.Tick += (s, e) =>
                {
                    foreach (Form d in Application.OpenForms)
                        if (d.Modal && d.GetType().Name == "MessageBoxForm") { t.Stop(); shown = (string)App.Get("msgbox_text", d); d.Close(); return; }
                };
                t.Start();
                // Earlier data is cleared, so a refused load can be seen as null AllNodes and no
                // markers.
                Sky.lvMarkers.Items.Clear(); Sky.AllNodes = null;
                // UTF-8 here, unlike the 1251 file of the dialog path.
                try { Sky.Load_from_stream(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text)))); }
                finally { t.Stop(); }
            });
            return shown;
        }

        public void Dispose()
        {
            // The form is a static singleton shared by all tests; the boxes go back to checked,
            // their starting state here.
            if (Sky != null) App.Run(() => { Sky.AllNodes = null; Sky.lvMarkers.Items.Clear(); Sky.textBox_MissionTime.Text = ""; Sky.check_Always.Checked = true; Sky.c_Use_Ethemerids.Checked = true; Sky.Hide(); SkyLines.Loaded_state = null; });
        }

        [Fact]
        public void Load_button_reads_a_1251_sky_file_into_nodes_markers_and_the_landing_site()
        {
            LoadThroughDialog("Аполлон15 26°07'56\"Ю 3°38'02\"З",
                "T=4:00:00\\Sun Azm=95\\Sun Alt=11\n\nDate=07/30/1971\nT=22:16:29\\Sun Azm=96.2\\Sun Alt=12.1\\Earth Azm=200\\Earth Alt=66\\Earth Dim=1.9\n" +
                "T=34:16:29\\Sun Azm=96°48'\\Sun Alt=18\\Earth Azm=201\\Earth Alt=65.5\nM1=105:00:00 Посадка на Луну\nM2=150:00:00 Выход\nM3=160:00:00\n");
            App.Run(() =>
            {
                Assert.Equal(-(26 + 7 / 60.0 + 56 / 3600.0), Sky.Landing_site_Lat, 6); // Ю/З read from Windows-1251 negate
                Assert.Equal(-(3 + 38 / 60.0 + 2 / 3600.0), Sky.Landing_site_Lon, 6);
                Assert.Equal(104 * 3600 + 42 * 60 + 29, Sky.TimeArrive);            // hhh:mm:ss form
                Assert.Equal((int)(new DateTime(1971, 8, 2, 17, 11, 23) - new DateTime(1971, 7, 26, 13, 34, 0)).TotalSeconds, Sky.TimeReturn); // date form
                Assert.Equal(3, Sky.AllNodes.Count);
                // Start 13:34:00 plus arrival 104:42:29 lands at 22:16:29 four days later, so
                // T=4:00:00 before any Date= is 04:00 of that day.
                Assert.Equal(new DateTime(1971, 7, 30, 4, 0, 0), Sky.AllNodes[0].dt);   // before Date=: the date of the landing
                Assert.Equal(100, Sky.AllNodes[0].EarthAlt);                             // no Earth data
                Assert.Equal(new DateTime(1971, 7, 31, 10, 16, 29), Sky.AllNodes[2].dt);  // Date= + 34 h
                // 96°48' reads as 96 + 48/60 = 96.8.
                Assert.Equal(96.8, Sky.AllNodes[2].SunAzm, 6);
                Assert.Equal(3, Sky.lvMarkers.Items.Count);                             // no comment: the load went on
                Assert.Equal("Посадка на Луну", Sky.lvMarkers.Items[0].SubItems[2].Text); // the whole comment
                Assert.Equal("", Sky.lvMarkers.Items[2].SubItems[2].Text);
                Assert.StartsWith("Солнце 96°", Sky.lvMarkers.Items[0].SubItems[3].Text);
            });
        }

        [Fact]
        public void Mission_time_sets_UTC_and_track_bar_and_the_60s_buttons_stay_in_range()
        {
            LoadThroughDialog("Apollo15 26°07'56\"N 3°38'02\"E", "T=0:00:00\\Sun Azm=96\\Sun Alt=12\n");
            App.Run(() =>
            {
                var tb = (TrackBar)App.Get("trackBar1", Sky);
                // 120 h after the mission start of 13:34:00, five days later at the same clock
                // time.
                Assert.Equal(new DateTime(1971, 7, 31, 13, 34, 0), Sky.MissionTimeToDateTimeUTC(120 * 3600));
                Sky.textBox_MissionTime.Text = "120:00:00";
                Assert.Equal(new DateTime(1971, 7, 31, 13, 34, 0).ToString(), ((TextBox)App.Get("textBox_UTC", Sky)).Text);
                Assert.Equal(120 * 3600, tb.Value);
                Assert.Matches("^С: 9\\d°\\d+'[\\d.]+\"\\\\ 1\\d°.*З: 20\\d°", ((Label)App.Get("l_SunEarch_by_Ephemerides", Sky)).Text);
                // Each press adds 60 s to the mission time.
                App.CallOn(Sky, "button3_Click", null, EventArgs.Empty);
                Assert.Equal("120:01:00", Sky.textBox_MissionTime.Text);
                tb.Value = tb.Maximum - 10;
                App.CallOn(Sky, "button3_Click", null, EventArgs.Empty);   // threw and ended the program
                // Pressed within 60 s of the end, the value is clamped to Maximum.
                Assert.Equal(tb.Maximum, tb.Value);
                tb.Value = tb.Minimum + 10;
                // Going down is clamped to the track bar's minimum, which is the arrival time
                // 104:42:29.
                App.CallOn(Sky, "button2_Click", null, EventArgs.Empty);
                Assert.Equal("104:42:29", Sky.textBox_MissionTime.Text);
            });
        }

        [Fact]
        public void Calc_sun_earth_takes_a_node_interpolates_between_two_and_gives_nothing_outside()
        {
            LoadStream(string.Format(Head, "A 0N 0E") + "Date=07/30/1971\nT=22:00:00\\Sun Azm=90\\Sun Alt=10\\Earth Azm=200\\Earth Alt=60\\Earth Dim=2\n" +
                "T=23:00:00\\Sun Azm=100\\Sun Alt=16\\Earth Azm=210\\Earth Alt=62\\Earth Dim=1.8\n");
            App.Run(() =>
            {
                double sa, sh, ea, eh, ed;
                int t0 = (int)(new DateTime(1971, 7, 30, 22, 0, 0) - Sky.MissionStart).TotalSeconds;
                // 900 s of 3600 is a quarter: Sun azimuth 90 + 0.25 * 10 = 92.5, altitude 10 +
                // 0.25 * 6 = 11.5, Earth size 2 - 0.25 * 0.2 = 1.95.
                Sky.calc_sun_earth(t0 + 900, out sa, out sh, out ea, out eh, out ed);     // a quarter of the way
                Assert.Equal(new[] { 92.5, 11.5, 202.5, 60.5, 1.95 }, new[] { sa, sh, ea, eh, ed }, new Near());
                Sky.calc_sun_earth(t0 + 3600, out sa, out sh, out ea, out eh, out ed);    // the second node
                Assert.Equal(new[] { 100, 16, 210, 62, 1.8 }, new[] { sa, sh, ea, eh, ed }, new Near());
                Sky.calc_sun_earth(t0 - 60, out sa, out sh, out ea, out eh, out ed);      // before the first node
                // Outside the nodes, everything is zero and Earth altitude is 100, the mark for no
                // Earth data.
                Assert.Equal(new[] { 0, 0, 0, 100, 0.0 }, new[] { sa, sh, ea, eh, ed }, new Near());
                Assert.Equal("Солнце 92°30'0.00\" 11°30'0.00\" Земля 202°30'0.00\" 60°30'0.00\" 1.95°", Sky.calc_pos(SkyTime(t0 + 900)));
                Assert.Equal("Солнце 0°0'0.00\" 0°0'0.00\"", Sky.calc_pos(SkyTime(t0 + 7200)));   // no Earth after the last node
            });
        }

        /// <summary>
        /// Seconds as h:m:s without padding, as the text box reads them; 8100 gives "2:15:0". Hours
        /// may pass 24.
        /// </summary>
        static string SkyTime(int t) { return (t / 3600) + ":" + (t / 60 % 60) + ":" + (t % 60); }

        class Near : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-6; }
            /// <summary>
            /// Equals uses a tolerance and is not transitive, so every value hashes alike; the
            /// sequence assert only calls Equals.
            /// </summary>
            public int GetHashCode(double a) { return 0; }
        }

        [Fact]
        public void Moon_ephemeris_matches_an_independent_low_precision_computation()
        {
            // Expected values for 1971-07-31 13:34 UTC, worked out separately in Python with the low-precision
            // Moon and Sun series of the Astronomical Almanac (Moon: 6 terms in longitude, 4 in latitude and in
            // parallax; Sun: L, g, equation of centre) and Meeus, "Astronomical Algorithms", ch. 53 for the
            // optical librations and the selenographic Sun (I = 1.54242°, no nutation):
            // libration lat 6.8146°, lon -5.0293°, Earth–Moon 397855 km, sub-solar lon 72.5447°, lat 0.2073°,
            // Sun 1.01506 AU = 151851000 km (the Almanac's R = 1.00014 - 0.01671 cos g - 0.00014 cos 2g).
            double bLat, lLon, dist, sLon, sLat, sunKm;
            MoonEphemeris.Ephemeris_on_UTC(1971, 7, 31, 13, 34, out bLat, out lLon, out dist, out sLon, out sLat, out sunKm);
            Assert.InRange(bLat, 6.8146 - 0.05, 6.8146 + 0.05);
            Assert.InRange(lLon, -5.0293 - 0.3, -5.0293 + 0.3);              // here F > 180°: was -364.9°
            Assert.InRange(dist, 397855 - 1000, 397855 + 1000);
            Assert.InRange(sLon, 72.5447 - 0.1, 72.5447 + 0.1);
            Assert.InRange(sLat, 0.2073 - 0.05, 0.2073 + 0.05);
            Assert.InRange(sunKm, 151851000 - 100000, 151851000 + 100000);   // was 2.4% short: 1 AU taken as 145.98e6 km
        }

        [Theory]
        // viewer lat, lon; object lat, lon, distance km -> azimuth (from north through east), altitude, by hand:
        [InlineData(0, 0, 0, 90, 1e9, 90, 0)]                 // 90° east of the sub-viewer point: east horizon
        [InlineData(0, 0, 20, 0, 1e9, 0, 70)]                 // 20° north: north, 70° high
        [InlineData(30, 0, 0, 0, 1e9, 180, 60)]               // viewer 30° north: object south, 60° high
        [InlineData(0, 10, 0, 0, 1e9, 270, 80)]               // viewer 10° east: object west, 80° high
        [InlineData(0, 0, 0, 90, 2 * 1737.4, 90, -26.56505)]  // near object: from the surface atan(-R / 2R)
        public void Sky_position_of_an_object_seen_from_a_point_of_the_Moon(double vLat, double vLon, double oLat, double oLon, double km, double azm, double alt)
        {
            var r = App.Run(() =>
            {
                double a = 0, h = 0;
                // At 1e9 km the offset of the surface point is negligible, so altitude is 90° less
                // the arc between the two points. For example, 20° north gives 70°.
                SkyPosition.Get_position(1737.4, vLat, vLon, oLat, oLon, km, ref a, ref h);
                return new[] { a, h };
            });
            Assert.InRange(r[0], azm - 1e-3, azm + 1e-3);
            Assert.InRange(r[1], alt - 1e-3, alt + 1e-3);
        }

        static int[] Pixels(Func<Color, bool> f)
        {
            var fr = App.Draw();
            int n = 0; long ys = 0;
            for (int y = 0; y < fr.H; y++) for (int x = 0; x < fr.W; x++) if (f(fr.At(x, y))) { n++; ys += y; }
            // The mean row is -1 when nothing matches. Otherwise a negative value is above the
            // centre row, as the asserts below read it.
            return new[] { n, n == 0 ? -1 : (int)(ys / n) - fr.H / 2 };  // count, mean row below the centre
        }
        static bool Yellow(Color c) { return c.R > 150 && c.G > 150 && c.B < 60; }
        static bool Cyan(Color c) { return c.R < 60 && c.G > 150 && c.B > 150; }
        /// <summary>
        /// The blue band keeps pink apart from both red and magenta.
        /// </summary>
        static bool Pink(Color c) { return c.R > 150 && c.G < 60 && c.B > 60 && c.B < 190; }

        [Fact]
        public void View_draws_the_tracks_markers_and_Earth_circle_from_the_file_or_the_ephemerides()
        {
            App.Reset();   // camera to azimuth 0, horizon
            // The nodes fall at mission time 104:42:29 and 140:42:29 (Date= plus 22:16:29 and
            // 58:16:29), so 130:00:00 lies between them.
            LoadThroughDialog("S 80°S 0°E", "Date=07/30/1971\nT=22:16:29\\Sun Azm=-10\\Sun Alt=10\\Earth Azm=-10\\Earth Alt=-10\n" +
                "T=58:16:29\\Sun Azm=10\\Sun Alt=10\\Earth Azm=10\\Earth Alt=-10\nM1=120:00:00 A\n");
            // With ephemerides off, the file's nodes are drawn.
            App.Run(() => { Sky.c_Use_Ethemerids.Checked = false; Sky.textBox_MissionTime.Text = "130:00:00"; });
            int[] sun = Pixels(Yellow), earth = Pixels(Cyan);
            Assert.True(sun[0] > 200 && sun[1] < -50, "Sun track " + sun[0] + " px, row " + sun[1]);        // 10° above the horizon
            Assert.True(earth[0] > 200 && earth[1] > 50, "Earth track " + earth[0] + " px, row " + earth[1]); // 10° below
            Assert.True(Pixels(Pink)[0] > 100, "1° circle around the Earth");   // the two markers alone give ~30 px

            Assert.True(App.Run(() => { App.F.AnT_Invalid = false; Sky.c_Use_Ethemerids.Checked = true; return App.F.AnT_Invalid; }), "ticking the box redraws the view");
            earth = Pixels(Cyan);                      // from 80°S the Earth stands about 3° above the north horizon
            Assert.True(earth[0] > 0 && earth[1] < 0, "computed Earth " + earth[0] + " px, row " + earth[1]);
            Assert.True(Pixels(Pink)[0] > 100, "1° circle around the computed Earth");

            // The tracks show with "Показывать всегда" or with W; with both off, nothing is drawn.
            App.Run(() => Sky.check_Always.Checked = false);
            Assert.Equal(0, Pixels(Cyan)[0]);          // without W and "Показывать всегда" nothing is drawn
            App.Key(Keys.W);
            Assert.True(Pixels(Cyan)[0] > 0, "W shows the tracks");
            // The second W puts the compass back to off for the next tests.
            App.Key(Keys.W);
        }

        [Theory]
        [InlineData("Sun and Earth\n", "Первой строкой")]
        [InlineData("Sun&Earth on the Moon Sky\nApollo15 26N\n", "Вторая строка")]
        [InlineData("Sun&Earth on the Moon Sky\nA 0N 0E\nStart=07/26/1971 13:34:00\n", "Третьей строкой")]
        [InlineData("Sun&Earth on the Moon Sky\nA 0N 0E\nMissionStart=07/26/1971 13:34:00\nLMArrive=105:00:00\nLMReturn=104:00:00\n", "Время прибытия")]
        [InlineData("{0}T=22:00:00\\Sun Azm=96\nM1=105:00:00 A\n", "отсутствуют данные")]
        [InlineData("{0}T=22:00:00\\Sun Az=96\\Sun Alt=12\nM1=105:00:00 A\n", "ожидается Sun Azm")]
        [InlineData("{0}Time\nM1=105:00:00 A\n", "отсутствует значение параметра Time")]
        [InlineData("{0}X=1\nM1=105:00:00 A\n", "Неизвестный параметр X")]
        public void A_bad_sky_file_says_what_is_wrong_and_stops_loading(string text, string message)
        {
            // "{0}" stands for a valid four-line head, so the fault lies in the lines after it.
            var shown = LoadStream(text.Replace("{0}", string.Format(Head, "A 0N 0E")));
            Assert.Contains(message, shown);
            // A refused file leaves no nodes and no markers, not a partial load.
            App.Run(() => { Assert.Null(Sky.AllNodes); Assert.Empty(Sky.lvMarkers.Items); });
        }
    }
}
