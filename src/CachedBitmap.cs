namespace PanoPhoto
{
	// Класс, ответственный за работу с изображениями в памяти приложения и во временных файлах
public class CachedBitmap
{
	System.Drawing.Size Bmp_size;
	bool saved = false;
	System.Drawing.Bitmap Bmp_in_mem = null;
	string Bmp_in_file = "";
    bool Locked = false;
    // Создает новый Битмап из имеющегося файла по пути path
	public CachedBitmap(string path) {
		Bmp_in_mem = new System.Drawing.Bitmap(path);
		Bmp_size = Bmp_in_mem.Size;
		// The .png name differs from the empty file that GetTempFileName creates, and the
		// finalizer deletes both.
		Bmp_in_file = System.IO.Path.GetTempFileName() + ".png";
        Bmp_in_mem.Save(Bmp_in_file);
		saved=true;
		All_bmps.Insert(0, this);
		remove_old_bitmaps();
	}
	/// <summary>
	/// Создает новый черный с заданными размерами битмап
	/// </summary>
	public CachedBitmap(int w, int h, System.Drawing.Imaging.PixelFormat pfmt= System.Drawing.Imaging.PixelFormat.Format24bppRgb) {
        Bmp_in_mem = new System.Drawing.Bitmap(w, h, pfmt);
		Bmp_size = Bmp_in_mem.Size;
		Bmp_in_file = System.IO.Path.GetTempFileName() + ".png";
		// Nothing is written yet; saved stays false, so Release writes the file before dropping
		// the pixels.
		All_bmps.Insert(0, this);
		remove_old_bitmaps();
	}
	~CachedBitmap() {
		All_bmps.Remove(this);
		// Marked saved so Release only disposes and does not rewrite a file that is about to be
		// deleted.
		saved =true;
		Release();
		if(Bmp_in_file!="")
			try {
				System.IO.File.Delete(Bmp_in_file);
				System.IO.File.Delete(System.IO.Path.ChangeExtension(Bmp_in_file, null)); // и пустой файл, созданный GetTempFileName
			} catch {
			}
		Bmp_in_file = "";
	}
    // Принудительно сохранить битмап на диск во временный файл
	public void Release() {
		if(!saved) {
			if(!Form1.Application_ending)
				try {	Bmp_in_mem.Save(Bmp_in_file);		} catch { }
			saved = true;
		}
		if(Bmp_in_mem!=null)	Bmp_in_mem.Dispose();
		Bmp_in_mem=null;
		All_bmps.Remove(this); // список держит только битмапы в памяти: ненужный больше никому объект соберётся, и финализатор удалит его файл
	}
	// Задать битмап, содержащийся в объекте
	public void Set_bitmap(System.Drawing.Bitmap b) {
		Bmp_in_mem = b;
		Bmp_size = b.Size;
		b.Save(Bmp_in_file);
		All_bmps.Remove(this);
		All_bmps.Insert(0, this);
		remove_old_bitmaps();
	}
	// Убирает ненужные битмапы из памяти. Уменьшает количество задействованной памяти
	private void remove_old_bitmaps() {
		// The three most recent bitmaps always stay in memory. Older ones stay until the running
		// pixel total passes 10,000,000. Ten 1000x1000 bitmaps all stay, but behind three
		// 4000x3000 ones a fourth is released.
		int firstobj=2;		// начинает освобождаться, начиная с 4-го
		int sum=0;
		for(int i=0;i<All_bmps.Count;i++) {
			if(i>firstobj)	firstobj=i;
			CachedBitmap cb=All_bmps[i]; 
			sum+=cb.Bmp_size.Width*cb.Bmp_size.Height;
			if(sum>10000000) {
				break;
			}
		}
		for(int i=All_bmps.Count-1; i>firstobj;i--) {
            CachedBitmap cb=All_bmps[i];
            // Locked bitmaps are never released here, even past the limit.
            if (cb.Bmp_in_mem != null && !cb.Locked) 
            {
                cb.Release(); 
            }
        }
	}
	/// <summary>
	/// Возвращает размер битмапа в пикселах
	/// </summary>
	public System.Drawing.Size Size_pixels() {
		return Bmp_size;
	}
	/// <summary>
	/// Возвращает битмап. Если битмап не в памяти, загружает его из файла
	/// </summary>
    /// <param name="Lock">Чтобы этот объект не освобождался из памяти</param>
    /// <param name="Unlock">Освободить объект для освобождения из памяти</param>
	public System.Drawing.Bitmap Bmp(bool Lock=false, bool Unlock=false) {
        if (Lock) Locked = true;
        // Unlock is applied after Lock, so passing both leaves the bitmap unlocked.
        if (Unlock) Locked = false;
		if(Bmp_in_mem==null) {
			System.IO.FileStream fs=new System.IO.FileStream( Bmp_in_file, System.IO.FileMode.Open);
			System.IO.MemoryStream ms=new System.IO.MemoryStream(); fs.CopyTo(ms); // GDI+ читает поток, пока жив битмап: даём ему копию в памяти
			Bmp_in_mem = new System.Drawing.Bitmap(ms);
			fs.Close();
		}
		All_bmps.Remove(this);
		All_bmps.Insert(0, this);
		remove_old_bitmaps();
		return Bmp_in_mem;
	}
	static System.Collections.Generic.List<CachedBitmap> All_bmps=new System.Collections.Generic.List<CachedBitmap>();
}
}
