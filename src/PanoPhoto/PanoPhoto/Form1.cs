using System.Windows.Forms;
using System.Drawing.Imaging;
using Tao.OpenGl;

namespace PanoPhoto
{
    public partial class Form1 : Form
    {
        private Tao.Platform.Windows.SimpleOpenGlControl AnT;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openCarcassDialog;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;
        private System.Windows.Forms.Panel p_Controls;
        private System.Windows.Forms.Button b_SET;
        private System.Windows.Forms.CheckBox c_ALT;
        private System.Windows.Forms.CheckBox c_CONTROL;
        private System.Windows.Forms.CheckBox c_SHIFT;
        private System.Windows.Forms.Panel p_Photo;
        private System.Windows.Forms.Panel p_Camera;
        private System.Windows.Forms.Button b_9;
        private System.Windows.Forms.Button b_8;
        private System.Windows.Forms.Button b_7;
        private System.Windows.Forms.Button b_6;
        private System.Windows.Forms.Button b_5;
        private System.Windows.Forms.Button b_4;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button b_0;
        private System.Windows.Forms.Button b_U;
        private System.Windows.Forms.Button b_T;
        private System.Windows.Forms.Button b_D;
        private System.Windows.Forms.Button b_G;
        private System.Windows.Forms.Button b_F;
        private System.Windows.Forms.Button b_Q;
        private System.Windows.Forms.Button b_A;
        private System.Windows.Forms.Button b_ROTR;
        private System.Windows.Forms.Button b_ROTL;
        private System.Windows.Forms.Button b_RIGHT;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button b_DN;
        private System.Windows.Forms.Button b_UP;
        private System.Windows.Forms.Button b_LEFT;
        private System.Windows.Forms.Button b_ESC;
        private System.Windows.Forms.Button b_BSLASH;
        private System.Windows.Forms.Button b_MINUS;
        private System.Windows.Forms.Button b_PLUS;
        private System.Windows.Forms.Button b_WAVE;
        private System.Windows.Forms.Button b_Y;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button b_J;
        private System.Windows.Forms.Button b_E;
        private System.Windows.Forms.Button b_NEXT;
        private System.Windows.Forms.Button b_PREV;
        private System.Windows.Forms.Button b_H;
        private System.Windows.Forms.Button b_I;
        private System.Windows.Forms.Button b_P;
        private System.Windows.Forms.Button b_X;
        private System.Windows.Forms.Button b_Z;
        private System.Windows.Forms.Panel p_Other;
        private System.Windows.Forms.Button b_L;
        private System.Windows.Forms.Button b_S;
        private System.Windows.Forms.Button b_K;
        private System.Windows.Forms.Button b_O;
        private System.Windows.Forms.Button b_M;
        private System.Windows.Forms.Button b_N;
        private System.Windows.Forms.Button b_B;
        private System.Windows.Forms.Button b_C;
        private System.Windows.Forms.Button b_W;
        private System.Windows.Forms.Button b_SPACE;
        private System.Windows.Forms.Button b_F1;
        private System.Windows.Forms.Button b_SLASH;
        private System.Windows.Forms.Button b_PgDn;
        private System.Windows.Forms.Button b_PgUp;
        private System.Windows.Forms.CheckBox c_Delete;
        private System.Windows.Forms.Button b_ENTER;
        private System.Windows.Forms.Timer timer_Blink;
        public System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveLayout;
        private System.Windows.Forms.OpenFileDialog openLayout;

        private int last_curPhoto;

        private double left_fld;
        private double right_fld;

        private Tao.OpenGl.Glu.GLUquadric q_Cyl;
        private Tao.OpenGl.Glu.GLUquadric q_Sph;
        private Tao.OpenGl.Glu.GLUquadric q_Con;
        private Tao.OpenGl.Glu.GLUquadric line_as_prizm;

        public static int Frame = 0;

        private bool InvertCurrent;
        private double ScaleX;
        private double ScaleY;

        private LoadKarkasMap F3;

        public double ViewPt_Lat, ViewPt_Lon, ViewPt_H;

        private bool LeftDown;
        private bool RightDown;
        public bool AnT_Invalid;

        private double was_CenterX;
        private double was_CenterY;

        bool Pressed_LEFT;
        bool Pressed_RIGHT;
        bool Pressed_UP;
        bool Pressed_DOWN;
        bool Pressed_A;
        bool Pressed_Q;

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
