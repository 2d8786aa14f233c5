/*
 * Loads an image into the photo list, cut into 512-pixel tiles with OpenGL textures, and handles
 * the keyboard and mouse input that moves the camera and the photos. LoadPhotography builds a
 * Photography with a thumbnail, copies group and colour settings from the current photo, adds it
 * to photo and makes it current. MakeTextureFromBitmap and MakeGlTexture upload bitmap pixels into
 * a GL texture. timer1_Tick polls keys on each tick and uses the GL modelview stack to change
 * Cam[cur_cam] or WireRot. UpdateCamMovement then writes the camera position into the CamMovement
 * form. Changes set AnT_Invalid and reset Accum_valid to -1 so the view is redrawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PanoPhoto
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns true only when the photo was added. It returns false on a missing file, a
        /// zero-sized image or any exception; the missing-file and exception cases first show a
        /// message box. An empty FileName is allowed and gives a 1x1 placeholder image. With
        /// AddToEnd false the photo goes right after the current one instead of at the end of the
        /// list.
        /// </summary>
        public bool LoadPhotography(string FileName, bool AddToEnd = true)
        {
            // A ";High" suffix asks for contrast enhancement and is cut from the path. For
            // example, "a.jpg;High" gives i = 5, so FileName becomes "a.jpg" and the flag is true.
            // The check is i > 0, so a suffix at position 0 is ignored.
            int i = FileName.IndexOf(";High");
            bool FileName_use_high_bightness = (i > 0);
            if (i > 0) FileName = FileName.Substring(0, i);
            // An empty name skips the existence check and takes the placeholder branch below.
            if ((FileName != "") && (!File.Exists(FileName)))
            {
                MessageBox.Show(Translator.go("Файл не найден") + ": " + FileName + "\n" + Translator.go("Загрузка не выполнена"));
                return false;
            }
            try
            {
                // The index is saved because curPhoto is moved to the new photo before the tiles
                // are built, while the colour settings below must come from the photo that was
                // current before.
                int was_cur_photo = curPhoto;

                Photography ph = new Photography();
                // The new photo joins the group of the current photo; with no valid current photo
                // it keeps the default group.
                if ((curPhoto >= 0) && (photo.Count > curPhoto))
                    ph.Group = photo[curPhoto].Group;
                ph.FileName = FileName;
                ph.fov = lastPhotoFOV;
                CachedBitmap bmp0;
                if (FileName != "")
                    bmp0 = new CachedBitmap(FileName);
                else bmp0 = new CachedBitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                ph.bmp = bmp0;
                ph.bmp_Width = bmp0.Size_pixels().Width;
                ph.bmp_Height = bmp0.Size_pixels().Height;
                // This return sits outside the inner try, so no thumbnail is made and no message
                // is shown.
                if ((ph.bmp_Width == 0) || (ph.bmp_Height == 0)) return false;
                // The thumbnail is always 256x256, so the whole image is stretched to it without
                // keeping its aspect ratio.
                ph.thumb = new CachedBitmap(256, 256, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                Graphics Gr = System.Drawing.Graphics.FromImage(ph.thumb.Bmp(true));
                try
                {
                    Gr.DrawImage(bmp0.Bmp(false), new Rectangle(0, 0, 256, 256), new Rectangle(0, 0, bmp0.Size_pixels().Width, bmp0.Size_pixels().Height), GraphicsUnit.Pixel);
                    Gr.Dispose(); // libgdiplus дописывает рисунок в картинку только при освобождении Graphics, а check_zero правит её ниже
                    // Contrast is applied after the thumbnail has been drawn, so the thumbnail
                    // shows the image as loaded from disk. Either the form option or the ";High"
                    // suffix triggers it.
                    if ((F2 != null) && (F2.pm_High_contrast_next_photo.Checked)) //apply some functions to image loaded from disk
                        bmp0.Set_bitmap(high_contrast(bmp0.Bmp(false)));
                    else if (FileName_use_high_bightness)
                        bmp0.Set_bitmap(high_contrast(bmp0.Bmp(false)));
                    // check_zero gets the bitmap after any contrast change, so it sees the same
                    // pixels the tiles will use.
                    check_zero(ph, bmp0.Bmp(false));
                    // Ceiling division into 512-pixel tiles. For example, a width of 1300 gives
                    // (1300 + 511) / 512 = 3 columns; a width of exactly 1024 gives 2.
                    ph.cols = (ph.bmp_Width + 511) / 512;
                    ph.rows = (ph.bmp_Height + 511) / 512;
                    // Each tile holds four textures, indexed by the last dimension (q in the loop
                    // below).
                    ph.tex = new DynamicTexture[ph.rows, ph.cols, 4];
                    // The new photo starts with the transpose of the current camera rotation as
                    // its orientation.
                    ph.RotMatrix = Transpose(Cam[cur_cam].Rot);
                    // R, G, B and brightness are taken from the previously current photo so that
                    // the new photo matches it.
                    if ((was_cur_photo >= 0) && (was_cur_photo < photo.Count))
                    {
                        ph.R = photo[was_cur_photo].R;
                        ph.G = photo[was_cur_photo].G;
                        ph.B = photo[was_cur_photo].B;
                        ph.brightness = photo[was_cur_photo].brightness;
                    }
                    if (AddToEnd) photo.Add(ph);
                    else
                    {
                        // With curPhoto at -1 this inserts at index 0.
                        photo.Insert(curPhoto + 1, ph);
                    }
                    // curPhoto must point at the new photo before the loop, because SquareIsGray
                    // is called with curPhoto.
                    curPhoto = AddToEnd ? photo.Count - 1 : curPhoto + 1;
                    for (int r = 0; r < ph.rows; r++)
                        for (int c = 0; c < ph.cols; c++)
                            for (int q = 0; q < 4; q++)
                            {
                                // The gray test uses the pixel origin of the tile, so all four
                                // textures of one tile share the same is_gray flag.
                                bool is_gray = SquareIsGray(curPhoto, c * 512, r * 512);
                                ph.tex[r, c, q] = new DynamicTexture(bmp0, c, r, q, is_gray, ph);
                            }
                }
                finally
                {
                    Gr.Dispose();
                    // This sits in finally, so it runs even when building the tiles throws.
                    ph.thumb.Bmp(false, true);
                }
                AnT_Invalid = true;
                Accum_valid = -1;
                // Calling this with the current setting syncs the comment display and the list
                // selection with the newly current photo.
                SetShowComment(ShowComment);
                // The photo list form is refilled so that it includes the new entry.
                if (F2 != null) F2.FillItems();
                return true;
            }catch(Exception ex)
            {
                MessageBox.Show(Translator.go("Произошло исключение") + ": " + ex.Message + "\n" + Translator.go("Загрузка не выполнена"));
                return false;
            }
        }

        /// <summary>
        /// Turns the bitmap into an OpenGL texture. Rotate180FlipX flips the rows vertically in
        /// place, which changes the caller's bitmap, so that the first scanline becomes the bottom
        /// row GL expects. The pixels are locked as 24bpp. GDI+ stores these as BGR, which is why
        /// MakeGlTexture reads them as GL_BGR; is_gray selects a luminance texture instead of RGB.
        /// </summary>
        public static void MakeTextureFromBitmap(ref int texObject, Bitmap B, bool is_gray)
        {
            B.RotateFlip(RotateFlipType.Rotate180FlipX);
            Rectangle rect = new Rectangle(0, 0, B.Width, B.Height);
            System.Drawing.Imaging.BitmapData B_data = 
                B.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            try
            {
                Form1.MakeGlTexture(ref texObject, is_gray ? Tao.OpenGl.Gl.GL_LUMINANCE : Tao.OpenGl.Gl.GL_RGB, B_data.Scan0, B.Width, B.Height);
            }
            finally
            {
                // Unlocking in finally keeps the bitmap usable even if the upload throws.
                B.UnlockBits(B_data);
            }
        }

        /// <summary>
        /// Any existing texture named by texObject is deleted, and a new name is written back
        /// through the ref. Wrapping is clamped and filtering is nearest-neighbour both ways, so
        /// each texel maps directly to a screen pixel. If Format matches none of the three cases,
        /// the texture is created and bound but no image is uploaded.
        /// </summary>
        private static void MakeGlTexture(ref int texObject, int Format, IntPtr pixels, int w, int h)
        {
            if (texObject != 0) Tao.OpenGl.Gl.glDeleteTextures(1, ref texObject);
            Tao.OpenGl.Gl.glGenTextures(1, out texObject);
            Tao.OpenGl.Gl.glBindTexture(Tao.OpenGl.Gl.GL_TEXTURE_2D, texObject);
            Tao.OpenGl.Gl.glTexParameteri(Tao.OpenGl.Gl.GL_TEXTURE_2D, Tao.OpenGl.Gl.GL_TEXTURE_WRAP_S, Tao.OpenGl.Gl.GL_CLAMP);
            Tao.OpenGl.Gl.glTexParameteri(Tao.OpenGl.Gl.GL_TEXTURE_2D, Tao.OpenGl.Gl.GL_TEXTURE_WRAP_T, Tao.OpenGl.Gl.GL_CLAMP);
            Tao.OpenGl.Gl.glTexParameteri(Tao.OpenGl.Gl.GL_TEXTURE_2D, Tao.OpenGl.Gl.GL_TEXTURE_MIN_FILTER, Tao.OpenGl.Gl.GL_NEAREST);
            Tao.OpenGl.Gl.glTexParameteri(Tao.OpenGl.Gl.GL_TEXTURE_2D, Tao.OpenGl.Gl.GL_TEXTURE_MAG_FILTER, Tao.OpenGl.Gl.GL_NEAREST);

            switch (Format)
            {
                case Tao.OpenGl.Gl.GL_RGB:
                    Tao.OpenGl.Gl.glTexImage2D(Tao.OpenGl.Gl.GL_TEXTURE_2D,
                        0, Tao.OpenGl.Gl.GL_RGB,
                        w, h, 0,
                        Tao.OpenGl.Gl.GL_BGR, Tao.OpenGl.Gl.GL_UNSIGNED_BYTE,
                        pixels);
                    break;
                // In this case the pixels are read as 3-byte RGB and stored as RGB, not as
                // four-channel data.
                case Tao.OpenGl.Gl.GL_RGBA:
                    Tao.OpenGl.Gl.glTexImage2D(Tao.OpenGl.Gl.GL_TEXTURE_2D,
                        0, Tao.OpenGl.Gl.GL_RGB,
                        w, h, 0,
                        Tao.OpenGl.Gl.GL_RGB, Tao.OpenGl.Gl.GL_UNSIGNED_BYTE,
                        pixels);
                    break;
                case Tao.OpenGl.Gl.GL_LUMINANCE:
                    Tao.OpenGl.Gl.glTexImage2D(Tao.OpenGl.Gl.GL_TEXTURE_2D,
                    0, Tao.OpenGl.Gl.GL_LUMINANCE,
                    w, h, 0,
                    Tao.OpenGl.Gl.GL_BGR, Tao.OpenGl.Gl.GL_UNSIGNED_BYTE,
                    pixels);
                    break;
            }
            // Any GL error from the calls above is reported through the main form.
            ShowErrors();
        }

        
        /// <summary>
        /// glGetError returns one pending error flag and clears it, so each call reports at most
        /// one error. The message goes through the static F1 instance, so it works from static
        /// methods.
        /// </summary>
        private static void ShowErrors()
        {
            int err = Tao.OpenGl.Gl.glGetError();
            if (err != 0)
            {
                Form1.F1.DoComment(Tao.OpenGl.Glu.gluErrorString(err), true);
            }
        }

        private void AnT_Click(object sender, EventArgs e)
        {
            Visualizy();
        }

        /// <summary>
        /// Runs on each timer tick. Q/A move the camera along modelview columns, and the arrow keys
        /// rotate the camera, rotate WireRot (Ctrl) or slide the camera (Alt). It redraws only when
        /// something changed. Step is Precision, or a tenth of it with Shift; for example,
        /// Precision 2 with Shift gives 0.2. StepWire, the rotation in degrees, is Step when the
        /// wireframe is shown or Shift is held, and otherwise 1.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
             bool Shift = Is_SHIFT();
             bool Ctrl = Is_CONTROL();
             bool Alt = Is_ALT();
            double Step = (Shift ? .1 : 1) * Precision;
            double StepWire = ((ShowWire || Shift) ? Step : 1);

            bool was = false;
            // ActiveForm is null when the application is not in front. Keys are then ignored, as
            // they are while a modal dialog, the converter or the 3D editor has focus.
            Form af = Form.ActiveForm;
            bool Any_form_is_active = (af != null) &&
                    (!af.Modal) && ((Converter.Converter_form == null) || (af != Converter.Converter_form)) &&
                    ((z3D_editor.z3D == null) || (af != z3D_editor.z3D));
            // Pressed_Q and the other Pressed_ flags let the same moves be started without the
            // physical key.
            if (Any_form_is_active && (IsKeyPressed(Keys.Q) || Pressed_Q))
            {
                was = true;
                // The camera rotation is set before the modelview is read, so m reflects it. In
                // column-major order, m[0..2 + k*4] is column k. Q moves against column 2 by Step,
                // or along column 1 with Shift or Alt.
                SetCamRotation(Cam[cur_cam].Rot);
                double[] m = new double[16];
                Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, m);
                if (Shift || Alt)
                    Cam[cur_cam].Pos = new Form1.Point3D(Cam[cur_cam].Pos.X + m[0 + 1 * 4] * Step,
                        Cam[cur_cam].Pos.Y + m[1 + 1 * 4] * Step,
                        Cam[cur_cam].Pos.Z + m[2 + 1 * 4] * Step);
                else
                    Cam[cur_cam].Pos = new Form1.Point3D(Cam[cur_cam].Pos.X - m[0 + 2 * 4] * Step,
                        Cam[cur_cam].Pos.Y - m[1 + 2 * 4] * Step,
                        Cam[cur_cam].Pos.Z - m[2 + 2 * 4] * Step);
                AnT_Invalid = true;
                Accum_valid = -1;
                UpdateCamMovement();
            }
            // A mirrors Q: it moves the camera along column 2, or against column 1 with Shift or
            // Alt.
            if (Any_form_is_active && (IsKeyPressed(Keys.A) || Pressed_A))
            {
                was = true;
                SetCamRotation(Cam[cur_cam].Rot);
                double[] m = new double[16];
                Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, m);
                if (Shift || Alt)
                    Cam[cur_cam].Pos = new Form1.Point3D(Cam[cur_cam].Pos.X - m[0 + 1 * 4] * Step,
                        Cam[cur_cam].Pos.Y - m[1 + 1 * 4] * Step,
                        Cam[cur_cam].Pos.Z - m[2 + 1 * 4] * Step);
                else
                    Cam[cur_cam].Pos = new Form1.Point3D(Cam[cur_cam].Pos.X + m[0 + 2 * 4] * Step,
                        Cam[cur_cam].Pos.Y + m[1 + 2 * 4] * Step,
                        Cam[cur_cam].Pos.Z + m[2 + 2 * 4] * Step);
                AnT_Invalid = true;
                Accum_valid = -1;
                UpdateCamMovement();
            }
            if (Any_form_is_active && (IsKeyPressed(Keys.Left) || Pressed_LEFT))
            {
                was = true;
                if (Ctrl)
                {
                    // Push, load, rotate, read and pop use GL as a matrix calculator: the result
                    // goes into WireRot and the pop restores the modelview that was there before.
                    // Ctrl+Left turns WireRot by Step degrees about the Y axis.
                    Tao.OpenGl.Gl.glPushMatrix();
                    Tao.OpenGl.Gl.glLoadMatrixd(WireRot);
                    Tao.OpenGl.Gl.glRotated(Step, 0, 1, 0);
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, WireRot);
                    Tao.OpenGl.Gl.glPopMatrix();
                }
                else if (Alt)
                {
                    // This Alt branch reads the modelview as it already is, without SetCamRotation
                    // first, and moves the camera against column 0.
                    double[] m = new double[16];
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, m);
                    Cam[cur_cam].Pos = new Form1.Point3D(Cam[cur_cam].Pos.X - m[0 + 0 * 4] * Step,
                        Cam[cur_cam].Pos.Y - m[1 + 0 * 4] * Step,
                        Cam[cur_cam].Pos.Z - m[2 + 0 * 4] * Step);
                    UpdateCamMovement();
                }
                else
                {
                    Tao.OpenGl.Gl.glPushMatrix();
                    Tao.OpenGl.Gl.glLoadMatrixd(Cam[cur_cam].Rot);
                    // The camera turns about the axis stored in its own column 1 (Rot[4..6]). The
                    // angle is capped at 10 degrees per tick, so with StepWire = 1 it turns 1
                    // degree.
                    Tao.OpenGl.Gl.glRotated(-Math.Min(10, StepWire), Cam[cur_cam].Rot[0 + 1 * 4],
                                                                   Cam[cur_cam].Rot[1 + 1 * 4],
                                                                   Cam[cur_cam].Rot[2 + 1 * 4]);
                    // The rotated matrix is read back into Cam[cur_cam].Rot in place.
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, Cam[cur_cam].Rot);
                    Tao.OpenGl.Gl.glPopMatrix();
                    UpdateCamMovement();
                    Accum_valid = -1;
                }
            }
            if (Any_form_is_active && (IsKeyPressed(Keys.Right) || Pressed_RIGHT))
            {
                was = true;
                if (Ctrl)
                {
                    Tao.OpenGl.Gl.glPushMatrix();
                    Tao.OpenGl.Gl.glLoadMatrixd(WireRot);
                    // This mirrors Ctrl+Left with the opposite sign.
                    Tao.OpenGl.Gl.glRotated(-Step, 0, 1, 0);
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, WireRot);
                    Tao.OpenGl.Gl.glPopMatrix();
                }
                else if (Alt)
                {
                    double[] m = new double[16];
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, m);
                    Cam[cur_cam].Pos = new Form1.Point3D(Cam[cur_cam].Pos.X + m[0 + 0 * 4] * Step,
                        Cam[cur_cam].Pos.Y + m[1 + 0 * 4] * Step,
                        Cam[cur_cam].Pos.Z + m[2 + 0 * 4] * Step);
                    UpdateCamMovement();
                }
                else
                {
                    Tao.OpenGl.Gl.glPushMatrix();
                    Tao.OpenGl.Gl.glLoadMatrixd(Cam[cur_cam].Rot);
                    Tao.OpenGl.Gl.glRotated(Math.Min(10, StepWire), Cam[cur_cam].Rot[0 + 1 * 4],
                                                                  Cam[cur_cam].Rot[1 + 1 * 4],
                                                                  Cam[cur_cam].Rot[2 + 1 * 4]);
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, Cam[cur_cam].Rot);
                    Tao.OpenGl.Gl.glPopMatrix();
                    UpdateCamMovement();
                    Accum_valid = -1;
                }
            }
            if (Any_form_is_active && (IsKeyPressed(Keys.Up) || Pressed_UP))
            {
                was = true;
                if (Ctrl)
                {
                    // The rotation axis V is column 0 of the camera rotation multiplied by
                    // WireRot. WireRot is then turned about that axis, so Up tilts the wireframe
                    // about the camera's current horizontal direction.
                    SetCamRotation(Cam[cur_cam].Rot);
                    Tao.OpenGl.Gl.glMultMatrixd(WireRot);
                    double[] m = new double[16];
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, m);
                    Point3D V = new Point3D(m[0 + 0 * 4], m[1 + 0 * 4], m[2 + 0 * 4]);
                    Tao.OpenGl.Gl.glLoadMatrixd(WireRot);
                    Tao.OpenGl.Gl.glRotated(Step, V.X, V.Y, V.Z);
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, WireRot);
                }
                else
                if (Alt)
                {
                    double[] m = new double[16];
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, m);
                    Cam[cur_cam].Pos = new Form1.Point3D(Cam[cur_cam].Pos.X - m[0 + 2 * 4] * Step,
                        Cam[cur_cam].Pos.Y - m[1 + 2 * 4] * Step,
                        Cam[cur_cam].Pos.Z - m[2 + 2 * 4] * Step);
                    UpdateCamMovement();
                }
                else
                {
                    Tao.OpenGl.Gl.glPushMatrix();
                    Tao.OpenGl.Gl.glLoadMatrixd(Cam[cur_cam].Rot);
                    // Pitch uses the camera's column 0 as its axis and is capped at 5 degrees per
                    // tick, half the cap for yaw.
                    Tao.OpenGl.Gl.glRotated(-Math.Min(5, StepWire), Cam[cur_cam].Rot[0 + 0 * 4],
                        Cam[cur_cam].Rot[1 + 0 * 4],
                        Cam[cur_cam].Rot[2 + 0 * 4]);
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, Cam[cur_cam].Rot);
                    Tao.OpenGl.Gl.glPopMatrix();
                    UpdateCamMovement();
                    Accum_valid = -1;
                }
            }
            if (Any_form_is_active && (IsKeyPressed(Keys.Down) || Pressed_DOWN))
            {
                was = true;
                if (Ctrl)
                {
                    Tao.OpenGl.Gl.glPushMatrix();
                    SetCamRotation(Cam[cur_cam].Rot);
                    Tao.OpenGl.Gl.glMultMatrixd(WireRot);
                    double[] m = new double[16];
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, m);
                    Point3D V = new Point3D(m[0 + 0 * 4], m[1 + 0 * 4], m[2 + 0 * 4]);
                    Tao.OpenGl.Gl.glLoadMatrixd(WireRot);
                    // Same as Ctrl+Up with the opposite sign, wrapped in push and pop.
                    Tao.OpenGl.Gl.glRotated(-Step, V.X, V.Y, V.Z);
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, WireRot);
                    Tao.OpenGl.Gl.glPopMatrix();
                }
                else if (Alt)
                {
                    Tao.OpenGl.Gl.glPushMatrix();
                    double[] m = new double[16];
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, m);
                    Cam[cur_cam].Pos = new Form1.Point3D(Cam[cur_cam].Pos.X + m[0 + 2 * 4] * Step,
                        Cam[cur_cam].Pos.Y + m[1 + 2 * 4] * Step,
                        Cam[cur_cam].Pos.Z + m[2 + 2 * 4] * Step);
                    UpdateCamMovement();
                    Tao.OpenGl.Gl.glPopMatrix();
                }
                else
                {
                    Tao.OpenGl.Gl.glPushMatrix();
                    Tao.OpenGl.Gl.glLoadMatrixd(Cam[cur_cam].Rot);
                    Tao.OpenGl.Gl.glRotated(Math.Min(5, StepWire), Cam[cur_cam].Rot[0 + 0 * 4],
                                                                   Cam[cur_cam].Rot[1 + 0 * 4],
                                                                   Cam[cur_cam].Rot[2 + 0 * 4]);
                    Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, Cam[cur_cam].Rot);
                    Tao.OpenGl.Gl.glPopMatrix();
                    UpdateCamMovement();
                    Accum_valid = -1;
                }
            }

            // With no key handled, the tick draws only if some other code set AnT_Invalid. This
            // keeps idle ticks from redrawing.
            if (!was)
            {
                if (!AnT_Invalid) return;
            }
            AnT_Invalid = false;
            Visualizy();
        }

        /// <summary>
        /// Turns a camera offset into latitude, longitude, height and distance from the centre. A
        /// centre point is placed at radius R0 (1.74E6 plus ViewPt_H) at latitude ViewPt_Lat in the
        /// X-Z plane. CamPt.Y is added along the radial direction, CamPt.X along the Y axis and
        /// CamPt.Z along the tangent toward lower latitude. For example, a zero offset gives lat =
        /// ViewPt_Lat, lon = ViewPt_Lon, h = 0 and r = R0.
        /// </summary>
        public void CalculateLatLonHeight_FromCamOffset(Point3D CamPt, ref double lat, ref double lon, ref double h, ref double r)
        {
            double CamLat = 0, CamLon = 0, CamH = 0;
            double R0 = 1.74E6 + ViewPt_H;
            Point3D CamCenter = new Point3D(R0 * Math.Cos(ViewPt_Lat * Math.PI / 180),
                0,
                R0 * Math.Sin(ViewPt_Lat * Math.PI / 180));
            Point3D CamBase = new Point3D(CamCenter.X + CamPt.Y * Math.Cos(ViewPt_Lat * Math.PI / 180) + CamPt.Z * Math.Sin(ViewPt_Lat * Math.PI / 180),
                CamCenter.Y + CamPt.X,
                CamCenter.Z + CamPt.Y * Math.Sin(ViewPt_Lat * Math.PI / 180) - CamPt.Z * Math.Cos(ViewPt_Lat * Math.PI / 180));
            double v = Math.Sqrt(Sqr(CamBase.X) + Sqr(CamBase.Y) + Sqr(CamBase.Z));
            Point3D CamPt2 = new Point3D(CamBase.X / v, CamBase.Y / v, CamBase.Z / v);
            // The latitude comes from the normalised vector, so only its direction matters here.
            CamLat = (Math.Atan2(CamPt2.Z, Math.Sqrt(Sqr(CamPt2.X) + Sqr(CamPt2.Y))) * 180 / Math.PI);
            // ViewPt_Lon is added without wrapping. For example, 170 plus an offset of 20 gives
            // 190.
            CamLon = (Math.Atan2(CamPt2.Y, CamPt2.X) * 180 / Math.PI + ViewPt_Lon);
            // Height is measured from R0, which already includes ViewPt_H, so it is relative to
            // the viewpoint's own sphere.
            CamH = v - R0;
            lat = CamLat; lon = CamLon; h = CamH; r = v;
        }

        /// <summary>
        /// Returns true only when the text was actually replaced. A value that is already shown, or
        /// a box that has focus, is left alone. The Updating_text_box flag makes calls nested
        /// inside events fired by the assignment return false at once, and finally clears it even
        /// if setting Text throws.
        /// </summary>
        private bool update_text_box(TextBox tbox, string new_value)
        {
            if (Updating_text_box) return false;
            Updating_text_box = true;
            try
            {
                if (tbox.Text == new_value || tbox.Focused) return false; // не переписываем поле, в котором печатают
                tbox.Text = new_value;
                return true;
            }finally
            {
                Updating_text_box = false;
            }
        }

        /// <summary>
        /// Shows the current camera position in the CamMovement form, creating the form the first
        /// time it is needed. V2 is the dot product of Pos with each of the first three columns of
        /// the column-major WireRot, so the position is given in the wireframe's frame.
        /// Ignore_on_change_event is held true while the boxes are written and cleared in finally.
        /// </summary>
        public void UpdateCamMovement()
        {
            int c = cur_cam;
            if (CMForm == null) CMForm = new CamMovement();
            Point3D V2 = default(Point3D);
            V2.X = Cam[c].Pos.X * WireRot[0] + Cam[c].Pos.Y * WireRot[1] + Cam[c].Pos.Z * WireRot[2];
            V2.Y = Cam[c].Pos.X * WireRot[4] + Cam[c].Pos.Y * WireRot[5] + Cam[c].Pos.Z * WireRot[6];
            V2.Z = Cam[c].Pos.X * WireRot[8] + Cam[c].Pos.Y * WireRot[9] + Cam[c].Pos.Z * WireRot[10];
            CMForm.Ignore_on_change_event = true;
            try
            {
                bool some_written = false;
                if (update_text_box(CMForm.text_X, V2.X.ToString("0.000"))) some_written = true;
                // The Y box shows V2.Z and the Z box shows V2.Y.
                if (update_text_box(CMForm.text_Y, V2.Z.ToString("0.000"))) some_written = true;
                if (update_text_box(CMForm.text_Z, V2.Y.ToString("0.000"))) some_written = true;
                double CamLat = 0, CamLon = 0, CamH = 0, CamR = 0;
                CalculateLatLonHeight_FromCamOffset(V2, ref CamLat, ref CamLon, ref CamH, ref CamR);
                if (update_text_box(CMForm.textBox_CamLat, CamLat.ToString("0.000"))) some_written = true;
                if (update_text_box(CMForm.textBox_CamLon, CamLon.ToString("0.000"))) some_written = true;
                if (update_text_box(CMForm.textBox_CamH, CamH.ToString("0.00"))) some_written = true;
                // Height is clamped to the scrollbar range and otherwise truncated toward zero.
                // For example, 12.7 becomes 12.
                CMForm.hMoves.Value = (CamH < CMForm.hMoves.Minimum) ? CMForm.hMoves.Minimum : (CamH > CMForm.hMoves.Maximum) ? CMForm.hMoves.Maximum : (int)CamH;
                // This box is written directly, so unlike the others it is overwritten even while
                // it has focus.
                CMForm.textBox_DistCenterMoon.Text = CamR.ToString("0.00");
                if (!CMForm.Visible)
                {
                    CMForm.Visible = true;
                    // Focus goes back to the main form so the keyboard keeps driving the camera
                    // after the form is first shown.
                    this.Focus();
                }
                CMForm.pMoves.Invalidate();
            }finally
            {
                CMForm.Ignore_on_change_event = false;
            }
        }
        
        /// <summary>
        /// Stores the flag. If comments are on and the current photo has a non-empty comment, it
        /// clears Last_message_text to start the tooltip. It also moves the selection in the
        /// visible photo list to curPhoto. A curPhoto of -1 sets SelectedIndex to -1, which clears
        /// the selection.
        /// </summary>
        public void SetShowComment(bool show)
        {
            ShowComment = show;
            if ((ShowComment) && (curPhoto >= 0) && (curPhoto < photo.Count) && 
                (photo[curPhoto].Comment != null) && (photo[curPhoto].Comment != "") )
            {
                if (!timer2.Enabled)
                    if (Last_message_text != "") Last_message_text = ""; //чтобы запустить таймер и таким образом toolTip (выполняется в AnT_Paint)
            }
            if ((F2 != null) && (F2.Visible) && 
                (F2.checkedListBox1.SelectedIndex != curPhoto) && (F2.checkedListBox1.Items.Count > curPhoto))
            {
                F2.checkedListBox1.SelectedIndex = curPhoto;
            }
        }


        private void remove_all_refs_to_photo_in_undo(Photography ph)
        {
            // The loop runs backwards so that RemoveAt does not shift entries that are still to be
            // checked. Only each entry's own photo field is compared.
            for (int q = UndoStack.Count - 1; q >= 0; q--)
            {
                UndoInfo ui = UndoStack[q];
                if (ui.photo == ph)
                {
                    ui.photo = null;
                    UndoStack.RemoveAt(q);
                }
            }
            for (int q = RedoStack.Count - 1; q >= 0; q--)
            {
                UndoInfo ui = RedoStack[q];
                if (ui.photo == ph)
                {
                    ui.photo = null;
                    RedoStack.RemoveAt(q);
                }
            }
        }

        /// <summary>
        /// Before any drag it pushes an undo entry with the rotation and fov of the current photo.
        /// comboBox_moveGrp picks which other photos are saved as Sub entries: 1 same group, 2 same
        /// group parity, 3 same group at or after the current index, 4 same group at or before it.
        /// Any other index above 0 matches none of the conditions, so every other photo passes.
        /// Index 6 blocks the press entirely.
        /// </summary>
        private void AnT_MouseDown(object sender, MouseEventArgs e)
        {
	        if ((F2 != null)&&(F2.comboBox_moveGrp.SelectedIndex == 6)) //запрещено двигать
	        {
	            return;
	        }
	        // MouseDn and the saved centre are kept even when no photo is current.
	        MouseDn = new Point(e.X, e.Y);
	        if ((curPhoto >= 0) && (curPhoto < photo.Count))
	        {
	            was_CenterX = photo[curPhoto].CenterX;
	            was_CenterY = photo[curPhoto].CenterY;
		        //---сохранение для undo
		        UndoInfo Ui = new UndoInfo();
		        Ui.photo = photo[curPhoto];
		        for (int q=0;q<Ui.Rot.Length;q++) Ui.Rot[q] = photo[curPhoto].RotMatrix[q];
		        Ui.fov = photo[curPhoto].fov;
		        if ((F2 != null)&&(F2.comboBox_moveGrp.SelectedIndex > 0)) //перемещать я так же снимок(и) всей моей группы
		        {
		            Ui.Sub = new List<UndoInfo>();
		            for (int w = 0; w < photo.Count; w++)
		                if (w != curPhoto)
		                    if (((F2.comboBox_moveGrp.SelectedIndex!=1)||(photo[curPhoto].Group==photo[w].Group))&&
			                    ((F2.comboBox_moveGrp.SelectedIndex!=2)||(photo[curPhoto].Group%2==photo[w].Group%2))&&
			                    ((F2.comboBox_moveGrp.SelectedIndex!=3)||((w>=curPhoto)&&(photo[curPhoto].Group==photo[w].Group)))&&
			                    ((F2.comboBox_moveGrp.SelectedIndex!=4)||((w<=curPhoto)&&(photo[curPhoto].Group==photo[w].Group))) )
		                    {
			                    UndoInfo Sui = new UndoInfo();
			                    Sui.photo = photo[w];
			                    for (int q=0;q<Sui.Rot.Length;q++) Sui.Rot[q] = photo[w].RotMatrix[q];
			                    Sui.fov = photo[w].fov;
			                    Ui.Sub.Add(Sui);
		                    }
		        }
		        UndoStack.Add(Ui);
		        // The undo history holds at most 1000 entries, dropping the oldest first. Any new
		        // action empties the redo stack.
		        if (UndoStack.Count > 1000) UndoStack.RemoveAt(0);
		        RedoStack.Clear();
	        }
	        // LeftDown guards against a second press of the same button taking a new snapshot.
	        // Each photo's RotMatrix and the CarcassRot matrix are copied into their "0" copies,
	        // keeping the state at the moment of the press.
	        if ((e.Button == MouseButtons.Left) && (!LeftDown))
            {
                LeftDown = true;
                // Capture keeps mouse events coming to AnT while the button is held, even when the
                // pointer leaves it.
                AnT.Capture = true;
                for (int i = 0; i < photo.Count; i++)
        	        for (int j = 0; j < 16; j++)
		    	        photo[i].RotMatrix0[j] = photo[i].RotMatrix[j];
                CarcassRot.CopyTo(CarcassRot0, 0);
                if ((CMForm != null) && (CMForm.Visible)) UpdateCamMovement();
            }
            if ((e.Button == MouseButtons.Right) && (!RightDown))
            {
                RightDown = true;
                AnT.Capture = true;
                for (int i = 0; i < photo.Count; i++)
        	        for (int j = 0; j < 16; j++)
		    	        photo[i].RotMatrix0[j] = photo[i].RotMatrix[j];
                CarcassRot.CopyTo(CarcassRot0, 0);
            }
        }

        private void AnT_MouseUp(object sender, MouseEventArgs e)
        {
            // This final move call has a null sender.
            if (RightDown) AnT_MouseMove(null, e); //как перемещение при зажатой Right перемещало (или поворачивало, выбирается + / - на клавиатуре), так и продолжит
            LeftDown = false;
            RightDown = false;
            AnT.Capture = false;
            // Setting AnT_Invalid makes the next timer tick redraw even if no key is held.
            AnT_Invalid = true;
        }
    }
}
