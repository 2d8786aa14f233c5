namespace PanoPhoto
{
  partial class PhotoList
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoList));
      this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.textFOV = new System.Windows.Forms.TextBox();
      this.button4 = new System.Windows.Forms.Button();
      this.check_channelR = new System.Windows.Forms.CheckBox();
      this.check_channelG = new System.Windows.Forms.CheckBox();
      this.check_channelB = new System.Windows.Forms.CheckBox();
      this.button5 = new System.Windows.Forms.Button();
      this.comboBox_Brightness = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.button6 = new System.Windows.Forms.Button();
      this.chk_V_line = new System.Windows.Forms.CheckBox();
      this.chk_H_line = new System.Windows.Forms.CheckBox();
      this.chk_Circle = new System.Windows.Forms.CheckBox();
      this.textBox_Comment = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.checkBox_onTop = new System.Windows.Forms.CheckBox();
      this.checkBox_keys2F1 = new System.Windows.Forms.CheckBox();
      this.chk_X_lines = new System.Windows.Forms.CheckBox();
      this.textBox_Grp = new System.Windows.Forms.TextBox();
      this.button_decGrp = new System.Windows.Forms.Button();
      this.button_incGrp = new System.Windows.Forms.Button();
      this.comboBox_moveGrp = new System.Windows.Forms.ComboBox();
      this.comboBox_SplitWindow = new System.Windows.Forms.ComboBox();
      this.textRatio = new System.Windows.Forms.ComboBox();
      this.button8 = new System.Windows.Forms.Button();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.o_radius = new System.Windows.Forms.TextBox();
      this.button9 = new System.Windows.Forms.Button();
      this.b_Common_points = new System.Windows.Forms.Button();
      this.button_MoveDown = new System.Windows.Forms.Button();
      this.button_MoveUp = new System.Windows.Forms.Button();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.chk_S_lines = new System.Windows.Forms.CheckBox();
      this.c_Grp_fov_proportional = new System.Windows.Forms.CheckBox();
      this.b_Additionally = new System.Windows.Forms.Button();
      this.ctx_Additionally = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.pm_Disable_moves = new System.Windows.Forms.ToolStripMenuItem();
      this.pm_High_contrast_next_photo = new System.Windows.Forms.ToolStripMenuItem();
      this.pm_High_contrast_this_photo_next_load_panorama = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.pn_Black = new System.Windows.Forms.ToolStripMenuItem();
      this.pm_Rotatate_wire_around_1 = new System.Windows.Forms.ToolStripMenuItem();
      this.pm_Show_comments = new System.Windows.Forms.ToolStripMenuItem();
      this.pm_Show_help = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.pm_Show_all = new System.Windows.Forms.ToolStripMenuItem();
      this.pm_Hide_all = new System.Windows.Forms.ToolStripMenuItem();
      this.pm_Show_group = new System.Windows.Forms.ToolStripMenuItem();
      this.pm_Hide_group = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.pmStoreCamInPhoto = new System.Windows.Forms.ToolStripMenuItem();
      this.pmRestoreCamFromPhoto = new System.Windows.Forms.ToolStripMenuItem();
      this.label3 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.t_Arrow_text = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.ctx_Additionally.SuspendLayout();
      this.SuspendLayout();
      // 
      // checkedListBox1
      // 
      this.checkedListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.checkedListBox1.CheckOnClick = true;
      this.checkedListBox1.FormattingEnabled = true;
      this.checkedListBox1.Location = new System.Drawing.Point(4, 36);
      this.checkedListBox1.Name = "checkedListBox1";
      this.checkedListBox1.Size = new System.Drawing.Size(277, 364);
      this.checkedListBox1.TabIndex = 4;
      this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
      this.checkedListBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseClick);
      this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
      this.checkedListBox1.SelectedValueChanged += new System.EventHandler(this.checkedListBox1_SelectedValueChanged);
      this.checkedListBox1.DoubleClick += new System.EventHandler(this.checkedListBox1_DoubleClick);
      this.checkedListBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseDoubleClick);
      this.checkedListBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkedListBox1_MouseDown);
      // 
      // checkBox1
      // 
      this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.checkBox1.AutoSize = true;
      this.checkBox1.Checked = true;
      this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.checkBox1.Location = new System.Drawing.Point(24, 476);
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.Size = new System.Drawing.Size(152, 17);
      this.checkBox1.TabIndex = 4;
      this.checkBox1.Text = "Пропускать скрытые";
      this.checkBox1.UseVisualStyleBackColor = true;
      this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(2, 422);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(45, 13);
      this.label1.TabIndex = 6;
      this.label1.Text = "Группа:";
      // 
      // label2
      // 
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(287, 402);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(31, 13);
      this.label2.TabIndex = 8;
      this.label2.Text = "FOV:";
      // 
      // textFOV
      // 
      this.textFOV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.textFOV.Location = new System.Drawing.Point(397, 396);
      this.textFOV.Name = "textFOV";
      this.textFOV.Size = new System.Drawing.Size(91, 20);
      this.textFOV.TabIndex = 10;
      this.textFOV.TextChanged += new System.EventHandler(this.textFOV_TextChanged);
      // 
      // button4
      // 
      this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button4.Location = new System.Drawing.Point(495, 400);
      this.button4.Name = "button4";
      this.button4.Size = new System.Drawing.Size(78, 22);
      this.button4.TabIndex = 11;
      this.button4.Text = "Для группы";
      this.button4.UseVisualStyleBackColor = true;
      this.button4.Click += new System.EventHandler(this.button4_Click);
      // 
      // check_channelR
      // 
      this.check_channelR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.check_channelR.AutoSize = true;
      this.check_channelR.Checked = true;
      this.check_channelR.CheckState = System.Windows.Forms.CheckState.Checked;
      this.check_channelR.Location = new System.Drawing.Point(382, 474);
      this.check_channelR.Name = "check_channelR";
      this.check_channelR.Size = new System.Drawing.Size(34, 17);
      this.check_channelR.TabIndex = 14;
      this.check_channelR.Text = "R";
      this.check_channelR.UseVisualStyleBackColor = true;
      this.check_channelR.CheckedChanged += new System.EventHandler(this.check_channelR_CheckedChanged);
      // 
      // check_channelG
      // 
      this.check_channelG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.check_channelG.AutoSize = true;
      this.check_channelG.Checked = true;
      this.check_channelG.CheckState = System.Windows.Forms.CheckState.Checked;
      this.check_channelG.Location = new System.Drawing.Point(419, 474);
      this.check_channelG.Name = "check_channelG";
      this.check_channelG.Size = new System.Drawing.Size(34, 17);
      this.check_channelG.TabIndex = 14;
      this.check_channelG.Text = "G";
      this.check_channelG.UseVisualStyleBackColor = true;
      this.check_channelG.CheckedChanged += new System.EventHandler(this.check_channelG_CheckedChanged);
      // 
      // check_channelB
      // 
      this.check_channelB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.check_channelB.AutoSize = true;
      this.check_channelB.Checked = true;
      this.check_channelB.CheckState = System.Windows.Forms.CheckState.Checked;
      this.check_channelB.Location = new System.Drawing.Point(456, 474);
      this.check_channelB.Name = "check_channelB";
      this.check_channelB.Size = new System.Drawing.Size(33, 17);
      this.check_channelB.TabIndex = 14;
      this.check_channelB.Text = "B";
      this.check_channelB.UseVisualStyleBackColor = true;
      this.check_channelB.CheckedChanged += new System.EventHandler(this.check_channelB_CheckedChanged);
      // 
      // button5
      // 
      this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button5.Location = new System.Drawing.Point(495, 469);
      this.button5.Name = "button5";
      this.button5.Size = new System.Drawing.Size(78, 22);
      this.button5.TabIndex = 13;
      this.button5.Text = "Для группы";
      this.button5.UseVisualStyleBackColor = true;
      this.button5.Click += new System.EventHandler(this.button5_Click);
      // 
      // comboBox_Brightness
      // 
      this.comboBox_Brightness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBox_Brightness.FormattingEnabled = true;
      this.comboBox_Brightness.Items.AddRange(new object[] {
            "0,05",
            "0,10",
            "0,15",
            "0,20",
            "0,25",
            "0,30",
            "0,35",
            "0,40",
            "0,50",
            "0,60",
            "0,70",
            "0,85",
            "1"});
      this.comboBox_Brightness.Location = new System.Drawing.Point(397, 442);
      this.comboBox_Brightness.Name = "comboBox_Brightness";
      this.comboBox_Brightness.Size = new System.Drawing.Size(92, 21);
      this.comboBox_Brightness.TabIndex = 15;
      this.comboBox_Brightness.SelectedIndexChanged += new System.EventHandler(this.comboBox_Brightness_SelectedIndexChanged);
      // 
      // label4
      // 
      this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(289, 447);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(53, 13);
      this.label4.TabIndex = 6;
      this.label4.Text = "Яркость:";
      // 
      // button6
      // 
      this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button6.Location = new System.Drawing.Point(495, 442);
      this.button6.Name = "button6";
      this.button6.Size = new System.Drawing.Size(78, 22);
      this.button6.TabIndex = 13;
      this.button6.Text = "Для группы";
      this.button6.UseVisualStyleBackColor = true;
      this.button6.Click += new System.EventHandler(this.button6_Click);
      // 
      // chk_V_line
      // 
      this.chk_V_line.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.chk_V_line.Appearance = System.Windows.Forms.Appearance.Button;
      this.chk_V_line.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.chk_V_line.Location = new System.Drawing.Point(371, 497);
      this.chk_V_line.Name = "chk_V_line";
      this.chk_V_line.Size = new System.Drawing.Size(20, 22);
      this.chk_V_line.TabIndex = 16;
      this.chk_V_line.Text = "|";
      this.chk_V_line.UseVisualStyleBackColor = true;
      this.chk_V_line.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
      // 
      // chk_H_line
      // 
      this.chk_H_line.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.chk_H_line.Appearance = System.Windows.Forms.Appearance.Button;
      this.chk_H_line.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.chk_H_line.Location = new System.Drawing.Point(392, 497);
      this.chk_H_line.Name = "chk_H_line";
      this.chk_H_line.Size = new System.Drawing.Size(20, 22);
      this.chk_H_line.TabIndex = 16;
      this.chk_H_line.Text = "-";
      this.chk_H_line.UseVisualStyleBackColor = true;
      this.chk_H_line.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
      // 
      // chk_Circle
      // 
      this.chk_Circle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.chk_Circle.Appearance = System.Windows.Forms.Appearance.Button;
      this.chk_Circle.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.chk_Circle.Location = new System.Drawing.Point(413, 497);
      this.chk_Circle.Name = "chk_Circle";
      this.chk_Circle.Size = new System.Drawing.Size(20, 22);
      this.chk_Circle.TabIndex = 16;
      this.chk_Circle.Text = "O";
      this.chk_Circle.UseVisualStyleBackColor = true;
      this.chk_Circle.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
      // 
      // textBox_Comment
      // 
      this.textBox_Comment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.textBox_Comment.Location = new System.Drawing.Point(292, 345);
      this.textBox_Comment.Name = "textBox_Comment";
      this.textBox_Comment.Size = new System.Drawing.Size(282, 20);
      this.textBox_Comment.TabIndex = 7;
      this.textBox_Comment.TextChanged += new System.EventHandler(this.textBox_Comment_TextChanged);
      // 
      // label5
      // 
      this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(289, 329);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(80, 13);
      this.label5.TabIndex = 6;
      this.label5.Text = "Комментарий:";
      // 
      // checkBox_onTop
      // 
      this.checkBox_onTop.AutoSize = true;
      this.checkBox_onTop.Location = new System.Drawing.Point(129, 10);
      this.checkBox_onTop.Name = "checkBox_onTop";
      this.checkBox_onTop.Size = new System.Drawing.Size(116, 17);
      this.checkBox_onTop.TabIndex = 2;
      this.checkBox_onTop.Text = "Поверх всех окон";
      this.checkBox_onTop.UseVisualStyleBackColor = true;
      this.checkBox_onTop.CheckedChanged += new System.EventHandler(this.checkBox_onTop_CheckedChanged);
      // 
      // checkBox_keys2F1
      // 
      this.checkBox_keys2F1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.checkBox_keys2F1.AutoSize = true;
      this.checkBox_keys2F1.Checked = true;
      this.checkBox_keys2F1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox_keys2F1.Location = new System.Drawing.Point(292, 10);
      this.checkBox_keys2F1.Name = "checkBox_keys2F1";
      this.checkBox_keys2F1.Size = new System.Drawing.Size(198, 17);
      this.checkBox_keys2F1.TabIndex = 3;
      this.checkBox_keys2F1.Text = "Перехват клавиш главным окном";
      this.checkBox_keys2F1.UseVisualStyleBackColor = true;
      // 
      // chk_X_lines
      // 
      this.chk_X_lines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.chk_X_lines.Appearance = System.Windows.Forms.Appearance.Button;
      this.chk_X_lines.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.chk_X_lines.Location = new System.Drawing.Point(434, 497);
      this.chk_X_lines.Name = "chk_X_lines";
      this.chk_X_lines.Size = new System.Drawing.Size(20, 22);
      this.chk_X_lines.TabIndex = 16;
      this.chk_X_lines.Text = "X";
      this.chk_X_lines.UseVisualStyleBackColor = true;
      this.chk_X_lines.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
      // 
      // textBox_Grp
      // 
      this.textBox_Grp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.textBox_Grp.Location = new System.Drawing.Point(45, 419);
      this.textBox_Grp.Name = "textBox_Grp";
      this.textBox_Grp.Size = new System.Drawing.Size(28, 20);
      this.textBox_Grp.TabIndex = 20;
      this.textBox_Grp.TextChanged += new System.EventHandler(this.textBox_Grp_TextChanged);
      // 
      // button_decGrp
      // 
      this.button_decGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.button_decGrp.Location = new System.Drawing.Point(24, 445);
      this.button_decGrp.Name = "button_decGrp";
      this.button_decGrp.Size = new System.Drawing.Size(23, 20);
      this.button_decGrp.TabIndex = 21;
      this.button_decGrp.Text = "<";
      this.button_decGrp.UseVisualStyleBackColor = true;
      this.button_decGrp.Click += new System.EventHandler(this.button_decGrp_Click);
      // 
      // button_incGrp
      // 
      this.button_incGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.button_incGrp.Location = new System.Drawing.Point(50, 445);
      this.button_incGrp.Name = "button_incGrp";
      this.button_incGrp.Size = new System.Drawing.Size(23, 20);
      this.button_incGrp.TabIndex = 21;
      this.button_incGrp.Text = ">";
      this.button_incGrp.UseVisualStyleBackColor = true;
      this.button_incGrp.Click += new System.EventHandler(this.button_incGrp_Click);
      // 
      // comboBox_moveGrp
      // 
      this.comboBox_moveGrp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBox_moveGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_moveGrp.FormattingEnabled = true;
      this.comboBox_moveGrp.Items.AddRange(new object[] {
            "Перемещать одно фото",
            "Перемещать группу",
            "Перемещать все группы одной четности",
            "Все в группе начиная с текущего фото",
            "Все группы от первого до текущего фото",
            "Перемещать ВСЕ фото",
            "Перемещение заблокировано"});
      this.comboBox_moveGrp.Location = new System.Drawing.Point(79, 419);
      this.comboBox_moveGrp.Name = "comboBox_moveGrp";
      this.comboBox_moveGrp.Size = new System.Drawing.Size(202, 21);
      this.comboBox_moveGrp.TabIndex = 22;
      // 
      // comboBox_SplitWindow
      // 
      this.comboBox_SplitWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBox_SplitWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBox_SplitWindow.FormattingEnabled = true;
      this.comboBox_SplitWindow.Items.AddRange(new object[] {
            "Одно окно вывода",
            "Разбить окно по вертикали",
            "Разбить окно по горизонтали",
            "Разбить на четыре части",
            "Одна слева, две вертикально справа",
            "Одна снизу, две горизонтально сверху",
            "Три по горизонтали"});
      this.comboBox_SplitWindow.Location = new System.Drawing.Point(292, 36);
      this.comboBox_SplitWindow.Name = "comboBox_SplitWindow";
      this.comboBox_SplitWindow.Size = new System.Drawing.Size(270, 21);
      this.comboBox_SplitWindow.TabIndex = 5;
      this.comboBox_SplitWindow.SelectedIndexChanged += new System.EventHandler(this.comboBox_SplitWindow_SelectedIndexChanged);
      // 
      // textRatio
      // 
      this.textRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.textRatio.FormattingEnabled = true;
      this.textRatio.Items.AddRange(new object[] {
            "0,7",
            "0,8",
            "0,9",
            "1",
            "1,1",
            "1,2",
            "1,3",
            "1,4",
            "1,5"});
      this.textRatio.Location = new System.Drawing.Point(397, 370);
      this.textRatio.Name = "textRatio";
      this.textRatio.Size = new System.Drawing.Size(92, 21);
      this.textRatio.TabIndex = 8;
      this.textRatio.SelectedIndexChanged += new System.EventHandler(this.textRatio_SelectedIndexChanged);
      this.textRatio.TextChanged += new System.EventHandler(this.textRatio_TextChanged);
      // 
      // button8
      // 
      this.button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button8.Location = new System.Drawing.Point(496, 370);
      this.button8.Name = "button8";
      this.button8.Size = new System.Drawing.Size(78, 22);
      this.button8.TabIndex = 9;
      this.button8.Text = "Для группы";
      this.button8.UseVisualStyleBackColor = true;
      this.button8.Click += new System.EventHandler(this.button8_Click);
      // 
      // label6
      // 
      this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(291, 374);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(94, 13);
      this.label6.TabIndex = 24;
      this.label6.Text = "Растянуть (верт):";
      // 
      // label7
      // 
      this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(289, 533);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(102, 13);
      this.label7.TabIndex = 8;
      this.label7.Text = "o радиус, градусы:";
      // 
      // o_radius
      // 
      this.o_radius.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.o_radius.Location = new System.Drawing.Point(402, 528);
      this.o_radius.Name = "o_radius";
      this.o_radius.Size = new System.Drawing.Size(54, 20);
      this.o_radius.TabIndex = 27;
      this.o_radius.Text = "9,27";
      this.o_radius.TextChanged += new System.EventHandler(this.o_radius_TextChanged);
      // 
      // button9
      // 
      this.button9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button9.Location = new System.Drawing.Point(495, 496);
      this.button9.Name = "button9";
      this.button9.Size = new System.Drawing.Size(78, 22);
      this.button9.TabIndex = 28;
      this.button9.Text = "Для группы";
      this.button9.UseVisualStyleBackColor = true;
      this.button9.Click += new System.EventHandler(this.button9_Click);
      // 
      // b_Common_points
      // 
      this.b_Common_points.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.b_Common_points.Location = new System.Drawing.Point(24, 528);
      this.b_Common_points.Name = "b_Common_points";
      this.b_Common_points.Size = new System.Drawing.Size(101, 22);
      this.b_Common_points.TabIndex = 29;
      this.b_Common_points.Text = "Общие точки ...";
      this.b_Common_points.UseVisualStyleBackColor = true;
      this.b_Common_points.Click += new System.EventHandler(this.b_Common_points_Click);
      // 
      // button_MoveDown
      // 
      this.button_MoveDown.BackColor = System.Drawing.Color.White;
      this.button_MoveDown.Image = global::PanoPhoto.Resource1.ArrowDown;
      this.button_MoveDown.Location = new System.Drawing.Point(54, 11);
      this.button_MoveDown.Name = "button_MoveDown";
      this.button_MoveDown.Size = new System.Drawing.Size(46, 16);
      this.button_MoveDown.TabIndex = 1;
      this.button_MoveDown.UseVisualStyleBackColor = false;
      this.button_MoveDown.Click += new System.EventHandler(this.button_MoveDown_Click);
      // 
      // button_MoveUp
      // 
      this.button_MoveUp.BackColor = System.Drawing.Color.White;
      this.button_MoveUp.Image = global::PanoPhoto.Resource1.ArrowUp;
      this.button_MoveUp.Location = new System.Drawing.Point(5, 11);
      this.button_MoveUp.Name = "button_MoveUp";
      this.button_MoveUp.Size = new System.Drawing.Size(43, 16);
      this.button_MoveUp.TabIndex = 0;
      this.button_MoveUp.UseVisualStyleBackColor = false;
      this.button_MoveUp.Click += new System.EventHandler(this.button3_Click);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureBox1.Location = new System.Drawing.Point(292, 63);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(282, 263);
      this.pictureBox1.TabIndex = 1;
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
      // 
      // chk_S_lines
      // 
      this.chk_S_lines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.chk_S_lines.Appearance = System.Windows.Forms.Appearance.Button;
      this.chk_S_lines.Font = new System.Drawing.Font("Arial Narrow", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.chk_S_lines.Location = new System.Drawing.Point(454, 497);
      this.chk_S_lines.Name = "chk_S_lines";
      this.chk_S_lines.Size = new System.Drawing.Size(34, 22);
      this.chk_S_lines.TabIndex = 32;
      this.chk_S_lines.Text = "*";
      this.chk_S_lines.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.chk_S_lines.UseVisualStyleBackColor = true;
      this.chk_S_lines.CheckedChanged += new System.EventHandler(this.chk_S_lines_CheckedChanged);
      // 
      // c_Grp_fov_proportional
      // 
      this.c_Grp_fov_proportional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.c_Grp_fov_proportional.Checked = true;
      this.c_Grp_fov_proportional.CheckState = System.Windows.Forms.CheckState.Checked;
      this.c_Grp_fov_proportional.Location = new System.Drawing.Point(290, 418);
      this.c_Grp_fov_proportional.Name = "c_Grp_fov_proportional";
      this.c_Grp_fov_proportional.Size = new System.Drawing.Size(176, 17);
      this.c_Grp_fov_proportional.TabIndex = 12;
      this.c_Grp_fov_proportional.Text = "Сохранять пропорции";
      this.c_Grp_fov_proportional.UseVisualStyleBackColor = true;
      // 
      // b_Additionally
      // 
      this.b_Additionally.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.b_Additionally.Location = new System.Drawing.Point(24, 499);
      this.b_Additionally.Name = "b_Additionally";
      this.b_Additionally.Size = new System.Drawing.Size(152, 22);
      this.b_Additionally.TabIndex = 35;
      this.b_Additionally.Text = "Дополнительно...";
      this.b_Additionally.UseVisualStyleBackColor = true;
      this.b_Additionally.Click += new System.EventHandler(this.b_Additionally_Click);
      // 
      // ctx_Additionally
      // 
      this.ctx_Additionally.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pm_Disable_moves,
            this.pm_High_contrast_next_photo,
            this.pm_High_contrast_this_photo_next_load_panorama,
            this.toolStripMenuItem1,
            this.pn_Black,
            this.pm_Rotatate_wire_around_1,
            this.pm_Show_comments,
            this.pm_Show_help,
            this.toolStripMenuItem2,
            this.pm_Show_all,
            this.pm_Hide_all,
            this.pm_Show_group,
            this.pm_Hide_group,
            this.toolStripMenuItem3,
            this.pmStoreCamInPhoto,
            this.pmRestoreCamFromPhoto});
      this.ctx_Additionally.Name = "ctx_Additionally";
      this.ctx_Additionally.Size = new System.Drawing.Size(601, 308);
      // 
      // pm_Disable_moves
      // 
      this.pm_Disable_moves.CheckOnClick = true;
      this.pm_Disable_moves.Name = "pm_Disable_moves";
      this.pm_Disable_moves.Size = new System.Drawing.Size(600, 22);
      this.pm_Disable_moves.Text = "Запретить перемещение";
      this.pm_Disable_moves.CheckStateChanged += new System.EventHandler(this.pm_Disable_moves_CheckStateChanged);
      // 
      // pm_High_contrast_next_photo
      // 
      this.pm_High_contrast_next_photo.CheckOnClick = true;
      this.pm_High_contrast_next_photo.Name = "pm_High_contrast_next_photo";
      this.pm_High_contrast_next_photo.Size = new System.Drawing.Size(600, 22);
      this.pm_High_contrast_next_photo.Text = "Повышенная контрастность при загрузке следующей фотографии";
      this.pm_High_contrast_next_photo.CheckedChanged += new System.EventHandler(this.pm_High_contrast_next_photo_CheckedChanged);
      // 
      // pm_High_contrast_this_photo_next_load_panorama
      // 
      this.pm_High_contrast_this_photo_next_load_panorama.CheckOnClick = true;
      this.pm_High_contrast_this_photo_next_load_panorama.Name = "pm_High_contrast_this_photo_next_load_panorama";
      this.pm_High_contrast_this_photo_next_load_panorama.Size = new System.Drawing.Size(600, 22);
      this.pm_High_contrast_this_photo_next_load_panorama.Text = "Повышенная контрастность для текущей фотографии (при следующей загрузке панорамы)";
      this.pm_High_contrast_this_photo_next_load_panorama.CheckedChanged += new System.EventHandler(this.pm_High_contrast_this_photo_next_load_panorama_CheckedChanged);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(597, 6);
      // 
      // pn_Black
      // 
      this.pn_Black.Name = "pn_Black";
      this.pn_Black.Size = new System.Drawing.Size(600, 22);
      this.pn_Black.Text = "Добавить черный квадрат 1х1";
      this.pn_Black.Click += new System.EventHandler(this.pn_Black_Click);
      // 
      // pm_Rotatate_wire_around_1
      // 
      this.pm_Rotatate_wire_around_1.Checked = true;
      this.pm_Rotatate_wire_around_1.CheckOnClick = true;
      this.pm_Rotatate_wire_around_1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.pm_Rotatate_wire_around_1.Name = "pm_Rotatate_wire_around_1";
      this.pm_Rotatate_wire_around_1.Size = new System.Drawing.Size(600, 22);
      this.pm_Rotatate_wire_around_1.Text = "Вращать сетку (Ctrl+[/]) вокруг выделенной точки (shift+1)";
      this.pm_Rotatate_wire_around_1.CheckedChanged += new System.EventHandler(this.pm_Rotatate_wire_around_1_CheckedChanged);
      // 
      // pm_Show_comments
      // 
      this.pm_Show_comments.Checked = true;
      this.pm_Show_comments.CheckOnClick = true;
      this.pm_Show_comments.CheckState = System.Windows.Forms.CheckState.Checked;
      this.pm_Show_comments.Name = "pm_Show_comments";
      this.pm_Show_comments.Size = new System.Drawing.Size(600, 22);
      this.pm_Show_comments.Text = "Показывать комментарии в окне";
      this.pm_Show_comments.CheckedChanged += new System.EventHandler(this.pm_Show_comments_CheckedChanged);
      // 
      // pm_Show_help
      // 
      this.pm_Show_help.Checked = true;
      this.pm_Show_help.CheckOnClick = true;
      this.pm_Show_help.CheckState = System.Windows.Forms.CheckState.Checked;
      this.pm_Show_help.Name = "pm_Show_help";
      this.pm_Show_help.Size = new System.Drawing.Size(600, 22);
      this.pm_Show_help.Text = "Показывать справку по экранным кнопкам";
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(597, 6);
      // 
      // pm_Show_all
      // 
      this.pm_Show_all.Name = "pm_Show_all";
      this.pm_Show_all.Size = new System.Drawing.Size(600, 22);
      this.pm_Show_all.Text = "Показать все фотографии";
      this.pm_Show_all.Click += new System.EventHandler(this.pm_Show_all_Click);
      // 
      // pm_Hide_all
      // 
      this.pm_Hide_all.Name = "pm_Hide_all";
      this.pm_Hide_all.Size = new System.Drawing.Size(600, 22);
      this.pm_Hide_all.Text = "Скрыть все фотографии";
      this.pm_Hide_all.Click += new System.EventHandler(this.pm_Hide_all_Click);
      // 
      // pm_Show_group
      // 
      this.pm_Show_group.Name = "pm_Show_group";
      this.pm_Show_group.Size = new System.Drawing.Size(600, 22);
      this.pm_Show_group.Tag = "1";
      this.pm_Show_group.Text = "Показать все фотографии группы";
      this.pm_Show_group.Click += new System.EventHandler(this.pm_Show_all_Click);
      // 
      // pm_Hide_group
      // 
      this.pm_Hide_group.Name = "pm_Hide_group";
      this.pm_Hide_group.Size = new System.Drawing.Size(600, 22);
      this.pm_Hide_group.Tag = "1";
      this.pm_Hide_group.Text = "Скрыть все фотографии группы";
      this.pm_Hide_group.Click += new System.EventHandler(this.pm_Hide_all_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Size = new System.Drawing.Size(597, 6);
      // 
      // pmStoreCamInPhoto
      // 
      this.pmStoreCamInPhoto.Name = "pmStoreCamInPhoto";
      this.pmStoreCamInPhoto.Size = new System.Drawing.Size(600, 22);
      this.pmStoreCamInPhoto.Text = "Сохранить позицию и повороты камеры в собственном слоте фотографии";
      this.pmStoreCamInPhoto.Click += new System.EventHandler(this.pmStoreCamInPhoto_Click);
      // 
      // pmRestoreCamFromPhoto
      // 
      this.pmRestoreCamFromPhoto.Name = "pmRestoreCamFromPhoto";
      this.pmRestoreCamFromPhoto.Size = new System.Drawing.Size(600, 22);
      this.pmRestoreCamFromPhoto.Text = "Восстановить позицию и повороты камеры из собственного слота фотографии";
      this.pmRestoreCamFromPhoto.Click += new System.EventHandler(this.pmRestoreCamFromPhoto_Click);
      // 
      // label3
      // 
      this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(289, 476);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(35, 13);
      this.label3.TabIndex = 36;
      this.label3.Text = "Цвет:";
      // 
      // label8
      // 
      this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(196, 503);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(52, 13);
      this.label8.TabIndex = 36;
      this.label8.Text = "надпись:";
      // 
      // label9
      // 
      this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(196, 522);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(81, 13);
      this.label9.TabIndex = 36;
      this.label9.Text = "(под стрелкой)";
      // 
      // t_Arrow_text
      // 
      this.t_Arrow_text.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.t_Arrow_text.Location = new System.Drawing.Point(254, 500);
      this.t_Arrow_text.Name = "t_Arrow_text";
      this.t_Arrow_text.Size = new System.Drawing.Size(91, 20);
      this.t_Arrow_text.TabIndex = 10;
      this.t_Arrow_text.TextChanged += new System.EventHandler(this.t_Arrow_text_TextChanged);
      // 
      // PhotoList
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(586, 556);
      this.Controls.Add(this.chk_S_lines);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.c_Grp_fov_proportional);
      this.Controls.Add(this.button9);
      this.Controls.Add(this.b_Common_points);
      this.Controls.Add(this.o_radius);
      this.Controls.Add(this.b_Additionally);
      this.Controls.Add(this.textRatio);
      this.Controls.Add(this.button8);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.comboBox_SplitWindow);
      this.Controls.Add(this.comboBox_moveGrp);
      this.Controls.Add(this.button_incGrp);
      this.Controls.Add(this.button_decGrp);
      this.Controls.Add(this.checkBox_keys2F1);
      this.Controls.Add(this.textBox_Grp);
      this.Controls.Add(this.textBox_Comment);
      this.Controls.Add(this.chk_X_lines);
      this.Controls.Add(this.checkBox_onTop);
      this.Controls.Add(this.chk_Circle);
      this.Controls.Add(this.chk_H_line);
      this.Controls.Add(this.chk_V_line);
      this.Controls.Add(this.comboBox_Brightness);
      this.Controls.Add(this.check_channelB);
      this.Controls.Add(this.check_channelG);
      this.Controls.Add(this.check_channelR);
      this.Controls.Add(this.button6);
      this.Controls.Add(this.button5);
      this.Controls.Add(this.button4);
      this.Controls.Add(this.t_Arrow_text);
      this.Controls.Add(this.textFOV);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.button_MoveDown);
      this.Controls.Add(this.button_MoveUp);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.checkBox1);
      this.Controls.Add(this.checkedListBox1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(594, 437);
      this.Name = "PhotoList";
      this.Text = "Список фотографий";
      this.Activated += new System.EventHandler(this.Form2_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
      this.Load += new System.EventHandler(this.Form2_Load);
      this.Shown += new System.EventHandler(this.Form2_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ctx_Additionally.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textFOV;
    private System.Windows.Forms.Button button_MoveUp;
    private System.Windows.Forms.Button button_MoveDown;
    private System.Windows.Forms.Button button4;
    private System.Windows.Forms.CheckBox check_channelR;
    private System.Windows.Forms.CheckBox check_channelG;
    private System.Windows.Forms.CheckBox check_channelB;
    private System.Windows.Forms.Button button5;
    private System.Windows.Forms.ComboBox comboBox_Brightness;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button button6;
    private System.Windows.Forms.TextBox textBox_Comment;
    private System.Windows.Forms.Label label5;
    public System.Windows.Forms.CheckedListBox checkedListBox1;
    public System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.CheckBox checkBox_onTop;
    public System.Windows.Forms.CheckBox checkBox_keys2F1;
    private System.Windows.Forms.TextBox textBox_Grp;
    private System.Windows.Forms.Button button_decGrp;
    private System.Windows.Forms.Button button_incGrp;
    public System.Windows.Forms.ComboBox comboBox_moveGrp;
    public System.Windows.Forms.ComboBox comboBox_SplitWindow;
    private System.Windows.Forms.ComboBox textRatio;
    private System.Windows.Forms.Button button8;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    public System.Windows.Forms.TextBox o_radius;
    private System.Windows.Forms.Button button9;
    public System.Windows.Forms.CheckBox chk_V_line;
    public System.Windows.Forms.CheckBox chk_H_line;
    public System.Windows.Forms.CheckBox chk_Circle;
    public System.Windows.Forms.CheckBox chk_X_lines;
    private System.Windows.Forms.Button b_Common_points;
    public System.Windows.Forms.CheckBox chk_S_lines;
    private System.Windows.Forms.CheckBox c_Grp_fov_proportional;
    private System.Windows.Forms.Button b_Additionally;
    private System.Windows.Forms.ToolStripMenuItem pm_Disable_moves;
    public System.Windows.Forms.ContextMenuStrip ctx_Additionally;
    public System.Windows.Forms.ToolStripMenuItem pm_High_contrast_next_photo;
    public System.Windows.Forms.ToolStripMenuItem pm_High_contrast_this_photo_next_load_panorama;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem pn_Black;
    private System.Windows.Forms.ToolStripMenuItem pm_Rotatate_wire_around_1;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem pm_Show_all;
    private System.Windows.Forms.ToolStripMenuItem pm_Hide_all;
    private System.Windows.Forms.ToolStripMenuItem pm_Show_group;
    private System.Windows.Forms.ToolStripMenuItem pm_Hide_group;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ToolStripMenuItem pm_Show_comments;
    public System.Windows.Forms.ToolStripMenuItem pm_Show_help;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem pmStoreCamInPhoto;
    private System.Windows.Forms.ToolStripMenuItem pmRestoreCamFromPhoto;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox t_Arrow_text;
  }
}
