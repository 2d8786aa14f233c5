/*
 * Loads a text file that describes where the Sun and Earth stand in the sky over a lunar landing
 * site, and lets the user move through the surface stay by mission time. Load_from_stream checks
 * five header lines, then reads Date, T (position node) and M (marker) lines into AllNodes and the
 * marker list. It also sets the track bar to the range from arrival to return, in mission seconds.
 * Moving the track bar, the step buttons or a marker selection all write hhh:mm:ss into
 * textBox_MissionTime, and its TextChanged handler turns that into UTC, computes ephemeris
 * positions and raises Form1.F1.AnT_Invalid. calc_sun_earth interpolates between the loaded nodes
 * for any mission time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Tao.OpenGl;
using Tao.FreeGlut;
using Tao.DevIl;

namespace PanoPhoto
{
    public partial class SkyLines : Form
    {
        public static SkyLines Sky_Lines_Form = null;
        /// <summary>
        /// Set from check_Always in check_Always_CheckedChanged and read as a static, so other code
        /// can check it without a form reference.
        /// </summary>
        public static bool Always_Show_SkyLines = false;
        /// <summary>
        /// Rebuilt on every load: it gets the five header lines, even blank ones, and then every
        /// non-blank body line in file order.
        /// </summary>
        public static List<string> Loaded_state = null;          //каждая строка файла skylines.txt (для сохранения)
        /// <summary>
        /// Stays null until the first T line is parsed. calc_sun_earth only interpolates correctly
        /// when the nodes are in ascending time order, as they appear in the file.
        /// </summary>
        public List<Node> AllNodes = null;
        public DateTime MissionStart = DateTime.MinValue;               //UTC take-off time
        public struct Marker
        {
            public int MissionTime;                            // время на миссии в секундах
            public string Comment;                                  // комментарий
        }
        public Marker[] Markers = new Marker[4];
        /// <summary>
        /// Mission seconds, e.g. LMArrive=102:45:40 gives 3600*102 + 60*45 + 40 = 369940. Together
        /// with TimeReturn it becomes the track bar range.
        /// </summary>
        public int TimeArrive;                                  // Время на миссии (в секундах), когда станция совершила прилунение
        public int TimeReturn;                                  // Время на миссии (в секундах), когда станция совершила старт с Луны
        /// <summary>
        /// Degrees as returned by LoadKarkasMap.ConvertDegrees, negated for south latitude or west
        /// longitude.
        /// </summary>
        public double Landing_site_Lat = 0, Landing_site_Lon = 0;       //LEM position

        public SkyLines()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds one T line. The first five fields come from the file, and the Eth_ fields are
        /// computed from the ephemeris for the same moment. EarthAlt keeps its 100 default when the
        /// line gives no Earth position, and calc_pos hides Earth whenever the altitude is above
        /// 90.
        /// </summary>
        public struct Node
        {
            public DateTime dt;
            public double SunAzm;
            public double SunAlt;
            public double EarthAzm;
            public double EarthAlt;
            public double EarthDim;
            /// <summary>
            /// Расчетные данные
            /// </summary>
            public double Eth_SunAzm;
            public double Eth_SunAlt;
            public double Eth_EAzm;
            public double Eth_EAlt;
            public double Eth_EDim;
        }

        /// <summary>
        /// Every setting change here only raises the shared AnT_Invalid flag on Form1.F1; the
        /// drawing that reacts to it lives in that form.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            Form1.F1.AnT_Invalid = true;
        }

        /// <summary>
        /// The markers and nodes are cleared before parsing. A file that fails partway therefore
        /// leaves only what was parsed before the error, and any exception from the number
        /// conversions ends up in the message box here.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            lvMarkers.Items.Clear();
            AllNodes = null;
            // Code page 1251 is used so that Cyrillic suffixes and comments in the file are read
            // correctly.
            StreamReader sr = new StreamReader(openFileDialog1.FileName, Encoding.GetEncoding(1251));
            try { Load_from_stream(sr); }
            catch (Exception ex) { MessageBox.Show(Translator.go("Произошло исключение") + ": " + ex.Message + "\n" + Translator.go("Загрузка не выполнена")); }
            finally { sr.Close(); }
            Form1.F1.AnT_Invalid = true;
        }

        /// <summary>
        /// The ok flag gates each stage. The first failed check shows its message, and every later
        /// stage is skipped, including the track bar setup.
        /// </summary>
        public void Load_from_stream(StreamReader sr)
        {
            Loaded_state = new List<string>();
            if (AllNodes != null) AllNodes.Clear();
            string s;

            //1-я строка
            s = sr.ReadLine();
            bool ok = true;
            Loaded_state.Add(s);
            // The signature must match exactly, with no trimming, so trailing spaces fail the
            // check.
            if (s != "Sun&Earth on the Moon Sky")
            {
                MessageBox.Show(Translator.go("Первой строкой должна идти сигнатура <Sun&Earth on the Moon Sky>"));
                ok = false;
            }

            //2-я строка
            string[] strs = new string[0];
            if (ok)
            {
                s = sr.ReadLine();
                Loaded_state.Add(s);
                textBox_Line1.Text = s;
                // The line is split on single spaces: a name without spaces, then latitude, then
                // longitude. Extra tokens are ignored, and fewer than three fail the check.
                strs = s.Split(' ');
                if (strs.Count() > 2)
                {
                    Landing_site_Lat = LoadKarkasMap.ConvertDegrees(strs[1]);
                    Landing_site_Lon = LoadKarkasMap.ConvertDegrees(strs[2]);
                    // The sign comes from the last character rather than from ConvertDegrees: a
                    // Latin or Cyrillic south letter negates the latitude, and a west letter
                    // negates the longitude.
                    if ("SsЮю".IndexOf(strs[1][strs[1].Length - 1]) >= 0) Landing_site_Lat = -Landing_site_Lat;
                    if ("WwЗз".IndexOf(strs[2][strs[2].Length - 1]) >= 0) Landing_site_Lon = -Landing_site_Lon;
                    l_SunEarch_by_Ephemerides.Text = "Landed: " + LoadKarkasMap.ConvertToDegrees(Landing_site_Lat) + " " + LoadKarkasMap.ConvertToDegrees(Landing_site_Lon);
                }
                else
                {
                    MessageBox.Show(Translator.go("Вторая строка должна иметь формат <Строкабезпробелов Широта°Наблюдателя'На.Луне\"S/N Долгота°Наблюдателя'На.Луне\"W/E>"));
                    ok = false;
                }
            }

            //3-я строка
            if (ok)
            {
                s = sr.ReadLine();
                Loaded_state.Add(s);
                // Only the key is checked here. The value after '=' is parsed further down once ok
                // is still true, with the date read as month/day/year.
                strs = s.Split('=');
                if (strs.Length < 2 || strs[0] != "MissionStart")
                {
                    MessageBox.Show(Translator.go("Третьей строкой должен идти параметр MissionStart") + "=mm/dd/yyyy hh:mm:ss");
                    ok = false;
                }
            }
            string[] strs1 = new string[0];
            string[] strs2 = new string[0];
            if (ok)
            {
                strs2 = strs[1].Split(' ');
                strs1 = strs2[0].Split('/');                //mm/dd/yyyy
                strs2 = strs2[1].Split(':');                //hh:mm:ss
                // The fields are taken in month, day, year order; a malformed value throws and the
                // exception is handled by the caller.
                MissionStart = new DateTime(Convert.ToInt32(strs1[2]), Convert.ToInt16(strs1[0]), Convert.ToInt16(strs1[1]), Convert.ToInt16(strs2[0]), Convert.ToInt16(strs2[1]), Convert.ToInt16(strs2[2]));

                //4-я строка
                s = sr.ReadLine();
                Loaded_state.Add(s);
                strs = s.Split('=');
                if (strs.Length < 2 || strs[0] != "LMArrive")
                {
                    MessageBox.Show(Translator.go("Четвертой строкой должен идти параметр LMArrive") + "=hhh:mm:ss" + Translator.go("или ")+"LMArrive=mm/dd/yyyy hh:mm:ss");
                    ok = false;
                }
            }
            if (ok)
            {
                // A '/' in the value selects the absolute form, which is converted to seconds
                // after MissionStart with the fraction truncated. Otherwise hhh:mm:ss is read
                // directly, and the hours may exceed 99.
                if (strs[1].IndexOf('/') < 0)
                {
                    strs2 = strs[1].Split(':');                 //hhh:mm:ss
                    TimeArrive = 3600 * Convert.ToInt32(strs2[0]) + 60 * Convert.ToInt32(strs2[1]) + Convert.ToInt32(strs2[2]);
                }
                else
                {
                    strs2 = strs[1].Split(' ');
                    strs1 = strs2[0].Split('/');                //mm/dd/yyyy
                    strs2 = strs2[1].Split(':');                //hh:mm:ss
                    DateTime dt = new DateTime(Convert.ToInt32(strs1[2]), Convert.ToInt16(strs1[0]), Convert.ToInt16(strs1[1]), Convert.ToInt16(strs2[0]), Convert.ToInt16(strs2[1]), Convert.ToInt16(strs2[2]));
                    TimeArrive = (int)dt.Subtract(MissionStart).TotalSeconds;
                }

                //5-я строка
                s = sr.ReadLine();
                Loaded_state.Add(s);
                strs = s.Split('=');
                if (strs.Length < 2 || strs[0] != "LMReturn")
                {
                    MessageBox.Show(Translator.go("Пятой строкой должен идти параметр LMReturn") + "=hhh:mm:ss " + Translator.go("или ")+"LMReturn=mm/dd/yyyy hh:mm:ss");
                    ok = false;
                }
            }
            if (ok)
            {
                if (strs[1].IndexOf('/') < 0)
                {
                    strs2 = strs[1].Split(':');                 //hhh:mm:ss
                    TimeReturn = 3600 * Convert.ToInt32(strs2[0]) + 60 * Convert.ToInt32(strs2[1]) + Convert.ToInt32(strs2[2]);
                }
                else
                {
                    strs2 = strs[1].Split(' ');
                    strs1 = strs2[0].Split('/');                //mm/dd/yyyy
                    strs2 = strs2[1].Split(':');                //hh:mm:ss
                    DateTime dt = new DateTime(Convert.ToInt32(strs1[2]), Convert.ToInt16(strs1[0]), Convert.ToInt16(strs1[1]), Convert.ToInt16(strs2[0]), Convert.ToInt16(strs2[1]), Convert.ToInt16(strs2[2]));
                    TimeReturn = (int)dt.Subtract(MissionStart).TotalSeconds;
                }
                // Equal times are accepted. Only an arrival after the return is rejected, which
                // keeps the SetRange call below in order.
                if (TimeArrive > TimeReturn)
                {
                    MessageBox.Show(Translator.go("Время прибытия должно быть меньше времени отбытия"));
                    ok = false;
                }
            }


            /*------устанавливаем диапазон trackBar--------*/

            if (ok)
            {
                // This replaces the designer's 0..1000 range, so every track bar value is a
                // mission second between arrival and return.
                trackBar1.SetRange(TimeArrive, TimeReturn);
                trackBar1.Enabled = true;
                // T lines that come before any Date line are read as times on the UTC day of
                // arrival.
                DateTime cur_date = MissionTimeToDateTimeUTC(TimeArrive).Date;
                // This counts file lines for the error messages. It is raised before the
                // blank-line check, so blank lines still count, and the first body line is
                // reported as 6.
                int i = 5;
                double SunAzm, SunAlt, EarthAzm, EarthAlt, EarthDim;
                while ((!sr.EndOfStream) && ok)
                {
                    i++;
                    s = sr.ReadLine();
                    string original_s = s;
                    if (s.Trim() == "") continue;
                    Loaded_state.Add(s);
                    // The split is limited to two parts because T values contain '=' inside their
                    // fields.
                    strs = s.Split(new char[] { '=' }, 2);
                    if (strs.Length < 2)
                    {
                        MessageBox.Show(Translator.go("Строка ") + i.ToString() + Translator.go(": отсутствует значение параметра ") + strs[0]);
                        ok = false;
                        break;
                    }
                    if (strs[0] == "Date")          //Date
                    {
                        // Spaces are separators too, and only the first three tokens are used, so
                        // anything after the date is ignored.
                        strs = strs[1].Split(new char[] { '/', ' ' });
                        cur_date = new DateTime(Convert.ToInt32(strs[2]), Convert.ToInt16(strs[0]), Convert.ToInt16(strs[1]));
                    }
                    else if (strs[0] == "T")                    //line
                    {
                        // The fields are separated by backslashes: time, Sun Azm, Sun Alt, and
                        // then optionally Earth Azm and Earth Alt (both needed, so five or more
                        // fields) and Earth Dim (six or more fields).
                        strs = strs[1].Split(new char[] { '\\' });
                        if (strs.Length < 3)
                        {
                            MessageBox.Show(Translator.go("Строка ") + i.ToString() + Translator.go(": отсутствуют данные"));
                            ok = false;
                            break;
                        }
                        strs1 = strs[0].Split(':');
                        int dt = Convert.ToInt32(strs1[0]) * 3600 + Convert.ToInt32(strs1[1]) * 60 + Convert.ToInt32(strs1[2]);
                        // The time is added as seconds, so hours may pass 24. For example,
                        // 25:00:00 lands at 01:00 on the day after cur_date.
                        DateTime t = cur_date.AddSeconds(dt);
                        strs2 = strs[1].Trim().Split('=');
                        if (strs2.Length < 2 || strs2[0] != "Sun Azm")
                        {
                            MessageBox.Show(Translator.go("Строка ") + i.ToString() + ">" + original_s + Translator.go(": ожидается") + " Sun Azm=..., " + Translator.go("вместо ") + strs2[0]);
                            ok = false;
                            break;
                        }
                        SunAzm = LoadKarkasMap.ConvertDegrees(strs2[1]);
                        strs2 = strs[2].Trim().Split('=');
                        if (strs2.Length < 2 || strs2[0] != "Sun Alt")
                        {
                            MessageBox.Show(Translator.go("Строка ") + i.ToString() + Translator.go(": ожидается ") + "Sun Alt=..., " + Translator.go("вместо ") + strs2[0]);
                            ok = false;
                            break;
                        }
                        SunAlt = LoadKarkasMap.ConvertDegrees(strs2[1]);
                        // These defaults mark "no Earth": an altitude of 100 can't be a real
                        // altitude, and a size of 0 is left out of calc_pos's text.
                        EarthAzm = 0;
                        EarthAlt = 100;
                        EarthDim = 0;
                        if (strs.Length >= 5)
                        {
                            strs2 = strs[3].Trim().Split('=');
                            if (strs2.Length < 2 || strs2[0] != "Earth Azm")
                            {
                                MessageBox.Show(Translator.go("Строка ") + i.ToString() + Translator.go(": ожидается ") + "Earth Azm=..., " + Translator.go("вместо ") + strs2[0]);
                                break;
                            }
                            EarthAzm = LoadKarkasMap.ConvertDegrees(strs2[1]);
                            strs2 = strs[4].Trim().Split('=');
                            if (strs2.Length < 2 || strs2[0] != "Earth Alt")
                            {
                                MessageBox.Show(Translator.go("Строка ") + i.ToString() + Translator.go(": ожидается ") + "Earth Alt=..., " + Translator.go("вместо ") + strs2[0]);
                                break;
                            }
                            EarthAlt = LoadKarkasMap.ConvertDegrees(strs2[1]);
                            if (strs.Length >= 6)
                            {
                                strs2 = strs[5].Trim().Split('=');
                                if (strs2.Length < 2 || strs2[0] != "Earth Dim")
                                {
                                    MessageBox.Show(Translator.go("Строка ") + i.ToString() + Translator.go(": ожидается ") + "Earth Dim=..., " + Translator.go("вместо ") + strs2[0]);
                                    break;
                                }
                                EarthDim = LoadKarkasMap.ConvertDegrees(strs2[1]);
                            }
                        }
                        Node n = new Node();
                        n.dt = t;
                        n.SunAzm = SunAzm;
                        n.SunAlt = SunAlt;
                        n.EarthAzm = EarthAzm;
                        n.EarthAlt = EarthAlt;
                        n.EarthDim = EarthDim;

                        double LibrationLat, LibrationLon, EarthKM, SubSolarLon, SubSolarLat, SunKM;
                        // Only year through minute are passed, so the seconds of t don't affect
                        // the computed positions.
                        MoonEphemeris.Ephemeris_on_UTC(t.Year, t.Month, t.Day, t.Hour, t.Minute, out LibrationLat, out LibrationLon, out EarthKM, out SubSolarLon, out SubSolarLat, out SunKM);

                        SkyPosition.Get_position(1737.4, Landing_site_Lat, Landing_site_Lon, SubSolarLat, SubSolarLon, SunKM, ref n.Eth_SunAzm, ref n.Eth_SunAlt);
                        SkyPosition.Get_position(1737.4, Landing_site_Lat, Landing_site_Lon, LibrationLat, LibrationLon, EarthKM, ref n.Eth_EAzm, ref n.Eth_EAlt);
                        // This is the angular width in degrees of a body of half-size 6400 seen
                        // from EarthKM. For example, EarthKM = 384400 gives 2*atan(0.01665) ≈
                        // 0.0333 rad ≈ 1.91°.
                        n.Eth_EDim = 2 * Math.Atan2(6400, EarthKM) * 180 / Math.PI;


                        if (AllNodes == null) AllNodes = new List<Node>(); 
                        AllNodes.Add(n);
                    }
                    else if (strs[0][0] == 'M')
                    {
                        ListViewItem lvi = new ListViewItem(strs[0]);         //MN
                        strs = strs[1].Split(new char[] { ' ' }, 2);
                        lvi.SubItems.Add(strs[0]);                              //time
                        lvi.SubItems.Add(strs.Length > 1 ? strs[1] : "");       //comment
                        // This uses only the nodes loaded so far. A marker placed before the T
                        // lines around its time therefore shows the default values (Sun 0 0, no
                        // Earth).
                        string v = calc_pos(strs[0]);
                        lvi.SubItems.Add(v);                                    //sun&earth
                        lvMarkers.Items.Add(lvi);

                    }
                    else
                    {
                        MessageBox.Show(Translator.go("Строка ") + i.ToString() + Translator.go(": Неизвестный параметр ")+strs[0]);
                        ok = false;
                        break;
                    }
                }
            }
            sr.Close();
        }

        /// <summary>
        /// Converts hhh:mm:ss to mission seconds and formats the interpolated positions. The Earth
        /// part is added only when its altitude is at most 90, and the size only when it is
        /// non-zero, with two decimals.
        /// </summary>
        public string calc_pos(string mission_time)                  //MissionTime in string
        {
            string[] ptime = mission_time.Split(':');
            int mt = Convert.ToInt32(ptime[0]) * 3600 + Convert.ToInt32(ptime[1]) * 60 + Convert.ToInt32(ptime[2]);
            double SAzm, SAlt, EAzm, EAlt, EDim;
            calc_sun_earth(mt, out SAzm, out SAlt, out EAzm, out EAlt, out EDim);
            return Translator.go("Солнце ") + LoadKarkasMap.ConvertToDegrees(SAzm) + " " + LoadKarkasMap.ConvertToDegrees(SAlt) + (EAlt <= 90 ? " " + Translator.go("Земля ") + LoadKarkasMap.ConvertToDegrees(EAzm) + " " + LoadKarkasMap.ConvertToDegrees(EAlt) + (" " + (EDim != 0 ? EDim.ToString("0.00") + "°" : "")) : "");
        }

        /// <summary>
        /// Scans the nodes in order. An exact time match returns that node. Otherwise the first
        /// node later than the target, whose previous node is earlier, gives a linear blend. For
        /// example, nodes at 10:00:00 and 10:10:00 with SunAzm 100 and 106 and a target of 10:02:30
        /// give dk = 150/600 = 0.25 and SAzm = 101.5. Targets before the first node or after the
        /// last keep the defaults (EAlt 100, meaning no Earth).
        /// </summary>
        public void calc_sun_earth(int mt, out double SAzm, out double SAlt, out double EAzm, out double EAlt, out double EDim)
        {
            SAzm = 0; SAlt = 0; EAzm = 0; EAlt = 100; EDim = 0;
            if (AllNodes == null) return;
            for (int i = 0; i < AllNodes.Count; i++)
            {
                Node n = AllNodes[i];
                if (n.dt == MissionTimeToDateTimeUTC(mt))
                {
                    SAzm = n.SunAzm;
                    SAlt = n.SunAlt;
                    EAzm = n.EarthAzm;
                    EAlt = n.EarthAlt;
                    EDim = n.EarthDim;
                    return;
                }
                else if (i > 0 && n.dt > MissionTimeToDateTimeUTC(mt))
                {
                    Node n0 = AllNodes[i - 1];
                    if (n0.dt < MissionTimeToDateTimeUTC(mt))
                    {
                        double dk = MissionTimeToDateTimeUTC(mt).Subtract(n0.dt).TotalSeconds / n.dt.Subtract(n0.dt).TotalSeconds;
                        SAzm = n0.SunAzm + (n.SunAzm - n0.SunAzm) * dk;
                        SAlt = n0.SunAlt + (n.SunAlt - n0.SunAlt) * dk;
                        EAzm = n0.EarthAzm + (n.EarthAzm - n0.EarthAzm) * dk;
                        EAlt = n0.EarthAlt + (n.EarthAlt - n0.EarthAlt) * dk;
                        EDim = n0.EarthDim + (n.EarthDim - n0.EarthDim) * dk;
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// Mission seconds count from MissionStart. Before a file is loaded, MissionStart is
        /// DateTime.MinValue, so a negative value would throw.
        /// </summary>
        public DateTime MissionTimeToDateTimeUTC(int mission_time_seconds)
        {
            return MissionStart.AddSeconds(mission_time_seconds);
        }

        /// <summary>
        /// A close by the user only hides the form, so the same instance and its loaded data stay
        /// available. Closes for any other reason go ahead.
        /// </summary>
        private void SkyLines_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            Hide();
        }

        private void SkyLines_Load(object sender, EventArgs e)
        {
            Translator.Translate_form(this, "Sky lines");
        }

        /// <summary>
        /// Formats the value as hhh:mm:ss. For example, 369940 gives 102, 6165 % 60 = 45 and 40, so
        /// "102:45:40". Setting the text raises TextChanged, which performs the update.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            int t = trackBar1.Value;
            textBox_MissionTime.Text = (t / 3600).ToString("000") + ":" + ((t / 60) % 60).ToString("00") + ":" + (t % 60).ToString("00");
        }

        private void textBox_MissionTime_TextChanged(object sender, EventArgs e)
        {
            string[] strs = textBox_MissionTime.Text.Trim().Split(':');                 //hhh:mm:ss
            // Text with fewer than three parts, such as while the user is typing, is ignored.
            if (strs.Length < 3) return;
            try
            {
                int mt = Convert.ToInt32(strs[0]) * 3600 + Convert.ToInt32(strs[1]) * 60 + Convert.ToInt32(strs[2]);
                DateTime dt = MissionTimeToDateTimeUTC(mt);
                textBox_UTC.Text = dt.ToString();
                // A value outside the track bar range throws here. The empty catch swallows it, so
                // the UTC box is already updated but the flag and the ephemeris labels are not.
                trackBar1.Value = mt;
                Form1.F1.AnT_Invalid = true;

                double LibrationLat, LibrationLon, EarthKM, SubSolarLon, SubSolarLat, SunKM;
                MoonEphemeris.Ephemeris_on_UTC(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, out LibrationLat, out LibrationLon, out EarthKM, out SubSolarLon, out SubSolarLat, out SunKM);
                // The raw numbers shown here are what the mouse handlers below wrap in, and strip
                // of, a translated prefix.
                l_Ephemerids.Text = LibrationLat + " " + LibrationLon + " " + SubSolarLon + " " + SubSolarLat;

                double MoonSunAzm = 0, MoonSunAlt = 0, EarthAzm = 0, EarthAlt = 0, EarthDim = 0;
                // Computes the same values as the Eth_ fields of a Node, but for the exact time
                // typed, so they can be compared with the file values.
                SkyPosition.Get_position(1737.4, Landing_site_Lat, Landing_site_Lon, SubSolarLat, SubSolarLon, SunKM, ref MoonSunAzm, ref MoonSunAlt);
                SkyPosition.Get_position(1737.4, Landing_site_Lat, Landing_site_Lon, LibrationLat, LibrationLon, EarthKM, ref EarthAzm, ref EarthAlt);
                EarthDim = 2 * Math.Atan2(6400, EarthKM) * 180 / Math.PI;

                l_SunEarch_by_Ephemerides.Text = "С: " + LoadKarkasMap.ConvertToDegrees(MoonSunAzm) + "\\ " + LoadKarkasMap.ConvertToDegrees(MoonSunAlt) + "\\    З: " + LoadKarkasMap.ConvertToDegrees(EarthAzm) + "\\ " + LoadKarkasMap.ConvertToDegrees(EarthAlt) + " " + EarthDim.ToString("0.000");
            }
            catch 
            {
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Form1.F1.AnT_Invalid = true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Steps back one minute, clamped to the minimum. The scroll handler is called by hand
            // because setting Value from code doesn't raise Scroll.
            trackBar1.Value = Math.Max(trackBar1.Minimum, trackBar1.Value - 60);
            trackBar1_Scroll(null, null);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Steps forward one minute, clamped to the maximum, and refreshes the text the same
            // way as button2.
            trackBar1.Value = Math.Min(trackBar1.Maximum, trackBar1.Value + 60);
            trackBar1_Scroll(null, null);
        }

        private void check_Always_CheckedChanged(object sender, EventArgs e)
        {
            Always_Show_SkyLines = check_Always.Checked;
            Form1.F1.AnT_Invalid = true;
        }

        private void lvMarkers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The marker's time column is in hhh:mm:ss, so copying it drives the same TextChanged
            // update as the track bar.
            if (lvMarkers.SelectedIndices.Count > 0) textBox_MissionTime.Text = lvMarkers.SelectedItems[0].SubItems[1].Text;
        }

        private void l_Ephemerids_MouseMove(object sender, MouseEventArgs e)
        {
            // The "Эф" check stops repeated mouse moves from stacking the prefix. This only works
            // if the translated prefix still starts with those letters.
            if (l_Ephemerids.Text.IndexOf("Эф") < 0) l_Ephemerids.Text = Translator.go("Эфемериды Луны на заданное время (либрация, позиция Солнца): ") + l_Ephemerids.Text;

        }

        private void l_Ephemerids_MouseLeave(object sender, EventArgs e)
        {
            // Removal depends on the prefix starting with "Эф" and ending at the first ':', so
            // everything after that colon is treated as the original numbers.
            if (l_Ephemerids.Text.IndexOf("Эф") == 0)
            {
                string[] s = l_Ephemerids.Text.Split(new char[] { ':' }, 2);
                if (s.Length > 1) l_Ephemerids.Text = s[1].Trim();
            }
        }
    }
}
