/*
 * Checks project saving and loading (S, L), window layout (Ctrl+S, Ctrl+L) and screenshots (C,
 * Shift+C) by pressing keys as a user does. Press runs a key while a UI-thread timer answers the
 * file dialog it opens with a given name. The same timer also closes each message box and collects
 * its text, so a test can assert exactly what the user was told. Fresh gives every test its own
 * empty folder under App.Dir, and Yaw and Same build and compare 16-element rotation matrices. The
 * project tests reset App before and after; the layout and screenshot tests restore only the
 * windows or dialog name they changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>J6 project (.pan) save/open, J7 window layout, J8 screenshots.</summary>
    public class ProjectTests
    {
        /// <summary>Presses a key; answers its file dialog with fileName (as App.Answer, but only when the dialog is idle)
        /// and closes the message boxes it shows, returning their texts.</summary>
        static List<string> Press(Keys k, string fileName, bool shift = false, bool ctrl = false)
        {
            // The timer fills this list, and Press returns it once the key has been handled.
            var said = new List<string>();
            var timer = App.Run(() =>
            {
                // Created inside App.Run so it ticks on the UI thread, including inside the modal
                // loops of the dialogs the key opens.
                var t = new Timer { Interval = 150 };
                t.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because closing a form inside the loop changes
                    // Application.OpenForms.
                    foreach (Form d in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!d.Visible) continue;   // Mono keeps closed dialogs, hidden
                        // Reads the box's text through App.Get, closes it and ends the tick, so at
                        // most one window is handled per tick.
                        if (d.GetType().Name == "MessageBoxForm") { said.Add((string)App.Get("msgbox_text", d)); d.Close(); return; }
                        // Only a file dialog is answered, and only while a name is still pending.
                        // A null name, as for the plain screenshots, leaves every file dialog
                        // alone.
                        var view = d.GetType().Name == "DialogForm" && fileName != null ? Find(d, "MWFFileView") : null;
                        // Mono's file view makes thumbnails on a thread that Invokes into this one; closing the dialog
                        // before it ends deadlocks (FileDialog.CleanupOnClose waits for its lock), so answer after it.
                        var tc = view == null ? null : App.Get("thumbCreator", view);
                        var lk = tc == null ? null : App.Get("lockobject", tc);
                        // If the thumbnail thread holds its lock, the dialog is skipped this tick
                        // and tried again on the next one.
                        if (view == null || (lk != null && !System.Threading.Monitor.TryEnter(lk))) continue;
                        try
                        {
                            // The first combo box with an editable text field is taken as the
                            // file-name box.
                            Find(d, "ComboBox", c => ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                            // Clearing the name means a second file dialog from the same key is
                            // never answered with it.
                            fileName = null;
                            d.AcceptButton.PerformClick();
                        }
                        finally { if (lk != null) System.Threading.Monitor.Exit(lk); }
                        return;
                    }
                };
                t.Start();
                return t;
            });
            // Disposing in finally, on the UI thread, stops the timer even when the key's handler
            // throws.
            try { App.Key(k, shift, ctrl); }
            finally { App.Run(() => timer.Dispose()); }
            return said;
        }
        /// <summary>
        /// Searches depth-first in control order and returns the first control whose type name
        /// matches and that passes ok; it returns null if none does.
        /// </summary>
        static Control Find(Control c, string type, Func<Control, bool> ok = null)
        {
            foreach (Control x in c.Controls)
            {
                if (x.GetType().Name == type && (ok == null || ok(x))) return x;
                var r = Find(x, type, ok);
                if (r != null) return r;
            }
            return null;
        }
        /// <summary>A new empty folder of these tests (App.Dir is shared by every run).</summary>
        static string Fresh(string name)
        {
            var dir = Path.Combine(App.Dir, "proj-h2-" + name);
            // Deleting recursively removes whatever an earlier run left, since App.Dir is shared.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }
        static double[] Yaw(double deg)
        {
            // A rotation of deg degrees about Y in the 16-value matrix layout the app uses.
            // Yaw(30) gives c ≈ 0.866 and s = 0.5, i.e. {0.866,0,-0.5,0, 0,1,0,0, 0.5,0,0.866,0,
            // 0,0,0,1}, the rows written for img2 in Minimal.
            double c = Math.Cos(deg * Math.PI / 180), s = Math.Sin(deg * Math.PI / 180);
            return new double[] { c, 0, -s, 0, 0, 1, 0, 0, s, 0, c, 0, 0, 0, 0, 1 };
        }
        /// <summary>
        /// All 16 entries must agree to 5 decimals.
        /// </summary>
        static void Same(double[] a, double[] b) { for (int i = 0; i < 16; i++) Assert.Equal(a[i], b[i], 5); }

        [Fact]
        public void S_saves_the_project_into_another_folder_with_its_images_and_L_brings_it_all_back()
        {
            App.Reset();
            var src = Fresh("src");
            string a = Path.Combine(src, "pa.png"), b = Path.Combine(src, "pb.png");
            File.Move(App.Image("h2-pa.png", 300, 200, Color.Red), a); File.Move(App.Image("h2-pb.png", 300, 200, Color.Blue), b);
            var dir = Fresh("save"); var pan = Path.Combine(dir, "my.pan");
            try
            {
                // Each L answers its open dialog with one image, giving photos 0 and 1.
                Press(Keys.L, a); Press(Keys.L, b);
                App.Run(() =>
                {
                    App.F.photo[1].RotMatrix = Yaw(30); App.F.photo[1].Comment = "crater rim"; App.F.photo[1].Group = 3;
                    App.F.curPhoto = 0; App.F.Cam[0].Rot = Yaw(20);
                });
                App.Key(Keys.H);                  // hide photo 0
                App.Key(Keys.D1, shift: true);    // store the camera in slot 1
                App.Key(Keys.W);                  // compass on
                // Saving into a folder other than the images' folder must show no box.
                Assert.Empty(Press(Keys.S, pan));
                // The image is copied into the save folder byte for byte. The project names it by
                // file name only.
                Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(dir, "pa.png")));
                Assert.Contains("Photo=pb.png", File.ReadAllLines(pan));

                App.Reset();
                // Slot 1 is overwritten with Yaw(0), so the recalled Yaw(20) can only have come
                // from the file.
                App.Run(() => ((double[][])App.Get("StoredCamRot"))[1] = Yaw(0));
                Assert.Equal(new[] { "Загрузка завершена!" }, Press(Keys.L, pan));
                App.Run(() =>
                {
                    var p = App.F.photo;
                    Assert.Equal(2, p.Count);
                    // After loading, image paths resolve against the project's folder.
                    Assert.Equal(Path.Combine(dir, "pb.png"), p[1].FileName);
                    Assert.True(p[0].Hidden); Assert.False(p[1].Hidden);
                    Same(Yaw(30), p[1].RotMatrix);
                    Assert.Equal("crater rim", p[1].Comment); Assert.Equal(3, p[1].Group);
                    Assert.True((bool)App.Get("ShowWire"));
                    // The camera is set away from Yaw(20) so the recall below has something to
                    // prove.
                    App.F.Cam[0].Rot = Yaw(0);
                });
                App.Key(Keys.D1);                 // recall the stored camera
                App.Run(() => Same(Yaw(20), App.F.Cam[0].Rot));
            }
            finally { App.Reset(); }
        }

        // An image gone from its folder since it was loaded: S says which file it could not copy and writes the rest.
        [Fact]
        public void S_into_another_folder_names_an_image_it_cannot_copy_and_writes_the_whole_project()
        {
            App.Reset();
            var a = Path.Combine(Fresh("gone"), "gone.png");
            File.Move(App.Image("h2-gone.png", 300, 200, Color.Red), a);
            var pan = Path.Combine(Fresh("gone-save"), "g.pan");
            try
            {
                App.Run(() => App.F.LoadPhotography(a, true));
                // The image is removed after loading, so the copy during S fails.
                File.Delete(a);
                Assert.Equal(new[] { "Не удалось скопировать в целевую папку файл gone.png" }, Press(Keys.S, pan));
                // The project is still written to its last line, with the compass stored as off.
                Assert.Contains("Wire=0;0", File.ReadAllLines(pan));
            }
            finally { App.Reset(); }
        }

        // A project opened over loaded photos is added after them; its photo becomes the current one
        // and its tiles are judged by its own thumbnail (a yellow photo has no gray tile).
        [Fact]
        public void L_adds_a_project_after_the_loaded_photos_and_makes_its_photo_current()
        {
            App.Reset();
            var dir = Fresh("append");
            File.Move(App.Image("h2-ap1.png", 600, 400, Color.Red), Path.Combine(dir, "a.png"));
            File.Move(App.Image("h2-ap2.png", 1200, 1100, Color.Yellow), Path.Combine(dir, "big.png"));
            File.WriteAllText(Path.Combine(dir, "big.pan"), "FOV=46\nPhoto=big.png\nfov=30\nWire=0;0\n");
            try
            {
                // Loading a.png twice puts the project's photo at index 2.
                App.Run(() => { App.F.LoadPhotography(Path.Combine(dir, "a.png"), true); App.F.LoadPhotography(Path.Combine(dir, "a.png"), true); App.F.curPhoto = 0; });
                Assert.Equal(new[] { "Загрузка завершена!" }, Press(Keys.L, Path.Combine(dir, "big.pan")));
                App.Run(() =>
                {
                    Assert.Equal(2, App.F.curPhoto);
                    // Every tile of the yellow photo must be judged not grey.
                    foreach (var t in App.F.photo[2].tex) Assert.False((bool)App.Get("is_grey", t));
                });
            }
            finally { App.Reset(); }
        }

        /// <summary>
        /// Two photos, the second yawed 30° (see Yaw), plus its visibility, colour channels,
        /// brightness and wire lines. The last line turns the compass on.
        /// </summary>
        const string Minimal = "FOV=46\nPhoto=img1.jpg\nRot0=1 0 0 0\nRot1=0 1 0 0\nRot2=0 0 1 0\nRot3=0 0 0 1\nfov=30\n"
            + "Photo=img2.jpg\nRot0=0.866025 0 -0.5 0\nRot1=0 1 0 0\nRot2=0.5 0 0.866025 0\nRot3=0 0 0 1\nVisible=1 0 0 0 0\n"
            + "Group=0\nfov=30\nRGB=11100000\nbrightness=0.25\nCenters=0=0\nRatioV=1\nWR1=1 0 0\nWR2=0 1 0\nWR3=0 0 1\nWire=1;0\n";

        // The hand-written minimal file of JOBS.md 4.1 loads; a file whose first line is not FOV= is refused silently;
        // a missing image stops the load after its box; a one-letter key is caught by L.
        [Theory]
        [InlineData(Minimal, 2, "Загрузка завершена!")]
        [InlineData("Photo=img1.jpg\nfov=30\nWire=1;0\n", 0, null)]
        [InlineData("FOV=46\nPhoto=nothere.jpg\nPhoto=img1.jpg\nWire=1;0\n", 0, "nothere")]
        [InlineData("FOV=46\nPhoto=img1.jpg\nfov=30\nX=1\nWire=1;0\n", 1, "Загрузка не выполнена")]
        public void L_opens_a_hand_written_pan_or_refuses_it_without_a_crash(string text, int photos, string box)
        {
            App.Reset();
            var dir = Fresh("hand");
            File.Move(App.Image("h2-h1.png", 200, 100, Color.Green), Path.Combine(dir, "img1.jpg"));
            File.Move(App.Image("h2-h2.png", 200, 100, Color.White), Path.Combine(dir, "img2.jpg"));
            File.WriteAllText(Path.Combine(dir, "hand.pan"), text);
            try
            {
                // The cases expect two photos, none without a box, none with a box naming the
                // missing file, and one photo before the unknown key stops the load.
                var said = Press(Keys.L, Path.Combine(dir, "hand.pan"));
                Assert.Equal(photos, App.Run(() => App.F.photo.Count));
                if (box == null) Assert.Empty(said); else Assert.Contains(said, t => t.Contains(box));
                if (photos == 2) App.Run(() =>
                {
                    // Entries 0 and 2 are the cosine and the negated sine of the 30° yaw.
                    Assert.Equal(0.866025, App.F.photo[1].RotMatrix[0], 6); Assert.Equal(-0.5, App.F.photo[1].RotMatrix[2], 6);
                    Assert.Equal(0.25, App.F.photo[1].brightness, 6);
                    Assert.True((bool)App.Get("ShowWire"));
                });
            }
            finally { App.Reset(); }
        }

        // What the other dialogs put into a project (common points, sky file, LOLA dialog, 3D scene, rays, arrows)
        // is read by L and written again by S.
        [Fact]
        public void L_and_S_carry_the_sections_of_the_other_dialogs()
        {
            App.Reset();
            var dir = Fresh("sections");
            File.Move(App.Image("h2-s1.png", 200, 100, Color.Green), Path.Combine(dir, "img1.jpg"));
            File.Move(App.Image("h2-s2.png", 200, 100, Color.White), Path.Combine(dir, "img2.jpg"));
            // Each of these lines must come back verbatim from S. Lines of the LOLA block that are
            // not listed are read but not checked.
            string[] kept = {
                "Ray=0;0.25;0.75;255;0;0;2", "ArrowText=Hadley", "CPt=img1.jpg;img2.jpg;10;0;1;0;20;1;0;0",
                "Sun&Earth on the Moon Sky", "Apollo15 26°07'56\"N 3°38'02\"E", "MissionStart=07/26/1971 13:34:00", "LMArrive=104:42:29",
                "LMReturn=08/02/1971 17:11:23", "T=22:16:29\\Sun Azm=96.2\\Sun Alt=12.1", "* end of sky",
                "LOLA open dialog parameters", "1737400(радиус планеты)", "* end of lola dialog settings",
                "{3D scene}", "R=255;G=0;B=0;X=10;Y=20;Z=0;Grp=0;h=2;Kind=0;N=4;r1=1;r2=1;rotX=0;rotY=0;rotZ=0;Visible=1;Hide_in_1=0", "Box1", "{*}",
                "Arrows=40;0111101;255;65280;16711680" };
            // The file is assembled as photos, ray, arrow text, common point, the sky block, the
            // LOLA block with its values, the 3D scene and arrows, then Wire.
            File.WriteAllLines(Path.Combine(dir, "in.pan"), new[] { "FOV=46", "Photo=img1.jpg", "fov=30", "Photo=img2.jpg", kept[0], kept[1], kept[2] }
                .Concat(kept.Skip(3).Take(7)).Concat(new[] { kept[10], "1(учитывать шарообразность)", kept[11], "12345", "21,18675432", "-8,6543432",
                    "1", "-3760,15", "1,5", "0", "0", "0", "1", "10", "0", "0", "0" }).Concat(kept.Skip(12)).Concat(new[] { "Wire=0;0" }));
            try
            {
                Assert.Equal(new[] { "Загрузка завершена!" }, Press(Keys.L, Path.Combine(dir, "in.pan")));
                Assert.Empty(Press(Keys.S, Path.Combine(dir, "out.pan")));
                var saved = File.ReadAllLines(Path.Combine(dir, "out.pan"));
                foreach (var k in kept) Assert.Contains(k, saved);
            }
            finally
            {
                App.Run(() =>
                {
                    // The static dialog instances created by L are hidden and cleared, so later
                    // tests build fresh ones.
                    foreach (var f in new Form[] { CommonPts.CPts, SkyLines.Sky_Lines_Form, App.F.LHD, z3D_editor.z3D, RayTrace.RayTrace_Form, ArrowsCfg.ArrCfg })
                        if (f != null) f.Hide();
                    CommonPts.CPts = null; SkyLines.Sky_Lines_Form = null; SkyLines.Loaded_state = null; App.F.LHD = null;
                    z3D_editor.z3D = null; RayTrace.RayTrace_Form = null; ArrowsCfg.ArrCfg = null;
                });
                App.Reset();
            }
        }

        [Fact]
        public void Ctrl_S_writes_the_layout_and_Ctrl_L_puts_the_windows_back()
        {
            var fn = Path.Combine(Fresh("layout"), "w.layout");
            // Opens the photo list and the camera window so both have a location to store.
            App.Key(Keys.P); App.Key(Keys.T);   // photo list, camera window
            var list = (Form)App.Get("F2"); var cam = (Form)App.Get("CMForm");
            try
            {
                App.Run(() => { list.Location = new Point(300, 200); cam.Location = new Point(500, 100); });
                // Ctrl+S writes the layout with its header line, and Ctrl+L moves both windows
                // back to the saved places.
                Assert.Empty(Press(Keys.S, fn, ctrl: true));
                Assert.Equal("* Layout *", File.ReadAllLines(fn)[0]);
                App.Run(() => { list.Location = new Point(10, 10); cam.Location = new Point(20, 20); });
                Assert.Empty(Press(Keys.L, fn, ctrl: true));
                App.Run(() => { Assert.Equal(new Point(300, 200), list.Location); Assert.Equal(new Point(500, 100), cam.Location); });
            }
            finally { App.Run(() => { list.Hide(); cam.Hide(); }); }
        }

        // Not a layout file: refused with its box; a short line (4 parts) is passed over, the next still applies.
        [Theory]
        [InlineData("Main=1=2=3=4\n", "Это не данные расположения окон!", false)]
        [InlineData("* Layout *\nPhotoList=1=2=3\nPhotoList=70=80=684=599\n", null, true)]
        public void Ctrl_L_refuses_other_files_and_passes_over_short_lines(string text, string box, bool moved)
        {
            var fn = Path.Combine(Fresh("bad"), "bad.layout");
            File.WriteAllText(fn, text);
            App.Key(Keys.P);
            var list = (Form)App.Get("F2");
            try
            {
                App.Run(() => list.Location = new Point(5, 5));
                var said = Press(Keys.L, fn, ctrl: true);
                if (box == null) Assert.Empty(said); else Assert.Equal(new[] { box }, said);
                // Without the header nothing moves. With it, the three-number line is skipped and
                // the next line places the list at (70,80).
                Assert.Equal(moved ? new Point(70, 80) : new Point(5, 5), App.Run(() => list.Location));
            }
            finally { App.Run(() => list.Hide()); }
        }

        [Fact]
        public void C_writes_the_view_next_to_the_last_shot_and_Shift_C_the_whole_window_through_its_dialog()
        {
            var dir = Fresh("shots");
            // An empty file stands as the last shot, only its name being used.
            File.WriteAllText(Path.Combine(dir, "moon005.png"), "");
            var dlg = (SaveFileDialog)App.Get("saveFileDialog2");
            var was = App.Run(() => dlg.FileName);
            try
            {
                // With no previous shot, C numbers from 001.png in InitialDirectory; two presses
                // give 001 and 002.
                App.Run(() => { dlg.FileName = ""; dlg.InitialDirectory = dir; }); // no shot yet
                Assert.Empty(Press(Keys.C, null)); Assert.Empty(Press(Keys.C, null));
                Assert.True(File.Exists(Path.Combine(dir, "001.png")) && File.Exists(Path.Combine(dir, "002.png")));
                // After moon005.png, the next number is kept with the same prefix, giving
                // moon006.png.
                App.Run(() => dlg.FileName = Path.Combine(dir, "moon005.png"));
                Assert.Empty(Press(Keys.C, null));
                var view = App.Run(() => ((Control)App.Get("AnT")).Size);
                using (var b = new Bitmap(Path.Combine(dir, "moon006.png")))
                { Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, b.RawFormat.Guid); Assert.Equal(view, b.Size); }
                var whole = Path.Combine(dir, "window.png");
                // Shift+C asks for a name through its dialog and captures the whole main window.
                Assert.Empty(Press(Keys.C, whole, shift: true));
                using (var b = new Bitmap(whole)) Assert.Equal(App.Run(() => App.F.Size), b.Size);
                // Shift+C writes only the chosen file, with no numbered shot beside it.
                Assert.False(File.Exists(Path.Combine(dir, "sshot001.png")));
            }
            finally { App.Run(() => dlg.FileName = was); }
        }
    }
}
