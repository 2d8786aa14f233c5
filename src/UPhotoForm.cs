using System.Collections.Generic;
using System.Windows.Forms;

namespace PanoPhoto
{
    /// <summary>
    /// Окно двухкоординатных фотографий: в программе его никто не создаёт, Form1.UPhoto остаётся null.
    /// Здесь только то, что читает Form1 (RenderUPhoto, ProjectPoints).
    /// </summary>
    public class UPhotoForm : Form
    {
        public class UPhotoItem
        {
            public int bmp_W, bmp_H; // Размер картинки
            public double Target_center_distance; // Расстояние до центра цели, км
        }
        public List<UPhotoItem> UList = new List<UPhotoItem>();
        public ComboBox comboBox_projection = new ComboBox(); // 0 - плоская, 1 - сфера, 2 - исправленная сфера
    }
}
