/*
 * Handles the main form's keyboard commands and turns each key, combined with the Shift, Ctrl or
 * Alt state, into a change of the viewer's shared state. That state includes the photo list and
 * current index, the current camera in Cam[cur_cam], the wire rotation, the undo and redo stacks,
 * the display flags, and the companion windows such as the photo list F2. Most branches change a
 * few fields and leave redrawing to the AnT_Invalid flag that is set at the end of the handler.
 * Branches that change camera or photo geometry also reset Accum_valid to -1. Keys with no case,
 * the Space toggle and a failed file load return early, so they skip that final redraw request.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Tao.OpenGl;
using Tao.Platform.Windows;
using Tao.DevIl;
using Tao.FreeGlut;
using System.Drawing.Imaging;
using System.Linq;


namespace PanoPhoto
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Key handler for the main form; it is also called with a null sender. Shift is read
        /// through Is_SHIFT() rather than from e.Modifiers, so the same checks work for both kinds
        /// of caller.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender == null) AnT.Focus(); // нажата экранная кнопка: Enter/пробел не должны уходить в неё
            // Base angle step in degrees for the bracket rotations. Shift gives a tenth of it, so
            // with Precision 1 one press turns by 1 degree, or by 0.1 with Shift.
            double delta_A = Precision;
            if (Is_SHIFT()) delta_A *= 0.1;
            // Pressing Ctrl on its own runs no command, but execution still reaches the redraw
            // flag at the end of the method.
            if (e.KeyCode != Keys.ControlKey)
            {
                switch (e.KeyCode)
                {
                    // Comma steps back through the photo list and Shift+comma moves the current
                    // photo left in the list.
                    case Keys.Oemcomma:
                        if (Is_SHIFT())
                            MovePhotoLeft();
                        else
                        {
                            // The loop allows at most photo.Count steps, so it ends even when
                            // every photo is hidden. Index 0 wraps to the last photo. With
                            // SkipHidden on, the loop stops at the first visible photo.
                            for (int k = 0; k < photo.Count; k++)
                            {
                                if (--curPhoto < 0) curPhoto = photo.Count - 1;
                                // The range check covers an empty list, where the wrap sets
                                // curPhoto to -1 before any indexing.
                                if (!SkipHidden || (curPhoto < photo.Count && !photo[curPhoto].Hidden)) break;
                            }
                        }
                        // Refreshes the comment display for the newly selected photo.
                        SetShowComment(ShowComment);
                        break;

                    // Period mirrors comma: it steps forward and wraps past the end to 0, and
                    // Shift moves the photo right in the list.
                    case Keys.OemPeriod:
                        if (Is_SHIFT())
                            MovePhotoRight();
                        else
                        {
                            for (int k = 0; k < photo.Count; k++)
                            {
                                if (++curPhoto >= photo.Count) curPhoto = 0;
                                if (!SkipHidden || (curPhoto < photo.Count && !photo[curPhoto].Hidden)) break;
                            }
                        }
                        SetShowComment(ShowComment);
                        break;

                    // Minus enlarges the crop of the side chosen by Side_changing by Step, and
                    // plus shrinks it by the same amount.
                    case Keys.OemMinus:
                    case Keys.Subtract:
                        ChangePhotoSideCut(Step);
                        break;
                    case Keys.Oemplus:
                    case Keys.Add:
                        ChangePhotoSideCut(-Step);
                        break;

                    // Ctrl+D opens the single shared 3D editor window, creating it on first use.
                    // Plain D cycles the camera field of view 40, 60, 15, then back to 40, and any
                    // other value jumps straight to 40.
                    case Keys.D:
                        if (Is_CONTROL())
                        {
                            if (z3D_editor.z3D == null) z3D_editor.z3D = new z3D_editor();
                            z3D_editor.z3D.Show();
                            z3D_editor.z3D.BringToFront();
                        }
                        else
                        {
                            if (Cam[cur_cam].FOV == 40d) Cam[cur_cam].FOV = 60d;
                            else if (Cam[cur_cam].FOV == 60d) Cam[cur_cam].FOV = 15d;
                            else Cam[cur_cam].FOV = 40d;
                        }
                        Accum_valid = -1;
                        break;

                    // Tilde cycles Side_changing through 0 to 3, which is bottom, left, top and
                    // right in the message, and that choice decides which border the minus and
                    // plus keys crop.
                    case Keys.Oemtilde:
                        Side_changing++;
                        if (Side_changing > 3) Side_changing = 0;
                        DoComment(Translator.go("+/- будет менять обрезку")+" "+
                            (Side_changing==0?Translator.go("нижней"):"") +
                            (Side_changing==1?Translator.go("левой"):"") +
                            (Side_changing==2?Translator.go("верхней"):"") +
                            (Side_changing==3?Translator.go("правой"):"")+" "+
                            Translator.go("границы текущей фотографии"), true);
                        break;

                    // The brackets rotate by delta_A degrees, with [ negative and ] positive. Ctrl
                    // rotates the wire overlay and the plain keys roll the current camera.
                    case Keys.OemOpenBrackets:
                    case Keys.OemCloseBrackets:
                        double sign_A = (e.KeyCode == Keys.OemOpenBrackets ? -delta_A : delta_A);
                        if (Is_CONTROL())
                        {
                            // Builds the modelview from the camera rotation, or from the stored
                            // camera 0 rotation when RotWireShift1 is set, times WireRot.
                            // Unprojecting through this matrix therefore gives coordinates in the
                            // wire's own frame.
                            Gl.glPushMatrix();
                            Gl.glLoadIdentity();
                            Gl.glMultMatrixd(RotWireShift1 ? StoredCamRot[0] : Cam[cur_cam].Rot);
                            Gl.glMultMatrixd(WireRot);

                            double[] modelMatrix = new double[16];
                            double[] projMatrix = new double[16];
                            int[] viewport = new int[4];
                            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, modelMatrix);
                            Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, projMatrix);
                            Gl.glGetIntegerv(Gl.GL_VIEWPORT, viewport);

                            Point3D Axis = new Point3D();
                            double Width_AnT = AnT.Width;
                            double Height_AnT = AnT.Height;
                            // In the two-pane split modes, the point at half of the halved width
                            // or height is taken as the view centre.
                            if (split_mode == 1) Height_AnT *= 0.5;
                            if (split_mode == 2) Width_AnT *= 0.5;
                            // Unprojects the centre pixel at window depth 1 (the far plane) to get
                            // the direction the view looks along, expressed in wire coordinates.
                            // This direction becomes the rotation axis.
                            Glu.gluUnProject(Width_AnT * 0.5, Height_AnT * 0.5, 1d, modelMatrix,
                                projMatrix, viewport, out Axis.X, out Axis.Y, out Axis.Z);

                            double len = Math.Sqrt(Sqr(Axis.X) + Sqr(Axis.Y) + Sqr(Axis.Z));
                            // The axis is normalised unless it is almost zero in length; in that
                            // case the raw values are passed to glRotated as they are.
                            if (Math.Abs(len) > 1e-7)
                                Axis = new Point3D(Axis.X / len, Axis.Y / len, Axis.Z / len);

                            // WireRot is post-multiplied by the rotation and read back into the
                            // same array, so the wire turns about the view axis in its own frame.
                            // The push/pop pair restores whatever modelview was active.
                            Gl.glLoadIdentity();
                            Gl.glMultMatrixd(WireRot);
                            Gl.glRotated(sign_A, Axis.X, Axis.Y, Axis.Z);
                            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, WireRot);
                            Gl.glPopMatrix();
                        }
                        else
                        {
                            Gl.glPushMatrix();
                            Gl.glLoadMatrixd(Cam[cur_cam].Rot);
                            // Elements 2, 6 and 10 are the third row of the column-major rotation,
                            // which is the camera's z axis expressed in world coordinates. The
                            // result is a roll about the view direction, written back into
                            // Cam[cur_cam].Rot.
                            Gl.glRotated(sign_A, Cam[cur_cam].Rot[2], Cam[cur_cam].Rot[6], Cam[cur_cam].Rot[10]);
                            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, Cam[cur_cam].Rot);
                            Gl.glPopMatrix();
                            Accum_valid = -1;
                        }
                        break;

                    // Shift+Home jumps to the first photo, in list order, that has the same Group
                    // as the current one. Without Shift only the photo list window is refilled.
                    case Keys.Home:
                        if (photo != null && curPhoto >= 0 && curPhoto < photo.Count && Is_SHIFT())
                        {
                            int group = photo[curPhoto].Group;
                            for (int i = 0; i < photo.Count; i++) if (photo[i].Group == group)
                                {
                                    curPhoto = i;
                                    break;
                                }
                        }
                        if (F2 != null) F2.FillItems();
                        break;

                    // Shift+End does the same, scanning from the end of the list to find the last
                    // photo of the current group.
                    case Keys.End:
                        if (photo != null && curPhoto >= 0 && curPhoto < photo.Count && Is_SHIFT())
                        {
                            int group = photo[curPhoto].Group;
                            for (int i = photo.Count - 1; i >= 0; i--) if (photo[i].Group == group)
                                {
                                    curPhoto = i;
                                    break;
                                }
                        }
                        if (F2 != null) F2.FillItems();
                        break;

                    // Page Down hides every photo and unchecks it in the list, then shows only the
                    // current one. If the current photo is last, the camera turns instead;
                    // otherwise curPhoto moves on to the next photo.
                    case Keys.Next:
                        if (curPhoto >= 0)
                        {
                            for (int i = 0; i < photo.Count; i++)
                            {
                                Photography P = photo[i];
                                if (!P.Hidden)
                                {
                                    // F2 is used here without a null check.
                                    F2.checkedListBox1.SetItemChecked(i, false);
                                    P.Hidden = true;
                                }
                            }
                            photo[curPhoto].Hidden = false;
                            F2.checkedListBox1.SetItemChecked(curPhoto, true);
                            if (curPhoto + 1 >= photo.Count)
                            {
                                photo[curPhoto].Hidden = false;
                                Gl.glPushMatrix();
                                Gl.glLoadMatrixd(Cam[cur_cam].Rot);
                                // With the last photo reached, the camera turns 40 degrees about
                                // the axis in elements 1, 5 and 9, the second row of the
                                // column-major rotation. UpdateCamMovement then syncs the movement
                                // state.
                                Gl.glRotated(40d, Cam[cur_cam].Rot[1], Cam[cur_cam].Rot[5], Cam[cur_cam].Rot[9]);
                                Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, Cam[cur_cam].Rot);
                                Gl.glPopMatrix();
                                UpdateCamMovement();
                                Accum_valid = -1;
                            }
                            else
                            {
                                // After the step, photo[curPhoto - 1] is the one just made visible
                                // and the new current photo keeps Hidden set from the loop above.
                                curPhoto++;
                                if (CommonPts.CPts != null)
                                {
                                    // If the common-points window is open, this selects the first
                                    // point that links the previous photo as Photo1 with the new
                                    // current photo as Photo2. The order of the pair matters for
                                    // the match.
                                    for (int k = 0; k < CommonPts.CPts.lvPoints.Items.Count; k++)
                                    {
                                        CommonPts.Common_point CMP = (CommonPts.Common_point)CommonPts.CPts.lvPoints.Items[k].Tag;
                                        if (CMP.Photo1 == photo[curPhoto - 1] && CMP.Photo2 == photo[curPhoto])
                                        {
                                            CommonPts.CPts.lvPoints.Items[k].Selected = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            SetShowComment(ShowComment);
                        }
                        break;
                    // Page Up uses the same solo step as Page Down, but it always moves back one
                    // photo, wrapping from 0 to the last index. It never turns the camera.
                    case Keys.PageUp:
                        if (curPhoto >= 0)
                        {
                            for (int i = 0; i < photo.Count; i++)
                            {
                                Photography P = photo[i];
                                if (!P.Hidden)
                                {
                                    F2.checkedListBox1.SetItemChecked(i, false);
                                    P.Hidden = true;
                                }
                            }
                            photo[curPhoto].Hidden = false;
                            F2.checkedListBox1.SetItemChecked(curPhoto, true);
                            curPhoto--;
                            if (curPhoto < 0) curPhoto = photo.Count - 1;
                            SetShowComment(ShowComment);
                        }
                        break;

                    // F narrows the camera field of view by 0.5 degrees. The check runs before the
                    // step, so 1.2 becomes 0.7 and then the key stops having an effect.
                    case Keys.F:
                        if (Cam[cur_cam].FOV > 1)
                        {
                            Cam[cur_cam].FOV -= 0.5;
                            Accum_valid = -1;
                        }
                        break;

                    case Keys.G:
                        // Ctrl+G creates the photo list if needed and flips the move-group combo
                        // between index 0 and 1 with modulo 2, then shows the message for the
                        // chosen mode.
                        if (Is_CONTROL())
                        {
                            if (F2 == null) F2 = new PhotoList(F1);
                            F2.comboBox_moveGrp.SelectedIndex = (F2.comboBox_moveGrp.SelectedIndex + 1) % 2;
                            switch (F2.comboBox_moveGrp.SelectedIndex)
                            {
                                case 0: DoComment(Translator.go("Перемещение одного фото"), true); break;
                                case 1: DoComment(Translator.go("Перемещение ГРУППЫ"), true); break;
                                case 2: DoComment(Translator.go("Перемещение ЧЕТНЫХ/НЕЧЕТНЫХ"), true); break;
                                case 3: DoComment(Translator.go("Перемещение ГРУППЫ ОТ ТЕКУЩЕГО ДО КОНЦА"), true); break;
                                case 4: DoComment(Translator.go("Перемещение ГРУППЫ ОТ НАЧАЛА ДО ТЕКУЩЕГО фото"), true); break;
                                case 5: DoComment(Translator.go("Перемещение ВСЕХ фото"), true); break;
                                case 6: DoComment(Translator.go("Перемещение ЗАБЛОКИРОВАНО"), true); break;
                            }
                        }
                        else
                        {
                            // Plain G widens the field of view by 0.5 degrees while it is below
                            // 180. As with F, the check comes before the step.
                            if (Cam[cur_cam].FOV < 180)
                            {
                                Cam[cur_cam].FOV += 0.5;
                                Accum_valid = -1;
                            }
                        }
                        break;

                    case Keys.I:
                        InvertCurrent = !InvertCurrent;
                        DoComment(Translator.go("Инверсия текущей фотографии") + " " + (InvertCurrent ? Translator.go("включена") : Translator.go("выключена")), true);
                        break;

                    case Keys.W:
                        // W toggles the wire display, and Shift+W toggles the ShowWire_d variant
                        // instead.
                        if (Is_SHIFT())
                            ShowWire_d = !ShowWire_d;
                        else
                            ShowWire = !ShowWire;
                        AnT_Invalid = true;
                        break;

                    case Keys.Y:
                        if (Is_SHIFT())
                        {
                            // Shift+Y cycles ShowPlanetGrids through 0, 1 and 2. The message says
                            // "on" for both 1 and 2.
                            ShowPlanetGrids++;
                            if (ShowPlanetGrids > 2) ShowPlanetGrids = 0;
                            DoComment(Translator.go("Отображение градусной сетки планеты") + " " + (ShowPlanetGrids > 0 ? Translator.go("включено") : Translator.go("выключено")), true);
                            AnT_Invalid = true;
                        }
                        else
                        {
                            // Plain Y toggles side cropping. Both branches of Y reset Accum_valid.
                            ShowSidesCutted = !ShowSidesCutted;
                            DoComment(Translator.go("Обрезка границ") + " " + (ShowSidesCutted ? Translator.go("включена") : Translator.go("выключена")), true);
                        }
                        Accum_valid = -1;
                        break;

                    case Keys.N:
                        // N and M step curMipmap down and up inside the range 0 to 3. At either
                        // end the key does nothing and the accumulation stays valid.
                        if (curMipmap > 0)
                        {
                            curMipmap--;
                            Accum_valid = -1;
                        }
                        break;
                    case Keys.M:
                        if (curMipmap < 3)
                        {
                            curMipmap++;
                            Accum_valid = -1;
                        }
                        break;

                    case Keys.J:
                        JumpCurPhoto();
                        break;

                    case Keys.Space:
                        // Space toggles SkipHidden and mirrors it into the list window checkbox.
                        // It returns rather than breaks, so no redraw is requested.
                        SkipHidden = !SkipHidden;
                        if (F2 != null) F2.checkBox1.Checked = SkipHidden;
                        DoComment(Translator.go("Пропуск скрытых") + " " + (SkipHidden ? Translator.go("включен") : Translator.go("выключен")), true);
                        return;
                    case Keys.V:
                        // V collects the indexes of every photo other than the current one: all of
                        // them with Shift, otherwise only those in the current photo's Group. With
                        // no valid current photo and no Shift, the list stays empty.
                        List<int> CFG = new List<int>();
                        bool SHIFT = Is_SHIFT();
                        for (int i = 0; i < photo.Count; i++) if (i != curPhoto && (SHIFT || curPhoto >= 0 && curPhoto < photo.Count && photo[i].Group == photo[curPhoto].Group))
                            {
                                CFG.Add(i);
                            }
                        // Hides entries from the second collected index onward. Without Shift the
                        // last one is excluded as well: with a group at indexes 3, 4, 5 and 6 and
                        // current photo 4, CFG is [3, 5, 6] and only photo 5 is hidden.
                        for (int i = 1; i < (SHIFT?CFG.Count:CFG.Count-1); i++) if (!photo[CFG[i]].Hidden)
                            {
                                photo[CFG[i]].Hidden = true;
                            }
                        CFG.Clear();
                        Accum_valid = -1;
                        if (F2 != null)
                        {
                            // The ignore flag is raised only while the list is refilled and
                            // cleared straight after.
                            F2.ignore_UpdatePhotoVisibility = true;
                            F2.FillItems();
                            F2.ignore_UpdatePhotoVisibility = false;
                        }
                        break;

                    case Keys.B:
                        // Shift+B toggles translucent photo blending, Ctrl+B cycles the crop side
                        // exactly like tilde, and plain B toggles the frames around the photos.
                        if (Is_SHIFT())
                        {
                            Render_blended = !Render_blended;
                            AnT_Invalid = true;
                            DoComment(Translator.go("Полупрозрачность фотографий")+" "+(Render_blended ? Translator.go("включена") : Translator.go("выключена")), true);
                        }
                        else if (Is_CONTROL())
                        {
                            Side_changing++;
                            if (Side_changing > 3) Side_changing = 0;
                            DoComment(Translator.go("+/- будет менять обрезку") + " " +
                                (Side_changing == 0 ? Translator.go("нижней") : "") +
                                (Side_changing == 1 ? Translator.go("левой") : "") +
                                (Side_changing == 2 ? Translator.go("верхней") : "") +
                                (Side_changing == 3 ? Translator.go("правой") : "") + " " +
                                Translator.go("границы текущей фотографии"), true);
                        }
                        else
                        {
                            ShowBorders = !ShowBorders;
                            Accum_valid = -1;
                            // The "off" message adds that the current photo's frame is still
                            // shown.
                            DoComment(Translator.go("Отображение рамок фотографий") + " " + (ShowBorders ? Translator.go("включено") : Translator.go("выключено")+" "+Translator.go("(рамка текущей фотографии показывается всегда)")), true);
                        }
                        break;

                    case Keys.H:
                        if (Is_SHIFT())
                        {
                            // Changing the colour or shape mode of the heights clears the display
                            // list of each loaded LOLA square so that the squares are built again
                            // with the new setting.
                            ShowColorHeights = !ShowColorHeights;
                            foreach (LoadLOLADialog.LOLA_square square_i in HeightsMap) square_i.Clear_display_list();
                            AnT_Invalid = true;
                        }
                        else if (Is_CONTROL())
                        {
                            // Ctrl+H cycles ShowHeightsShape through 0, 1 and 2.
                            ShowHeightsShape++;
                            if (ShowHeightsShape > 2) ShowHeightsShape = 0;
                            foreach (LoadLOLADialog.LOLA_square square_i in HeightsMap) square_i.Clear_display_list();
                            AnT_Invalid = true;
                        }
                        else if (curPhoto >= 0 && curPhoto<photo.Count)
                        {
                            // Plain H toggles the current photo's visibility. The list checkbox is
                            // only updated when that many items exist, and it is set to the
                            // opposite of Hidden.
                            photo[curPhoto].Hidden = !photo[curPhoto].Hidden;
                            if (F2 != null && F2.checkedListBox1.Items.Count > curPhoto)
                            {
                                F2.ignore_UpdatePhotoVisibility = true;
                                F2.checkedListBox1.SetItemChecked(curPhoto, !photo[curPhoto].Hidden);
                                F2.ignore_UpdatePhotoVisibility = false;
                            }
                            AnT_Invalid = true;
                        }
                        break;

                    case Keys.C:
                        // C saves a screenshot as PNG. Shift captures the whole form from its
                        // screen Location; otherwise only the AnT control area is captured,
                        // located through PointToScreen. The bitmap and Graphics objects are
                        // disposed in the finally block on every path.
                        bool wholescreen = Is_SHIFT();
                        Bitmap screen_bmp = new Bitmap(wholescreen ? this.Width : AnT.Width, 
                            wholescreen ? this.Height : AnT.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        Graphics g = Graphics.FromImage(screen_bmp);
                        try
                        {
                            Point screen_loc = wholescreen ? Location : AnT.PointToScreen(new System.Drawing.Point(0, 0));
                            g.CopyFromScreen(screen_loc, new System.Drawing.Point(0, 0),
                                new System.Drawing.Size(wholescreen ? this.Width : AnT.Width,
                                                        wholescreen ? this.Height : AnT.Height));
                            // The target folder comes from the last screenshot file name, then
                            // from the dialog's initial directory, then from the process's current
                            // directory.
                            string dir = saveFileDialog2.FileName == "" ? "" : Path.GetDirectoryName(saveFileDialog2.FileName);
                            if (dir == "") dir = saveFileDialog2.InitialDirectory;
                            if (dir == "" || dir == "\\") dir = Directory.GetCurrentDirectory();

                            // Tries numbers 1 to 999 and saves under the first name that does not
                            // exist yet. If all 999 names are taken, nothing is saved.
                            for (int i_sshot = 1; i_sshot < 1000; i_sshot++)
                            {
                                string i_fn = "";
                                // Whole-form shots are named sshotNNN.png with a three-digit
                                // number, for example sshot001.png.
                                if (wholescreen) i_fn = dir + Path.DirectorySeparatorChar + "sshot" + i_sshot.ToString("D3") + ".png";
                                else
                                {
                                    // Area shots reuse the stem of the last saved name. If the
                                    // stem ends in three digits, that number becomes the starting
                                    // point and the digits are stripped. With view007 the counter
                                    // jumps to 7, view007.png exists, so the next free name found
                                    // is view008.png. An empty last name gives just the number, as
                                    // in 001.png.
                                    i_fn = Path.GetFileNameWithoutExtension(saveFileDialog2.FileName);
                                    if (i_fn.Length >= 3)
                                    {
                                        string numb = i_fn.Substring(i_fn.Length - 3, 3);
                                        if (numb[2] >= '0' && numb[2] <= '9' && numb[1] >= '0' && numb[1] <= '9' && numb[0] >= '0' && numb[0] <= '9')
                                        {
                                            // Three decimal digits are at most 999, so the value
                                            // fits in Int16.
                                            int nn = Convert.ToInt16(numb);
                                            if (nn > i_sshot) i_sshot = nn;
                                            i_fn = i_fn.Substring(0, i_fn.Length - 3);
                                        }
                                    }
                                    i_fn = dir + Path.DirectorySeparatorChar + i_fn + 
                                        i_sshot.ToString("D3") + ".png";
                                }
                                if (!File.Exists(i_fn))
                                {
                                    // Remembers the chosen name in the dialog so that the next
                                    // press continues numbering from it.
                                    saveFileDialog2.InitialDirectory = Path.GetDirectoryName(i_fn);
                                    saveFileDialog2.FileName = i_fn;
                                    // For whole-form shots the save dialog is shown with the free
                                    // name filled in. If it is cancelled, the shot is still
                                    // written to that automatic name. Tag is set to "1" only when
                                    // the user confirms.
                                    if (wholescreen && saveFileDialog2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        i_fn = saveFileDialog2.FileName;
                                        saveFileDialog2.FileName = i_fn;
                                        saveFileDialog2.Tag = "1";
                                        saveFileDialog2.InitialDirectory = Path.GetDirectoryName(i_fn);
                                    }
                                    try
                                    {
                                        // A failed save is reported in a message box, and the
                                        // search loop ends either way.
                                        screen_bmp.Save(i_fn);
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show("Error: " + ex.Message);
                                    }
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            g.Dispose();
                            screen_bmp.Dispose();
                        }
                        break;

                    case Keys.K:
                        // Ctrl+K opens the shared converter window.
                        if (Is_CONTROL())
                        {
                            if (Converter.Converter_form == null) Converter.Converter_form = new Converter();
                            Converter.Converter_form.Show();
                            Converter.Converter_form.BringToFront();
                        }
                        else if (Carcass == null || Carcass.Count == 0 || Is_SHIFT())
                        {
                            LoadCarcass2();
                            if (Karkass_disp_list[0] != 0)
                            {
                                Gl.glDeleteLists(Karkass_disp_list[0], 2);
                                Karkass_disp_list = new int[2];
                            }
                            ShowCarcass = true;
                        }
                        else
                        {
                            // Otherwise K toggles the carcass display and reports the state. Every
                            // K path finishes by calling Visualizy.
                            ShowCarcass = (!ShowCarcass || Is_CONTROL());
                            DoComment(Translator.go("Отображение каркасной карты") + " " + (ShowCarcass ? Translator.go("включено") : Translator.go("выключено")), true);
                        }
                        Visualizy();
                        break;
                    case Keys.U:
                        // Shift+U toggles the Cartesian axes. Plain U toggles the crumpled-square
                        // view and also resets the accumulation.
                        if (Is_SHIFT())
                        {
                            ShowDecartAxes = !ShowDecartAxes;
                            AnT_Invalid = true;
                        }
                        else 
                        {
                            Square_crumpled_view = !Square_crumpled_view;
                            AnT_Invalid = true;
                            Accum_valid = -1;
                        }
                        break;
                    case Keys.T:
                        // Ctrl+T opens the shared sky-lines window and plain T opens the camera
                        // movement window; each form is created on first use and then brought to
                        // the front.
                        if (Is_CONTROL())
                        {
                            if (SkyLines.Sky_Lines_Form == null) SkyLines.Sky_Lines_Form = new SkyLines();
                            SkyLines.Sky_Lines_Form.Show();
                            SkyLines.Sky_Lines_Form.BringToFront();
                        }
                        else
                        {
                            if (CMForm == null) CMForm = new CamMovement();
                            CMForm.Show();
                            CMForm.BringToFront();
                        }
                        break;

                    case Keys.O:
                        if (Is_ALT())
                        {
                            // Alt+O toggles orthographic projection for the current split section
                            // only. The message numbers sections from 1.
                            orthoCams[cur_cam] = !orthoCams[cur_cam];
                            DoComment(Translator.go("Ортогональный вид ") + (orthoCams[cur_cam] ? Translator.go("включен ") : Translator.go("выключен "))+Translator.go("в секции ")+(cur_cam+1), true);
                            AnT_Invalid = true;
                        }
                        else if (F1.Is_CONTROL() && FilterLOLA!=null && ShowHeights)
                        {
                            FilterLOLA.Show();
                            FilterLOLA.BringToFront();
                        }
                        else if (HeightsMap == null || HeightsMap.Count == 0 || Is_SHIFT())
                        {
                            if (LHD == null) LHD = new LoadLOLADialog();
                            if (LHD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                ViewPt_H = Form1.ConvertToDouble(LHD.Height_View.Text);
                                HeightsMap = LHD.LoadedListPoints;
                                min_Height_in_HeightsMap = LHD.min_H;
                                ShowHeights = true;
                                if (FilterLOLA == null) FilterLOLA = new FilterLOLAMeasures();
                                FilterLOLA.textBox_Longitude.Text = LoadKarkasMap.ConvertToDegrees(LoadKarkasMap.ConvertDegrees(LHD.Lon_View.Text));
                                FilterLOLA.textBox_Latitude.Text = LoadKarkasMap.ConvertToDegrees(LoadKarkasMap.ConvertDegrees(LHD.Lat_View.Text));
                            }
                            // The error, colour and opacity options are read from the dialog even
                            // when it was cancelled, so they keep the values the dialog last held.
                            ShowErrorHeights = LHD.checkBox_DiffToHypsoMap.Checked;
                            ShowColorHeights = LHD.checkBox_ShowColorHeights.Checked;
                            LOLA_opacity = (float)Form1.ConvertToDouble(LHD.textBox_opacity.Text);
                            if (FilterLOLA != null)
                            {
                                FilterLOLA.Show();
                                FilterLOLA.BringToFront();
                            }
                        }
                        else
                        {
                            // With heights already loaded, plain O only toggles their display.
                            // Every path through O calls Visualizy.
                            ShowHeights = !ShowHeights;
                            DoComment(Translator.go("Отображение высот LOLA")+" " + (ShowHeights ? Translator.go("включено") : Translator.go("выключено")), true);
                        }
                        Visualizy();
                        break;

                    case Keys.Z:
                        if (Is_SHIFT())
                        {
                            // Shift+Z doubles Step and Shift+X halves it, with checks made before
                            // the change. Starting from a power of two such as 128, Step stays
                            // between 8 and 256: 128 becomes 256, then the key stops.
                            if (Step < 256) Step *= 2;
                            Accum_valid = -1;
                        }
                        else
                            Precision *= 2;
                        break;
                    case Keys.X:
                        if (Is_SHIFT())
                        {
                            if (Step > 8) Step /= 2;
                            Accum_valid = -1;
                        }
                        else
                            Precision /= 2;
                        break;

                    // Ctrl+S saves the window layout. Plain S saves the state, passing whether
                    // Shift is held.
                    case Keys.S:
                        if (Is_CONTROL())
                        {
                            save_Windows_layout();
                        }
                        else SaveState(Is_SHIFT());
                        break;
                    // Ctrl+L restores the window layout. Plain L opens a file: .pan files, with
                    // the extension compared in lower case, are loaded as a saved state and
                    // anything else as a photograph.
                    case Keys.L:
                        if (Is_CONTROL())
                        {
                            load_Windows_layout();
                        }
                        else if (openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            if (F2 == null) F2 = new PhotoList(this);
                            F2.Show();
                            F2.BringToFront();
                            // The list window shows a "loading" title during the load, and the
                            // finally block restores the normal title on both success and failure.
                            F2.Text = Translator.go("Список фотографий - ЗАГРУЖАЕТСЯ. Подождите, пожалуйста");
                            try
                            {
                                if (Path.GetExtension(openFileDialog1.FileName).ToLower() == ".pan") LoadState(openFileDialog1.FileName);
                                else
                                {
                                    LoadPhotography(openFileDialog1.FileName, false);
                                }
                            }
                            catch (Exception ex)
                            {
                                // On failure the user sees the exception text and the method
                                // returns, so the final redraw flag is skipped.
                                MessageBox.Show(Translator.go("Произошло исключение") + ": " + ex.Message + "\n" + Translator.go("Загрузка не выполнена"));
                                return;
                            }
                            finally
                            {
                                F2.Text = Translator.go("Список фотографий");
                            }
                        }
                        break;
                    case Keys.P:
                        // P shows the photo list window, creating it on first use.
                        if (F2 == null) F2 = new PhotoList(this);
                        F2.Show();
                        F2.BringToFront();
                        break;

                    // E widens the current photo's field of view by 0.5 × Precision, or a fifth of
                    // that with Shift. With Precision 1 that is +0.5 or +0.1, capped at 360.
                    // Nothing happens once the value is already 360.
                    case Keys.E:
                        if (curPhoto >= 0 && curPhoto < photo.Count)
                        {
                            for (int i = 0; i < photo.Count; i++)
                            {
                                if (i == curPhoto)
                                {
                                    Photography img = photo[i];
                                    if (img.fov < 360)
                                    {
                                        // Before the change, the photo reference, a copy of its
                                        // rotation matrix and its old fov are pushed onto
                                        // UndoStack so that Escape can restore them. The stack
                                        // keeps the newest 1000 records by dropping the oldest.
                                        UndoInfo C = new UndoInfo();
                                        C.photo = img;
                                        for (int k = 0; k < C.Rot.Length; k++) C.Rot[k] = img.RotMatrix[k];
                                        C.fov = img.fov;
                                        UndoStack.Add(C);
                                        if (UndoStack.Count > 1000) UndoStack.RemoveAt(0);

                                        float k_delta = 1f;
                                        if (Is_SHIFT()) k_delta = 0.2f;
                                        img.fov += 0.5 * Precision * k_delta;
                                        if (img.fov >= 360)
                                            img.fov = 360;
                                        update_curphoto_fov();
                                        Accum_valid = -1;
                                    }
                                    photo[i] = img;
                                }
                            }
                        }
                        break;
                    // R mirrors E: it narrows the field of view by the same step and clamps at
                    // 0.1. Its undo record is identical.
                    case Keys.R:
                        if (curPhoto >= 0 && curPhoto < photo.Count)
                        {
                            for (int i = 0; i < photo.Count; i++)
                            {
                                if (i == curPhoto)
                                {
                                    Photography img = photo[i];
                                    if (img.fov > 0.1)
                                    {
                                        UndoInfo C = new UndoInfo();
                                        C.photo = img;
                                        for (int k = 0; k < C.Rot.Length; k++) C.Rot[k] = img.RotMatrix[k];
                                        C.fov = img.fov;
                                        UndoStack.Add(C);
                                        if (UndoStack.Count > 1000) UndoStack.RemoveAt(0);
                                        float k_delta = Is_SHIFT() ? 0.2f : 1f;
                                        img.fov -= 0.5 * Precision * k_delta;
                                        if (img.fov <= 0.1) img.fov = 0.1;
                                        update_curphoto_fov();
                                        Accum_valid = -1;
                                    }
                                    photo[i] = img;
                                }
                            }
                        }
                        break;
                    case Keys.A:
                        // Ctrl+A toggles use of the accumulator and resets Accum_valid. A without
                        // Ctrl does nothing here.
                        if (Is_CONTROL())
                        {
                            Use_Accum = !Use_Accum;
                            Accum_valid = -1;
                            if (Use_Accum)
                                DoComment(Translator.go("Использование аккумулятора") + " " + Translator.go("включено"), true);
                            else
                                DoComment(Translator.go("Использование аккумулятора") + " " + Translator.go("выключено"), true);
                        }
                        break;
                    case Keys.D0:
                        if (Is_CONTROL())
                        {
                            // Ctrl+Alt+0 resets the wire rotation to the identity after a Yes/No
                            // prompt whose default button is No. Answering No returns with no
                            // redraw.
                            if (Is_ALT())
                            {
                                if (MessageBox.Show(Translator.go("Возвратить сетку в начальное положение?"), Translator.go("Вопрос"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                                    == DialogResult.No) return;
                                WireRot = new double[]{1d, 0d, 0d, 0d,
                                                       0d, 1d, 0d, 0d,
                                                       0d, 0d, 1d, 0d,
                                                       0d, 0d, 0d, 1d};
                                AnT_Invalid = true;
                            }
                            else ShowHideGroup(0);
                        }
                        else
                        {
                            // Plain 0 resets the current camera's orientation to the identity.
                            // Shift also moves the camera back to the origin.
                            Cam[cur_cam].Rot = new double[]{1d, 0d, 0d, 0d,
                                                       0d, 1d, 0d, 0d,
                                                       0d, 0d, 1d, 0d,
                                                       0d, 0d, 0d, 1d};
                            if (Is_SHIFT()) Cam[cur_cam].Pos = new Point3D(0, 0, 0);
                            UpdateCamMovement();
                            AnT_Invalid = true;
                            Accum_valid = -1;
                        }
                        break;
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                        // With Ctrl, digits 1 to 9 toggle the group with that number. With Shift,
                        // they store the camera in slot 0 to 8; plain digits restore from that
                        // slot. For example, 3 means group 3 or slot 2.
                        if (Is_CONTROL())
                        {
                            ShowHideGroup((int)e.KeyCode - (int)Keys.D0);
                            AnT_Invalid = true;
                            Accum_valid = -1;
                        }
                        else
                            if (Is_SHIFT()) StoreCamPos((int)e.KeyCode - (int)Keys.D1);
                            else RestoreCam((int)e.KeyCode - (int)Keys.D1);
                        // UpdateCamMovement runs after each of the three choices, including the
                        // group toggle.
                        UpdateCamMovement();
                        break;

                    case Keys.F1:
                        ShowHelp();
                        break;

                    // Backslash toggles guide overlays of the current photo through the list
                    // window's checkboxes. Ctrl flips the X lines; plain flips the vertical line,
                    // horizontal line and circle, each on its own, so mixed states stay mixed. F2
                    // is not checked for null here.
                    case Keys.OemPipe:
                        if (curPhoto >= 0 && curPhoto < photo.Count)
                        {
                            if (Is_CONTROL())
                            {
                                F2.chk_X_lines.Checked = !F2.chk_X_lines.Checked;
                            }
                            else
                            {
                                F2.chk_V_line.Checked = !F2.chk_V_line.Checked;
                                F2.chk_H_line.Checked = !F2.chk_H_line.Checked;
                                F2.chk_Circle.Checked = !F2.chk_Circle.Checked;
                            }
                            AnT_Invalid = true;
                        }
                        break;
                    // Slash toggles only the vertical guide line.
                    case Keys.OemQuestion:
                        if (curPhoto >= 0 && curPhoto < photo.Count)
                        {
                            F2.chk_V_line.Checked = !F2.chk_V_line.Checked;
                            AnT_Invalid = true;
                        }
                        break;

                    case Keys.Delete:
                        // Delete removes the current photo. When the last one is removed the index
                        // steps back, and it becomes -1 once the list is empty.
                        if (curPhoto >= 0 && curPhoto < photo.Count)
                        {
                            Photography img = photo[curPhoto];
                            photo.RemoveAt(curPhoto);
                            if (curPhoto >= photo.Count) curPhoto--;
                            if (F2 != null)
                            {
                                F2.ignore_UpdatePhotoVisibility = true;
                                F2.FillItems();
                                F2.ignore_UpdatePhotoVisibility = false;
                            }
                            // Common points that referred to the removed photo are pruned.
                            if (CommonPts.CPts != null) CommonPts.CPts.Delete_orphan_points();
                            AnT_Invalid = true;
                            Accum_valid = -1;
                            // Texture and undo references to the photo are removed before its
                            // memory is freed, so no texture or undo record keeps pointing at it.
                            DynamicTexture.remove_all_textures_ref_to_img(img);
                            remove_all_refs_to_photo_in_undo(img);
                            img.Free_mem();
                            img = null;
                            // When no photos remain, DevIL is shut down, the garbage collector is
                            // run, and DevIL is initialised again.
                            if (photo.Count == 0)
                            {
                                Il.ilShutDown();
                                GC.Collect();
                                Il.ilInit();
                            }
                            DoComment(Translator.go("Фотография удалена!"), true);
                        }
                        break;

                    case Keys.Escape:
                        // Shift+Escape is redo and plain Escape is undo; the two branches are
                        // symmetric. Each first snapshots the photo's current rotation and fov,
                        // and those of any sub-records, into a new record, and pushes that
                        // snapshot onto the opposite stack.
                        if (Is_SHIFT())
                        {
                            if (RedoStack.Count > 0)
                            {
                                UndoInfo U = new UndoInfo();
                                UndoInfo r = RedoStack[RedoStack.Count - 1];
                                U.photo = r.photo;
                                for (int i = 0; i < U.Rot.Length; i++) U.Rot[i] = r.photo.RotMatrix[i];
                                U.fov = r.photo.fov;
                                if (r.Sub != null)
                                {
                                    U.Sub = new List<UndoInfo>();
                                    for (int k = 0; k < r.Sub.Count; k++)
                                    {
                                        UndoInfo u = new UndoInfo();
                                        u.photo = r.Sub[k].photo;
                                        for (int i = 0; i < u.Rot.Length; i++) u.Rot[i] = u.photo.RotMatrix[i];
                                        u.fov = u.photo.fov;
                                        U.Sub.Add(u);
                                    }
                                }
                                UndoStack.Add(U);
                                RedoStack.RemoveAt(RedoStack.Count - 1);
                                // Then the popped record's saved rotation and fov are written back
                                // into its photo and into each sub-record's photo.
                                for (int i = 0; i < U.Rot.Length; i++) r.photo.RotMatrix[i] = r.Rot[i];
                                r.photo.fov = r.fov;
                                if (r.Sub != null)
                                {
                                    for (int k = 0; k < r.Sub.Count; k++)
                                    {
                                        for (int i = 0; i < r.Sub[k].Rot.Length; i++) r.Sub[k].photo.RotMatrix[i] = r.Sub[k].Rot[i];
                                        r.Sub[k].photo.fov = r.Sub[k].fov;
                                    }
                                }
                                // The restored photo becomes current. IndexOf gives -1 if it is no
                                // longer in the list.
                                curPhoto = photo.IndexOf(r.photo);
                                SetShowComment(ShowComment);
                                AnT_Invalid = true;
                                Accum_valid = -1;
                            }
                            else DoComment(Translator.go("Список откатов пуст!"), true);
                        }
                        else
                        {
                            if (UndoStack.Count > 0)
                            {
                                UndoInfo U = new UndoInfo();
                                UndoInfo r = UndoStack[UndoStack.Count - 1];
                                U.photo = r.photo;
                                for (int i = 0; i < U.Rot.Length; i++) U.Rot[i] = r.photo.RotMatrix[i];
                                U.fov = r.photo.fov;
                                if (r.Sub != null)
                                {
                                    U.Sub = new List<UndoInfo>();
                                    for (int k = 0; k < r.Sub.Count; k++)
                                    {
                                        UndoInfo u = new UndoInfo();
                                        u.photo = r.Sub[k].photo;
                                        for (int i = 0; i < u.Rot.Length; i++) u.Rot[i] = u.photo.RotMatrix[i];
                                        u.fov = u.photo.fov;
                                        U.Sub.Add(u);
                                    }
                                }
                                RedoStack.Add(U);
                                UndoStack.RemoveAt(UndoStack.Count - 1);
                                for (int i = 0; i < U.Rot.Length; i++) r.photo.RotMatrix[i] = r.Rot[i];
                                r.photo.fov = r.fov;
                                if (r.Sub != null)
                                {
                                    for (int k = 0; k < r.Sub.Count; k++)
                                    {
                                        for (int i = 0; i < r.Sub[k].Rot.Length; i++) r.Sub[k].photo.RotMatrix[i] = r.Sub[k].Rot[i];
                                        r.Sub[k].photo.fov = r.Sub[k].fov;
                                    }
                                }
                                curPhoto = photo.IndexOf(r.photo);
                                SetShowComment(ShowComment);
                                AnT_Invalid = true;
                                Accum_valid = -1;
                            }
                        }
                        break;

                    case Keys.Enter:
                        if (Is_CONTROL())
                        {
                            // Ctrl+Enter cycles split_mode through 0 to 6 and mirrors it into the
                            // list window's combo box. Mode 0 forces camera 0.
                            split_mode = (split_mode + 1) % 7;
                            if (split_mode == 0) cur_cam = 0;
                            if (F2 != null) F2.comboBox_SplitWindow.SelectedIndex = split_mode;
                            AnT_Invalid = true;
                        }
                        else if (split_mode > 0)
                        {
                            // Plain Enter moves to the next camera section: mode 3 cycles four
                            // cameras, modes 4 to 6 cycle three, and modes 1 and 2 switch 0 to 1
                            // and 1 to 0.
                            if (split_mode == 3) cur_cam = (cur_cam + 1) % 4;
                            else if (split_mode >= 4) cur_cam = (cur_cam + 1) % 3;
                            else cur_cam = (1 - cur_cam) % 2;
                            AnT_Invalid = true;
                        }
                        break;

                    default:
                        // Keys without a case return here, with no redraw.
                        return;
                }
            }
            // Every handled command that reaches the end of the switch asks for the view to be
            // redrawn.
            AnT_Invalid = true;
        }
    }
}
