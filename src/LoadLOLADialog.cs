/*
 * Loads surface-height measurements from CSV files into a point cloud placed around an observer,
 * for a 3D view. The dialog collects the observer's latitude, longitude and height, the planet
 * radius, measurement filters and decimation. LoadHeightsMap then reads each checked file row by
 * row, turns each accepted row into metres relative to the observer (flat, approximately
 * spherical, or by exact rotations) and puts it into a LOLA_square for its 10 km cell. All squares
 * share one static most-recently-used list; when the points held in memory pass a limit, older
 * squares are written to temporary files and read back when next touched. Settings are kept in two
 * text files beside the executable, which the constructor restores, and in parameter files the
 * user picks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Tao.OpenGl;
namespace PanoPhoto
{
    /// <summary>
    /// Modal dialog whose result, on OK, is LoadedListPoints together with display options pushed
    /// into Form1.F1.
    /// </summary>
    public class LoadLOLADialog : Form
    {
        /// <summary>
        /// Observer height used by the last LoadHeightsMap call: Height_View plus Add_Height_View.
        /// It is subtracted from every measured height, so the observer sits at height zero.
        /// </summary>
        public static double V_Height;
        /// <summary>
        /// Smallest third coordinate (Pt.Z) among the points of the last load. It starts at 0, so
        /// it is never above zero.
        /// </summary>
        public double min_H;
        /// <summary>
        /// One accepted measurement. Pt is in metres relative to the observer as LoadHeightsMap
        /// fills it: X east, Y vertical, Z the negated north offset.
        /// </summary>
        public class LOLA_Pt
        {
            public Form1.Point3D Pt;
            public float Latitude, Longitude;
            /// <summary>
            /// Measured height minus V_Height, in metres, taken before any spherical projection.
            /// </summary>
            public float H_original;
            /// <summary>
            /// Filled with the first character of the trimmed fifth CSV field, so "12" gives '1';
            /// the appended "1" keeps index 0 valid if the field trims to nothing.
            /// </summary>
            public char S; // number of the measurement
            public bool Shown; // This point was already shown after some transformations and shifts..
            public bool Mark; // mark for later processing, if needed
            /// <summary>
            /// Orders by X, then Y, then Z, using exact comparisons. Sort relies on this so that
            /// points with equal coordinates end up next to each other for
            /// remove_duplicated_points.
            /// </summary>
            public int CompareTo(LOLA_Pt p2)
            {
                if (Pt.X < p2.Pt.X) return -1;
                else if (Pt.X > p2.Pt.X) return 1;
                else if (Pt.Y < p2.Pt.Y) return -1;
                else if (Pt.Y > p2.Pt.Y) return 1;
                else if (Pt.Z < p2.Pt.Z) return -1;
                else if (Pt.Z > p2.Pt.Z) return 1;
                else return 0;
            }
        }
        /// <summary>
        /// Shared point that Points(i) returns for an out-of-range index instead of throwing. Every
        /// caller gets this same object, so a write to it shows up in all later out-of-range reads.
        /// </summary>
        static LOLA_Pt Dummy_pt=new LOLA_Pt();
        /// <summary>
        /// Static, so squares from every load and every dialog instance share one memory budget.
        /// The code here only reorders entries and never removes them.
        /// </summary>
        static List<LOLA_square> All_squares = new List<LOLA_square>(); // list of all squares, the most recently used first
        /// <summary>
        /// Unload_elder_squares multiplies this by 1,000,000. txt_Nmax_pts_in_mem changes it at run
        /// time.
        /// </summary>
        public static int Max_points_in_memory = 5; // in millions, maximum of points loaded at the same time
        /// <summary>
        /// Static, so the values outlive the dialog and are shown again in LoadHeightDialog_Shown.
        /// LoadHeightsMap turns the metres into degrees: latitude through metres per degree of
        /// meridian, longitude through metres per degree at the point's own latitude.
        /// </summary>
        static double Correction_Lat=0,Correction_Lon=0; // metres of Correction of Latitude and Longitude
        /// <summary>
        /// Points of one 10 km cell, kept in memory or swapped out to a temp file. Every access
        /// goes through Points, Add_point, Remove_point or Sort, which reload the square first.
        /// </summary>
        public class LOLA_square
        {
                /// <summary>
                /// Index of the 10 km cell, truncated toward zero: diff_lon 15300 m gives 1.53, so
                /// 1, and -9000 m gives 0. Cell 0 therefore spans -10 km to +10 km. The catch-all
                /// square uses 999999.
                /// </summary>
                public int X_km; // cental area coordinates of the square
                public int Y_km;
                /// <summary>
                /// LoadHeightsMap fills these with the bounding box of the square's points. In
                /// indices 0..7, bit 0 picks max Y, bit 1 max X and bit 2 max Z; index 8 is the box
                /// centre.
                /// </summary>
                public Form1.Point3D[] Cores=new Form1.Point3D[9]; // 8 - corners, 9-th - center
                /// <summary>
                /// Set to null by Unload and rebuilt by Load_from, so it must never be touched
                /// directly without a preceding Points call.
                /// </summary>
                private List<LOLA_Pt> Points_list = new List<LOLA_Pt>();
                private string unloaded_to = ""; // if <> "" - the points were unloaded to a temp file
                private int unloaded_count; // number of points unloaded to the temp file
                public int Display_list = 0; // if <>0, this contains an id of a display list for this LOLA square and point shape
                /// <summary>
                /// A new square goes to the front of the most-recently-used list and may push older
                /// squares to disk. Holding no points yet, it adds nothing to the count.
                /// </summary>
                public LOLA_square()
                {
                    All_squares.Insert(0, this); // The most recently added at the beginning
                    // Clear exceeding squares:
                    Unload_elder_squares();
                }
                /// <summary>
                /// Every point access passes through here: it reloads the square if it was swapped
                /// out, moves it to the front of the shared list and only then indexes the list.
                /// </summary>
                public LOLA_Pt Points(int i) 
                {
                    // Load from file if needed
                    if (unloaded_to != "")
                    {
                        // Load_from reads unloaded_count records, so the count is cleared only
                        // after loading, and the file is deleted only after it has been read.
                        Load_from(unloaded_to);
                        File.Delete(unloaded_to);
                        unloaded_to = "";
                        unloaded_count = 0;
                    }
                    // Keep square points list active:
                    if (All_squares[0] != this) // move current square to the beginning
                    {
                        // After the move this square is at index 0, and Unload_elder_squares
                        // always keeps indices 0..2 in memory, so the square just loaded cannot be
                        // swapped out again here.
                        All_squares.Remove(this);
                        All_squares.Insert(0, this);
                        Unload_elder_squares();
                    }
                    // Get the point
                    if (i>=0 && i<Points_list.Count) return Points_list[i];
                    else return Dummy_pt;
                }
                /// <summary>
                /// Points(0) runs even for an empty square, because Points_list is null while
                /// unloaded and Add would fail without the reload.
                /// </summary>
                public void Add_point(LOLA_Pt pt)
                {
                    Points(0);
                    Points_list.Add(pt);
                }
                /// <summary>
                /// Points(i) only reloads and promotes. Unlike Points, RemoveAt throws for an index
                /// out of range.
                /// </summary>
                public void Remove_point(int i)
                {
                    Points(i);
                    Points_list.RemoveAt(i);
                }
                /// <summary>
                /// While unloaded this reports the count saved at unload time, so counting never
                /// forces a reload.
                /// </summary>
                public int Points_count
                {
                    get
                    {
                        return unloaded_to == "" ? Points_list.Count : unloaded_count;
                    }
                }
                /// <summary>
                /// Reloads first, then orders the points by LOLA_Pt.CompareTo.
                /// </summary>
                public void Sort( )
                {
                    Points(0);
                    Points_list.Sort((p1, p2) =>
                    {
                        return p1.CompareTo(p2);
                    });
                }
                /// <summary>
                /// Each point is written as three doubles, three floats, a char and two bools, in
                /// the field order Load_from expects. Path.GetTempFileName already creates the
                /// empty file, hence OpenOrCreate and writing from position 0.
                /// </summary>
                private void Unload()
                {
                    unloaded_to = Path.GetTempFileName();
                    unloaded_count = Points_list.Count;
                    Stream stream = new FileStream(unloaded_to, FileMode.OpenOrCreate);
                    stream.Position = 0;
                    BinaryWriter W = new BinaryWriter(stream);
                    for (int i = 0; i < Points_list.Count; i++)
                    { 
                        LOLA_Pt pt=Points_list[i];
                        W.Write(pt.Pt.X);
                        W.Write(pt.Pt.Y);
                        W.Write(pt.Pt.Z);
                        W.Write(pt.Latitude);
                        W.Write(pt.Longitude);
                        W.Write(pt.H_original);
                        W.Write(pt.S);
                        W.Write(pt.Shown);
                        W.Write(pt.Mark);
                    }
                    W.Flush();
                    stream.Close();
                    // Dropping the list lets its memory be reclaimed; Points_count now answers
                    // from unloaded_count.
                    Points_list.Clear();
                    Points_list = null;
                }
                /// <summary>
                /// Rebuilds Points_list by reading exactly unloaded_count records in the order
                /// Unload wrote them.
                /// </summary>
                private void Load_from(string from)
                {
                    FileStream fs = new FileStream(from, FileMode.Open);
                    BinaryReader r = new BinaryReader(fs);
                    Points_list = new List<LOLA_Pt>();
                    for (int i = 0; i < unloaded_count; i++)
                    {
                        LOLA_Pt pt = new LOLA_Pt();
                        Points_list.Add(pt);
                        pt.Pt.X = r.ReadDouble();
                        pt.Pt.Y = r.ReadDouble();
                        pt.Pt.Z = r.ReadDouble();
                        pt.Latitude = r.ReadSingle();
                        pt.Longitude = r.ReadSingle();
                        pt.H_original = r.ReadSingle();
                        pt.S = r.ReadChar();
                        pt.Shown = r.ReadBoolean();
                        pt.Mark = r.ReadBoolean();
                    }
                    fs.Close();
                }
                /// <summary>
                /// Walks the list from most recent, summing points of squares still in memory, and
                /// stops at the first square that pushes the sum over the limit. Every in-memory
                /// square after the last one within budget is unloaded, but the first three never
                /// are. Example with a 5M limit and counts 1M,1M,1M,1M,2M,1M: the sum reaches 4M at
                /// index 3 and 6M at index 4, so squares 5 and 4 are unloaded.
                /// </summary>
                private static void Unload_elder_squares()
                {
                    int keep = 2; // The first keep squares are not deleted anyway
                    int c_pt = 0;
                    for (int i = 0; i < All_squares.Count; i++)
                    {
                        if (All_squares[i].unloaded_to == "")
                        { 
                            // Points_count does not reload, so adding squares to the total has no
                            // side effects.
                            c_pt+=All_squares[i].Points_count;
                            if (c_pt > Max_points_in_memory*1000000)
                            {
                                break;
                            }
                        }
                        // keep moves on only for squares inside the budget; already unloaded
                        // squares also move it, since they cost nothing.
                        if (i > keep) keep = i;
                    }
                    // Squares with no budget left are unloaded starting from the least recently
                    // used. Without a break, keep ends at the last index and nothing is unloaded.
                    for (int i = All_squares.Count-1; i > keep; i--)
                    {
                        if (All_squares[i].unloaded_to == "") All_squares[i].Unload();
                    }
                }
                /// <summary>
                /// Frees the square's OpenGL display list unless the application is ending, and
                /// resets the id either way so that a zero id means no list.
                /// </summary>
                public void Clear_display_list()
                {
                    if (Display_list != 0 && !Form1.Application_ending)
                        Gl.glDeleteLists(Display_list, 1);
                    Display_list = 0;
                }
                /// <summary>
                /// Finalizer frees the display list too, through Clear_display_list.
                /// </summary>
                ~ LOLA_square() { Clear_display_list(); }
        }
        /// <summary>
        /// Static, read elsewhere; turning it off here also frees the lists of the squares in
        /// Form1.F1.HeightsMap.
        /// </summary>
        public static bool Use_display_lists = true;
        /// <summary>
        /// Rebuilt by each LoadHeightsMap call. If the build fails it is pointed back at
        /// Form1.F1.HeightsMap.
        /// </summary>
        public List<LOLA_square> LoadedListPoints = null;
        private System.ComponentModel.IContainer components = null;
        private Button button1;
        private CheckBox chkCorrectSphere;
        private Label label1;
        private TextBox Planet_Radius;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button button2;
        private Label label2;
        private Label label5;
        private TextBox Lon_Right;
        private Label label6;
        private TextBox Lon_Left;
        private TextBox Lat_Down;
        private Label label8;
        private TextBox Lat_Up;
        private Label label7;
        public TextBox Lon_View;
        private Label label3;
        public TextBox Lat_View;
        private Label label4;
        public TextBox Height_View;
        private Button button3;
        private Label label11;
        private TextBox Pos_View_Y;
        private Label label12;
        private Label label10;
        private TextBox Pos_View_X;
        private TextBox Map_Width;
        private TextBox Map_Height;
        private Label label9;
        private OpenFileDialog openFileDialog1;
        private Label label13;
        private CheckBox chkRestrictWithMap;
        private CheckBox checkBox_Exact_Projection_Function;
        private Label label14;
        private TextBox textBox_frequency;
        private TextBox Add_Height_View;
        private Label label15;
        public CheckBox checkBox_DiffToHypsoMap;
        private Button button4;
        private ImageList imageList1;
        private Button button5;
        private SaveFileDialog saveFileDialog_params;
        private OpenFileDialog openParamsDlg;
        public CheckBox checkBox_ShowColorHeights;
        public TextBox textBox_opacity;
        private Label label16;
        private Button button_fromK;
        private TabPage tabPage3;
        private Label label17;
        private TextBox textBox_Correction_Lon;
        private TextBox textBox_Correction_Lat;
        private Label label18;
        private CheckBox ckRandomly;
        private TabControl tabControl2;
        private TabPage tabParams;
        private TabPage tabArrays;
        private Button bBuildLOLA;
        private CheckedListBox chkFiles;
        private Button bLoad;
        private Button bSave;
        private SaveFileDialog saveParamsDlg;
        private ComboBox cbLOLApoints;
        private Label label19;
        private Button bUseAll;
        private CheckBox use5;
        private CheckBox use4;
        private CheckBox use3;
        private CheckBox use2;
        private CheckBox use1;
        private Label lb_CountPt;
        private Label label20;
        private Button b_by_TravelMap;
        private Label label21;
        private ProgressBar progress_line;
        private TabPage tabPage4;
        private TextBox txt_Nmax_pts_in_mem;
        private Label label22;
        private CheckBox chk_Use_display_lists;
        /// <summary>
        /// Set in chkFiles_SelectedIndexChanged and used as the progress bar maximum while
        /// building.
        /// </summary>
        long Total_pts_finally = 0; // Imagined total of points, finally remaining after decimation
        /// <summary>
        /// Parses "degrees minutes'" separated by one space; the minutes take the sign of the
        /// degrees. "-8 5'" gives -8 - 5/60 = -8.0833 and "30 1'" gives 30.0167. Only the first two
        /// fields are used, and an empty second field, as from two spaces in a row, throws when its
        /// last character is read.
        /// </summary>
        private double AngleToDouble(string text)
        {
            string[] fields = text.Split(' ');
            double result = Form1.ConvertToDouble(fields[0]);
            if (fields.Count() > 1)
            {
                string sl = fields[1];
                if (sl[sl.Length - 1] == '\'') sl = sl.Substring(0, sl.Length - 1);
                if (result >= 0) result += Form1.ConvertToDouble(sl) / 60;
                else result -= Form1.ConvertToDouble(sl) / 60;
            }
            return result;
        }
        /// <summary>
        /// Restores map and view fields from two files beside the executable, written by
        /// button3_Click and button1_Click. If a file is absent, the designer defaults stay.
        /// </summary>
        public LoadLOLADialog()
        {
            InitializeComponent();
            // Try to recover saved paramters:
            string fname = Path.GetDirectoryName(Application.ExecutablePath)
               + Path.DirectorySeparatorChar + "saved_params_map.txt";
            if (File.Exists(fname))
            {
                StreamReader SR = new StreamReader(fname);
                Lon_Left.Text = SR.ReadLine();
                Lon_Right.Text = SR.ReadLine();
                Lat_Up.Text = SR.ReadLine();
                Lat_Down.Text = SR.ReadLine();
                Map_Width.Text = SR.ReadLine();
                Map_Height.Text = SR.ReadLine();
                Pos_View_X.Text = SR.ReadLine();
                Pos_View_Y.Text = SR.ReadLine();
                SR.Close();
            }
            fname = Path.GetDirectoryName(Application.ExecutablePath)
               + Path.DirectorySeparatorChar + "saved_params_map1.txt";
            if (File.Exists(fname))
            {
                StreamReader SR = new StreamReader(fname);
                Lat_View.Text = SR.ReadLine();
                Lon_View.Text = SR.ReadLine();
                Height_View.Text = SR.ReadLine();
                // The last two values are optional, so files with only three lines still load.
                if (!SR.EndOfStream) textBox_frequency.Text = SR.ReadLine();
                if (!SR.EndOfStream) Add_Height_View.Text = SR.ReadLine();
                SR.Close();
            }

        }

        //  Button "Paste numbers from LOLA map" clicked
        private void button3_Click(object sender, EventArgs e)
        {
           // Stores the map fields before parsing them, so they are kept even when parsing then
           // fails. The viewer's angles come from linear interpolation across the map: with the
           // defaults "30 1'".."31,4", width 2500 and X 1200, Lon = 30.0167 + 1.3833*1200/2500 =
           // 30.6807. A zero width or height gives an infinite or NaN result, not an exception,
           // because the division is in doubles.
           try
            { 
                // First, store to hard disk the latest params:
                StreamWriter SW=new StreamWriter(Path.GetDirectoryName(Application.ExecutablePath)
                     +Path.DirectorySeparatorChar+"saved_params_map.txt");
                SW.WriteLine(Lon_Left.Text);
                SW.WriteLine(Lon_Right.Text);
                SW.WriteLine(Lat_Up.Text);
                SW.WriteLine(Lat_Down.Text);
                SW.WriteLine(Map_Width.Text);
                SW.WriteLine(Map_Height.Text);
                SW.WriteLine(Pos_View_X.Text);
                SW.WriteLine(Pos_View_Y.Text);
                SW.Close();
                // Parse parameters:
                double Lon_left=AngleToDouble(Lon_Left.Text);
                double Lon_right=AngleToDouble(Lon_Right.Text);
                double Lat_up=AngleToDouble(Lat_Up.Text);
                double Lat_down=AngleToDouble(Lat_Down.Text);
                int Width=Convert.ToInt32(Map_Width.Text);
                int Height=Convert.ToInt32(Map_Height.Text);
                int Pos_X=Convert.ToInt32(Pos_View_X.Text);
                int Pos_Y=Convert.ToInt32(Pos_View_Y.Text);
                // Calculate values
                double Lon = Lon_left + (Lon_right - Lon_left) * Pos_X / Width;
                double Lat = Lat_up + (Lat_down - Lat_up) * Pos_Y / Height;
                Lat_View.Text = Lat.ToString();
                Lon_View.Text=Lon.ToString();
                // Switches to the first tab so the filled-in coordinates are visible there.
                tabControl1.SelectedIndex = 0;
            }
            catch (Exception x)
            {
                MessageBox.Show(Translator.go("Ошибка: ")+x.Message);
            } 
        }
        // Button "Find height in the coordinates" in the first tab:
        private void button2_Click(object sender, EventArgs e)
        {
            // Scans a CSV file for the row nearest the viewer by squared differences in degrees,
            // without scaling longitude by latitude. The height of that row is put into
            // Height_View.
            int I = 0;
            StreamReader SR = null;
            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    double Lon = LoadKarkasMap.ConvertDegrees( Lon_View.Text);
                    double Lat = LoadKarkasMap.ConvertDegrees(Lat_View.Text);
                    double best_lon=1000,best_lat=1000;
                    double best_height = 0;
                    double best_dist = 1000;
                    SR = new StreamReader(openFileDialog1.FileName);
                    string curr_line = SR.ReadLine();
                    string head = "Pt_Longitude, Pt_Latitude,topography";
                    // Substring throws if the first line is shorter than the header, and an empty
                    // file yields a null line; both failures end in the catch below.
                    if (curr_line.Substring(0, head.Length) != head)
                    {
                        MessageBox.Show(Translator.go("Формат csv-файла не соответствует ожидаемому"));
                        return;
                    }
                    while (!SR.EndOfStream)
                    {
                        I++;
                        curr_line = SR.ReadLine();
                        string[] fields = curr_line.Split(',');
                        // Rows with fewer than three fields are skipped rather than failing the
                        // scan.
                        if (fields.Length < 3) continue;
                        double pt_lon = Form1.ConvertToDouble(fields[0]);
                        double pt_lat = Form1.ConvertToDouble(fields[1]);
                        double diff_lon = pt_lon - Lon;
                        // Wraps the longitude difference into (-180, 180): a point at 359 against
                        // a viewer at -1 gives 360, which becomes 0.
                        if (diff_lon >= 180) diff_lon -= 360;
                        if (diff_lon <= -180) diff_lon += 360;
                        double diff_lat = pt_lat - Lat;
                        double dist = sq(diff_lat) + sq(diff_lon);
                        // 1000 works as "nothing yet": the first row is always taken, and later
                        // rows replace the best while it stays at 1000 or more. A best point more
                        // than about 31.6 degrees away (31.6² ≈ 1000) is reported as not found.
                        if (best_dist >= 1000 || dist < best_dist)
                        {
                            double pt_h = Form1.ConvertToDouble(fields[2]);
                            best_dist = dist;
                            best_lat = pt_lat;
                            best_lon = pt_lon;
                            best_height = pt_h;
                        }
                    }
                    SR.Close();
                    if (best_dist < 1000)
                    {
                        double R = Form1.ConvertToDouble(Planet_Radius.Text);
                        // Both positions go onto a sphere of radius R, ignoring heights, and
                        // dist3d is the straight chord between them in metres.
                        Form1.Point3D P1 = new Form1.Point3D(R * Dcos(best_lon) * Dcos(best_lat),
                             R * Dsin(best_lon) * Dcos(best_lat),
                             R * Dsin(best_lat));
                        Form1.Point3D P2 = new Form1.Point3D(R * Dcos(Lon) * Dcos(Lat),
                             R * Dsin(Lon) * Dcos(Lat),
                             R * Dsin(Lat));
                        double dist3d = Math.Sqrt(
                            sq(P1.X - P2.X) +
                            sq(P1.Y - P2.Y) +
                            sq(P1.Z - P2.Z));
                        MessageBox.Show(Translator.go("Ближайшая точка найдена по координатам ") + best_lon.ToString() + " " + Translator.go("(долгота) и ")
                            + best_lat.ToString() + " " + Translator.go("(широта) с высотой ") + best_height.ToString()
                            + " " + Translator.go("м, на прямом расстоянии по сфере ") + dist3d.ToString("F04") + " " + Translator.go("м"));
                        Height_View.Text = best_height.ToString();
                    }
                    else
                        MessageBox.Show(Translator.go("Не найдено!"));
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Ошибка: " + x.Message);
            }
            finally
            {
                // Closes the reader after the early return for a bad header too; a second close
                // after the one above has no further effect.
                if (SR != null) SR.Close();
            }
        }
        /// <summary>
        /// Sine of an angle given in degrees; Dcos below is the cosine counterpart.
        /// </summary>
        public double Dsin(double x)
        {
            return Math.Sin(x*Math.PI/180);
        }
        public double Dcos(double x)
        {
            return Math.Cos(x * Math.PI / 180);
        }
        public double sq (double x)
        {
            return x*x;
        }
        /// <summary>
        /// Builds LoadedListPoints from the ';'-separated file names. Each row passes decimation,
        /// the measurement filter, the correction shift, pole folding, the optional map box and a
        /// projection, then goes into a 10 km square; bounding boxes are computed at the end. It
        /// returns false after showing a message on a bad header or any exception, leaving whatever
        /// was loaded so far in LoadedListPoints.
        /// </summary>
        public bool LoadHeightsMap(string filenames)
        {
            StreamReader SR = null;
            try
            {
                LoadedListPoints = new List<LOLA_square>();
                // An empty field means every row is kept; values below 1 are raised to 1.
                int frequency = textBox_frequency.Text != "" ? Convert.ToInt32(textBox_frequency.Text) : 1;
                if (frequency < 1) frequency = 1;
                double Lon = LoadKarkasMap.ConvertDegrees(Lon_View.Text);
                double Lat = LoadKarkasMap.ConvertDegrees( Lat_View.Text);
                // If either coordinate of the main form's view point is exactly 0, both are taken
                // from this dialog.
                if (Form1.F1.ViewPt_Lat == 0 || Form1.F1.ViewPt_Lon == 0)
                {
                    // Take the view point from this dialog if not set yet
                    Form1.F1.ViewPt_Lat = Lat;
                    Form1.F1.ViewPt_Lon = Lon;
                }
                V_Height = Form1.ConvertToDouble(Height_View.Text)+ Form1.ConvertToDouble(Add_Height_View.Text);
                double R = Form1.ConvertToDouble(Planet_Radius.Text);
                // Metres per degree of latitude: for R = 1737400 m this is about 30323 m.
                double hmm = R * 2 * Math.PI / 360; // Metres per 1 degree by vertical
                // Uses the viewer's latitude for every point, so east-west distances are scaled as
                // at the viewer: at 60 degrees about half of hmm.
                double hmm_lon = R * Dcos(Lat) * 2 * Math.PI / 360; // Metres per 1 degree by horizontal
                string[] filenames_arr = filenames.Split(';');
                // Fixed seed, so random decimation keeps the same rows on every load of the same
                // files.
                Random rnd=new Random(1);
                int start_pt=0;
                bool random=ckRandomly.Checked;
                // Direct lookup for cells -100..99 on both axes, indexed by cell + 100, so most
                // points skip the search through LoadedListPoints.
                LOLA_square[,] m_by100 = new LOLA_square[200, 200]; // 200 x 200 squares, one for any 10 x 10 km square on XY plane
                // All points whose cell falls outside the grid go into this one square, created on
                // first need.
                LOLA_square square_m1 = null; // for >=100 or <-100 squares
                min_H = 0;
                for (int j = 0; j < filenames_arr.Length; j++)
                {
                    SR = new StreamReader(filenames_arr[j]);
                    string curr_line = SR.ReadLine();
                    // The header must start the first line; an empty file yields null here and
                    // fails into the catch.
                    string head = "Pt_Longitude, Pt_Latitude,topography ,Coordinated_Universal_Time  ,S";
                    if (!curr_line.StartsWith(head))
                    {
                        MessageBox.Show(Translator.go("Формат csv-файла ")+ filenames_arr[j]+ " " + Translator.go("не соответствует ожидаемому"));
                        return false;
                    }
                    // Negative bounds are moved into 0..360 before the box test; top and bottom
                    // are used as given.
                    double left = AngleToDouble(Lon_Left.Text);
                    if (left < 0) left += 360;
                    double right = AngleToDouble(Lon_Right.Text);
                    if (right < 0) right += 360;
                    double top = AngleToDouble(Lat_Up.Text);
                    double bottom = AngleToDouble(Lat_Down.Text);
                    int I = 0;
                    while (!SR.EndOfStream)
                    {
                        curr_line = SR.ReadLine();
                        I++;
                        // Keeps one row per group of frequency rows. With frequency 4 and no
                        // randomness, rows 1, 5, 9... are kept. With randomness a new offset 0..3
                        // is drawn at each group start and only the row at that offset survives.
                        if (frequency > 1)
                        {
                            int m = (I - 1) % frequency;
                            if (random)
                            {
                                if (m == 0) start_pt = rnd.Next(frequency);
                                if (m != start_pt) continue;
                            }
                            else
                            {
                                if (m != 0) continue;
                            }
                        }
                        string[] fields = curr_line.Split(',');
                        // Check use properties:
                        switch (Convert.ToInt32(fields[4]))
                        {
                            case 1:
                                if (!this.use1.Checked) continue;
                                break;
                            case 2:
                                if (!this.use2.Checked) continue;
                                break;
                            case 3:
                                if (!this.use3.Checked) continue;
                                break;
                            case 4:
                                if (!this.use4.Checked) continue;
                                break;
                            case 5:
                                if (!this.use5.Checked) continue;
                                break;
                            default:
                                break;
                        }
                        // Convert latitude and longitude to decimal degrees:
                        double PlanZ = 2 * Math.PI * Form1.ConvertToDouble(Planet_Radius.Text) / 360;
                        // With R = 1737400 m, a latitude correction of 303 m shifts the point by
                        // about 0.01 degree.
                        double lat = Form1.ConvertToDouble(fields[1]) + Correction_Lat / PlanZ;
                        // Longitude metres per degree use the corrected latitude of this point, so
                        // the same correction in metres moves a point at 60 degrees twice as far
                        // in longitude as at the equator.
                        double circ = Math.Cos(lat/180*Math.PI) * Form1.ConvertToDouble(Planet_Radius.Text);
                        double plan = 2 * Math.PI * circ / 360;
                        double lon = Form1.ConvertToDouble(fields[0]) + Correction_Lon / plan;
                        // Folds a latitude pushed past a pole back over it and turns the longitude
                        // half a turn: 91 becomes 89 with lon + 180, and -92 becomes -88 with lon
                        // + 180.
                        if (lat >= 90)
                        {
                            lat = 90 - (lat - 90);
                            lon += 180;
                        }
                        if (lat < -90)
                        {
                            lat = -90 - (lat + 90);
                            lon += 180;
                        }
                        // Brings the longitude into [-180, 360]: 540 becomes 180 and -200 becomes
                        // 160.
                        for (; lon > 360; lon -= 360) ;
                        for (; lon < -180; lon += 360) ;
                        // Check geographical limits
                        if (this.chkRestrictWithMap.Checked)
                        {
                            // Plain comparisons, so this box test works as intended only while
                            // left is not greater than right after normalization.
                            if (lon < left || lon > right || lat > top || lat < bottom)
                            {
                                continue;
                            }
                        }
                        double h = Form1.ConvertToDouble(fields[2]);
                        // Math.Round removes whole turns so the difference lies within ±180
                        // degrees: lon 10 against Lon 350 gives -340 + 360 = 20 degrees, then
                        // metres via hmm_lon.
                        double diff_lon = (lon - Lon - 360 * Math.Round((lon - Lon) / 360)) * hmm_lon; //sphere
                        double diff_lat = (lat - Lat) * hmm;
                        // Heights become relative to the observer; Meters_Height keeps this value
                        // before projection.
                        h -= V_Height;
                        double Meters_Height = h;
                        if (chkCorrectSphere.Checked)
                        {
                            if (!this.checkBox_Exact_Projection_Function.Checked)
                            {
                                // Treats the flat distance as an arc of length d on the sphere:
                                // angle = d/R, x is the vertical offset of the point at radius
                                // R+h, y its horizontal distance. For d = 10 km, h = 0 and R =
                                // 1737400 m, x ≈ -R·angle²/2 ≈ -28.8 m, so the point lies about 29
                                // m below the observer's horizon plane.
                                double distance_sphere = Math.Sqrt(sq(diff_lon) + sq(diff_lat));
                                double angle = distance_sphere / R;
                                double x = (R + h) * Math.Cos(angle) - R;
                                double y = (R + h) * Math.Sin(angle);
                                // East and north are scaled by y/d to lie along the curved
                                // surface; the lines after remap to X east, Y vertical, Z negated
                                // north.
                                Form1.Point3D pt = new Form1.Point3D(diff_lon * y / distance_sphere,
                                         diff_lat * y / distance_sphere, x);
                                diff_lon = pt.X;
                                diff_lat = pt.Z;
                                h = -pt.Y;
                            }
                            else // precise position calculus
                            {
                                // at first rotate as before:
                                Form1.Point3D pt = new Form1.Point3D(0, 0, R + h);
                                pt = rotate_vect_by_latitude(pt, lat * Math.PI / 180);
                                pt = rotate_vect_by_longitude(pt, (lon - Lon) * Math.PI / 180);
                                pt = rotate_vect_by_latitude(pt, -Lat * Math.PI / 180);
                                pt.Z = pt.Z - R;
                                diff_lon = pt.X;
                                diff_lat = pt.Z;
                                h = -pt.Y;
                            }
                        }
                        else
                        {
                            // Flat case: no curvature, only the same axis remap as the other
                            // branches.
                            Form1.Point3D pt = new Form1.Point3D(diff_lon, diff_lat, h);
                            diff_lon = pt.X;
                            diff_lat = pt.Z;
                            h = -pt.Y;
                        }

                        LOLA_Pt Curr_pt = new LOLA_Pt();
                        Curr_pt.Pt = new Form1.Point3D(diff_lon, diff_lat, h);
                        Curr_pt.Longitude = (float)lon;
                        Curr_pt.Latitude = (float)lat;
                        Curr_pt.H_original = (float)Meters_Height;
                        Curr_pt.S = (fields[4].Trim() + "1")[0];
                        // Which area the point refers to:
                        const int area_size_km = 10;
                        int X_km = (int)(diff_lon / 1000 / area_size_km);
                        int Y_km = (int)(h / 1000 / area_size_km);
                        bool to_spec_squares = false;
                        // the squares for coordinates < -100 and >= 100 are separate
                        // dummy square:
                        if (X_km<-100 || X_km>=100 || Y_km<-100 || Y_km>=100)
                        {
                            to_spec_squares = true;
                            if (square_m1 == null)
                            {
                                square_m1 = new LOLA_square();
                                square_m1.X_km = 999999;
                                square_m1.Y_km = 999999;
                                LoadedListPoints.Insert(0, square_m1);
                            }
                            square_m1.Add_point(Curr_pt);
                        }
                        // normal squares:
                        if (!to_spec_squares && X_km >=-100 && X_km<100 && Y_km>=-100 && Y_km<100 && m_by100[X_km+100, Y_km+100] !=null )
                        {
                            to_spec_squares = true;
                            m_by100[X_km + 100, Y_km + 100].Add_point(Curr_pt);
                        }
                        // find the square among all:
                        if (!to_spec_squares)
                        {
                            foreach (LOLA_square Square in LoadedListPoints)
                            {
                                if (Square.X_km == X_km && Square.Y_km == Y_km)
                                {
                                    to_spec_squares = true;
                                    Square.Add_point(Curr_pt);
                                    break;
                                }
                            }
                        }
                        // A new square goes into LoadedListPoints and into the grid, so later
                        // points of the cell take the fast path.
                        if (!to_spec_squares) // create new square
                        {
                            LOLA_square sq = new LOLA_square();
                            LoadedListPoints.Add(sq);
                            if (X_km >= -100 && X_km < 100 && Y_km >= -100 && Y_km < 100)
                                m_by100[X_km + 100, Y_km + 100] = sq;
                            sq.X_km = X_km;
                            sq.Y_km = Y_km;
                            sq.Add_point(Curr_pt);
                        }
                        // Tracks the third coordinate, which after the remap above is the negated
                        // north offset.
                        if (h < min_H) min_H = h;
                        // Counts only accepted rows against an estimated maximum, so the bar stops
                        // once it is full; DoEvents every 100 points keeps the window painting.
                        if (progress_line.Value < progress_line.Maximum) progress_line.Value = progress_line.Value + 1;
                        if (progress_line.Value % 100 == 0) Application.DoEvents();
                    }
                    SR.Close();
                }
                // Calculate size of each square:
                foreach (LOLA_square sq in LoadedListPoints)
                {
                    double min_x = sq.Points(0).Pt.X;
                    double min_y = sq.Points(0).Pt.Y;
                    double min_z = sq.Points(0).Pt.Z;
                    double max_x = sq.Points(0).Pt.X;
                    double max_y = sq.Points(0).Pt.Y;
                    double max_z = sq.Points(0).Pt.Z;
                    for (int i = 0; i < sq.Points_count; i++)
                    {
                        var Pt = sq.Points(i);
                        if (min_x > Pt.Pt.X) min_x = Pt.Pt.X;
                        if (min_y > Pt.Pt.Y) min_y = Pt.Pt.Y;
                        if (min_z > Pt.Pt.Z) min_z = Pt.Pt.Z;
                        if (max_x < Pt.Pt.X) max_x = Pt.Pt.X;
                        if (max_y < Pt.Pt.Y) max_y = Pt.Pt.Y;
                        if (max_z < Pt.Pt.Z) max_z = Pt.Pt.Z;
                    }
                    sq.Cores[0] = new Form1.Point3D(min_x, min_y, min_z);
                    sq.Cores[1] = new Form1.Point3D(min_x, max_y, min_z);
                    sq.Cores[2] = new Form1.Point3D(max_x, min_y, min_z);
                    sq.Cores[3] = new Form1.Point3D(max_x, max_y, min_z);
                    sq.Cores[4] = new Form1.Point3D(min_x, min_y, max_z);
                    sq.Cores[5] = new Form1.Point3D(min_x, max_y, max_z);
                    sq.Cores[6] = new Form1.Point3D(max_x, min_y, max_z);
                    sq.Cores[7] = new Form1.Point3D(max_x, max_y, max_z);
                    sq.Cores[8] = new Form1.Point3D((min_x + max_x) / 2, (min_y + max_y) / 2, (min_z + max_z) / 2);
                }
                return true;
            }
            catch (Exception x)
            {
                MessageBox.Show("Ошибка: " + x.Message);
                return false;
            }
            finally
            {
                if (SR != null) SR.Close();
            }
        }
        /// <summary>
        /// Sorts each square and walks it backwards, removing a point within 0.001 m on every axis
        /// of its predecessor. Going backwards keeps the indices still to be visited valid; three
        /// coincident points lose the last two. Only neighbours after sorting are compared.
        /// </summary>
        private void remove_duplicated_points()
        {
            foreach (LOLA_square Square in LoadedListPoints)
            {
                Square.Sort();
                for (int i = Square.Points_count - 1; i > 0; i--)
                {
                    if (Math.Abs(Square.Points(i).Pt.X - Square.Points(i - 1).Pt.X) < 0.001
                        && Math.Abs(Square.Points(i).Pt.Y - Square.Points(i - 1).Pt.Y) < 0.001
                        && Math.Abs(Square.Points(i).Pt.Z - Square.Points(i - 1).Pt.Z) < 0.001
                        )
                        Square.Remove_point(i);
                }
            }
        }
        /// <summary>
        /// Rotation about the X axis by Lat radians: (0,0,1) turned by 90 degrees becomes (0,1,0).
        /// </summary>
        private Form1.Point3D rotate_vect_by_latitude(Form1.Point3D P, double Lat)
        {
            double sin_a = Math.Sin(Lat);
            double cos_a = Math.Cos(Lat);
            return new Form1.Point3D(P.X,
                P.Y * cos_a + P.Z * sin_a,
                P.Y * -sin_a + P.Z * cos_a);
        }
        /// <summary>
        /// Rotation about the Y axis by Lon radians: (0,0,1) turned by 90 degrees becomes (1,0,0).
        /// </summary>
        private Form1.Point3D rotate_vect_by_longitude(Form1.Point3D P, double Lon)
        {
            double sin_a = Math.Sin(Lon);
            double cos_a = Math.Cos(Lon);
            return new Form1.Point3D(P.X * cos_a + P.Z * sin_a,
                P.Y,
                P.X * -sin_a + P.Z * cos_a);
        }
        /// <summary>
        /// Saves the view fields to the file the constructor reads, then makes the file list match
        /// the new selection. New files are added already checked, earlier items not reselected are
        /// removed, and the point estimate is refreshed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Initially, get the latest values of observation point
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Save params of view to hdd
                StreamWriter SW = new StreamWriter(Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "saved_params_map1.txt");
                SW.WriteLine(Lat_View.Text);
                SW.WriteLine(Lon_View.Text);
                SW.WriteLine(Height_View.Text);
                SW.WriteLine(textBox_frequency.Text);
                SW.WriteLine(Add_Height_View.Text);
                SW.Close();
                int J;
                // Fill list box
                for (J=0; J < openFileDialog1.FileNames.Length; J++)
                {
                    // IndexOf avoids a second entry for a file that is already listed, keeping its
                    // check state.
                    int index = chkFiles.Items.IndexOf(openFileDialog1.FileNames[J]);
                    if (index < 0)
                    {
                        index=chkFiles.Items.Add(openFileDialog1.FileNames[J]);
                        chkFiles.SetItemChecked(index, true);
                    }
                }
                for(J=chkFiles.Items.Count-1; J>=0; J--)
                {
                    string item=chkFiles.Items[J].ToString();
                    bool found=false;
                    for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                        if (openFileDialog1.FileNames[i] == item)
                        { found=true; break; }
                    if (!found) chkFiles.Items.RemoveAt(J);
                }
                chkFiles_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Writes a header line and then the same eight map fields as saved_params_map.txt;
        /// button4_Click checks that header when reading.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (saveFileDialog_params.ShowDialog() == DialogResult.OK)
            {
                StreamWriter SW = new StreamWriter(saveFileDialog_params.FileName);
                SW.WriteLine("params for LoadHeightDialog - saved manually");
                SW.WriteLine(Lon_Left.Text);
                SW.WriteLine(Lon_Right.Text);
                SW.WriteLine(Lat_Up.Text);
                SW.WriteLine(Lat_Down.Text);
                SW.WriteLine(Map_Width.Text);
                SW.WriteLine(Map_Height.Text);
                SW.WriteLine(Pos_View_X.Text);
                SW.WriteLine(Pos_View_Y.Text);
                SW.Close();
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            if (openParamsDlg.ShowDialog() == DialogResult.OK)
            {
                StreamReader SR = new StreamReader(openParamsDlg.FileName);
                try
                {
                    // A file without the exact header is rejected before any field is changed;
                    // finally still closes it.
                    if (SR.ReadLine() != "params for LoadHeightDialog - saved manually")
                    {
                        MessageBox.Show(Translator.go("Это не параметры для этого диалога"));
                        return;
                    }
                    Lon_Left.Text = SR.ReadLine();
                    Lon_Right.Text = SR.ReadLine();
                    Lat_Up.Text = SR.ReadLine();
                    Lat_Down.Text = SR.ReadLine();
                    Map_Width.Text = SR.ReadLine();
                    Map_Height.Text = SR.ReadLine();
                    Pos_View_X.Text = SR.ReadLine();
                    Pos_View_Y.Text = SR.ReadLine();
                }
                finally
                {
                    SR.Close();
                }
            }
        }

 
        // Button "From Karkas map"  clicked
        private void button_fromK_Click(object sender, EventArgs e)
        {
            // Fills the viewer fields from the main form's view point, formatted by LoadKarkasMap.
            Lat_View.Text = LoadKarkasMap.ConvertToDegrees( Form1.F1.ViewPt_Lat);
            Lon_View.Text = LoadKarkasMap.ConvertToDegrees(Form1.F1.ViewPt_Lon);
        }

        private void btResetCorrections_Click(object sender, EventArgs e)
        {
            // Setting the text fires TextChanged, which the designer wires to
            // btApplyCorrections_Click, so the static corrections are updated as well.
            textBox_Correction_Lat.Text = "0";
            textBox_Correction_Lon.Text = "0";
        }

        private void btApplyCorrections_Click(object sender, EventArgs e)
        {
            // Runs on every edit of either correction box through TextChanged, so the statics
            // follow the text as it is typed.
            Correction_Lat = Form1.ConvertToDouble(textBox_Correction_Lat.Text);
            Correction_Lon = Form1.ConvertToDouble(textBox_Correction_Lon.Text);
        }

        private void LoadHeightDialog_Shown(object sender, EventArgs e)
        {
            // Shows the static corrections kept from earlier loads; the TextChanged handler then
            // writes the same values back.
            textBox_Correction_Lat.Text = Correction_Lat.ToString();
            textBox_Correction_Lon.Text = Correction_Lon.ToString();
            checkBox_ShowColorHeights.Checked = Form1.F1.ShowColorHeights;
        }

        private void bBuildLOLA_Click(object sender, EventArgs e)
        {
            // The bar maximum is the estimate from chkFiles_SelectedIndexChanged, cast to int.
            progress_line.Maximum = (int)Total_pts_finally;  progress_line.Value = 0;
            progress_line.Visible = true;
            string sel_files = "";
            // Gather all the checked files:
            for (int i = 0; i < chkFiles.CheckedItems.Count; i++)
            {
                sel_files +=";"+chkFiles.CheckedItems[i];
            }
            // Two files give ";a.csv;b.csv", trimmed to "a.csv;b.csv" for LoadHeightsMap.
            if (sel_files != "" && sel_files[0] == ';') sel_files = sel_files.Substring(1);
            if (sel_files != "" && LoadHeightsMap(sel_files))
            {
                // Counts before and after duplicate removal, so a message appears only when points
                // were actually dropped.
                int cnt = 0;
                foreach (LOLA_square sq in LoadedListPoints)
                {
                    cnt += sq.Points_count;
                }
                remove_duplicated_points();
                int cnt2 = 0;
                foreach (LOLA_square sq in LoadedListPoints)
                {
                    cnt2 += sq.Points_count;
                }
                // Display options go to the main form only on success; the combo gives -1 when
                // nothing is selected.
                Form1.F1.ShowHeightsShape = cbLOLApoints.SelectedIndex;
                Form1.F1.ShowColorHeights = checkBox_ShowColorHeights.Checked;
                Form1.F1.ShowErrorHeights = checkBox_DiffToHypsoMap.Checked;
                if (cnt2 < cnt) MessageBox.Show(Translator.go("Загружено точек: ") + cnt.ToString() + Translator.go(", после чистки дубликатов осталось: ") + cnt2.ToString());
                // Setting DialogResult closes the modal dialog with OK.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else if (sel_files != "") LoadedListPoints = Form1.F1.HeightsMap; // при ошибке остаются прежние точки, диалог не закрывается
            else MessageBox.Show(Translator.go("Нет отмеченных файлов для загрузки"));
            progress_line.Visible = false;
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            if (saveParamsDlg.ShowDialog() == DialogResult.OK)
            {
                StreamWriter SW = new StreamWriter(saveParamsDlg.FileName);
                Save_to_stream(SW);
                SW.Close();
            }
       }
        /// <summary>
        /// One value per line, each followed by a label in parentheses. Load_from_stream reads them
        /// back in this exact order, so adding or moving a line breaks older files. The measurement
        /// flags become one string with the digit or '0': only 1 and 3 checked gives "10300".
        /// </summary>
        public void Save_to_stream(StreamWriter sw)
        {
            sw.WriteLine("LOLA open dialog parameters");
            sw.WriteLine(chkCorrectSphere.Checked ? "1(учитывать шарообразность)" : "0(не учитывать шарообразность)");
            sw.WriteLine(Planet_Radius.Text+"(радиус планеты)");
            sw.WriteLine((this.use1.Checked ? "1" : "0")
                        + (this.use2.Checked ? "2" : "0")
                        + (this.use3.Checked ? "3" : "0")
                        + (this.use4.Checked ? "4" : "0")
                        + (this.use5.Checked ? "5" : "0")
                        + "(учитывать измерения с номером)");
            sw.WriteLine(Lat_View.Text+"(широта наблюдателя)");
            sw.WriteLine(Lon_View.Text+"(долгота наблюдателя)");
            sw.WriteLine(checkBox_Exact_Projection_Function.Checked ? "1(точное проектирование)" : "0(приближенное проектирование)");
            sw.WriteLine(Height_View.Text+"(высота в точке наблюдения)");
            sw.WriteLine(Add_Height_View.Text+"(добавка к высоте наблюдения)");
            sw.WriteLine(checkBox_DiffToHypsoMap.Checked ? "1(отображать разницу с гипсометрической картой)":"0");
            sw.WriteLine(checkBox_ShowColorHeights.Checked ? "1(кодировать высоту цветом)" : "0");
            sw.WriteLine(chkRestrictWithMap.Checked ? "1(ограничиться картой)" : "0");
            sw.WriteLine(ckRandomly.Checked ? "1(случайное прореживание)" : "0");
            sw.WriteLine(textBox_frequency.Text+"(прореживание)");
            sw.WriteLine(cbLOLApoints.SelectedIndex.ToString()+"(способ отображения)");
            sw.WriteLine(textBox_Correction_Lat.Text+"(коррекция широты)");
            sw.WriteLine(textBox_Correction_Lon.Text+"(коррекция долготы)");
        }
        /// <summary>
        /// True only if the line starts with '1'; a missing line counts as false.
        /// </summary>
        private bool read_bool(StreamReader sr)
        {
            string sl=sr.ReadLine() ?? "";
            if (sl != "" && sl[0] == '1') return true;
            else return false;
        }
        /// <summary>
        /// Returns the text before the first '(' , so "1737400(радиус планеты)" gives "1737400"; a
        /// value containing '(' is cut there, and a missing line gives "".
        /// </summary>
        private string read_text(StreamReader sr)
        {
            string sl = sr.ReadLine() ?? "";
            string[] parts = sl.Split('(');
            return parts[0];
        }
        /// <summary>
        /// A missing line or a non-numeric value both end in the catch and give 0.
        /// </summary>
        private int read_int(StreamReader sr)
        {
            string sl = sr.ReadLine();
            try
            {
                string[] parts = sl.Split('(');
                return Convert.ToInt32(parts[0]);
            }
            catch { return 0; }
        }
        /// <summary>
        /// Load_from_stream closes the reader itself.
        /// </summary>
        private void bLoad_Click(object sender, EventArgs e)
        {
            if (openParamsDlg.ShowDialog() == DialogResult.OK)
            {
                StreamReader SR = new StreamReader(openParamsDlg.FileName);
                Load_from_stream(SR);
            }
        }
        /// <summary>
        /// Stops without changing anything on a wrong header; the stream is closed on every path.
        /// Setting the correction and frequency boxes fires their TextChanged handlers, which
        /// update the static corrections and the point estimate.
        /// </summary>
        public void Load_from_stream(StreamReader sr)
        {
                try
                {
                    if (sr.ReadLine() != "LOLA open dialog parameters")
                    {
                        MessageBox.Show("Это не файл параметров этого диалога!");
                        return;
                    }
                    chkCorrectSphere.Checked = read_bool(sr);
                    Planet_Radius.Text = read_text(sr);
                    string a = read_text(sr);
                    // '0' placeholders never match, so each checkbox is set only by its own digit.
                    this.use1.Checked = a.IndexOf('1')>=0;
                    this.use2.Checked = a.IndexOf('2')>=0;
                    this.use3.Checked = a.IndexOf('3')>=0;
                    this.use4.Checked = a.IndexOf('4')>=0;
                    this.use5.Checked = a.IndexOf('5')>=0;
                    Lat_View.Text = read_text(sr);
                    Lon_View.Text = read_text(sr);
                    checkBox_Exact_Projection_Function.Checked = read_bool(sr);
                    Height_View.Text = read_text(sr);
                    Add_Height_View.Text = read_text(sr);
                    checkBox_DiffToHypsoMap.Checked = read_bool(sr);
                    checkBox_ShowColorHeights.Checked = read_bool(sr);
                    chkRestrictWithMap.Checked = read_bool(sr);
                    ckRandomly.Checked = read_bool(sr);
                    textBox_frequency.Text = read_text(sr);
                    cbLOLApoints.SelectedIndex = read_int(sr);
                    textBox_Correction_Lat.Text = read_text(sr);
                    textBox_Correction_Lon.Text = read_text(sr);
                }
                finally
                {
                    sr.Close();
                }
        }
 
        private void bUseAll_Click(object sender, EventArgs e)
        {
            use1.Checked = true; use2.Checked = true; use3.Checked = true; use4.Checked = true; use5.Checked = true;
        }

        /// <summary>
        /// Estimates rows at 70 bytes each minus one header row: a 7,000,000-byte file counts
        /// 99,999. The frequency box is also wired here, and the decimated total divides by at
        /// least 1. The build button is enabled only for a positive total.
        /// </summary>
        private void chkFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            long total = 0;
            for (int i = 0; i < chkFiles.CheckedItems.Count; i++)
            {
                FileInfo FI = new FileInfo(chkFiles.CheckedItems[i].ToString());
                total += FI.Length / 70 - 1;
            }
            bBuildLOLA.Enabled = total > 0;

            Total_pts_finally = (long)(total /Math.Max(1, Form1.ConvertToDouble(textBox_frequency.Text)));
            lb_CountPt.Text = Translator.go("Всего точек в отмеченных файлах: ") + total.ToString() + Translator.go(", с учётом прореживания: ") + Total_pts_finally.ToString() ;
        }
        // Click button "Input by travel map"
        private void b_by_TravelMap_Click(object sender, EventArgs e)
        {
            // One TravelMap instance is kept and reused between calls; on OK its corrections go
            // into the text boxes, and TextChanged copies them into the statics.
            if (TravelMap.tMap == null) TravelMap.tMap = new TravelMap();
            if (TravelMap.tMap.ShowDialog() == DialogResult.OK)
            {
                textBox_Correction_Lat.Text = TravelMap.tMap.Traverse_pt_correction_Lat().ToString();
                textBox_Correction_Lon.Text = TravelMap.tMap.Traverse_pt_correction_Lon().ToString();
            }
        }

        private void LoadLOLADialog_Load(object sender, EventArgs e)
        {
            // Translates the form and all four file dialogs under one shared key.
            Translator.Translate_form(this, "Load LOLA points");
            Translator.Translate_file_dialog(openFileDialog1, "Load LOLA points");
            Translator.Translate_file_dialog(openParamsDlg, "Load LOLA points");
            Translator.Translate_file_dialog(saveFileDialog_params, "Load LOLA points");
            Translator.Translate_file_dialog(saveParamsDlg, "Load LOLA points");           
        }

        private void chk_Use_display_lists_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the option off frees the lists of the squares now shown; turning it on frees
            // nothing.
            Use_display_lists = chk_Use_display_lists.Checked;
            if (!Use_display_lists)
            {
                // Clear display lists
                for (int i = 0; i < Form1.F1.HeightsMap.Count; i++)
                {
                    Form1.F1.HeightsMap[i].Clear_display_list();
                }
            }
        }
        private void txt_Nmax_pts_in_mem_TextChanged(object sender, EventArgs e)
        {
            // The value is truncated to whole millions, and anything below 1, such as 0.5, becomes
            // 100. It takes effect at the next square creation or promotion.
            Max_points_in_memory = (int)Form1.ConvertToDouble(txt_Nmax_pts_in_mem.Text);
            if (Max_points_in_memory < 1) Max_points_in_memory = 100; // The default number
        }

        /// <summary>
        /// Standard disposal of designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The correction boxes' TextChanged is wired to btApplyCorrections_Click,
        /// textBox_frequency's TextChanged to chkFiles_SelectedIndexChanged, and the build button
        /// starts disabled until files are counted.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadLOLADialog));
            this.button1 = new System.Windows.Forms.Button();
            this.chkCorrectSphere = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Planet_Radius = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cbLOLApoints = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.button_fromK = new System.Windows.Forms.Button();
            this.checkBox_ShowColorHeights = new System.Windows.Forms.CheckBox();
            this.checkBox_DiffToHypsoMap = new System.Windows.Forms.CheckBox();
            this.checkBox_Exact_Projection_Function = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.Add_Height_View = new System.Windows.Forms.TextBox();
            this.Height_View = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Lon_View = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Lat_View = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.textBox_opacity = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.button5 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.Pos_View_Y = new System.Windows.Forms.TextBox();
            this.Map_Height = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.Pos_View_X = new System.Windows.Forms.TextBox();
            this.Map_Width = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.Lat_Down = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.Lat_Up = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.Lon_Right = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Lon_Left = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.b_by_TravelMap = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox_Correction_Lon = new System.Windows.Forms.TextBox();
            this.textBox_Correction_Lat = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.ckRandomly = new System.Windows.Forms.CheckBox();
            this.textBox_frequency = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label13 = new System.Windows.Forms.Label();
            this.chkRestrictWithMap = new System.Windows.Forms.CheckBox();
            this.saveFileDialog_params = new System.Windows.Forms.SaveFileDialog();
            this.openParamsDlg = new System.Windows.Forms.OpenFileDialog();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabParams = new System.Windows.Forms.TabPage();
            this.bUseAll = new System.Windows.Forms.Button();
            this.use5 = new System.Windows.Forms.CheckBox();
            this.use4 = new System.Windows.Forms.CheckBox();
            this.use3 = new System.Windows.Forms.CheckBox();
            this.use2 = new System.Windows.Forms.CheckBox();
            this.use1 = new System.Windows.Forms.CheckBox();
            this.bLoad = new System.Windows.Forms.Button();
            this.bSave = new System.Windows.Forms.Button();
            this.tabArrays = new System.Windows.Forms.TabPage();
            this.lb_CountPt = new System.Windows.Forms.Label();
            this.chkFiles = new System.Windows.Forms.CheckedListBox();
            this.bBuildLOLA = new System.Windows.Forms.Button();
            this.saveParamsDlg = new System.Windows.Forms.SaveFileDialog();
            this.progress_line = new System.Windows.Forms.ProgressBar();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.chk_Use_display_lists = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_Nmax_pts_in_mem = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabParams.SuspendLayout();
            this.tabArrays.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 7);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(712, 27);
            this.button1.TabIndex = 0;
            this.button1.Text = "Выбрать массивы отметок высот в формате csv и построить 3D-модель";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chkCorrectSphere
            // 
            this.chkCorrectSphere.AutoSize = true;
            this.chkCorrectSphere.Checked = true;
            this.chkCorrectSphere.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCorrectSphere.Location = new System.Drawing.Point(13, 16);
            this.chkCorrectSphere.Name = "chkCorrectSphere";
            this.chkCorrectSphere.Size = new System.Drawing.Size(274, 21);
            this.chkCorrectSphere.TabIndex = 1;
            this.chkCorrectSphere.Text = "Учитывать шарообразность планеты";
            this.chkCorrectSphere.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Радиус планеты (метры):";
            // 
            // Planet_Radius
            // 
            this.Planet_Radius.Location = new System.Drawing.Point(277, 39);
            this.Planet_Radius.Name = "Planet_Radius";
            this.Planet_Radius.Size = new System.Drawing.Size(205, 23);
            this.Planet_Radius.TabIndex = 3;
            this.Planet_Radius.Text = "1737400";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(9, 107);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(711, 221);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cbLOLApoints);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.button_fromK);
            this.tabPage1.Controls.Add(this.checkBox_ShowColorHeights);
            this.tabPage1.Controls.Add(this.checkBox_DiffToHypsoMap);
            this.tabPage1.Controls.Add(this.checkBox_Exact_Projection_Function);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.Add_Height_View);
            this.tabPage1.Controls.Add(this.Height_View);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.Lon_View);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.Lat_View);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(703, 192);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Задать координаты наблюдателя непосредственно:";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cbLOLApoints
            // 
            this.cbLOLApoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLOLApoints.FormattingEnabled = true;
            this.cbLOLApoints.Items.AddRange(new object[] {
            "Треугольники высотой 100 м, с основанием 50 м",
            "Линии (перевёрнутое T, 100 x 50 м)",
            "Горизонтальные квадраты (50 x 50 м)"});
            this.cbLOLApoints.Location = new System.Drawing.Point(314, 163);
            this.cbLOLApoints.Name = "cbLOLApoints";
            this.cbLOLApoints.Size = new System.Drawing.Size(379, 24);
            this.cbLOLApoints.TabIndex = 12;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(311, 143);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(220, 17);
            this.label19.TabIndex = 11;
            this.label19.Text = "Способ отображения (CTRL+H):";
            // 
            // button_fromK
            // 
            this.button_fromK.Location = new System.Drawing.Point(597, 11);
            this.button_fromK.Name = "button_fromK";
            this.button_fromK.Size = new System.Drawing.Size(96, 72);
            this.button_fromK.TabIndex = 10;
            this.button_fromK.Text = "Взять из каркасной карты";
            this.button_fromK.UseVisualStyleBackColor = true;
            this.button_fromK.Click += new System.EventHandler(this.button_fromK_Click);
            // 
            // checkBox_ShowColorHeights
            // 
            this.checkBox_ShowColorHeights.AutoSize = true;
            this.checkBox_ShowColorHeights.Location = new System.Drawing.Point(16, 162);
            this.checkBox_ShowColorHeights.Name = "checkBox_ShowColorHeights";
            this.checkBox_ShowColorHeights.Size = new System.Drawing.Size(277, 21);
            this.checkBox_ShowColorHeights.TabIndex = 9;
            this.checkBox_ShowColorHeights.Text = "Кодировать высоту цветом (SHIFT+H)";
            this.checkBox_ShowColorHeights.UseVisualStyleBackColor = true;
            // 
            // checkBox_DiffToHypsoMap
            // 
            this.checkBox_DiffToHypsoMap.AutoSize = true;
            this.checkBox_DiffToHypsoMap.Location = new System.Drawing.Point(16, 135);
            this.checkBox_DiffToHypsoMap.Name = "checkBox_DiffToHypsoMap";
            this.checkBox_DiffToHypsoMap.Size = new System.Drawing.Size(227, 21);
            this.checkBox_DiffToHypsoMap.TabIndex = 8;
            this.checkBox_DiffToHypsoMap.Text = "Отображать разницу с картой";
            this.checkBox_DiffToHypsoMap.UseVisualStyleBackColor = true;
            // 
            // checkBox_Exact_Projection_Function
            // 
            this.checkBox_Exact_Projection_Function.AutoSize = true;
            this.checkBox_Exact_Projection_Function.Checked = true;
            this.checkBox_Exact_Projection_Function.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Exact_Projection_Function.Location = new System.Drawing.Point(17, 84);
            this.checkBox_Exact_Projection_Function.Name = "checkBox_Exact_Projection_Function";
            this.checkBox_Exact_Projection_Function.Size = new System.Drawing.Size(250, 21);
            this.checkBox_Exact_Projection_Function.TabIndex = 7;
            this.checkBox_Exact_Projection_Function.Text = "Точная функция проектирования";
            this.checkBox_Exact_Projection_Function.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(431, 11);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(160, 72);
            this.button2.TabIndex = 6;
            this.button2.Text = "Выбрать массив и найти высоту в ближайшей точке";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Add_Height_View
            // 
            this.Add_Height_View.Location = new System.Drawing.Point(570, 118);
            this.Add_Height_View.Name = "Add_Height_View";
            this.Add_Height_View.Size = new System.Drawing.Size(123, 23);
            this.Add_Height_View.TabIndex = 5;
            this.Add_Height_View.Text = "1,5";
            // 
            // Height_View
            // 
            this.Height_View.Location = new System.Drawing.Point(570, 89);
            this.Height_View.Name = "Height_View";
            this.Height_View.Size = new System.Drawing.Size(123, 23);
            this.Height_View.TabIndex = 5;
            this.Height_View.Text = "-3760,15";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(340, 89);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(217, 17);
            this.label15.TabIndex = 4;
            this.label15.Text = "Добавка к высоте наблюдения:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(176, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(381, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "Высота в точке наблюдения (м, относительно радиуса):";
            // 
            // Lon_View
            // 
            this.Lon_View.Location = new System.Drawing.Point(285, 43);
            this.Lon_View.Name = "Lon_View";
            this.Lon_View.Size = new System.Drawing.Size(140, 23);
            this.Lon_View.TabIndex = 3;
            this.Lon_View.Text = "-8,654343200875";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(229, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Долгота (0..180 в.д. -0..-180 з.д.):";
            // 
            // Lat_View
            // 
            this.Lat_View.Location = new System.Drawing.Point(285, 9);
            this.Lat_View.Name = "Lat_View";
            this.Lat_View.Size = new System.Drawing.Size(140, 23);
            this.Lat_View.TabIndex = 1;
            this.Lat_View.Text = "21,18675432";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(222, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Широта (-90 - ю.ш. ... +90 - с.ш.):";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.textBox_opacity);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Controls.Add(this.button5);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.Pos_View_Y);
            this.tabPage2.Controls.Add(this.Map_Height);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.Pos_View_X);
            this.tabPage2.Controls.Add(this.Map_Width);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.Lat_Down);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.Lat_Up);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.Lon_Right);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.Lon_Left);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(703, 192);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Через проекцию на карту:";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // textBox_opacity
            // 
            this.textBox_opacity.Location = new System.Drawing.Point(279, 145);
            this.textBox_opacity.Name = "textBox_opacity";
            this.textBox_opacity.Size = new System.Drawing.Size(77, 23);
            this.textBox_opacity.TabIndex = 29;
            this.textBox_opacity.Text = "0,15";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(11, 151);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(157, 17);
            this.label16.TabIndex = 28;
            this.label16.Text = "Непрозрачность (0-1):";
            // 
            // button4
            // 
            this.button4.ImageIndex = 1;
            this.button4.ImageList = this.imageList1;
            this.button4.Location = new System.Drawing.Point(649, 9);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(49, 47);
            this.button4.TabIndex = 15;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "disk04.ico");
            this.imageList1.Images.SetKeyName(1, "3dfold~4.ico");
            // 
            // button5
            // 
            this.button5.ImageIndex = 0;
            this.button5.ImageList = this.imageList1;
            this.button5.Location = new System.Drawing.Point(596, 9);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(47, 47);
            this.button5.TabIndex = 14;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(529, 89);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(156, 62);
            this.button3.TabIndex = 13;
            this.button3.Text = "Пересчитать координаты в планетарные";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 122);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(280, 17);
            this.label11.TabIndex = 12;
            this.label11.Text = "Позиция наблюдателя в карте (пикс.), X:";
            // 
            // Pos_View_Y
            // 
            this.Pos_View_Y.Location = new System.Drawing.Point(457, 121);
            this.Pos_View_Y.Name = "Pos_View_Y";
            this.Pos_View_Y.Size = new System.Drawing.Size(64, 23);
            this.Pos_View_Y.TabIndex = 11;
            this.Pos_View_Y.Text = "1650";
            // 
            // Map_Height
            // 
            this.Map_Height.Location = new System.Drawing.Point(439, 92);
            this.Map_Height.Name = "Map_Height";
            this.Map_Height.Size = new System.Drawing.Size(82, 23);
            this.Map_Height.TabIndex = 11;
            this.Map_Height.Text = "2400";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(430, 124);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(21, 17);
            this.label12.TabIndex = 10;
            this.label12.Text = "Y:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(372, 95);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 17);
            this.label10.TabIndex = 10;
            this.label10.Text = "Высота:";
            // 
            // Pos_View_X
            // 
            this.Pos_View_X.Location = new System.Drawing.Point(366, 121);
            this.Pos_View_X.Name = "Pos_View_X";
            this.Pos_View_X.Size = new System.Drawing.Size(65, 23);
            this.Pos_View_X.TabIndex = 9;
            this.Pos_View_X.Text = "1200";
            // 
            // Map_Width
            // 
            this.Map_Width.Location = new System.Drawing.Point(291, 92);
            this.Map_Width.Name = "Map_Width";
            this.Map_Width.Size = new System.Drawing.Size(65, 23);
            this.Map_Width.TabIndex = 9;
            this.Map_Width.Text = "2500";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 95);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(222, 17);
            this.label9.TabIndex = 8;
            this.label9.Text = "Размеры карты (пикс.), Ширина:";
            // 
            // Lat_Down
            // 
            this.Lat_Down.Location = new System.Drawing.Point(478, 48);
            this.Lat_Down.Name = "Lat_Down";
            this.Lat_Down.Size = new System.Drawing.Size(112, 23);
            this.Lat_Down.TabIndex = 7;
            this.Lat_Down.Text = "-10,6";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(330, 51);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 17);
            this.label8.TabIndex = 6;
            this.label8.Text = "Широта снизу:";
            // 
            // Lat_Up
            // 
            this.Lat_Up.Location = new System.Drawing.Point(164, 49);
            this.Lat_Up.Name = "Lat_Up";
            this.Lat_Up.Size = new System.Drawing.Size(136, 23);
            this.Lat_Up.TabIndex = 5;
            this.Lat_Up.Text = "-8 5'";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(109, 17);
            this.label7.TabIndex = 4;
            this.label7.Text = "Широта сверху:";
            // 
            // Lon_Right
            // 
            this.Lon_Right.Location = new System.Drawing.Point(478, 9);
            this.Lon_Right.Name = "Lon_Right";
            this.Lon_Right.Size = new System.Drawing.Size(112, 23);
            this.Lon_Right.TabIndex = 3;
            this.Lon_Right.Text = "31,4";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(316, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 17);
            this.label6.TabIndex = 2;
            this.label6.Text = "Долгота справа:";
            // 
            // Lon_Left
            // 
            this.Lon_Left.Location = new System.Drawing.Point(164, 12);
            this.Lon_Left.Name = "Lon_Left";
            this.Lon_Left.Size = new System.Drawing.Size(137, 23);
            this.Lon_Left.TabIndex = 1;
            this.Lon_Left.Text = "30 1'";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(109, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "Долгота слева:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.b_by_TravelMap);
            this.tabPage3.Controls.Add(this.label21);
            this.tabPage3.Controls.Add(this.label20);
            this.tabPage3.Controls.Add(this.textBox_Correction_Lon);
            this.tabPage3.Controls.Add(this.textBox_Correction_Lat);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(703, 192);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Коррекция";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // b_by_TravelMap
            // 
            this.b_by_TravelMap.Location = new System.Drawing.Point(25, 92);
            this.b_by_TravelMap.Name = "b_by_TravelMap";
            this.b_by_TravelMap.Size = new System.Drawing.Size(239, 75);
            this.b_by_TravelMap.TabIndex = 4;
            this.b_by_TravelMap.Text = "Указать положение на карте передвижений";
            this.b_by_TravelMap.UseVisualStyleBackColor = true;
            this.b_by_TravelMap.Click += new System.EventHandler(this.b_by_TravelMap_Click);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(284, 47);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(409, 23);
            this.label21.TabIndex = 3;
            this.label21.Text = "Требуется перезагрузка и перестроение 3D-модели.";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(284, 13);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(409, 23);
            this.label20.TabIndex = 3;
            this.label20.Text = "Смещение в метрах от заданных координат наблюдателя.";
            // 
            // textBox_Correction_Lon
            // 
            this.textBox_Correction_Lon.Location = new System.Drawing.Point(153, 47);
            this.textBox_Correction_Lon.Name = "textBox_Correction_Lon";
            this.textBox_Correction_Lon.Size = new System.Drawing.Size(112, 23);
            this.textBox_Correction_Lon.TabIndex = 1;
            this.textBox_Correction_Lon.TextChanged += new System.EventHandler(this.btApplyCorrections_Click);
            // 
            // textBox_Correction_Lat
            // 
            this.textBox_Correction_Lat.Location = new System.Drawing.Point(153, 13);
            this.textBox_Correction_Lat.Name = "textBox_Correction_Lat";
            this.textBox_Correction_Lat.Size = new System.Drawing.Size(114, 23);
            this.textBox_Correction_Lat.TabIndex = 1;
            this.textBox_Correction_Lat.TextChanged += new System.EventHandler(this.btApplyCorrections_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(20, 49);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(82, 17);
            this.label18.TabIndex = 0;
            this.label18.Text = "По долготе";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(20, 15);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(80, 17);
            this.label17.TabIndex = 0;
            this.label17.Text = "По широте";
            // 
            // ckRandomly
            // 
            this.ckRandomly.AutoSize = true;
            this.ckRandomly.Checked = true;
            this.ckRandomly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckRandomly.Location = new System.Drawing.Point(316, 383);
            this.ckRandomly.Name = "ckRandomly";
            this.ckRandomly.Size = new System.Drawing.Size(91, 21);
            this.ckRandomly.TabIndex = 11;
            this.ckRandomly.Text = "Случайно";
            this.ckRandomly.UseVisualStyleBackColor = true;
            // 
            // textBox_frequency
            // 
            this.textBox_frequency.Location = new System.Drawing.Point(268, 411);
            this.textBox_frequency.Name = "textBox_frequency";
            this.textBox_frequency.Size = new System.Drawing.Size(123, 23);
            this.textBox_frequency.TabIndex = 8;
            this.textBox_frequency.TextChanged += new System.EventHandler(this.chkFiles_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(10, 414);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(252, 20);
            this.label14.TabIndex = 5;
            this.label14.Text = "Прореживание, через:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "csv";
            this.openFileDialog1.Filter = "Файл измерений высот(.csv)|*.csv";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Выберите файл измерений высоты (.csv)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(11, 75);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(253, 17);
            this.label13.TabIndex = 5;
            this.label13.Text = "Использовать измерения с номером:";
            // 
            // chkRestrictWithMap
            // 
            this.chkRestrictWithMap.AutoSize = true;
            this.chkRestrictWithMap.Location = new System.Drawing.Point(12, 386);
            this.chkRestrictWithMap.Name = "chkRestrictWithMap";
            this.chkRestrictWithMap.Size = new System.Drawing.Size(284, 21);
            this.chkRestrictWithMap.TabIndex = 7;
            this.chkRestrictWithMap.Text = "Ограничиться прямоугольником карты";
            this.chkRestrictWithMap.UseVisualStyleBackColor = true;
            // 
            // saveFileDialog_params
            // 
            this.saveFileDialog_params.DefaultExt = "txt";
            this.saveFileDialog_params.FileName = "save";
            this.saveFileDialog_params.Filter = "txt|.txt";
            // 
            // openParamsDlg
            // 
            this.openParamsDlg.DefaultExt = "txt";
            this.openParamsDlg.Filter = "txt|*.txt";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabParams);
            this.tabControl2.Controls.Add(this.tabArrays);
            this.tabControl2.Location = new System.Drawing.Point(12, 12);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(734, 368);
            this.tabControl2.TabIndex = 8;
            // 
            // tabParams
            // 
            this.tabParams.Controls.Add(this.bUseAll);
            this.tabParams.Controls.Add(this.use5);
            this.tabParams.Controls.Add(this.use4);
            this.tabParams.Controls.Add(this.use3);
            this.tabParams.Controls.Add(this.use2);
            this.tabParams.Controls.Add(this.use1);
            this.tabParams.Controls.Add(this.bLoad);
            this.tabParams.Controls.Add(this.bSave);
            this.tabParams.Controls.Add(this.ckRandomly);
            this.tabParams.Controls.Add(this.chkCorrectSphere);
            this.tabParams.Controls.Add(this.tabControl1);
            this.tabParams.Controls.Add(this.label1);
            this.tabParams.Controls.Add(this.label13);
            this.tabParams.Controls.Add(this.Planet_Radius);
            this.tabParams.Location = new System.Drawing.Point(4, 25);
            this.tabParams.Name = "tabParams";
            this.tabParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabParams.Size = new System.Drawing.Size(726, 339);
            this.tabParams.TabIndex = 0;
            this.tabParams.Text = "Параметры";
            this.tabParams.UseVisualStyleBackColor = true;
            // 
            // bUseAll
            // 
            this.bUseAll.Location = new System.Drawing.Point(490, 75);
            this.bUseAll.Name = "bUseAll";
            this.bUseAll.Size = new System.Drawing.Size(54, 26);
            this.bUseAll.TabIndex = 29;
            this.bUseAll.Text = "все";
            this.bUseAll.UseVisualStyleBackColor = true;
            this.bUseAll.Click += new System.EventHandler(this.bUseAll_Click);
            // 
            // use5
            // 
            this.use5.AutoSize = true;
            this.use5.Checked = true;
            this.use5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.use5.Location = new System.Drawing.Point(438, 75);
            this.use5.Name = "use5";
            this.use5.Size = new System.Drawing.Size(35, 21);
            this.use5.TabIndex = 28;
            this.use5.Text = "5";
            this.use5.UseVisualStyleBackColor = true;
            // 
            // use4
            // 
            this.use4.AutoSize = true;
            this.use4.Checked = true;
            this.use4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.use4.Location = new System.Drawing.Point(397, 75);
            this.use4.Name = "use4";
            this.use4.Size = new System.Drawing.Size(35, 21);
            this.use4.TabIndex = 28;
            this.use4.Text = "4";
            this.use4.UseVisualStyleBackColor = true;
            // 
            // use3
            // 
            this.use3.AutoSize = true;
            this.use3.Checked = true;
            this.use3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.use3.Location = new System.Drawing.Point(356, 75);
            this.use3.Name = "use3";
            this.use3.Size = new System.Drawing.Size(35, 21);
            this.use3.TabIndex = 28;
            this.use3.Text = "3";
            this.use3.UseVisualStyleBackColor = true;
            // 
            // use2
            // 
            this.use2.AutoSize = true;
            this.use2.Checked = true;
            this.use2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.use2.Location = new System.Drawing.Point(316, 75);
            this.use2.Name = "use2";
            this.use2.Size = new System.Drawing.Size(35, 21);
            this.use2.TabIndex = 28;
            this.use2.Text = "2";
            this.use2.UseVisualStyleBackColor = true;
            // 
            // use1
            // 
            this.use1.AutoSize = true;
            this.use1.Checked = true;
            this.use1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.use1.Location = new System.Drawing.Point(275, 74);
            this.use1.Name = "use1";
            this.use1.Size = new System.Drawing.Size(35, 21);
            this.use1.TabIndex = 28;
            this.use1.Text = "1";
            this.use1.UseVisualStyleBackColor = true;
            // 
            // bLoad
            // 
            this.bLoad.ImageIndex = 1;
            this.bLoad.ImageList = this.imageList1;
            this.bLoad.Location = new System.Drawing.Point(604, 15);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new System.Drawing.Size(49, 47);
            this.bLoad.TabIndex = 27;
            this.bLoad.UseVisualStyleBackColor = true;
            this.bLoad.Click += new System.EventHandler(this.bLoad_Click);
            // 
            // bSave
            // 
            this.bSave.ImageIndex = 0;
            this.bSave.ImageList = this.imageList1;
            this.bSave.Location = new System.Drawing.Point(659, 15);
            this.bSave.Name = "bSave";
            this.bSave.Size = new System.Drawing.Size(47, 47);
            this.bSave.TabIndex = 26;
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // tabArrays
            // 
            this.tabArrays.Controls.Add(this.lb_CountPt);
            this.tabArrays.Controls.Add(this.chkFiles);
            this.tabArrays.Controls.Add(this.button1);
            this.tabArrays.Location = new System.Drawing.Point(4, 25);
            this.tabArrays.Name = "tabArrays";
            this.tabArrays.Padding = new System.Windows.Forms.Padding(3);
            this.tabArrays.Size = new System.Drawing.Size(726, 339);
            this.tabArrays.TabIndex = 1;
            this.tabArrays.Text = "Массивы и загрузка";
            this.tabArrays.UseVisualStyleBackColor = true;
            // 
            // lb_CountPt
            // 
            this.lb_CountPt.AutoSize = true;
            this.lb_CountPt.Location = new System.Drawing.Point(12, 309);
            this.lb_CountPt.Name = "lb_CountPt";
            this.lb_CountPt.Size = new System.Drawing.Size(313, 17);
            this.lb_CountPt.TabIndex = 2;
            this.lb_CountPt.Text = "Выделено точек:       С учётом прореживания:";
            // 
            // chkFiles
            // 
            this.chkFiles.CheckOnClick = true;
            this.chkFiles.FormattingEnabled = true;
            this.chkFiles.Location = new System.Drawing.Point(11, 44);
            this.chkFiles.Name = "chkFiles";
            this.chkFiles.Size = new System.Drawing.Size(710, 256);
            this.chkFiles.TabIndex = 1;
            this.chkFiles.SelectedIndexChanged += new System.EventHandler(this.chkFiles_SelectedIndexChanged);
            // 
            // bBuildLOLA
            // 
            this.bBuildLOLA.Enabled = false;
            this.bBuildLOLA.Location = new System.Drawing.Point(558, 386);
            this.bBuildLOLA.Name = "bBuildLOLA";
            this.bBuildLOLA.Size = new System.Drawing.Size(188, 51);
            this.bBuildLOLA.TabIndex = 2;
            this.bBuildLOLA.Text = "Построить 3D-модель";
            this.bBuildLOLA.UseVisualStyleBackColor = true;
            this.bBuildLOLA.Click += new System.EventHandler(this.bBuildLOLA_Click);
            // 
            // saveParamsDlg
            // 
            this.saveParamsDlg.DefaultExt = "txt";
            this.saveParamsDlg.Filter = "Параметры диалога в txt file|*.txt";
            // 
            // progress_line
            // 
            this.progress_line.Location = new System.Drawing.Point(8, 443);
            this.progress_line.Name = "progress_line";
            this.progress_line.Size = new System.Drawing.Size(737, 24);
            this.progress_line.TabIndex = 9;
            this.progress_line.Visible = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.txt_Nmax_pts_in_mem);
            this.tabPage4.Controls.Add(this.label22);
            this.tabPage4.Controls.Add(this.chk_Use_display_lists);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(703, 192);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Параметры";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // chk_Use_display_lists
            // 
            this.chk_Use_display_lists.AutoSize = true;
            this.chk_Use_display_lists.Checked = true;
            this.chk_Use_display_lists.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Use_display_lists.Location = new System.Drawing.Point(13, 13);
            this.chk_Use_display_lists.Name = "chk_Use_display_lists";
            this.chk_Use_display_lists.Size = new System.Drawing.Size(323, 21);
            this.chk_Use_display_lists.TabIndex = 0;
            this.chk_Use_display_lists.Text = "Использовать дисплейные списки (быстрее)";
            this.chk_Use_display_lists.UseVisualStyleBackColor = true;
            this.chk_Use_display_lists.CheckedChanged += new System.EventHandler(this.chk_Use_display_lists_CheckedChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 45);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(362, 17);
            this.label22.TabIndex = 1;
            this.label22.Text = "Максимум точек в памяти одновременно (млн. штук):";
            // 
            // txt_Nmax_pts_in_mem
            // 
            this.txt_Nmax_pts_in_mem.Location = new System.Drawing.Point(378, 45);
            this.txt_Nmax_pts_in_mem.Name = "txt_Nmax_pts_in_mem";
            this.txt_Nmax_pts_in_mem.Size = new System.Drawing.Size(94, 23);
            this.txt_Nmax_pts_in_mem.TabIndex = 2;
            this.txt_Nmax_pts_in_mem.Text = "5";
            this.txt_Nmax_pts_in_mem.TextChanged += new System.EventHandler(this.txt_Nmax_pts_in_mem_TextChanged);
            // 
            // LoadLOLADialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 470);
            this.Controls.Add(this.progress_line);
            this.Controls.Add(this.bBuildLOLA);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.chkRestrictWithMap);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.textBox_frequency);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LoadLOLADialog";
            this.Text = "Загрузка отметок высот";
            this.Load += new System.EventHandler(this.LoadLOLADialog_Load);
            this.Shown += new System.EventHandler(this.LoadHeightDialog_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabParams.ResumeLayout(false);
            this.tabParams.PerformLayout();
            this.tabArrays.ResumeLayout(false);
            this.tabArrays.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
