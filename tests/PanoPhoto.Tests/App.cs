using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using PanoPhoto;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PanoPhoto.Tests
{
    /// <summary>
    /// The program's main window, created once as Program.Main creates it, on its own UI thread
    /// (the GL context and the WinForms message loop live there). Tests run their code on that thread.
    /// </summary>
    public static class App
    {
        static Form1 form;
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "panophoto-tests");

        public static Form1 F
        {
            get
            {
                lock (Dir)
                {
                    if (form != null) return form;
                    Directory.CreateDirectory(Dir);
                    var ready = new ManualResetEvent(false);
                    var t = new Thread(() =>
                    {
                        Application.EnableVisualStyles();
                        Application.ThreadException += (s, e) => stray = e.Exception; // the window stays up; the next call reports it
                        form = new Form1();
                        form.Shown += (s, e) => ready.Set();
                        Application.Run(form);
                    });
                    t.SetApartmentState(ApartmentState.STA);
                    t.IsBackground = true;
                    t.Start();
                    Assert.True(ready.WaitOne(60000), "main window did not show");
                    Run(() => { });
                    return form;
                }
            }
        }

        static Exception stray;
        public static void Run(Action a) { Run<object>(() => { a(); return null; }); }
        public static T Run<T>(Func<T> f)
        {
            var r = (T)F.Invoke(f);
            var e = stray; stray = null;
            if (e != null) throw new Exception("unhandled in the UI thread", e);
            return r;
        }

        /// <summary>A private member of Form1 (or another object) by name.</summary>
        public static object Get(string name, object o = null)
        {
            o = o ?? F;
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, all);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }
        public static void Set(string name, object value, object o = null)
        {
            o = o ?? F;
            o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).SetValue(o, value);
        }
        public static object Call(string name, params object[] args) { return CallOn(F, name, args); }
        public static object CallOn(object o, string name, params object[] args)
        {
            var t = o as Type ?? o.GetType();
            var m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            try { return m.Invoke(o is Type ? null : o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Presses a key in the main window, as its KeyDown does (modifiers through the on-screen check boxes).</summary>
        public static void Key(Keys key, bool shift = false, bool ctrl = false, bool alt = false)
        {
            Run(() =>
            {
                var cs = (CheckBox)Get("c_SHIFT"); var cc = (CheckBox)Get("c_CONTROL"); var ca = (CheckBox)Get("c_ALT");
                cs.Checked = shift; cc.Checked = ctrl; ca.Checked = alt;
                try { Call("Form1_KeyDown", F, new KeyEventArgs(key)); }
                finally { cs.Checked = cc.Checked = ca.Checked = false; }
            });
        }

        /// <summary>Answers the next modal window (file dialog, message box) with the file name given, as a user would.</summary>
        public static void Answer(string fileName)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form d in Application.OpenForms)
                {
                    if (d == form || !d.Modal || !d.Visible || d.AcceptButton == null) continue; // Mono keeps closed dialogs, hidden
                    // Mono's file view makes thumbnails on a thread that Invokes into this one; closing the dialog
                    // meanwhile deadlocks (it waits for the thumbnail lock), so answer when that lock is free.
                    var view = Find(d, c => c.GetType().Name == "MWFFileView");
                    var tc = view == null ? null : Get("thumbCreator", view);
                    var lk = tc == null ? null : Get("lockobject", tc);
                    if (lk != null && !Monitor.TryEnter(lk)) return;
                    try
                    {
                        timer.Stop();
                        if (fileName != null) Find(d, x => x.GetType() == typeof(ComboBox) && ((ComboBox)x).DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                        d.AcceptButton.PerformClick();
                    }
                    finally { if (lk != null) Monitor.Exit(lk); }
                    return;
                }
            };
            timer.Start();
        }
        static Control Find(Control c, Func<Control, bool> ok)
        {
            foreach (Control x in c.Controls)
            {
                if (ok(x)) return x;
                var r = Find(x, ok);
                if (r != null) return r;
            }
            return null;
        }

        [DllImport("libGL.so.1")]
        static extern void glReadPixels(int x, int y, int w, int h, int format, int type, byte[] pixels);

        /// <summary>Pixels read back from GL (bottom row first, BGRA).</summary>
        public class Frame
        {
            public int W, H; public byte[] Px;
            public Color At(int x, int y) { int i = ((H - 1 - y) * W + x) * 4; return Color.FromArgb(Px[i + 2], Px[i + 1], Px[i]); }
            public int Count(Func<Color, bool> f)
            {
                int n = 0;
                for (int y = 0; y < H; y++) for (int x = 0; x < W; x++) if (f(At(x, y))) n++;
                return n;
            }
        }

        /// <summary>Draws pane 0 as Visualizy does and reads the back buffer before it is swapped.</summary>
        public static Frame Draw()
        {
            return Run(() =>
            {
                var ant = (Control)Get("AnT");
                Tao.OpenGl.Gl.glClearColor(0, 0, 0, 0);
                Tao.OpenGl.Gl.glClear(Tao.OpenGl.Gl.GL_COLOR_BUFFER_BIT | Tao.OpenGl.Gl.GL_DEPTH_BUFFER_BIT);
                F.Visualizy_pane(0);
                var f = new Frame { W = ant.Width, H = ant.Height };
                f.Px = new byte[f.W * f.H * 4];
                Tao.OpenGl.Gl.glReadBuffer(Tao.OpenGl.Gl.GL_BACK);
                glReadPixels(0, 0, f.W, f.H, 0x80E1 /* GL_BGRA */, Tao.OpenGl.Gl.GL_UNSIGNED_BYTE, f.Px);
                return f;
            });
        }

        /// <summary>A generated image of one colour.</summary>
        public static string Image(string name, int w, int h, Color c)
        {
            var fn = Path.Combine(Dir, name);
            using (var b = new Bitmap(w, h))
            {
                using (var g = Graphics.FromImage(b)) g.Clear(c);
                b.Save(fn, System.Drawing.Imaging.ImageFormat.Png);
            }
            return fn;
        }

        /// <summary>Removes every photo and resets the camera, as the user would with Delete and 0.</summary>
        public static void Reset()
        {
            Run(() =>
            {
                F.photo.Clear(); F.curPhoto = -1; F.cur_cam = 0; F.split_mode = 0;
                var list = (PhotoList)Get("F2");
                if (list != null) list.FillItems();
                foreach (var c in F.Cam) { c.Rot = new Form1.Camera().Rot; c.Pos = new Form1.Point3D(0, 0, 0); c.FOV = 46; }
                Set("ShowWire", false); Set("ShowWire_d", false);
                F.Accum_valid = -1;
            });
        }
    }
}
