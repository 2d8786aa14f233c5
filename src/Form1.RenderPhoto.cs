/*
 * Draws each panorama photo and its overlays into the current OpenGL scene using fixed-function
 * calls through Tao. RenderPhoto applies the photo's rotation matrix and draws optional guide
 * lines. It then draws the image as 512-pixel texture tiles, each cut into Step-sized quads that
 * Projection3D places in 3D, and finally an outline and grid for the current or bordered photo.
 * Render_arrow places an arrow of GLU quadrics and an optional label near a stored camera
 * position, and Ray_trace_photo draws ray lines from a camera position, using Intersecting to skip
 * rays that miss the viewport. All three methods wrap their work in glPushMatrix/glPopMatrix pairs
 * that must stay balanced, and they share form state such as curPhoto, Render_blended and lazily
 * created quadrics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Tao.OpenGl;
using Tao.FreeGlut;
using Tao.Platform.Windows;
using Tao.DevIl;

namespace PanoPhoto
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// not_black picks which squares the tile loop draws: true draws only squares for which
        /// SquareIsBlack is false, and false draws only black squares, so one call with each value
        /// covers every square once. The guide lines are drawn only when not_black is false, and
        /// lines_only skips the tiles altogether.
        /// </summary>
        private void RenderPhoto(int i, bool not_black, bool lines_only = false)  //not_black - нарисовать всё, кроме чёрных точек
        {
            // Tracks whether a GL_QUADS batch is open, across all tiles, so that consecutive
            // squares share one glBegin/glEnd. The batch must be closed before a new texture is
            // bound, because glBindTexture is not allowed between glBegin and glEnd.
            bool drawing = false;

            //  Положение и поворот фотографии
            Gl.glPushMatrix();

            // Every vertex below is in the photo's local frame; the matching glPopMatrix comes
            // after the border section.
            Gl.glMultMatrixd(photo[i].RotMatrix);

            // A hidden photo skips its lines and tiles unless it is the current one, but it can
            // still get a border below.
            if ((photo[i].Hidden == false)
                || (i == curPhoto))
            {
#region Клиппинг

                // Runs once per drawn photo, before the isPointInFrustum tests in the tile loop.
                calculateFrustumPlanes();

#endregion

                //  Цвет границ
                if (photo[i].Hidden && i == curPhoto)
                    Gl.glColor3f(1f, 0.5f, 0);
                else
                {
                    // The current photo's alpha is moved halfway toward 1, e.g. brightness 0.4
                    // gives 1 - 0.6/2 = 0.7; other photos use brightness unchanged.
                    float a = (i == curPhoto ? 1 - (1 - (float)photo[i].brightness) / 2 : (float)photo[i].brightness);
                    if (Render_blended == false) a = 1f;
                    // The XOR flips each channel for the current photo: with R set and G, B clear,
                    // another photo gets (1, 0.5, 0.5) and the current one gets (0.5, 1, 1).
                    Gl.glColor4f(
                        (photo[i].R ^ (i == curPhoto) ? 1 : 0.5f),
                        (photo[i].G ^ (i == curPhoto) ? 1 : 0.5f),
                        (photo[i].B ^ (i == curPhoto) ? 1 : 0.5f),
                        a);
                }

                //  Сетка
                Gl.glDisable(Gl.GL_TEXTURE_2D);
                Gl.glEnable(Gl.GL_LINE_SMOOTH);

                // The current photo's lines are twice as wide and asked to be smoothed at the best
                // quality.
                Gl.glHint(Gl.GL_LINE_SMOOTH_HINT, i == curPhoto ? Gl.GL_NICEST : Gl.GL_DONT_CARE);
                Gl.glLineWidth(i == curPhoto ? 2 : 1);

                if (Render_blended)
                {
                    // Additive blending, so overlapping lines from several photos get brighter;
                    // for the visible current photo with InvertCurrent, the destination is
                    // weighted by source alpha instead.
                    Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE);
                    if (i == curPhoto && InvertCurrent && photo[i].Hidden == false)
                        Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_SRC_ALPHA);
                    Gl.glEnable(Gl.GL_BLEND);
                }
                else
                {
                    // The function is reset, but blending stays off, so line colours are written
                    // opaque.
                    Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
                    Gl.glDisable(Gl.GL_BLEND);
                }

                //Вертикальная линия
                if (!not_black && photo[i].VLine == true)
                {
                    // A vertical line at x = 0 with one vertex per source row, from -H/2·RatioV to
                    // +H/2·RatioV; a 1000-pixel-high image gives 1001 vertices.
                    Gl.glLineWidth(1);

                    Gl.glBegin(Gl.GL_LINE_STRIP);
                    for (int v = 0; v <= photo[i].bmp_Height; v++)
                    {
                        // Семейство кругов или часть шара (полусфера и более), при условии, что картинка горизонтальная
                        Point3D L = Projection3D(new PointF(0, (v - 0.5f * photo[i].bmp_Height) * (float)photo[i].RatioV), i);
                        Gl.glVertex3d(L.X, L.Y, L.Z);
                    }
                    Gl.glEnd();
                }

                //Горизонтальная линия
                if (!not_black && photo[i].HLine == true)
                {
                    // Stippling applies only to this centre line at y = 0 and is turned off again
                    // right after, so it does not carry over into the tile quads.
                    Gl.glEnable(Gl.GL_LINE_STIPPLE);
                    Gl.glLineStipple(5, 0x5555);
                    Gl.glLineWidth(1);

                    Gl.glBegin(Gl.GL_LINE_STRIP);
                    for (int u = 0; u <= photo[i].bmp_Width; u++)
                    {
                        // Семейство прямых, или четверть больше шара или полного шара 
                        Point3D L = Projection3D(new PointF(u - 0.5f * photo[i].bmp_Width, 0), i);
                        Gl.glVertex3d(L.X, L.Y, L.Z);
                    }
                    Gl.glEnd();

                    Gl.glDisable(Gl.GL_LINE_STIPPLE);
                }

                // Окружности
                if (!not_black && photo[i].Circle == true)
                {
                    // DrawCircle is given several radii in pixels, each computed below from the
                    // photo's width, height and fov.
                    double Circ;
                    //_______________r_______________///////_____r*sqrt(2)______
                    //              (2 пи r)               / 2 пи r sqrt(2)

                    Circ = photo[i].bmp_Width / 2;
                    DrawCircle(i, Circ, false, false);

                    // Focal distance in pixels from the vertical fov: with height 1000 and fov
                    // 90°, Dist = 500 / tan 45° = 500.
                    double Dist = (photo[i].bmp_Height / 2.0) /
                        (Math.Tan(photo[i].fov / 2.0 * Math.PI / 180.0));

                    // The radius at which a ray tilted by the o_radius angle (in degrees) lands:
                    // with Dist 500 and 10°, about 500·tan 10° ≈ 88.2.
                    Circ = Dist * Math.Tan(ConvertToDouble(F2.o_radius.Text) * Math.PI / 180.0);
                    DrawCircle(i, Circ, true, false);

                    // The remaining radii are the base radius r times √2, 2, 2√2 and √5, the
                    // distances of the grid points (1,1), (2,0), (2,2) and (1,2) in steps of r;
                    // with r ≈ 88.2 they are about 124.7, 176.3, 249.4 and 197.2.
                    double r_3 = Circ * Math.Sqrt(2);
                    DrawCircle(i, r_3, false, true);

                    Circ = Circ * 2;
                    DrawCircle(i, Circ, true, false);

                    double r_5 = Circ * Math.Sqrt(2);
                    DrawCircle(i, r_5, false, true);

                    // Circ was doubled above, so Circ / 2 is the base radius again.
                    double r_7 = (Circ / 2.0) * Math.Sqrt(5);
                    DrawCircle(i, r_7, false, true);
                }

                // диагонали
                if (!not_black && photo[i].DCross == true)
                {
                    Gl.glBegin(Gl.GL_LINE_STRIP);
                    // The two diagonals run corner to corner of the scaled frame: with width 1500
                    // and scaled height 1000, a = -500 maps to (-750, -500) and a = 500 maps to
                    // (750, 500); the second strip negates y for the other diagonal.
                    float curbmp_Height = photo[i].bmp_Height * (float)photo[i].RatioV;
                    for (int a = (Int32)(-curbmp_Height) / 2; a <= (int)curbmp_Height / 2; a++)
                    {
                        Point3D L = Projection3D(new PointF(a * photo[i].bmp_Width / curbmp_Height, a), i);
                        Gl.glVertex3d(L.X, L.Y, L.Z);
                    }
                    Gl.glEnd();
                    Gl.glBegin(Gl.GL_LINE_STRIP);
                    for (int a = (Int32)(-curbmp_Height) / 2; a <= curbmp_Height / 2; a++)
                    {
                        Point3D L = Projection3D(new PointF(a * photo[i].bmp_Width / curbmp_Height, -a), i);
                        Gl.glVertex3d(L.X, L.Y, L.Z);
                    }
                    Gl.glEnd();
                }

                //  Стрелки на солнце
                if (photo[i].SunLines)
                {
                    // Eighteen diameters through the centre, every 10° from 0° to 170°, each with
                    // a radius of half the scaled height. They are drawn whatever not_black is,
                    // and when SunLines is set the tile loop below is skipped.
                    float rad = photo[i].bmp_Height * (float)photo[i].RatioV / 2;
                    for (int u = 0; u < 180; u += 10)
                    {
                        // calculations
                        float x0 = (float)(rad * -Math.Cos(u / 180.0 * Math.PI));
                        float y0 = (float)(rad * -Math.Sin(u / 180.0 * Math.PI));

                        float x1 = (float)(rad * Math.Cos(u / 180.0 * Math.PI));
                        float y1 = (float)(rad * Math.Sin(u / 180.0 * Math.PI));

                        draw_line_proj(i, x0, y0, x1, y1);
                    }
                }

                // тайлы 
                if (photo[i].Hidden && i == curPhoto)
                    Gl.glColor3f(1f, 0.5f, 0);
                else
                    Gl.glColor4f(
                        0.5f + (photo[i].R ? 0.5f : 0f),
                        0.5f + (photo[i].G ? 0.5f : 0f),
                        0.5f + (photo[i].B ? 0.5f : 0f),
                        (float)photo[i].brightness);
                // Switch from line drawing to textured drawing; the colour set just above tints
                // the textures under GL_MODULATE.
                Gl.glDisable(Gl.GL_LINE_SMOOTH);
                Gl.glEnable(Gl.GL_TEXTURE_2D);
                Gl.glLineWidth(1f);

                if (!lines_only && photo[i].SunLines == false)
                {
                    // The image is split into rows × cols textures of 512 pixels. hs steps across
                    // and ws steps up inside a tile by Step, and each step gives one Step×Step
                    // quad.
                    for (int v = 0; v < photo[i].rows; v++)
                        for (int u = 0; u < photo[i].cols; u++)
                        {
                            // The texture and environment setup runs once per tile, at its first
                            // square that passes every filter.
                            bool ready = false;
                            for (int hs = 0; hs < 512; hs += Step)
                            {
                                // The last column of tiles can be partial: with a width of 1300,
                                // tile u = 2 starts at 1024 and stops once hs reaches 276.
                                if ((hs + u * 512) >= photo[i].bmp_Width) break;

                                // With ShowSidesCutted, columns within SidesCutted[1] of the left
                                // edge or SidesCutted[3] of the right edge are skipped.
                                if ((hs + u * 512) < (ShowSidesCutted ? photo[i].SidesCutted[1] : 0)) continue;
                                if ((hs + u * 512) >= (photo[i].bmp_Width - (ShowSidesCutted ? photo[i].SidesCutted[3] : 0))) continue;

                                for (int ws = 0; ws < 512; ws += Step)
                                {
                                    // The row is counted from the other end of the tile (v·512 +
                                    // 512 - Step - ws) and must lie between SidesCutted[2] and
                                    // bmp_Height - SidesCutted[0]. Without cuts this still drops
                                    // rows beyond the image height in a partial last row of tiles.
                                    if ((v * 512 + 512 - Step - ws) > (photo[i].bmp_Height - (ShowSidesCutted ? photo[i].SidesCutted[0] : 0))) continue;
                                    if ((v * 512 + 512 - Step - ws) < (ShowSidesCutted ? photo[i].SidesCutted[2] : 0)) continue;

                                    // The same row expression is passed here, so the black test
                                    // looks at the same square that the cut tests used.
                                    if (SquareIsBlack(i, 512 * u + hs, 512 * v + ws, 512 * v + 512 - Step - ws))
                                    {
                                        if (not_black) continue;
                                    }
                                    else
                                    {
                                        if (!not_black) continue;
                                    }

                                    // Centred photo coordinates, shifted by CenterX/CenterY and
                                    // with vertical pixels scaled by RatioV. With width 2000,
                                    // height 1000, RatioV 1, no centre offset and u = v = hs = ws
                                    // = 0, p00 is (-1000, 500 - 512) = (-1000, -12), and with Step
                                    // 16 p11 is (-984, 4).
                                    PointF p00 = new PointF(u * 512 + hs - photo[i].bmp_Width / 2f - (float)photo[i].CenterX,
                                        photo[i].bmp_Height * (float)photo[i].RatioV / 2f + (float)photo[i].CenterY + ((-v * 512 - 512 + ws) * (float)photo[i].RatioV));
                                    PointF p10 = new PointF(p00.X + Step, p00.Y);
                                    PointF p11 = new PointF(p00.X + Step, p00.Y + Step * (float)photo[i].RatioV);
                                    PointF p01 = new PointF(p00.X, p00.Y + Step * (float)photo[i].RatioV);

                                    #region Конвертация в 3D
                                    Point3D p00o = Projection3D(p00, i);
                                    Point3D p10o = Projection3D(p10, i);
                                    Point3D p11o = Projection3D(p11, i);
                                    Point3D p01o = Projection3D(p01, i);

                                    #endregion

                                    // A square is skipped only when fov is under 90 and none of
                                    // its four corners lies in the frustum; for fov 90 or more the
                                    // test is bypassed.
                                    if (!(photo[i].fov >= 90 || isPointInFrustum(p00o) || isPointInFrustum(p10o) || isPointInFrustum(p11o) || isPointInFrustum(p01o)))
                                        continue;

                                    // Within one pass every square has the same black state
                                    // because of the filter above, so the texture chosen for the
                                    // first square stays right for the rest of the tile.
                                    if (ready == false)
                                    {
                                        if (drawing) { Gl.glEnd(); drawing = false; }

                                        Gl.glDisable(Gl.GL_CULL_FACE);

                                        if (SquareIsBlack(i, 512 * u + hs, 512 * v + ws, 512 * v + 512 - Step - ws))
                                        {
                                            Gl.glBindTexture(Gl.GL_TEXTURE_2D, blackTexture);
                                        }
                                        else
                                        {
                                            // A non-positive id means there is no texture for this
                                            // tile and mip level; the square is skipped, ready
                                            // stays false and the next square tries again.
                                            int now_tex = photo[i].tex[v, u, curMipmap].tex();
                                            if (now_tex > 0)
                                                Gl.glBindTexture(Gl.GL_TEXTURE_2D, now_tex);
                                            else
                                                continue;
                                        }

                                        // настройка пересчёта
                                        Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE);
                                        // For the current photo with InvertCurrent the texture
                                        // environment uses GL_BLEND instead of GL_MODULATE; in
                                        // both modes blending is switched off again when
                                        // Render_blended is false.
                                        if (i == curPhoto && InvertCurrent)
                                        {
                                            Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_BLEND);
                                            Gl.glEnable(Gl.GL_BLEND);
                                        }
                                        else
                                        {
                                            Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_MODULATE);
                                            Gl.glEnable(Gl.GL_BLEND);
                                        }
                                        if (Render_blended == false) Gl.glDisable(Gl.GL_BLEND);
                                        Gl.glEnable(Gl.GL_TEXTURE_2D);
                                        ready = true;
                                    }

                                    // The batch may have been closed for a texture change above,
                                    // so it is reopened before the first vertex.
                                    if (!drawing)
                                    {
                                        Gl.glBegin(Gl.GL_QUADS);
                                        drawing = true;
                                    }

                                    // Texture coordinates are the square's offset inside its
                                    // 512-pixel tile, e.g. hs = 256 with Step 16 spans s from 0.5
                                    // to 0.53125.
                                    Gl.glTexCoord2f(hs / 512f, ws / 512f);
                                    Gl.glVertex3d(p00o.X, p00o.Y, p00o.Z);

                                    Gl.glTexCoord2f((hs + Step) / 512f, ws / 512f);
                                    Gl.glVertex3d(p10o.X, p10o.Y, p10o.Z);

                                    Gl.glTexCoord2f((hs + Step) / 512f, (ws + Step) / 512f);
                                    Gl.glVertex3d(p11o.X, p11o.Y, p11o.Z);

                                    Gl.glTexCoord2f((hs) / 512f, (ws + Step) / 512f);
                                    Gl.glVertex3d(p01o.X, p01o.Y, p01o.Z);

                                }
                            }
                        }
                }

                // Closes the last batch that the loops left open.
                if (drawing)
                {
                    Gl.glEnd();
                    ShowErrors();
                }
            }

            // Runs even for hidden, non-current photos when ShowBorders is set, since it sits
            // outside the Hidden test.
            if (ShowBorders || i == curPhoto)
            {
                Gl.glDisable(Gl.GL_TEXTURE_2D);
                // In line mode the outline and grid below draw as wireframe; fill mode is restored
                // at the end of this block.
                Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_LINE);
                // The current photo is yellow, hidden ones purple and the others teal.
                if (i == curPhoto)
                    Gl.glColor3f(1f, 1f, 0);
                else
                {
                    if (photo[i].Hidden) Gl.glColor3f(0.5f, 0f, 0.5f); else Gl.glColor3f(0.0f, 0.5f, 0.5f);
                }

                // Прямоугольник - внешняя рамка
                float x = 0;
                float y = 0;

                // The frame is centred on (0, 0) without the CenterX/CenterY shift used for the
                // tiles; only the corners are projected, so each side is a straight segment
                // between projected corners.
                PointF p00 = new PointF(x - photo[i].bmp_Width / 2f, y - photo[i].bmp_Height / 2f * (float)photo[i].RatioV);
                PointF p10 = new PointF(p00.X + photo[i].bmp_Width, p00.Y);
                PointF p11 = new PointF(p00.X + photo[i].bmp_Width, p00.Y + photo[i].bmp_Height * (float)photo[i].RatioV);
                PointF p01 = new PointF(p00.X, p00.Y + photo[i].bmp_Height * (float)photo[i].RatioV);

                Point3D p00o = Projection3D(p00, i);
                Point3D p10o = Projection3D(p10, i);
                Point3D p11o = Projection3D(p11, i);
                Point3D p01o = Projection3D(p01, i);
                Gl.glBegin(Gl.GL_LINES);
                Gl.glVertex3d(p00o.X, p00o.Y, p00o.Z);
                Gl.glVertex3d(p10o.X, p10o.Y, p10o.Z);
                Gl.glVertex3d(p10o.X, p10o.Y, p10o.Z);
                Gl.glVertex3d(p11o.X, p11o.Y, p11o.Z);
                Gl.glVertex3d(p11o.X, p11o.Y, p11o.Z);
                Gl.glVertex3d(p01o.X, p01o.Y, p01o.Z);
                Gl.glVertex3d(p01o.X, p01o.Y, p01o.Z);
                Gl.glVertex3d(p00o.X, p00o.Y, p00o.Z);

                // Side_changing picks one edge to redraw in blue on the current photo: 0 is
                // p00–p10 (y = -H/2·RatioV), 1 is p01–p00 (left), 2 is p11–p01, and 3 is p10–p11
                // (right). Any other value adds nothing.
                if (i == curPhoto)
                {
                    Gl.glColor3f(0f, 0f, 1f);
                    if (Side_changing == 0)
                    {
                        Gl.glVertex3d(p00o.X, p00o.Y, p00o.Z);
                        Gl.glVertex3d(p10o.X, p10o.Y, p10o.Z);
                    }
                    if (Side_changing == 1)
                    {
                        Gl.glVertex3d(p01o.X, p01o.Y, p01o.Z);
                        Gl.glVertex3d(p00o.X, p00o.Y, p00o.Z);
                    }
                    if (Side_changing == 2)
                    {
                        Gl.glVertex3d(p11o.X, p11o.Y, p11o.Z);
                        Gl.glVertex3d(p01o.X, p01o.Y, p01o.Z);
                    }
                    if (Side_changing == 3)
                    {
                        Gl.glVertex3d(p10o.X, p10o.Y, p10o.Z);
                        Gl.glVertex3d(p11o.X, p11o.Y, p11o.Z);
                    }

                }
                Gl.glEnd();



                // Линии с шагом 10 - только для текущей

                if (i == curPhoto && ShowPlanetGrids > 0)
                {
                    // Lines every 10 pixels, each sampled every 10 pixels; the +11 bound adds one
                    // more sample past the edge, e.g. a height of 1000 gives Vert 0…1010, so the
                    // strip ends at y = 510·RatioV.
                    for (int Horiz = 0; Horiz < photo[i].bmp_Width; Horiz += 10)
                    {
                        Gl.glBegin(Gl.GL_LINE_STRIP);
                        for (int Vert = 0; Vert < photo[i].bmp_Height + 11; Vert += 10)
                        {
                            p00 = new PointF(-photo[i].bmp_Width / 2f + Horiz, (-photo[i].bmp_Height / 2f + Vert) * (float)photo[i].RatioV);
                            p00o = Projection3D(p00, i);
                            Gl.glVertex3d(p00o.X, p00o.Y, p00o.Z);
                        }
                        Gl.glEnd();
                    }
                    for (int Vert = 0; Vert < photo[i].bmp_Height; Vert += 10)
                    {
                        Gl.glBegin(Gl.GL_LINE_STRIP);
                        for (int Horiz = 0; Horiz < photo[i].bmp_Width + 11; Horiz += 10)
                        {
                            p00 = new PointF(-photo[i].bmp_Width / 2f + Horiz, (-photo[i].bmp_Height / 2f + Vert) * (float)photo[i].RatioV);
                            p00o = Projection3D(p00, i);
                            Gl.glVertex3d(p00o.X, p00o.Y, p00o.Z);
                        }
                        Gl.glEnd();
                    }
                }
                // Leaves fill mode and a half-transparent white colour for whatever draws next.
                Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
                Gl.glColor4f(1f, 1f, 1f, 0.5f);
            }

            Gl.glPopMatrix();

            ShowErrors();
        }

        /// <summary>
        /// Draws an arrow only for photos with a stored camera rotation, filtered by the hidden and
        /// unlabeled checkboxes in the arrow settings.
        /// </summary>
        private void Render_arrow(int i)
        {
            if (photo[i].Stored_cam_rot == null) return;
            // Фильтрация стрелок по меню
            if (photo[i].Hidden && !ArrowsCfg.ArrCfg.c_Show_hidden.Checked) return;
            if ((photo[i].ArrowText == "" || photo[i].ArrowText == null) && ArrowsCfg.ArrCfg.c_Hide_not_labeled.Checked) return;


            Gl.glPushMatrix();
            // The arrow is built in the photo's rotated frame, like RenderPhoto.
            Gl.glMultMatrixd(photo[i].RotMatrix);


            // Параметры для отрисовки цилиндра
            Gl.glEnable(Gl.GL_BLEND);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            Gl.glShadeModel(Gl.GL_SMOOTH);
            Gl.glHint(Gl.GL_POLYGON_SMOOTH_HINT, Gl.GL_NICEST);
            Gl.glEnable(Gl.GL_POLYGON_SMOOTH);

            Gl.glDisable(Gl.GL_DEPTH_TEST);

            // Проекция
            Point3D ss = photo[i].Stored_cam_pos;
            // In an orthographic view of the current pane the arrow's origin is dropped to height
            // 0.
            if (orthoCams[Visualizing_pane])
            {
                ss.Y = 0;
            }

            Point3D pos = ss;

            // Поворот осей вокруг y
            double[] r = photo[i].RotMatrix;
            // Dot products with the first three columns of the column-major RotMatrix, i.e. the
            // transpose of its 3×3 part applied to the stored position.
            ss = new Point3D(pos.X * r[0] + pos.Y * r[1] + pos.Z * r[2],
                pos.X * r[4] + pos.Y * r[5] + pos.Z * r[6],
                pos.X * r[8] + pos.Y * r[9] + pos.Z * r[10]);

            // якорная точка
            Point3D vec = Projection3D(new PointF(0.5f * photo[i].bmp_Width - (float)photo[i].CenterX, 0.5f * photo[i].bmp_Height + (float)photo[i].CenterY), i);
            // The anchor is the projection of pixel (W/2 - CenterX, H/2 + CenterY). Adding ss and
            // then subtracting it again leaves vec2 equal to that anchor, which is then normalised
            // into a unit direction.
            vec = new Point3D(vec.X + ss.X,
                vec.Y + ss.Y,
                vec.Z + ss.Z);

            // новлен точки

            Point3D vec2 = new Point3D(vec.X - ss.X,
                vec.Y - ss.Y,
                vec.Z - ss.Z);

            // выравнивание длины до 1

            double length = Math.Sqrt(vec2.X * vec2.X + vec2.Y * vec2.Y + vec2.Z * vec2.Z);

            vec2 = new Point3D(vec2.X / length,
                vec2.Y / length,
                vec2.Z / length);

            //--- расчёт вектора будет кончаться здесь, а следующая точка = данной +

            vec = new Point3D(ss.X + vec2.X, ss.Y + vec2.Y, ss.X + vec2.Y);
            // смещение в начальную точку цилиндра, облапывающую сферу вокруг  камеры 
            Gl.glTranslated(ss.X, ss.Y, ss.Z);

            // Расчёт углов
            double azimuth;
            double horizontal_length;
            double elevation;

            // Azimuth is measured in the XZ plane. acos of the horizontal length is the elevation
            // angle between 0° and 90°, without its sign; for example, (0.6, 0.8, 0) gives acos
            // 0.6 ≈ 53.13°.
            azimuth = Math.Atan2((vec2.Z), (vec2.X));
            horizontal_length = Math.Sqrt((vec2.X) * (vec2.X) + (vec2.Z) * (vec2.Z));
            elevation = Math.Acos(horizontal_length);

            // поворот по оси y - использует координату Z
            Gl.glRotated(180 - (elevation) * (180 / Math.PI), 1, 0, 0);
            // GLU quadrics are built along +Z, so these two rotations turn that axis into the
            // arrow's direction.
            Gl.glRotated((azimuth) * (180 / Math.PI), 0, 0, 1);

            // Рисование цилиндра
            Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);

            Gl.glDisable(Gl.GL_LIGHTING);

            // The three quadrics are created once and reused on every later call.
            if (!q_Created)
            {
                q_Con = Glu.gluNewQuadric();
                q_Cyl = Glu.gluNewQuadric();
                q_Sph = Glu.gluNewQuadric();
                q_Created = true;
            }
            Gl.glPushMatrix();
            // First pass: a black silhouette with depth writes off, slightly wider than the
            // coloured pass (shaft 0.05 vs 0.025, ball 0.18 vs 0.15, cone 0.21 vs 0.18, and a
            // longer cone starting at 1.975), so it shows as a dark edge around the arrow.
            Gl.glDepthMask(Gl.GL_FALSE);
            Gl.glColor3f(0, 0, 0);

            // Длина стрелки
            double arrow_length = ConvertToDouble(ArrowsCfg.ArrCfg.t_Arrow_len.Text);
            // Values below 0.01, including zero, negative input and anything ConvertToDouble turns
            // into a tiny number, fall back to 1.
            if (arrow_length < 0.01) arrow_length = 1;

            // The shaft is 2 units long, so scaling by half the setting makes it exactly
            // arrow_length; e.g. 3 gives a scale of 1.5.
            Gl.glScaled(arrow_length / 2, arrow_length / 2, arrow_length / 2);

            Glu.gluCylinder(q_Cyl, 0.05, 0.05, 2, 6, 1);
            Glu.gluSphere(q_Sph, 0.18, 24, 12);

            Gl.glTranslated(0, 0, 1.975);
            Glu.gluCylinder(q_Con, 0.21, 0, 0.58, 12, 1);

            Gl.glPopMatrix();

            Gl.glPushMatrix();
            Gl.glDepthMask(Gl.GL_TRUE);

            // Current takes priority over hidden, which takes priority over the visible-arrow
            // colour; panel colours are bytes scaled to 0…1.
            System.Drawing.Color col = ArrowsCfg.ArrCfg.p_Vis.BackColor;
            if (i == curPhoto)
                col = ArrowsCfg.ArrCfg.p_Cur.BackColor;
            else if (photo[i].Hidden)
                col = ArrowsCfg.ArrCfg.p_Hid.BackColor;

            Gl.glColor3f(col.R / 255f, col.G / 255f, col.B / 255f);
            Gl.glScaled(arrow_length / 2, arrow_length / 2, arrow_length / 2);

            Glu.gluCylinder(q_Cyl, 0.025, 0.025, 2, 6, 1);
            Glu.gluSphere(q_Sph, 0.15, 24, 12);

            Gl.glTranslated(0, 0, 2);
            Glu.gluCylinder(q_Con, 0.18, 0, 0.5, 12, 1);
            Gl.glPopMatrix();

            if ((photo[i].ArrowText != null) && (photo[i].ArrowText != ""))
            {
                Gl.glPushMatrix();
                Gl.glRotated(-90, 0, 1, 0);

                // Высота букв
                float curH = (float)arrow_length / 2 * 0.75f;
                Gl.glScaled(curH, curH, curH);

                // Определяем количество пробелов на конце
                int left_space = 0;
                string S = photo[i].ArrowText;
                // Counts trailing spaces and shifts the text left by 0.5 per space, e.g. "AB  "
                // moves -1.0.
                for (int v = S.Length - 1; v >= 0; v--)
                    if (S[v] == ' ') left_space++; else break;

                // Определяем количество пробелов в начале
                float up_alt = 0;
                // When the text is at least two characters long and both starts and ends with a
                // space, it is moved down by 1.02.
                if (S.Length >= 2 && S[0] == S[S.Length - 1] && S[0] == ' ')
                    up_alt = -1.02f;
                Gl.glTranslated(-0.5 * left_space, up_alt, 0);
                z3D_text.TextOut(photo[i].ArrowText);

                Gl.glPopMatrix();
            }

            // Pops the photo matrix. Blending, polygon smoothing and the disabled depth test are
            // left as set above, so later drawing inherits them.
            Gl.glPopMatrix();
            Gl.glShadeModel(Gl.GL_FLAT);
            Gl.glHint(Gl.GL_POLYGON_SMOOTH_HINT, Gl.GL_DONT_CARE);
        }

        /// <summary>
        /// Draws the ray lines stored on a photo. The ray-trace form's display choice limits the
        /// photos: 0 shows all, 1 and 3 only non-hidden ones, and 2 only the current photo.
        /// </summary>
        private void Ray_trace_photo(int i)
        {
            ShowErrors();

            switch (RayTrace.RayTrace_Form.c_What_show.SelectedIndex)
            {
                case 0: break;
                case 1:
                case 3: if (photo[i].Hidden) return; break;
                case 2: if (i != curPhoto) return; break;
            }

            // Choices 2 and 3 draw every ray; 0 and 1 draw only the selected one.
            bool ShowAll = (RayTrace.RayTrace_Form.c_What_show.SelectedIndex >= 2);

            Gl.glPushMatrix();

            try
            {
                Gl.glMultMatrixd(photo[i].RotMatrix);
                ShowErrors();

                // The viewport in window pixels, used both for the coarse Intersecting test and
                // for the per-sample visibility test.
                int[] vp = new int[4];
                Gl.glGetIntegerv(Gl.GL_VIEWPORT, vp);
                RectangleF Cameras = new RectangleF(vp[0], vp[1], vp[2], vp[3]);

                if ((RayTrace.RayTrace_Form != null) &&
                    (RayTrace.RayTrace_Form.c_Rays_show.Checked))
                {
                    Gl.glDisable(Gl.GL_DEPTH_TEST);

                    float W1 = RayTrace.RayTrace_Form.Width_main;
                    float W2 = RayTrace.RayTrace_Form.Width_line;

                    for (int ray = 0; ray < RayTrace.RayTrace_Form.c_Ray_name.Items.Count; ray++)
                    {
                        // В случае режима все-либо-выборочного режима показа лучей
                        if ((ShowAll == false) &&
                            (ray != RayTrace.RayTrace_Form.Selected_ray))
                            continue;

                        // A ray is drawn only if the photo has an entry for this index and its Z
                        // is positive; Z ≥ 1.5 picks the main width, otherwise the line width, and
                        // a zero width becomes 1.
                        if (ray >= 0 && ray < photo[i].Rays.Count && photo[i].Rays[ray].Z > 0)
                        {
                            //Рисование линии луча: из камеры (начало) в вектор луча, сдвинутый на 1 вправо (конец)

                            Point3D pos = Cam[cur_cam].Pos;
                            // The origin is the stored camera position for non-current photos that
                            // have one, otherwise the live camera; both are rotated by the
                            // transpose as in Render_arrow.
                            if (photo[i].Stored_cam_rot != null && i != curPhoto)
                            {
                                pos = photo[i].Stored_cam_pos;
                                double[] r = photo[i].RotMatrix;
                                pos = new Point3D(pos.X * r[0] + pos.Y * r[1] + pos.Z * r[2],
                                    pos.X * r[4] + pos.Y * r[5] + pos.Z * r[6],
                                    pos.X * r[8] + pos.Y * r[9] + pos.Z * r[10]);
                            }
                            else
                            {
                                double[] r = photo[i].RotMatrix;
                                pos = new Point3D(pos.X * r[0] + pos.Y * r[1] + pos.Z * r[2],
                                    pos.X * r[4] + pos.Y * r[5] + pos.Z * r[6],
                                    pos.X * r[8] + pos.Y * r[9] + pos.Z * r[10]);
                            }

                            //  Кончик луча, сдвинутого тоже на 1
                            Point3D end = Projection3D(new PointF((float)(photo[i].Rays[ray].X - 0.5) * photo[i].bmp_Width - (float)photo[i].CenterX,
                                (float)(-photo[i].Rays[ray].Y + 0.5) * photo[i].bmp_Height + (float)photo[i].CenterY), i);
                            end = new Point3D(end.X + pos.X,
                                end.Y + pos.Y,
                                end.Z + pos.Z);

                            Gl.glColor3f((float)photo[i].RayColors[ray].R / 255, (float)photo[i].RayColors[ray].G / 255, (float)photo[i].RayColors[ray].B / 255);

                            float curW = W2;
                            if (photo[i].Rays[ray].Z >= 1.5) curW = W1;
                            if (curW == 0) curW = 1;

                            Gl.glLineWidth(curW);
                            Gl.glEnable(Gl.GL_LINE_SMOOTH);

                            Gl.glPushMatrix();
                            try
                            {
                                // Builds a frame where local +X runs along the ray. The axis is
                                // the negative of (1,0,0)×ray, so rotating by -angle about it
                                // turns +X onto the ray. If the ray lies along the X axis, the
                                // rotation is skipped.
                                Gl.glTranslated(pos.X, pos.Y, pos.Z); // перемещение
                                Point3D ray_vector = new Point3D(end.X - pos.X, end.Y - pos.Y, end.Z - pos.Z); // новлен точки

                                // поворот и вращение

                                Point3D axis = new Point3D(0, ray_vector.Z, -ray_vector.Y);
                                double axis_length = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
                                double ray_length = Math.Sqrt(ray_vector.X * ray_vector.X + ray_vector.Y * ray_vector.Y + ray_vector.Z * ray_vector.Z);

                                if (Math.Abs(axis_length) > 0.00000001)
                                {
                                    double angle = Math.Acos(ray_vector.X / ray_length) * 180 / Math.PI;

                                    Gl.glRotated(-angle, axis.X / axis_length, axis.Y / axis_length, axis.Z / axis_length);
                                }

                                // After scaling, local x = 1 is the ray's end point, so the sample
                                // loop below covers 0 to just under 1 in hundredths.
                                Gl.glScaled(ray_length, ray_length, ray_length);

                                Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);

                                // The sample step: 5 for the selected ray of the current photo, 2
                                // for its other rays and 1 otherwise. Each step emits a
                                // half-transparent vertex at l and an opaque one at l + Freq -
                                // 0.2, which gives a repeating fade along the strip.
                                int Freq = 1;
                                if (i == curPhoto)
                                {
                                    if (ray == RayTrace.RayTrace_Form.Selected_ray) Freq = 5; else Freq = 2;
                                }
                                else
                                    Freq = 1;

                                double[] M = new double[16];
                                double[] P = new double[16];

                                Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, M);
                                Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, P);

                                #region Преобразование координат

                                double solid_x, solid_y, solid_z;

                                double x1, x2;

                                x1 = 0;

                                // Window positions of local x = 0 and x = 20, i.e. twenty ray
                                // lengths out; the whole ray is skipped when Intersecting rejects
                                // that screen segment.
                                Glu.gluProject(x1 / 100, 0, 0, M, P, vp, out solid_x, out solid_y, out solid_z);
                                PointF p0 = new PointF((float)solid_x, (float)solid_y);

                                x1 = 2000;
                                Glu.gluProject((x1 / 100) + 0, 0, 0, M, P, vp, out solid_x, out solid_y, out solid_z);
                                PointF p1 = new PointF((float)solid_x, (float)solid_y);
                                #endregion

                                if (Intersecting(Cameras, p0, p1))
                                {
                                    bool visible = false;
                                    Gl.glBegin(Gl.GL_LINE_STRIP);
                                    try
                                    {
                                        // Samples are projected one by one. After any sample has
                                        // landed inside the viewport, the first step with both
                                        // samples outside ends the strip, since the line has left
                                        // the screen.
                                        int dist = 100;
                                        for (int l = 0; l < dist; l += Freq)
                                        {
                                            x2 = l;
                                            Gl.glColor4f((float)photo[i].RayColors[ray].R / 255, (float)photo[i].RayColors[ray].G / 255, (float)photo[i].RayColors[ray].B / 255, 0.5f);

                                            if (!line_prizm_exists)
                                            {
                                                line_prizm_exists = true;
                                                line_as_prizm = Glu.gluNewQuadric();
                                            }

                                            Gl.glVertex3d(x2 / 100, 0, 0);

                                            Glu.gluProject((x2 / 100) + 0, 0, 0, M, P, vp, out solid_x, out solid_y, out solid_z);
                                            PointF p01 = new PointF((float)solid_x, (float)solid_y);

                                            bool pt0 = Cameras.Contains(p01);
                                            if (pt0) visible = true;


                                            x2 = l + Freq - 0.2;
                                            Gl.glColor3f((float)photo[i].RayColors[ray].R / 255, (float)photo[i].RayColors[ray].G / 255, (float)photo[i].RayColors[ray].B / 255);
                                            Gl.glVertex3d(x2 / 100, 0, 0);

                                            Glu.gluProject((x2 / 100) + 0, 0, 0, M, P, vp, out solid_x, out solid_y, out solid_z);
                                            PointF p02 = new PointF((float)solid_x, (float)solid_y);

                                            bool pt1 = Cameras.Contains(p02);
                                            if (pt1) visible = true;

                                            if  (!(pt0 || pt1) && visible)
                                                break;
                                        }
                                    }
                                    finally
                                    {
                                        // glEnd sits in a finally block so the strip is closed
                                        // even if a call inside throws; the pops at the outer
                                        // finally blocks keep the matrix stack balanced the same
                                        // way.
                                        Gl.glEnd();
                                    }

                                    ShowErrors();
                                }

                            }
                            finally
                            {
                                Gl.glPopMatrix();
                            }

                            // Width and smoothing are reset after each ray so the next ray, or
                            // later drawing, starts from width 1.
                            Gl.glLineWidth(1f);
                            Gl.glDisable(Gl.GL_LINE_SMOOTH);
                            ShowErrors();
                        }
                    }
                    ShowErrors();
                }

            }
            finally
            {
                Gl.glPopMatrix();
            }

        }


        /// <summary>
        /// Пересекаются ли прямоугольник и отрезок
        /// </summary>
        /// <param name="R">Прямоугольник в двумерном пространстве</param>
        /// <param name="P1">Первая точка отрезка в двумерном пространстве</param>
        /// <param name="P2">Вторая точка отрезка в двумерном пространстве</param>
        /// <returns>Пересекаются ли фигуры</returns>
        private static bool Intersecting(RectangleF R, PointF P1, PointF P2)
        {
            //  Пересечение с верхней стороной
            PointF p0 = new PointF(((P2.Y != P1.Y) ? P1.X + (P2.X - P1.X) * (R.Y - P1.Y) / (P2.Y - P1.Y) : P1.X), R.Y);
            // For each side, the point where the line through P1 and P2 meets that side's line is
            // tested with RectangleF.Contains, which accepts the left and top edges but not the
            // right and bottom ones. When the segment is horizontal or vertical, the formula falls
            // back to P1's coordinate.
            if (R.Contains(p0)) return true;

            //  Пересечение с нижней стороной
            PointF p1 = new PointF(((P2.Y != P1.Y) ? P1.X + (P2.X - P1.X) * (R.Y + R.Height - P1.Y) / (P2.Y - P1.Y) : P1.X), R.Y);
            if (R.Contains(p1)) return true;

            //  Пересечение с левой стороной
            PointF p2 = new PointF(R.X, ((P2.X != P1.X) ? P1.Y + (P2.Y - P1.Y) * (R.X - P1.X) / (P2.X - P1.X) : P1.Y));
            // Example: R = (0, 0, 100, 100), P1 = (-50, 50) and P2 = (150, 50) are horizontal, so
            // the top test gives (-50, 0), which is outside. This side gives (0, 50), which is
            // inside, so the result is true.
            if (R.Contains(p2)) return true;

            //  Пересечение с правой стороной
            PointF p3 = new PointF(R.X, ((P2.X != P1.X) ? P1.Y + (P2.Y - P1.Y) * (R.X + R.Width - P1.X) / (P2.X - P1.X) : P1.Y));
            if (R.Contains(p3)) return true;

            // Reached only when none of the four computed points lies in the rectangle.
            return false;
        }
    }
}
