/*
 * Keeps a list of common points, each tying two photos of a panorama to one stored rotation per
 * photo, shows them in a ListView and draws them with OpenGL. Creating a point pairs the current
 * photo with a nearby visible one. For each of the two photos it records the rotation between the
 * current camera and that photo as an axis and an fov-scaled angle, in the Common_point held in
 * the row's Tag. Rebuilding the panorama starts at the current photo and keeps using points that
 * link a restored photo to an unrestored one to set the unrestored photo's RotMatrix. Matrix work
 * is done on the current OpenGL matrix stack, pushed and popped around each use, so it needs a
 * current GL context. Points are saved as ;-separated lines and loaded back by matching file
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Tao.OpenGl;

namespace PanoPhoto
{
    public partial class CommonPts : Form
    {
        public CommonPts()
        {
            InitializeComponent();
        }
        private void b_Clear_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only when there is something to delete, then removes the rows
            // from the last index down.
            if (lvPoints.Items.Count == 0) return;
            if(MessageBox.Show(Translator.go("Удалить все точки?"), Translator.go("Вопрос"), MessageBoxButtons.YesNo) == DialogResult.No) return;
            for (int i = lvPoints.Items.Count - 1; i >= 0; i--)
            {
                lvPoints.Items.RemoveAt(i);
            }
            Form1.F1.AnT_Invalid = true;
        }

        private void lvPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            b_Remove.Enabled = (lvPoints.SelectedItems.Count > 0);
            // The selection changes the marker colours and strokes in Draw_points, so the
            // AnT_Invalid flag is raised here too.
            Form1.F1.AnT_Invalid = true;
        }

        /// <summary>
        /// Runs only with a selection, because b_Remove is enabled only while an item is selected.
        /// After removing index idx, the row that slid into idx is selected, or the new last row if
        /// the last one was removed. For example, removing index 4 of 5 rows selects index 3, and
        /// removing the only row selects nothing.
        /// </summary>
        private void b_Remove_Click(object sender, EventArgs e)
        {
            int idx = lvPoints.SelectedIndices[0];
            lvPoints.Items.RemoveAt(idx);
            if (idx < lvPoints.Items.Count)
                lvPoints.Items[idx].Selected = true;
            else if (idx - 1 < lvPoints.Items.Count && idx > 0)
                lvPoints.Items[idx - 1].Selected = true;
            renumber_points();
            Form1.F1.AnT_Invalid = true;
        }
        /// <summary>
        /// Static instance of this form; b_Make_pano_Click checks its list for points.
        /// </summary>
        public static CommonPts CPts = null;
        /// <summary>
        /// Rewrites the first column as 1-based positions. This is needed after every insert,
        /// removal or move, because the number is plain text and is not derived from the index.
        /// </summary>
        public void renumber_points()
        {
            for (int i = 0; i < lvPoints.Items.Count; i++)
                lvPoints.Items[i].Text = (i + 1).ToString();
        }
        public void Delete_orphan_points()
        {
            bool changed = false;
            // Walks backwards so that RemoveAt does not shift rows still to be checked. A point is
            // dropped when either of its photos is no longer found by reference in Form1.F1.photo.
            for (int i = lvPoints.Items.Count - 1; i >= 0; i--)
            {
                Common_point cp = (Common_point)lvPoints.Items[i].Tag;
                int p1 = Form1.F1.photo.IndexOf(cp.Photo1);
                int p2 = Form1.F1.photo.IndexOf(cp.Photo2);
                if (p1 < 0 || p2 < 0)
                {
                    lvPoints.Items.RemoveAt(i);        // Delete item if it hasn't 1 photo
                    changed = true;
                }
            }
            if (changed) { renumber_points(); Form1.F1.AnT_Invalid = true; }
        }

        private void b_Create_Click(object sender, EventArgs e)
        {
            if (Form1.F1.curPhoto < 0)
            {
                MessageBox.Show(Translator.go("Ошибка создания общей точки: нет текущей фотографии"));
                return;
            }
            int id2 = Form1.F1.curPhoto;
            int id1 = -1;
            // Looks for the nearest visible photo before the current one to act as the first photo
            // of the pair.
            for (int i = id2 - 1; i >= 0; i--)
            {
                if (!Form1.F1.photo[i].Hidden)
                {
                    id1 = i;
                    break;
                }
            }
            if (id1 < 0)
            {                   // No left photo
                // Falls back to the last visible photo after the current one, scanning from the
                // end. For example, with five photos, current index 0 and index 4 hidden, id1
                // becomes 3.
                for (int i = Form1.F1.photo.Count - 1; i > id2; i--)
                {                    
                    if (!Form1.F1.photo[i].Hidden)
                    {       // No left photo, but there are right ones
                        id1 = i;
                        break;
                    }
                }
            }
            if (id1 < 0)
            {
                MessageBox.Show(Translator.go("Ошибка создания общей точки: нет видимой предыдущей фотографии"));
                return;                
            }

            Common_point cp = new Common_point();
            cp.Photo1 = Form1.F1.photo[id1];
            cp.Photo2 = Form1.F1.photo[id2];
            // fix_rotation must run before restore_rotation, because restore_rotation reads
            // RotMatrix through cam_coords_in_photo. Index 0 of Axis_rot and Angle_rot belongs to
            // Photo1 and index 1 to Photo2.
            fix_rotation(id1);                                               // Make Rotation matrices accurate
            fix_rotation(id2);

            restore_rotation(id1, ref cp.Axis_rot[0], ref cp.Angle_rot[0]);       // Restore current rotation angle
            restore_rotation(id2, ref cp.Axis_rot[1], ref cp.Angle_rot[1]);

            // The label is a 1-based position. The photo columns show the 1-based photo index and
            // the file name without its folder.
            ListViewItem lvi = new ListViewItem((lvPoints.Items.Count + 1).ToString());     // Create a new point
            lvi.Tag = cp;
            lvi.SubItems.Add((id1 + 1).ToString() + " - " + Path.GetFileName(cp.Photo1.FileName));
            lvi.SubItems.Add((id2 + 1).ToString() + " - " + Path.GetFileName(cp.Photo2.FileName));

            if (lvPoints.SelectedIndices.Count > 0)
            {
                // Trace: with five rows and index 2 selected, where is 2, so the new row goes to
                // index 2 and the selected row moves to 3. With index 4, the last row, selected,
                // where is 5 and the row is appended.
                int shift = (lvPoints.SelectedIndices[0] == lvPoints.Items.Count - 1) ? 1 : 0;      // When the last point is selected, insert after it
                int where = lvPoints.SelectedIndices[0] + shift;
                if (where >= lvPoints.Items.Count) lvPoints.Items.Add(lvi); else lvPoints.Items.Insert(where, lvi);          // Insert after selected line
                renumber_points();
                lvi.Selected = true;
            }
            else
            {
                lvPoints.Items.Add(lvi);
                lvi.Selected = true;
            }
            lvPoints.EnsureVisible(lvi.Index);
            Form1.F1.AnT_Invalid = true;
        }
        void restore_rotation(int photo_idx, ref Form1.Point3D axis, ref double angle)
        {
            double[] RotMatrix = cam_coords_in_photo(photo_idx);
            rotation_from_matrix(photo_idx, ref axis, ref angle, RotMatrix);
        }
        /// <summary>
        /// Turns a 4x4 column-major rotation matrix into an axis and an angle. The cosine is (trace
        /// - 1) / 2 of the upper-left 3x3, clamped to 0 or 180 degrees outside [-1, 1]. The axis
        /// comes from the off-diagonal differences times 1 / (2 sin angle). The angle is then
        /// stored scaled by 45 / fov of the given photo, and callers multiply it by fov / 45 before
        /// rotating. For the identity matrix, q = 3, the angle is 0, k = 1 and the axis is (0, 0,
        /// 0), so the zero-length branch sets axis (0, 0, 1) and angle 0.
        /// </summary>
        static void rotation_from_matrix(int photo_idx, ref Form1.Point3D axis, ref double angle, double[] M)
        {
            double q = M[0] + M[5] + M[10];
            double ar = (q - 1) / 2;
            if (ar >= 1) angle = 0;
            else if (ar <= -1) angle = 180;
            else angle = Math.Acos(ar) * 180 / Math.PI;
            double k = (Math.Abs(angle) < 0.000001) ? 1 : 1 / (2 * Math.Sin(angle / 180 * Math.PI));
            axis = new Form1.Point3D(k * (M[6] - M[9]), k * (M[8] - M[2]), k * (M[1] - M[4]));
            // Example: 30 degrees with fov 90 is stored as 15, and with fov 45 it stays 30.
            angle = 45 * angle / Form1.F1.photo[photo_idx].fov;
            double l = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
            if (l > 0) axis = new Form1.Point3D(axis.X / l, axis.Y / l, axis.Z / l);
            else { axis = new Form1.Point3D(0, 0, 1); angle = 0; }          // ось нулевой длины - поворота нет
        }
        /// <summary>
        /// Rebuilds ph.RotMatrix from its own axis-angle decomposition through glRotated, so the
        /// stored matrix becomes a rotation produced fresh by OpenGL. The fov / 45 factor undoes
        /// the scaling applied in rotation_from_matrix, and a zero angle leaves the identity. The
        /// push and pop keep the caller's current matrix.
        /// </summary>
        void fix_rotation(int photo_idx)
        {
            Form1.Photography ph = Form1.F1.photo[photo_idx];
            Form1.Point3D axis = new Form1.Point3D();
            double angle = 0;
            rotation_from_matrix(photo_idx, ref axis, ref angle, ph.RotMatrix);
            Gl.glPushMatrix();
            Gl.glLoadIdentity();
            if (Math.Abs(angle) > 0.000001f)
                Gl.glRotated(angle * ph.fov / 45, axis.X, axis.Y, axis.Z);

            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, ph.RotMatrix);
            Gl.glPopMatrix();
        }
        /// <summary>
        /// Multiplies the transposed photo matrix P and the transposed camera Rot C into identity,
        /// giving Pᵀ·Cᵀ = (C·P)ᵀ. For pure rotations this is the inverse of C·P.
        /// </summary>
        double[] cam_coords_in_photo(int photo_idx)
        {
            Gl.glPushMatrix();
            Gl.glLoadIdentity();
            //----------------    Resulting Rotation Matrices
            double[] rot = transpose(Form1.F1.photo[photo_idx].RotMatrix);
            Gl.glMultMatrixd(rot);
            rot = transpose(Form1.F1.Cam[Form1.F1.cur_cam].Rot);
            Gl.glMultMatrixd(rot);
            double[] m = new double[16];
            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, m);
            Gl.glPopMatrix();
            return m;
        }
        /// <summary>
        /// Returns a new array with only the upper-left 3x3 block transposed. Indices 3, 7, 11 and
        /// 12 to 15 are copied unchanged, and the input array is not modified.
        /// </summary>
        public double[] transpose(double[] rot)
        {
            double[] m = new double[16];
            for (int i = 0; i < 16; i++) m[i] = rot[i];
            m[1] = rot[4]; m[4] = rot[1];
            m[2] = rot[8]; m[8] = rot[2];
            m[6] = rot[9]; m[9] = rot[6];
            return m;
        }
        /// <summary>
        /// Draws each point as an X marker in Photo1's frame and a + marker in Photo2's frame, both
        /// at z = -10. Each marker is placed after applying the photo's RotMatrix and the stored
        /// rotation re-scaled by fov / 45. A point is skipped only when both of its photos are
        /// hidden. Only the line width is reset at the end; the depth test, texturing and polygon
        /// mode stay as set here.
        /// </summary>
        public void Draw_points()
        {
            if (lvPoints.Items.Count == 0) return;

            Gl.glDisable(Gl.GL_DEPTH_TEST);
            Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_LINE);

            Gl.glDisable(Gl.GL_TEXTURE_2D);
            Gl.glLineWidth(2);
            foreach (ListViewItem lvi in lvPoints.Items)
            {
                Common_point cp = (Common_point)lvi.Tag;
                if (cp.Photo1.Hidden && cp.Photo2.Hidden) continue;
                if (lvi.Selected) Gl.glColor4d(1, 0.45, 0.8, 1.0f);
                else Gl.glColor4d(0.3, 0, 0.8, 1.0f);
                Gl.glPushMatrix();
                Gl.glMultMatrixd(cp.Photo1.RotMatrix);
                Gl.glRotated(cp.Angle_rot[0] * cp.Photo1.fov / 45, cp.Axis_rot[0].X, cp.Axis_rot[0].Y, cp.Axis_rot[0].Z);
                Gl.glBegin(Gl.GL_LINES);
                double sr = 0.1;
                // With sr = 0.1, srq = sqrt(0.1) / 2 ≈ 0.158, so the arms of the + reach slightly
                // further than the corners of the X.
                double srq = Math.Sqrt(sr) / 2;
                Gl.glVertex3d(-sr, -sr, -10);
                Gl.glVertex3d(sr, sr, -10);
                Gl.glVertex3d(-sr, sr, -10);
                Gl.glVertex3d(sr, -sr, -10);
                // For a selected point, four extra segments run along the left side: from (0, srq)
                // to the upper-left corner, to (-srq, 0), to the lower-left corner and to (0,
                // -srq).
                if (lvi.Selected)
                {
                    Gl.glVertex3d(0, +srq, -10);
                    Gl.glVertex3d(-sr, sr, -10);
                    Gl.glVertex3d(-sr, sr, -10);
                    Gl.glVertex3d(-srq, 0, -10);
                    Gl.glVertex3d(-srq, 0, -10);
                    Gl.glVertex3d(-sr, -sr, -10);
                    Gl.glVertex3d(-sr, -sr, -10);
                    Gl.glVertex3d(0, -srq, -10);
                }
                Gl.glEnd();
                Gl.glPopMatrix();

                if (lvi.Selected) Gl.glColor4d(0.3, 0.5, 0.8, 1.0f);
                else Gl.glColor4d(0, 0.75f, 1, 1.0f);

                Gl.glPushMatrix();
                Gl.glMultMatrixd(cp.Photo2.RotMatrix);
                Gl.glRotated(cp.Angle_rot[1] * cp.Photo2.fov / 45, cp.Axis_rot[1].X, cp.Axis_rot[1].Y, cp.Axis_rot[1].Z);
                Gl.glBegin(Gl.GL_LINES);
                Gl.glVertex3d(-srq, 0, -10);
                Gl.glVertex3d(+srq, 0, -10);
                Gl.glVertex3d(0, +srq, -10);
                Gl.glVertex3d(0, -srq, -10);
                // This mirrors the X's extra strokes on the right side, linking (0, -srq), the
                // lower-right corner, (srq, 0), the upper-right corner and (0, srq).
                if (lvi.Selected)
                {
                    Gl.glVertex3d(0, -srq, -10);
                    Gl.glVertex3d(+sr, -sr, -10);
                    Gl.glVertex3d(+sr, -sr, -10);
                    Gl.glVertex3d(srq, 0, -10);
                    Gl.glVertex3d(srq, 0, -10);
                    Gl.glVertex3d(+sr, +sr, -10);
                    Gl.glVertex3d(+sr, +sr, -10);
                    Gl.glVertex3d(0, +srq, -10);
                }
                Gl.glEnd();
                Gl.glPopMatrix();
            }
            Gl.glLineWidth(1);
        }
        private void c_Show_CheckedChanged(object sender, EventArgs e)
        {
            Form1.F1.AnT_Invalid = true;
        }

        /// <summary>
        /// Writes one line per point in list order: "CPt=", the two file names without folders,
        /// then the angle and the axis x, y and z for Photo1, and the same four values for Photo2.
        /// Numbers are written with ToString, which uses the current culture.
        /// </summary>
        public void Save_points(StreamWriter sw)
        {
            foreach (ListViewItem lvi in lvPoints.Items)
            {
                Common_point cp = (Common_point)lvi.Tag;
                string st = "CPt=" + Path.GetFileName(cp.Photo1.FileName) + ";" + Path.GetFileName(cp.Photo2.FileName) + ";" + cp.Angle_rot[0].ToString() + ";" + cp.Axis_rot[0].X.ToString() + ";" + cp.Axis_rot[0].Y.ToString() + ";" + cp.Axis_rot[0].Z.ToString() + ";"
                    + cp.Angle_rot[1].ToString() + ";" + cp.Axis_rot[1].X.ToString() + ";" + cp.Axis_rot[1].Y.ToString() + ";" + cp.Axis_rot[1].Z.ToString();
                sw.WriteLine(st);
            }
        }
        /// <summary>
        /// Expects the fields without the "CPt=" prefix, because sl[0] is matched directly against
        /// file names. A row is added only when both names match a photo and at least ten fields
        /// are present; otherwise the line is ignored. The row number is Count + 1, so rows keep
        /// the order they have in the file.
        /// </summary>
        public void Load_point(string text)
        {
            string[] sl = text.Split(new char[]{';'});
            int p1 = Find_photo(sl[0]);
            int p2 = Find_photo(sl[1]);
            if (p1 >= 0 && p2 >= 0 && sl.Count()>=10)
            {
                ListViewItem lvi = new ListViewItem((lvPoints.Items.Count + 1).ToString());
                lvi.SubItems.Add((p1 + 1).ToString() + " - " + sl[0]);
                lvi.SubItems.Add((p2 + 1).ToString() + " - " + sl[1]);
                lvPoints.Items.Add(lvi);
                Common_point cp = new Common_point();
                cp.Photo1 = Form1.F1.photo[p1];
                cp.Photo2 = Form1.F1.photo[p2];
                lvi.Tag = cp;
                cp.Angle_rot[0] = Form1.ConvertToDouble(sl[2]);
                cp.Axis_rot[0] = new Form1.Point3D(Form1.ConvertToDouble(sl[3]), Form1.ConvertToDouble(sl[4]), Form1.ConvertToDouble(sl[5]));
                cp.Angle_rot[1] = Form1.ConvertToDouble(sl[6]);
                cp.Axis_rot[1] = new Form1.Point3D(Form1.ConvertToDouble(sl[7]), Form1.ConvertToDouble(sl[8]), Form1.ConvertToDouble(sl[9]));
            }
        }
        /// <summary>
        /// Compares file names only, without folders, and returns the first match. Two photos with
        /// the same name in different folders therefore resolve to the lower index. Returns -1 when
        /// nothing matches.
        /// </summary>
        int Find_photo(string fileName)
        {
            for (int i = 0; i < Form1.F1.photo.Count; i++)
            {
                if (Path.GetFileName(Form1.F1.photo[i].FileName) == fileName) return i;
            }
            return -1;
        }
        /// <summary>
        /// Matches by reference against either photo of a point and keeps list order.
        /// </summary>
        List<Common_point> Find_points_of_photo(Form1.Photography Ph)
        {
            List<Common_point> lcp = new List<Common_point>();
            foreach (ListViewItem lvi in lvPoints.Items)
            {
                Common_point cp = (Common_point)lvi.Tag;
                if (cp.Photo1 == Ph || cp.Photo2 == Ph) lcp.Add(cp);
            }
            return lcp;
        }
        /// <summary>
        /// Index 0 of Angle_rot and Axis_rot belongs to Photo1 and index 1 to Photo2, with angles
        /// scaled by 45 / fov. temp_index holds the row's list number only while a panorama is
        /// being rebuilt, for the report.
        /// </summary>
        public class Common_point
        {
            public int temp_index = 0;
            public Form1.Photography Photo1 = null;
            public Form1.Photography Photo2 = null;
            public double[] Angle_rot = new double[2];
            public Form1.Point3D[] Axis_rot = new Form1.Point3D[2]; 
        }

        /// <summary>
        /// Restored starts with the current photo and Not_restored holds all the others. Each pass
        /// uses one point linking a restored photo to an unrestored one, sets the unrestored
        /// photo's RotMatrix and moves that photo to Restored. The loop stops when no points or no
        /// unrestored photos remain, or when no point qualifies.
        /// </summary>
        private void b_Make_pano_Click(object sender, EventArgs e)
        {
            int Cur_phot = Form1.F1.curPhoto;
            if (Cur_phot < 0)
            {
                MessageBox.Show(Translator.go("Не выделена фотография, с которой начинать построение!"));
                return;
            }
            // The check uses the list of the static CPts instance.
            if ((CPts == null) || (CPts.lvPoints.Items.Count == 0))
            {
                MessageBox.Show(Translator.go("Нет общих точек!"));
                return;
            }
            List<Common_point> St_cp = Find_points_of_photo(Form1.F1.photo[Cur_phot]);
            if (St_cp.Count == 0)
            {
                MessageBox.Show(Translator.go("Выделенное фото не имеет общих точек с другими фотографиями!"));
                return;
            }
            List<Form1.Photography> Restored = new List<Form1.Photography>();
            Restored.Add(Form1.F1.photo[Cur_phot]);
            List<Form1.Photography> Not_restored = new List<Form1.Photography>();
            foreach (Form1.Photography p in Form1.F1.photo)
                if (p != Restored[0]) Not_restored.Add(p);
            //-----------------------------------------------------
            List<Common_point> All_cps = new List<Common_point>();
            foreach (ListViewItem lvi in lvPoints.Items)
            {
                Common_point cp = (Common_point)lvi.Tag;
                // Records the row's displayed number so that unused points can be named in the
                // report.
                cp.temp_index = (int)Form1.ConvertToDouble(lvi.Text);
                All_cps.Add(cp);
            }
            int cnt_points=0;
            int cnt_photos=0;
            string photo_list = "";
            //-------------------------------------------------------------------------
            int counter = 1;
            // Mode indices from cbox_How_to: 2 and 5 turn off use_right, 1 and 4 turn off
            // use_left, and any other index keeps both.
            bool use_right = !( (cbox_How_to.SelectedIndex == 2) || (cbox_How_to.SelectedIndex == 5));
            bool use_left = !( (cbox_How_to.SelectedIndex == 1) || (cbox_How_to.SelectedIndex == 4));
            while ((All_cps.Count > 0) && (Not_restored.Count>0) && (counter>0))
            {
                counter = 0;
                Common_point cp=null;
                // Выбираем такую точку, которая может быть самой левой по схеме
                foreach ( Common_point cp2 in All_cps )
                {
                    // Under C# precedence, cp2 qualifies when exactly one of its photos is
                    // restored and either use_right holds with Photo1 restored or use_left holds
                    // with Photo2 restored. Each later match overwrites cp, so the last qualifying
                    // point in list order is the one used.
                    if (Restored.IndexOf(cp2.Photo1) >= 0 == Restored.IndexOf(cp2.Photo2) < 0)
                        if (((cp==null)
                            || (Restored.IndexOf(cp2.Photo1) >= 0) 
                            || ( (cbox_How_to.SelectedIndex == 0) && (Restored.IndexOf(cp2.Photo2) >= 0) ))
                            && (use_right && (Restored.IndexOf(cp2.Photo1) >= 0))
                            || (use_left && (Restored.IndexOf(cp2.Photo2) >= 0)))
                            cp = cp2;
                }
                if (cp == null) break;
                // The flag tells whether the restored side is Photo2, so the rotation is carried
                // from the restored photo to the other one.
                if (Restore_pano_2photos(cp, Restored.IndexOf(cp.Photo2) >= 0))
                {
                    counter++;
                    cnt_points++;
                    cnt_photos++;
                    All_cps.Remove(cp);
                    Not_restored.Remove(cp.Photo1);
                    Not_restored.Remove(cp.Photo2);
                    if (Restored.IndexOf(cp.Photo1) < 0) Restored.Add(cp.Photo1);
                    if (Restored.IndexOf(cp.Photo2) < 0) Restored.Add(cp.Photo2);
                    // Prefixing "\r\n" lets the first entry match and keeps names whole. For
                    // example, with photo_list "ab.jpg\r\n", the name "b.jpg" searches for
                    // "\r\nb.jpg\r\n" in "\r\nab.jpg\r\n", finds nothing and is added.
                    if (("\r\n" + photo_list).IndexOf("\r\n" + Path.GetFileName(cp.Photo1.FileName) + "\r\n") < 0)
                                    photo_list = photo_list + Path.GetFileName(cp.Photo1.FileName) + "\r\n";
                                if (("\r\n" + photo_list).IndexOf("\r\n" + Path.GetFileName(cp.Photo2.FileName) + "\r\n") < 0)
                                    photo_list = photo_list + Path.GetFileName(cp.Photo2.FileName) + "\r\n";
                    // Modes 4 and 5 stop after the first restored photo.
                    if (cbox_How_to.SelectedIndex >= 4) break;     // If you do One-by-one
                }
            }
            string report = Translator.go("Перестроено фотографий: ") + cnt_photos.ToString() + " " + Translator.go("(задействовано общих точек: ") + cnt_points.ToString() + ")";
            if (Not_restored.Count > 0) report = report + "\r\n" + Translator.go("Не затронуто фотографий: ") + Not_restored.Count.ToString();
            if (All_cps.Count > 0)
            {
                report = report + "\r\n" + Translator.go("Не использовано точек: ") + All_cps.Count.ToString() + " " + Translator.go("(с номерами: ");
                foreach (Common_point cp in All_cps)
                    report = report + cp.temp_index.ToString() + ", ";
                // Removes the trailing ", " left by the loop.
                report = report.Substring(0, report.Length - 2) + ")";
            }
            report = report + "\r\n" + photo_list;
            Form1.F1.AnT_Invalid = true;
            Form1.F1.Accum_valid = -1;
            // The counters and the report text are built in every case, but the report is shown
            // only when c_Report is checked.
            if (c_Report.Checked) MessageBox.Show(report);
        }
        /// <summary>
        /// Sets the other photo's RotMatrix to Cur·R(current angle)·R(-other angle). After that,
        /// Draw_points puts this point's marker for the other photo in the same direction as the
        /// marker of the restored photo. Each angle is re-scaled by its own photo's fov / 45. The
        /// method always returns true.
        /// </summary>
        bool Restore_pano_2photos(Common_point Cp1, bool From_photo_2)
        {
            Form1.Photography Cur_Phot = From_photo_2 ? Cp1.Photo2 : Cp1.Photo1;
            Form1.Photography Nxt_Phot = From_photo_2 ? Cp1.Photo1 : Cp1.Photo2;
            int A1 = From_photo_2 ? 1 : 0;
            int A2 = From_photo_2 ? 0 : 1;
            Gl.glPushMatrix();
            Gl.glLoadMatrixd(Cur_Phot.RotMatrix);
            Gl.glRotated(Cp1.Angle_rot[A1] * Cur_Phot.fov / 45, Cp1.Axis_rot[A1].X, Cp1.Axis_rot[A1].Y, Cp1.Axis_rot[A1].Z);
            Gl.glRotated(-Cp1.Angle_rot[A2] * Nxt_Phot.fov / 45, Cp1.Axis_rot[A2].X, Cp1.Axis_rot[A2].Y, Cp1.Axis_rot[A2].Z);

            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, Nxt_Phot.RotMatrix);
            Gl.glPopMatrix();
            return true;
        }

        /// <summary>
        /// Builds Photo1's frame with the point's stored rotation and passes it through
        /// Form1.F1.Transpose into the current camera's Rot. It then makes Photo1 the current
        /// photo.
        /// </summary>
        private void lvPoints_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvPoints.SelectedItems.Count == 0) return;
            Common_point cp = (Common_point)(lvPoints.SelectedItems[0].Tag);
            double[] RotMatrix = new double[16];
            Gl.glPushMatrix();
            Gl.glLoadIdentity();
            Gl.glMultMatrixd(cp.Photo1.RotMatrix);
            Gl.glRotated(cp.Angle_rot[0] * cp.Photo1.fov/45, cp.Axis_rot[0].X, cp.Axis_rot[0].Y, cp.Axis_rot[0].Z);
            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, RotMatrix);
            Gl.glPopMatrix();
            Form1.F1.Cam[Form1.F1.cur_cam].Rot = Form1.F1.Transpose(RotMatrix);
            Form1.F1.AnT_Invalid = true;
            Form1.F1.curPhoto = Form1.F1.photo.IndexOf(cp.Photo1);
        }

        /// <summary>
        /// Removing the item clears its selection, so it is selected again after being reinserted
        /// at idx - 1. The top row does not move.
        /// </summary>
        private void up_Click(object sender, EventArgs e)
        {
            if (lvPoints.SelectedItems.Count == 0) return;
            int idx = lvPoints.SelectedIndices[0];
            if (idx == 0) return;
            ListViewItem lvi = lvPoints.SelectedItems[0];
            int up_idx = idx-1;
            lvPoints.Items.Remove(lvi);
            lvPoints.Items.Insert(up_idx, lvi);
            renumber_points();
            lvi.Selected = true;
        }

        /// <summary>
        /// Mirrors up_Click: the item is reinserted at idx + 1 and selected again, and the last row
        /// does not move.
        /// </summary>
        private void b_dn_Click(object sender, EventArgs e)
        {
            if (lvPoints.SelectedItems.Count == 0) return;
            int idx = lvPoints.SelectedIndices[0];
            if (idx >= lvPoints.Items.Count-1) return;
            ListViewItem lvi = lvPoints.SelectedItems[0];
            int dn_idx = idx+1;
            lvPoints.Items.Remove(lvi);
                lvPoints.Items.Insert(dn_idx, lvi);
            renumber_points();
            lvi.Selected = true;
        }

        private void CommonPts_Load(object sender, EventArgs e)
        {
            // Mode 0 becomes the default when nothing is selected, so b_Make_pano_Click reads a
            // valid mode index.
            if (cbox_How_to.SelectedIndex < 0)
                cbox_How_to.SelectedIndex = 0;
            Translator.Translate_form(this, "Common points");
        }

        private void CommonPts_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user only hides the window, keeping its points and settings for the
            // next time it is shown. Closes for any other reason go ahead.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            this.Hide();
        }
    }
}
