using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tao.OpenGl;
using System.Media;

namespace PanoPhoto
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Draws an ellipse of radius R on photo i, projected onto the sphere, with the vertical
		/// axis scaled by RatioV. Each quadrant is drawn in 2° segments from 1° to 89°. Without
		/// gap_at_90 each quadrant runs on to 93°, which closes the gaps at 0, 90, 180 and 270.
		/// With dots, every other segment is skipped.
		/// </summary>
		private void DrawCircle(int i, double R, bool gap_at_90, bool dots = false)
		{
			Gl.glLineWidth(1.0f);
			// Рисуем дробные круги
			for (int j = 0; j < 4; j++)
			{
				int cq = j * 90 + 1;	// Номер квадранта

				Gl.glBegin(Gl.GL_LINES);

				// Рисуем сегмент круга
				for (int c = 2; c <= 88 + (gap_at_90 ? 0 : 4); c += 2)
				{
					if (dots && (c + 2) % 4 == 0) 
					{
						cq += 2;
						continue;
					}
					double x = R * Math.Cos(cq * Math.PI / 180.0);
					double y = R * photo[i].RatioV * Math.Sin(cq * Math.PI / 180.0);
					Point3D p = Projection3D(new PointF((float)x, (float)y), i);
					Gl.glVertex3d(p.X, p.Y, p.Z);

					x = R * Math.Cos((cq + 2) * Math.PI / 180.0);
					y = R * photo[i].RatioV * Math.Sin((cq + 2) * Math.PI / 180.0);
					p = Projection3D(new PointF((float)x, (float)y), i);
					Gl.glVertex3d(p.X, p.Y, p.Z);
					cq += 2;
				}
				Gl.glEnd();
			}
		}

		/// <summary>
		/// The straight line in photo coordinates is sampled at 101 points so that it bends
		/// correctly once projected onto the sphere.
		/// </summary>
		private void draw_line_proj(int i, double X1, double Y1, double X2, double Y2)
		{
			Gl.glLineWidth(1.0f);
			Gl.glBegin(Gl.GL_LINE_STRIP);
			for (int t = 0; t <= 100; t++)
			{
				Point3D p = Projection3D(new PointF((float)X1 + (float)(X2 - X1) * t / 100, (float)Y1 + (float)(Y2 - Y1) * t / 100), i);
				Gl.glVertex3d(p.X, p.Y, p.Z);
			}
			Gl.glEnd();
		}


		/// <summary>
		/// Reports whether the Step-sized block is all black in the thumbnail and caches the answer
		/// per Step: 0 unchecked, 1 black, 2 not black. x and mapy index the cache, while x and y
		/// build the rectangle.
		/// </summary>
		private unsafe bool SquareIsBlack(int i, int x, int mapy, int y)
		{
			if (blackTexture == 0)
			{
				// The 1x1 black texture is created on the first call only.
				Bitmap bmp = new System.Drawing.Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics e = Graphics.FromImage(bmp);
				try
				{
					e.FillRectangle(Brushes.Black, new Rectangle(0, 0, bmp.Width, bmp.Height));
					MakeTextureFromBitmap(ref blackTexture, bmp, false);
				}
				finally
				{
					e.Dispose();
					bmp.Dispose();
				}
			}

			int idx = Step2IdxMapBlack();
			// Если эта область не просчитывалась, то добавим её в кэш
			if (photo[i].mapBlack[idx] == null)
			{
				// 511 of padding gives blocks slightly past the image edge a cell too.
				photo[i].mapBlack[idx] = new byte[(photo[i].bmp_Width + 511)/Step, (photo[i].bmp_Height + 511)/Step];
			}
			// The rectangle is widened by 2 thumbnail pixels on each side and clipped to the
			// thumbnail. An empty rectangle counts as black. Example: a 4000-wide photo, a
			// 400-wide thumbnail, x = 1024 and Step 256 give X = 100 and width 29.
			if (photo[i].mapBlack[idx][x/Step, mapy/Step] == 0)
			{
				// Создадим прямоугольник из этих координат
				Rectangle r = new Rectangle(
					x * photo[i].thumb.Size_pixels().Width / photo[i].bmp_Width - 2,
					y * photo[i].thumb.Size_pixels().Height / photo[i].bmp_Height - 2,
					Step * photo[i].thumb.Size_pixels().Width / photo[i].bmp_Width + 4,
					Step * photo[i].thumb.Size_pixels().Height / photo[i].bmp_Height + 4
					);
				// Проверим, что координаты верны
				if (r.X < 0)
				{
					r.Width += r.X;
					r.X = 0;
				}
				if (r.Y < 0)
				{
					r.Height += r.Y;
					r.Y = 0;
				}
				if (r.Right >= photo[i].thumb.Size_pixels().Width) r.Width = photo[i].thumb.Size_pixels().Width - r.Left;
				if (r.Bottom >= photo[i].thumb.Size_pixels().Height) r.Height = photo[i].thumb.Size_pixels().Height - r.Top;
				if (r.Width <= 0 || r.Height <= 0) photo[i].mapBlack[idx][x / Step, mapy / Step] = 1;
				else
				{
                    System.Drawing.Imaging.BitmapData bmpd = photo[i].thumb.Bmp(true, false).LockBits(r, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					bool black_all = true;
					for (int py = 0; py < r.Height; py++)
					{
						byte* p = (byte*)bmpd.Scan0 + py * bmpd.Stride;
						// Every byte of the row, in all three channels, must be zero.
						for (int px = 0; px < r.Width * 3; px++)
						{
							if (*(p++) != 0)
							{
								black_all = false;
								break;
							}
						}
						if (!black_all) break;
					}
					photo[i].mapBlack[idx][x / Step, mapy / Step] = (byte)(black_all ? 1 : 2);
                    photo[i].thumb.Bmp(false, true).UnlockBits(bmpd);
				}
			}
			return (photo[i].mapBlack[idx][x / Step, mapy / Step] == 1);
		}

		/// <summary>
		/// Reports whether the 512-pixel block at x, y is grey in the thumbnail, caching 0
		/// unchecked, 1 grey, 2 colour. The cache indices are clamped to the last row and column.
		/// </summary>
		private unsafe bool SquareIsGray(int i, int x, int y)
		{
			// Если этот блок не проверялся на цветность, то докинем его в тот массив
			if (photo[i].mapGray == null) photo[i].mapGray = new byte[photo[i].rows, photo[i].cols];
			if (photo[i].mapGray[Math.Min(photo[i].rows - 1, y / 512), Math.Min(photo[i].cols - 1, x / 512)] == 0)
			{
				// Создадим прямоугольник из этих координат
				Rectangle r = new Rectangle(
					x * photo[i].thumb.Size_pixels().Width / photo[i].bmp_Width - 1,
					y * photo[i].thumb.Size_pixels().Height / photo[i].bmp_Height - 1,
					512 * photo[i].thumb.Size_pixels().Width / photo[i].bmp_Width + 2,
					512 * photo[i].thumb.Size_pixels().Height / photo[i].bmp_Height + 2
					);
				// Проверим, что координаты верны
				if (r.X < 0)
				{
					r.X += 1; r.Width -= 1;
				}
				if (r.Y < 0)
				{
					r.Y += 1; r.Height -= 1;
				}
				if (r.Right >= photo[i].thumb.Size_pixels().Width) r.Width = photo[i].thumb.Size_pixels().Width - r.Left;
				if (r.Bottom >= photo[i].thumb.Size_pixels().Height) r.Height = photo[i].thumb.Size_pixels().Height - r.Top;
				if (r.Width <= 0 || r.Height <= 0) photo[i].mapGray[Math.Min(photo[i].rows - 1, y / 512), Math.Min(photo[i].cols - 1, x / 512)] = 1;
				else
				{
                    System.Drawing.Imaging.BitmapData bmpd = photo[i].thumb.Bmp(true, false).LockBits(r, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					bool gray_all = true;
					for (int py = 0; py < r.Height; py++)
					{
						byte* p = (byte*)bmpd.Scan0 + py * bmpd.Stride;
						for (int px = 0; px < r.Width * 3; px += 3)
						{
							byte rr = *(p++);
							byte rg = *(p++);
							byte rb = *(p++);
							// A pixel counts as colour when its pairwise channel differences sum
							// to more than 90. The sum is symmetric, so channel order does not
							// matter. Example: 200, 150, 140 gives 50 + 10 + 60 = 120, which is
							// colour.
							if (Math.Abs(rr-rg) + Math.Abs(rg-rb) + Math.Abs(rr-rb) > 90)
							{
								gray_all = false;
								break;
							}
						}
						if (!gray_all) break;
					}
					photo[i].mapGray[Math.Min(photo[i].rows - 1, y / 512), Math.Min(photo[i].cols - 1, x / 512)] = (byte)(gray_all ? 1 : 2);
                    photo[i].thumb.Bmp(false, true).UnlockBits(bmpd);
				}
			}
			// Blocks past the grid count as grey. This test must come first, because the lookup
			// after it is not clamped.
			return (x/512 >= photo[i].cols || y/512 >= photo[i].rows) || photo[i].mapGray[y / 512, x / 512] == 1;
		}

		/// <summary>
		/// Step must be a power of two from 1 to 256. Any other value maps to slot 0, which is
		/// shared with Step 1.
		/// </summary>
		int Step2IdxMapBlack()
		{
			switch (Step)
			{
				case 1: return 0;
				case 2: return 1;
				case 4: return 2;
				case 8: return 3;
				case 16: return 4;
				case 32: return 5;
				case 64: return 6;
				case 128: return 7;
				case 256: return 8;
			}
			return 0;
		}

		private double Distance(PointF p1, PointF p2)
		{
			return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
		}

		/// <summary>
		/// Vals must not be empty, since Vals[0] throws otherwise.
		/// </summary>
		private double Maximum(double[] Vals)
		{
			double max=Vals[0];
			for (int i = 1; i < Vals.Count(); i++)
				if (max < Vals[i]) max = Vals[i];
			return max;
		}

		/// <summary>
		/// Same rule: Vals must not be empty.
		/// </summary>
		private double Minimum(double[] Vals)
		{
			double min=Vals[0];
			for (int i = 1; i < Vals.Count(); i++)
				if (min > Vals[i]) min = Vals[i];
			return min;
		}

		/// <summary>
		/// Вычисляет трехмерные координаты из точки на экране и номера фото
		/// </summary>
		/// <param name="p">Точка на экране</param>
		/// <param name="i">Номер фотографии</param>
		/// <returns>Трехмерная точка</returns>
		private Point3D Projection3D(PointF p, int i)
		{
			// Рассчитаем размер вьюпорта в пикселях
			double fVP = photo[i].bmp_Height / 2.0 / Math.Tan(photo[i].fov * Math.PI / 180 / 2.0);
			// Перед отрисовкой пересчитаем координаты символов в трехмерные
			Point3D e = new Point3D(p.X, p.Y, -fVP);
			// Нормируем эту вектор-точку с центром в 0,0
			double d = Math.Sqrt(Sqr(e.X) + Sqr(e.Y) + Sqr(e.Z));
			// Выведем результат
			return new Point3D(e.X / d * 100, e.Y / d * 100, e.Z / d * 100);
		}

        private void AnT_Resize(object sender, EventArgs e)
        {
            Accum_valid = -1;	// Кэш Аккумулятора невалиден
            AnT_Invalid = true;
        }

		private void ShowHelp()
		{
			if (Help == null) Help = new HelpDialog();
			Help.Show();
			Help.BringToFront();
		}

		/// <summary>
		/// Меняет обрезание краёв у текущей фотографии
		/// </summary>
		/// <param name="pixels">количество пикселей отрезать</param>
		private void ChangePhotoSideCut(int pixels)
		{
			if (curPhoto < 0 || curPhoto >= photo.Count) return;

			// The cut is kept non-negative. Only side 0 is also capped, at bmp_Height.
			photo[curPhoto].SidesCutted[Side_changing] += pixels;
			if (photo[curPhoto].SidesCutted[Side_changing] < 0) photo[curPhoto].SidesCutted[Side_changing] = 0;
			if (Side_changing == 0 && photo[curPhoto].SidesCutted[0] >= photo[curPhoto].bmp_Height) photo[curPhoto].SidesCutted[0] = photo[curPhoto].bmp_Height;

			AnT_Invalid = true;
		}

		private void LoadCarcass2()
		{
			if (F3 == null)
			{
				F3 = new LoadKarkasMap();
			}
			if (F3.ShowDialog() == DialogResult.OK)
			{
				CarcassColorType = F3.comboBox_colors.SelectedIndex;
				Carcass = F3.vertices;
				HypsoH0 = F3.H0;
				ViewPt = F3.ViewPt;
				ScaleX = F3.ScaleX;
				ScaleY = F3.ScaleY;
				// HHypso is reallocated only when it is missing or a different size. Otherwise the
				// previous DivHypso is kept.
				if ((HHypso != null && (HHypso.GetLength(0) != F3.BmpW || HHypso.GetLength(1) != F3.BmpH)) || HHypso == null)
				{
                    DivHypso = 1;
					HHypso = null;
					// Any allocation failure raises the divisor and retries. Example: 20000 by
					// 20000 shorts need 800 MB, and with DivHypso 2 that drops to 200 MB.
					while (HHypso == null)
					{
						try
						{
							HHypso = new short[F3.BmpW/DivHypso, F3.BmpH/DivHypso];
						}
						catch
						{
							DivHypso++;
							continue;
						}
						break;
					}
				}
				// Извлекаем из изображения значения для вычислений
				for (int i = 0; i < F3.BmpW; i++)
				{
					F3.makeRGBcache(i);
					// The height is the byte at offset 2 times 100 plus the byte at offset 1, so
					// 12 and 34 give 1234. The maximum, 25755, fits in a short. makeRGBcache(i)
					// must run before column i is read. With DivHypso > 1 several pixels share a
					// cell and the last one written wins.
					for (int j = 0; j < F3.BmpH; j++) HHypso[i / DivHypso, j / DivHypso] = (short)(F3.rgb[(j - F3.rgbRectY()) * F3.rgbRectW() * 3 + (i-F3.rgbRectX()) * 3 + 2] * 100
						+ F3.rgb[(j - F3.rgbRectY()) * F3.rgbRectW() * 3 + (i-F3.rgbRectX()) * 3 + 1]);
				}
				F3.DisposeBitmap();
			}
			// This runs even when the dialog was cancelled.
			Hypso_opacity = (float)ConvertToDouble(F3.textBox_opacity.Text);
			AnT_Invalid = true;
		}

		/// <summary>
		/// Рисует каркасную модель (Carcass) сеткой линий: список 0 - линии вдоль строк карты, список 1 - вдоль столбцов
		/// </summary>
		private void DoShowCarcassModel()
		{
			if (Carcass == null || Carcass.Count == 0) return;
			Gl.glPushMatrix();
			Gl.glMultMatrixd(CarcassRot);
			// The lists are built once. Changes to Carcass only appear once Karkass_disp_list[0]
			// is back to 0.
			if (Karkass_disp_list[0] == 0)
			{
				Karkass_disp_list[0] = Gl.glGenLists(2);
				Karkass_disp_list[1] = Karkass_disp_list[0] + 1;
				for (int l = 0; l < 2; l++)
				{
					// вершины по линиям: строка - одинаковый Z, столбец - одинаковый X
					var pts = (l == 0 ? Carcass.OrderBy(v => v.Z).ThenBy(v => v.X) : Carcass.OrderBy(v => v.X).ThenBy(v => v.Z)).ToList();
					var line = pts.Select(v => l == 0 ? v.Z : v.X).ToArray();
					var along = pts.Select(v => l == 0 ? v.X : v.Z).ToArray();
					// шаг сетки - наименьшее расстояние между соседями на линии
					double step = double.MaxValue;
					// Repeated positions do not count towards the step. If no line has two points,
					// step stays at MaxValue and the test below never passes anyway.
					for (int k = 1; k < pts.Count; k++)
						if (line[k] == line[k - 1] && along[k] > along[k - 1]) step = Math.Min(step, along[k] - along[k - 1]);

					Gl.glNewList(Karkass_disp_list[l], Gl.GL_COMPILE);
					Gl.glBegin(Gl.GL_LINES);
					for (int k = 1; k < pts.Count; k++)
					{
						// соседей через пропуск (нет данных) не соединяем
						if (line[k] != line[k - 1] || along[k] - along[k - 1] > step * 1.5) continue;
						for (int m = k - 1; m <= k; m++)
						{
							// Colours, with the Hypso_opacity of that moment, are compiled into
							// the list only for colour type 1. Otherwise the lines take whatever
							// colour is current when the list is called.
							if (CarcassColorType == 1) do_Color_From_Height((float)pts[m].Y, Hypso_opacity);
							Gl.glVertex3d(pts[m].X, pts[m].Y, pts[m].Z);
						}
					}
					Gl.glEnd();
					Gl.glEndList();
				}
			}
			Gl.glCallList(Karkass_disp_list[0]);
			Gl.glCallList(Karkass_disp_list[1]);
			Gl.glPopMatrix();
		}

		private void save_Windows_layout()
		{
			if (saveLayout.ShowDialog() == DialogResult.OK)
			{
				System.IO.StreamWriter F = new System.IO.StreamWriter(saveLayout.FileName);
				// The format is a header line, then one "Name=X=Y=W=H" line per open window.
				// load_Windows_layout expects the same header and names.
				F.WriteLine("* Layout *");
				F.WriteLine("Main=" + save_Coords(this));
				if (F2 != null) F.WriteLine("PhotoList=" + save_Coords(F2));
				if (CMForm != null) F.WriteLine("CamMove=" + save_Coords(CMForm));
				if (z3D_editor.z3D != null) F.WriteLine("3dEditor=" + save_Coords(z3D_editor.z3D));
                if (RayTrace.RayTrace_Form != null) F.WriteLine("RayTrace=" + save_Coords(RayTrace.RayTrace_Form));
				if (FilterLOLA != null) F.WriteLine("FilterLOLA=" + save_Coords(FilterLOLA));
				F.Close();
			}
		}

		static string save_Coords(Form F)
		{
			return F.Location.X.ToString() + "=" + F.Location.Y.ToString() + "=" + F.Size.Width.ToString() + "=" + F.Size.Height.ToString();
		}

		static void restore_coords(Form F, string[] vals)
		{
			F.Location = new System.Drawing.Point((int)ConvertToDouble(vals[1]), (int)ConvertToDouble(vals[2]));
			F.Size = new System.Drawing.Size((int)ConvertToDouble(vals[3]), (int)ConvertToDouble(vals[4]));
		}

		/// <summary>
		/// Восстанавливает Layout окон из файла
		/// </summary>
		private void load_Windows_layout()
		{
			if (openLayout.ShowDialog() == DialogResult.OK)
			{
				System.IO.StreamReader F = new System.IO.StreamReader(openLayout.FileName);
				try
				{
					string line = F.ReadLine();
					// The header must match exactly, or nothing is restored.
					if (line != "* Layout *")
					{
						MessageBox.Show(Translator.go("Это не данные расположения окон!"));
						return;
					}
					while (!F.EndOfStream)
					{
						line = F.ReadLine();
						string[] vals = line.Split(new char[] {'='});
						// Lines with fewer than five fields are skipped, and unknown names are
						// ignored.
						if (vals.Length < 5) continue;
						if (vals[0] == "Main") restore_coords(this, vals);
						else if (vals[0]=="PhotoList")
						{
							// A missing window is created and shown before its saved coordinates
							// are applied.
							if (F2 == null) F2 = new PhotoList(this);
							if (!F2.Visible) F2.Show();
							restore_coords(F2, vals);
						}
						else if (vals[0]=="CamMove")
						{
							if (CMForm == null) CMForm = new CamMovement();
							if (!CMForm.Visible) CMForm.Show();
							restore_coords(CMForm, vals);
						}
						else if (vals[0] == "3dEditor")
						{
							if (z3D_editor.z3D == null) z3D_editor.z3D = new z3D_editor();
							if (!z3D_editor.z3D.Visible) z3D_editor.z3D.Show();
							restore_coords(z3D_editor.z3D, vals);
						}
						else if (vals[0] == "RayTrace")
						{
							if (RayTrace.RayTrace_Form == null) RayTrace.RayTrace_Form = new RayTrace();
							if (!RayTrace.RayTrace_Form.Visible) RayTrace.RayTrace_Form.Show();
							restore_coords(RayTrace.RayTrace_Form, vals);
						}
						else if (vals[0] == "FilterLOLA")
						{
							if (FilterLOLA == null) FilterLOLA = new FilterLOLAMeasures();
							if (!FilterLOLA.Visible) FilterLOLA.Show();
							restore_coords(FilterLOLA, vals);
						}
					}
				}
				finally
				{
					F.Close();
				}
			}
		}

	} // class
}// namespace
