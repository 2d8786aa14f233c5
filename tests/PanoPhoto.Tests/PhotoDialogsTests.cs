/*
 * Drives the camera window, the photo list and the common-points dialog through their controls and
 * private handlers, then checks the model in App.F and the rendered frame. Each test starts from
 * App.Reset (directly or through TwoPhotos) and does all its UI work inside App.Run. Its finally
 * block hides the dialogs it opened and resets again, so the forms, which outlive a test, start
 * the next one clean. TwoPhotos builds a fixed two-photo scene with the OpenGL matrix stack.
 * Modals lets a test run an action that shows message boxes and count them instead of blocking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>J12 CamMovement (T), J13 PhotoList (P), J14 CommonPts (PhotoList "Общие точки ...").</summary>
    public class PhotoDialogsTests
    {
        /// <summary>
        /// Looks up a named member of the form through App.Get and casts it to T, so a name that
        /// resolves to another type throws InvalidCastException.
        /// </summary>
        static T Ctl<T>(object form, string name) { return (T)App.Get(name, form); }

        /// <summary>Types text into a box key by key at its caret, as a user does.</summary>
        static void Type(TextBox t, string s)
        {
            // Focus and SelectAll make the first character replace the old text instead of joining
            // it.
            t.Focus(); t.SelectAll();
            // Each SelectedText assignment inserts one character at the caret, so a handler
            // watching the box sees every partial text in turn. For "12.5" those are "1", "12",
            // "12." and then "12.5", and it must take each without failing.
            foreach (char c in s) t.SelectedText = c.ToString();
        }

        /// <summary>Two photos, the second yawed 20° to the left; the camera looks between them.</summary>
        static void TwoPhotos()
        {
            // Resetting first puts the red photo at index 0 and the green one at index 1, which
            // the tests rely on.
            App.Reset();
            var a = App.Image("pd_red.png", 400, 400, Color.Red);
            var b = App.Image("pd_green.png", 400, 400, Color.Lime);
            App.Run(() =>
            {
                App.F.LoadPhotography(a, true); App.F.LoadPhotography(b, true);
                // The same brightness and fov for both photos keep their rendered colours and
                // sizes predictable for the pixel checks.
                foreach (var p in App.F.photo) { p.brightness = 1; p.fov = 30; }
                // The push and the matching pop leave the application's own modelview matrix as it
                // was. Each rotation is built from identity and read back.
                Tao.OpenGl.Gl.glPushMatrix(); Tao.OpenGl.Gl.glLoadIdentity();
                Tao.OpenGl.Gl.glRotated(20, 0, 1, 0);
                // glGetDoublev writes 16 values into the array already held in RotMatrix, so that
                // array must have at least 16 elements.
                Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, App.F.photo[1].RotMatrix);
                Tao.OpenGl.Gl.glLoadIdentity(); Tao.OpenGl.Gl.glRotated(-10, 0, 1, 0);
                // The camera turns -10° about Y, half the photo's 20°, which puts it between the
                // two photos.
                Tao.OpenGl.Gl.glGetDoublev(Tao.OpenGl.Gl.GL_MODELVIEW_MATRIX, App.F.Cam[0].Rot);
                Tao.OpenGl.Gl.glPopMatrix();
            });
        }

        /// <summary>Counts the modal windows that came up (and closes each) while <paramref name="a"/> runs.</summary>
        static int Modals(Action a)
        {
            // The tick handler captures and updates this count, and it is read after App.Run
            // returns.
            int n = 0;
            App.Run(() =>
            {
                // The timer is created on the UI thread, so it ticks inside the modal message loop
                // that the action enters.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // A tick closes at most one visible modal window and then returns, so two
                    // windows in a row take two ticks. Setting DialogResult to OK first makes
                    // ShowDialog return OK.
                    foreach (Form d in Application.OpenForms)
                        if (d.Modal && d.Visible) { n++; d.DialogResult = DialogResult.OK; d.Close(); return; }
                };
                timer.Start();
                // Stopping in finally keeps the timer from closing windows in later code even when
                // the action throws.
                try { a(); } finally { timer.Stop(); }
            });
            return n;
        }

        [Fact]
        public void T_camera_window_typed_coordinates_map_drag_and_height_slider_move_the_camera()
        {
            App.Reset();
            App.Key(Keys.T);
            var cm = App.Run(() => App.F.CMForm);
            var map = App.Image("pd_map.png", 200, 100, Color.Gray);
            try
            {
                App.Run(() =>
                {
                    Assert.True(cm.Visible);
                    // The typed values land on the position as X→Pos.X, Y box→Pos.Z and Z
                    // box→Pos.Y.
                    Type(cm.text_X, "12.5"); Type(cm.text_Y, "-7"); Type(cm.text_Z, "30");
                    var p = App.F.Cam[0].Pos;
                    Assert.Equal(new[] { 12.5, 30, -7 }, new[] { p.X, p.Y, p.Z }); // Y box is the map's north, Z the height
                    // The distance to the site is horizontal only: √(12.5² + 7²) = √205.25 ≈ 14.3,
                    // with the height of 30 left out. Replacing the comma makes the check
                    // independent of the culture's decimal separator.
                    Assert.Equal("14.3", Ctl<TextBox>(cm, "t_Dist_to_site").Text.Replace(',', '.'));

                    // Queues the map image as the answer to the open-file dialog that bLoadMap
                    // shows.
                    App.Answer(map);
                    Ctl<Button>(cm, "bLoadMap").PerformClick();
                    Assert.NotNull(App.Get("iMap", cm));
                    cm.cb_Scale.SelectedIndex = 1; // 1:1, a metre a pixel
                    // A drag from (100,100) to (60,130) at 1:1 is dx = -40 and dy = +30 pixels. It
                    // moves X from 12.5 to -27.5 and Z from -7 to 23, and leaves the height at 30.
                    App.CallOn(cm, "pMoves_MouseDown", cm.pMoves, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                    App.CallOn(cm, "pMoves_MouseMove", cm.pMoves, new MouseEventArgs(MouseButtons.Left, 0, 60, 130, 0));
                    p = App.F.Cam[0].Pos;
                    Assert.Equal(new[] { -27.5, 30, 23 }, new[] { p.X, p.Y, p.Z }); // the camera follows the cursor: 40 px west, 30 px south
                    Assert.Equal("-27.500", cm.text_X.Text);

                    // The slider sets the height directly. It also raises AnT_Invalid, so the view
                    // is marked for redrawing.
                    cm.hMoves.Value = 250;
                    Assert.Equal(250, App.F.Cam[0].Pos.Y);
                    Assert.True(App.F.AnT_Invalid);
                    // Visualizy writes the position into the window title with two decimals.
                    Assert.Contains("X=-27.50 Y=250.00 Z=23.00", App.Run(() => { App.F.Visualizy(); return App.F.Text; }));
                });
            }
            finally { App.Run(() => { cm.Hide(); cm.cb_Scale.SelectedIndex = 0; }); App.Reset(); }
        }

        [Fact]
        public void P_photo_list_selects_hides_and_edits_the_photo_and_reorders()
        {
            // Two photos, the red one at index 0 and the green one at index 1.
            TwoPhotos();
            App.Key(Keys.P);
            var pl = App.Run(() => (PhotoList)App.Get("F2"));
            try
            {
                App.Run(() =>
                {
                    // FillItems builds one row per photo in App.F.photo. Selecting a row then
                    // makes that photo current.
                    pl.FillItems();
                    pl.checkedListBox1.SelectedIndex = 0;
                    Assert.Equal(0, App.F.curPhoto);
                    var ph = App.F.photo[0];
                    // Each edit below is written into the current photo as soon as the control
                    // changes, with no confirm step.
                    Ctl<TextBox>(pl, "textBox_Grp").Text = "3";
                    Ctl<TextBox>(pl, "textFOV").Text = "20";
                    Ctl<ComboBox>(pl, "textRatio").Text = "2";
                    Ctl<ComboBox>(pl, "comboBox_Brightness").SelectedIndex = 8; // "0,50"
                    Ctl<CheckBox>(pl, "check_channelG").Checked = false;
                    pl.chk_V_line.Checked = true; pl.chk_X_lines.Checked = true;
                    Ctl<TextBox>(pl, "textBox_Comment").Text = "crater";
                    Assert.Equal(new object[] { 3, 20.0, 2.0, 0.5, false, true, true, "crater" },
                                 new object[] { ph.Group, ph.fov, ph.RatioV, ph.brightness, ph.G, ph.VLine, ph.DCross, ph.Comment });
                    // A row reads as index, file name without extension, group in brackets, then
                    // the comment.
                    Assert.Equal("0: pd_red [3] crater", pl.checkedListBox1.Items[0].ToString());

                    pl.checkedListBox1.SelectedIndex = 1; // a click on the line of a selected photo toggles it
                    App.CallOn(pl, "checkedListBox1_MouseClick", pl.checkedListBox1, new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
                    // Reselecting row 0 makes the red photo current again, so only it should still
                    // be drawn.
                    pl.checkedListBox1.SelectedIndex = 0;
                    Assert.True(App.F.photo[1].Hidden, "hidden");
                });
                // App.Draw renders a frame; the colour counts below test which photos were drawn.
                var f = App.Draw();
                Assert.Equal(0, f.Count(c => c.G > 100 && c.R < 50)); // the hidden green photo is gone
                // On failure the message gives the red count and the colour of the centre pixel.
                var nRed = f.Count(c => c.R > 40 && c.G < 30); Assert.True(nRed > 1000, nRed + " " + f.At(f.W / 2, f.H / 2)); // the current red one stays

                App.Run(() =>
                {
                    var red = App.F.photo[0];
                    // Moving down swaps photos 0 and 1. The current index follows the moved photo,
                    // and the rows are renumbered.
                    Ctl<Button>(pl, "button_MoveDown").PerformClick();
                    Assert.Same(red, App.F.photo[1]);
                    Assert.Equal(1, App.F.curPhoto);
                    Assert.StartsWith("1: pd_red", pl.checkedListBox1.Items[1].ToString());
                    Ctl<Button>(pl, "button_MoveUp").PerformClick();
                    Assert.Same(red, App.F.photo[0]);
                });
            }
            finally { App.Run(() => pl.Hide()); App.Reset(); }
        }

        // A box ticked or unticked in the list shows or hides its photo (ItemCheck comes before the box changes);
        // a click or double click on the list with no photo selected does nothing.
        [Fact]
        public void P_photo_list_box_sets_the_photo_visibility_and_clicks_without_a_selection_do_nothing()
        {
            TwoPhotos();
            App.Key(Keys.P);
            var pl = App.Run(() => (PhotoList)App.Get("F2"));
            try
            {
                App.Run(() =>
                {
                    pl.FillItems();
                    // SetItemChecked raises ItemCheck before the box state changes, so the handler
                    // has to read the new state from the event arguments.
                    pl.checkedListBox1.SetItemChecked(1, false); // as a click on its box
                    Assert.True(App.F.photo[1].Hidden);
                    pl.checkedListBox1.SetItemChecked(1, true);
                    Assert.False(App.F.photo[1].Hidden);
                    pl.checkedListBox1.SelectedIndex = -1;
                    // The point (60,150) lies below both rows. With SelectedIndex at -1, neither
                    // handler has a photo to act on.
                    var below = new MouseEventArgs(MouseButtons.Left, 1, 60, 150, 0);
                    App.CallOn(pl, "checkedListBox1_MouseClick", pl.checkedListBox1, below);
                    App.CallOn(pl, "checkedListBox1_MouseDoubleClick", pl.checkedListBox1, below);
                    Assert.False(App.F.photo[0].Hidden || App.F.photo[1].Hidden);
                });
            }
            finally { App.Run(() => pl.Hide()); App.Reset(); }
        }

        [Fact]
        public void Common_points_create_draw_rebuild_the_panorama_and_jump_the_camera()
        {
            TwoPhotos();
            App.Key(Keys.P);
            var pl = App.Run(() => (PhotoList)App.Get("F2"));
            // The button opens the common-points dialog, reached afterwards through the static
            // CommonPts.CPts.
            App.Run(() => Ctl<Button>(pl, "b_Common_points").PerformClick());
            var cp = CommonPts.CPts;
            try
            {
                // With photo 1 current, Create pairs it with the other visible photo. Photo1 is
                // photo[0] and Photo2 is photo[1], in list order.
                App.Run(() => { App.F.curPhoto = 1; cp.c_Show.Checked = true; Ctl<Button>(cp, "b_Create").PerformClick(); });
                Assert.Equal(1, App.Run(() => cp.lvPoints.Items.Count));
                var pt = App.Run(() => (CommonPts.Common_point)cp.lvPoints.Items[0].Tag);
                Assert.Same(App.F.photo[0], pt.Photo1); Assert.Same(App.F.photo[1], pt.Photo2);

                var with = App.Draw(); // the marks of the point, added onto the photos where the camera looks
                App.Run(() => cp.c_Show.Checked = false);
                var without = App.Draw();
                int n = 0;
                // Counts the pixels that differ between the frames with and without the point
                // marks; more than 200 must change.
                for (int i = 0; i < with.Px.Length; i++) if (with.Px[i] != without.Px[i]) n++;
                Assert.True(n > 200, n.ToString());

                // Clones are taken because the arrays in RotMatrix and Rot are replaced or
                // overwritten below.
                var was = App.Run(() => (double[])App.F.photo[1].RotMatrix.Clone());
                var camRot = App.Run(() => (double[])App.F.Cam[0].Rot.Clone());
                App.Run(() =>
                {
                    // A new Camera's Rot serves as the reset rotation for photo 2.
                    App.F.photo[1].RotMatrix = new Form1.Camera().Rot; // photo 2 knocked out of place
                    App.F.curPhoto = 0;
                    // With photo 0 current, Make_pano recomputes photo 1's rotation from the
                    // common point. The asserts require it to match the original to 5 decimals.
                    Ctl<Button>(cp, "b_Make_pano").PerformClick();
                });
                for (int i = 0; i < 16; i++) Assert.Equal(was[i], App.F.photo[1].RotMatrix[i], 5);

                App.Run(() =>
                {
                    App.F.Cam[0].Rot = new Form1.Camera().Rot; App.F.curPhoto = 1;
                    // A double-click on the point restores the camera rotation saved with it and
                    // makes the point's first photo, index 0, current.
                    App.CallOn(cp, "lvPoints_MouseDoubleClick", cp.lvPoints, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                });
                for (int i = 0; i < 16; i++) Assert.Equal(camRot[i], App.F.Cam[0].Rot[i], 5);
                Assert.Equal(0, App.F.curPhoto);
            }
            finally { App.Run(() => { cp.lvPoints.Items.Clear(); cp.Hide(); pl.Hide(); }); App.Reset(); }
        }

        [Fact]
        public void Common_points_stay_numbered_in_list_order_and_a_point_on_the_photo_centre_rebuilds()
        {
            TwoPhotos();
            App.Key(Keys.P);
            var pl = App.Run(() => (PhotoList)App.Get("F2"));
            App.Run(() => Ctl<Button>(pl, "b_Common_points").PerformClick());
            var cp = CommonPts.CPts;
            // Joins the first-column texts of the rows, in list order, with single spaces.
            Func<string> numbers = () => App.Run(() => { var s = ""; foreach (ListViewItem i in cp.lvPoints.Items) s += " " + i.Text; return s.Trim(); });
            try
            {
                App.Run(() => App.F.curPhoto = 1);
                App.Key(Keys.J);                                                // the camera looks along photo 2: no turn from it
                App.Run(() =>
                {
                    var create = Ctl<Button>(cp, "b_Create");
                    // Two clicks append two points. With the first row selected, the third click
                    // inserts before it. The numbers must still read 1 2 3 from the top.
                    create.PerformClick(); create.PerformClick();
                    cp.lvPoints.Items[0].Selected = true; create.PerformClick();  // goes in before the first
                });
                Assert.Equal("1 2 3", numbers());                               // was "3 1 2"
                // b_dn moves the selected row down, and the numbering is rebuilt from the new
                // order.
                App.Run(() => Ctl<Button>(cp, "b_dn").PerformClick());
                Assert.Equal("1 2 3", numbers());                               // was "2 1 3"

                var was = App.Run(() => (double[])App.F.photo[1].RotMatrix.Clone());
                App.Run(() =>
                {
                    App.F.photo[1].RotMatrix = new Form1.Camera().Rot;
                    App.F.curPhoto = 0;
                    Ctl<Button>(cp, "b_Make_pano").PerformClick();
                });
                // The point lies on the centre of photo 2, and the rebuild must still give back
                // the original matrix to 5 decimals.
                for (int i = 0; i < 16; i++) Assert.Equal(was[i], App.F.photo[1].RotMatrix[i], 5); // was NaN
            }
            finally { App.Run(() => { cp.lvPoints.Items.Clear(); cp.Hide(); pl.Hide(); }); App.Reset(); }
        }

        [Fact]
        public void Common_points_refuse_without_a_current_photo_a_second_visible_photo_or_any_point()
        {
            TwoPhotos();
            App.Key(Keys.P);
            var pl = App.Run(() => (PhotoList)App.Get("F2"));
            App.Run(() => Ctl<Button>(pl, "b_Common_points").PerformClick());
            var cp = CommonPts.CPts;
            var create = App.Run(() => Ctl<Button>(cp, "b_Create"));
            try
            {
                // With no current photo, Create must refuse with exactly one message box.
                App.Run(() => App.F.curPhoto = -1);
                Assert.Equal(1, Modals(create.PerformClick));
                // With photo 0 hidden, photo 1 has no second visible photo to pair with, so it
                // refuses again. The list stays empty.
                App.Run(() => { App.F.curPhoto = 1; App.F.photo[0].Hidden = true; });
                Assert.Equal(1, Modals(create.PerformClick));
                Assert.Equal(0, App.Run(() => cp.lvPoints.Items.Count));
                var before = App.Run(() => (double[])App.F.photo[0].RotMatrix.Clone());
                // With no points, Make_pano shows one box and leaves photo 0's rotation unchanged.
                Assert.Equal(1, Modals(Ctl<Button>(cp, "b_Make_pano").PerformClick)); // "Нет общих точек!"
                Assert.Equal(before, App.F.photo[0].RotMatrix);
            }
            finally { App.Run(() => { cp.lvPoints.Items.Clear(); cp.Hide(); pl.Hide(); }); App.Reset(); }
        }
    }
}
