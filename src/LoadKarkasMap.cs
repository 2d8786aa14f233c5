using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PanoPhoto
{
    /// <summary>
    /// Диалог загрузки каркасной карты - карты высот, какую пишет ImportDEM:
    /// R*100+G = высота+9999, белый - нет данных
    /// </summary>
    public partial class LoadKarkasMap : Form
    {
        public struct Vertex
        {
            public double X, Y, Z;
        }

        public List<Vertex> vertices = new List<Vertex>(); // сетка вершин модели: X - восток, Y - вверх, Z - юг, м
        public double H0; // код высоты (R*100+G) в точке наблюдения
        public Point ViewPt; // точка наблюдения на карте, пиксели
        public double ScaleX = 10, ScaleY = 10; // метров в пикселе
        public int BmpW, BmpH; // размер карты, пиксели
        public byte[] rgb; // кэш вертикальной полосы карты, BGR по 3 байта

        private Bitmap Bmp;
        private int rX, rW; // первый столбец и ширина полосы в кэше

        public LoadKarkasMap()
        {
            InitializeComponent();
            comboBox_colors.SelectedIndex = 0;
        }

        public int rgbRectX() { return rX; }
        public int rgbRectY() { return 0; }
        public int rgbRectW() { return rW; }

        /// <summary>
        /// Загружает в кэш rgb полосу карты (все строки), содержащую столбец x
        /// </summary>
        public void makeRGBcache(int x)
        {
            if (rgb != null && x >= rX && x < rX + rW) return;
            rX = x;
            rW = Math.Max(1, Math.Min(BmpW - x, 16000000 / Math.Max(1, BmpH)));
            if (rgb == null || rgb.Length != rW * BmpH * 3) rgb = new byte[rW * BmpH * 3];
            BitmapData bd = Bmp.LockBits(new Rectangle(rX, 0, rW, BmpH), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (int j = 0; j < BmpH; j++)
                    Marshal.Copy(new IntPtr(bd.Scan0.ToInt64() + (long)j * bd.Stride), rgb, j * rW * 3, rW * 3);
            }
            finally
            {
                Bmp.UnlockBits(bd);
            }
        }

        public void DisposeBitmap()
        {
            if (Bmp != null) Bmp.Dispose();
            Bmp = null;
            rgb = null;
            rW = 0;
        }

        /// <summary>
        /// Код высоты R*100+G пикселя из кэша, -1 если пиксель белый (нет данных)
        /// </summary>
        private int HeightCode(int i, int j)
        {
            int k = (j - rgbRectY()) * rW * 3 + (i - rX) * 3;
            if (rgb[k] == 255 && rgb[k + 1] == 255 && rgb[k + 2] == 255) return -1;
            return rgb[k + 2] * 100 + rgb[k + 1];
        }

        /// <summary>
        /// Градусы из строки: "-8,6543", "26°07'55.99\"", "26 07 55.99", "3°38'02\"E".
        /// Буква полушария в конце пропускается, знак не меняет. Неразобранное даёт 0.
        /// </summary>
        public static double ConvertDegrees(string s)
        {
            if (s == null) return 0;
            s = s.Trim();
            while (s.Length > 0 && "NSEWnsewСЮВЗсювз".IndexOf(s[s.Length - 1]) >= 0) s = s.Substring(0, s.Length - 1).TrimEnd();
            bool minus = s.StartsWith("-");
            if (minus || s.StartsWith("+")) s = s.Substring(1);
            string[] parts = s.Split(new char[] { '°', 'º', '\'', '"', '′', '″', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double a = 0, div = 1;
            for (int i = 0; i < parts.Length && i < 3; i++)
            {
                a += Math.Abs(Form1.ConvertToDouble(parts[i])) / div;
                div *= 60;
            }
            return minus ? -a : a;
        }

        /// <summary>
        /// Строка D°M'S.ss" из градусов (как Form1.AngleDegrees, но с сотыми секунды)
        /// </summary>
        public static string ConvertToDegrees(double a)
        {
            if (double.IsNaN(a) || double.IsInfinity(a)) return a.ToString();
            long cs = (long)Math.Round(Math.Abs(a) * 360000); // в сотых долях секунды
            String s = (a < 0 && cs != 0) ? "-" : "";
            s += (cs / 360000).ToString() + "°";
            s += (cs / 6000 % 60).ToString() + "\'";
            s += (cs % 6000 / 100.0).ToString("0.00") + "\"";
            return s;
        }

        private void button_file_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK) textBox_file.Text = openFileDialog1.FileName;
        }

        private void button_ImportDEM_Click(object sender, EventArgs e)
        {
            using (ImportDEM D = new ImportDEM()) D.ShowDialog();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            Bitmap B;
            try
            {
                B = new Bitmap(textBox_file.Text);
            }
            catch
            {
                MessageBox.Show(Translator.go("Не удалось открыть карту высот") + " " + textBox_file.Text);
                return;
            }
            Point P = new Point((int)Form1.ConvertToDouble(textBox_X.Text), (int)Form1.ConvertToDouble(textBox_Y.Text));
            if (P.X < 0 || P.Y < 0 || P.X >= B.Width || P.Y >= B.Height)
            {
                MessageBox.Show(Translator.go("Точка наблюдения вне карты") + " " + B.Width.ToString() + "x" + B.Height.ToString());
                B.Dispose();
                return;
            }
            DisposeBitmap();
            Bmp = B;
            BmpW = B.Width;
            BmpH = B.Height;
            ViewPt = P;
            ScaleX = Form1.ConvertToDouble(textBox_ScaleX.Text);
            if (ScaleX <= 0) ScaleX = 10;
            ScaleY = Form1.ConvertToDouble(textBox_ScaleY.Text);
            if (ScaleY <= 0) ScaleY = 10;

            // высота в точке наблюдения; если там нет данных - считаем её нулевой
            makeRGBcache(ViewPt.X);
            H0 = HeightCode(ViewPt.X, ViewPt.Y);
            if (H0 < 0) H0 = 9999;

            // сетка вершин: не более ~200x200, белые пиксели пропускаем
            int step = Math.Max(1, (Math.Max(BmpW, BmpH) + 199) / 200);
            vertices = new List<Vertex>();
            for (int i = 0; i < BmpW; i += step)
            {
                makeRGBcache(i);
                for (int j = 0; j < BmpH; j += step)
                {
                    int h = HeightCode(i, j);
                    if (h < 0) continue;
                    Vertex v = new Vertex();
                    v.X = (i - ViewPt.X) * ScaleX;
                    v.Y = h - H0;
                    v.Z = (j - ViewPt.Y) * ScaleY;
                    vertices.Add(v);
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void LoadKarkasMap_Load(object sender, EventArgs e)
        {
            Translator.Translate_form(this, "Load carcass map");
        }
    }
}
