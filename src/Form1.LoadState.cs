/*
 * Restores a saved session from a line-oriented text file of key=value records and holds a few
 * image helpers used around photo loading. LoadState requires a leading FOV record, then loops
 * over top-level keys. A Photo record loads an image and then takes in the attribute lines that
 * follow it until one is not recognised; that line goes back to the outer loop. Whole sections are
 * passed to the 3D editor, the sky-lines window and the LOLA dialog, which read them from the
 * shared stream or from an in-memory copy. check_zero uses the full image to correct black
 * thumbnail pixels, and high_contrast returns a contrast-stretched copy of a bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using Tao.Platform;
using Tao.OpenGl;

namespace PanoPhoto
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the session file into the form's camera, photo, rotation and tool-window state.
        /// Loading stops early without the completion message in three cases: the file is empty,
        /// the first line is not FOV, or an unknown top-level key appears. The finally block closes
        /// the reader on every path, including those early returns.
        /// </summary>
        void LoadState(string FileName)
        {
            StreamReader sr = new StreamReader(FileName);
            try
            {
                // Camera 0 is selected so that the mandatory first FOV line always goes to the
                // first camera, whatever was selected before.
                cur_cam = 0;
                string l;
                string[] s;

                l = sr.ReadLine();
                if (l == null)
                {
                    MessageBox.Show(Translator.go("Пустой файл!"));
                    return;
                }

                // The header must split into exactly two parts with the key FOV. For example
                // "FOV=45" sets Cam[0].FOV to 45, while "FOV=1=2" or any other key ends loading
                // silently.
                s = l.Split('=');
                if (s.Count() == 2 && s[0] == "FOV")
                    Cam[cur_cam].FOV = ConvertToDouble(s[1]);
                else
                    return;

                // Set when the photo attribute loop has read a line it does not handle. The outer
                // loop then processes that line, already held in l, instead of reading a new one.
                // This lets the loop continue past end of stream for one last pending line.
                bool line_is_loaded = false;
                // Application.DoEvents keeps the window responsive during long loads, and IsClosed
                // stops the loop if the form was closed in the meantime.
                while ((!sr.EndOfStream || line_is_loaded) && !IsClosed)
                {
                    Application.DoEvents();
                    if (!line_is_loaded)
                        l = sr.ReadLine();
                    // l2 keeps the untouched raw line, because l is replaced by the value part
                    // below. Whole-line markers and the CPt record need the original text.
                    string l2 = l;
                    line_is_loaded = false;
                    // The 3D editor, created if absent, reads its own block directly from the same
                    // reader. The outer loop then goes on from wherever that loader stopped
                    // reading.
                    if (l2 == "{3D scene}")
                    {
                        if (z3D_editor.z3D == null)
                            z3D_editor.z3D = new z3D_editor();
                        z3D_editor.z3D.LoadState(sr, true);
                        continue;
                    }

                    // The split stops at the first '=', so values may contain '='. l becomes the
                    // value, or "" when the line has no '='.
                    s = l.Split(new char[] { '=' }, 2);

                    l = "";
                    if (s.Length > 1)
                        l = s[1];

                    // A photo path with no directory part is resolved against the session file's
                    // folder. For example "a.jpg" in C:\s\x.txt becomes C:\s\a.jpg, so sessions
                    // can be moved together with their images.
                    if (s[0] == "Photo" && l != "" && Path.GetDirectoryName(l) == "")
                        l = Path.GetDirectoryName(FileName) + Path.DirectorySeparatorChar + l;
                    // The attribute branch runs only when LoadPhotography succeeds. p is then
                    // taken as the last entry of photo.
                    if (s[0] == "Photo" && LoadPhotography(l, true))
                    {
                        Photography p = photo[photo.Count() - 1];
                        // s[1] is the full value, so a ";High" suffix after the path requests
                        // high-contrast loading.
                        if (s[1].IndexOf(";High") >= 0)
                            p.Load_HighContrast = true;

                        // Any A, B or G line sets ABG_succ, which rebuilds the rotation matrix
                        // from these angles after the attribute block ends.
                        double A, B, G;
                        A = B = G = 0;
                        bool ABG_succ = false;

                        // Every line after a Photo line is treated as an attribute of that photo
                        // until a key is not matched. Here the line is split on every '=', so
                        // checks written as Count()==2 reject values that contain '='.
                        while (!sr.EndOfStream)
                        {
                            l = sr.ReadLine();
                            s = l.Split('=');
                            if (s.Count() >= 2 && s[0] == "Rot0")
                            {
                                // Rot0 to Rot3 each fill one group of four entries of the
                                // 16-element RotMatrix, in order. Only Rot0 switches the photo to
                                // use the matrix.
                                p.UseRotMatrix = true;
                                string[] ss = s[1].Split(' ');
                                if (ss.Count() >= 4)
                                {
                                    p.RotMatrix[0] = ConvertToDouble(ss[0]);
                                    p.RotMatrix[1] = ConvertToDouble(ss[1]);
                                    p.RotMatrix[2] = ConvertToDouble(ss[2]);
                                    p.RotMatrix[3] = ConvertToDouble(ss[3]);
                                }
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "Rot1")
                            {
                                string[] ss = s[1].Split(' ');
                                if (ss.Count() >= 4)
                                {
                                    p.RotMatrix[4] = ConvertToDouble(ss[0]);
                                    p.RotMatrix[5] = ConvertToDouble(ss[1]);
                                    p.RotMatrix[6] = ConvertToDouble(ss[2]);
                                    p.RotMatrix[7] = ConvertToDouble(ss[3]);
                                }
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "Rot2")
                            {
                                string[] ss = s[1].Split(' ');
                                if (ss.Count() >= 4)
                                {
                                    p.RotMatrix[8] = ConvertToDouble(ss[0]);
                                    p.RotMatrix[9] = ConvertToDouble(ss[1]);
                                    p.RotMatrix[10] = ConvertToDouble(ss[2]);
                                    p.RotMatrix[11] = ConvertToDouble(ss[3]);
                                }
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "Rot3")
                            {
                                string[] ss = s[1].Split(' ');
                                if (ss.Count() >= 4)
                                {
                                    p.RotMatrix[12] = ConvertToDouble(ss[0]);
                                    p.RotMatrix[13] = ConvertToDouble(ss[1]);
                                    p.RotMatrix[14] = ConvertToDouble(ss[2]);
                                    p.RotMatrix[15] = ConvertToDouble(ss[3]);
                                }
                                // The 180-degree turn about Y is applied once, after the last row
                                // has arrived. It uses the OpenGL matrix stack: push, load the
                                // matrix, rotate, read back GL_MODELVIEW_MATRIX, pop. The
                                // read-back gives the rotated matrix only if the current matrix
                                // mode is modelview and a GL context is current.
                                if (LoadRotate180XY)
                                {
                                    Gl.glPushMatrix();
                                    Gl.glLoadMatrixd(p.RotMatrix);
                                    Gl.glRotated(180, 0, 1, 0);
                                    Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, p.RotMatrix);
                                    Gl.glPopMatrix();
                                }
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "Visible")
                            {
                                string[] ss = s[1].Split(' ');
                                // A first token of "0" hides the photo. Tokens 1 to 4 set
                                // SidesCutted[0..3]. A '%' prefix means a fraction of bmp_Height,
                                // so "%0.1" with a height of 1000 gives 100; a plain token is
                                // taken as a pixel count.
                                if (ss[0] == "0")
                                    p.Hidden = true;
                                for (int i = 1; i <= 4 && i < ss.Count<string>(); i++)
                                {
                                    if (ss[i][0] == '%')
                                        p.SidesCutted[i - 1] = (int)(ConvertToDouble(ss[i].Substring(1)) * p.bmp_Height);
                                    else
                                        p.SidesCutted[i - 1] = Convert.ToInt32(ss[i]);
                                }
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "Group")
                            {
                                // The second token of an A line, handled below, also sets Group,
                                // whichever of the two lines comes later.
                                p.Group = Convert.ToInt16(s[1]);
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "A")
                            {
                                // A is the angle about the Y axis. An optional second token
                                // overrides Group.
                                string[] ss = s[1].Split(' ');

                                A = ConvertToDouble(ss[0]);
                                ABG_succ = true;
                                if (ss.Count<string>() > 1)
                                    p.Group = Convert.ToInt32(ss[1]);
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "B")
                            {
                                // B is the angle about the X axis. An optional second token "H"
                                // hides the photo.
                                string[] ss = s[1].Split(' ');

                                B = ConvertToDouble(ss[0]);
                                ABG_succ = true;
                                if (ss.Count<string>() > 1 && ss[1] == "H")
                                    p.Hidden = true;
                            }
                            else
                            if (s.Count() == 2 && s[0] == "G")
                            {
                                // G is the angle about the Z axis. Its extra tokens are side cuts,
                                // read the same way as in the Visible record.
                                string[] ss = s[1].Split(' ');

                                G = ConvertToDouble(ss[0]);
                                ABG_succ = true;
                                for (int i = 1; i <= 4 && i < ss.Count<string>(); i++)
                                {
                                    if (ss[i][0] == '%')
                                        p.SidesCutted[i - 1] = (int)(ConvertToDouble(ss[i].Substring(1)) * p.bmp_Height);
                                    else
                                        p.SidesCutted[i - 1] = Convert.ToInt32(ss[i]);
                                }
                            }
                            else
                            if (s.Count() == 2 && s[0] == "fov")
                            {
                                p.fov = ConvertToDouble(s[1]);
                            }
                            else
                            if (s.Count() == 2 && s[0] == "RGB" && s[1].Length >= 3)
                            {
                                // Each character is a flag that is true only when it is '1'.
                                // Lengths of 3, 6, 7 and 8 unlock more flags. For example
                                // "11101100" gives R, G and B true, VLine false, HLine and Circle
                                // true, and DCross and SunLines false.
                                p.R = s[1][0] == '1';
                                p.G = s[1][1] == '1';
                                p.B = s[1][2] == '1';
                                if (s[1].Length >= 6)
                                {
                                    p.VLine = s[1][3] == '1';
                                    p.HLine = s[1][4] == '1';
                                    p.Circle = s[1][5] == '1';
                                    if (s[1].Length >= 7)
                                        p.DCross = s[1][6] == '1';
                                    if (s[1].Length >= 8)
                                        p.SunLines = s[1][7] == '1';
                                }
                            }
                            else
                            if (s.Count() == 2 && s[0] == "brightness")
                            {
                                p.brightness = ConvertToDouble(s[1]);
                            }
                            else
                            if (s.Count() == 3 && s[0] == "Center")
                            {
                                // The values come as further '=' fields, as in "Center=x=y", and
                                // are stored unchanged as pixel coordinates.
                                p.CenterX = ConvertToDouble(s[1]);
                                p.CenterY = ConvertToDouble(s[2]);
                            }
                            else
                            if (s.Count() == 2 && s[0] == "Comment")
                            {
                                p.Comment = s[1];
                            }
                            else
                            if (s.Count() == 3 && s[0] == "Centers")
                            {
                                // Centers holds fractions of the image size. For example
                                // "Centers=0.5=0.25" on a 2000x1000 image gives CenterX 1000 and
                                // CenterY 250.
                                p.CenterX = ConvertToDouble(s[1]) * p.bmp_Width;
                                p.CenterY = ConvertToDouble(s[2]) * p.bmp_Height;
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "RatioV")
                            {
                                p.RatioV = ConvertToDouble(s[1]);
                            }
                            else
                            if (s.Count() == 2 && s[0] == "Locked")
                            {
                                p.Locked_moves = s[1] == "1";
                            }
                            else
                            if (s.Count() == 2 && s[0] == "StoredCam")
                            {
                                // Needs at least 19 ';'-separated numbers: the position x, y and
                                // z, followed by all 16 entries of the rotation matrix. Shorter
                                // records are ignored.
                                string[] ss = s[1].Split(';');
                                if (ss.Length >= 19)
                                {
                                    p.Stored_cam_pos = new Point3D(ConvertToDouble(ss[0]), ConvertToDouble(ss[1]), ConvertToDouble(ss[2]));
                                    p.Stored_cam_rot = new double[16];
                                    for (int i = 0; i < 16; i++)
                                        p.Stored_cam_rot[i] = ConvertToDouble(ss[3 + i]);
                                    if (LoadRotate180XY)
                                    {
                                        Gl.glPushMatrix();
                                        Gl.glLoadMatrixd(p.Stored_cam_rot);
                                        Gl.glRotated(180, 0, 1, 0);
                                        Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, p.Stored_cam_rot);
                                        Gl.glPopMatrix();
                                        // With the 180-degree Y turn, the stored position is
                                        // mirrored to match, so X and Z change sign and Y stays
                                        // the same.
                                        p.Stored_cam_pos = new Point3D(-p.Stored_cam_pos.X, p.Stored_cam_pos.Y, -p.Stored_cam_pos.Z);
                                    }
                                }
                            }
                            else
                            if (s.Count() == 2 && s[0] == "Ray")
                            {
                                // Ray records also need the ray trace window, whose name list must
                                // have an entry for every ray index.
                                if (RayTrace.RayTrace_Form == null)
                                    RayTrace.RayTrace_Form = new RayTrace();
                                string[] ss = s[1].Split(';');

                                int i = (int)ConvertToDouble(ss[0]);
                                // The lists grow up to index i. Gaps are filled with a zero ray
                                // and the colour (255,255,0), so indices may arrive in any order.
                                // For example, index 3 on an empty list adds four entries.
                                while (!(p.Rays.Count > i))
                                {
                                    p.Rays.Add(new Point3D(0, 0, 0)); p.RayColors.Add(Color.FromArgb(255, 255, 0));
                                }
                                while (!(RayTrace.RayTrace_Form.c_Ray_name.Items.Count > i))
                                    RayTrace.RayTrace_Form.c_Ray_name.Items.Add("");

                                // Fields are index;x;y;r;g;b with an optional seventh field for z.
                                // Without that field z is 1.
                                p.Rays[i] = new Point3D(ConvertToDouble(ss[1]), ConvertToDouble(ss[2]), 1);
                                p.RayColors[i] = Color.FromArgb((int)ConvertToDouble(ss[3]), (int)ConvertToDouble(ss[4]), (int)ConvertToDouble(ss[5]));
                                if (ss.Length >= 7)
                                    p.Rays[i] = new Point3D(p.Rays[i].X, p.Rays[i].Y, ConvertToDouble(ss[6]));
                            }
                            else
                            if (s.Count() >= 2 && s[0] == "ArrowText")
                            {
                                p.ArrowText = s[1];
                            }
                            else
                            {
                                // An unknown key ends this photo. The line stays in l and is
                                // passed back to the outer loop, which also means the outer loop
                                // can run after the stream has ended.
                                line_is_loaded = true;
                                break;
                            }
                        }

                        if (ABG_succ)
                        {
                            // The angles are applied in the order Y, then X, then Z. The result
                            // replaces any matrix that came from Rot rows, and UseRotMatrix is
                            // enabled.
                            Gl.glPushMatrix();
                            Gl.glRotated(A, 0, 1, 0);
                            Gl.glRotated(B, 1, 0, 0);
                            Gl.glRotated(G, 0, 0, 1);
                            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, p.RotMatrix);
                            p.UseRotMatrix = true;
                            Gl.glPopMatrix();
                        }

                        photo[photo.Count() - 1] = p;

                    }
                    else
                    if (s.Count() == 2 && s[0].Substring(0, 2) == "WR")
                    {
                        // The key suffix picks a row of a 4-column layout. "2" gives offset 4 and
                        // "3" gives offset 8; any other suffix, including none, gives 0. Three
                        // values fill entries w to w+2, so the fourth column is never written.
                        int w = 0;
                        if (s[0].Substring(2) == "2")
                            w = 4;
                        if (s[0].Substring(2) == "3")
                            w = 8;
                        string[] ss = s[1].Split(' ');
                        if (ss.Count() >= 3)
                        {
                            WireRot[w] = ConvertToDouble(ss[0]);
                            WireRot[w + 1] = ConvertToDouble(ss[1]);
                            WireRot[w + 2] = ConvertToDouble(ss[2]);
                        }
                    }
                    else
                    if (s.Count() == 2 && s[0].Substring(0, 2) == "CR")
                    {
                        // Follows the same row scheme as WR, but writes to CarcassRot.
                        int w = 0;
                        if (s[0].Substring(2) == "2")
                            w = 4;
                        if (s[0].Substring(2) == "3")
                            w = 8;
                        string[] ss = s[1].Split(' ');
                        if (ss.Count() >= 3)
                        {
                            CarcassRot[w] = ConvertToDouble(ss[0]);
                            CarcassRot[w + 1] = ConvertToDouble(ss[1]);
                            CarcassRot[w + 2] = ConvertToDouble(ss[2]);
                        }
                    }
                    else
                    if (s.Count() == 2 && s[0].Length >= 10 && s[0].Substring(0, 9) == "CamStored")
                    {
                        // This test must come before the generic "Cam" prefix branch. Otherwise
                        // "CamStored1" would be parsed there as index "Stored1", and
                        // Convert.ToInt32 would throw.
                        int i = Convert.ToInt32(s[0].Substring(9));
                        var ss = s[1].Split(' ');
                        // The 13 values are the position, a 3x3 rotation written into entries 0-2,
                        // 4-6 and 8-10 of the 4x4 matrix, and the FOV. Entries 3, 7 and 11-15 keep
                        // their earlier values.
                        if (ss.Count() >= 13)
                        {
                            StoredCamPos[i].X = ConvertToDouble(ss[0]);
                            StoredCamPos[i].Y = ConvertToDouble(ss[1]);
                            StoredCamPos[i].Z = ConvertToDouble(ss[2]);
                            StoredCamRot[i][0] = ConvertToDouble(ss[3]);
                            StoredCamRot[i][1] = ConvertToDouble(ss[4]);
                            StoredCamRot[i][2] = ConvertToDouble(ss[5]);
                            StoredCamRot[i][4] = ConvertToDouble(ss[6]);
                            StoredCamRot[i][5] = ConvertToDouble(ss[7]);
                            StoredCamRot[i][6] = ConvertToDouble(ss[8]);
                            StoredCamRot[i][8] = ConvertToDouble(ss[9]);
                            StoredCamRot[i][9] = ConvertToDouble(ss[10]);
                            StoredCamRot[i][10] = ConvertToDouble(ss[11]);
                            StoredCamFOV[i] = ConvertToDouble(ss[12]);
                        }
                    }
                    else
                    if (s.Count() == 2 && s[0] == "Camera moved")
                    {
                        // The fields are X;Y;Z;moon distance, then optionally scale and a flag
                        // string. At least four fields are needed.
                        string[] t = s[1].Split(';');
                        if (CMForm == null)
                            CMForm = new CamMovement();
                        CMForm.text_X.Text = t[0];
                        CMForm.text_Y.Text = t[1];
                        CMForm.text_Z.Text = t[2];
                        CMForm.textBox_DistCenterMoon.Text = t[3];
                        if (t.Length >= 6 && t[5].Length >= 2)
                        {
                            // The scale is matched as the text "1:" plus the value. For example,
                            // 1000 looks for the item "1:1000", and the selection changes only if
                            // that item exists.
                            string new_scale = "1:" + t[4];
                            int sc = CMForm.cb_Scale.Items.IndexOf(new_scale);
                            if (sc >= 0)
                                CMForm.cb_Scale.SelectedIndex = sc;
                            // In the flag string, character 0 is the move-with-view-point box and
                            // character 1 is the sync index as one digit. Anything after those is
                            // the split mode, so "102" gives checked, sync 0 and split mode 2.
                            CMForm.move_Cam_with_ViewPt.Checked = t[5][0] == '1';
                            CMForm.c_Sync.SelectedIndex = (int)ConvertToDouble(t[5][1] + "");

                            if (t[5].Length >= 3)
                            {
                                split_mode = Convert.ToInt32(t[5].Substring(2));
                                if (F2 != null)
                                    F2.comboBox_SplitWindow.SelectedIndex = split_mode;
                                AnT_Invalid = true;
                            }
                        }
                    }
                    else
                    if (s.Count() == 2 && s[0] == "Cam")
                    {
                        // Takes 21 ';'-separated fields: the camera index, FOV, position x, y and
                        // z, then 16 rotation entries. It is tested before the "Cam" prefix branch
                        // because that branch would try to parse an empty index.
                        string[] ss = s[1].Split(';');
                        int i = Convert.ToInt32(ss[0]);
                        Cam[i].FOV = ConvertToDouble(ss[1]);
                        Cam[i].Pos.X = ConvertToDouble(ss[2]);
                        Cam[i].Pos.Y = ConvertToDouble(ss[3]);
                        Cam[i].Pos.Z = ConvertToDouble(ss[4]);
                        for (int j = 0; j < 16; j++)
                            Cam[i].Rot[j] = ConvertToDouble(ss[5 + j]);
                    }
                    else
                    if (s.Count() == 2 && s[0].Substring(0, 3) == "Cam")
                    {
                        // The short form stores position, three angles and FOV. The rotation is
                        // built from the identity matrix by applying Y, X and Z rotations and is
                        // read back into StoredCamRot[i].
                        int i = Convert.ToInt32(s[0].Substring(3));
                        string[] ss = s[1].Split(' ');
                        if (ss.Count() >= 7)
                        {
                            double A, B, G;
                            StoredCamPos[i].X = ConvertToDouble(ss[0]);
                            StoredCamPos[i].Y = ConvertToDouble(ss[1]);
                            StoredCamPos[i].Z = ConvertToDouble(ss[2]);
                            A = ConvertToDouble(ss[3]);
                            B = ConvertToDouble(ss[4]);
                            G = ConvertToDouble(ss[5]);
                            StoredCamFOV[i] = ConvertToDouble(ss[6]);
                            Gl.glPushMatrix();
                            Gl.glLoadIdentity();
                            Gl.glRotated(A, 0, 1, 0);
                            Gl.glRotated(B, 1, 0, 0);
                            Gl.glRotated(G, 0, 0, 1);
                            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, StoredCamRot[i]);
                            Gl.glPopMatrix();
                        }
                    }
                    else
                    if (s.Count() == 2 && s[0] == "o_radius")
                    {
                        F2.o_radius.Text = s[1];
                    }
                    else
                    if (s.Count() >= 2 && s[0] == "CPt")
                    {
                        // The raw line is split again at the first '=', so a point record keeps
                        // any '=' it contains.
                        string[] ss = l2.Split(new char[] { '=' }, 2);
                        if (CommonPts.CPts == null)
                            CommonPts.CPts = new CommonPts();
                        CommonPts.CPts.Load_point(ss[1]);
                    }
                    else
                    if (s.Count() == 2 && s[0] == "Ortho")
                    {
                        if (s[1].Length >= 4)
                        {
                            // Four characters set the four orthographic camera flags; a '1' means
                            // true. Shorter values are ignored.
                            orthoCams[0] = s[1][0] == '1';
                            orthoCams[1] = s[1][1] == '1';
                            orthoCams[2] = s[1][2] == '1';
                            orthoCams[3] = s[1][3] == '1';
                        }
                    }
                    else
                    if (l2 == "Sun&Earth on the Moon Sky")
                    {
                        // create a stream to preload SkyLines parameters
                        MemoryStream ms = new MemoryStream();
                        // The section header and every line up to "* end of sky" are copied into a
                        // memory stream, without the terminator, and the sky-lines window reads
                        // that copy. If the terminator is missing, everything to the end of file
                        // is consumed.
                        StreamWriter msw = new StreamWriter(ms);
                        msw.WriteLine(l2);
                        while (!sr.EndOfStream)
                        {
                            l = sr.ReadLine();
                            if (l == "* end of sky")
                            {
                                break;
                            }
                            msw.WriteLine(l);
                        }
                        msw.Flush();
                        ms.Position = 0;
                        StreamReader msr = new StreamReader(ms);

                        if (SkyLines.Sky_Lines_Form == null)
                            SkyLines.Sky_Lines_Form = new SkyLines();
                        SkyLines.Sky_Lines_Form.Load_from_stream(msr);
                        msr = null;
                        ms.Dispose();
                    }
                    else
                    if (l2 == "LOLA open dialog parameters")
                    {
                        // create a stream to preload the LOLA dialog parameters
                        MemoryStream ms = new MemoryStream();
                        // Copies the LOLA dialog section in the same way, up to "* end of lola
                        // dialog settings".
                        StreamWriter msw = new StreamWriter(ms);
                        msw.WriteLine(l2);
                        while (!sr.EndOfStream)
                        {
                            l = sr.ReadLine();
                            if (l == "* end of lola dialog settings")
                            {
                                break;
                            }
                            msw.WriteLine(l);
                        }
                        msw.Flush();
                        ms.Position = 0;
                        StreamReader msr = new StreamReader(ms);

                        if (Form1.F1.LHD == null)
                            Form1.F1.LHD = new LoadLOLADialog();
                        Form1.F1.LHD.Load_from_stream(msr);
                        msr = null;
                        ms.Dispose();
                    }
                    else
                    if (s.Count() == 2 && s[0] == "Wire")
                    {
                        // Padding makes the indexed characters exist even for short values.
                        // Character 0 sets ShowWire and character 2 sets ShowWire_d; character 1
                        // is not read. For example "101" sets both.
                        ShowWire = (s[1] + "x")[0] == '1';
                        ShowWire_d = (s[1] + "xxx")[2] == '1';
                    }
                    else
                    if (s.Count() == 2 && s[0] == "RayPoint")
                    {
                        if (RayTrace.RayTrace_Form == null)
                            RayTrace.RayTrace_Form = new RayTrace();
                        // Splits only at the first ';', so a ray name may contain ';'. The name
                        // list is padded with empty names up to the index.
                        string[] ss = s[1].Split(new char[] { ';' }, 2);
                        if (ss.Length >= 2)
                        {
                            int i = (int)ConvertToDouble(ss[0]);
                            while (!(RayTrace.RayTrace_Form.c_Ray_name.Items.Count > i))
                                RayTrace.RayTrace_Form.c_Ray_name.Items.Add("");
                            RayTrace.RayTrace_Form.c_Ray_name.Items[i] = ss[1];
                        }
                    }
                    else
                    if (s.Count() == 2 && s[0] == "3dTransparent")
                    {
                        // These take effect only if the 3D editor already exists, for example
                        // after an earlier "{3D scene}" block. Otherwise the value is dropped.
                        if (z3D_editor.z3D != null)
                            z3D_editor.z3D.pmTransparent.Checked = s[1] == "1";
                    }
                    else
                    if (s.Count() == 2 && s[0] == "3dWire")
                    {
                        if (z3D_editor.z3D != null)
                            z3D_editor.z3D.pmWire.Checked = s[1] == "1";
                    }
                    else
                    if (s.Count() == 2 && s[0] == "Arrows")
                    {
                        if (ArrowsCfg.ArrCfg == null)
                            ArrowsCfg.ArrCfg = new ArrowsCfg();
                        ArrowsCfg ArrCfg = ArrowsCfg.ArrCfg;
                        string[] ss = s[1].Split(';');
                        if (ss.Length >= 5)
                        {
                            ArrCfg.t_Arrow_len.Text = ConvertToDouble(ss[0]).ToString();
                            // The flag string is padded with six spaces so that flags 0-5 can be
                            // read from short values; a space counts as unchecked. Flag 6 drives
                            // the 3D editor's arrows item.
                            string t = ss[1] + "      ";
                            ArrCfg.c_Ortho_only.Checked = t[0] == '1';
                            ArrCfg.c_sec_1.Checked = t[1] == '1';
                            ArrCfg.c_sec_2.Checked = t[2] == '1';
                            ArrCfg.c_sec_3.Checked = t[3] == '1';
                            ArrCfg.c_sec_4.Checked = t[4] == '1';
                            ArrCfg.c_Show_hidden.Checked = t[5] == '1';
                            if (z3D_editor.z3D != null)
                                z3D_editor.z3D.pmArrows.Checked = t[6] == '1';
                            ArrCfg.p_Vis.BackColor = colorFromStr(ss[2]);
                            ArrCfg.p_Hid.BackColor = colorFromStr(ss[3]);
                            ArrCfg.p_Cur.BackColor = colorFromStr(ss[4]);
                        }
                    }
                    else
                        return;
                }
            }

            finally
            {
                sr.Close();
            }

            // Reached only when the loop ends normally, either at end of file or because the form
            // closed. AnT_Invalid is set so the view is redrawn with the loaded state.
            MessageBox.Show(Translator.go("Загрузка завершена!"));
            AnT_Invalid = true;
        }

        /// <summary>
        /// Keys missing from keyTable count as not pressed.
        /// </summary>
        bool IsKeyPressed(Keys k)
        {
            bool v;
            if (keyTable.TryGetValue(k, out v))
                return v;
            return false;
        }

        /// <summary>
        /// Some pixels in the 256x256 thumbnail are pure black even though the image area behind
        /// them contains non-black data. For each such pixel, the first byte is set to 1, so pure
        /// black is kept only where the source is black.
        /// </summary>
        void check_zero(Photography ph, Bitmap bmp)
        {
            unsafe
            {
                Bitmap thumb_bmp = ph.thumb.Bmp(true, false);
                // The locks assume the thumbnail bitmap is at least 256x256 and that Size_pixels
                // does not exceed that. Both images are read as 24bpp, so each pixel is three
                // bytes.
                BitmapData bmp_data1 = thumb_bmp.LockBits(new Rectangle(0, 0, 256, 256), System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                BitmapData bmp_data2 = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

                    for (int i = 0; i < ph.thumb.Size_pixels().Height; i++)
                    {
                        byte* ptr1 = (byte*)bmp_data1.Scan0 + i * bmp_data1.Stride;
                        for (int j = 0; j < ph.thumb.Size_pixels().Width; j++)
                        {
                            if (*ptr1 == 0 && *(ptr1 + 1) == 0 && *(ptr1 + 2) == 0)
                            {
                                // Maps thumbnail pixel (j,i) to a source block that includes a
                                // one-pixel margin before it. For example, with a width of 1024,
                                // j=10 gives X=39 and Width=5, covering columns 39 to 43.
                                Rectangle r = new Rectangle(j * bmp.Width / 256 - 1, i * bmp.Height / 256 - 1, Math.Max(1, bmp.Width / 256) + 1, Math.Max(1, bmp.Height / 256) + 1);
                                if (r.X < 0)
                                {
                                    r.X = 0;
                                    r.Width -= 1;
                                }
                                if (r.Y < 0)
                                {
                                    r.Y = 0;
                                    r.Height -= 1;
                                }
                                // Clamps the block to the image edges. A negative start loses the
                                // margin pixel instead of moving the block.
                                if (!(r.Right < bmp.Width))
                                {
                                    r.Width = bmp.Width - r.X;
                                }
                                if (!(r.Bottom < bmp.Height))
                                {
                                    r.Height = bmp.Height - r.Y;
                                }
                                // The scan stops at the first non-zero byte it finds. In that case
                                // the thumbnail pixel's first byte, blue in 24bpp order, is set to
                                // 1.
                                bool isZero = true;
                                for (int i2 = r.Y; i2 < r.Y + r.Height && isZero; i2++)
                                {
                                    byte* ptr2 = (byte*)bmp_data2.Scan0 + bmp_data2.Stride * i2 + 3 * r.X;
                                    for (int j2 = 0; j2 < r.Width; j2++)
                                    {
                                        if (*ptr2 != 0 || *(ptr2 + 1) != 0 || *(ptr2 + 2) != 0)
                                        {
                                            isZero = false;
                                            break;
                                        }
                                        ptr2 += 3;
                                    }
                                }
                                if (!isZero)
                                    *ptr1 = 1;
                            }
                            ptr1 += 3;
                        }
                    }
                    bmp.UnlockBits(bmp_data2);

                    // The thumbnail lock is released through a second Bmp call, so that call has
                    // to return the same bitmap that was locked above.
                    ph.thumb.Bmp(false, true).UnlockBits(bmp_data1);
            }
        }
        /// <summary>
        /// Returns a contrast-stretched copy and leaves the input bitmap unchanged.
        /// </summary>
        unsafe Bitmap high_contrast(Bitmap bmp)
        {
            Bitmap bmp1 = new Bitmap(bmp);
            BitmapData bmp_data = bmp1.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                long[] sum = new long[3];
                long[] sum2 = new long[3];
                for (int i = 0; i < bmp.Height; i++)
                {
                    byte* ptr = (byte*)bmp_data.Scan0 + i * bmp_data.Stride;
                    for (int j = 0; j < bmp.Width; j++)
                    {
                        for (int c = 0; c < 3; c++, ptr++)
                        {
                            // A weighted mean is taken per channel. Levels below 155 have weight
                            // 10, and brighter levels add 1 for each 10 steps above 155. For
                            // example, one pixel at 100 (weight 10) and one at 255 (weight 20)
                            // give (1000+5100)/30 = 203.
                            int w = *ptr < 155 ? 10 : 10 + (*ptr - 155) / 10;
                            if (w < 0)
                                w = 0;
                            sum[c] += *ptr * w;
                            sum2[c] += w;
                        }
                    }
                }

                sum[0] /= sum2[0];
                sum[1] /= sum2[1];
                sum[2] /= sum2[2];
                double k1 = 2, k2 = 2;

                // Builds a lookup table for each channel that moves each level twice as far from
                // that channel's mean, clamped to 0..255. With a mean of 120, level 100 becomes
                // 80, 180 becomes 240 and 199 becomes 255.
                byte[,] pr = new byte[256, 3];
                for (int i0 = 0; i0 < 256; i0++)
                {
                    for (int i1 = 0; i1 < 3; i1++)
                    {
                        int delta = (int)(i0 - sum[i1]);
                        int level = (int)(sum[i1] + (i0 % 2 == 0 ? k1 : k2) * delta);
                        if (level < 0)
                            level = 0;
                        if (!(level < 255))
                            level = 255;
                        pr[i0, i1] = (byte)level;
                        // Levels of 200 and above are left unchanged. With a mean of 120, level
                        // 210 stays 210.
                        if (!(i0 < 200))
                            pr[i0, i1] = (byte)i0;
                    }
                }

                // The second pass rewrites every byte through the table, and channel c follows the
                // memory byte order.
                for (int i = 0; i < bmp.Height; i++)
                {
                    byte* ptr = (byte*)bmp_data.Scan0 + i * bmp_data.Stride;
                    for (int j = 0; j < bmp.Width; j++)
                    {
                        for (int c = 0; c < 3; c++, ptr++)
                        {
                            *ptr = pr[*ptr, c];
                        }
                    }
                }
            }
            finally
            {
                // Unlocking in finally releases the bits even if a pass throws.
                bmp1.UnlockBits(bmp_data);
            }

            return bmp1;
        }
    }
}
