/*
 * Drives the main window through its real handlers to check start-up, photo loading and editing,
 * camera control, view splitting and overlays. Helpers write solid-colour or large test images
 * into their own folder and call key, timer and mouse handlers on the window thread through
 * App.Run. They judge what was drawn by counting lit pixels of a captured frame. Every test begins
 * with Reset because all state lives in the one shared form. Switches a test changes, such as the
 * CONTROL or ALT boxes, mipmap level, group mode or wireframe rotation, are set back afterwards,
 * often in finally blocks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>J1–J5: the main window starts, shows photos loaded with L, aligns them, moves the camera, draws overlays.</summary>
    public class StartTests
    {
        // Свои картинки — в своей папке: диалог файлов Mono строит эскизы картинок папки и может зависнуть, если его закрыть раньше
        static readonly string Dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(App.Dir, "start")).FullName;
        /// <summary>
        /// Writes a 600×400 PNG filled with one colour, overwriting any earlier file of the same
        /// name, and returns its path.
        /// </summary>
        static string Img(string name, Color c)
        {
            var fn = System.IO.Path.Combine(Dir, name);
            using (var b = new Bitmap(600, 400)) { using (var g = Graphics.FromImage(b)) g.Clear(c); b.Save(fn, ImageFormat.Png); }
            return fn;
        }
        static void Reset() // и список фото, если он открыт, — иначе он рисует удалённые фото
        {
            App.Reset();
            // App.Get gives null while the photo list window is closed, so the list is refilled
            // only when it exists.
            App.Run(() => { var f2 = App.Get("F2"); if (f2 != null) App.CallOn(f2, "FillItems"); });
        }
        static void Load(string fn) { App.Run(() => App.F.LoadPhotography(fn, false)); App.Key(Keys.P); } // как L после диалога
        static double[] Copy(double[] m) { return (double[])m.Clone(); }
        /// <summary>
        /// Samples every second pixel in both directions, so the count is about a quarter of the
        /// lit area. A pixel counts as lit when R+G+B exceeds 30, which ignores near-black.
        /// </summary>
        static int Lit(App.Frame f, int x0, int y0, int x1, int y1)
        {
            int n = 0;
            for (int y = y0; y < y1; y += 2) for (int x = x0; x < x1; x += 2) { var c = f.At(x, y); if (c.R + c.G + c.B > 30) n++; }
            return n;
        }
        static int Lit(App.Frame f) { return Lit(f, 0, 40, f.W, f.H); } // без строки сообщений вверху
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern int XSetInputFocus(IntPtr d, IntPtr w, int revert, IntPtr time);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
        static void Activate() // главный цикл опрашивает клавиши, только когда окно программы активно: фокус ему, как щелчок пользователя
        {
            // With a null name XOpenDisplay opens the display named by the DISPLAY environment
            // variable. Focus goes to the main form's window handle.
            var d = XOpenDisplay(IntPtr.Zero); var h = App.Run(() => App.F.Handle);
            XSetInputFocus(d, h, 1, IntPtr.Zero); XCloseDisplay(d);
            // Polls for up to 100 × 50 ms = 5 s until a form is active, and goes on without
            // failing if none becomes active.
            for (int i = 0; i < 100 && App.Run(() => Form.ActiveForm == null); i++) System.Threading.Thread.Sleep(50);
        }
        static void Tick(Keys held, bool ctrl = false) // клавиша держится один такт главного цикла (в потоке окна, чтобы таймер не вклинился)
        {
            Activate();
            App.Run(() =>
            {
                // The c_CONTROL check box stands in for the Ctrl key state that the main loop
                // reads.
                Form1.keyTable[held] = true; ((CheckBox)App.Get("c_CONTROL")).Checked = ctrl;
                try { App.Call("timer1_Tick", null, EventArgs.Empty); }
                finally { Form1.keyTable[held] = false; ((CheckBox)App.Get("c_CONTROL")).Checked = false; }
            });
        }
        /// <summary>
        /// Builds the handler name from the event, for example "Down" gives AnT_MouseDown, with one
        /// click and zero wheel delta.
        /// </summary>
        static void Mouse(string what, MouseButtons b, int x, int y) { App.Run(() => App.Call("AnT_Mouse" + what, App.Get("AnT"), new MouseEventArgs(b, 1, x, y, 0))); }

        [Fact]
        public void Main_loop_draws_the_view_and_the_title_shows_the_status_line()
        {
            Reset();
            // Marking the view invalid makes this single tick redraw and update the title.
            App.Run(() => { App.F.AnT_Invalid = true; App.Call("timer1_Tick", null, EventArgs.Empty); });
            // After a reset there is no current photo, shown as -1, and the camera sits at the
            // origin with zero angle.
            Assert.StartsWith("PanoPhoto -1 FOV= X=0.00 Y=0.00 Z=0.00 CamA=0.00", App.Run(() => App.F.Text));
            Assert.Equal(0, Lit(App.Draw()));
            var panel = (Panel)App.Get("p_Controls");
            // The first click switches the panel to p_Photo; two more clicks bring it to p_Camera.
            App.Run(() => App.Call("b_SET_Click", null, EventArgs.Empty));
            Assert.Same(App.Get("p_Photo"), App.Get("Cur_panel"));
            // A double click on the view hides the control panel, and a second one shows it again.
            App.Run(() => App.Call("AnT_MouseDoubleClick", null, null));
            Assert.False(App.Run(() => panel.Visible));
            App.Run(() => { App.Call("AnT_MouseDoubleClick", null, null); App.Call("b_SET_Click", null, EventArgs.Empty); App.Call("b_SET_Click", null, EventArgs.Empty); });
            Assert.True(App.Run(() => panel.Visible));
            Assert.Same(App.Get("p_Camera"), App.Get("Cur_panel"));
        }

        [Fact]
        public void L_loads_a_photo_through_the_file_dialog_and_draws_it_where_the_camera_looks()
        {
            Reset();
            var fn = Img("red.png", Color.Red);
            var dlg = (OpenFileDialog)App.Get("openFileDialog1");
            var empty = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(App.Dir, "start-empty")).FullName;
            App.Run(() => { dlg.InitialDirectory = empty; App.Answer(fn); }); // в пустой папке диалогу не нужны эскизы
            // The initial directory is cleared in finally, so a failed key press does not leave
            // the dialog pointing at the empty folder.
            try { App.Key(Keys.L); } finally { App.Run(() => dlg.InitialDirectory = ""); }
            Assert.Equal(1, App.Run(() => App.F.photo.Count));
            var f = App.Draw();
            var c = f.At(f.W / 2, f.H / 2);
            Assert.True(c.R > 40 && c.G == 0 && c.B == 0, c.ToString()); // brightness 0.25 over the black sky
        }

        [Fact]
        public void Keys_step_reorder_hide_and_delete_photos()
        {
            Reset();
            Load(Img("red.png", Color.Red));
            Load(Img("green.png", Color.Lime));
            var F = App.F;
            // Records the temporary files behind each photo's bitmap so the test can check they
            // are gone after deletion.
            var tmp = App.Run(() => new[] { (string)App.Get("Bmp_in_file", F.photo[0].bmp), (string)App.Get("Bmp_in_file", F.photo[1].bmp) });
            App.Key(Keys.Oemcomma);
            Assert.Equal(0, App.Run(() => F.curPhoto));
            App.Key(Keys.OemPeriod);
            // Shift+comma moves the current green photo one place earlier, and the current index
            // follows it to 0.
            App.Key(Keys.Oemcomma, shift: true); // зелёная — первой
            Assert.Equal(new[] { "green.png", 0 + "" }, App.Run(() => new[] { System.IO.Path.GetFileName(F.photo[0].FileName), F.curPhoto + "" }));
            App.Key(Keys.H);
            Assert.True(App.Run(() => F.photo[0].Hidden));
            // Starting from the hidden photo at 0, two steps forward end on index 1 because only
            // one visible photo lies ahead.
            App.Key(Keys.OemPeriod); App.Key(Keys.OemPeriod); // the hidden one is skipped, as the photo list's box shows
            Assert.Equal(1, App.Run(() => F.curPhoto));
            App.Run(() => F.curPhoto = 0);
            App.Key(Keys.H);
            // Ctrl+0 hides every photo of group 0, here both; pressing it again before the delete
            // undoes that.
            App.Key(Keys.D0, ctrl: true); // группа 0 скрыта
            Assert.True(App.Run(() => F.photo[0].Hidden && F.photo[1].Hidden));
            App.Key(Keys.D0, ctrl: true);
            // Delete removes the current photo, green at index 0, so red moves to the front.
            App.Key(Keys.Delete);
            Assert.Equal("red.png", App.Run(() => System.IO.Path.GetFileName(F.photo[0].FileName)));
            var del = App.Get("c_Delete");
            App.Run(() => App.Call("c_Delete_Click", del, EventArgs.Empty)); // один клик только подсказывает
            Assert.Equal(1, App.Run(() => F.photo.Count));
            App.Run(() => App.Call("c_Delete_Click", del, EventArgs.Empty));
            Assert.Equal(0, App.Run(() => F.photo.Count));
            // Collecting and waiting for finalizers lets released photo caches run their cleanup
            // before the file check.
            GC.Collect(); GC.WaitForPendingFinalizers(); // кэш удалённых фото не держится: их временные файлы удаляются
            Assert.False(System.IO.File.Exists(tmp[0]) || System.IO.File.Exists(tmp[1]), "temp files of deleted photos kept");
        }

        /// <summary>3000×2000: a gradient with a black square (check_zero keeps it black) and faint dots (marked not black).</summary>
        static string BigPhoto()
        {
            var fn = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(App.Dir, "start-big")).FullName, "big.png");
            using (var b = new Bitmap(3000, 2000, PixelFormat.Format24bppRgb))
            {
                var d = b.LockBits(new Rectangle(0, 0, 3000, 2000), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                var px = new byte[d.Stride * 2000];
                for (int y = 0; y < 2000; y++)
                    for (int x = 0; x < 3000; x++)
                    {
                        // In 24bpp data the byte order is blue, green, red. The gradient's red
                        // therefore runs from 130 to 130 + 2999/30 = 229, and green from 60 to
                        // 159.
                        int i = y * d.Stride + 3 * x;
                        if (x < 200 && y < 200) continue; // чёрный квадрат
                        // Only the blue byte is set, to 3, on every eighth row and column. These
                        // dots are dark but not zero.
                        if (x >= 300 && x < 500 && y < 200) { if (x % 8 == 0 && y % 8 == 0) px[i] = 3; continue; } // почти чёрное
                        px[i] = 40; px[i + 1] = (byte)(60 + y / 20); px[i + 2] = (byte)(130 + x / 30);
                    }
                Marshal.Copy(px, 0, d.Scan0, px.Length);
                b.UnlockBits(d);
                b.Save(fn, ImageFormat.Png);
            }
            return fn;
        }

        [Theory]
        [InlineData("")]
        [InlineData(";High")]
        public void A_3000x2000_photo_is_drawn_in_all_its_tiles_at_every_mipmap(string high)
        {
            Reset();
            // The ";High" suffix rides on the file name into LoadPhotography, which must report
            // success in both forms.
            Assert.True(App.Run(() => App.F.LoadPhotography(BigPhoto() + high, true)));
            try
            {
                for (int mip = 0; mip < 4; mip++)
                {
                    App.Set("curMipmap", mip);
                    var f = App.Draw();
                    int x0 = f.W, x1 = 0, y0 = f.H, y1 = 0;
                    // Red is at least 130 everywhere in the gradient, so the box of pixels with
                    // red above 10 below the message row bounds the drawn photo.
                    for (int y = 40; y < f.H; y++) for (int x = 0; x < f.W; x++)
                            if (f.At(x, y).R > 10) { x0 = Math.Min(x0, x); x1 = Math.Max(x1, x); y0 = Math.Min(y0, y); y1 = Math.Max(y1, y); }
                    // The photo is 3:2, so the box must be wider than tall and span more than a
                    // third of the frame.
                    Assert.True(x1 - x0 > f.W / 3 && x1 - x0 > y1 - y0, x0 + " " + x1 + " " + y0 + " " + y1);
                    for (int r = 0; r < 4; r++) for (int c = 0; c < 6; c++) // середина каждой плитки 512×512
                        {
                            // Maps each tile centre from image to screen through the box. For
                            // example, column 5's centre 5·512+256 = 2816 of 3000 lies at about
                            // 94% of the box width. The last column holds only 3000−2560 = 440
                            // pixels.
                            var p = f.At(x0 + (x1 - x0) * (c * 512 + 256) / 3000, y0 + (y1 - y0) * Math.Min(r * 512 + 256, 1950) / 2000);
                            Assert.True(p.R > 10, "tile " + r + "," + c + " mip " + mip + ": " + p);
                        }
                    // One thirtieth of the width and one twentieth of the height is image point
                    // (100, 100), inside the 200×200 black square.
                    Assert.True(f.At(x0 + (x1 - x0) / 30, y0 + (y1 - y0) / 20).R <= 10, "black area drawn");
                }
            }
            finally { App.Set("curMipmap", 0); }
        }

        [Fact]
        public void Check_zero_leaves_only_truly_black_areas_black_in_the_thumbnail()
        {
            Reset();
            Assert.True(App.Run(() => App.F.LoadPhotography(BigPhoto(), true)));
            var t = App.Run(() => new Bitmap(App.F.photo[0].thumb.Bmp(false, false)));
            for (int y = 3; y < 14; y++)
            {
                // Masking with 0xFFFFFF drops alpha. At thumbnail scale, columns 3–13 lie in the
                // black square and columns 28–39 in the dotted strip from 300 to 500.
                for (int x = 3; x < 14; x++) Assert.Equal(0, t.GetPixel(x, y).ToArgb() & 0xFFFFFF);
                for (int x = 28; x < 40; x++) Assert.True((t.GetPixel(x, y).ToArgb() & 0xFFFFFF) != 0, x + "," + y);
            }
        }

        [Fact]
        public void Mouse_turns_rolls_and_aims_the_photo_and_Esc_undoes_ShiftEsc_redoes()
        {
            Reset();
            Load(Img("red.png", Color.Red));
            var p = App.Run(() => App.F.photo[0]);
            // Copy takes a snapshot, so the comparisons hold whether the matrix is changed in
            // place or replaced.
            var r0 = Copy(p.RotMatrix);
            Mouse("Down", MouseButtons.Left, 500, 300); Mouse("Move", MouseButtons.Left, 560, 330); Mouse("Up", MouseButtons.Left, 560, 330);
            var r1 = Copy(p.RotMatrix);
            Assert.True(Math.Abs(r1[8] - r0[8]) > 0.05, "left drag did not turn the photo");
            App.Key(Keys.Escape);
            // Esc must restore the exact earlier matrix, and Shift+Esc must redo to the exact
            // turned one.
            Assert.Equal(r0, p.RotMatrix);
            App.Key(Keys.Escape, shift: true);
            Assert.Equal(r1, p.RotMatrix);
            Mouse("Down", MouseButtons.Right, 500, 300); Mouse("Move", MouseButtons.Right, 500, 360); Mouse("Up", MouseButtons.Right, 500, 360);
            Assert.Equal(r1[10], p.RotMatrix[10], 6); // крен вокруг оси взгляда
            // Element 1 is expected to change under a roll while element 10 stays put.
            Assert.True(Math.Abs(p.RotMatrix[1] - r1[1]) > 0.05, "right drag did not roll the photo");
            App.Run(() => ((CheckBox)App.Get("c_ALT")).Checked = true);
            try { Mouse("Down", MouseButtons.Left, 500, 300); Mouse("Move", MouseButtons.Left, 520, 300); Mouse("Up", MouseButtons.Left, 520, 300); }
            finally { App.Run(() => ((CheckBox)App.Get("c_ALT")).Checked = false); }
            // With ALT checked, a 20-pixel left drag moves the photo centre instead of turning it,
            // to CenterX −2.0.
            Assert.Equal(-2.0, p.CenterX, 6);
        }

        // Перемещение группы (список фото): Esc, Shift+Esc, Esc двигают всю группу;
        // с Ctrl поворачивается каркас — на угол от нажатия, сколько бы событий ни пришло.
        [Fact]
        public void Group_drag_Esc_ShiftEsc_Esc_move_the_whole_group_and_Ctrl_drag_turns_the_wireframe_by_the_drag()
        {
            Reset();
            Load(Img("red.png", Color.Red)); Load(Img("green.png", Color.Lime));
            // Choosing index 1 in the photo list's group-move box makes drags act on the whole
            // group.
            var list = App.Run(() => (PhotoList)App.Get("F2"));
            // The same array is later overwritten with Array.Copy, so this reference stays the
            // live rotation.
            var carcass = (double[])App.Get("CarcassRot");
            App.Run(() => list.comboBox_moveGrp.SelectedIndex = 1);
            try
            {
                var p = App.Run(() => App.F.photo.ToArray());
                double[] a0 = Copy(p[0].RotMatrix), b0 = Copy(p[1].RotMatrix);
                Mouse("Down", MouseButtons.Left, 500, 300); Mouse("Move", MouseButtons.Left, 560, 330); Mouse("Up", MouseButtons.Left, 560, 330);
                double[] a1 = Copy(p[0].RotMatrix), b1 = Copy(p[1].RotMatrix);
                Assert.True(Math.Abs(a1[8] - a0[8]) > 0.01, "the group did not turn");
                App.Key(Keys.Escape); App.Key(Keys.Escape, shift: true);
                Assert.Equal(a1, p[0].RotMatrix); Assert.Equal(b1, p[1].RotMatrix);
                // Esc then Shift+Esc ends at the turned state, and one more Esc returns both
                // photos to their start.
                App.Key(Keys.Escape);
                Assert.Equal(a0, p[0].RotMatrix); Assert.Equal(b0, p[1].RotMatrix);

                App.Run(() => ((CheckBox)App.Get("c_CONTROL")).Checked = true);
                Mouse("Down", MouseButtons.Left, 500, 300); Mouse("Move", MouseButtons.Left, 560, 330); Mouse("Up", MouseButtons.Left, 560, 330);
                var once = Copy(carcass);
                App.Run(() => Array.Copy(new Form1.Camera().Rot, carcass, 16));
                Mouse("Down", MouseButtons.Left, 500, 300);
                Mouse("Move", MouseButtons.Left, 520, 310); Mouse("Move", MouseButtons.Left, 540, 320); Mouse("Move", MouseButtons.Left, 560, 330);
                Mouse("Up", MouseButtons.Left, 560, 330);
                Assert.True(Math.Abs(once[8]) > 0.01, "Ctrl did not turn the wireframe");
                // The same drag split into three moves must give exactly the matrix of the single
                // move. The turn is taken from the press point, not summed per event.
                Assert.Equal(once, carcass);
            }
            finally
            {
                App.Run(() => { ((CheckBox)App.Get("c_CONTROL")).Checked = false; list.comboBox_moveGrp.SelectedIndex = 0; Array.Copy(new Form1.Camera().Rot, carcass, 16); });
                Reset();
            }
        }

        [Fact]
        public void E_R_change_the_photo_fov_tilde_and_minus_plus_crop_the_chosen_side_backslash_draws_aids()
        {
            Reset();
            Load(Img("red.png", Color.Red));
            var p = App.Run(() => App.F.photo[0]);
            double fov = p.fov;
            App.Key(Keys.E);
            // E widens the photo field of view by 0.5 and R narrows it back.
            Assert.Equal(fov + 0.5, p.fov, 6);
            App.Key(Keys.R);
            Assert.Equal(fov, p.fov, 6);
            App.Key(Keys.Oemtilde); // левая граница
            App.Key(Keys.OemMinus);
            // Minus crops 32 from the side selected with tilde, stored at index 1.
            Assert.Equal(new[] { 0, 32, 0, 0 }, p.SidesCutted);
            App.Key(Keys.Oemplus);
            App.Key(Keys.B, ctrl: true); App.Key(Keys.B, ctrl: true); App.Key(Keys.B, ctrl: true); // снова нижняя
            Assert.Equal(0, (int)App.Get("Side_changing"));
            // The photo is pure red, so any green or blue pixel comes from drawn lines.
            Func<Color, bool> line = c => c.G > 30 || c.B > 30; // фото красное
            int plain = App.Draw().Count(line);
            App.Key(Keys.OemPipe);
            // Backslash sets both line flags and must add over 300 line pixels; the second press
            // in finally turns them off.
            try { Assert.True(p.VLine && p.HLine && App.Draw().Count(line) > plain + 300, "\\ did not draw the lines"); }
            finally { App.Key(Keys.OemPipe); }
        }

        [Fact]
        public void Held_arrows_keys_and_buttons_turn_the_camera_keys_roll_fly_zoom_store_and_reset_it()
        {
            Reset();
            var cam = App.Run(() => App.F.Cam[0]);
            Tick(Keys.Right);
            // One tick with Right held turns the camera by 1°, so Rot[0] becomes cos 1°.
            Assert.Equal(Math.Cos(Math.PI / 180), cam.Rot[0], 6);
            Activate();
            // The on-screen left button turns back by the same 1°, returning Rot[0] to 1.
            App.Run(() => { App.Call("b_LEFT_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)); App.Call("b_LEFT_MouseUp", null, null); }); // экранная ←
            Assert.Equal(1, cam.Rot[0], 6);
            App.Key(Keys.OemCloseBrackets);
            // A close-bracket press rolls by 1°, putting ±sin 1° into element 1.
            Assert.Equal(Math.Sin(Math.PI / 180), Math.Abs(cam.Rot[1]), 6);
            App.Key(Keys.D3, shift: true);
            App.Key(Keys.D0);
            // Shift+3 stores the rolled rotation and 0 resets to the default, which plain 3 then
            // brings back.
            Assert.Equal(new Form1.Camera().Rot, cam.Rot);
            App.Key(Keys.D3);
            Assert.Equal(Math.Sin(Math.PI / 180), Math.Abs(cam.Rot[1]), 6);
            Tick(Keys.Q);
            // One tick with Q held moves the camera one unit along −Z.
            Assert.Equal(-1, App.Run(() => cam.Pos.Z), 6); // вперёд по взгляду (−Z)
            App.Key(Keys.F);
            Assert.Equal(45.5, cam.FOV);
            App.Key(Keys.D); App.Key(Keys.D);
            Assert.Equal(60, cam.FOV);
            App.Key(Keys.D0, shift: true);
            // Shift+0 returns the camera position to the origin.
            Assert.Equal(0, App.Run(() => cam.Pos.Z));
        }

        [Fact]
        public void Ctrl_Enter_splits_the_view_each_pane_drawn_in_its_own_viewport_Enter_moves_the_active_pane()
        {
            Reset();
            // The compass lines give each pane something to draw and count.
            App.Key(Keys.W);
            try
            {
                App.Key(Keys.Enter, ctrl: true);
                App.Key(Keys.Enter);
                // Ctrl+Enter selects split mode 1, and Enter makes pane 1 the active one.
                Assert.Equal(new[] { 1, 1 }, App.Run(() => new[] { App.F.split_mode, App.F.cur_cam }));
                App.Key(Keys.O, alt: true);
                // Alt+O toggles orthographic projection for the active pane only.
                Assert.Equal(new[] { false, true, false, false }, (bool[])App.Get("orthoCams"));
                App.Key(Keys.O, alt: true);
                var z = (Button)App.Get("b_Z"); // щелчок по экранной кнопке берёт фокус, Enter после него — виду, а не ей
                Activate();
                App.Run(() => { z.Focus(); App.Call("b_Z_Click", z, EventArgs.Empty); });
                // False means the form did not consume Enter as a dialog key on the focused
                // button.
                try { Assert.False((bool)App.Run(() => App.Call("ProcessDialogKey", Keys.Enter)), "Enter went to the panel button"); }
                finally { App.Key(Keys.X); }
                foreach (int pane in new[] { 0, 1 })
                {
                    // Pane 0 comes from a full draw. Pane 1 is drawn alone into a cleared buffer
                    // and read back directly.
                    var f = pane == 0 ? App.Draw() : App.Run(() =>
                    {
                        Tao.OpenGl.Gl.glClear(Tao.OpenGl.Gl.GL_COLOR_BUFFER_BIT);
                        App.F.Visualizy_pane(1);
                        return Read();
                    });
                    // Mode 1 stacks the panes, so each must light only its own half. A 4-row
                    // margin skips the border, and rows above 40 are left out for the message
                    // line.
                    int top = Lit(f, 0, 40, f.W, f.H / 2 - 4), bottom = Lit(f, 0, f.H / 2 + 4, f.W, f.H);
                    Assert.True(pane == 0 ? top > 200 && bottom == 0 : bottom > 200 && top == 0, pane + ": " + top + " " + bottom);
                }
            }
            finally { App.Key(Keys.W); Reset(); }
        }

        static App.Frame Read()
        {
            var ant = (Control)App.Get("AnT");
            // Reads the whole view into four bytes per pixel, the layout App.Frame uses, starting
            // from window row 0.
            var f = new App.Frame { W = ant.Width, H = ant.Height };
            f.Px = new byte[f.W * f.H * 4];
            glReadPixels(0, 0, f.W, f.H, 0x80E1, Tao.OpenGl.Gl.GL_UNSIGNED_BYTE, f.Px);
            return f;
        }
        [DllImport("libGL.so.1")]
        static extern void glReadPixels(int x, int y, int w, int h, int format, int type, byte[] pixels);

        [Fact]
        public void W_compass_ShiftW_grid_ShiftY_planet_grid_and_ShiftU_axes_draw_lines_Ctrl_arrow_turns_the_compass()
        {
            Reset();
            App.Run(() => App.F.Cam[0].Pos = new Form1.Point3D(20, 20, 300)); // оси видны со стороны
            int none = Lit(App.Draw());
            App.Key(Keys.W);
            int wire = Lit(App.Draw());
            App.Key(Keys.W, shift: true);
            int grid = Lit(App.Draw());
            App.Key(Keys.W); App.Key(Keys.W, shift: true);
            // W alone must add over 500 lit samples, and Shift+W a further 500. Both are then
            // toggled off together.
            Assert.True(none == 0 && wire > 500 && grid > wire + 500, none + " " + wire + " " + grid);
            App.Key(Keys.Y, shift: true);
            int planet = Lit(App.Draw());
            // Two more presses return the planet grid to where the test started.
            App.Key(Keys.Y, shift: true); App.Key(Keys.Y, shift: true);
            App.Key(Keys.U, shift: true);
            int axes = Lit(App.Draw());
            App.Key(Keys.U, shift: true);
            Assert.True(planet > 100 && axes > 20, planet + " " + axes);
            var wr = (double[])App.Get("WireRot");
            Tick(Keys.Right, ctrl: true);
            // One tick of Ctrl+Right turns the compass rotation by 1°, so WireRot[0] becomes cos
            // 1°.
            Assert.Equal(Math.Cos(Math.PI / 180), wr[0], 6);
            // Restores the default rotation so later tests draw the compass unturned.
            App.Set("WireRot", new Form1.Camera().Rot);
        }
    }
}
