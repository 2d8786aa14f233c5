namespace PanoPhoto
{
	partial class z3D_editor
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(z3D_editor));
			this.panel1 = new System.Windows.Forms.Panel();
			this.transparency_Ruler = new System.Windows.Forms.TrackBar();
			this.panel2 = new System.Windows.Forms.Panel();
			this.Undo_history = new System.Windows.Forms.ListView();
			this.Objects = new System.Windows.Forms.ColumnHeader();
			this.Work = new System.Windows.Forms.ColumnHeader();
			this.label14 = new System.Windows.Forms.Label();
			this.c_Show_scene = new System.Windows.Forms.CheckBox();
			this.pn_ShapeKind = new System.Windows.Forms.Panel();
			this.c_Cubic = new System.Windows.Forms.CheckBox();
			this.c_Center = new System.Windows.Forms.CheckBox();
			this.b_3dObject = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.tx_rotOZ = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.tx_rotOX = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tx_rotOY = new System.Windows.Forms.TextBox();
			this.cb_Shape = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tx_SzR2 = new System.Windows.Forms.TextBox();
			this.tx_Sections = new System.Windows.Forms.TextBox();
			this.tx_szR1 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tx_szH = new System.Windows.Forms.TextBox();
			this.l_Shape_name = new System.Windows.Forms.Label();
			this.p_ColorAndTexture = new System.Windows.Forms.Panel();
			this.b_Texture = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.pan_Color = new System.Windows.Forms.Panel();
			this.pn_Coordinates = new System.Windows.Forms.Panel();
			this.c_Hide_in_1 = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tx_X = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tx_Y = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tx_Z = new System.Windows.Forms.TextBox();
			this.ctx_Operations = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.pmNewShape = new System.Windows.Forms.ToolStripMenuItem();
			this.pmDuplicate = new System.Windows.Forms.ToolStripMenuItem();
			this.pmGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.pmUngroup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.pmAddLight = new System.Windows.Forms.ToolStripMenuItem();
			this.pmDeleteGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.pmLoadOther = new System.Windows.Forms.ToolStripMenuItem();
			this.pmTransparent = new System.Windows.Forms.ToolStripMenuItem();
			this.pmWire = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.pmHideHidden = new System.Windows.Forms.ToolStripMenuItem();
			this.pmShowAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.pmRay = new System.Windows.Forms.ToolStripMenuItem();
			this.pmArrows = new System.Windows.Forms.ToolStripMenuItem();
			this.pm_Show_labels = new System.Windows.Forms.ToolStripMenuItem();
			this.button_More = new System.Windows.Forms.Button();
			this.list_Shapes = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.openObjDialog = new System.Windows.Forms.OpenFileDialog();
			this.button_MoveDown = new System.Windows.Forms.Button();
			this.button_MoveUp = new System.Windows.Forms.Button();
			this.pic_Box = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.transparency_Ruler)).BeginInit();
			this.panel2.SuspendLayout();
			this.pn_ShapeKind.SuspendLayout();
			this.p_ColorAndTexture.SuspendLayout();
			this.pn_Coordinates.SuspendLayout();
			this.ctx_Operations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic_Box)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.transparency_Ruler);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.c_Show_scene);
			this.panel1.Controls.Add(this.pn_ShapeKind);
			this.panel1.Controls.Add(this.l_Shape_name);
			this.panel1.Controls.Add(this.p_ColorAndTexture);
			this.panel1.Controls.Add(this.pn_Coordinates);
			this.panel1.Location = new System.Drawing.Point(183, 379);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(868, 172);
			this.panel1.TabIndex = 2;
			this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
			// 
			// transparency_Ruler
			// 
			this.transparency_Ruler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.transparency_Ruler.AutoSize = false;
			this.transparency_Ruler.Location = new System.Drawing.Point(476, 3);
			this.transparency_Ruler.Name = "transparency_Ruler";
			this.transparency_Ruler.Size = new System.Drawing.Size(254, 20);
			this.transparency_Ruler.TabIndex = 17;
			this.transparency_Ruler.Value = 5;
			this.transparency_Ruler.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.Undo_history);
			this.panel2.Controls.Add(this.label14);
			this.panel2.Location = new System.Drawing.Point(548, 27);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(309, 136);
			this.panel2.TabIndex = 16;
			// 
			// Undo_history
			// 
			this.Undo_history.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Objects,
			this.Work});
			this.Undo_history.FullRowSelect = true;
			this.Undo_history.HideSelection = false;
			this.Undo_history.Location = new System.Drawing.Point(5, 23);
			this.Undo_history.MultiSelect = false;
			this.Undo_history.Name = "Undo_history";
			this.Undo_history.Size = new System.Drawing.Size(301, 107);
			this.Undo_history.TabIndex = 0;
			this.Undo_history.UseCompatibleStateImageBehavior = false;
			this.Undo_history.View = System.Windows.Forms.View.Details;
			this.Undo_history.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Undo_history_ColumnClick);
			this.Undo_history.SelectedIndexChanged += new System.EventHandler(this.Undo_history_SelectedIndexChanged);
			// 
			// Objects
			// 
			this.Objects.Text = "Фигуры";
			this.Objects.Width = 118;
			// 
			// Work
			// 
			this.Work.Text = "Действие";
			this.Work.Width = 159;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(3, 5);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(113, 14);
			this.label14.TabIndex = 6;
			this.label14.Text = "История изменений:";
			// 
			// c_Show_scene
			// 
			this.c_Show_scene.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.c_Show_scene.AutoSize = true;
			this.c_Show_scene.Checked = true;
			this.c_Show_scene.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c_Show_scene.Location = new System.Drawing.Point(736, 5);
			this.c_Show_scene.Name = "c_Show_scene";
			this.c_Show_scene.Size = new System.Drawing.Size(121, 18);
			this.c_Show_scene.TabIndex = 15;
			this.c_Show_scene.Text = "Показывать сцену";
			this.c_Show_scene.UseVisualStyleBackColor = true;
			this.c_Show_scene.CheckedChanged += new System.EventHandler(this.c_Show_scene_CheckedChanged);
			// 
			// pn_ShapeKind
			// 
			this.pn_ShapeKind.Controls.Add(this.c_Cubic);
			this.pn_ShapeKind.Controls.Add(this.c_Center);
			this.pn_ShapeKind.Controls.Add(this.b_3dObject);
			this.pn_ShapeKind.Controls.Add(this.label5);
			this.pn_ShapeKind.Controls.Add(this.label6);
			this.pn_ShapeKind.Controls.Add(this.label15);
			this.pn_ShapeKind.Controls.Add(this.tx_rotOZ);
			this.pn_ShapeKind.Controls.Add(this.label17);
			this.pn_ShapeKind.Controls.Add(this.label8);
			this.pn_ShapeKind.Controls.Add(this.label10);
			this.pn_ShapeKind.Controls.Add(this.tx_rotOX);
			this.pn_ShapeKind.Controls.Add(this.label11);
			this.pn_ShapeKind.Controls.Add(this.tx_rotOY);
			this.pn_ShapeKind.Controls.Add(this.cb_Shape);
			this.pn_ShapeKind.Controls.Add(this.label7);
			this.pn_ShapeKind.Controls.Add(this.tx_SzR2);
			this.pn_ShapeKind.Controls.Add(this.tx_Sections);
			this.pn_ShapeKind.Controls.Add(this.tx_szR1);
			this.pn_ShapeKind.Controls.Add(this.label13);
			this.pn_ShapeKind.Controls.Add(this.label12);
			this.pn_ShapeKind.Controls.Add(this.tx_szH);
			this.pn_ShapeKind.Location = new System.Drawing.Point(134, 27);
			this.pn_ShapeKind.Name = "pn_ShapeKind";
			this.pn_ShapeKind.Size = new System.Drawing.Size(307, 136);
			this.pn_ShapeKind.TabIndex = 8;
			// 
			// c_Cubic
			// 
			this.c_Cubic.AutoSize = true;
			this.c_Cubic.Location = new System.Drawing.Point(228, 112);
			this.c_Cubic.Name = "c_Cubic";
			this.c_Cubic.Size = new System.Drawing.Size(43, 18);
			this.c_Cubic.TabIndex = 11;
			this.c_Cubic.Text = "куб";
			this.c_Cubic.UseVisualStyleBackColor = true;
			// 
			// c_Center
			// 
			this.c_Center.AutoSize = true;
			this.c_Center.Location = new System.Drawing.Point(112, 112);
			this.c_Center.Name = "c_Center";
			this.c_Center.Size = new System.Drawing.Size(99, 18);
			this.c_Center.TabIndex = 10;
			this.c_Center.Text = "центрировать";
			this.c_Center.UseVisualStyleBackColor = true;
			// 
			// b_3dObject
			// 
			this.b_3dObject.Location = new System.Drawing.Point(111, 79);
			this.b_3dObject.Name = "b_3dObject";
			this.b_3dObject.Size = new System.Drawing.Size(82, 25);
			this.b_3dObject.TabIndex = 9;
			this.b_3dObject.Text = "3d объект";
			this.b_3dObject.UseVisualStyleBackColor = true;
			this.b_3dObject.Visible = false;
			this.b_3dObject.Click += new System.EventHandler(this.b_3dObject_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(25, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(62, 14);
			this.label5.TabIndex = 6;
			this.label5.Text = "Повороты:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(11, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(25, 14);
			this.label6.TabIndex = 0;
			this.label6.Text = "OX:";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(225, 8);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(55, 14);
			this.label15.TabIndex = 6;
			this.label15.Text = "Размеры:";
			// 
			// tx_rotOZ
			// 
			this.tx_rotOZ.Location = new System.Drawing.Point(49, 81);
			this.tx_rotOZ.Name = "tx_rotOZ";
			this.tx_rotOZ.Size = new System.Drawing.Size(55, 20);
			this.tx_rotOZ.TabIndex = 5;
			this.tx_rotOZ.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(205, 55);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(20, 14);
			this.label17.TabIndex = 0;
			this.label17.Text = "r2:";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(11, 84);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(25, 14);
			this.label8.TabIndex = 4;
			this.label8.Text = "OZ:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(107, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(44, 14);
			this.label10.TabIndex = 6;
			this.label10.Text = "Форма:";
			// 
			// tx_rotOX
			// 
			this.tx_rotOX.Location = new System.Drawing.Point(49, 25);
			this.tx_rotOX.Name = "tx_rotOX";
			this.tx_rotOX.Size = new System.Drawing.Size(55, 20);
			this.tx_rotOX.TabIndex = 1;
			this.tx_rotOX.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(205, 27);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(20, 14);
			this.label11.TabIndex = 0;
			this.label11.Text = "r1:";
			// 
			// tx_rotOY
			// 
			this.tx_rotOY.Location = new System.Drawing.Point(49, 53);
			this.tx_rotOY.Name = "tx_rotOY";
			this.tx_rotOY.Size = new System.Drawing.Size(55, 20);
			this.tx_rotOY.TabIndex = 3;
			this.tx_rotOY.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// cb_Shape
			// 
			this.cb_Shape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_Shape.FormattingEnabled = true;
			this.cb_Shape.Items.AddRange(new object[] {
			"Призма",
			"Сфера",
			"Карта"});
			this.cb_Shape.Location = new System.Drawing.Point(110, 23);
			this.cb_Shape.Name = "cb_Shape";
			this.cb_Shape.Size = new System.Drawing.Size(83, 22);
			this.cb_Shape.TabIndex = 8;
			this.cb_Shape.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(11, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(25, 14);
			this.label7.TabIndex = 2;
			this.label7.Text = "OY:";
			// 
			// tx_SzR2
			// 
			this.tx_SzR2.Location = new System.Drawing.Point(228, 53);
			this.tx_SzR2.Name = "tx_SzR2";
			this.tx_SzR2.Size = new System.Drawing.Size(71, 20);
			this.tx_SzR2.TabIndex = 1;
			this.tx_SzR2.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// tx_Sections
			// 
			this.tx_Sections.Location = new System.Drawing.Point(131, 53);
			this.tx_Sections.Name = "tx_Sections";
			this.tx_Sections.Size = new System.Drawing.Size(62, 20);
			this.tx_Sections.TabIndex = 5;
			this.tx_Sections.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// tx_szR1
			// 
			this.tx_szR1.Location = new System.Drawing.Point(228, 23);
			this.tx_szR1.Name = "tx_szR1";
			this.tx_szR1.Size = new System.Drawing.Size(71, 20);
			this.tx_szR1.TabIndex = 1;
			this.tx_szR1.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(107, 51);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(17, 14);
			this.label13.TabIndex = 4;
			this.label13.Text = "N:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(205, 84);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(16, 14);
			this.label12.TabIndex = 2;
			this.label12.Text = "h:";
			// 
			// tx_szH
			// 
			this.tx_szH.Location = new System.Drawing.Point(228, 81);
			this.tx_szH.Name = "tx_szH";
			this.tx_szH.Size = new System.Drawing.Size(71, 20);
			this.tx_szH.TabIndex = 3;
			this.tx_szH.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// l_Shape_name
			// 
			this.l_Shape_name.AutoSize = true;
			this.l_Shape_name.Location = new System.Drawing.Point(6, 10);
			this.l_Shape_name.Name = "l_Shape_name";
			this.l_Shape_name.Size = new System.Drawing.Size(97, 14);
			this.l_Shape_name.TabIndex = 6;
			this.l_Shape_name.Text = "Выберите фигуру";
			// 
			// p_ColorAndTexture
			// 
			this.p_ColorAndTexture.Controls.Add(this.b_Texture);
			this.p_ColorAndTexture.Controls.Add(this.label9);
			this.p_ColorAndTexture.Controls.Add(this.pan_Color);
			this.p_ColorAndTexture.Location = new System.Drawing.Point(447, 27);
			this.p_ColorAndTexture.Name = "p_ColorAndTexture";
			this.p_ColorAndTexture.Size = new System.Drawing.Size(95, 124);
			this.p_ColorAndTexture.TabIndex = 14;
			// 
			// b_Texture
			// 
			this.b_Texture.Location = new System.Drawing.Point(6, 82);
			this.b_Texture.Name = "b_Texture";
			this.b_Texture.Size = new System.Drawing.Size(82, 25);
			this.b_Texture.TabIndex = 8;
			this.b_Texture.Text = "Текстура";
			this.b_Texture.UseVisualStyleBackColor = true;
			this.b_Texture.Visible = false;
			this.b_Texture.Click += new System.EventHandler(this.b_Texture_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(36, 14);
			this.label9.TabIndex = 6;
			this.label9.Text = "Цвет:";
			// 
			// pan_Color
			// 
			this.pan_Color.BackColor = System.Drawing.Color.White;
			this.pan_Color.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pan_Color.Location = new System.Drawing.Point(6, 25);
			this.pan_Color.Name = "pan_Color";
			this.pan_Color.Size = new System.Drawing.Size(48, 47);
			this.pan_Color.TabIndex = 7;
			this.pan_Color.Click += new System.EventHandler(this.pan_Color_Click);
			// 
			// pn_Coordinates
			// 
			this.pn_Coordinates.Controls.Add(this.c_Hide_in_1);
			this.pn_Coordinates.Controls.Add(this.label4);
			this.pn_Coordinates.Controls.Add(this.label1);
			this.pn_Coordinates.Controls.Add(this.tx_X);
			this.pn_Coordinates.Controls.Add(this.label2);
			this.pn_Coordinates.Controls.Add(this.tx_Y);
			this.pn_Coordinates.Controls.Add(this.label3);
			this.pn_Coordinates.Controls.Add(this.tx_Z);
			this.pn_Coordinates.Location = new System.Drawing.Point(3, 27);
			this.pn_Coordinates.Name = "pn_Coordinates";
			this.pn_Coordinates.Size = new System.Drawing.Size(125, 136);
			this.pn_Coordinates.TabIndex = 12;
			// 
			// c_Hide_in_1
			// 
			this.c_Hide_in_1.AutoSize = true;
			this.c_Hide_in_1.Location = new System.Drawing.Point(26, 109);
			this.c_Hide_in_1.Name = "c_Hide_in_1";
			this.c_Hide_in_1.Size = new System.Drawing.Size(88, 18);
			this.c_Hide_in_1.TabIndex = 11;
			this.c_Hide_in_1.Text = "скрыть в [1]";
			this.c_Hide_in_1.UseVisualStyleBackColor = true;
			this.c_Hide_in_1.CheckedChanged += new System.EventHandler(this.c_Hide_in_1_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 5);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(115, 14);
			this.label4.TabIndex = 6;
			this.label4.Text = "Координаты основы:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "X:";
			// 
			// tx_X
			// 
			this.tx_X.Location = new System.Drawing.Point(26, 25);
			this.tx_X.Name = "tx_X";
			this.tx_X.Size = new System.Drawing.Size(87, 20);
			this.tx_X.TabIndex = 1;
			this.tx_X.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 14);
			this.label2.TabIndex = 2;
			this.label2.Text = "Y:";
			// 
			// tx_Y
			// 
			this.tx_Y.Location = new System.Drawing.Point(26, 53);
			this.tx_Y.Name = "tx_Y";
			this.tx_Y.Size = new System.Drawing.Size(87, 20);
			this.tx_Y.TabIndex = 3;
			this.tx_Y.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(17, 14);
			this.label3.TabIndex = 4;
			this.label3.Text = "Z:";
			// 
			// tx_Z
			// 
			this.tx_Z.Location = new System.Drawing.Point(26, 81);
			this.tx_Z.Name = "tx_Z";
			this.tx_Z.Size = new System.Drawing.Size(87, 20);
			this.tx_Z.TabIndex = 5;
			this.tx_Z.TextChanged += new System.EventHandler(this.tx_X_TextChanged);
			// 
			// ctx_Operations
			// 
			this.ctx_Operations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.pmNewShape,
			this.pmDuplicate,
			this.pmGroup,
			this.pmUngroup,
			this.toolStripMenuItem2,
			this.pmAddLight,
			this.pmDeleteGroup,
			this.toolStripMenuItem1,
			this.pmLoadOther,
			this.pmTransparent,
			this.pmWire,
			this.toolStripMenuItem3,
			this.pmHideHidden,
			this.pmShowAll,
			this.toolStripMenuItem4,
			this.pmRay,
			this.pmArrows,
			this.pm_Show_labels});
			this.ctx_Operations.Name = "ctx_Operations";
			this.ctx_Operations.Size = new System.Drawing.Size(314, 336);
			// 
			// pmNewShape
			// 
			this.pmNewShape.Name = "pmNewShape";
			this.pmNewShape.Size = new System.Drawing.Size(313, 22);
			this.pmNewShape.Text = "Новая фигура";
			this.pmNewShape.Click += new System.EventHandler(this.pmNewShape_Click);
			// 
			// pmDuplicate
			// 
			this.pmDuplicate.Name = "pmDuplicate";
			this.pmDuplicate.Size = new System.Drawing.Size(313, 22);
			this.pmDuplicate.Text = "Дублировать группу или объект группы 0";
			this.pmDuplicate.Click += new System.EventHandler(this.pmDuplicate_Click);
			// 
			// pmGroup
			// 
			this.pmGroup.Name = "pmGroup";
			this.pmGroup.Size = new System.Drawing.Size(313, 22);
			this.pmGroup.Text = "Сгруппировать";
			this.pmGroup.Click += new System.EventHandler(this.pmGroup_Click);
			// 
			// pmUngroup
			// 
			this.pmUngroup.Name = "pmUngroup";
			this.pmUngroup.Size = new System.Drawing.Size(313, 22);
			this.pmUngroup.Text = "Разгруппировать";
			this.pmUngroup.Click += new System.EventHandler(this.pmUngroup_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(310, 6);
			// 
			// pmAddLight
			// 
			this.pmAddLight.Name = "pmAddLight";
			this.pmAddLight.Size = new System.Drawing.Size(313, 22);
			this.pmAddLight.Text = "Добавить источник света";
			this.pmAddLight.Click += new System.EventHandler(this.pmAddLight_Click);
			// 
			// pmDeleteGroup
			// 
			this.pmDeleteGroup.Name = "pmDeleteGroup";
			this.pmDeleteGroup.Size = new System.Drawing.Size(313, 22);
			this.pmDeleteGroup.Text = "Удалить группу или  объект группы 0";
			this.pmDeleteGroup.Click += new System.EventHandler(this.pmDeleteGroup_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(310, 6);
			// 
			// pmLoadOther
			// 
			this.pmLoadOther.Name = "pmLoadOther";
			this.pmLoadOther.Size = new System.Drawing.Size(313, 22);
			this.pmLoadOther.Text = "Загрузить из другой панорамы";
			this.pmLoadOther.Click += new System.EventHandler(this.pmLoadOther_Click);
			// 
			// pmTransparent
			// 
			this.pmTransparent.CheckOnClick = true;
			this.pmTransparent.Name = "pmTransparent";
			this.pmTransparent.Size = new System.Drawing.Size(313, 22);
			this.pmTransparent.Text = "Полупрозрачность";
			this.pmTransparent.CheckStateChanged += new System.EventHandler(this.pmTransparent_CheckStateChanged);
			// 
			// pmWire
			// 
			this.pmWire.CheckOnClick = true;
			this.pmWire.Name = "pmWire";
			this.pmWire.Size = new System.Drawing.Size(313, 22);
			this.pmWire.Text = "Сетка";
			this.pmWire.CheckedChanged += new System.EventHandler(this.pmWire_CheckedChanged);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(310, 6);
			// 
			// pmHideHidden
			// 
			this.pmHideHidden.Name = "pmHideHidden";
			this.pmHideHidden.Size = new System.Drawing.Size(313, 22);
			this.pmHideHidden.Text = "Скрыть невидимые";
			this.pmHideHidden.Click += new System.EventHandler(this.pmHideHidden_Click);
			// 
			// pmShowAll
			// 
			this.pmShowAll.Name = "pmShowAll";
			this.pmShowAll.Size = new System.Drawing.Size(313, 22);
			this.pmShowAll.Text = "Показать все";
			this.pmShowAll.Click += new System.EventHandler(this.pmShowAll_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(310, 6);
			// 
			// pmRay
			// 
			this.pmRay.Name = "pmRay";
			this.pmRay.Size = new System.Drawing.Size(313, 22);
			this.pmRay.Text = "Задать луч";
			this.pmRay.Click += new System.EventHandler(this.pmRay_Click);
			// 
			// pmArrows
			// 
			this.pmArrows.CheckOnClick = true;
			this.pmArrows.Name = "pmArrows";
			this.pmArrows.Size = new System.Drawing.Size(313, 22);
			this.pmArrows.Text = "Показать стрелки...";
			this.pmArrows.CheckedChanged += new System.EventHandler(this.pmArrows_CheckedChanged);
			// 
			// pm_Show_labels
			// 
			this.pm_Show_labels.CheckOnClick = true;
			this.pm_Show_labels.Name = "pm_Show_labels";
			this.pm_Show_labels.Size = new System.Drawing.Size(313, 22);
			this.pm_Show_labels.Text = "Показать надписи";
			this.pm_Show_labels.CheckedChanged += new System.EventHandler(this.pm_Show_labels_CheckedChanged);
			// 
			// button_More
			// 
			this.button_More.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_More.Location = new System.Drawing.Point(103, 527);
			this.button_More.Name = "button_More";
			this.button_More.Size = new System.Drawing.Size(76, 24);
			this.button_More.TabIndex = 6;
			this.button_More.Text = "Ещё...";
			this.button_More.UseVisualStyleBackColor = true;
			this.button_More.Click += new System.EventHandler(this.button_More_Click);
			// 
			// list_Shapes
			// 
			this.list_Shapes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.list_Shapes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			this.list_Shapes.HideSelection = false;
			this.list_Shapes.LabelEdit = true;
			this.list_Shapes.Location = new System.Drawing.Point(4, 9);
			this.list_Shapes.Name = "list_Shapes";
			this.list_Shapes.Size = new System.Drawing.Size(174, 511);
			this.list_Shapes.SmallImageList = this.imageList1;
			this.list_Shapes.TabIndex = 7;
			this.list_Shapes.UseCompatibleStateImageBehavior = false;
			this.list_Shapes.View = System.Windows.Forms.View.Details;
			this.list_Shapes.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.list_Shapes_AfterLabelEdit);
			this.list_Shapes.SelectedIndexChanged += new System.EventHandler(this.list_Shapes_SelectedIndexChanged);
			this.list_Shapes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.list_Shapes_MouseDoubleClick);
			this.list_Shapes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.list_Shapes_MouseDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Имя";
			this.columnHeader1.Width = 97;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Группа";
			this.columnHeader2.Width = 51;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "unCheck.bmp");
			this.imageList1.Images.SetKeyName(1, "Check.bmp");
			// 
			// openObjDialog
			// 
			this.openObjDialog.Filter = "3d models (obj, 3ds)|*.obj;*.3ds";
			// 
			// button_MoveDown
			// 
			this.button_MoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_MoveDown.BackColor = System.Drawing.Color.White;
			this.button_MoveDown.Image = Resource1.ArrowDown;
			this.button_MoveDown.Location = new System.Drawing.Point(50, 534);
			this.button_MoveDown.Name = "button_MoveDown";
			this.button_MoveDown.Size = new System.Drawing.Size(46, 17);
			this.button_MoveDown.TabIndex = 5;
			this.button_MoveDown.UseVisualStyleBackColor = false;
			this.button_MoveDown.Click += new System.EventHandler(this.button_MoveDown_Click);
			// 
			// button_MoveUp
			// 
			this.button_MoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_MoveUp.BackColor = System.Drawing.Color.White;
			this.button_MoveUp.Image = Resource1.ArrowUp;
			this.button_MoveUp.Location = new System.Drawing.Point(1, 534);
			this.button_MoveUp.Name = "button_MoveUp";
			this.button_MoveUp.Size = new System.Drawing.Size(43, 17);
			this.button_MoveUp.TabIndex = 4;
			this.button_MoveUp.UseVisualStyleBackColor = false;
			this.button_MoveUp.Click += new System.EventHandler(this.button_MoveUp_Click);
			// 
			// pic_Box
			// 
			this.pic_Box.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pic_Box.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pic_Box.Location = new System.Drawing.Point(184, 6);
			this.pic_Box.Name = "pic_Box";
			this.pic_Box.Size = new System.Drawing.Size(867, 374);
			this.pic_Box.TabIndex = 1;
			this.pic_Box.TabStop = false;
			this.pic_Box.Paint += new System.Windows.Forms.PaintEventHandler(this.pic_Box_Paint);
			this.pic_Box.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pic_Box_MouseDoubleClick);
			this.pic_Box.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Box_MouseDown);
			this.pic_Box.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_Box_MouseMove);
			// 
			// z3D_editor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1054, 558);
			this.Controls.Add(this.list_Shapes);
			this.Controls.Add(this.button_More);
			this.Controls.Add(this.button_MoveDown);
			this.Controls.Add(this.button_MoveUp);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pic_Box);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "z3D_editor";
			this.Text = "3D редактор";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.z3D_editor_FormClosing);
			this.Load += new System.EventHandler(this.z3D_editor_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.transparency_Ruler)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.pn_ShapeKind.ResumeLayout(false);
			this.pn_ShapeKind.PerformLayout();
			this.p_ColorAndTexture.ResumeLayout(false);
			this.p_ColorAndTexture.PerformLayout();
			this.pn_Coordinates.ResumeLayout(false);
			this.pn_Coordinates.PerformLayout();
			this.ctx_Operations.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pic_Box)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.PictureBox pic_Box;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pan_Color;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tx_rotOZ;
		private System.Windows.Forms.TextBox tx_Z;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tx_rotOY;
		private System.Windows.Forms.TextBox tx_Y;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tx_rotOX;
		private System.Windows.Forms.TextBox tx_X;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cb_Shape;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox tx_Sections;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox tx_szH;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox tx_szR1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ContextMenuStrip ctx_Operations;
		private System.Windows.Forms.ToolStripMenuItem pmNewShape;
		private System.Windows.Forms.ToolStripMenuItem pmDuplicate;
		private System.Windows.Forms.ToolStripMenuItem pmGroup;
		private System.Windows.Forms.ToolStripMenuItem pmUngroup;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.Button button_MoveDown;
		private System.Windows.Forms.Button button_MoveUp;
		private System.Windows.Forms.Button button_More;
		private System.Windows.Forms.ToolStripMenuItem pmAddLight;
		private System.Windows.Forms.ToolStripMenuItem pmDeleteGroup;
		private System.Windows.Forms.ListView list_Shapes;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel pn_ShapeKind;
		private System.Windows.Forms.Panel p_ColorAndTexture;
		private System.Windows.Forms.Panel pn_Coordinates;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox tx_SzR2;
		private System.Windows.Forms.Button b_Texture;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.Label l_Shape_name;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.CheckBox c_Show_scene;
		private System.Windows.Forms.ToolStripMenuItem pmLoadOther;
		private System.Windows.Forms.Button b_3dObject;
		private System.Windows.Forms.OpenFileDialog openObjDialog;
		private System.Windows.Forms.CheckBox c_Center;
		private System.Windows.Forms.CheckBox c_Cubic;
		private System.Windows.Forms.CheckBox c_Hide_in_1;
		public System.Windows.Forms.ToolStripMenuItem pmWire;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem pmHideHidden;
		private System.Windows.Forms.ToolStripMenuItem pmShowAll;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem pmRay;
		public System.Windows.Forms.ToolStripMenuItem pmArrows;
		public System.Windows.Forms.ToolStripMenuItem pm_Show_labels;
		public System.Windows.Forms.ToolStripMenuItem pmTransparent;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ListView Undo_history;
		private System.Windows.Forms.ColumnHeader Work;
		private System.Windows.Forms.ColumnHeader Objects;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TrackBar transparency_Ruler;
	}
}
