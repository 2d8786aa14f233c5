/*
 * Draws the LOLA height points held in HeightsMap and several related views: the points are culled
 * per square against the view frustum, optionally thinned and filtered by longitude, latitude or
 * distance bands set in the FilterLOLA window, and drawn as flat squares, triangles or line
 * spikes, with each square's geometry optionally cached in a display list. The point nearest the
 * camera is marked, and its coordinates and its height difference against the HHypso grid are
 * written back into FilterLOLA. The file also holds a height colour ramp, textured moon tiles, a
 * planet grid sphere, and the frame driver Visualizy, which renders each pane of the current
 * split_mode. Frustum planes come from the projection and modelview matrices current when
 * calculateFrustumPlanes runs, so they must be recomputed after the object transform is applied
 * and before isPointInFrustum is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tao.OpenGl;
using Tao.FreeGlut;
using Tao.DevIl;
using Tao.Platform.Windows;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;

namespace PanoPhoto
{
      public partial class Form1 : Form
    {
        /// <summary>
        /// Runs one pass, or two when ShowHeightsShape is 0. Each pass walks every square and point
        /// and emits GL primitives for those that pass the culling, thinning and band tests. Culled
        /// squares and thinned points are dropped before the nearest-point search, so they can
        /// never become the nearest point.
        /// </summary>
        private void DoShowHeightsMap( int pane )
        {
            // The entered longitude and latitude widths are multiplied by this factor and halved,
            // so the band tests below accept points within that half-width on either side of the
            // entered value.
            const double cell = 360 / 1.092017606387812e+07;
            // Each band is active only when FilterLOLA exists, its master switch is on, the window
            // is visible, and that band's own checkbox is ticked; an inactive band contributes 0
            // for its centre and width.
            var showLon = FilterLOLA != null && FilterLOLA.chkFilterLLOLA_ON.Checked && FilterLOLA.Visible && FilterLOLA.check_Longitude.Checked;
            var longitude = showLon ? LoadKarkasMap.ConvertDegrees( FilterLOLA.textBox_Longitude.Text ) : 0;
            var longitude_width = ( showLon ? ConvertToDouble( FilterLOLA.textBox_Width_Lon.Text ) : 0 ) * cell / 2;
            var showLat = FilterLOLA != null && FilterLOLA.chkFilterLLOLA_ON.Checked && FilterLOLA.Visible && FilterLOLA.check_Latitude.Checked;
            var Latitude = showLat && FilterLOLA.check_Latitude.Checked ? LoadKarkasMap.ConvertDegrees( FilterLOLA.textBox_Latitude.Text ) : 0;
            var Latitude_width = ( showLat && FilterLOLA.check_Latitude.Checked ? ConvertToDouble( FilterLOLA.textBox_Width_Lat.Text ) : 0 ) * cell / 2;
            var showDist = FilterLOLA != null && FilterLOLA.chkFilterLLOLA_ON.Checked && FilterLOLA.Visible && FilterLOLA.check_Distance.Checked;
            var Distance = showDist && FilterLOLA.check_Distance.Checked ? LoadKarkasMap.ConvertDegrees( FilterLOLA.textBox_Distance.Text ) : 0;
            // Unlike the angular widths, the distance width is used as entered, neither scaled nor
            // halved, and is compared directly against the absolute difference in Euclidean
            // distance.
            var Distance_width = showDist && FilterLOLA.check_Distance.Checked ? ConvertToDouble( FilterLOLA.textBox_WidthDist.Text ) : 0;
            // Filter mode from the combo box. Index 2 hides points inside an active band, index 0
            // hides points outside every active band, and any other index draws both kinds in
            // different colours.
            var typeFilter = 0;
            if ( FilterLOLA != null )
                typeFilter = FilterLOLA.cbFilterLOLA_type.SelectedIndex;

            // With no squares loaded, the method returns before touching any GL state or matrix,
            // so no push/pop imbalance arises.
            if ( HeightsMap == null || HeightsMap.Count == 0 )
                return;
            Gl.glPushMatrix();
            // WireRot is applied before calculateFrustumPlanes, so the planes are expressed in the
            // heights map's own coordinates and can be tested directly against square cores.
            Gl.glMultMatrixd( WireRot );
            Gl.glDisable( Gl.GL_TEXTURE_2D );
            Gl.glDisable( Gl.GL_BLEND );
            Gl.glLineWidth( 1f );

            calculateFrustumPlanes();
            Gl.glEnable( Gl.GL_DEPTH_TEST );
            Gl.glDepthFunc( Gl.GL_LEQUAL );
            Gl.glColorMask( Gl.GL_TRUE, Gl.GL_TRUE, Gl.GL_TRUE, Gl.GL_TRUE );
            Gl.glDisable( Gl.GL_BLEND );
            if ( !showLon && !showLat && !showDist )
                Gl.glColor4f( 0.5f, 0.5f, 0.0f, 0.5f );
            double nearest_Distance = -1;
            LoadLOLADialog.LOLA_Pt nearest_Pt = null;
            // пока открыто окно фильтра, полосы, отметки и ближайшая точка считаются каждый кадр, без дисплейных списков
            var use_lists = LoadLOLADialog.Use_display_lists && !( FilterLOLA != null && FilterLOLA.Visible );
            // With ShowHeightsShape 0 there are two passes. g=1 writes wireframe depth only
            // (colour mask off) into a freshly cleared depth buffer, and g=2 draws filled coloured
            // triangles over it with GL_LEQUAL. Every other shape value runs the g=2 pass alone.
            for ( int g = ShowHeightsShape == 0 ? 1 : 2; g <= 2; g++ ) {
                // The nearest point is searched only in the g=2 pass, so with two passes it is
                // still found once per frame.
                var calcNearest = FilterLOLA != null && FilterLOLA.Visible && g == 2;
                var CurPos = new Point3D();

                // OpenGL matrices are column-major, so these three dot products multiply the
                // camera position by the transpose of WireRot's 3x3 part. For a pure rotation this
                // is its inverse, which takes the camera into the same frame as the points.
                CurPos.X = Cam[pane].Pos.X * WireRot[0] + Cam[pane].Pos.Y * WireRot[1] + Cam[pane].Pos.Z * WireRot[2];
                CurPos.Y = Cam[pane].Pos.X * WireRot[4] + Cam[pane].Pos.Y * WireRot[5] + Cam[pane].Pos.Z * WireRot[6];
                CurPos.Z = Cam[pane].Pos.X * WireRot[8] + Cam[pane].Pos.Y * WireRot[9] + Cam[pane].Pos.Z * WireRot[10];
                if ( ShowHeightsShape == 2 ) {
                    Gl.glPolygonMode( Gl.GL_FRONT_AND_BACK, Gl.GL_LINE );
                    Gl.glDisable( Gl.GL_TEXTURE_2D );
                } else if ( ShowHeightsShape == 0 ) {
                    Gl.glDisable( Gl.GL_TEXTURE_2D );
                    if ( g == 1 ) {
                        Gl.glPolygonMode( Gl.GL_FRONT_AND_BACK, Gl.GL_LINE );
                        // Clearing depth here leaves this pane's depth buffer filled by the
                        // heights wireframe alone before the visible pass.
                        Gl.glClear( Gl.GL_DEPTH_BUFFER_BIT );
                        Gl.glEnable( Gl.GL_DEPTH_TEST );
                        Gl.glColorMask( Gl.GL_FALSE, Gl.GL_FALSE, Gl.GL_FALSE, Gl.GL_FALSE );
                        ShowErrors();
                    } else {
                        Gl.glColorMask( Gl.GL_TRUE, Gl.GL_TRUE, Gl.GL_TRUE, Gl.GL_TRUE );
                        Gl.glPolygonMode( Gl.GL_FRONT_AND_BACK, Gl.GL_FILL );
                        ShowErrors();
                    }
                } else {
                    Gl.glPolygonMode( Gl.GL_FRONT_AND_BACK, Gl.GL_FILL );
                    Gl.glDisable( Gl.GL_TEXTURE_2D );
                }
                Point3D nearest_Pt3d = new Point3D( -1, -1, -1 );
                // A fixed seed makes the thinning below pick the same subset of points every
                // frame, so the display does not flicker.
                var rnd = new Random( 1 );
                var n1 = 1;
                // When thinning is on, one point out of every n1 consecutive points is kept.
                // Unparsable text or a value below 1 falls back to 1, which disables thinning.
                if ( FilterLOLA != null && FilterLOLA.ckCutLOLAMeasures.Checked ) {
                    try {
                        n1 = Convert.ToInt32( FilterLOLA.edCutLOLAMeasures.Text );
                    } catch {
                        n1 = 1;
                    }
                    if ( n1 < 1 )
                        n1 = 1;
                }
                int ci = rnd.Next( n1 );
                Gl.glColor4f( 1.0f, 0.25f, 0, LOLA_opacity );
                // Shown flags are cleared only while a band is active. Below, each point that
                // survives filtering sets its flag again, so the flags reflect this frame's
                // filter.
                if ( showDist || showLat || showLon ) {
                    foreach ( var square in HeightsMap ) {
                        foreach ( var i in Enumerable.Range(0, square.Points_count) ) {
                            var pt = square.Points( i );
                            pt.Shown = false;
                        }
                    }
                }
                foreach ( var square in HeightsMap ) {
                    var sh1 = isPointInFrustum( square.Cores[0] );
                    var sh2 = isPointInFrustum( square.Cores[1] );
                    var sh3 = isPointInFrustum( square.Cores[2] );
                    var sh4 = isPointInFrustum( square.Cores[3] );
                    var sh5 = isPointInFrustum( square.Cores[4] );
                    var sh6 = isPointInFrustum( square.Cores[5] );
                    var sh7 = isPointInFrustum( square.Cores[6] );
                    var sh8 = isPointInFrustum( square.Cores[7] );
                    var sh9 = isPointInFrustum( square.Cores[8] );
                    // A square is skipped only when none of its nine cores lies in the frustum and
                    // its offset exceeds 4 in X_km or Y_km. Squares near the origin are always
                    // processed, even when their cores are all outside the view.
                    if ( !sh1 && !sh2 && !sh3 && !sh4 && !sh5 && !sh6 && !sh7 && !sh8 && !sh9 ) {
                        if ( Math.Abs( square.X_km ) > 4 || Math.Abs( square.Y_km ) > 4 )
                            continue;
                    }
                    var in_plane = sh2 && sh3 && sh4 && sh5 && sh6 && sh7 && sh8 && sh9;
                    // Geometry is rebuilt whenever a square has no list yet or lists are off.
                    // Without lists, any stored list is cleared, so a later switch back to lists
                    // compiles a fresh one.
                    if ( square.Display_list == 0 || use_lists == false ) {
                        if ( use_lists ) {
                            square.Display_list = Gl.glGenLists( 1 );
                            Gl.glNewList( square.Display_list, Gl.GL_COMPILE );
                        } else
                            square.Clear_display_list();

                        // The primitive must match the vertex count emitted per point below: four
                        // for quads, three for triangles, and four (two segments) for lines.
                        if ( ShowHeightsShape == 2 ) {
                            Gl.glBegin( Gl.GL_QUADS );
                        }else if ( ShowHeightsShape == 0) {
                            Gl.glBegin( Gl.GL_TRIANGLES );
                        } else {
                            Gl.glBegin( Gl.GL_LINES );
                        }
                        foreach ( var i in Enumerable.Range( 0, square.Points_count ) ) {
                            // Example with n1=4: indices 0–3 form a group, a new random ci in 0..3
                            // is drawn at i=0, and only the point with i%4==ci is kept. At i=4 the
                            // next group draws a new ci.
                            if ( n1 > 1 ) {
                                int mod = i % n1;
                                if ( mod == 0 )
                                    ci = rnd.Next( n1 );
                                if ( mod != ci )
                                    continue;
                            }
                            var pt = square.Points( i ).Pt;
                            var pt1 = new Point3D(pt.X - 50, pt.Y, pt.Z);
                            // In-band test. Angular differences are scaled by 10000, truncated to
                            // int, reduced modulo 3600000 and made absolute, so differences of a
                            // whole 360 fold to 0. For example, a centre of 30 and a point at
                            // 390.0002 gives 3600002 % 3600000 = 2. With both longitude and
                            // latitude active, a point must be inside both bands. Latitude alone
                            // needs only its own band. Distance compares the point's distance from
                            // the origin with Distance and is ORed with the other tests.
                            if ( ( showLon && Math.Abs( (int)( ( square.Points(i).Longitude - longitude ) * 10000 ) % 3600000 ) < longitude_width * 10000 &&
                                   ( showLat == false || Math.Abs( (int)( ( square.Points(i).Latitude - Latitude ) * 10000 ) % 3600000 ) < Latitude_width * 10000 ) ) ||
                                ( showLat && ( showLon == false ) && Math.Abs( (int)( ( square.Points(i).Latitude - Latitude ) * 10000 ) % 3600000 ) < Latitude_width * 10000 ) ||
                                ( showDist && Math.Abs( ( Math.Sqrt( Sqr( pt.X ) + Sqr( pt.Y ) + Sqr( pt.Z ) ) - Distance ) ) <= Distance_width ) ) {
                                // Mode 2 hides in-band points before they are marked Shown or
                                // considered for nearest.
                                if ( typeFilter == 2 ) continue;
                                if ( square.Points( i ).Mark )
                                    Gl.glColor4f( 0.0f, 0.75f, 0.0f, 0.75f );
                                else
                                    Gl.glColor4f( 1f, 1f, 0, 0.5f );
                            } else {
                                // Mode 0 with any band active drops out-of-band points. With no
                                // band active, every point falls through here and is drawn.
                                if ( showLon || showLat || showDist ) if ( typeFilter == 0 ) continue;
                                // Out-of-band points use the height colour ramp when enabled.
                                // Otherwise marked points are green and the rest orange.
                                if ( ShowColorHeights ) {
                                    do_Color_From_Height( square.Points( i ).H_original, LOLA_opacity );
                                } else
                                if ( square.Points( i ).Mark )
                                    Gl.glColor3f( 0.0f, 0.75f, 0.0f );
                                else
                                    Gl.glColor3f( 1f, 0.25f, 0f );
                            }
                            square.Points( i ).Shown = true;
                            // Nearest is measured in the horizontal X–Z plane only, ignoring
                            // height. Squared distances are compared, and -1 means nothing has
                            // been found yet.
                            if ( calcNearest ) {
                                var Dx = pt.X - CurPos.X;
                                var Dz = pt.Z - CurPos.Z;
                                if ( nearest_Distance == -1 || nearest_Distance > Dx * Dx + Dz * Dz ) {
                                    nearest_Pt = square.Points( i );
                                    nearest_Distance = ( Dx * Dx + Dz * Dz );
                                }

                            }
                            // Shape 2 is a flat 100×100 square at the point's height. Shape 0 is a
                            // triangle with its tip at the point and its base 100 below. Any other
                            // shape is a 50-wide base line plus a vertical stem up to the point.
                            if ( ShowHeightsShape == 2 ) {
                                Gl.glVertex3d( pt.X - 50, pt.Y, pt.Z - 50 );
                                Gl.glVertex3d( pt.X - 50, pt.Y, pt.Z + 50 );
                                Gl.glVertex3d( pt.X + 50, pt.Y, pt.Z + 50 );
                                Gl.glVertex3d( pt.X + 50, pt.Y, pt.Z - 50 );
                            } else if ( ShowHeightsShape == 0 ) {
                                Gl.glVertex3d( pt.X - 25, pt.Y - 100, pt.Z );
                                Gl.glVertex3d( pt.X, pt.Y, pt.Z );
                                Gl.glVertex3d( pt.X + 25, pt.Y - 100, pt.Z );
                            } else {
                                Gl.glVertex3d( pt.X - 25, pt.Y - 100, pt.Z );
                                Gl.glVertex3d( pt.X + 25, pt.Y - 100, pt.Z );
                                Gl.glVertex3d( pt.X, pt.Y - 100, pt.Z );
                                Gl.glVertex3d( pt.X, pt.Y, pt.Z );
                            }
                        }
                        // glEnd must close the primitive before glEndList, or the list would be
                        // left with an open glBegin.
                        Gl.glEnd();
                        if ( use_lists )
                            Gl.glEndList();
                    }
                    // GL_COMPILE only records commands, so a freshly compiled list must also be
                    // called here to appear in this frame.
                    if ( square.Display_list != 0 && use_lists )
                        Gl.glCallList( square.Display_list );
                }
                Gl.glDepthMask( Gl.GL_TRUE );
            }
            // nearest_Pt can be set only when calcNearest held, which needs FilterLOLA to be
            // non-null, so the FilterLOLA accesses below are reached only in that case.
            if ( nearest_Pt != null ) {
                Gl.glColor3f( 1f, 1f, 1f );
                Gl.glBegin( Gl.GL_LINES );
                var pt = nearest_Pt.Pt;
                var pt1 = new Point3D(pt.X - 25, pt.Y, pt.Z);
                Gl.glVertex3d( pt.X + 25, pt.Y, pt.Z );
                Gl.glVertex3d( pt1.X, pt1.Y, pt1.Z );
                Gl.glVertex3d( pt.X, pt.Y, pt.Z );
                Gl.glVertex3d( pt.X, pt.Y - 25, pt.Z );
                Gl.glEnd();
                FilterLOLA.textBox_nearest_Lat.Text = LoadKarkasMap.ConvertToDegrees( nearest_Pt.Latitude );
                FilterLOLA.textBox_nearest_Lon.Text = LoadKarkasMap.ConvertToDegrees( nearest_Pt.Longitude );
                // The nearest latitude box turns lime when its formatted text exactly equals the
                // entered latitude text.
                FilterLOLA.textBox_nearest_Lat.BackColor = FilterLOLA.textBox_nearest_Lat.Text == FilterLOLA.textBox_Latitude.Text ? Color.Lime : SystemColors.Window;
                if ( HHypso != null && HHypso.GetLength( 0 ) > 0 ) {
                    Point3D pt3d = nearest_Pt.Pt;
                    // A point's X and Z are divided by ScaleX and ScaleY and offset by ViewPt to
                    // give a pixel position in the hypsometric grid.
                    var tempX = (int)( pt3d.X / ScaleX + ViewPt.X );
                    var tempY = (int)( pt3d.Z / ScaleY + ViewPt.Y );
                    var moon_R = 1740000.0;
                    // Radial correction: R is the pixel radius times 10, angle is R/moon_R, and
                    // both coordinates are scaled by moon_R·tan(angle)/R. Example: (3000,4000)
                    // gives R=50000, angle≈0.028736, RR≈50013.7, factor≈1.000275, so the result is
                    // (3000,4001) after truncation.
                    var R = Math.Sqrt( tempX * tempX + tempY * tempY ) * 10;
                    var angle = R / moon_R;
                    double RR = moon_R * Math.Tan( angle );
                    tempX = (int)( tempX * RR / R );
                    tempY = (int)( tempY * RR / R );
                    // Indices are range-checked after division by DivHypso. Out of range, the
                    // difference box is emptied rather than indexing outside HHypso.
                    if ( tempX < 0 || tempY < 0 ||
                         tempX / DivHypso >= HHypso.GetLength( 0 ) ||
                         tempY / DivHypso >= HHypso.GetLength( 1 ) ) {
                        FilterLOLA.textBox_diff.Text = "";
                    } else {
                        // The grid height less HypsoH0 is subtracted from the point's original
                        // height, and the result is shown with two decimals.
                        var hs = HHypso[tempX / DivHypso, tempY / DivHypso] - HypsoH0;
                        FilterLOLA.textBox_diff.Text = ( nearest_Pt.H_original - hs ).ToString( "0.00" );
                    }
                } else
                    FilterLOLA.textBox_diff.Text = "";
            }
            // Draws a segment for each point, from its position to the same position shifted in Y
            // by its height minus the grid height. Cyan means positive and purple means zero or
            // negative. Grid cells of 0 or above 9999 are skipped. This index uses the plain
            // scaled coordinates without the radial correction.
            if ( HHypso != null && HHypso.GetLength( 0 ) > 0 && ShowErrorHeights ) {
                Gl.glBegin( Gl.GL_LINES );
                foreach ( var square in HeightsMap ) {
                    foreach ( var i in Enumerable.Range(0, square.Points_count) ) {
                        var pt3d = square.Points(i).Pt;
                        var pt3d1 = pt3d;
                        var tempX = (int)( pt3d.X / ScaleX + ViewPt.X );
                        var tempY = (int)( pt3d.Z / ScaleY + ViewPt.Y );
                        if ( tempX < 0 || tempX / DivHypso >= HHypso.GetLength( 0 ) ||
                             tempY < 0 || tempY / DivHypso >= HHypso.GetLength( 1 ) ||
                             HHypso[tempX / DivHypso, tempY / DivHypso] == 0 ||
                             HHypso[tempX / DivHypso, tempY / DivHypso] > 9999 ) {
                            continue;
                        }
                        var hs = HHypso[tempX / DivHypso, tempY / DivHypso] - HypsoH0;
                        hs = square.Points( i ).H_original - hs;
                        pt3d1.Y = pt3d1.Y + hs;
                        if ( hs > 0 )
                            Gl.glColor4f( 0, 0.5f, 0.5f, LOLA_opacity );
                        else
                            Gl.glColor4f( 0.5f, 0f, 0.5f, LOLA_opacity );

                        Gl.glVertex3d( pt3d.X, pt3d.Y, pt3d.Z );
                        Gl.glVertex3d( pt3d1.X, pt3d1.Y, pt3d1.Z );
                    }
                }
                Gl.glEnd();
            }
            // Pops the matrix pushed at the start, undoing WireRot, on the path that did not
            // return early.
            Gl.glPopMatrix();
            ShowErrors();
        }
        /// <summary>
        /// Piecewise colour ramp, with each channel clamped to 0..1. Examples: -1000 gives B 0.5;
        /// -450 gives B 0.85; -150 gives G 0.5 and B≈0.833; 1500 gives R and G 0.5; 3000 gives pure
        /// red; 4500 gives R 1, G 0.75, and B clamped from 1.5 to 1.
        /// </summary>
        public void get_Color_From_Height( float Height, out float R, out float G, out float B ) {
            if ( Height < -600f ) {
                R = 0f;
                G = 0f;
                B = Math.Min( 1f, Math.Max( 0f, ( 2000f + Height ) / 2000f ) );
            } else if ( Height < -300f ) {
                R = 0f;
                G = 0f;
                B = Math.Min( 1f, Math.Max( 0f, 0.7f + ( Height + 600f ) / 300f * 0.3f ) );
            } else if ( Height < 0f ) {
                R = 0f;
                G = Math.Min( 1f, Math.Max( 0f, ( 300f - -Height ) / 300f ) );
                B = Math.Min( 1f, Math.Max( 0f, ( 600f - Height ) / 900f ) );
            } else if ( Height < 3000f ) {
                R = Math.Min( 1f, Math.Max( 0f, Height / 3000f ) );
                G = Math.Min( 1f, Math.Max( 0f, ( 3000f - Height ) / 3000f ) );
                B = 0f;
            } else {
                R = 1f;
                G = Math.Min( 1f, Math.Max( 0f, ( 2000f - ( 5000f - Height ) ) / 2000f ) );
                B = Math.Min( 1f, Math.Max( 0f, ( 1000f - ( 4000f - Height ) ) / 1000f ) );
            }
        }
        public void do_Color_From_Height( float Height, float alpha ) {
            float R, G, B;
            get_Color_From_Height( Height, out R, out G, out B );
            Gl.glColor4f( R, G, B, alpha );
        }

        /// <summary>
        /// Tile grid indexed [longitude row, latitude column]. Dimension 1 divides latitude into
        /// 180-degree slices and dimension 0 divides longitude into 360-degree slices.
        /// </summary>
        public DynamicTexture[,] MoonTex;
        /// <summary>
        /// Each tile is split into 512/size by 512/size quads, so 8×8 quads when there are more
        /// than 8 tiles and 32×32 otherwise. A quad is skipped when all four corners are outside
        /// the frustum. Example: 2 latitude by 4 longitude tiles gives 8 tiles, size 16, and each
        /// 90°×90° tile is split into 2.8125° quads.
        /// </summary>
        public void DoShowMoonTexture() {
            Gl.glPushMatrix();
            calculateFrustumPlanes();
            var lon_x = MoonTex.GetLength(1);
            var lon_y = MoonTex.GetLength(0);
            Gl.glColor3f(1.0f, 1.0f, 1.0f);
            var size = lon_y * lon_x > 8 ? 64 : 16;
            for (var i = 0; i < lon_x; i++)
                for (var ii = 0; ii < lon_y; ii++) {
                    var tex = MoonTex[ii, i].tex();
                    // Tiles whose texture id is not positive are skipped entirely.
                    if (tex <= 0)
                        continue;
                    var b = false;
                    for (var iii = 0; iii < 512; iii += size)
                        for (var iii2 = 0; iii2 < 512; iii2 += size) {
                            var ppp1 = LatLon2P3D(i * 180.0 / lon_x - 90.0 + (iii + 0) / 512.0 * (180.0 / lon_x), ii * 360.0 / lon_y + (iii2 + 0) / 512.0 * (360.0 / lon_y));
                            var ppp2 = LatLon2P3D(i * 180.0 / lon_x - 90.0 + (iii + 0) / 512.0 * (180.0 / lon_x), ii * 360.0 / lon_y + (iii2 + size) / 512.0 * (360.0 / lon_y));
                            var ppp3 = LatLon2P3D(i * 180.0 / lon_x - 90.0 + (iii + size) / 512.0 * (180.0 / lon_x), ii * 360.0 / lon_y + (iii2 + size) / 512.0 * (360.0 / lon_y));
                            var ppp4 = LatLon2P3D(i * 180.0 / lon_x - 90.0 + (iii + size) / 512.0 * (180.0 / lon_x), ii * 360.0 / lon_y + (iii2 + 0) / 512.0 * (360.0 / lon_y));
                            if (!isPointInFrustum(ppp1) && !isPointInFrustum(ppp2) && !isPointInFrustum(ppp3) && !isPointInFrustum(ppp4))
                                continue;
                            if (!b) {
                                Gl.glBindTexture(Gl.GL_TEXTURE_2D, tex);
                                Gl.glEnable(Gl.GL_TEXTURE_2D);
                                Gl.glDisable(Gl.GL_BLEND);
                                Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
                                Gl.glEnable(Gl.GL_DEPTH_TEST);
                            }
                            Gl.glBegin(Gl.GL_QUADS);
                            // The v coordinate is flipped (1 − fraction), so rising latitude maps
                            // to decreasing v within the tile image.
                            Gl.glTexCoord2d((iii2 + 0) / 512.0, 1.0 - (iii + 0) / 512.0);
                            Gl.glVertex3d(ppp1.X, ppp1.Y, ppp1.Z);
                            Gl.glTexCoord2d((iii2 + size) / 512.0, 1.0 - (iii + 0) / 512.0);
                            Gl.glVertex3d(ppp2.X, ppp2.Y, ppp2.Z);
                            Gl.glTexCoord2d((iii2 + size) / 512.0, 1.0 - (iii + size) / 512.0);
                            Gl.glVertex3d(ppp3.X, ppp3.Y, ppp3.Z);
                            Gl.glTexCoord2d((iii2 + 0) / 512.0, 1.0 - (iii + size) / 512.0);
                            Gl.glVertex3d(ppp4.X, ppp4.Y, ppp4.Z);
                            Gl.glEnd();
                        }
                }
            Gl.glDisable(Gl.GL_DEPTH_TEST);
            Gl.glPopMatrix();
        }
    
        /// <summary>
        /// Latitude is negated and longitude shifted by 180 before projecting onto the surface at
        /// height 0.
        /// </summary>
        public Point3D LatLon2P3D( double lat, double lon ) {
            return Project2Surface( -lat, lon - 180, 0.0 );
        }
        /// <summary>
        /// Moves the origin down by the radius, rotates by the view latitude and longitude plus
        /// fixed 90° and 180° turns, and scales by planet_R/100 before drawing the sphere. The
        /// second argument is true only when ShowPlanetGrids is 2.
        /// </summary>
        public void DoShowPlanetGrids() {
            Gl.glPushMatrix();
            double planet_R = 1.74 * 1E+6;
            Gl.glTranslated( 0, -planet_R, 0);
            Gl.glRotated( ViewPt_Lat, 1.0, 0.0, 0.0 );
            Gl.glRotated( ViewPt_Lon, 0.0, 1.0, 0.0 );
            Gl.glRotated( 90, 1.0, 0.0, 0.0 );
            Gl.glRotated( 180, 0.0, 1.0, 0.0 );
            Gl.glScaled( planet_R / 100, planet_R / 100, planet_R / 100 );
            DoShowWireSphere( false, ShowPlanetGrids == 2 );
            Gl.glPopMatrix();
        }


        /// <summary>
        /// Clears colour and depth once for the whole window, then renders each pane of the split
        /// mode. Mode 0 has one pane and leaves Rendering_pane at 0, modes 1–2 have two, mode 3 has
        /// four (Rendering_pane 3,4,1,2 for panes 0–3), and modes 4–6 have three. Rendering_pane is
        /// reset to 0 before flushing and repainting AnT.
        /// </summary>
        public void Visualizy() {
            Gl.glClearColor( 0.0f, 0.0f, 0.0f, 0.0f );
            Gl.glClear( Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT );

            switch ( split_mode ) {
                case 0:
                    Visualizy_pane( 0 );
                    break;
                case 1:
                case 2:
                    Rendering_pane = 1;
                    Visualizy_pane( 0 );
                    Rendering_pane = 2;
                    Visualizy_pane( 1 );
                    break;
                case 3:
                    Rendering_pane = 3;
                    Visualizy_pane( 0 );
                    Rendering_pane = 4;
                    Visualizy_pane( 1 );
                    Rendering_pane = 1;
                    Visualizy_pane( 2 );
                    Rendering_pane = 2;
                    Visualizy_pane( 3 );
                    break;
                case 4:
                case 5:
                case 6:
                    Rendering_pane = 1;
                    Visualizy_pane( 0 );
                    Rendering_pane = 2;
                    Visualizy_pane( 1 );
                    Rendering_pane = 3;
                    Visualizy_pane( 2 );
                    break;
            }
            Rendering_pane = 0;
            Gl.glFlush();
            AnT.Invalidate();
            AnT.Update();
        }
        /// <summary>
        /// The GL viewport origin is bottom-left, so y=h places pane 0 in the upper half. Example,
        /// mode 3 at 800×600: each pane is 400×300, and panes 2 and 3 get y=300, the top row. Mode
        /// 4 has pane 0 as the left half, with pane 1 above pane 2 on the right. Mode 5 has pane 0
        /// across the top, with panes 1 and 2 side by side below. Mode 6 has three columns.
        /// </summary>
        private void SetupProjection( int pane ) {
            // Область окна для секции pane при разделении экрана split_mode
            int x = 0, y = 0, w = AnT.Width, h = AnT.Height;
            switch ( split_mode ) {
                case 1: h /= 2; if ( pane == 0 ) y = h; break;
                case 2: w /= 2; x = pane * w; break;
                case 3: w /= 2; h /= 2; x = pane % 2 * w; y = pane / 2 * h; break;
                case 4: w /= 2; if ( pane > 0 ) { x = w; h /= 2; if ( pane == 1 ) y = h; } break;
                case 5: h /= 2; if ( pane == 0 ) y = h; else { w /= 2; x = ( pane - 1 ) * w; } break;
                case 6: w /= 3; x = pane * w; break;
            }
            Gl.glViewport( x, y, w, h );
            Gl.glMatrixMode( Gl.GL_PROJECTION );
            Gl.glLoadIdentity();
            // Math.Max keeps the aspect finite when the window height is 0.
            double aspect = (double)w / Math.Max( h, 1 );
            if ( orthoCams[pane] ) {
                // FOV·π/360 is half the FOV in radians, so for FOV 90 the orthographic half-height
                // is 100.
                double s = 100 * Math.Tan( Cam[pane].FOV * Math.PI / 360 ); // как перспектива на сфере фотографий
                Gl.glOrtho( -s * aspect, s * aspect, -s, s, -1e7, 1e7 );
            } else
                Glu.gluPerspective( Cam[pane].FOV, aspect, 1, 1e7 );
            Gl.glMatrixMode( Gl.GL_MODELVIEW );
        }
        private void SetCamRotation( double[] rot ) {
            Gl.glMatrixMode( Gl.GL_MODELVIEW );
            // Replaces the whole modelview matrix with rot rather than multiplying onto it.
            Gl.glLoadMatrixd( rot );
        }
        /// <summary>
        /// Six planes as (a,b,c,d), ordered left, right, bottom, top, near, far.
        /// </summary>
        private double[,] frustum = new double[6, 4];
        /// <summary>
        /// c holds projection×modelview, the clip matrix, laid out column-major like OpenGL. Each
        /// plane is row 4 plus or minus row r (r = 0,1,2) of that matrix, normalised by its
        /// normal's length so the plane value is a signed distance. The result depends on whatever
        /// modelview is current at the call.
        /// </summary>
        private void calculateFrustumPlanes() {
            // Плоскости пирамиды видимости из проекции и модели (в текущих координатах объекта)
            double[] p = new double[16], m = new double[16], c = new double[16];
            Gl.glGetDoublev( Gl.GL_PROJECTION_MATRIX, p );
            Gl.glGetDoublev( Gl.GL_MODELVIEW_MATRIX, m );
            for ( int i = 0; i < 4; i++ )
                for ( int j = 0; j < 4; j++ )
                    c[i * 4 + j] = m[i * 4] * p[j] + m[i * 4 + 1] * p[4 + j] + m[i * 4 + 2] * p[8 + j] + m[i * 4 + 3] * p[12 + j];
            for ( int k = 0; k < 6; k++ ) {
                int r = k / 2, s = k % 2 == 0 ? 1 : -1;
                for ( int j = 0; j < 4; j++ )
                    frustum[k, j] = c[j * 4 + 3] + s * c[j * 4 + r];
                double n = Math.Sqrt( Sqr( frustum[k, 0] ) + Sqr( frustum[k, 1] ) + Sqr( frustum[k, 2] ) );
                for ( int j = 0; j < 4; j++ )
                    frustum[k, j] /= n;
            }
        }
        /// <summary>
        /// Uses the planes from the most recent calculateFrustumPlanes. A point is inside only if
        /// it lies on or inside all six planes.
        /// </summary>
        private bool isPointInFrustum( Point3D p ) {
            for ( int k = 0; k < 6; k++ )
                if ( frustum[k, 0] * p.X + frustum[k, 1] * p.Y + frustum[k, 2] * p.Z + frustum[k, 3] < 0 )
                    return false;
            return true;
        }
        private static double DSin( double deg ) {
            return Math.Sin( deg * Math.PI / 180 );
        }
        private static double DCos( double deg ) {
            return Math.Cos( deg * Math.PI / 180 );
        }
        private static double Sqr( double x ) {
            return x * x;
        }
        public bool ShowColorHeights=false;
        /// <summary>
        /// 2 draws flat squares, 0 draws filled triangles over a depth pre-pass, and any other
        /// value draws line spikes.
        /// </summary>
        public int ShowHeightsShape = 0;
        /// <summary>
        /// Alpha used for the default point colour, the height ramp and the error segments.
        /// </summary>
        public float LOLA_opacity = 1.0f;
        public int Rendering_pane = 0;
        private int ShowPlanetGrids = 0;
        /// <summary>
        /// Screen split layout, 0 to 6, read by Visualizy and SetupProjection.
        /// </summary>
        public int split_mode = 0;
        /// <summary>
        /// One camera per pane, indexed by the pane number passed to the render methods.
        /// </summary>
        public Camera[] Cam;
        /// <summary>
        /// Column-major 4×4 rotation applied to the heights map and used to bring the camera
        /// position into map coordinates.
        /// </summary>
        private double[] WireRot;
        public List<LoadLOLADialog.LOLA_square> HeightsMap;
        public bool ShowErrorHeights = false;
        /// <summary>
        /// Hypsometric height grid, indexed by pixel position divided by DivHypso. HypsoH0 is
        /// subtracted from each cell before comparison.
        /// </summary>
        private short[,] HHypso = null;
        private int DivHypso;
        private double HypsoH0;
        private Point ViewPt;
        /// <summary>
        /// Null until the filter window is created; every use in DoShowHeightsMap first checks for
        /// null.
        /// </summary>
        public FilterLOLAMeasures FilterLOLA = null;
    }
}
