/*
 * Exercises the 3D scene editor, ray sets, photo arrows, the unit converter, the key help and the
 * translation file by driving the running program. UI work runs through App.Run, handlers are
 * invoked by name through App.CallOn, fields are read through App.Get, and drawing is checked by
 * counting pixels of one colour in App.Draw's frame. Several forms are static single instances
 * that outlive a test (z3D_editor.z3D, RayTrace.RayTrace_Form, Converter.Converter_form,
 * ArrowsCfg.ArrCfg), so tests clear shapes or hide, dispose or null what they opened. Photos come
 * from LoadWithCamera, which loads a single-colour PNG with L and stores the camera in it, giving
 * rays and textures a camera and a colour to use.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>J15 3D editor, rays, arrows; J16 converter; J17 help; J18 Language.txt.</summary>
    public class OtherDialogsTests
    {
        /// <summary>
        /// Reads the member called name on o through App.Get.
        /// </summary>
        static object G(object o, string name) { return App.Get(name, o); }
        /// <summary>
        /// Invokes the handler named handler on o with o itself as sender and empty args, as a
        /// click would raise it.
        /// </summary>
        static void Click(object o, string handler) { App.CallOn(o, handler, o, EventArgs.Empty); }
        /// <summary>
        /// Counts pixels of the App.Draw frame by exact ARGB match, so only pixels drawn in
        /// precisely colour c count.
        /// </summary>
        static int Count(Color c) { return App.Draw().Count(p => p.ToArgb() == c.ToArgb()); }

        /// <summary>Presses OK in the next modal dialog (Mono's ColorDialog has no AcceptButton).</summary>
        static void AnswerOk()
        {
            // Polls every 200 ms for a visible modal holding a Button labelled "OK". There is no
            // timeout, and the timer stops only once it has pressed one, so it must be started
            // just before the dialog opens.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form d in Application.OpenForms)
                    if (d.Modal && d.Visible)
                        foreach (var b in Controls(d))
                            if (b is Button && b.Text == "OK") { t.Stop(); ((Button)b).PerformClick(); return; }
            };
            t.Start();
        }
        static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
        {
            // Pre-order depth-first: each control is returned before its children, so buttons
            // nested in panels are found too.
            foreach (Control x in c.Controls) { yield return x; foreach (var y in Controls(x)) yield return y; }
        }

        /// <summary>Ctrl+D, as the program opens the editor; a new shape is selected.</summary>
        static z3D_editor Editor()
        {
            App.Key(Keys.D, ctrl: true);
            // The editor is one static instance that keeps its shapes and history from earlier
            // tests.
            var z = z3D_editor.z3D;
            // Clearing the shape list, the undo history and list_All gives every test an empty
            // scene.
            App.Run(() => { ((ListView)G(z, "list_Shapes")).Items.Clear(); ((ListView)G(z, "Undo_history")).Items.Clear(); ((System.Collections.Generic.List<ListViewItem>)G(z, "list_All")).Clear(); });
            return z;
        }

        /// <summary>A new shape of the kind given (0 prism, 1 sphere, 2 map), 10 ahead of the camera, sized 3.</summary>
        static z3D_editor.Shape NewShape(z3D_editor z, int kind)
        {
            return App.Run(() =>
            {
                // Adds a shape and selects it; the shape is read back below from
                // SelectedItems[0].Tag.
                Click(z, "pmNewShape_Click");
                var cb = (ComboBox)G(z, "cb_Shape");
                // kind is the combobox index.
                cb.SelectedIndex = kind;
                App.CallOn(z, "tx_X_TextChanged", cb, EventArgs.Empty);          // as picking it does (Mono raises no TextChanged here)
                ((TextBox)G(z, "tx_Y")).Text = "-10";
                // Both size fields are set to 3.
                foreach (var n in new[] { "tx_szR1", "tx_SzR2" }) ((TextBox)G(z, n)).Text = "3";
                return (z3D_editor.Shape)((ListView)G(z, "list_Shapes")).SelectedItems[0].Tag;
            });
        }
        /// <summary>The scene saved as the project saves it, and loaded back in place of the shapes.</summary>
        static string SaveAndReload(z3D_editor z)
        {
            var fn = Path.Combine(App.Dir, "scene.txt");
            App.Run(() =>
            {
                // The writer is disposed before reading, so the reader sees the whole saved scene.
                using (var sw = new StreamWriter(fn)) z.SaveState(sw);
                using (var sr = new StreamReader(fn)) { sr.ReadLine(); z.LoadState(sr, true); } // "{3D scene}" is read by the caller
            });
            // The saved text is returned so that a test can look for lines in it.
            return File.ReadAllText(fn);
        }
        /// <summary>
        /// The answer is set before the click whose dialog asks for it.
        /// </summary>
        static void LoadObject(z3D_editor z, string fn) { App.Run(() => { App.Answer(fn); Click(z, "b_3dObject_Click"); }); }

        [Fact]
        public void J15_CtrlD_new_shape_with_coordinates_size_colour_is_drawn_and_undo_history_restores_the_size()
        {
            App.Reset();
            var z = Editor();
            App.Run(() =>
            {
                Click(z, "pmNewShape_Click");
                ((TextBox)G(z, "tx_Y")).Text = "-20";                 // 20 ahead of the camera (-Z)
                // Red is preset in the colour dialog, and AnswerOk is armed before pan_Color_Click
                // opens it, so OK confirms red.
                var cd = (ColorDialog)G(z, "colorDialog1");
                cd.Color = Color.Red;
                AnswerOk();
                Click(z, "pan_Color_Click");
            });
            Assert.True(z.c_Show_scene.Checked);
            int small = Count(Color.Red);
            Assert.True(small > 100, "shape not drawn: " + small);
            App.Run(() => { ((TextBox)G(z, "tx_szR1")).Text = "3"; ((TextBox)G(z, "tx_SzR2")).Text = "3"; });
            // With both sizes at 3, the shape must cover more than four times the pixels it had
            // before.
            Assert.True(Count(Color.Red) > 4 * small);
            var hist = (ListView)G(z, "Undo_history");
            // The newest entry comes first: Items[0] is the size change and Items[1] the
            // coordinate change before it.
            Assert.Equal(new[] { "Размеры", "Координаты X,Y" }, App.Run(() => new[] { hist.Items[0].SubItems[1].Text, hist.Items[1].SubItems[1].Text }));
            // Selecting the older entry must restore the exact pixel count from before the resize.
            App.Run(() => hist.Items[1].Selected = true);                 // back to before "Размеры"
            Assert.Equal(small, Count(Color.Red));
            App.Run(() => z.c_Show_scene.Checked = false);
            Assert.Equal(0, Count(Color.Red));
            // Shows the scene again and removes the shapes for later tests.
            App.Run(() => { z.c_Show_scene.Checked = true; ((ListView)G(z, "list_Shapes")).Items.Clear(); });
        }

        [Fact]
        public void J15_an_obj_file_loads_into_a_map_shape_as_a_3D_object()
        {
            App.Reset();
            var obj = Path.Combine(App.Dir, "tri.obj");
            // One triangle with a texture coordinate and one normal; the face uses the v//vn form.
            File.WriteAllText(obj, "# triangle\no tri\nv -1 -1 0\nv 1 -1 0\nv 0 1 0\nvt 0 0\nvn 0 0 1\nf 1//1 2//1 3//1\n");
            var z = Editor();
            z3D_editor.Shape s = null;
            App.Run(() =>
            {
                Click(z, "pmNewShape_Click");
                ((ComboBox)G(z, "cb_Shape")).SelectedIndex = 2;               // "Карта": the kind that draws objects
                ((TextBox)G(z, "tx_Y")).Text = "-10";
                foreach (var n in new[] { "tx_szR1", "tx_SzR2" }) ((TextBox)G(z, n)).Text = "3";
            });
            App.Run(() =>
            {
                App.Answer(obj);
                Click(z, "b_3dObject_Click");
                s = (z3D_editor.Shape)((ListView)G(z, "list_Shapes")).Items[0].Tag;
            });
            // Vertexes holds one entry besides the file's three vertices, which sit at their
            // 1-based indices 1..3.
            Assert.Equal(3, s.Vertexes.Count - 1);
            // The integer part is the vertex index; the face lookup in the 3DS test uses it as an
            // index into Vertexes.
            Assert.Equal(1.000001, s.Faces[0].X, 6);                       // vertex 1, normal 1
            // The farthest vertex (-1,-1,0) lies √2 from the origin, so every vertex is scaled by
            // 1/√2 and (0,1,0) becomes y = √0.5.
            Assert.Equal(Math.Sqrt(0.5), s.Vertexes[3].Y, 6);                 // rescaled to the unit sphere
            App.Run(() => ((ListView)G(z, "list_Shapes")).Items.Clear());
        }

        [Fact]
        public void J15_a_second_obj_file_replaces_the_first_centred_and_is_saved_with_its_normals()
        {
            App.Reset();
            var big = Path.Combine(App.Dir, "big.obj"); var thin = Path.Combine(App.Dir, "thin.obj");
            File.WriteAllText(big, "v -1 -1 0\nv 1 -1 0\nv 0 1 0\nvn 0 0 1\nf 1//1 2//1 3//1\n");
            // The thin triangle's bounds are x 9..11 and y 10..10.2.
            File.WriteAllText(thin, "v 9 10 0\nv 11 10 0\nv 10 10.2 0\nvn 0 0 1\nf 1//1 2//1 3//1\n"); // away from the origin
            var z = Editor();
            var s = NewShape(z, 2);
            // With c_Center checked, the object is centred on its own bounds.
            App.Run(() => ((CheckBox)G(z, "c_Center")).Checked = true);
            LoadObject(z, big);
            int n1 = Count(Color.White);
            LoadObject(z, thin);
            int n2 = Count(Color.White);
            // The thin triangle replaced the big one and covers less than half as many white
            // pixels.
            Assert.True(n1 > 1000 && n2 < n1 / 2, n1 + " / " + n2);
            // The bounds' centre is (10, 10.1), so vertex (9,10) becomes (-1,-0.1) with length
            // √1.01. Scaled to the unit sphere, its X is -1/√1.01.
            Assert.Equal(-1 / Math.Sqrt(1.01), s.Vertexes[1].X, 6);              // centred on its own bounds
            // The face line is written back with its normal indices.
            Assert.Contains("f 1//1 2//1 3//1", SaveAndReload(z));
            App.Run(() => ((ListView)G(z, "list_Shapes")).Items.Clear());
        }

        [Fact]
        public void J15_a_3ds_file_with_a_large_unknown_chunk_loads_and_keeps_every_vertex_through_a_save()
        {
            App.Reset();
            var fn = Path.Combine(App.Dir, "tri.3ds");
            using (var w = new BinaryWriter(File.Create(fn)))
            {
                // Every 3DS chunk starts with a 2-byte id and a 4-byte length that includes these
                // 6 bytes. mesh is its own header plus the vertex list (6 + count 2 + 3×3 floats
                // 36) and the face list (6 + count 2 + 4 ushorts 8); obj is its header plus the
                // name "t\0" plus mesh.
                const int unknown = 0x8080, mesh = 6 + 6 + 2 + 36 + 6 + 2 + 8, obj = 6 + 2 + mesh;
                // The main chunk's length spans its own header, the editor chunk's header, the
                // unknown chunk and the object. The editor chunk spans its header, the unknown
                // chunk and the object, and 0xA0F0 spans unknown bytes.
                foreach (var c in new[] { new[] { 0x4D4D, 12 + unknown + obj }, new[] { 0x3D3D, 6 + unknown + obj }, new[] { 0xA0F0, unknown } })
                { w.Write((ushort)c[0]); w.Write((uint)c[1]); }
                // The body of the unknown chunk is its length minus its 6-byte header.
                w.Write(new byte[unknown - 6]);                                   // a chunk the loader skips
                w.Write((ushort)0x4000); w.Write((uint)obj); w.Write(new byte[] { (byte)'t', 0 });
                w.Write((ushort)0x4100); w.Write((uint)mesh);
                // 44 = 6 + 2 + 36, for three vertices of three floats each.
                w.Write((ushort)0x4110); w.Write((uint)44); w.Write((ushort)3);
                foreach (var v in new float[] { -1, 0, -1, 1, 0, -1, 0, 0, 1 }) w.Write(v);
                // 16 = 6 + 2 + 8: one face made of three indices and a flags word.
                w.Write((ushort)0x4120); w.Write((uint)16); w.Write((ushort)1);
                foreach (var i in new ushort[] { 0, 1, 2, 0 }) w.Write(i);
            }
            var z = Editor();
            var s = NewShape(z, 2);
            LoadObject(z, fn);
            // Writes the coordinates of the first face's three vertices as text, so the loaded and
            // the reloaded shape can be compared exactly.
            Func<z3D_editor.Shape, string> face = x =>
            {
                var r = "";
                foreach (var d in new[] { x.Faces[0].X, x.Faces[0].Y, x.Faces[0].Z }) { var p = x.Vertexes[(int)d]; r += p.X + " " + p.Y + " " + p.Z + "; "; }
                return r;
            };
            var loaded = face(s);
            SaveAndReload(z);
            // The shape is fetched again from list_Shapes, since LoadState replaces the shapes.
            Assert.Equal(loaded, face(App.Run(() => (z3D_editor.Shape)((ListView)G(z, "list_Shapes")).Items[0].Tag)));
            App.Run(() => ((ListView)G(z, "list_Shapes")).Items.Clear());
        }

        [Fact]
        public void J15_a_photo_texture_on_a_sphere_keeps_its_colours_and_is_saved()
        {
            App.Reset();
            var c = Color.FromArgb(200, 0, 50);
            LoadWithCamera("tex.png", c);
            var z = Editor();
            NewShape(z, 1);
            // The sphere is split into 12 sections and textured from the current photo.
            App.Run(() => { ((TextBox)G(z, "tx_Sections")).Text = "12"; Click(z, "b_Texture_Click"); });
            // No pixel may show the colour with its red and blue channels exchanged (50, 0, 200).
            Assert.Equal(0, Count(Color.FromArgb(c.B, c.G, c.R)));
            Assert.True(Count(c) > 100);
            SaveAndReload(z);
            // The texture is still drawn after the scene has been saved and reloaded.
            Assert.True(Count(c) > 100);
            App.Run(() => ((ListView)G(z, "list_Shapes")).Items.Clear());
            App.Reset();
        }

        [Fact]
        public void J15_moving_past_a_group_and_grouping_beside_hidden_shapes_keep_each_group_whole()
        {
            // No App.Reset is called here; Editor already empties the scene.
            var z = Editor();
            var list = (ListView)G(z, "list_Shapes");
            Action<int[]> select = ix => { list.SelectedItems.Clear(); foreach (var i in ix) list.Items[i].Selected = true; };
            var s = new z3D_editor.Shape[4];
            App.Run(() =>
            {
                // The shapes are Fig 1..4, kept in list order in s[0..3].
                for (int i = 0; i < 4; i++) { Click(z, "pmNewShape_Click"); s[i] = (z3D_editor.Shape)list.SelectedItems[0].Tag; }
                // Groups Fig 2 and Fig 3.
                select(new[] { 1, 2 }); Click(z, "pmGroup_Click");
                // Fig 1 must move below the whole group, never between its members.
                select(new[] { 0 }); Click(z, "button_MoveDown_Click");      // Fig 1 goes below the group
                var names = "";
                foreach (ListViewItem li in list.Items) names += li.Text + ";";
                Assert.Equal("Fig 2;Fig 3;Fig 1;Fig 4;", names);
                var r = list.Items[0].Bounds;                                    // the eye of the group: hide it
                // A mouse-down at x 5, halfway down the first row, hits the group's eye and hides
                // Fig 2 and Fig 3. After pmHideHidden_Click, rows 0 and 1 are Fig 1 and Fig 4.
                App.CallOn(z, "list_Shapes_MouseDown", list, new MouseEventArgs(MouseButtons.Left, 1, 5, r.Y + r.Height / 2, 0));
                Click(z, "pmHideHidden_Click");
                select(new[] { 0, 1 }); Click(z, "pmGroup_Click");              // Fig 1 and Fig 4
                Click(z, "pmShowAll_Click");
            });
            // Fig 2 is still not visible after pmShowAll_Click.
            Assert.False(s[1].Visible);
            // There must be two distinct whole groups: Fig 2 with Fig 3, and Fig 1 with Fig 4.
            Assert.True(s[1].Group == s[2].Group && s[0].Group == s[3].Group && s[0].Group != s[1].Group, string.Join(",", s[0].Group, s[1].Group, s[2].Group, s[3].Group));
            Assert.True(s[1].Group < 1000000 && s[0].Group > 0);
            App.Run(() => list.Items.Clear());
        }

        [Fact]
        public void J15_Set_ray_opens_RayTrace_in_a_fresh_start_and_adds_a_ray_set()
        {
            var z = Editor();
            RayTrace rt = null;
            App.Run(() =>
            {
                RayTrace.RayTrace_Form = null;                               // a fresh start: no ray names yet
                Click(z, "pmRay_Click");                                     // "Задать луч"
                rt = RayTrace.RayTrace_Form;
                Assert.True(rt.Visible);
                // The view choice starts at index 0.
                Assert.Equal(0, rt.c_What_show.SelectedIndex);
                Click(rt, "b_New_Click");                                    // "Добавить"
                // The new ray set is selected as index 0.
                Assert.Equal(0, rt.Selected_ray);
                rt.Hide();
            });
        }

        [Fact]
        public void J16_CtrlK_converter_gives_degrees_size_distance_and_map_scale()
        {
            // Ctrl+K opens the converter, kept in a static field.
            App.Key(Keys.K, ctrl: true);
            var c = Converter.Converter_form;
            Func<string, TextBox> T = n => (TextBox)G(c, n);
            App.Run(() =>
            {
                T("txDegMinSec").Text = "26°07'56\"";
                // The expected text is built with current-culture ToString, so the decimal
                // separator matches the converter's output.
                Assert.Equal((26 + 7 / 60.0 + 56 / 3600.0).ToString(), T("txDegrees").Text);
                T("txDegrees").Text = "-3.5";
                // -3.5° gives -3°30' and zero seconds written with two decimals.
                Assert.Equal("-3°30'" + 0.0.ToString("0.00") + "\"", T("txDegMinSec").Text);
                T("txSizeDegrees").Text = "1";
                T("txSizeMeters").Text = "3";
                Assert.Equal(9.84.ToString("0.00"), T("txSizeFeets").Text);    // a foot is 0.3048 m
                Assert.Equal(171.88.ToString("0.00"), T("txDistance").Text);   // 3/(2·tg 0.5°)
                T("txSizeFeets").Text = "10 6";                                // feet and inches
                // 10 ft 6 in = 10.5 × 0.3048 = 3.2004 m, shown as 3.20.
                Assert.Equal(3.20.ToString("0.00"), T("txSizeMeters").Text);
                // A comma is accepted as the decimal separator; 0.5 m per pixel gives 2 pixels per
                // metre.
                T("txScaleMperPix").Text = "0,5";
                Assert.Equal("2", T("txScalePixPerM").Text);
                T("txDistPix").Text = "100";
                // 100 pixels × 0.5 m = 50 m, written with three decimals.
                Assert.Equal(50.ToString("0.000"), T("txDistM").Text);
                T("txScaleMperPix").Text = "";                                 // no scale
                T("txDistPix").Text = "7";
                Assert.Equal("Масштаб?", T("txDistM").Text);
                c.Hide();
            });
        }

        [Fact]
        public void J17_F1_help_categories_with_back_and_forward()
        {
            // F1 opens the help dialog, which is read from the program's Help field.
            App.Key(Keys.F1);
            var h = (HelpDialog)App.Get("Help");
            var cb = (ComboBox)G(h, "comboBox1");
            Func<string> memo = () => ((TextBox)G(h, "memo")).Text;
            App.Run(() =>
            {
                Assert.True(h.Visible);
                cb.SelectedIndex = 0;
                Assert.StartsWith("L - загрузка фотографии или панорамы\r\nS - сохранение панорамы\r\nCTRL+S", memo());
                // At the first category, Back stays at index 0 instead of wrapping.
                Click(h, "button1_Click");                                      // "Назад" at the first: stays
                Assert.Equal(0, cb.SelectedIndex);
                Click(h, "button2_Click");                                      // "Вперед"
                Assert.StartsWith("стрелки влево/право/вверх/вниз", memo());
                // Index 6 is the last category, so Forward from it wraps to 0.
                cb.SelectedIndex = 6;
                Assert.Equal("CTRL+T - загрузка и отображение траекторий Солнца и Земли на небосводе Луны\r\n", memo());
                Click(h, "button2_Click");                                      // wraps to the first
                Assert.Equal(0, cb.SelectedIndex);
                h.Hide();
            });
        }

        [Theory]
        [InlineData("b_Z", "Z - увеличить вдвое шаг перемещений (и снизить точность перемещений)")]
        [InlineData("b_ENTER", "CTRL+ENTER - изменить разбиение экрана\r\nENTER - переход в следующую секцию экрана")]
        [InlineData("b_F1", "F1 - справка по клавишам")]
        [InlineData("c_Delete", "Delete - удаление одной фотографии")]
        [InlineData("b_LEFT", "стрелки влево/право/вверх/вниз - повороты камеры вокруг осей Y и X")]
        [InlineData("b_ESC", "ESCAPE - откат одного перемещения\r\nSHIFT+ESCAPE - отмена одного отката")]
        public void J17_hovering_an_on_screen_button_shows_its_help(string button, string help)
        {
            App.Run(() =>
            {
                App.Set("LastTime_key_click", DateTime.MinValue);
                var b = (Control)App.Get(button);
                // The message is cleared and OnMouseHover is invoked directly, so the assert sees
                // only the text of this hover.
                Form1.Last_message_text = "";
                App.CallOn(b, "OnMouseHover", EventArgs.Empty);
                Assert.StartsWith(help, Form1.Last_message_text);
            });
        }

        [Fact]
        public void J18_Language_txt_beside_the_exe_translates_messages_and_dialog_texts()
        {
            var fn = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Language.txt");
            // Written as UTF-8 with a BOM. Lines have the form source=translation, "#" starts a
            // comment, and [name] lines open sections for one dialog; the lines above the first
            // section are global.
            File.WriteAllText(fn, "# test\nПропуск скрытых=Skip hidden\nS - сохранение панорамы=S - save the panorama\n\n[Converter]\nКонвертер=Converter\nГрадусы минуты секунды=Degrees minutes seconds\n[Help dialog]\nВперед=Forward\nДвижение камеры=Camera motion\n", new System.Text.UTF8Encoding(true));
            try
            {
                App.Key(Keys.Space);
                var msg = Form1.Last_message_text;
                // Space is pressed a second time before the assert, with the first press's message
                // already captured.
                App.Key(Keys.Space);
                Assert.StartsWith("Skip hidden в", msg);                        // global lines: messages and key help
                App.Run(() =>
                {
                    // The converter and help forms are disposed and nulled, so Ctrl+K and F1 build
                    // new ones that show the translations.
                    foreach (Form f in new Form[] { Converter.Converter_form, (Form)App.Get("Help") }) if (f != null) f.Dispose();
                    Converter.Converter_form = null; App.Set("Help", null);
                });
                App.Key(Keys.K, ctrl: true);
                App.Key(Keys.F1);
                App.Run(() =>
                {
                    var c = Converter.Converter_form; var h = (HelpDialog)App.Get("Help");
                    Assert.Equal("Converter", c.Text);
                    Assert.Equal("Degrees minutes seconds", ((Label)G(c, "label1")).Text);
                    Assert.Equal("Forward", ((Button)G(h, "button2")).Text);
                    Assert.Equal("Camera motion", ((ComboBox)G(h, "comboBox1")).Items[1]);
                    Assert.Contains("S - save the panorama", ((TextBox)G(h, "memo")).Text);
                    c.Hide(); h.Hide();
                });
            }
            finally
            {
                // The file is removed even when an assert fails, so that no later test runs
                // translated.
                File.Delete(fn);
                Translator.Dictionary.Clear();                                 // the program keeps what it read
            }
        }

        /// <summary>A photo file in this file's own folder; L loads it through the file dialog and the photo list's menu stores the camera in it.</summary>
        static void LoadWithCamera(string name, Color c)
        {
            // The photo is a 600x400 single-colour PNG in a "rays" folder under App.Dir.
            var fn = Path.Combine(Directory.CreateDirectory(Path.Combine(App.Dir, "rays")).FullName, name);
            using (var b = new Bitmap(600, 400)) { using (var g = Graphics.FromImage(b)) g.Clear(c); b.Save(fn, System.Drawing.Imaging.ImageFormat.Png); }
            var dlg = (OpenFileDialog)App.Get("openFileDialog1");
            // The dialog's folder and answer are set before L, and InitialDirectory is reset to ""
            // even if loading fails.
            App.Run(() => { dlg.InitialDirectory = Path.GetDirectoryName(fn); App.Answer(fn); });
            try { App.Key(Keys.L); } finally { App.Run(() => dlg.InitialDirectory = ""); }
            // F2's menu handler, called with a null sender, stores the current camera in the
            // loaded photo.
            App.Run(() => App.CallOn(App.Get("F2"), "pmStoreCamInPhoto_Click", null, EventArgs.Empty));
        }
        static int[] Quadrants() // yellowish pixels up-left, up-right, down-left, down-right of the view's centre (a ray fades to grey over the blue photo)
        {
            var f = App.Draw(); var n = new int[4];
            // The top 40 rows are skipped. A pixel counts when R and G both exceed 50, which the
            // blue photo's R = G = 0 never does. Its index is 0 or 2 for the top or bottom half,
            // plus 0 or 1 for the left or right half.
            for (int y = 40; y < f.H; y++) for (int x = 0; x < f.W; x++) { var c = f.At(x, y); if (c.R > 50 && c.G > 50) n[(y < f.H / 2 ? 0 : 2) + (x < f.W / 2 ? 0 : 1)]++; }
            return n;
        }

        [Fact]
        public void J15_a_ray_placed_on_a_photo_is_drawn_from_the_camera_stored_in_it()
        {
            App.Reset();
            LoadWithCamera("ray1.png", Color.Blue);
            var z = Editor();
            App.Run(() =>
            {
                if (RayTrace.RayTrace_Form != null) RayTrace.RayTrace_Form.Dispose();
                RayTrace.RayTrace_Form = null;
                Click(z, "pmRay_Click");                                     // "Задать луч"
                var rt = RayTrace.RayTrace_Form;
                Click(rt, "b_New_Click");
                var pb = (PictureBox)G(rt, "pictureBox1");                  // dragged to the right and up on the photo
                // A left-button move to 4/5 of the width and 1/5 of the height lies right of and
                // above the picture's centre.
                App.CallOn(rt, "pictureBox1_MouseMove", pb, new MouseEventArgs(MouseButtons.Left, 1, pb.Width * 4 / 5, pb.Height / 5, 0));
            });
            LoadWithCamera("ray2.png", Color.Blue);                           // another photo is current
            // The camera is moved after storing, so the ray must follow the camera stored in the
            // photo, not the current one.
            App.Run(() => App.F.Cam[0].Pos = new Form1.Point3D(0, 0, 3));     // the camera moved back from the stored one
            var n = Quadrants();
            App.Run(() => RayTrace.RayTrace_Form.c_Rays_show.Checked = false); // "Отображать"
            var off = Quadrants();                                 // the photo's own marks, if any
            // Subtracting the frame drawn with rays hidden removes the photo's own marks. The ray
            // must add more than 50 pixels up-right and at most 2 in the other quadrants.
            int rest = n[0] + n[2] + n[3] - off[0] - off[2] - off[3];          // at most the ray's first pixel
            Assert.True(n[1] - off[1] > 50 && rest <= 2, string.Join(",", n) + " / " + string.Join(",", off));
            App.Run(() => { RayTrace.RayTrace_Form.c_Rays_show.Checked = true; RayTrace.RayTrace_Form.Hide(); });
            App.Reset();
        }

        [Fact]
        public void J15_previous_and_next_photo_of_a_ray_set_without_data_return_and_keep_the_photo()
        {
            App.Reset();
            LoadWithCamera("ray1.png", Color.Blue);
            LoadWithCamera("ray2.png", Color.Blue);
            var z = Editor();
            RayTrace rt = null;
            App.Run(() =>
            {
                if (RayTrace.RayTrace_Form != null) RayTrace.RayTrace_Form.Dispose();
                RayTrace.RayTrace_Form = null;
                Click(z, "pmRay_Click");
                rt = RayTrace.RayTrace_Form;
                Click(rt, "b_New_Click");                                    // a ray set placed on no photo
            });
            // Previous is pressed on the last photo (Shift+End) and Next on the first
            // (Shift+Home).
            foreach (var step in new[] { new { first = false, button = "b_Prev_photo_Click" }, new { first = true, button = "b_Next_photo_Click" } })
            {
                App.Key(step.first ? Keys.Home : Keys.End, shift: true);
                int cur = App.F.curPhoto;
                // The handler runs through BeginInvoke with a 10 s wait, so a handler that never
                // returns fails the test instead of hanging it.
                var done = App.F.BeginInvoke(new Action(() => Click(rt, step.button))).AsyncWaitHandle.WaitOne(10000);
                Assert.True(done, step.button + " does not return");
                // The current photo index is unchanged.
                Assert.Equal(cur, App.F.curPhoto);
            }
            App.Run(() => rt.Hide());
            App.Reset();
        }

        [Fact]
        public void J15_Show_arrows_draws_labelled_photo_arrows_with_ArrowsCfg_settings_in_ortho_panes()
        {
            App.Reset();
            LoadWithCamera("arrow.png", Color.Blue);
            // The label box lives on F2.
            var label = (TextBox)App.Get("t_Arrow_text", App.Get("F2"));     // "надпись (под стрелкой)"
            var z = Editor();
            ArrowsCfg cfg = null;
            App.Run(() =>
            {
                label.Text = "A";
                // Checking pmArrows opens ArrowsCfg.
                z.pmArrows.Checked = true;                                   // "Показать стрелки..."
                cfg = ArrowsCfg.ArrCfg;
                Assert.True(cfg.Visible);
                cfg.p_Cur.BackColor = Color.Lime;                            // colour of the current photo's arrow
            });
            Assert.Equal(0, Count(Color.Lime));                               // only in ortho panes: not in this one
            // Alt+O switches to the ortho panes; the finally block presses it again to switch
            // back.
            App.Key(Keys.O, alt: true);
            try
            {
                int small = Count(Color.Lime);
                Assert.True(small > 0);
                App.Run(() => cfg.t_Arrow_len.Text = "20");
                // An arrow length of 20 must draw more than ten times the lime pixels.
                Assert.True(Count(Color.Lime) > 10 * small);
                App.Run(() => label.Text = "");                               // arrows without a label are hidden
                Assert.Equal(0, Count(Color.Lime));
            }
            finally
            {
                App.Key(Keys.O, alt: true);
                // Restores the settings shared with later tests: length 2, yellow arrow, arrows
                // off, window hidden.
                App.Run(() => { cfg.t_Arrow_len.Text = "2"; cfg.p_Cur.BackColor = Color.Yellow; z.pmArrows.Checked = false; cfg.Hide(); });
                App.Reset();
            }
        }
    }
}
