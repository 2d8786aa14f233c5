/*
 * Converts an ASCII elevation grid into two outputs written next to the input file: a CSV of
 * sampled points in longitude, latitude, topography layout, and one or more 24-bit PNG images that
 * pack each height into pixel colours. The grid's header lists NCOLS, NROWS, XLLCENTER, YLLCENTER,
 * CELLSIZE and NODATA_VALUE in that order. button1_Click reads the header line by line, then pulls
 * grid values through Read_number from the same reader. Only one row of values and the current
 * image chunk are held at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PanoPhoto
{
    public partial class ImportDEM : Form
    {
        public ImportDEM()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the next whitespace-separated token as a number: characters at or below space
        /// are skipped before a token and end it after one, so values may span lines or be
        /// separated by several blanks.
        /// </summary>
        private double Read_number(StreamReader sr)
        {
            string s = "";
            while (!sr.EndOfStream)
            {
                int b = sr.Read();
                if (b == -1) break;
                if (b <= ' ')
                {
                    if (s != "") break;
                    continue;
                }
                s += (char)b;
            }
            return Form1.ConvertToDouble(s);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StreamReader sr = new StreamReader(openFileDialog1.FileName);
                Bitmap BM = null;
                StreamWriter sw = null;
                try
                {
                    int Ncol = 1;
                    int Nrow = 1;
                    double X_LL_cent = 0;
                    double Y_LL_cent = 0;
                    double Pixel_size = 0.001;
                    double NODATA_VALUE = -9999;
                    progressBar1.Value = 0;
                    int I = 0;
                    while (!sr.EndOfStream)
                    {
                        string S_line = sr.ReadLine();
                        // Empty lines and lines starting with '/' are skipped and do not advance
                        // the header position I.
                        if ((S_line == "") || (S_line[0] == '/')) continue;
                        string[] mnr = S_line.Split(new char[] { ' ' }, 2);
                        I++;
                        // Each key must sit at its fixed position; a wrong first key shows a
                        // message and returns, later ones throw, and the finally block closes the
                        // files either way.
                        switch (I)
                        {
                            case 1: if ((mnr[0] != "NCOLS") || (mnr.Length < 2))
                                {
                                    MessageBox.Show("NCOLS must be the 1st in a header");
                                    return;
                                }
                                Ncol = Convert.ToInt32(mnr[1]);
                                break;
                            case 2: if ((mnr[0] != "NROWS") || (mnr.Length < 2)) throw new Exception("NROWS must be the 2nd in a header");
                                Nrow = Convert.ToInt32(mnr[1]);
                                break;
                            case 3: if ((mnr[0] != "XLLCENTER") || (mnr.Length < 2)) throw new Exception("XLLCENTER must be the 3rd in a header");
                                X_LL_cent = Form1.ConvertToDouble(mnr[1]);
                                break;
                            case 4: if ((mnr[0] != "YLLCENTER") || (mnr.Length < 2)) throw new Exception("YLLCENTER must be the 4th in a header");
                                Y_LL_cent = Form1.ConvertToDouble(mnr[1]);
                                break;
                            case 5: if ((mnr[0] != "CELLSIZE") || (mnr.Length < 2)) throw new Exception("CELLSIZE must be the 5th in a header");
                                Pixel_size = Form1.ConvertToDouble(mnr[1]);
                                break;
                            case 6: if ((mnr[0] != "NODATA_VALUE") || (mnr.Length < 2)) throw new Exception("NODATA_VALUE must be the 6th in a header");
                                NODATA_VALUE = Form1.ConvertToDouble(mnr[1]);
                                // The sixth header line starts the data phase: the CSV and first
                                // bitmap are set up and the whole grid is read here.
                                sw = new StreamWriter(openFileDialog1.FileName + ".LOLA-format.csv");
                                sw.WriteLine("Pt_Longitude, Pt_Latitude,topography ,Coordinated_Universal_Time  ,S");
                                int J = -1;
                                double[] delta = new double[Ncol];
                                progressBar1.Maximum = Nrow;
                                int Pos_P = 0;
                                int Sz = Nrow;
                                // Caps each image at 16,000,000 pixels, e.g. Ncol = 5000 and Nrow
                                // = 10000 give 3200-row chunks saved with suffixes _0, _3200,
                                // _6400 and _9600, the last holding 400 rows.
                                if (Sz > 16000000 / Ncol) Sz = 16000000 / Ncol;
                                BM = new Bitmap(Ncol, Sz, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                                System.Drawing.Imaging.BitmapData bd = BM.LockBits(new Rectangle(0, 0, Ncol, Sz), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                                long Tck = DateTime.Now.Ticks;
                                // Stops at end of input, after Nrow rows, or once the last chunk
                                // is saved and BM set to null.
                                while (!sr.EndOfStream && (BM != null) && (J + 1 < Nrow))
                                {
                                    J++;
                                    for (int i = 0; i < Ncol; i++) delta[i] = Read_number(sr);
                                    if ((J % 5) == 0)
                                    {// Output to LOLA format
                                        for (int i = 0; i < Ncol; i += 5)
                                        {
                                            if (delta[i] == NODATA_VALUE) continue;
                                            // Only every fifth row and column, minus NODATA cells,
                                            // reach the CSV; latitude counts from the bottom
                                            // because the first data row is the top of the grid,
                                            // and Replace forces a decimal point under comma
                                            // cultures.
                                            sw.WriteLine((X_LL_cent + i * Pixel_size).ToString().Replace(',', '.') + ", " + (Y_LL_cent + (Nrow - 1 - J) * Pixel_size).ToString().Replace(',', '.') + ", "
                                                + delta[i].ToString().Replace(',', '.') + ",2099-01-01T23:59:59.99999999,0");
                                        }
                                    }

                                    unsafe
                                    {
                                        // Rows are addressed relative to the chunk's first row
                                        // Pos_P, using Stride because bitmap rows can be padded
                                        // beyond 3 * Ncol bytes.
                                        byte* Data = (byte*)bd.Scan0 + bd.Stride * (J - Pos_P);
                                        for (int i = 0; i < Ncol; i++)
                                        {
                                            double Hgt = 0;
                                            double D = delta[i];
                                            if (D == NODATA_VALUE) Hgt = NODATA_VALUE;
                                            else Hgt = D;
                                            // NODATA cells become white; Format24bppRgb stores
                                            // bytes as blue, green, red.
                                            if (Hgt == NODATA_VALUE)
                                            {
                                                *Data++ = (byte)(255);
                                                *Data++ = (byte)(255);
                                                *Data++ = (byte)(255);
                                            }
                                            else
                                            {
                                                // The offset makes heights down to -9999
                                                // non-negative; blue is fixed at 100, green holds
                                                // the last two digits and red the hundreds, e.g.
                                                // 1234.7 gives 11233, so green 33 and red 112; red
                                                // fits a byte only for heights below 15601.
                                                Hgt += 9999;
                                                int iHgt = (int)Hgt;
                                                *Data++ = (byte)(100);
                                                *Data++ = (byte)(iHgt % 100);
                                                *Data++ = (byte)(iHgt / 100);
                                            }
                                        }
                                    }

                                    // Ticks are 100-nanosecond units, so the progress bar and
                                    // DoEvents message pumping run whenever at least 0.1 ms has
                                    // passed since the last refresh.
                                    if (((DateTime.Now.Ticks - Tck) >= 1000))
                                    {
                                        progressBar1.Value = Math.Min(J, progressBar1.Maximum);
                                        Application.DoEvents();
                                        Tck = DateTime.Now.Ticks;
                                    }
                                    // A full chunk in a multi-chunk grid is saved under its
                                    // starting row and the next one sized to the rows left; Sz of
                                    // zero means none remain.
                                    if (((J + 1 - Pos_P) >= Sz) && (Sz != Nrow))
                                    {
                                        BM.UnlockBits(bd);
                                        BM.Save(openFileDialog1.FileName + "_" + Pos_P.ToString() + ".png");
                                        BM.Dispose();
                                        Pos_P += Sz;
                                        Sz = Nrow - Pos_P;
                                        if (Sz > 16000000 / Ncol) Sz = 16000000 / Ncol;
                                        if (Sz > 0)
                                        {
                                            BM = new Bitmap(Ncol, Sz, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                                            bd = BM.LockBits(new Rectangle(0, 0, Ncol, Sz), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                                        }
                                        else
                                        {
                                            if (BM != null) BM.Dispose();
                                            BM = null;
                                        }
                                    }
                                }
                                sw.Close();

                                // Saves the chunk still open, such as the only image of a grid
                                // fitting one chunk or a chunk cut short by the input ending.
                                if (BM != null)
                                {
                                    BM.UnlockBits(bd);
                                    BM.Save(openFileDialog1.FileName + "_" + Pos_P.ToString() + ".png");
                                    BM.Dispose();
                                }
                                // On a form shown with ShowDialog, setting DialogResult closes it
                                // and returns OK.
                                DialogResult = DialogResult.OK;
                                break;
                        }
                    }
                }
                finally
                {
                    sr.Close();
                    if (sw != null) sw.Close();
                    if (BM != null) BM.Dispose();
                }
            }
        }

        private void ImportDEM_Load(object sender, EventArgs e)
        {
            Translator.Translate_form(this, "Import DEM");
        }
    }
}
