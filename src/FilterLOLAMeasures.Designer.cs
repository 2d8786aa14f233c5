#pragma warning disable 436
namespace PanoPhoto
{
	partial class FilterLOLAMeasures
	{
		/// <summary>
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Код, автоматически созданный конструктором форм Windows
		
		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.textBox_Longitude = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_Width_Lon = new System.Windows.Forms.TextBox();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_nearest_Lon = new System.Windows.Forms.TextBox();
			this.textBox_nearest_Lat = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_diff = new System.Windows.Forms.TextBox();
			this.textBox_Latitude = new System.Windows.Forms.TextBox();
			this.trackBar2 = new System.Windows.Forms.TrackBar();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_Width_Lat = new System.Windows.Forms.TextBox();
			this.check_Latitude = new System.Windows.Forms.CheckBox();
			this.check_Longitude = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Distance = new System.Windows.Forms.TextBox();
			this.textBox_WidthDist = new System.Windows.Forms.TextBox();
			this.trackBar3 = new System.Windows.Forms.TrackBar();
			this.check_Distance = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.edCutLOLAMeasures = new System.Windows.Forms.TextBox();
			this.ckCutLOLAMeasures = new System.Windows.Forms.CheckBox();
			this.cbFilterLOLA_type = new System.Windows.Forms.ComboBox();
			this.chkFilterLLOLA_ON = new System.Windows.Forms.CheckBox();
			this.ctx_Additional = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.сброситьВсеОтметкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.отметитьВидимыеТочкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.снятьОтметкуСВидимыхТочекToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.отметитьВсеТочкиToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.информацияОКоличествеОтмеченныхТочекToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.сохранитьОтметкиВCsvфайлToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.b_Additional = new System.Windows.Forms.Button();
			this.saveMarksDlg = new System.Windows.Forms.SaveFileDialog();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar3)).BeginInit();
			this.panel1.SuspendLayout();
			this.ctx_Additional.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox_Longitude
			// 
			this.textBox_Longitude.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_Longitude.Location = new System.Drawing.Point(90, 3);
			this.textBox_Longitude.Name = "textBox_Longitude";
			this.textBox_Longitude.Size = new System.Drawing.Size(100, 20);
			this.textBox_Longitude.TabIndex = 1;
			this.textBox_Longitude.TextChanged += new System.EventHandler(this.textBox_Longitude_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(236, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Ширина (м):";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// textBox_Width_Lon
			// 
			this.textBox_Width_Lon.Location = new System.Drawing.Point(305, 3);
			this.textBox_Width_Lon.Name = "textBox_Width_Lon";
			this.textBox_Width_Lon.Size = new System.Drawing.Size(64, 20);
			this.textBox_Width_Lon.TabIndex = 1;
			this.textBox_Width_Lon.Text = "300";
			this.textBox_Width_Lon.TextChanged += new System.EventHandler(this.textBox_Longitude_TextChanged);
			// 
			// trackBar1
			// 
			this.trackBar1.AutoSize = false;
			this.trackBar1.Location = new System.Drawing.Point(12, 25);
			this.trackBar1.Maximum = 1000;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(356, 30);
			this.trackBar1.TabIndex = 3;
			this.trackBar1.TickFrequency = 10;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBar1.Value = 500;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			this.trackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseDown);
			this.trackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseUp);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(1, 175);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(161, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Ближайшее измерение (Ш, Д):";
			// 
			// textBox_nearest_Lon
			// 
			this.textBox_nearest_Lon.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_nearest_Lon.Location = new System.Drawing.Point(280, 172);
			this.textBox_nearest_Lon.Name = "textBox_nearest_Lon";
			this.textBox_nearest_Lon.ReadOnly = true;
			this.textBox_nearest_Lon.Size = new System.Drawing.Size(89, 20);
			this.textBox_nearest_Lon.TabIndex = 5;
			// 
			// textBox_nearest_Lat
			// 
			this.textBox_nearest_Lat.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_nearest_Lat.Location = new System.Drawing.Point(185, 172);
			this.textBox_nearest_Lat.Name = "textBox_nearest_Lat";
			this.textBox_nearest_Lat.ReadOnly = true;
			this.textBox_nearest_Lat.Size = new System.Drawing.Size(89, 20);
			this.textBox_nearest_Lat.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(1, 201);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Разница с картой:";
			// 
			// textBox_diff
			// 
			this.textBox_diff.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_diff.Location = new System.Drawing.Point(101, 198);
			this.textBox_diff.Name = "textBox_diff";
			this.textBox_diff.ReadOnly = true;
			this.textBox_diff.Size = new System.Drawing.Size(89, 20);
			this.textBox_diff.TabIndex = 5;
			// 
			// textBox_Latitude
			// 
			this.textBox_Latitude.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_Latitude.Enabled = false;
			this.textBox_Latitude.Location = new System.Drawing.Point(90, 58);
			this.textBox_Latitude.Name = "textBox_Latitude";
			this.textBox_Latitude.Size = new System.Drawing.Size(100, 20);
			this.textBox_Latitude.TabIndex = 1;
			this.textBox_Latitude.TextChanged += new System.EventHandler(this.textBox_Longitude_TextChanged);
			// 
			// trackBar2
			// 
			this.trackBar2.AutoSize = false;
			this.trackBar2.Enabled = false;
			this.trackBar2.Location = new System.Drawing.Point(4, 79);
			this.trackBar2.Maximum = 1000;
			this.trackBar2.Name = "trackBar2";
			this.trackBar2.Size = new System.Drawing.Size(365, 31);
			this.trackBar2.TabIndex = 3;
			this.trackBar2.TickFrequency = 10;
			this.trackBar2.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBar2.Value = 500;
			this.trackBar2.Scroll += new System.EventHandler(this.trackBar2_Scroll);
			this.trackBar2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar2_MouseDown_1);
			this.trackBar2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar2_MouseUp_1);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Enabled = false;
			this.label7.Location = new System.Drawing.Point(236, 63);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(66, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Ширина (м):";
			this.label7.Click += new System.EventHandler(this.label2_Click);
			// 
			// textBox_Width_Lat
			// 
			this.textBox_Width_Lat.Enabled = false;
			this.textBox_Width_Lat.Location = new System.Drawing.Point(305, 58);
			this.textBox_Width_Lat.Name = "textBox_Width_Lat";
			this.textBox_Width_Lat.Size = new System.Drawing.Size(64, 20);
			this.textBox_Width_Lat.TabIndex = 1;
			this.textBox_Width_Lat.Text = "300";
			this.textBox_Width_Lat.TextChanged += new System.EventHandler(this.textBox_Longitude_TextChanged);
			// 
			// check_Latitude
			// 
			this.check_Latitude.AutoSize = true;
			this.check_Latitude.Location = new System.Drawing.Point(20, 60);
			this.check_Latitude.Name = "check_Latitude";
			this.check_Latitude.Size = new System.Drawing.Size(64, 17);
			this.check_Latitude.TabIndex = 6;
			this.check_Latitude.Text = "Широта";
			this.check_Latitude.UseVisualStyleBackColor = true;
			this.check_Latitude.CheckedChanged += new System.EventHandler(this.check_Latitude_CheckedChanged);
			// 
			// check_Longitude
			// 
			this.check_Longitude.AutoSize = true;
			this.check_Longitude.Checked = true;
			this.check_Longitude.CheckState = System.Windows.Forms.CheckState.Checked;
			this.check_Longitude.Location = new System.Drawing.Point(20, 5);
			this.check_Longitude.Name = "check_Longitude";
			this.check_Longitude.Size = new System.Drawing.Size(69, 17);
			this.check_Longitude.TabIndex = 6;
			this.check_Longitude.Text = "Долгота";
			this.check_Longitude.UseVisualStyleBackColor = true;
			this.check_Longitude.CheckedChanged += new System.EventHandler(this.check_Longitude_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Enabled = false;
			this.label1.Location = new System.Drawing.Point(233, 117);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Ширина (м):";
			this.label1.Click += new System.EventHandler(this.label2_Click);
			// 
			// textBox_Distance
			// 
			this.textBox_Distance.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_Distance.Enabled = false;
			this.textBox_Distance.Location = new System.Drawing.Point(112, 114);
			this.textBox_Distance.Name = "textBox_Distance";
			this.textBox_Distance.Size = new System.Drawing.Size(78, 20);
			this.textBox_Distance.TabIndex = 1;
			this.textBox_Distance.TextChanged += new System.EventHandler(this.textBox_Longitude_TextChanged);
			// 
			// textBox_WidthDist
			// 
			this.textBox_WidthDist.Enabled = false;
			this.textBox_WidthDist.Location = new System.Drawing.Point(305, 114);
			this.textBox_WidthDist.Name = "textBox_WidthDist";
			this.textBox_WidthDist.Size = new System.Drawing.Size(64, 20);
			this.textBox_WidthDist.TabIndex = 1;
			this.textBox_WidthDist.Text = "300";
			this.textBox_WidthDist.TextChanged += new System.EventHandler(this.textBox_Longitude_TextChanged);
			// 
			// trackBar3
			// 
			this.trackBar3.AutoSize = false;
			this.trackBar3.Enabled = false;
			this.trackBar3.Location = new System.Drawing.Point(4, 135);
			this.trackBar3.Maximum = 1000;
			this.trackBar3.Name = "trackBar3";
			this.trackBar3.Size = new System.Drawing.Size(365, 31);
			this.trackBar3.TabIndex = 3;
			this.trackBar3.TickFrequency = 10;
			this.trackBar3.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBar3.Value = 500;
			this.trackBar3.Scroll += new System.EventHandler(this.trackBar3_Scroll);
			this.trackBar3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar3_MouseDown);
			this.trackBar3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar3_MouseUp);
			// 
			// check_Distance
			// 
			this.check_Distance.AutoSize = true;
			this.check_Distance.Location = new System.Drawing.Point(20, 116);
			this.check_Distance.Name = "check_Distance";
			this.check_Distance.Size = new System.Drawing.Size(86, 17);
			this.check_Distance.TabIndex = 6;
			this.check_Distance.Text = "Расстояние";
			this.check_Distance.UseVisualStyleBackColor = true;
			this.check_Distance.CheckedChanged += new System.EventHandler(this.check_Distance_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.edCutLOLAMeasures);
			this.panel1.Controls.Add(this.ckCutLOLAMeasures);
			this.panel1.Controls.Add(this.cbFilterLOLA_type);
			this.panel1.Controls.Add(this.chkFilterLLOLA_ON);
			this.panel1.Location = new System.Drawing.Point(5, 222);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(363, 61);
			this.panel1.TabIndex = 9;
			// 
			// edCutLOLAMeasures
			// 
			this.edCutLOLAMeasures.Location = new System.Drawing.Point(228, 32);
			this.edCutLOLAMeasures.Name = "edCutLOLAMeasures";
			this.edCutLOLAMeasures.Size = new System.Drawing.Size(124, 20);
			this.edCutLOLAMeasures.TabIndex = 3;
			this.edCutLOLAMeasures.Text = "10";
			this.edCutLOLAMeasures.TextChanged += new System.EventHandler(this.SomethingChanged);
			// 
			// ckCutLOLAMeasures
			// 
			this.ckCutLOLAMeasures.AutoSize = true;
			this.ckCutLOLAMeasures.Location = new System.Drawing.Point(8, 34);
			this.ckCutLOLAMeasures.Name = "ckCutLOLAMeasures";
			this.ckCutLOLAMeasures.Size = new System.Drawing.Size(206, 17);
			this.ckCutLOLAMeasures.TabIndex = 2;
			this.ckCutLOLAMeasures.Text = "Прореживать при отображении, 1 /";
			this.ckCutLOLAMeasures.UseVisualStyleBackColor = true;
			this.ckCutLOLAMeasures.CheckStateChanged += new System.EventHandler(this.SomethingChanged);
			// 
			// cbFilterLOLA_type
			// 
			this.cbFilterLOLA_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFilterLOLA_type.FormattingEnabled = true;
			this.cbFilterLOLA_type.Items.AddRange(new object[] {
									"Отображать только отфильтрованные",
									"Не отображать отфильтрованные",
									"Выделять отфильтрованные красным цветом"});
			this.cbFilterLOLA_type.Location = new System.Drawing.Point(177, 6);
			this.cbFilterLOLA_type.Name = "cbFilterLOLA_type";
			this.cbFilterLOLA_type.Size = new System.Drawing.Size(176, 21);
			this.cbFilterLOLA_type.TabIndex = 1;
			this.cbFilterLOLA_type.TextChanged += new System.EventHandler(this.SomethingChanged);
			// 
			// chkFilterLLOLA_ON
			// 
			this.chkFilterLLOLA_ON.AutoSize = true;
			this.chkFilterLLOLA_ON.Location = new System.Drawing.Point(8, 7);
			this.chkFilterLLOLA_ON.Name = "chkFilterLLOLA_ON";
			this.chkFilterLLOLA_ON.Size = new System.Drawing.Size(142, 17);
			this.chkFilterLLOLA_ON.TabIndex = 0;
			this.chkFilterLLOLA_ON.Text = "Фильтрация включена";
			this.chkFilterLLOLA_ON.UseVisualStyleBackColor = true;
			this.chkFilterLLOLA_ON.CheckStateChanged += new System.EventHandler(this.SomethingChanged);
			// 
			// ctx_Additional
			// 
			this.ctx_Additional.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.сброситьВсеОтметкиToolStripMenuItem,
									this.отметитьВидимыеТочкиToolStripMenuItem,
									this.снятьОтметкуСВидимыхТочекToolStripMenuItem,
									this.отметитьВсеТочкиToolStripMenuItem,
									this.информацияОКоличествеОтмеченныхТочекToolStripMenuItem,
									this.toolStripMenuItem1,
									this.сохранитьОтметкиВCsvфайлToolStripMenuItem});
			this.ctx_Additional.Name = "pm_Additional";
			this.ctx_Additional.Size = new System.Drawing.Size(307, 142);
			// 
			// сброситьВсеОтметкиToolStripMenuItem
			// 
			this.сброситьВсеОтметкиToolStripMenuItem.Name = "сброситьВсеОтметкиToolStripMenuItem";
			this.сброситьВсеОтметкиToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
			this.сброситьВсеОтметкиToolStripMenuItem.Text = "Сбросить все отметки";
			this.сброситьВсеОтметкиToolStripMenuItem.Click += new System.EventHandler(this.resetMarks_Click);
			// 
			// отметитьВидимыеТочкиToolStripMenuItem
			// 
			this.отметитьВидимыеТочкиToolStripMenuItem.Name = "отметитьВидимыеТочкиToolStripMenuItem";
			this.отметитьВидимыеТочкиToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
			this.отметитьВидимыеТочкиToolStripMenuItem.Text = "Отметить видимые точки";
			this.отметитьВидимыеТочкиToolStripMenuItem.Click += new System.EventHandler(this.MarkShown_Click);
			// 
			// снятьОтметкуСВидимыхТочекToolStripMenuItem
			// 
			this.снятьОтметкуСВидимыхТочекToolStripMenuItem.Name = "снятьОтметкуСВидимыхТочекToolStripMenuItem";
			this.снятьОтметкуСВидимыхТочекToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
			this.снятьОтметкуСВидимыхТочекToolStripMenuItem.Text = "Снять отметку с видимых точек";
			this.снятьОтметкуСВидимыхТочекToolStripMenuItem.Click += new System.EventHandler(this.UnmarkShown_Click);
			// 
			// отметитьВсеТочкиToolStripMenuItem
			// 
			this.отметитьВсеТочкиToolStripMenuItem.Name = "отметитьВсеТочкиToolStripMenuItem";
			this.отметитьВсеТочкиToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
			this.отметитьВсеТочкиToolStripMenuItem.Text = "Отметить все точки";
			this.отметитьВсеТочкиToolStripMenuItem.Click += new System.EventHandler(this.MarkAll_Click);
			// 
			// информацияОКоличествеОтмеченныхТочекToolStripMenuItem
			// 
			this.информацияОКоличествеОтмеченныхТочекToolStripMenuItem.Name = "информацияОКоличествеОтмеченныхТочекToolStripMenuItem";
			this.информацияОКоличествеОтмеченныхТочекToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
			this.информацияОКоличествеОтмеченныхТочекToolStripMenuItem.Text = "Информация о количестве отмеченных точек";
			this.информацияОКоличествеОтмеченныхТочекToolStripMenuItem.Click += new System.EventHandler(this.MarkedInfo_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(303, 6);
			// 
			// сохранитьОтметкиВCsvфайлToolStripMenuItem
			// 
			this.сохранитьОтметкиВCsvфайлToolStripMenuItem.Name = "сохранитьОтметкиВCsvфайлToolStripMenuItem";
			this.сохранитьОтметкиВCsvфайлToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
			this.сохранитьОтметкиВCsvфайлToolStripMenuItem.Text = "Сохранить отметки в csv-файл";
			this.сохранитьОтметкиВCsvфайлToolStripMenuItem.Click += new System.EventHandler(this.SaveMarked_Click);
			// 
			// b_Additional
			// 
			this.b_Additional.Location = new System.Drawing.Point(214, 196);
			this.b_Additional.Name = "b_Additional";
			this.b_Additional.Size = new System.Drawing.Size(153, 21);
			this.b_Additional.TabIndex = 11;
			this.b_Additional.Text = "дополнительно...";
			this.b_Additional.UseVisualStyleBackColor = true;
			this.b_Additional.Click += new System.EventHandler(this.b_Additional_Click);
			// 
			// saveMarksDlg
			// 
			this.saveMarksDlg.DefaultExt = "csv";
			this.saveMarksDlg.Filter = "Отметки высот в формате csv|*.csv";
			this.saveMarksDlg.Title = "Создайте файл csv точек LOLA для последующей загрузки";
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.button1.Location = new System.Drawing.Point(192, 114);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(18, 20);
			this.button1.TabIndex = 12;
			this.button1.Text = "-";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.button2.Location = new System.Drawing.Point(211, 114);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(18, 20);
			this.button2.TabIndex = 13;
			this.button2.Text = "+";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click_1);
			// 
			// FilterLOLAMeasures
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(372, 288);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.b_Additional);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.check_Longitude);
			this.Controls.Add(this.check_Distance);
			this.Controls.Add(this.check_Latitude);
			this.Controls.Add(this.textBox_diff);
			this.Controls.Add(this.textBox_nearest_Lat);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_nearest_Lon);
			this.Controls.Add(this.trackBar3);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.trackBar2);
			this.Controls.Add(this.textBox_WidthDist);
			this.Controls.Add(this.trackBar1);
			this.Controls.Add(this.textBox_Width_Lat);
			this.Controls.Add(this.textBox_Distance);
			this.Controls.Add(this.textBox_Width_Lon);
			this.Controls.Add(this.textBox_Latitude);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Longitude);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FilterLOLAMeasures";
			this.Text = "Фильтр измерений LOLA";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilterLOLAMeasures_FormClosing);
			this.Load += new System.EventHandler(this.FilterLOLAMeasures_Load);
			this.Shown += new System.EventHandler(this.FilterLOLAMeasures_Shown);
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar3)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ctx_Additional.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		#endregion
		private System.Windows.Forms.Button b_Additional;
		private System.Windows.Forms.SaveFileDialog saveMarksDlg;
		private System.Windows.Forms.ToolStripMenuItem информацияОКоличествеОтмеченныхТочекToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem снятьОтметкуСВидимыхТочекToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem отметитьВсеТочкиToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip ctx_Additional;
		private System.Windows.Forms.ToolStripMenuItem сброситьВсеОтметкиToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem отметитьВидимыеТочкиToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem сохранитьОтметкиВCsvфайлToolStripMenuItem;
		public System.Windows.Forms.CheckBox ckCutLOLAMeasures;
		public System.Windows.Forms.TextBox edCutLOLAMeasures;
		public System.Windows.Forms.CheckBox chkFilterLLOLA_ON;
		public System.Windows.Forms.ComboBox cbFilterLOLA_type;
		private System.Windows.Forms.Panel panel1;
		
		public System.Windows.Forms.TextBox textBox_WidthDist;
		public System.Windows.Forms.TextBox textBox_Distance;
		public System.Windows.Forms.CheckBox check_Distance;
		public System.Windows.Forms.CheckBox check_Latitude;
		public System.Windows.Forms.CheckBox check_Longitude;
		public System.Windows.Forms.TextBox textBox_Width_Lat;
		public System.Windows.Forms.TextBox textBox_diff;
		public System.Windows.Forms.TextBox textBox_nearest_Lat;
		public System.Windows.Forms.TextBox textBox_nearest_Lon;
		public System.Windows.Forms.TextBox textBox_Width_Lon;
		public System.Windows.Forms.TextBox textBox_Longitude;
		public System.Windows.Forms.TextBox textBox_Latitude;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		#region Переменные
		private double Scroll_From;
		private bool is_scrolling = false;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TrackBar trackBar3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TrackBar trackBar2;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Label label2;

		#endregion
	}
}
