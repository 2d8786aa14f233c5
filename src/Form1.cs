/*
 * Holds the main form's designer controls and its viewer state fields, including per-pane cameras,
 * stored camera slots, undo/redo lists and display flags. The constructor builds the controls
 * before initialising the OpenGL control's context, GLUT and DevIL, registers a message filter,
 * and sets up four cameras, the default wire and carcass rotations, and nine stored camera slots.
 * It then starts timer1 and translates the form. Dispose releases the designer component
 * container.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Tao.OpenGl;
using Tao.FreeGlut;
using Tao.DevIl;

namespace PanoPhoto
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The OpenGL control whose width and height SetupProjection splits into pane viewports,
        /// and which Visualizy invalidates and updates after each frame.
        /// </summary>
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
        /// <summary>
        /// Heights-map X and Z are divided by these, then offset by ViewPt, to give a pixel
        /// position in the HHypso grid.
        /// </summary>
        private double ScaleX;
        private double ScaleY;

        private LoadKarkasMap F3;

        /// <summary>
        /// ViewPt_Lat and ViewPt_Lon are the rotation angles, in degrees, applied before drawing
        /// the planet grid.
        /// </summary>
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

        public List<Photography> photo = new List<Photography>(); // Все загруженные фотографии
        public int curPhoto = -1;
        public int cur_cam;
        public int Accum_valid = -1;
        public double Alpha0, Betha0;
        public CamMovement CMForm;
        public LoadLOLADialog LHD;
        public bool LoadRotate180XY;
        public bool RotWireShift1;
        public bool ShowComment;
        public bool SkipHidden = true;

        private bool Use_Accum;
        private int AlreadyActive;
        private HelpDialog Help;
        private List<LoadKarkasMap.Vertex> Carcass;
        private int CarcassColorType;
        private double[] CarcassRot;
        /// <summary>
        /// Two display list ids, kept apart from the per-square lists of the heights map.
        /// </summary>
        private int[] Karkass_disp_list = new int[2];
        private float Hypso_opacity;
        private bool ShowCarcass;
        private Panel Cur_panel;
        private bool IsClosed;
        private DateTime LastTime_key_click;
        private DateTime dt_c_Del_click_last = DateTime.MinValue;
        private System.Drawing.Point MouseDn;
        private double Precision = 1;
        private List<UndoInfo> UndoStack = new List<UndoInfo>();
        private List<UndoInfo> RedoStack = new List<UndoInfo>();
        private bool Render_blended = true;
        private bool ShowBorders;
        private bool ShowDecartAxes;
        private bool ShowHeights;
        private bool ShowMoonTexture;
        private bool ShowSidesCutted;
        private bool ShowWire, ShowWire_d;
        private int Side_changing;
        private bool Square_crumpled_view;
        private int Step = 32;
        /// <summary>
        /// Nine stored camera slots. The constructor fills each with a new camera's rotation and
        /// Cam[0]'s field of view, so restoring an unused slot gives the default view.
        /// </summary>
        private double[][] StoredCamRot = new double[9][];
        private Point3D[] StoredCamPos = new Point3D[9];
        private double[] StoredCamFOV = new double[9];
        private bool Updating_text_box;
        private int Visualizing_pane;
        private int curMipmap;
        private double lastPhotoFOV = 30;
        private bool line_prizm_exists;
        private bool q_Created;
        private double min_Height_in_HeightsMap;
        /// <summary>
        /// One flag per pane. When true, SetupProjection uses an orthographic projection sized from
        /// the pane camera's FOV instead of a perspective one.
        /// </summary>
        private bool[] orthoCams = new bool[4];
        private UPhotoForm UPhoto; // Отображение двухкоординатных фотографий

        /// <summary>
        /// Order matters here: InitializeComponent must create AnT before its contexts are
        /// initialised, and GL-dependent setup follows that. Four cameras are created because split
        /// mode 3 renders panes 0 to 3. WireRot and CarcassRot start from a new camera's rotation.
        /// timer1 is enabled only after the cameras and stored slots exist.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            F1 = this;
            AnT.InitializeContexts();
            Glut.glutInit();
            Il.ilInit();
            // The filter is added to the application's message pump, so it sees messages posted to
            // every form of the application, not only this one.
            Application.AddMessageFilter(new TestMessageFilter());
            Cam = new Camera[] { new Camera(), new Camera(), new Camera(), new Camera() };
            WireRot = new Camera().Rot;
            CarcassRot = new Camera().Rot;
            for (int i = 0; i < 9; i++)
            {
                StoredCamRot[i] = new Camera().Rot;
                StoredCamFOV[i] = Cam[0].FOV;
            }
            // The camera control panel is the starting panel.
            Cur_panel = p_Camera;
            timer1.Enabled = true;
            Translator.Translate_form(this, "Main window");
        }

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose, then lets the
        /// base form release the rest.
        /// </summary>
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
