/*
 * A tool window that moves the main form's current camera, Form1.F1.Cam[cur_cam], by dragging over
 * a loaded map image, by typing coordinates, or with a vertical track bar. Each path writes the
 * camera's Pos. Update_Cam_position, or the track-bar handler's own loop, then copies the new
 * coordinates to other cameras according to c_Sync and asks the main form to refresh. Three flags
 * keep handlers from feeding back into each other: Ignore_on_change_event, Changing_text and
 * protected_Cam. Closing by the user only hides the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PanoPhoto
{
    public class CamMovement : Form
    {
        private Label label3;
        private Label label4;
        private Label label5;
        public TextBox text_X;
        public TextBox text_Y;
        public TextBox text_Z;
        public CheckBox move_Cam_with_ViewPt;
        private Label label1;
        private Label label2;
        private Label label6;
        public TextBox textBox_CamLat;
        public TextBox textBox_CamLon;
        public TextBox textBox_CamH;
        private Label label7;
        public TextBox textBox_DistCenterMoon;
        public TrackBar hMoves;
        public PictureBox pMoves;
        /// <summary>
        /// Map image drawn in pMoves. It stays null until a file is loaded, and whether it is null
        /// decides if the help text shows.
        /// </summary>
        Bitmap iMap = null;
        /// <summary>
        /// Pixel offset of the map's top-left corner inside pMoves, changed by SHIFT + left drag.
        /// </summary>
        Point MapOffset = new Point(0, 0);
        /// <summary>
        /// Toggled by double-click. It inverts the default help visibility, which is on only while
        /// no map is loaded.
        /// </summary>
        bool Force_show_help = false;
        Font helpFont = new Font("Arial", 12);
        private Button bLoadMap;
        private OpenFileDialog openMapDlg;
        private Panel panel1;
        /// <summary>
        /// Index of the camera being moved by the mouse, or -1 otherwise. While it equals cur_cam,
        /// text_X_TextChanged does not copy the text boxes back into that camera.
        /// </summary>
        public int protected_Cam = -1;
        private TextBox t_Dist_to_site;
        private Label label8;
        public ComboBox cb_Scale;
        public CheckBox c_OnTop;
        public ComboBox c_Sync;
        private IContainer components = null;
        
        public CamMovement()
        {
            InitializeComponent();
        }

        private void CamMovement_FormClosing(object sender, FormClosingEventArgs e)
        {            
            if (e.CloseReason != CloseReason.UserClosing) return; // выход из программы или завершение работы системы не отменяем
            // Cancelling a user close and hiding the window keeps this instance alive, together
            // with its loaded map and settings, for the next time it is shown.
            e.Cancel = true;
            Hide();
        }

        private void move_Cam_with_ViewPt_CheckedChanged(object sender, EventArgs e)
        {
            Form1.F1.Visualizy();
        }

        private void pMoves_Paint(object sender, PaintEventArgs e)
        {
            
            Graphics g = e.Graphics;
            // The whole control is cleared first because an offset or smaller map leaves areas the
            // image does not cover.
            g.FillRectangle(Brushes.White, pMoves.ClientRectangle);

            if (iMap != null)
            {
                g.DrawImage(iMap, new Rectangle(MapOffset.X, MapOffset.Y, iMap.Width, iMap.Height),
                            new Rectangle(0, 0, iMap.Width, iMap.Height), GraphicsUnit.Pixel);
            }

            if (iMap != null)
            {
                // The red cross marks the map centre, which is where camera coordinates (0, 0) are
                // drawn.
                Point ptMapCenter = new Point(iMap.Width / 2 + MapOffset.X, iMap.Height / 2 + MapOffset.Y);
                g.DrawLine(Pens.Red, new Point(ptMapCenter.X - 10, ptMapCenter.Y), new Point(ptMapCenter.X + 10, ptMapCenter.Y));
                g.DrawLine(Pens.Red, new Point(ptMapCenter.X, ptMapCenter.Y - 10), new Point(ptMapCenter.X, ptMapCenter.Y + 10));
                g.DrawEllipse(Pens.Red, new Rectangle(ptMapCenter.X - 10, ptMapCenter.Y - 10, 20, 20));               
            }

            // The camera marker is skipped only when both text boxes read exactly "0", which puts
            // the camera on the centre cross.
            if (iMap != null && (text_X.Text != "0" || text_Y.Text != "0"))
            {
                // cb_Scale items read "1:N", and the part after the colon is taken as metres per
                // pixel. CamMovement_Load selects an item so this split always has a second part.
                string[] S = cb_Scale.Text.Split(':');
                Double dScale = Form1.ConvertToDouble(S[1]);
                
                // Example: X = 100 and Y = -50 at 1:10 on a 400×300 map with no offset give pixel
                // (210, 145), i.e. 200 + 10 and 150 - 5.
                Point ptMapCam = new Point((int)(iMap.Width / 2 + Form1.ConvertToDouble(text_X.Text) / dScale) + MapOffset.X,
                                            (int)(iMap.Height / 2 + Form1.ConvertToDouble(text_Y.Text) / dScale) + MapOffset.Y);
                g.DrawLine(Pens.Green, new Point(ptMapCam.X - 10, ptMapCam.Y), new Point(ptMapCam.X + 10, ptMapCam.Y));
                g.DrawLine(Pens.Green, new Point(ptMapCam.X, ptMapCam.Y - 10), new Point(ptMapCam.X, ptMapCam.Y + 10));
                g.DrawEllipse(Pens.Green, new Rectangle(ptMapCam.X - 10, ptMapCam.Y - 10, 20, 20));

                // > Visual представление азимута стрелкой
                GraphicsState gs = g.Save();
                g.TranslateTransform(ptMapCam.X, ptMapCam.Y);
                // RotateTransform takes Alpha0 as degrees clockwise. At 0 the arrow head, drawn at
                // y = -20, points up the map.
                g.RotateTransform((float)Form1.F1.Alpha0);                        
                g.DrawLine(Pens.Green, new Point(0, 20), new Point(0, -20));
                g.DrawLine(Pens.Green, new Point(-5, -15), new Point(0, -20));              
                g.DrawLine(Pens.Green, new Point(5, -15), new Point(0, -20));
                g.Restore(gs);
            }

            // Help shows when exactly one of "forced" and "no map" holds. That means no map and
            // not toggled, or a map loaded and toggled by double-click.
            if (Force_show_help != (iMap == null))
            {
                // The text starts below panel1 because that panel overlaps the top of pMoves.
                g.DrawString(Translator.go("После загрузки карты используйте SHIFT + перетаскивание мышью для смещения карты.\r\n")
                           + Translator.go("Подготавливайте карту в масштабе 10 м / пиксель, с центральной точкой в центре карты.\r\n")
                           + Translator.go("После загрузки карты этот текст будет скрыт.\r\n")
                           + Translator.go("Двойной клик - для его отображения.\r\n")
                           + "\r\n"
                           + Translator.go("Перемещение мышью - движение наблюдателя по карте.\r\n")  
                           + Translator.go("SHIFT + перемещение - смещение карты в окне.\r\n")  
                           + Translator.go("Перемещение правой кнопкой - плавное смещение наблюдателя по вертикали.\r\n"),
                            helpFont, Brushes.Black, new Point(10, 10 + panel1.Height));
            }
        }
        /// <summary>
        /// Anchors captured at MouseDown. MouseMove measures each drag from them, so moves do not
        /// accumulate between events.
        /// </summary>
        Point MouseDnPos = new Point(0, 0);
        Form1.Point3D CamPosMouseDn = new Form1.Point3D(0, 0, 0);
        Point OffsetMouseDn = new Point(0, 0);
        private void pMoves_MouseMove(object sender, MouseEventArgs e)
        {            
            if (Ignore_on_change_event) return;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (Form1.F1.Is_SHIFT()) // Двигаем карту
                {                    
                    // The map follows the pointer one to one from where the drag started.
                    MapOffset = new Point(OffsetMouseDn.X + e.X - MouseDnPos.X, OffsetMouseDn.Y + e.Y - MouseDnPos.Y);
                    pMoves.Invalidate();
                }
                else // Передвигаем камеру
                {
                    string[] S = cb_Scale.Text.Split(':');
                    double dScale = Form1.ConvertToDouble(S[1]);
                    // A horizontal drag changes X and a vertical drag changes Z, each by pixels ×
                    // scale, while Y is kept. Example: 5 px right at 1:10 adds 50 to X.
                    Form1.F1.Cam[Form1.F1.cur_cam].Pos = (new Form1.Point3D((e.X - MouseDnPos.X) * dScale + CamPosMouseDn.X,  CamPosMouseDn.Y, (e.Y - MouseDnPos.Y) * dScale + CamPosMouseDn.Z));
                    // Protecting the camera during the update stops text_X_TextChanged from
                    // reloading it from the text boxes.
                    protected_Cam = Form1.F1.cur_cam;
                    Update_Cam_position();
                    protected_Cam = -1;
                }
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Right) // Двигаем вверх/вниз
            {
                string[] S = cb_Scale.Text.Split(':');
                double dScale = Form1.ConvertToDouble(S[1]);
      
                // Dragging up raises Y: moving 3 px up at 1:0.1 adds 0.3, while X and Z keep their
                // press-time values.
                Form1.F1.Cam[Form1.F1.cur_cam].Pos = (new Form1.Point3D(CamPosMouseDn.X, (MouseDnPos.Y - e.Y) * dScale + CamPosMouseDn.Y, CamPosMouseDn.Z));
                protected_Cam = Form1.F1.cur_cam;
                Update_Cam_position();
                protected_Cam = -1;
            }
        }

        /// <summary>
        /// Copies the current camera's X and Z to the cameras chosen by c_Sync. It then calls the
        /// main form's UpdateCamMovement and sets AnT_Invalid. It returns at once while
        /// Ignore_on_change_event is set.
        /// </summary>
        public void Update_Cam_position()
        {
            if (Ignore_on_change_event)
                return;

            // Синхронизация камер между собой
            for (int i = 0; i < Form1.F1.Cam.Length; i++)
            {
                // && binds tighter than ||, so item 1 syncs every camera, item 2 only cameras 0
                // and 1, and item 0 none. The current camera itself is never overwritten.
                if (i <= 1 && c_Sync.SelectedIndex == 2 || c_Sync.SelectedIndex == 1)
                if (i != Form1.F1.cur_cam && i != protected_Cam)
                {
                    Form1.F1.Cam[i].Pos.X = Form1.F1.Cam[Form1.F1.cur_cam].Pos.X;
                    Form1.F1.Cam[i].Pos.Z = Form1.F1.Cam[Form1.F1.cur_cam].Pos.Z;
                }
            }

            Form1.F1.UpdateCamMovement();
            Form1.F1.AnT_Invalid = true;
        }

        private void hMoves_ValueChanged(object sender, EventArgs e)
        {
            if (Ignore_on_change_event) return;
            // The track-bar value, from -200 to 1000, becomes the current camera's Y directly and
            // ignores the map scale.
            Form1.F1.Cam[Form1.F1.cur_cam].Pos = new Form1.Point3D(Form1.F1.Cam[Form1.F1.cur_cam].Pos.X, hMoves.Value, Form1.F1.Cam[Form1.F1.cur_cam].Pos.Z);

            // Синхронизация камер между собой
            for (int i = 0; i < Form1.F1.Cam.Length; i++)
            {
                if (i <= 1 && c_Sync.SelectedIndex == 2 || c_Sync.SelectedIndex == 1)
                    if (i != Form1.F1.cur_cam)
                    {                        
                        // Only Y is copied here, under the same c_Sync rule as in
                        // Update_Cam_position.
                        Form1.F1.Cam[i].Pos.Y = Form1.F1.Cam[Form1.F1.cur_cam].Pos.Y;
                    }
            }

            Form1.F1.UpdateCamMovement();
            Form1.F1.AnT_Invalid = true;
        }

        private void pMoves_Resize(object sender, EventArgs e)
        {
            pMoves.Invalidate();
        }

        private void c1_10_CheckedChanged(object sender, EventArgs e)
        {
            pMoves.Invalidate();
        }

        private void bLoadMap_Click(object sender, EventArgs e)
        {
            if (openMapDlg.ShowDialog() == DialogResult.OK)
            {
                if (iMap != null)
                {
                    // The previous bitmap is disposed before it is replaced, which releases its
                    // image memory.
                    iMap.Dispose();
                    iMap = null;
                }
                iMap = new Bitmap(openMapDlg.FileName);
                pMoves.Invalidate();
            }
        }

        private void pMoves_MouseDown(object sender, MouseEventArgs e)
        {
            MouseDnPos = new Point(e.X, e.Y);
            OffsetMouseDn = MapOffset;
            CamPosMouseDn = Form1.F1.Cam[Form1.F1.cur_cam].Pos;
        }

        private void pMoves_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Force_show_help = !Force_show_help;
            pMoves.Invalidate();
        }

        /// <summary>
        /// Handles both text_X and text_Y: text_X becomes camera X and text_Y becomes camera Z,
        /// while Y is kept. Changing_text makes any nested TextChanged raised during the update
        /// return at once.
        /// </summary>
        private void text_X_TextChanged(object sender, EventArgs e)
        {
            if (Changing_text) return;

            Changing_text = true;
            try
            {
                if (protected_Cam != Form1.F1.cur_cam) // Не прогружаем обратно
                                                      Form1.F1.Cam[Form1.F1.cur_cam].Pos = (new Form1.Point3D(Form1.ConvertToDouble(text_X.Text), Form1.F1.Cam[Form1.F1.cur_cam].Pos.Y, Form1.ConvertToDouble(text_Y.Text)));
                Update_Cam_position();

                // The distance from the map centre treats the two texts as plane coordinates, so X
                // = 30 and Y = 40 show 50.0.
                double X = Form1.ConvertToDouble(text_X.Text);
                double Y = Form1.ConvertToDouble(text_Y.Text);

                double Dist_to_center = 0;

                try
                {
                    Dist_to_center = Math.Sqrt(X * X + Y * Y);
                }
                catch
                {
                    Dist_to_center = 0;
                }

                t_Dist_to_site.Text = Dist_to_center.ToString("0.0");
            }
            finally
            {
                Changing_text = false;
            }
        }

        /// <summary>
        /// text_Z sets the camera's Y, unlike text_Y, which sets Z. This handler has no
        /// protected_Cam check.
        /// </summary>
        private void text_Z_TextChanged(object sender, EventArgs e)
        {
            if (Changing_text) return;

            Changing_text = true;

            try
            {
                Form1.F1.Cam[Form1.F1.cur_cam].Pos = (new Form1.Point3D(Form1.F1.Cam[Form1.F1.cur_cam].Pos.X, Form1.ConvertToDouble(text_Z.Text), Form1.F1.Cam[Form1.F1.cur_cam].Pos.Z));
                Update_Cam_position();
            }
            finally
            {
                Changing_text = false;
            }
        }

        /// <summary>
        /// Public switch that makes the mouse, track-bar and Update_Cam_position paths return
        /// without changing any camera.
        /// </summary>
        public bool Ignore_on_change_event = false;

        private bool Changing_text = false;

        private void CamMovement_Load(object sender, EventArgs e)
        {
            Translator.Translate_form(this, "Camera move");

            // Selecting the first item when none is chosen sets the scale to "1:10" and the sync
            // mode to none. The colon splits in pMoves_Paint and pMoves_MouseMove depend on this.
            if (cb_Scale.SelectedIndex < 0) cb_Scale.SelectedIndex = 0;
            if (c_Sync.SelectedIndex < 0) c_Sync.SelectedIndex = 0;

            
        }

        private void c_OnTop_CheckedChanged(object sender, EventArgs e)
        {
            TopMost = c_OnTop.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers. text_Y shares text_X_TextChanged, the track
        /// bar spans -200 to 1000, and the scale list runs from 1:10 to 1:0.001.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CamMovement));
            this.label3 = new System.Windows.Forms.Label();
            this.text_X = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.text_Y = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.text_Z = new System.Windows.Forms.TextBox();
            this.move_Cam_with_ViewPt = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_CamLat = new System.Windows.Forms.TextBox();
            this.textBox_CamLon = new System.Windows.Forms.TextBox();
            this.textBox_CamH = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_DistCenterMoon = new System.Windows.Forms.TextBox();
            this.hMoves = new System.Windows.Forms.TrackBar();
            this.pMoves = new System.Windows.Forms.PictureBox();
            this.bLoadMap = new System.Windows.Forms.Button();
            this.openMapDlg = new System.Windows.Forms.OpenFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cb_Scale = new System.Windows.Forms.ComboBox();
            this.t_Dist_to_site = new System.Windows.Forms.TextBox();
            this.c_OnTop = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.c_Sync = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.hMoves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMoves)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Х";
            // 
            // text_X
            // 
            this.text_X.BackColor = System.Drawing.SystemColors.Window;
            this.text_X.Location = new System.Drawing.Point(29, 9);
            this.text_X.Name = "text_X";
            this.text_X.Size = new System.Drawing.Size(68, 20);
            this.text_X.TabIndex = 1;
            this.text_X.TextChanged += new System.EventHandler(this.text_X_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(108, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Y";
            // 
            // text_Y
            // 
            this.text_Y.BackColor = System.Drawing.SystemColors.Window;
            this.text_Y.Location = new System.Drawing.Point(130, 9);
            this.text_Y.Name = "text_Y";
            this.text_Y.Size = new System.Drawing.Size(68, 20);
            this.text_Y.TabIndex = 1;
            this.text_Y.TextChanged += new System.EventHandler(this.text_X_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(209, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Z";
            // 
            // text_Z
            // 
            this.text_Z.BackColor = System.Drawing.SystemColors.Window;
            this.text_Z.Location = new System.Drawing.Point(232, 9);
            this.text_Z.Name = "text_Z";
            this.text_Z.Size = new System.Drawing.Size(68, 20);
            this.text_Z.TabIndex = 1;
            this.text_Z.TextChanged += new System.EventHandler(this.text_Z_TextChanged);
            // 
            // move_Cam_with_ViewPt
            // 
            this.move_Cam_with_ViewPt.AutoSize = true;
            this.move_Cam_with_ViewPt.Location = new System.Drawing.Point(10, 87);
            this.move_Cam_with_ViewPt.Name = "move_Cam_with_ViewPt";
            this.move_Cam_with_ViewPt.Size = new System.Drawing.Size(257, 17);
            this.move_Cam_with_ViewPt.TabIndex = 4;
            this.move_Cam_with_ViewPt.Text = "Перемещать точку обзора вместе с камерой";
            this.move_Cam_with_ViewPt.UseVisualStyleBackColor = true;
            this.move_Cam_with_ViewPt.CheckedChanged += new System.EventHandler(this.move_Cam_with_ViewPt_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Ш";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(108, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Д";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(209, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "В";
            // 
            // textBox_CamLat
            // 
            this.textBox_CamLat.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox_CamLat.Location = new System.Drawing.Point(29, 35);
            this.textBox_CamLat.Name = "textBox_CamLat";
            this.textBox_CamLat.ReadOnly = true;
            this.textBox_CamLat.Size = new System.Drawing.Size(68, 20);
            this.textBox_CamLat.TabIndex = 1;
            // 
            // textBox_CamLon
            // 
            this.textBox_CamLon.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox_CamLon.Location = new System.Drawing.Point(130, 35);
            this.textBox_CamLon.Name = "textBox_CamLon";
            this.textBox_CamLon.ReadOnly = true;
            this.textBox_CamLon.Size = new System.Drawing.Size(68, 20);
            this.textBox_CamLon.TabIndex = 1;
            // 
            // textBox_CamH
            // 
            this.textBox_CamH.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox_CamH.Location = new System.Drawing.Point(232, 35);
            this.textBox_CamH.Name = "textBox_CamH";
            this.textBox_CamH.ReadOnly = true;
            this.textBox_CamH.Size = new System.Drawing.Size(68, 20);
            this.textBox_CamH.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(106, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "До центра планеты";
            // 
            // textBox_DistCenterMoon
            // 
            this.textBox_DistCenterMoon.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox_DistCenterMoon.Location = new System.Drawing.Point(130, 61);
            this.textBox_DistCenterMoon.Name = "textBox_DistCenterMoon";
            this.textBox_DistCenterMoon.ReadOnly = true;
            this.textBox_DistCenterMoon.Size = new System.Drawing.Size(93, 20);
            this.textBox_DistCenterMoon.TabIndex = 1;
            // 
            // hMoves
            // 
            this.hMoves.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hMoves.Location = new System.Drawing.Point(470, 3);
            this.hMoves.Maximum = 1000;
            this.hMoves.Minimum = -200;
            this.hMoves.Name = "hMoves";
            this.hMoves.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.hMoves.Size = new System.Drawing.Size(42, 372);
            this.hMoves.TabIndex = 6;
            this.hMoves.TickFrequency = 5;
            this.hMoves.ValueChanged += new System.EventHandler(this.hMoves_ValueChanged);
            // 
            // pMoves
            // 
            this.pMoves.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pMoves.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pMoves.Location = new System.Drawing.Point(9, 11);
            this.pMoves.Name = "pMoves";
            this.pMoves.Size = new System.Drawing.Size(455, 340);
            this.pMoves.TabIndex = 7;
            this.pMoves.TabStop = false;
            this.pMoves.Paint += new System.Windows.Forms.PaintEventHandler(this.pMoves_Paint);
            this.pMoves.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pMoves_MouseDoubleClick);
            this.pMoves.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pMoves_MouseDown);
            this.pMoves.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pMoves_MouseMove);
            this.pMoves.Resize += new System.EventHandler(this.pMoves_Resize);
            // 
            // bLoadMap
            // 
            this.bLoadMap.Location = new System.Drawing.Point(231, 59);
            this.bLoadMap.Name = "bLoadMap";
            this.bLoadMap.Size = new System.Drawing.Size(68, 22);
            this.bLoadMap.TabIndex = 9;
            this.bLoadMap.Text = "Карта";
            this.bLoadMap.UseVisualStyleBackColor = true;
            this.bLoadMap.Click += new System.EventHandler(this.bLoadMap_Click);
            // 
            // openMapDlg
            // 
            this.openMapDlg.DefaultExt = "jpg";
            this.openMapDlg.FileName = "openFileDialog1";
            this.openMapDlg.Filter = "Изображения|*.jpg;*.gif;*.bmp;*.png";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cb_Scale);
            this.panel1.Controls.Add(this.t_Dist_to_site);
            this.panel1.Controls.Add(this.text_X);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.move_Cam_with_ViewPt);
            this.panel1.Controls.Add(this.bLoadMap);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.c_OnTop);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.textBox_CamLat);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.text_Y);
            this.panel1.Controls.Add(this.textBox_CamH);
            this.panel1.Controls.Add(this.textBox_DistCenterMoon);
            this.panel1.Controls.Add(this.text_Z);
            this.panel1.Controls.Add(this.textBox_CamLon);
            this.panel1.Location = new System.Drawing.Point(22, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(379, 110);
            this.panel1.TabIndex = 12;
            // 
            // cb_Scale
            // 
            this.cb_Scale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Scale.FormattingEnabled = true;
            this.cb_Scale.Items.AddRange(new object[] {
            "1:10",
            "1:1",
            "1:0.1",
            "1:0.01",
            "1:0.001"});
            this.cb_Scale.Location = new System.Drawing.Point(307, 10);
            this.cb_Scale.Name = "cb_Scale";
            this.cb_Scale.Size = new System.Drawing.Size(61, 21);
            this.cb_Scale.TabIndex = 11;
            // 
            // t_Dist_to_site
            // 
            this.t_Dist_to_site.Location = new System.Drawing.Point(306, 61);
            this.t_Dist_to_site.Name = "t_Dist_to_site";
            this.t_Dist_to_site.ReadOnly = true;
            this.t_Dist_to_site.Size = new System.Drawing.Size(63, 20);
            this.t_Dist_to_site.TabIndex = 10;
            // 
            // c_OnTop
            // 
            this.c_OnTop.AutoSize = true;
            this.c_OnTop.Location = new System.Drawing.Point(305, 87);
            this.c_OnTop.Name = "c_OnTop";
            this.c_OnTop.Size = new System.Drawing.Size(63, 17);
            this.c_OnTop.TabIndex = 4;
            this.c_OnTop.Text = "Поверх";
            this.c_OnTop.UseVisualStyleBackColor = true;
            this.c_OnTop.CheckedChanged += new System.EventHandler(this.c_OnTop_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(305, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(64, 29);
            this.label8.TabIndex = 0;
            this.label8.Text = "До центра карты, м";
            // 
            // c_Sync
            // 
            this.c_Sync.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c_Sync.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.c_Sync.FormattingEnabled = true;
            this.c_Sync.Items.AddRange(new object[] {
            "Не синхронизировать перемещения камеры",
            "Синхронизировать со всеми секциями",
            "Сихронизировать первые две секции"});
            this.c_Sync.Location = new System.Drawing.Point(10, 354);
            this.c_Sync.Name = "c_Sync";
            this.c_Sync.Size = new System.Drawing.Size(454, 21);
            this.c_Sync.TabIndex = 13;
            // 
            // CamMovement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 376);
            this.Controls.Add(this.c_Sync);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pMoves);
            this.Controls.Add(this.hMoves);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CamMovement";
            this.Text = "Перемещение камеры";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CamMovement_FormClosing);
            this.Load += new System.EventHandler(this.CamMovement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.hMoves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMoves)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
    }
}
