/*
 * Each instance stands for one 512x512 tile, at column x and row y, of a cached photo bitmap,
 * shrunk to mip level m, and its OpenGL texture is built the first time tex() is called. Every
 * instance joins a static list. That list lets tex() free the least recently used textures when
 * free memory runs low, and lets all tiles of one photo be released together.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace PanoPhoto {
  public class DynamicTexture {
    /// <summary>
    /// When true, the constructor copies the photo's FileName into photo_name.
    /// </summary>
    static bool Save_in_texture_photo_name = true;
    /// <summary>
    /// Registry of instances, scanned by the eviction loop in tex() and by
    /// remove_all_textures_ref_to_img.
    /// </summary>
    static List<DynamicTexture> AllTextures=new List<DynamicTexture>();
    private int _tex;
    private CachedBitmap img;
    private int x;
    private int y;
    private int m;
    private bool is_grey;
    /// <summary>
    /// Frame number of the last tex() call; eviction frees the texture whose value is farthest from
    /// the current frame.
    /// </summary>
    private int Used_at_frame;
    private string photo_name;
    private Form1.Photography Ph = null;
    public DynamicTexture(CachedBitmap _img, int _x, int _y, int _m, bool _grey, Form1.Photography _Ph) {
      x = _x;
      y = _y;
      m = _m;
      is_grey = _grey;
      img = _img;
      if(Save_in_texture_photo_name) photo_name = _Ph.FileName;
      Ph = _Ph;
      AllTextures.Add(this);
    }
    ~DynamicTexture() {
      ReleaseAll(true);
      AllTextures.Remove(this);
    }
    /// <summary>
    /// Walks backwards because ReleaseAll(true) removes entries from AllTextures while the loop is
    /// running.
    /// </summary>
    public static void remove_all_textures_ref_to_img(Form1.Photography ph) {
      for (int i = AllTextures.Count - 1; i >= 0; i--) {
        DynamicTexture d = AllTextures[i];
        if (d.Ph == ph) {
          d.ReleaseAll(true);
        }
      }
    }
    /// <summary>
    /// Returns the cached id, or crops this tile from the bitmap, downscales it by 2^m (m=2 gives
    /// 128x128) and uploads it.
    /// </summary>
    public int tex() {
      try {
        Used_at_frame = Form1.Frame;
        if (_tex > 0) return _tex;
        Bitmap bmp = new Bitmap(512, 512, PixelFormat.Format24bppRgb);
        Graphics g = Graphics.FromImage(bmp);
        // Parts of the tile that lie past the edge of the source image stay black.
        g.FillRectangle(Brushes.Black, new Rectangle(0, 0, bmp.Width, bmp.Height));
        g.DrawImage(img.Bmp(false, false),
          new Rectangle(0, 0, bmp.Width, bmp.Height),
          x * 512 - (bmp.Width == 512 ? 0 : 1), y * 512 - (bmp.Height == 512 ? 0 : 1), bmp.Width, bmp.Height, GraphicsUnit.Pixel);
        g.Dispose();
        Bitmap mip_bmp = bmp;
        if (m > 0) {
          mip_bmp = new Bitmap(bmp.Width / (1 << m), bmp.Height / (1 << m), PixelFormat.Format24bppRgb);
          Graphics gg = Graphics.FromImage(mip_bmp);
          gg.DrawImage(bmp,
            new Rectangle(0, 0, mip_bmp.Width, mip_bmp.Height),
            new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
          gg.Dispose();
        }
        Form1.MakeTextureFromBitmap(ref _tex, mip_bmp, is_grey);
        if(mip_bmp != bmp) mip_bmp.Dispose();
        bmp.Dispose();

        return _tex;
      } finally {
        // освобождать лучше заранее, чтобы если текстуры создавать быстрее, чем они используются - не наступало блокирование из-за нехватки свободной памяти
        while (CountMemoryFree.LeftMemory() < 20 ) { // мегабайт свободных осталось
          DynamicTexture tex = null;
          for (int i = 0; i < AllTextures.Count; i++) {
            DynamicTexture t = AllTextures[i];
            if (t._tex == 0) continue; // освобождать не из чего
            if (tex == null || System.Math.Abs(t.Used_at_frame - Form1.Frame) > System.Math.Abs(tex.Used_at_frame - Form1.Frame)) { // освобождать более старую, чем найденная
              tex = t;
            }
          }
          if (tex == null || tex==this || tex.Used_at_frame >= Form1.Frame - 4) {
            break; // кончились ресурсы
          } else
            tex.ReleaseTexture();
         }
      }
    }

    /// <summary>
    /// Releases the GL storage by uploading a 0x0 image, skipped while the application is ending.
    /// The finally block clears _tex even if a call throws.
    /// </summary>
    public void ReleaseTexture() {
      if (_tex == 0) return;
      try {
        if (!Form1.Application_ending) {
          Tao.OpenGl.Gl.glBindTexture(Tao.OpenGl.Gl.GL_TEXTURE_2D, _tex);
          Tao.OpenGl.Gl.glTexImage2D(Tao.OpenGl.Gl.GL_TEXTURE_2D, 0, Tao.OpenGl.Gl.GL_RGB, 0, 0, 0, Tao.OpenGl.Gl.GL_BGR_EXT, Tao.OpenGl.Gl.GL_UNSIGNED_BYTE, (object)null);                 
        }
        if (_tex != 0) Tao.DevIl.Il.ilDeleteImage(_tex);
      } finally {
        _tex = 0;
      }
    }
    /// <summary>
    /// Also detaches the photo and releases the bitmap; passing false leaves the instance in
    /// AllTextures.
    /// </summary>
    public void ReleaseAll(bool remove_from_list) {
      try {
        Ph = null;
        if (_tex != 0) {
          ReleaseTexture();
        }
        if (img != null) img.Release();
        img = null;
        if (remove_from_list) AllTextures.Remove(this);
      } finally {
        _tex = 0;
      }
    }
  }
}
