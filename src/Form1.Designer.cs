namespace PanoPhoto
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AnT = new Tao.Platform.Windows.SimpleOpenGlControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer_Blink = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.openCarcassDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveLayout = new System.Windows.Forms.SaveFileDialog();
            this.openLayout = new System.Windows.Forms.OpenFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.p_Controls = new System.Windows.Forms.Panel();
            this.p_Camera = new System.Windows.Forms.Panel();
            this.p_Photo = new System.Windows.Forms.Panel();
            this.p_Other = new System.Windows.Forms.Panel();
            this.b_SET = new System.Windows.Forms.Button();
            this.c_SHIFT = new System.Windows.Forms.CheckBox();
            this.c_CONTROL = new System.Windows.Forms.CheckBox();
            this.c_ALT = new System.Windows.Forms.CheckBox();
            this.c_Delete = new System.Windows.Forms.CheckBox();
            this.b_Z = new System.Windows.Forms.Button();
            this.b_F1 = new System.Windows.Forms.Button();
            this.b_X = new System.Windows.Forms.Button();
            this.b_ROTL = new System.Windows.Forms.Button();
            this.b_UP = new System.Windows.Forms.Button();
            this.b_ROTR = new System.Windows.Forms.Button();
            this.b_Q = new System.Windows.Forms.Button();
            this.b_0 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.b_4 = new System.Windows.Forms.Button();
            this.b_5 = new System.Windows.Forms.Button();
            this.b_6 = new System.Windows.Forms.Button();
            this.b_7 = new System.Windows.Forms.Button();
            this.b_8 = new System.Windows.Forms.Button();
            this.b_9 = new System.Windows.Forms.Button();
            this.b_LEFT = new System.Windows.Forms.Button();
            this.b_DN = new System.Windows.Forms.Button();
            this.b_RIGHT = new System.Windows.Forms.Button();
            this.b_A = new System.Windows.Forms.Button();
            this.b_F = new System.Windows.Forms.Button();
            this.b_G = new System.Windows.Forms.Button();
            this.b_D = new System.Windows.Forms.Button();
            this.b_J = new System.Windows.Forms.Button();
            this.b_T = new System.Windows.Forms.Button();
            this.b_ENTER = new System.Windows.Forms.Button();
            this.b_PREV = new System.Windows.Forms.Button();
            this.b_NEXT = new System.Windows.Forms.Button();
            this.b_PgUp = new System.Windows.Forms.Button();
            this.b_PgDn = new System.Windows.Forms.Button();
            this.b_SPACE = new System.Windows.Forms.Button();
            this.b_H = new System.Windows.Forms.Button();
            this.b_I = new System.Windows.Forms.Button();
            this.b_B = new System.Windows.Forms.Button();
            this.b_Y = new System.Windows.Forms.Button();
            this.b_P = new System.Windows.Forms.Button();
            this.b_ESC = new System.Windows.Forms.Button();
            this.b_E = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.b_MINUS = new System.Windows.Forms.Button();
            this.b_PLUS = new System.Windows.Forms.Button();
            this.b_WAVE = new System.Windows.Forms.Button();
            this.b_SLASH = new System.Windows.Forms.Button();
            this.b_BSLASH = new System.Windows.Forms.Button();
            this.b_L = new System.Windows.Forms.Button();
            this.b_S = new System.Windows.Forms.Button();
            this.b_C = new System.Windows.Forms.Button();
            this.b_W = new System.Windows.Forms.Button();
            this.b_U = new System.Windows.Forms.Button();
            this.b_K = new System.Windows.Forms.Button();
            this.b_O = new System.Windows.Forms.Button();
            this.b_N = new System.Windows.Forms.Button();
            this.b_M = new System.Windows.Forms.Button();
            this.p_Controls.SuspendLayout();
            this.p_Camera.SuspendLayout();
            this.p_Photo.SuspendLayout();
            this.p_Other.SuspendLayout();
            this.SuspendLayout();
            // 
            // AnT
            // 
            this.AnT.AccumBits = ((byte)(16));
            this.AnT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.AnT.AutoMakeCurrent = true;
            this.AnT.AutoSwapBuffers = true;
            this.AnT.BackColor = System.Drawing.Color.Black;
            this.AnT.ColorBits = ((byte)(32));
            this.AnT.DepthBits = ((byte)(24));
            this.AnT.Location = new System.Drawing.Point(0, 0);
            this.AnT.Name = "AnT";
            this.AnT.Size = new System.Drawing.Size(1000, 634);
            this.AnT.StencilBits = ((byte)(0));
            this.AnT.TabIndex = 0;
            this.AnT.Click += new System.EventHandler(this.AnT_Click);
            this.AnT.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AnT_MouseDoubleClick);
            this.AnT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AnT_MouseDown);
            this.AnT.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AnT_MouseMove);
            this.AnT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AnT_MouseUp);
            this.AnT.Resize += new System.EventHandler(this.AnT_Resize);
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 4000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer_Blink
            // 
            this.timer_Blink.Interval = 500;
            this.timer_Blink.Tick += new System.EventHandler(this.timer_Blink_Tick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "pan";
            this.saveFileDialog1.Filter = "Панорама (*.pan)|*.pan";
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.DefaultExt = "png";
            this.saveFileDialog2.Filter = "Снимок экрана (*.png)|*.png";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Фотографии и панорамы|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff;*.pan|Панорама (*.pan)|*.pan|Все файлы (*.*)|*.*";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog2_FileOk);
            // 
            // saveLayout
            // 
            this.saveLayout.DefaultExt = "layout";
            this.saveLayout.Filter = "Расположение окон (*.layout)|*.layout";
            // 
            // openLayout
            // 
            this.openLayout.Filter = "Расположение окон (*.layout)|*.layout";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // p_Controls
            // 
            this.p_Controls.Controls.Add(this.p_Camera);
            this.p_Controls.Controls.Add(this.p_Photo);
            this.p_Controls.Controls.Add(this.p_Other);
            this.p_Controls.Controls.Add(this.b_SET);
            this.p_Controls.Controls.Add(this.c_SHIFT);
            this.p_Controls.Controls.Add(this.c_CONTROL);
            this.p_Controls.Controls.Add(this.c_ALT);
            this.p_Controls.Controls.Add(this.b_Z);
            this.p_Controls.Controls.Add(this.b_F1);
            this.p_Controls.Controls.Add(this.b_X);
            this.p_Controls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_Controls.Location = new System.Drawing.Point(0, 634);
            this.p_Controls.Name = "p_Controls";
            this.p_Controls.Size = new System.Drawing.Size(1000, 66);
            this.p_Controls.TabIndex = 1;
            // 
            // p_Camera
            // 
            this.p_Camera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.p_Camera.Controls.Add(this.b_ROTL);
            this.p_Camera.Controls.Add(this.b_UP);
            this.p_Camera.Controls.Add(this.b_ROTR);
            this.p_Camera.Controls.Add(this.b_Q);
            this.p_Camera.Controls.Add(this.b_0);
            this.p_Camera.Controls.Add(this.button1);
            this.p_Camera.Controls.Add(this.button2);
            this.p_Camera.Controls.Add(this.button3);
            this.p_Camera.Controls.Add(this.b_4);
            this.p_Camera.Controls.Add(this.b_5);
            this.p_Camera.Controls.Add(this.b_6);
            this.p_Camera.Controls.Add(this.b_7);
            this.p_Camera.Controls.Add(this.b_8);
            this.p_Camera.Controls.Add(this.b_9);
            this.p_Camera.Controls.Add(this.b_LEFT);
            this.p_Camera.Controls.Add(this.b_DN);
            this.p_Camera.Controls.Add(this.b_RIGHT);
            this.p_Camera.Controls.Add(this.b_A);
            this.p_Camera.Controls.Add(this.b_F);
            this.p_Camera.Controls.Add(this.b_G);
            this.p_Camera.Controls.Add(this.b_D);
            this.p_Camera.Controls.Add(this.b_J);
            this.p_Camera.Controls.Add(this.b_T);
            this.p_Camera.Controls.Add(this.b_ENTER);
            this.p_Camera.Location = new System.Drawing.Point(266, 0);
            this.p_Camera.Name = "p_Camera";
            this.p_Camera.Size = new System.Drawing.Size(650, 66);
            this.p_Camera.TabIndex = 1;
            // 
            // p_Photo
            // 
            this.p_Photo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.p_Photo.Controls.Add(this.c_Delete);
            this.p_Photo.Controls.Add(this.b_PREV);
            this.p_Photo.Controls.Add(this.b_NEXT);
            this.p_Photo.Controls.Add(this.b_PgUp);
            this.p_Photo.Controls.Add(this.b_PgDn);
            this.p_Photo.Controls.Add(this.b_SPACE);
            this.p_Photo.Controls.Add(this.b_H);
            this.p_Photo.Controls.Add(this.b_I);
            this.p_Photo.Controls.Add(this.b_B);
            this.p_Photo.Controls.Add(this.b_Y);
            this.p_Photo.Controls.Add(this.b_P);
            this.p_Photo.Controls.Add(this.b_ESC);
            this.p_Photo.Controls.Add(this.b_E);
            this.p_Photo.Controls.Add(this.button4);
            this.p_Photo.Controls.Add(this.b_MINUS);
            this.p_Photo.Controls.Add(this.b_PLUS);
            this.p_Photo.Controls.Add(this.b_WAVE);
            this.p_Photo.Controls.Add(this.b_SLASH);
            this.p_Photo.Controls.Add(this.b_BSLASH);
            this.p_Photo.Location = new System.Drawing.Point(266, 0);
            this.p_Photo.Name = "p_Photo";
            this.p_Photo.Size = new System.Drawing.Size(650, 66);
            this.p_Photo.TabIndex = 2;
            this.p_Photo.Visible = false;
            // 
            // p_Other
            // 
            this.p_Other.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.p_Other.Controls.Add(this.b_L);
            this.p_Other.Controls.Add(this.b_S);
            this.p_Other.Controls.Add(this.b_C);
            this.p_Other.Controls.Add(this.b_W);
            this.p_Other.Controls.Add(this.b_U);
            this.p_Other.Controls.Add(this.b_K);
            this.p_Other.Controls.Add(this.b_O);
            this.p_Other.Controls.Add(this.b_N);
            this.p_Other.Controls.Add(this.b_M);
            this.p_Other.Location = new System.Drawing.Point(266, 0);
            this.p_Other.Name = "p_Other";
            this.p_Other.Size = new System.Drawing.Size(650, 66);
            this.p_Other.TabIndex = 3;
            this.p_Other.Visible = false;
            // 
            // b_SET
            // 
            this.b_SET.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_SET.Location = new System.Drawing.Point(916, 4);
            this.b_SET.Name = "b_SET";
            this.b_SET.Size = new System.Drawing.Size(80, 58);
            this.b_SET.TabIndex = 4;
            this.b_SET.Text = "Камера";
            this.b_SET.Click += new System.EventHandler(this.b_SET_Click);
            // 
            // c_SHIFT
            // 
            this.c_SHIFT.Appearance = System.Windows.Forms.Appearance.Button;
            this.c_SHIFT.Location = new System.Drawing.Point(4, 4);
            this.c_SHIFT.Name = "c_SHIFT";
            this.c_SHIFT.Size = new System.Drawing.Size(72, 28);
            this.c_SHIFT.TabIndex = 5;
            this.c_SHIFT.Text = "SHIFT";
            this.c_SHIFT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c_SHIFT.CheckStateChanged += new System.EventHandler(this.c_SHIFT_CheckStateChanged);
            // 
            // c_CONTROL
            // 
            this.c_CONTROL.Appearance = System.Windows.Forms.Appearance.Button;
            this.c_CONTROL.Location = new System.Drawing.Point(78, 4);
            this.c_CONTROL.Name = "c_CONTROL";
            this.c_CONTROL.Size = new System.Drawing.Size(80, 28);
            this.c_CONTROL.TabIndex = 6;
            this.c_CONTROL.Text = "CONTROL";
            this.c_CONTROL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c_CONTROL.CheckStateChanged += new System.EventHandler(this.c_SHIFT_CheckStateChanged);
            // 
            // c_ALT
            // 
            this.c_ALT.Appearance = System.Windows.Forms.Appearance.Button;
            this.c_ALT.Location = new System.Drawing.Point(160, 4);
            this.c_ALT.Name = "c_ALT";
            this.c_ALT.Size = new System.Drawing.Size(56, 28);
            this.c_ALT.TabIndex = 7;
            this.c_ALT.Text = "ALT";
            this.c_ALT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c_ALT.CheckStateChanged += new System.EventHandler(this.c_SHIFT_CheckStateChanged);
            // 
            // c_Delete
            // 
            this.c_Delete.Appearance = System.Windows.Forms.Appearance.Button;
            this.c_Delete.AutoCheck = false;
            this.c_Delete.Location = new System.Drawing.Point(258, 34);
            this.c_Delete.Name = "c_Delete";
            this.c_Delete.Size = new System.Drawing.Size(60, 28);
            this.c_Delete.TabIndex = 0;
            this.c_Delete.Text = "Delete";
            this.c_Delete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.c_Delete.Click += new System.EventHandler(this.c_Delete_Click);
            this.c_Delete.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_Z
            // 
            this.b_Z.Location = new System.Drawing.Point(224, 4);
            this.b_Z.Name = "b_Z";
            this.b_Z.Size = new System.Drawing.Size(34, 28);
            this.b_Z.TabIndex = 8;
            this.b_Z.Text = "Z";
            this.b_Z.Click += new System.EventHandler(this.b_Z_Click);
            this.b_Z.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_F1
            // 
            this.b_F1.Location = new System.Drawing.Point(4, 34);
            this.b_F1.Name = "b_F1";
            this.b_F1.Size = new System.Drawing.Size(44, 28);
            this.b_F1.TabIndex = 9;
            this.b_F1.Text = "F1";
            this.b_F1.Click += new System.EventHandler(this.b_F1_Click);
            this.b_F1.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_X
            // 
            this.b_X.Location = new System.Drawing.Point(224, 34);
            this.b_X.Name = "b_X";
            this.b_X.Size = new System.Drawing.Size(34, 28);
            this.b_X.TabIndex = 10;
            this.b_X.Text = "X";
            this.b_X.Click += new System.EventHandler(this.b_Z_Click);
            this.b_X.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_ROTL
            // 
            this.b_ROTL.Location = new System.Drawing.Point(2, 4);
            this.b_ROTL.Name = "b_ROTL";
            this.b_ROTL.Size = new System.Drawing.Size(32, 28);
            this.b_ROTL.TabIndex = 0;
            this.b_ROTL.Tag = "219";
            this.b_ROTL.Text = "[";
            this.b_ROTL.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_ROTL.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_UP
            // 
            this.b_UP.Location = new System.Drawing.Point(36, 4);
            this.b_UP.Name = "b_UP";
            this.b_UP.Size = new System.Drawing.Size(32, 28);
            this.b_UP.TabIndex = 1;
            this.b_UP.Text = "↑";
            this.b_UP.Click += new System.EventHandler(this.b_UP_Click);
            this.b_UP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_UP_MouseDown);
            this.b_UP.MouseHover += new System.EventHandler(this.b_LEFT_MouseHover);
            this.b_UP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_UP_MouseUp);
            // 
            // b_ROTR
            // 
            this.b_ROTR.Location = new System.Drawing.Point(70, 4);
            this.b_ROTR.Name = "b_ROTR";
            this.b_ROTR.Size = new System.Drawing.Size(32, 28);
            this.b_ROTR.TabIndex = 2;
            this.b_ROTR.Tag = "221";
            this.b_ROTR.Text = "]";
            this.b_ROTR.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_ROTR.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_Q
            // 
            this.b_Q.Location = new System.Drawing.Point(110, 4);
            this.b_Q.Name = "b_Q";
            this.b_Q.Size = new System.Drawing.Size(32, 28);
            this.b_Q.TabIndex = 3;
            this.b_Q.Text = "Q";
            this.b_Q.Click += new System.EventHandler(this.b_Z_Click);
            this.b_Q.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_Q_MouseDown);
            this.b_Q.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            this.b_Q.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_Q_MouseUp);
            // 
            // b_0
            // 
            this.b_0.Location = new System.Drawing.Point(150, 4);
            this.b_0.Name = "b_0";
            this.b_0.Size = new System.Drawing.Size(32, 28);
            this.b_0.TabIndex = 4;
            this.b_0.Text = "0";
            this.b_0.Click += new System.EventHandler(this.b_Z_Click);
            this.b_0.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(184, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 28);
            this.button1.TabIndex = 5;
            this.button1.Text = "1";
            this.button1.Click += new System.EventHandler(this.b_Z_Click);
            this.button1.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(218, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(32, 28);
            this.button2.TabIndex = 6;
            this.button2.Text = "2";
            this.button2.Click += new System.EventHandler(this.b_Z_Click);
            this.button2.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(252, 4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(32, 28);
            this.button3.TabIndex = 7;
            this.button3.Text = "3";
            this.button3.Click += new System.EventHandler(this.b_Z_Click);
            this.button3.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_4
            // 
            this.b_4.Location = new System.Drawing.Point(286, 4);
            this.b_4.Name = "b_4";
            this.b_4.Size = new System.Drawing.Size(32, 28);
            this.b_4.TabIndex = 8;
            this.b_4.Text = "4";
            this.b_4.Click += new System.EventHandler(this.b_Z_Click);
            this.b_4.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_5
            // 
            this.b_5.Location = new System.Drawing.Point(320, 4);
            this.b_5.Name = "b_5";
            this.b_5.Size = new System.Drawing.Size(32, 28);
            this.b_5.TabIndex = 9;
            this.b_5.Text = "5";
            this.b_5.Click += new System.EventHandler(this.b_Z_Click);
            this.b_5.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_6
            // 
            this.b_6.Location = new System.Drawing.Point(354, 4);
            this.b_6.Name = "b_6";
            this.b_6.Size = new System.Drawing.Size(32, 28);
            this.b_6.TabIndex = 10;
            this.b_6.Text = "6";
            this.b_6.Click += new System.EventHandler(this.b_Z_Click);
            this.b_6.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_7
            // 
            this.b_7.Location = new System.Drawing.Point(388, 4);
            this.b_7.Name = "b_7";
            this.b_7.Size = new System.Drawing.Size(32, 28);
            this.b_7.TabIndex = 11;
            this.b_7.Text = "7";
            this.b_7.Click += new System.EventHandler(this.b_Z_Click);
            this.b_7.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_8
            // 
            this.b_8.Location = new System.Drawing.Point(422, 4);
            this.b_8.Name = "b_8";
            this.b_8.Size = new System.Drawing.Size(32, 28);
            this.b_8.TabIndex = 12;
            this.b_8.Text = "8";
            this.b_8.Click += new System.EventHandler(this.b_Z_Click);
            this.b_8.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_9
            // 
            this.b_9.Location = new System.Drawing.Point(456, 4);
            this.b_9.Name = "b_9";
            this.b_9.Size = new System.Drawing.Size(32, 28);
            this.b_9.TabIndex = 13;
            this.b_9.Text = "9";
            this.b_9.Click += new System.EventHandler(this.b_Z_Click);
            this.b_9.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_LEFT
            // 
            this.b_LEFT.Location = new System.Drawing.Point(2, 34);
            this.b_LEFT.Name = "b_LEFT";
            this.b_LEFT.Size = new System.Drawing.Size(32, 28);
            this.b_LEFT.TabIndex = 14;
            this.b_LEFT.Text = "←";
            this.b_LEFT.Click += new System.EventHandler(this.b_LEFT_Click);
            this.b_LEFT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_LEFT_MouseDown);
            this.b_LEFT.MouseHover += new System.EventHandler(this.b_LEFT_MouseHover);
            this.b_LEFT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_LEFT_MouseUp);
            // 
            // b_DN
            // 
            this.b_DN.Location = new System.Drawing.Point(36, 34);
            this.b_DN.Name = "b_DN";
            this.b_DN.Size = new System.Drawing.Size(32, 28);
            this.b_DN.TabIndex = 15;
            this.b_DN.Text = "↓";
            this.b_DN.Click += new System.EventHandler(this.b_DN_Click);
            this.b_DN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_DN_MouseDown);
            this.b_DN.MouseHover += new System.EventHandler(this.b_LEFT_MouseHover);
            this.b_DN.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_DN_MouseUp);
            // 
            // b_RIGHT
            // 
            this.b_RIGHT.Location = new System.Drawing.Point(70, 34);
            this.b_RIGHT.Name = "b_RIGHT";
            this.b_RIGHT.Size = new System.Drawing.Size(32, 28);
            this.b_RIGHT.TabIndex = 16;
            this.b_RIGHT.Text = "→";
            this.b_RIGHT.Click += new System.EventHandler(this.b_RIGHT_Click);
            this.b_RIGHT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_RIGHT_MouseDown);
            this.b_RIGHT.MouseHover += new System.EventHandler(this.b_LEFT_MouseHover);
            this.b_RIGHT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_RIGHT_MouseUp);
            // 
            // b_A
            // 
            this.b_A.Location = new System.Drawing.Point(110, 34);
            this.b_A.Name = "b_A";
            this.b_A.Size = new System.Drawing.Size(32, 28);
            this.b_A.TabIndex = 17;
            this.b_A.Text = "A";
            this.b_A.Click += new System.EventHandler(this.b_Z_Click);
            this.b_A.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_A_MouseDown);
            this.b_A.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            this.b_A.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_A_MouseUp);
            // 
            // b_F
            // 
            this.b_F.Location = new System.Drawing.Point(150, 34);
            this.b_F.Name = "b_F";
            this.b_F.Size = new System.Drawing.Size(32, 28);
            this.b_F.TabIndex = 18;
            this.b_F.Text = "F";
            this.b_F.Click += new System.EventHandler(this.b_Z_Click);
            this.b_F.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_G
            // 
            this.b_G.Location = new System.Drawing.Point(184, 34);
            this.b_G.Name = "b_G";
            this.b_G.Size = new System.Drawing.Size(32, 28);
            this.b_G.TabIndex = 19;
            this.b_G.Text = "G";
            this.b_G.Click += new System.EventHandler(this.b_Z_Click);
            this.b_G.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_D
            // 
            this.b_D.Location = new System.Drawing.Point(218, 34);
            this.b_D.Name = "b_D";
            this.b_D.Size = new System.Drawing.Size(32, 28);
            this.b_D.TabIndex = 20;
            this.b_D.Text = "D";
            this.b_D.Click += new System.EventHandler(this.b_Z_Click);
            this.b_D.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_J
            // 
            this.b_J.Location = new System.Drawing.Point(252, 34);
            this.b_J.Name = "b_J";
            this.b_J.Size = new System.Drawing.Size(32, 28);
            this.b_J.TabIndex = 21;
            this.b_J.Text = "J";
            this.b_J.Click += new System.EventHandler(this.b_Z_Click);
            this.b_J.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_T
            // 
            this.b_T.Location = new System.Drawing.Point(286, 34);
            this.b_T.Name = "b_T";
            this.b_T.Size = new System.Drawing.Size(32, 28);
            this.b_T.TabIndex = 22;
            this.b_T.Text = "T";
            this.b_T.Click += new System.EventHandler(this.b_Z_Click);
            this.b_T.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_ENTER
            // 
            this.b_ENTER.Location = new System.Drawing.Point(320, 34);
            this.b_ENTER.Name = "b_ENTER";
            this.b_ENTER.Size = new System.Drawing.Size(50, 28);
            this.b_ENTER.TabIndex = 23;
            this.b_ENTER.Tag = "13";
            this.b_ENTER.Text = "Enter";
            this.b_ENTER.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_ENTER.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_PREV
            // 
            this.b_PREV.Location = new System.Drawing.Point(2, 4);
            this.b_PREV.Name = "b_PREV";
            this.b_PREV.Size = new System.Drawing.Size(32, 28);
            this.b_PREV.TabIndex = 1;
            this.b_PREV.Tag = "188";
            this.b_PREV.Text = "<";
            this.b_PREV.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_PREV.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_NEXT
            // 
            this.b_NEXT.Location = new System.Drawing.Point(36, 4);
            this.b_NEXT.Name = "b_NEXT";
            this.b_NEXT.Size = new System.Drawing.Size(32, 28);
            this.b_NEXT.TabIndex = 2;
            this.b_NEXT.Tag = "190";
            this.b_NEXT.Text = ">";
            this.b_NEXT.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_NEXT.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_PgUp
            // 
            this.b_PgUp.Location = new System.Drawing.Point(76, 4);
            this.b_PgUp.Name = "b_PgUp";
            this.b_PgUp.Size = new System.Drawing.Size(44, 28);
            this.b_PgUp.TabIndex = 3;
            this.b_PgUp.Text = "PgUp";
            this.b_PgUp.Click += new System.EventHandler(this.b_PgUp_Click);
            this.b_PgUp.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_PgDn
            // 
            this.b_PgDn.Location = new System.Drawing.Point(122, 4);
            this.b_PgDn.Name = "b_PgDn";
            this.b_PgDn.Size = new System.Drawing.Size(44, 28);
            this.b_PgDn.TabIndex = 4;
            this.b_PgDn.Text = "PgDn";
            this.b_PgDn.Click += new System.EventHandler(this.b_PgDn_Click);
            this.b_PgDn.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_SPACE
            // 
            this.b_SPACE.Location = new System.Drawing.Point(168, 4);
            this.b_SPACE.Name = "b_SPACE";
            this.b_SPACE.Size = new System.Drawing.Size(56, 28);
            this.b_SPACE.TabIndex = 5;
            this.b_SPACE.Text = "Space";
            this.b_SPACE.Click += new System.EventHandler(this.b_SPACE_Click);
            this.b_SPACE.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_H
            // 
            this.b_H.Location = new System.Drawing.Point(230, 4);
            this.b_H.Name = "b_H";
            this.b_H.Size = new System.Drawing.Size(32, 28);
            this.b_H.TabIndex = 6;
            this.b_H.Text = "H";
            this.b_H.Click += new System.EventHandler(this.b_Z_Click);
            this.b_H.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_I
            // 
            this.b_I.Location = new System.Drawing.Point(264, 4);
            this.b_I.Name = "b_I";
            this.b_I.Size = new System.Drawing.Size(32, 28);
            this.b_I.TabIndex = 7;
            this.b_I.Text = "I";
            this.b_I.Click += new System.EventHandler(this.b_Z_Click);
            this.b_I.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_B
            // 
            this.b_B.Location = new System.Drawing.Point(298, 4);
            this.b_B.Name = "b_B";
            this.b_B.Size = new System.Drawing.Size(32, 28);
            this.b_B.TabIndex = 8;
            this.b_B.Text = "B";
            this.b_B.Click += new System.EventHandler(this.b_Z_Click);
            this.b_B.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_Y
            // 
            this.b_Y.Location = new System.Drawing.Point(332, 4);
            this.b_Y.Name = "b_Y";
            this.b_Y.Size = new System.Drawing.Size(32, 28);
            this.b_Y.TabIndex = 9;
            this.b_Y.Text = "Y";
            this.b_Y.Click += new System.EventHandler(this.b_Z_Click);
            this.b_Y.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_P
            // 
            this.b_P.Location = new System.Drawing.Point(366, 4);
            this.b_P.Name = "b_P";
            this.b_P.Size = new System.Drawing.Size(32, 28);
            this.b_P.TabIndex = 10;
            this.b_P.Text = "P";
            this.b_P.Click += new System.EventHandler(this.b_Z_Click);
            this.b_P.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_ESC
            // 
            this.b_ESC.Location = new System.Drawing.Point(406, 4);
            this.b_ESC.Name = "b_ESC";
            this.b_ESC.Size = new System.Drawing.Size(44, 28);
            this.b_ESC.TabIndex = 11;
            this.b_ESC.Tag = "27";
            this.b_ESC.Text = "Esc";
            this.b_ESC.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_ESC.MouseHover += new System.EventHandler(this.b_ESC_MouseHover);
            // 
            // b_E
            // 
            this.b_E.Location = new System.Drawing.Point(2, 34);
            this.b_E.Name = "b_E";
            this.b_E.Size = new System.Drawing.Size(32, 28);
            this.b_E.TabIndex = 12;
            this.b_E.Text = "E";
            this.b_E.Click += new System.EventHandler(this.b_Z_Click);
            this.b_E.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(36, 34);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(32, 28);
            this.button4.TabIndex = 13;
            this.button4.Text = "R";
            this.button4.Click += new System.EventHandler(this.b_Z_Click);
            this.button4.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_MINUS
            // 
            this.b_MINUS.Location = new System.Drawing.Point(76, 34);
            this.b_MINUS.Name = "b_MINUS";
            this.b_MINUS.Size = new System.Drawing.Size(32, 28);
            this.b_MINUS.TabIndex = 14;
            this.b_MINUS.Tag = "189";
            this.b_MINUS.Text = "-";
            this.b_MINUS.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_MINUS.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_PLUS
            // 
            this.b_PLUS.Location = new System.Drawing.Point(110, 34);
            this.b_PLUS.Name = "b_PLUS";
            this.b_PLUS.Size = new System.Drawing.Size(32, 28);
            this.b_PLUS.TabIndex = 15;
            this.b_PLUS.Tag = "187";
            this.b_PLUS.Text = "+";
            this.b_PLUS.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_PLUS.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_WAVE
            // 
            this.b_WAVE.Location = new System.Drawing.Point(144, 34);
            this.b_WAVE.Name = "b_WAVE";
            this.b_WAVE.Size = new System.Drawing.Size(32, 28);
            this.b_WAVE.TabIndex = 16;
            this.b_WAVE.Tag = "192";
            this.b_WAVE.Text = "~";
            this.b_WAVE.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_WAVE.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_SLASH
            // 
            this.b_SLASH.Location = new System.Drawing.Point(184, 34);
            this.b_SLASH.Name = "b_SLASH";
            this.b_SLASH.Size = new System.Drawing.Size(32, 28);
            this.b_SLASH.TabIndex = 17;
            this.b_SLASH.Tag = "191";
            this.b_SLASH.Text = "/";
            this.b_SLASH.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_SLASH.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_BSLASH
            // 
            this.b_BSLASH.Location = new System.Drawing.Point(218, 34);
            this.b_BSLASH.Name = "b_BSLASH";
            this.b_BSLASH.Size = new System.Drawing.Size(32, 28);
            this.b_BSLASH.TabIndex = 18;
            this.b_BSLASH.Tag = "220";
            this.b_BSLASH.Text = "\\";
            this.b_BSLASH.Click += new System.EventHandler(this.b_PLUS_Click);
            this.b_BSLASH.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_L
            // 
            this.b_L.Location = new System.Drawing.Point(2, 4);
            this.b_L.Name = "b_L";
            this.b_L.Size = new System.Drawing.Size(32, 28);
            this.b_L.TabIndex = 0;
            this.b_L.Text = "L";
            this.b_L.Click += new System.EventHandler(this.b_Z_Click);
            this.b_L.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_S
            // 
            this.b_S.Location = new System.Drawing.Point(36, 4);
            this.b_S.Name = "b_S";
            this.b_S.Size = new System.Drawing.Size(32, 28);
            this.b_S.TabIndex = 1;
            this.b_S.Text = "S";
            this.b_S.Click += new System.EventHandler(this.b_Z_Click);
            this.b_S.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_C
            // 
            this.b_C.Location = new System.Drawing.Point(70, 4);
            this.b_C.Name = "b_C";
            this.b_C.Size = new System.Drawing.Size(32, 28);
            this.b_C.TabIndex = 2;
            this.b_C.Text = "C";
            this.b_C.Click += new System.EventHandler(this.b_Z_Click);
            this.b_C.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_W
            // 
            this.b_W.Location = new System.Drawing.Point(110, 4);
            this.b_W.Name = "b_W";
            this.b_W.Size = new System.Drawing.Size(32, 28);
            this.b_W.TabIndex = 3;
            this.b_W.Text = "W";
            this.b_W.Click += new System.EventHandler(this.b_Z_Click);
            this.b_W.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_U
            // 
            this.b_U.Location = new System.Drawing.Point(144, 4);
            this.b_U.Name = "b_U";
            this.b_U.Size = new System.Drawing.Size(32, 28);
            this.b_U.TabIndex = 4;
            this.b_U.Text = "U";
            this.b_U.Click += new System.EventHandler(this.b_Z_Click);
            this.b_U.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_K
            // 
            this.b_K.Location = new System.Drawing.Point(178, 4);
            this.b_K.Name = "b_K";
            this.b_K.Size = new System.Drawing.Size(32, 28);
            this.b_K.TabIndex = 5;
            this.b_K.Text = "K";
            this.b_K.Click += new System.EventHandler(this.b_Z_Click);
            this.b_K.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_O
            // 
            this.b_O.Location = new System.Drawing.Point(212, 4);
            this.b_O.Name = "b_O";
            this.b_O.Size = new System.Drawing.Size(32, 28);
            this.b_O.TabIndex = 6;
            this.b_O.Text = "O";
            this.b_O.Click += new System.EventHandler(this.b_Z_Click);
            this.b_O.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_N
            // 
            this.b_N.Location = new System.Drawing.Point(2, 34);
            this.b_N.Name = "b_N";
            this.b_N.Size = new System.Drawing.Size(32, 28);
            this.b_N.TabIndex = 7;
            this.b_N.Text = "N";
            this.b_N.Click += new System.EventHandler(this.b_Z_Click);
            this.b_N.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // b_M
            // 
            this.b_M.Location = new System.Drawing.Point(36, 34);
            this.b_M.Name = "b_M";
            this.b_M.Size = new System.Drawing.Size(32, 28);
            this.b_M.TabIndex = 8;
            this.b_M.Text = "M";
            this.b_M.Click += new System.EventHandler(this.b_Z_Click);
            this.b_M.MouseHover += new System.EventHandler(this.b_Z_MouseHover);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.AnT);
            this.Controls.Add(this.p_Controls);
            this.KeyPreview = true;
            this.Name = "Form1";
            this.Text = "PanoPhoto";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.p_Camera.ResumeLayout(false);
            this.p_Photo.ResumeLayout(false);
            this.p_Other.ResumeLayout(false);
            this.p_Controls.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
