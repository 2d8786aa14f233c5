/*
 * Draws one viewport pane of the panorama scene with OpenGL and writes the window title and text
 * overlays for it. Visualizy_pane sets the projection and camera, then draws in a fixed order:
 * optional axes and planet layers, photos, sun lines, points, wireframes, scene, ray traces,
 * arrows, compass and sky paths, pane borders and text. Because depth testing is off, later layers
 * cover earlier ones. Photos other than the current one are cached in the accumulation buffer
 * between frames, with the form fields Accum_valid and last_curPhoto deciding when that cache is
 * rebuilt. Rotate_Vector turns the active camera's rotation into view angles, and the marker
 * helpers project sun and Earth positions for mission times onto a sphere of radius 100 around the
 * viewer.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Tao.DevIl;
using Tao.OpenGl;
using Tao.Platform.Windows;
using System.Resources;
using System.Drawing.Drawing2D;
using Tao.FreeGlut;

namespace PanoPhoto {
    public partial class Form1 : Form
    {

        /// <summary>
        /// Draws the pane whose index selects Cam[pane] and orthoCams[pane]. Any exception is
        /// caught at the end and reported through DoComment, so a failing step skips the rest of
        /// this pane without reaching the caller.
        /// </summary>
        public void Visualizy_pane(int pane)
        {
            ShowErrors();
            try
            {

                // Kept in form state so that the index of the pane being drawn is available beyond
                // this method's arguments.
                this.Visualizing_pane = pane;


                // Counts once per pane drawn, so a split view with several panes advances it
                // several times per screen refresh.
                Frame++;
                if (last_curPhoto != curPhoto)
                {
                    // The cached accumulation image never contains the current photo, so changing
                    // the current photo must invalidate it. Dropping Accum_valid from 1 to 0 makes
                    // the next pane redraw all photos and reload the cache.
                    if (Use_Accum) Accum_valid--;
                    last_curPhoto = curPhoto;
                }


                if (curPhoto >= 0 && curPhoto < photo.Count)
                {
                    lastPhotoFOV = photo[curPhoto].fov;
                }

                ShowErrors();

                // Projection comes first. The rotation is then applied before the translation by
                // the negative camera position, so world geometry is seen from Cam[pane].Pos with
                // orientation Rot.
                SetupProjection(pane);
                ShowErrors();

                SetCamRotation(Cam[pane].Rot);
                Gl.glTranslated(-Cam[pane].Pos.X, -Cam[pane].Pos.Y, -Cam[pane].Pos.Z);

                //Используем оси как Декартову систему координат
                if (ShowDecartAxes)
                {
                    // Unit axes 100 long from the world origin: X in red, Y in green and Z in
                    // blue.
                    Gl.glLineWidth(2);
                    Gl.glBegin(Gl.GL_LINES);
                    Gl.glColor4f(1, 0, 0, 1);
                    Gl.glVertex3f(100, 0, 0); Gl.glVertex3f(0, 0, 0);
                    Gl.glColor4f(0, 1, 0, 1);
                    Gl.glVertex3f(0, 100, 0); Gl.glVertex3f(0, 0, 0);
                    Gl.glColor4f(0, 0, 1, 1);
                    Gl.glVertex3f(0, 0, 100); Gl.glVertex3f(0, 0, 0);
                    Gl.glEnd();
                }
                if (ShowMoonTexture)
                {
                    DoShowMoonTexture();
                }
                if (ShowPlanetGrids > 0)
                {
                    DoShowPlanetGrids();
                }

                // With this option set, the camera translation is cancelled, so photos, sun lines
                // and common points are drawn centred on the viewer. The two later translations
                // undo and then reapply this step, keeping each group in its own frame.
                if (CMForm != null && CMForm.move_Cam_with_ViewPt.Checked)
                    Gl.glTranslated(Cam[pane].Pos.X, Cam[pane].Pos.Y, Cam[pane].Pos.Z);


                // With depth testing off, photos are composited in the order drawn, each blended
                // over the earlier ones.
                Gl.glDisable(Gl.GL_DEPTH_TEST);
                Gl.glColor4f(1, 1, 1, 0.5f);
                Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);

                //=================
                //Render photo
                //=================
                if (UPhoto != null && UPhoto.UList.Count > 0) // Отображение двухкоординатных фотографий
                {
                    for (int uF = 0; uF < UPhoto.UList.Count; uF++)
                        RenderUPhoto(uF);
                }


                // The cache is used only when a previous frame has loaded it (Accum_valid is 1).
                if (Use_Accum && Accum_valid >= 1)
                {
                    //Копируем фотографии с аккумуляционного буфера
                    Gl.glDrawBuffer(Gl.GL_BACK);
                    // GL_RETURN overwrites the back buffer with the accumulated image, replacing
                    // everything drawn so far in this pane. Axes, moon, grids and UPhotos
                    // therefore appear as they were when the cache was loaded.
                    Gl.glAccum(Gl.GL_RETURN, 1);
                }
                else
                {
                    //Рисуем фотографии в прямом порядке
                    for (int i = 0; i < photo.Count; i++)
                    {
                        if (i != curPhoto)
                        {
                            // Each non-current photo gets the same two calls that the current
                            // photo gets first below. The current photo is skipped so that it is
                            // never baked into the cache.
                            RenderPhoto(i, true, false);
                            RenderPhoto(i, false, false);
                        }
                    }
                    // Accum_valid runs as a counter. At 0 or above, the freshly drawn back buffer
                    // is loaded into the cache and the counter set to 1. Below 0 it only counts up
                    // one per frame. For example, two photo changes without a redraw give -1, one
                    // uncached frame raises it to 0, and the frame after that loads the cache.
                    if (Use_Accum && Accum_valid >= 0)
                    {
                        //Сохраняем фотографии в аккумуляционный буфер
                        Gl.glReadBuffer(Gl.GL_BACK);
                        // GL_LOAD with factor 1 copies the current back buffer contents into the
                        // accumulation buffer.
                        Gl.glAccum(Gl.GL_LOAD, 1);
                        Accum_valid = 1;
                    }
                    else if (Use_Accum) Accum_valid++;
                }

                if (curPhoto >= 0 && curPhoto < photo.Count)
                {//Текущая фотграфия рисуем всегда
                    // The current photo is drawn after the cached or redrawn photos so it lies on
                    // top. The third call, with the last flag set, is the same call used below for
                    // sun lines.
                    RenderPhoto(curPhoto, true, false);
                    RenderPhoto(curPhoto, false, false);
                    RenderPhoto(curPhoto, false, true);
                }

                ShowErrors();
                //Рисуем если надо в последнюю очередь солнечные направления
                for (int i = 0; i < photo.Count; i++)
                {
                    // Sun lines are drawn after every photo so that no photo covers them.
                    if (!photo[i].Hidden && photo[i].SunLines)
                    {
                        RenderPhoto(i, false, true); //солнечные лучи
                    }
                }
                ShowErrors();

                //=========================
                //Рисуем общие точки и связи
                //=========================
                if (CommonPts.CPts != null && CommonPts.CPts.Visible && CommonPts.CPts.c_Show.Checked)
                    CommonPts.CPts.Draw_points();

                // Removes the viewer-centred translation again so the carcass, heights, wire
                // sphere, scene, ray traces and arrows are placed in world coordinates.
                if (CMForm != null && CMForm.move_Cam_with_ViewPt.Checked)
                    Gl.glTranslated(-Cam[pane].Pos.X, -Cam[pane].Pos.Y, -Cam[pane].Pos.Z);

                //=========================
                //Отображение текстурированых объектов
                Gl.glEnable(Gl.GL_BLEND);
                // Standard alpha blending for the translucent carcass lines. The texture is
                // unbound and texturing disabled so the lines are drawn in plain colour.
                Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
                Gl.glBindTexture(Gl.GL_TEXTURE_2D, 0);
                Gl.glDisable(Gl.GL_TEXTURE_2D);
                //===========================
                //Отображение оболочки модели
                //===========================
                if (ShowCarcass)
                {
                    // Green wireframe whose opacity comes from Hypso_opacity.
                    Gl.glColor4f(0, .5F, 0, Hypso_opacity);
                    Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_LINE);
                    DoShowCarcassModel();
                }
                Gl.glDisable(Gl.GL_BLEND);


                ///===================
                //ВЫСОТЫ
                ///=======================
                if (ShowHeights)
                {
                    Gl.glColor4f(0, .5F, .5F, .5F);


                    // Line polygon mode set here remains in effect for everything drawn after it
                    // in this pane unless a callee changes it.
                    Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_LINE);
                    DoShowHeightsMap(pane);

                }


                //Каркасная сфера при удалении камеры от центра
                if (Math.Abs(Cam[pane].Pos.X) + Math.Abs(Cam[pane].Pos.Y) > 100 && (ShowWire || ShowWire_d))
                {
                    // The sphere appears only when the camera's |X|+|Y| exceeds 100. The last
                    // argument is true while the XY distance is under 1000. For example, Pos
                    // (80,60) gives 140 > 100 and a distance of 100, so the flag is true. Pos
                    // (900,900) gives a distance of about 1273, so the flag is false.
                    DoShowWireSphere(true, true, true, Math.Sqrt(Math.Pow(Cam[pane].Pos.X, 2) + Math.Pow(Cam[pane].Pos.Y, 2)) < 1000);
                }



                //=========================
                //СЦЕНА
                //Отображение примитивов
                //=========================
                ShowErrors();
                if (z3D_editor.z3D != null && z3D_editor.z3D.c_Show_scene.Checked)
                {
                    z3D_editor.z3D.ShowScene(pane);
                }
                ShowErrors();

                //=========================
                //Трассировка лучей объекта 
                //=========================
                if (RayTrace.RayTrace_Form != null)
                {
                    // Push and pop keep any matrix changes made by Ray_trace_photo out of later
                    // drawing. Hidden photos are traced unless the selector's index is 1.
                    Gl.glPushMatrix();
                    bool ShowHidden = RayTrace.RayTrace_Form.c_What_show.SelectedIndex != 1;
                    for (int i = 0; i < photo.Count; i++)
                        if (!photo[i].Hidden || ShowHidden)
                        {
                            Ray_trace_photo(i);
                        }
                    Gl.glPopMatrix();
                }
                ShowErrors();

                //=========================
                //Показываем стрелки фотографий
                //=========================
                if (z3D_editor.z3D != null && z3D_editor.z3D.pmArrows.Checked)
                {
                    // The arrow settings object is created on first use so that its checkboxes can
                    // be read.
                    if (ArrowsCfg.ArrCfg == null) ArrowsCfg.ArrCfg = new ArrowsCfg();
                    bool ShowSector = true;
                    // Perspective panes are skipped when the "ortho only" option is set. Otherwise
                    // panes 0 to 3 each use their own sector checkbox, and any higher pane index
                    // keeps the default of true.
                    if (!orthoCams[pane] && ArrowsCfg.ArrCfg.c_Ortho_only.Checked) ShowSector = false;
                    if (ShowSector) switch (pane)
                        {
                            case 0: ShowSector = ArrowsCfg.ArrCfg.c_sec_1.Checked; break;
                            case 1: ShowSector = ArrowsCfg.ArrCfg.c_sec_2.Checked; break;
                            case 2: ShowSector = ArrowsCfg.ArrCfg.c_sec_3.Checked; break;
                            case 3: ShowSector = ArrowsCfg.ArrCfg.c_sec_4.Checked; break;
                        }

                    if (ShowSector)
                    {
                        Gl.glPushMatrix();
                        for (int i = 0; i < photo.Count; i++)
                        {
                            Render_arrow(i);
                        }
                        // The current photo's arrow is drawn a second time, after all the others,
                        // so it ends up on top.
                        Render_arrow(curPhoto);

                        Gl.glPopMatrix();

                    }
                }

                // Reapplies the viewer-centred translation for the compass and sky paths.
                if (CMForm != null && CMForm.move_Cam_with_ViewPt.Checked)
                    Gl.glTranslated(Cam[pane].Pos.X, Cam[pane].Pos.Y, Cam[pane].Pos.Z);
                //=======================================
                //Отображаем компас и прочие доп. инфы
                //=======================================
                Gl.glPushMatrix();
                ShowErrors();
                // The forward vector (0,0,1) is rotated by the active camera cur_cam, not by this
                // pane's camera, so the angles always describe the active view. Alpha is the
                // azimuth, folded into 0..360, and Betha is the elevation with its sign negated.
                // For example, a view vector (1,0,0) gives atan2 = 90, so Alpha = -90 + 360 = 270.
                // A vector with Y = 0.5 and horizontal length 0.866 gives Betha = -30.
                Form1.Point3D ViewPt = new Form1.Point3D(0, 0, 1);
                Rotate_Vector(ref ViewPt, Cam[cur_cam].Rot);
                double Alpha = -Math.Atan2(ViewPt.X, ViewPt.Z) * 180 / Math.PI;
                if (Alpha < 0) Alpha += 360;
                double tmp = Math.Sqrt(ViewPt.X * ViewPt.X + ViewPt.Z * ViewPt.Z);
                double Betha = -Math.Atan2(ViewPt.Y, tmp) * 180 / Math.PI;
                // Alpha0 and Betha0 are only updated while the active pane is drawn.
                if (pane == cur_cam) { Alpha0 = Alpha; Betha0 = Betha; }


                if (ShowWire)
                {//Показываем компас

                    DoShowWireSphere(true, true, false, false);

                    Gl.glColor3f(1, 1, 1);
                    // Only the active pane writes the title. In compass mode the title omits the
                    // camera position and shows the raw FOV. The other branch adds X, Y and Z and
                    // multiplies the FOV by RatioV.
                    if (pane == cur_cam)
                        Text = "PanoPhoto " + curPhoto + (curPhoto >= 0 && curPhoto < photo.Count ? "[" + photo[curPhoto].Group + "]:" + Path.GetFileNameWithoutExtension(photo[curPhoto].FileName) : "") +
                            " FOV=" + (curPhoto >= 0 && curPhoto < photo.Count ? photo[curPhoto].fov.ToString("0.000") : "") + " CamA=" + Alpha.ToString("0.00") + "=" + AngleDegrees(Alpha) + " CamB=" + Betha.ToString("0.00") + "=" + AngleDegrees(Betha) +
                            " step=" + Step + " mip=" + curMipmap + " camFOV=" + Cam[cur_cam].FOV + " spd=" + Precision;

                }
                else if (pane == cur_cam)
                    Text = "PanoPhoto " + curPhoto + (curPhoto >= 0 && curPhoto < photo.Count ? "[" + photo[curPhoto].Group + "]:" + Path.GetFileNameWithoutExtension(photo[curPhoto].FileName) : "") +
                     " FOV=" + (curPhoto >= 0 && curPhoto < photo.Count ? (photo[curPhoto].fov * photo[curPhoto].RatioV).ToString("0.000") : "") + " X=" + Cam[cur_cam].Pos.X.ToString("0.00") + " Y=" + Cam[cur_cam].Pos.Y.ToString("0.00") + " Z=" + Cam[cur_cam].Pos.Z.ToString("0.00") + " CamA=" + Alpha.ToString("0.00") + "=" + AngleDegrees(Alpha) + " CamB=" + Betha.ToString("0.00") + "=" + AngleDegrees(Betha) +
                     " step=" + Step + " mip=" + curMipmap + " camFOV=" + Cam[cur_cam].FOV + " spd=" + Precision;


                // Declared outside the loops so that the padding after each strip can repeat the
                // last projected point.
                Point3D Pt = new Point3D();
                // Sky paths are drawn when compass mode is on or the "always" option is checked,
                // provided the sky form and its node list exist.
                if ((ShowWire || (SkyLines.Sky_Lines_Form != null && SkyLines.Sky_Lines_Form.check_Always.Checked)) && SkyLines.Sky_Lines_Form != null && SkyLines.Sky_Lines_Form.AllNodes != null)
                {
                    Gl.glLineWidth(1);
                    // The yellow sun path runs through the nodes inside the window [TimeArrive,
                    // TimeReturn]. A node is kept when the next node is not before the start and
                    // the node itself is not after the end, so the node just before the window is
                    // included. The last node compares against itself.
                    if (SkyLines.Sky_Lines_Form.checkBox_Sun.Checked && SkyLines.Sky_Lines_Form.AllNodes.Count > 1)
                    {
                        Gl.glColor3f(1, 1, 0);
                        Gl.glBegin(Gl.GL_LINE_STRIP);
                        int p = 0;
                        for (int i = 0; i < SkyLines.Sky_Lines_Form.AllNodes.Count; i++)
                        {
                            SkyLines.Node NodeTek = SkyLines.Sky_Lines_Form.AllNodes[i];
                            SkyLines.Node NodeNext = NodeTek;
                            if (i < SkyLines.Sky_Lines_Form.AllNodes.Count - 1) NodeNext = SkyLines.Sky_Lines_Form.AllNodes[i + 1];
                            System.DateTime ts1 = SkyLines.Sky_Lines_Form.MissionTimeToDateTimeUTC(SkyLines.Sky_Lines_Form.TimeArrive);
                            System.DateTime ts2 = SkyLines.Sky_Lines_Form.MissionTimeToDateTimeUTC(SkyLines.Sky_Lines_Form.TimeReturn);
                            if (NodeNext.dt < ts1 ||
                                NodeTek.dt > ts2)
                            {
                                continue;
                            }
                            // Positions come either from the ephemeris fields or from the plain
                            // sun fields, projected onto a sphere of radius 100.
                            if (SkyLines.Sky_Lines_Form.c_Use_Ethemerids.Checked)
                                Pt = Proj2Sphere(NodeTek.Eth_SunAzm, NodeTek.Eth_SunAlt, 100);
                            else
                                Pt = Proj2Sphere(NodeTek.SunAzm, NodeTek.SunAlt, 100);
                            Gl.glVertex3d(Pt.X, Pt.Y, Pt.Z);
                            p++;
                        }
                        while (p++ < 2) Gl.glVertex3d(Pt.X, Pt.Y, Pt.Z);
                        Gl.glEnd();
                    }
                    // The cyan Earth path filters each node only against its own time, with no
                    // look-ahead to the next node, unlike the sun path.
                    if (SkyLines.Sky_Lines_Form.checkBox_Earth.Checked && SkyLines.Sky_Lines_Form.AllNodes.Count > 1)
                    {
                        Gl.glColor3f(0, 1, 1);
                        Gl.glBegin(Gl.GL_LINE_STRIP);
                        int p = 0;
                        for (int i = 0; i < SkyLines.Sky_Lines_Form.AllNodes.Count;i++ )
                        {
                            SkyLines.Node NodeTek = SkyLines.Sky_Lines_Form.AllNodes[i];
                            if (NodeTek.dt < SkyLines.Sky_Lines_Form.MissionTimeToDateTimeUTC(SkyLines.Sky_Lines_Form.TimeArrive) ||
                                NodeTek.dt > SkyLines.Sky_Lines_Form.MissionTimeToDateTimeUTC(SkyLines.Sky_Lines_Form.TimeReturn))
                            {
                                continue;
                            }
                            if (SkyLines.Sky_Lines_Form.c_Use_Ethemerids.Checked)
                                Pt = Proj2Sphere(NodeTek.Eth_EAzm, NodeTek.Eth_EAlt, 100);
                            else
                                Pt = Proj2Sphere(NodeTek.EarthAzm, NodeTek.EarthAlt, 100);
                            
 
                            Gl.glVertex3d(Pt.X, Pt.Y, Pt.Z);
                            p++;
                        }
                        while (p++ < 2) Gl.glVertex3d(Pt.X, Pt.Y, Pt.Z);
                        Gl.glEnd();
                    }
                    // Each marker list entry's second column is read as a mission time, and
                    // entries are numbered from 1. The mission-time text box is then drawn as
                    // marker 0.
                    for (int i = 0; i < SkyLines.Sky_Lines_Form.lvMarkers.Items.Count; i++)
                    {
                        ShowMarkersFromMissionTime(SkyLines.Sky_Lines_Form.lvMarkers.Items[i].SubItems[1].Text, i + 1);
                    }
                    ShowMarkersFromMissionTime(SkyLines.Sky_Lines_Form.textBox_MissionTime.Text, 0);
                }
                Gl.glPopMatrix();

                //Отображаем границы окон
                if ((ShowWire || !ShowWire && ShowWire_d || split_mode > 0) && (split_mode == 0 || pane == cur_cam) ||
                     !ShowWire && ShowWire_d && split_mode != 0)
                {
                    // The border mark is a cross at the pane centre, green and 0.1 in size for the
                    // active pane and red and 0.05 for the others.
                    if (pane == cur_cam) Gl.glColor3f(0, 1, 0);
                    else
                        Gl.glColor3f(1, 0, 0);
                    Gl.glMatrixMode(Gl.GL_PROJECTION);
                    Gl.glLoadIdentity();
                    // The horizontal half-extent equals the pane aspect ratio, corrected per split
                    // mode so the cross stays square. For example, an 800x600 control gives 1.333,
                    // and split mode 1 doubles it to 2.667 across a -1..1 height.
                    double h = ((double)this.AnT.Width) / AnT.Height;
                    switch (split_mode)
                    {
                        case 1: h *= 2; break;
                        case 2: h /= 2; break;
                        case 4: if (pane == 0) h /= 2; break;
                        case 5: if (pane == 0) h *= 2; break;
                        case 6: h /= 3; break;

                    }
                    Glu.gluOrtho2D(-(float)h, (float)h, -1, 1);
                    Gl.glMatrixMode(Gl.GL_MODELVIEW);
                    Gl.glLoadIdentity();
                    Gl.glBegin(Gl.GL_LINES);
                    if (pane == cur_cam)
                    { Gl.glVertex2d(-0.1, -0.1); Gl.glVertex2d(0.1, 0.1); Gl.glVertex2d(-0.1, 0.1); Gl.glVertex2d(0.1, -0.1); }
                    else
                    { Gl.glVertex2d(-0.05, -0.05); Gl.glVertex2d(0.05, 0.05); Gl.glVertex2d(-0.05, 0.05); Gl.glVertex2d(0.05, -0.05); }
                    Gl.glEnd();

                }
                ShowErrors();




                // State is reset so the overlay text and frame are drawn untextured, unblended, in
                // thin unsmoothed lines.
                Gl.glDisable(Gl.GL_TEXTURE_2D);
                Gl.glDisable(Gl.GL_BLEND);
                Gl.glDisable(Gl.GL_DEPTH_TEST);
                Gl.glLineWidth(1);
                Gl.glDisable(Gl.GL_LINE_SMOOTH);
                //Comment            

                if ((pane == cur_cam && (Last_message_text != "" || split_mode > 0)) ||
                    (z3D_editor.z3D != null && z3D_editor.z3D.pm_Show_labels.Checked) ||
                    (curPhoto >= 0 && curPhoto < photo.Count && this.ShowComment && photo[curPhoto].Comment != "") ||
                    Last_message_text != "")
                {
                    // Pane size is recomputed per split mode. Both branches then fix the height to
                    // -50..50 and scale the width to match, leaving w and h as half-extents in
                    // overlay units. For example, an 800x300 pane gives w = 133.33 and h = 50.
                    Gl.glMatrixMode(Gl.GL_PROJECTION);
                    Gl.glLoadIdentity();
                    double w = AnT.Width, h = AnT.Height;
                    switch (split_mode)
                    {
                        case 1: h /= 2; break;
                        case 2: w /= 2; break;
                        case 4: w /= 2; if (pane >= 1) h /= 2; break;
                        case 5: if (pane >= 1) w /= 2; h /= 2; break;
                        case 6: w /= 3; break;
                    }

                    if (w >= h)
                    {
                        Glu.gluOrtho2D(-50 * w / h, 50 * w / h, -50, 50);
                        w = 50 * w / h; h = 50;
                    }
                    else
                    {
                        Glu.gluOrtho2D(-50 * w / h, 50 * w / h, -50, 50);
                        w = 50 * w / h; h = 50;
                    }
                    Gl.glMatrixMode(Gl.GL_MODELVIEW);
                    Gl.glLoadIdentity();
                    Gl.glColor4f(1, 1, 1, 1);
                    // The active pane gets a frame inset 2 units from its edges, but only when the
                    // view is split.
                    if (pane == cur_cam && split_mode > 0)
                    {

                        Gl.glBegin(Gl.GL_LINE_STRIP);

                        Gl.glVertex2d(-w + 2, -h + 2);
                        Gl.glVertex2d(w - 2, -h + 2);
                        Gl.glVertex2d(w - 2, h - 2);
                        Gl.glVertex2d(-w + 2, h - 2);
                        Gl.glVertex2d(-w + 2, -h + 2);



                        Gl.glEnd();

                    }
                    // Labels may appear on any pane, but the message or photo comment is drawn
                    // only on pane 0.
                    if ((z3D_editor.z3D != null && z3D_editor.z3D.pm_Show_labels.Checked) || ( pane==0 && (Last_message_text != "" ||
                        (curPhoto >= 0 && curPhoto < photo.Count && this.ShowComment && photo[curPhoto].Comment != ""))))
                    {
                        Gl.glMatrixMode(Gl.GL_PROJECTION);
                        Gl.glLoadIdentity();
                        w = AnT.Width; h = AnT.Height;
                        switch (F1.split_mode)
                        {
                            case 1: h /= 2; break;
                            case 2: w /= 2; break;
                            case 4: if (pane >= 1) h /= 2; w /= 2; break;
                            case 5: if (pane >= 1) w /= 2; h /= 2; break;
                            case 6: w /= 3; break;
                        }
                        // Pixel coordinates with the origin at the bottom-left of the pane.
                        Glu.gluOrtho2D(0, w, 0, h);

                        Gl.glMatrixMode(Gl.GL_MODELVIEW);
                        Gl.glLoadIdentity();
                        if (z3D_editor.z3D != null && z3D_editor.z3D.pm_Show_labels.Checked)
                            z3D_editor.z3D.Render_labels(pane);
                        if (pane == 0 && (Last_message_text != "" ||
                        (curPhoto >= 0 && curPhoto < photo.Count && this.ShowComment && photo[curPhoto].Comment != "")))
                        {
                            // Moves just inside the top-left corner, scales to 16 pixels per text
                            // unit and rotates 180 degrees about X. That flips Y, so text laid out
                            // with increasing y runs down the screen.
                            Gl.glTranslated(1.5, h - 1.5, 0);
                            Gl.glScaled(16, 16, 16);
                            Gl.glRotated(180, 1, 0, 0);
                            Gl.glColor3f(1, 1, 1);
                            // A pending message takes precedence over the photo comment, and a
                            // null comment prints as empty text.
                            z3D_text.TextOut(Last_message_text != "" ? Last_message_text :
                                curPhoto >= 0 && curPhoto < photo.Count && photo[curPhoto].Comment != null ? photo[curPhoto].Comment : "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DoComment("Error: " + ex.Message, true);
            }
        }
        /// <summary>
        /// Puts the point in the first row of an otherwise identity matrix, right-multiplies by
        /// Matrix_rotation and reads the first row back. The result is the row vector times the
        /// matrix, that is the transpose of Matrix_rotation applied to the point, which for a pure
        /// rotation is the inverse rotation. Translation entries in column 3 never reach the three
        /// values read. The result is read from GL_MODELVIEW_MATRIX, so the modelview mode must be
        /// current and a GL context active.
        /// </summary>
        public static void Rotate_Vector(ref Point3D Pt, double[] Matrix_rotation)
        {//Поворачивает вектор задаваемое матрицей
            Gl.glPushMatrix();
            double[] buf = new double[16];
            buf[0] = Pt.X;
            buf[4] = Pt.Y;
            buf[8] = Pt.Z;
            buf[5] = 1;
            buf[10] = 1;
            buf[15] = 1;
            Gl.glLoadMatrixd(buf);
            Gl.glMultMatrixd(Matrix_rotation);
            Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, buf);
            Pt.X = buf[0]; Pt.Y = buf[4]; Pt.Z = buf[8];
            Gl.glPopMatrix();
        }
        /// <summary>
        /// Draws sun and Earth markers for an "H:M:S" mission time. Empty text, fewer than three
        /// parts, or a failed number conversion draw nothing, the last because the empty catch
        /// swallows it. Parts after the third are ignored.
        /// </summary>
        private void ShowMarkersFromMissionTime(string mt_string, int MarkerNumber)
        {
            if (mt_string != "")
            {
                double Azm_E, Alt_E;
                double AzmSE; double AltSE; double distSE;
                string[] ss = mt_string.Split(new char[] { ':' });
                if (ss.Length >= 3)
                {
                    try
                    {
                        // For example, "102:45:40" gives 102*3600 + 45*60 + 40 = 369940 seconds.
                        int sec = Convert.ToInt32(ss[0]) * 3600 + Convert.ToInt32(ss[1]) * 60 + Convert.ToInt32(ss[2]);
                        
                        
                        if (SkyLines.Sky_Lines_Form.c_Use_Ethemerids.Checked)
                        {
                            double LibrationLat; double LibrationLon; double EarthKM; double SubSolarLon; double SubSolarLat; double SunKM;


                            DateTime dt_utc = SkyLines.Sky_Lines_Form.MissionTimeToDateTimeUTC(sec);

                            // The ephemeris is queried to the minute, since the seconds of dt_utc
                            // are not passed. The sub-solar and libration points are then turned
                            // into azimuth and altitude at the landing site.
                            MoonEphemeris.Ephemeris_on_UTC(dt_utc.Year, dt_utc.Month, dt_utc.Day, dt_utc.Hour, dt_utc.Minute,
                                out LibrationLat, out LibrationLon, out EarthKM, out SubSolarLon, out SubSolarLat, out SunKM);
                            AzmSE = AltSE = Azm_E = Alt_E = 0;
                            SkyPosition.Get_position(1737.4, SkyLines.Sky_Lines_Form.Landing_site_Lat, SkyLines.Sky_Lines_Form.Landing_site_Lon, SubSolarLat, SubSolarLon, SunKM, ref AzmSE, ref AltSE);
                            SkyPosition.Get_position(1737.4, SkyLines.Sky_Lines_Form.Landing_site_Lat, SkyLines.Sky_Lines_Form.Landing_site_Lon, LibrationLat, LibrationLon, EarthKM, ref Azm_E, ref Alt_E);



                        }
                        else
                            SkyLines.Sky_Lines_Form.calc_sun_earth(sec, out AzmSE, out AltSE, out Azm_E, out Alt_E, out distSE);
                        if (SkyLines.Sky_Lines_Form.checkBox_Sun.Checked)
                        {
                            Gl.glColor3f(1, 1, 0);
                            // The sun marker is yellow and the Earth marker cyan, though
                            // ShowMarkerAt overrides both colours for marker 0. Only marker 0's
                            // Earth marker also gets the angular circle.
                            ShowMarkerAt(AzmSE, AltSE, 0.1, MarkerNumber, false);
                        }
                        if (SkyLines.Sky_Lines_Form.checkBox_Earth.Checked)
                        {
                            Gl.glColor3f(0, 1, 1);
                            ShowMarkerAt(Azm_E, Alt_E, 0.1, MarkerNumber, MarkerNumber == 0);
                        }

                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Draws a square of ±delta around the direction, then lines from two corners through the
        /// centre to the other two. Marker 0 is recoloured to (1,0,0.5), overriding the caller's
        /// colour.
        /// </summary>
        private void ShowMarkerAt(double Azm, double Alt, double delta, int MarkerNumber, bool ShowCircle1Degree)
        {
            if (MarkerNumber == 0) Gl.glColor3f(1, 0, 0.5f);
            Gl.glDisable(Gl.GL_BLEND);
            Gl.glDisable(Gl.GL_LINE_SMOOTH);
            Gl.glBegin(Gl.GL_LINE_STRIP);
            Point3D Pt = Proj2Sphere(Azm - delta, Alt - delta, 100);
            Gl.glVertex3d(Pt.X, Pt.Y, Pt.Z);
            Point3D Pt2 = Proj2Sphere(Azm + delta, Alt - delta, 100);
            Gl.glVertex3d(Pt2.X, Pt2.Y, Pt2.Z);
            Point3D Pt3 = Proj2Sphere(Azm + delta, Alt + delta, 100);
            Gl.glVertex3d(Pt3.X, Pt3.Y, Pt3.Z);
            Point3D Pt4 = Proj2Sphere(Azm - delta, Alt + delta, 100);
            Gl.glVertex3d(Pt4.X, Pt4.Y, Pt4.Z);
            Gl.glVertex3d(Pt.X, Pt.Y, Pt.Z);
            Point3D Pt23 = Proj2Sphere(Azm, Alt, 100);
            Gl.glVertex3d(Pt23.X, Pt23.Y, Pt23.Z);
            Gl.glVertex3d(Pt2.X, Pt2.Y, Pt2.Z);
            Gl.glVertex3d(Pt3.X, Pt3.Y, Pt3.Z);
            Gl.glVertex3d(Pt23.X, Pt23.Y, Pt23.Z);
            Gl.glVertex3d(Pt4.X, Pt4.Y, Pt4.Z);
            Gl.glEnd();
            Gl.glEnable(Gl.GL_LINE_SMOOTH);
            Gl.glHint(Gl.GL_LINE_SMOOTH_HINT, Gl.GL_NICEST);

            if (MarkerNumber > 0)
            {
                // The number label is raised by delta and uses three times the step. Even numbers
                // shift it 3 steps left and odd numbers 2 steps right, so neighbouring numbers sit
                // on opposite sides. For example, delta 0.1 gives Alt + 0.1 and a step of 0.3, so
                // even labels move by -0.9 and odd labels by +0.6.
                Alt += delta; delta *= 3;
                double dxT = delta;
                if (MarkerNumber % 2 == 0)
                    Azm -= dxT * 3;
                else
                    Azm += dxT * 2;
                Point3D p5 = Proj2Sphere(Azm + dxT * 2, Alt, 100);
                Point3D p6 = Proj2Sphere(Azm + dxT * 3, Alt, 100);
                Point3D p7 = Proj2Sphere(Azm + dxT * 2, Alt - delta, 100);
                Point3D p8 = Proj2Sphere(Azm + dxT * 3, Alt - delta, 100);
                Point3D p9 = Proj2Sphere(Azm + dxT * 2, Alt - 2 * delta, 100);
                Point3D p10 = Proj2Sphere(Azm + dxT * 3, Alt - 2 * delta, 100);

                Gl.glPushMatrix();
                Draw_Marker_Number(MarkerNumber, Azm, Alt, delta);
                Gl.glPopMatrix();
            }
            if (ShowCircle1Degree)
            {
                //рисуем круги в 1 градус, с учетом того что сфера имеет радиус 100 и угол в 1 градус это расстояние 1.745 на сфере
                Gl.glPushMatrix();
                // Rotates to the marker direction and moves out to the sphere surface. A
                // zero-height cylinder with radius 100·tan(1°), about 1.745, then draws a
                // 60-segment ring that subtends 1 degree from the centre.
                Gl.glRotated(-Azm, 0, 1, 0);
                Gl.glRotated(Alt, 1, 0, 0);
                Gl.glTranslated(0, 0, -100);
                double baseRadius = 100 * Math.Tan(Math.PI / 180);
                Glut.glutWireCylinder(baseRadius, 0, 60, 1);
                Gl.glPopMatrix();
            }
            // Line smoothing was switched on for the label and ring and is switched off again here
            // so later drawing is unaffected.
            Gl.glDisable(Gl.GL_LINE_SMOOTH);
        }
    }
}
