/*
 * Checks the projection setup that all drawing relies on, running every GL call on the window
 * thread through App.Run. For each split mode the viewports set by SetupProjection must stay
 * inside the AnT control, must not overlap, and together must cover almost all of it. The planes
 * from calculateFrustumPlanes must accept a point straight ahead and reject others. An
 * orthographic pane must keep projected size independent of depth. Tests that change split_mode or
 * orthoCams set them back before returning.
 */
using System.Collections.Generic;
using Tao.OpenGl;
using Xunit;

namespace PanoPhoto.Tests
{
    /// <summary>The projection rules that every drawing job rests on: panes, camera, frustum.</summary>
    public class RenderingRulesTests
    {
        /// <summary>
        /// Sets the split mode and lets SetupProjection configure one pane, then reads back
        /// GL_VIEWPORT as x, y, width, height. It resets split_mode to 0 before returning, so later
        /// calls and tests start from the single view.
        /// </summary>
        static int[] Viewport(int split, int pane)
        {
            return App.Run(() =>
            {
                App.F.split_mode = split;
                App.Call("SetupProjection", pane);
                var vp = new int[4];
                Gl.glGetIntegerv(Gl.GL_VIEWPORT, vp);
                App.F.split_mode = 0;
                return vp;
            });
        }

        [Theory]
        [InlineData(0, 1)]
        [InlineData(1, 2)]
        [InlineData(2, 2)]
        [InlineData(3, 4)]
        [InlineData(4, 3)]
        [InlineData(5, 3)]
        [InlineData(6, 3)]
        public void Panes_of_each_split_mode_tile_the_view_without_overlap(int split, int panes)
        {
            var ant = (System.Windows.Forms.Control)App.Get("AnT");
            int w = ant.Width, h = ant.Height, area = 0;
            var rects = new List<int[]>();
            for (int p = 0; p < panes; p++)
            {
                var vp = Viewport(split, p);
                Assert.True(vp[0] >= 0 && vp[1] >= 0 && vp[0] + vp[2] <= w && vp[1] + vp[3] <= h);
                foreach (var r in rects)
                    Assert.False(vp[0] < r[0] + r[2] && r[0] < vp[0] + vp[2] && vp[1] < r[1] + r[3] && r[1] < vp[1] + vp[3]);
                rects.Add(vp);
                area += vp[2] * vp[3];
            }
            // The 2% slack allows for rounding when a size is divided among panes; for example,
            // 801 columns split into two halves of 400 leave one column uncovered.
            Assert.True(area > w * h * 0.98, "panes leave part of the view empty");
        }

        [Fact]
        public void Frustum_keeps_points_in_view_and_drops_those_behind_or_aside()
        {
            var r = App.Run(() =>
            {
                App.Reset();
                App.Call("SetupProjection", 0);
                App.Call("SetCamRotation", new Form1.Camera().Rot);
                App.Call("calculateFrustumPlanes");
                System.Func<double, double, double, bool> In = (x, y, z) => (bool)App.Call("isPointInFrustum", new Form1.Point3D(x, y, z));
                // Rotating the modelview and recomputing the planes checks that they follow the
                // current matrices. The result is captured before the camera rotation is
                // reapplied.
                Gl.glRotated(90, 0, 1, 0); // the object turned: -Z of the object is now to the side
                App.Call("calculateFrustumPlanes");
                bool turned = In(0, 0, -100);
                App.Call("SetCamRotation", new Form1.Camera().Rot);
                App.Call("calculateFrustumPlanes");
                // In order: ahead, behind, far to the side at shallow depth, and 2e7 ahead, which
                // is beyond the frustum's far limit. Then comes the point taken while the object
                // was turned.
                return new[] { In(0, 0, -100), In(0, 0, 100), In(100, 0, -10), In(0, 0, -2e7), turned };
            });
            Assert.Equal(new[] { true, false, false, false, false }, r);
        }

        [Fact]
        public void Orthographic_pane_keeps_size_with_distance()
        {
            var size = App.Run(() =>
            {
                App.Reset();
                var s = new double[2];
                var ortho = (bool[])App.Get("orthoCams");
                for (int k = 0; k < 2; k++)
                {
                    // Only pane 0's flag changes. Pass 0 is perspective and pass 1 is
                    // orthographic.
                    ortho[0] = k == 1;
                    App.Call("SetupProjection", 0);
                    App.Call("SetCamRotation", new Form1.Camera().Rot);
                    var m = new double[16]; var p = new double[16]; var vp = new int[4];
                    Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, m); Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, p); Gl.glGetIntegerv(Gl.GL_VIEWPORT, vp);
                    double x1, y1, z1, x2, y2, z2;
                    Glu.gluProject(10, 0, -100, m, p, vp, out x1, out y1, out z1);
                    Glu.gluProject(10, 0, -1000, m, p, vp, out x2, out y2, out z2);
                    // This is the ratio of horizontal offsets from the viewport centre at depths
                    // 1000 and 100. With perspective the offset scales as 1/depth, giving 100/1000
                    // = 0.1; orthographic gives 1.
                    s[k] = (x2 - vp[0] - vp[2] / 2.0) / (x1 - vp[0] - vp[2] / 2.0);
                }
                ortho[0] = false;
                return s;
            });
            Assert.InRange(size[0], 0.09, 0.11);
            Assert.InRange(size[1], 0.99, 1.01);
        }
    }
}
