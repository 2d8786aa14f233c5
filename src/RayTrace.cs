/*
 * Lets the user mark, on the current photo, one point for each named ray set, and keeps those
 * points in step with the main form. Names in c_Ray_name give the index into the parallel Rays and
 * RayColors lists of every photo in Form1.F1.photo. Ray X and Y are fractions of the picture box
 * size, and Z is 0 for not set, 1 for an ordinary point or 2 for a basic one. Handlers that change
 * rays or display options raise Form1.F1.AnT_Invalid. Renaming re-sorts the names and swaps list
 * entries in every photo so that each index still names the same set.
 */
using Tao.DevIl;
namespace PanoPhoto
{
public class RayTrace : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label l_set;
	public System.Windows.Forms.ComboBox c_Ray_name;
	private System.Windows.Forms.Label label2;
    public System.Windows.Forms.ComboBox c_Width;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Panel p_Color;
	private System.Windows.Forms.Button b_Remove;
	private System.Windows.Forms.Panel panel1;
	public System.Windows.Forms.CheckBox c_Rays_show;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.PictureBox pictureBox1;
	private System.Windows.Forms.ColorDialog colorDialog1;
	public System.Windows.Forms.ComboBox c_What_show;
	private System.Windows.Forms.Button b_New;
	private System.Windows.Forms.Button b_Clear;
	private System.Windows.Forms.Button b_Rename;
	private System.Windows.Forms.Button b_OK;
	private System.Windows.Forms.TextBox t_Name;
	private System.Windows.Forms.Button b_Prev_photo;
	private System.Windows.Forms.Button b_Next_photo;
	private System.Windows.Forms.Label label1;
	public System.Windows.Forms.ComboBox c_Width_main;
	public System.Windows.Forms.CheckBox c_Basic_ray;
	static public RayTrace RayTrace_Form=null;
    /// <summary>
    /// Updated from the width combo boxes whenever a ray set or either width changes.
    /// </summary>
    public float Width_line = 1.0f;
    public float Width_main = 2.0f;
	/// <summary>
	/// Mirrors c_Ray_name.SelectedIndex, with -1 meaning no set is chosen.
	/// </summary>
	public int Selected_ray = -1;
    private System.ComponentModel.IContainer components = null;
	
	public RayTrace()
	{
		InitializeComponent();
	}
	
	void RayTrace_Load(object sender, System.EventArgs e)
	{
		Translator.Translate_form(this, "Ray trace");
		// Setting SelectedIndex here fires the shared change handler, so the width fields come
		// from the combos; index 2 of c_Width_main is "1.5", which replaces the initial 2.0.
		if(c_Ray_name.Items.Count>0) c_Ray_name.SelectedIndex=0;
		c_Width.SelectedIndex=0;
		c_Width_main.SelectedIndex=2;
		c_What_show.SelectedIndex=0;
	}
	void RayTrace_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		// Only a close by the user is cancelled and turned into Hide, so the form keeps its names
		// and settings; shutdown and other reasons close it normally.
		if(e.CloseReason!=System.Windows.Forms.CloseReason.UserClosing) return;
		e.Cancel=true;
		this.Hide();
	}
	void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
        System.Drawing.Graphics g = e.Graphics;
		int num = Form1.F1.curPhoto;
		// With no current photo there is nothing to mark, so the box is filled gray.
		if(num<0) {
            g.FillRectangle(System.Drawing.Brushes.Gray, pictureBox1.ClientRectangle);
			return;
		}
		Form1.Photography p=Form1.F1.photo[num];
        // Stretches the whole bitmap over the box, so fractions of the box size are also fractions
        // of the image.
        g.DrawImage(p.bmp.Bmp(),pictureBox1.ClientRectangle,new System.Drawing.Rectangle(0,0,p.bmp_Width,p.bmp_Height),System.Drawing.GraphicsUnit.Pixel);
		int num0=c_Ray_name.SelectedIndex;
		// A point is drawn only when the selected set exists for this photo and its Z is not 0.
		if(num0>=0 && num0<p.Rays.Count)
			if(p.Rays[num0].Z!=0) using(System.Drawing.Pen pen=new System.Drawing.Pen(p_Color.BackColor)) {
                // Draws a 10-pixel circle centred on the point, e.g. X=0.5 in a 640-pixel box puts
                // the centre at 320 and the rectangle at 315 to 325.
                g.DrawEllipse(pen,
                    new System.Drawing.RectangleF((float)p.Rays[num0].X * pictureBox1.Width - 5, (float)p.Rays[num0].Y * pictureBox1.Height - 5, 10, 10));
                g.DrawEllipse(pen,
                    new System.Drawing.RectangleF((float)p.Rays[num0].X * pictureBox1.Width - 0.5f, (float)p.Rays[num0].Y * pictureBox1.Height - 0.5f, 1, 1));
			}
			
		
	}
	/// <summary>
	/// Shared by the ray-name combo and the TextChanged events of both width combos, so the widths
	/// are re-read on any of these changes.
	/// </summary>
	void c_Ray_num_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		pictureBox1.Invalidate();
        int ray_number = c_Ray_name.SelectedIndex;
		int num0=Form1.F1.curPhoto;
		if(num0>=0 && ray_number>=0) {
			if(ray_number< Form1.F1.photo[num0].Rays.Count) {
				p_Color.BackColor=Form1.F1.photo[num0].RayColors[ray_number];
				// Stored Z is 2 for a basic point, so 1.5 splits it from an ordinary point with Z
				// 1.
				c_Basic_ray.Checked=Form1.F1.photo[num0].Rays[ray_number].Z>=1.5;
			}
		}
		Form1.F1.AnT_Invalid=true;
        Width_line = (float)Form1.ConvertToDouble(c_Width.Text);
        Width_main = (float)Form1.ConvertToDouble(c_Width_main.Text);
		Selected_ray=c_Ray_name.SelectedIndex;
	}
	/// <summary>
	/// The new colour is saved only if the current photo already has a slot for this set; otherwise
	/// it stays on p_Color and is used for the next point placed.
	/// </summary>
	void p_Color_Click(object sender, System.EventArgs e)
	{
        int ray_number = c_Ray_name.SelectedIndex;
        if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			p_Color.BackColor = colorDialog1.Color;
			int num0=Form1.F1.curPhoto;
			if(num0>=0 && num0<Form1.F1.photo.Count)
			{
				if(ray_number>=0 && ray_number<Form1.F1.photo[num0].RayColors.Count)
					Form1.F1.photo[num0].RayColors[ray_number]=p_Color.BackColor;
			}
			pictureBox1.Invalidate();
			Form1.F1.AnT_Invalid=true;
		}
	}
	void b_Remove_Click(object sender, System.EventArgs e)
	{
        int ray_number = c_Ray_name.SelectedIndex;
		int num0=Form1.F1.curPhoto;
		if(num0>=0 && num0<Form1.F1.photo.Count)
			if(ray_number>=0 && ray_number<Form1.F1.photo[num0].Rays.Count)
				Form1.F1.photo[num0].Rays[ray_number]=new Form1.Point3D(0,0,0);
		pictureBox1.Invalidate();
		Form1.F1.AnT_Invalid=true;
	}
	void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		// Picks the first set automatically, so moving over the picture always has a target when
		// any set exists.
		if(c_Ray_name.SelectedIndex<0 && c_Ray_name.Items.Count>0)
            c_Ray_name.SelectedIndex = 0;
		int ray_number = c_Ray_name.SelectedIndex;
        int num0 = Form1.F1.curPhoto;
		if(num0<0 || Form1.F1.photo.Count<=num0)	return;
		// Pads both lists to reach the selected index on any mouse move, even with no button
		// pressed, using the current panel colour.
		while(Form1.F1.photo[num0].Rays.Count<=ray_number)
        {
            Form1.F1.photo[num0].Rays.Add(new Form1.Point3D(0,0,0));
            Form1.F1.photo[num0].RayColors.Add(p_Color.BackColor);
        }
		if(e.Button==System.Windows.Forms.MouseButtons.Left) 
        {
			while(ray_number>=Form1.F1.photo[num0].Rays.Count)
            {
                Form1.F1.photo[num0].Rays.Add(new Form1.Point3D(0,0,0));
                Form1.F1.photo[num0].RayColors.Add(p_Color.BackColor);
            }
			// With no set at all there is no slot to write.
			if(ray_number<0)	return;
			Form1.F1.photo[num0].RayColors[ray_number]=p_Color.BackColor;
			// Each move with the left button held places the point again, so dragging follows the
			// cursor; e.g. e.X=320 in a 640-pixel box gives X=0.5.
			Form1.F1.photo[num0].Rays[ray_number]=new Form1.Point3D(
                e.X*1f/pictureBox1.Width,e.Y*1f/pictureBox1.Height,c_Basic_ray.Checked ? 2 : 1);
            pictureBox1.Invalidate();
			Form1.F1.AnT_Invalid=true;
		}
	}
	/// <summary>
	/// Обновляет картинку на форме и значения цвета и стиля согласно номеру луча
	/// </summary>
	public void update_show() {
		int number=c_Ray_name.SelectedIndex;
		int num0=Form1.F1.curPhoto;
		// Returns without repainting when there is no valid current photo.
		if(num0<0 || Form1.F1.photo.Count<=num0)	return;
		Form1.Photography p=Form1.F1.photo[num0];
		if(number>=0 && number<p.Rays.Count) {
			p_Color.BackColor=p.RayColors[number];
			c_Basic_ray.Checked=p.Rays[number].Z>1.5;
		}		
		pictureBox1.Invalidate();
	}
	void c_Rays_show_CheckedChanged(object sender, System.EventArgs e)
	{
		Form1.F1.AnT_Invalid=true;
	}

	void c_What_show_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		Form1.F1.AnT_Invalid=true;
	}
	void b_New_Click(object sender, System.EventArgs e)
	{
		// An empty name marks the one unnamed set, and a second one is refused until it is
		// renamed.
		if(c_Ray_name.Items.IndexOf("")>=0) {
			System.Windows.Forms.MessageBox.Show(Translator.go("Требуется переименовать неименованное множество"));
		} else {
			// Only the name is added; photo lists grow when the user first moves over the picture.
			int number=c_Ray_name.Items.Add("");
			c_Ray_name.SelectedIndex=number;
			c_Basic_ray.Checked=true;
		}
	}
	void b_Rename_Click(object sender, System.EventArgs e)
	{
		if(c_Ray_name.SelectedIndex<0) {
			System.Windows.Forms.MessageBox.Show(Translator.go("Не выбрано множество!"));
			return;
		}
		// Places the text box and OK button over the combo so editing happens in place, and
		// b_OK_Click restores the combo.
		t_Name.Location=c_Ray_name.Location;
		b_OK.Location=new System.Drawing.Point(b_OK.Left,c_Ray_name.Location.Y);
		t_Name.Text=c_Ray_name.Text;
		c_Ray_name.Visible=false;
		t_Name.Visible=true;
		b_OK.Visible=true;
		t_Name.Focus();
	}

	void b_OK_Click(object sender, System.EventArgs e)
	{
		c_Ray_name.Items[c_Ray_name.SelectedIndex]=t_Name.Text;
		// Tracks where the renamed set ends up as the sort moves it, so it can be selected again.
		int number=c_Ray_name.SelectedIndex;
        // Алгоритм сортировки методом выбора минимального элемента (Selection sort)
		string[] n=new string[c_Ray_name.Items.Count];
		int i,j;
        for (i = 0; i < c_Ray_name.Items.Count; i++)
            n[i] = c_Ray_name.Items[i].ToString();
        for (i = 0; i < c_Ray_name.Items.Count; i++)
        {
			int mm=i;
			for(j=i+1; j<c_Ray_name.Items.Count; j++)
			{
				if(c_Ray_name.Items[j].ToString().CompareTo(c_Ray_name.Items[mm].ToString())<0) mm=j;
			}
            // mm starts at i, so this skips positions that already hold the smallest remaining
            // name.
            if (mm <= i) continue;
            // Example: names b, c, a with b selected; the first swap gives a, c, b and number 2,
            // the second gives a, b, c and number 1.
            if (i == number) number = mm;
            else
                if (number == mm) number = i;
            c_Ray_name.Items[i] = n[mm];
            c_Ray_name.Items[mm] = n[i];
            n[i] = c_Ray_name.Items[i].ToString();
            n[mm] = c_Ray_name.Items[mm].ToString();
            // The same swap is made in every photo, so each index still names the same set.
            foreach (Form1.Photography p in Form1.F1.photo)
            {	// Меняем параметры лучей (если есть)
                // Photos with fewer than i+1 entries have neither slot, but a photo that has slot
                // i and lacks slot mm is padded with unset white entries first.
                if (p.Rays.Count <= i) continue;
                while (p.Rays.Count <= mm)
                {
                    p.Rays.Add(new Form1.Point3D(0, 0, 0));
                    p.RayColors.Add(System.Drawing.Color.White);
                }
                Form1.Point3D pp = p.Rays[i];
                p.Rays[i] = p.Rays[mm];
                p.Rays[mm] = pp;
                System.Drawing.Color cc = p.RayColors[i];
                p.RayColors[i] = p.RayColors[mm];
                p.RayColors[mm] = cc;
            }
        }
        // Reselecting fires the change handler, which reloads colour and basic state for the moved
        // set.
        c_Ray_name.SelectedIndex = number;
		t_Name.Visible=false;
		b_OK.Visible=false;
		c_Ray_name.Visible=true;
	}
	/// Удаляет лучи, для которых нет данных. Если данные есть для одной фотографии, а для остальных нет - оставляет.
	void b_Clear_Click(object sender, System.EventArgs e)
	{
		// Goes from the last index down, so RemoveAt does not shift indexes still to be checked.
		for(int i=c_Ray_name.Items.Count-1;i>=0; i--) {
			int z=0;
			for(int j=0;j<Form1.F1.photo.Count;j++) {
				if(Form1.F1.photo[j].Rays.Count>i && Form1.F1.photo[j].Rays[i].Z>0) z++;
			}
			if(z==0) {
				c_Ray_name.Items.RemoveAt(i);
				for(int j=0;j<Form1.F1.photo.Count;j++) {
					// Photos whose lists are too short have no entry to remove for this index.
					if(Form1.F1.photo[j].Rays.Count>i) {
						Form1.F1.photo[j].Rays.RemoveAt(i);
						Form1.F1.photo[j].RayColors.RemoveAt(i);
					}
				}
			}
		}
	}
	void RayTrace_Shown(object sender, System.EventArgs e)
	{
			  if(c_Ray_name.SelectedIndex<0 && c_Ray_name.Items.Count>0)
			  	c_Ray_name.SelectedIndex=0;
			  if(c_What_show.SelectedIndex<0) c_What_show.SelectedIndex=0;
	}
	void pictureBox1_Resize(object sender, System.EventArgs e)
	{
		pictureBox1.Invalidate();
	}
    /// Выбрать предыдущую по кругу фотографию, для которой для данного луча заданы направления
	void b_Prev_photo_Click(object sender, System.EventArgs e)
	{
		int number=c_Ray_name.SelectedIndex;
		int num0=Form1.F1.curPhoto;
		if(number<0 || num0<0)	return;
		// The index wraps from -1 to the last photo, and the walk stops when it comes back to the
		// start; e.g. with 3 photos and current 0 it checks 2 and then 1.
		for(int i=num0-1;i!=num0;i--) {
			if(i<0) i=Form1.F1.photo.Count-1;
			if(i==num0) break;
			Form1.Photography p=Form1.F1.photo[i];
			if(p.Rays.Count>number && p.Rays[number].Z>0) {
				Form1.F1.curPhoto=i;
				Form1.F1.SetShowComment(Form1.F1.ShowComment);
				return;
			}
		}
	}
    /// Выбрать следующую по кругу фотографию, для которой для данного луча заданы направления
	void b_Next_photo_Click(object sender, System.EventArgs e)
	{
		int number=c_Ray_name.SelectedIndex;
		int num0=Form1.F1.curPhoto;
		if(number<0 || num0<0)	return;
		for(int i=num0+1;i!=num0;i++) {
			// Wraps past the last photo to 0, mirroring the backward search.
			if(i>=Form1.F1.photo.Count)	i=0;
			if(i==num0) break;
			Form1.Photography p=Form1.F1.photo[i];
			if(p.Rays.Count>number && p.Rays[number].Z>0) {
				Form1.F1.curPhoto=i;
				Form1.F1.SetShowComment(Form1.F1.ShowComment);
				return;
			}
		}
	}
	void l_set_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		// Shows a hint while the pointer is over the label, and MouseLeave restores the caption.
		l_set.Text=Translator.go("Д-клик перечисл!");
	}

	void l_set_MouseLeave(object sender, System.EventArgs e)
	{
		l_set.Text=Translator.go("Множество лучей:");
	}

	void l_set_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
	{
        int number = Form1.F1.curPhoto;
		if(number<0 || c_Ray_name.SelectedIndex<0)	return;
        Form1.Photography p = Form1.F1.photo[number];
		// Walks forward from the set after the selected one, wrapping through -1 back to 0, and
		// selects the first set with a point on the current photo; it stops on reaching the
		// selected set again.
		for(int i=c_Ray_name.SelectedIndex+1;i!=c_Ray_name.SelectedIndex;i++) {
			if(p.Rays.Count>i && p.Rays[i].Z>0) {
				c_Ray_name.SelectedIndex=i;
				return;
			}
			if(i>=c_Ray_name.Items.Count-1)	i=-1;
		}
	}
	void c_Basic_ray_CheckedChanged(object sender, System.EventArgs e)
	{
		if(c_Ray_name.SelectedIndex<0) return;
		int number=Form1.F1.curPhoto;
		if(number<0) return;
		Form1.Photography p=Form1.F1.photo[number];
		// Only a point already placed is retyped; otherwise the checkbox just decides the Z used
		// for the next placement.
		if(p.Rays.Count>c_Ray_name.SelectedIndex && p.Rays[c_Ray_name.SelectedIndex].Z>0) {
			p.Rays[c_Ray_name.SelectedIndex]=new Form1.Point3D(
			    p.Rays[c_Ray_name.SelectedIndex].X,p.Rays[c_Ray_name.SelectedIndex].Y,
                c_Basic_ray.Checked ? 2.0 : 1.0);
			Form1.F1.AnT_Invalid=true;
		}
	}
	/// Clean up any resources being used.
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if(components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

    /// <summary>
    /// Both width combos send TextChanged to the ray-name handler, and c_Basic_ray and c_Rays_show
    /// start checked.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(RayTrace));
        this.l_set = new System.Windows.Forms.Label();
        this.c_Ray_name = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.c_Width = new System.Windows.Forms.ComboBox();
        this.label3 = new System.Windows.Forms.Label();
        this.p_Color = new System.Windows.Forms.Panel();
        this.b_Remove = new System.Windows.Forms.Button();
        this.panel1 = new System.Windows.Forms.Panel();
        this.b_OK = new System.Windows.Forms.Button();
        this.t_Name = new System.Windows.Forms.TextBox();
        this.c_What_show = new System.Windows.Forms.ComboBox();
        this.b_Rename = new System.Windows.Forms.Button();
        this.b_New = new System.Windows.Forms.Button();
        this.c_Rays_show = new System.Windows.Forms.CheckBox();
        this.label4 = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.colorDialog1 = new System.Windows.Forms.ColorDialog();
        this.b_Clear = new System.Windows.Forms.Button();
        this.b_Prev_photo = new System.Windows.Forms.Button();
        this.b_Next_photo = new System.Windows.Forms.Button();
        this.c_Width_main = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.c_Basic_ray = new System.Windows.Forms.CheckBox();
        this.panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
        // l_set
        // 
        this.l_set.AutoSize = true;
        this.l_set.Location = new System.Drawing.Point(3, 63);
        this.l_set.Name = "l_set";
        this.l_set.Size = new System.Drawing.Size(99, 13);
        this.l_set.TabIndex = 0;
        this.l_set.Text = "Множество лучей:";
        this.l_set.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.l_set_MouseDoubleClick);
        this.l_set.MouseLeave += new System.EventHandler(this.l_set_MouseLeave);
        this.l_set.MouseMove += new System.Windows.Forms.MouseEventHandler(this.l_set_MouseMove);
        // 
        // c_Ray_name
        // 
        this.c_Ray_name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.c_Ray_name.FormattingEnabled = true;
        this.c_Ray_name.Location = new System.Drawing.Point(111, 60);
        this.c_Ray_name.Name = "c_Ray_name";
        this.c_Ray_name.Size = new System.Drawing.Size(143, 21);
        this.c_Ray_name.TabIndex = 1;
        this.c_Ray_name.SelectedIndexChanged += new System.EventHandler(this.c_Ray_num_SelectedIndexChanged);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(260, 31);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(56, 13);
        this.label2.TabIndex = 0;
        this.label2.Text = "Толщина:";
        // 
        // c_Width
        // 
        this.c_Width.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.c_Width.FormattingEnabled = true;
        this.c_Width.Items.AddRange(new object[] {
            "1",
            "1.25",
            "1.5",
            "1.75",
            "2",
            "2.5"});
        this.c_Width.Location = new System.Drawing.Point(319, 31);
        this.c_Width.Name = "c_Width";
        this.c_Width.Size = new System.Drawing.Size(62, 21);
        this.c_Width.TabIndex = 1;
        this.c_Width.TextChanged += new System.EventHandler(this.c_Ray_num_SelectedIndexChanged);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(444, 9);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(35, 13);
        this.label3.TabIndex = 0;
        this.label3.Text = "Цвет:";
        // 
        // p_Color
        // 
        this.p_Color.BackColor = System.Drawing.Color.Yellow;
        this.p_Color.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.p_Color.Location = new System.Drawing.Point(486, 6);
        this.p_Color.Name = "p_Color";
        this.p_Color.Size = new System.Drawing.Size(59, 27);
        this.p_Color.TabIndex = 2;
        this.p_Color.Click += new System.EventHandler(this.p_Color_Click);
        // 
        // b_Remove
        // 
        this.b_Remove.Location = new System.Drawing.Point(445, 39);
        this.b_Remove.Name = "b_Remove";
        this.b_Remove.Size = new System.Drawing.Size(101, 21);
        this.b_Remove.TabIndex = 3;
        this.b_Remove.Text = "Удалить луч";
        this.b_Remove.UseVisualStyleBackColor = true;
        this.b_Remove.Click += new System.EventHandler(this.b_Remove_Click);
        // 
        // panel1
        // 
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panel1.Controls.Add(this.b_OK);
        this.panel1.Controls.Add(this.t_Name);
        this.panel1.Controls.Add(this.c_What_show);
        this.panel1.Controls.Add(this.b_Rename);
        this.panel1.Controls.Add(this.b_New);
        this.panel1.Controls.Add(this.c_Rays_show);
        this.panel1.Controls.Add(this.label4);
        this.panel1.Controls.Add(this.l_set);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Controls.Add(this.c_Width_main);
        this.panel1.Controls.Add(this.label2);
        this.panel1.Controls.Add(this.c_Width);
        this.panel1.Controls.Add(this.c_Ray_name);
        this.panel1.Location = new System.Drawing.Point(12, 6);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(426, 88);
        this.panel1.TabIndex = 4;
        // 
        // b_OK
        // 
        this.b_OK.Location = new System.Drawing.Point(218, 58);
        this.b_OK.Name = "b_OK";
        this.b_OK.Size = new System.Drawing.Size(35, 21);
        this.b_OK.TabIndex = 8;
        this.b_OK.Text = "OK";
        this.b_OK.UseVisualStyleBackColor = true;
        this.b_OK.Visible = false;
        this.b_OK.Click += new System.EventHandler(this.b_OK_Click);
        // 
        // t_Name
        // 
        this.t_Name.Location = new System.Drawing.Point(103, 58);
        this.t_Name.Name = "t_Name";
        this.t_Name.Size = new System.Drawing.Size(107, 20);
        this.t_Name.TabIndex = 7;
        this.t_Name.Visible = false;
        // 
        // c_What_show
        // 
        this.c_What_show.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.c_What_show.FormattingEnabled = true;
        this.c_What_show.Items.AddRange(new object[] {
            "Показывать все лучи по объекту",
            "Только для видимых фото",
            "Все для текущей фотографии",
            "Все для видимых фотографий"});
        this.c_What_show.Location = new System.Drawing.Point(110, 31);
        this.c_What_show.Name = "c_What_show";
        this.c_What_show.Size = new System.Drawing.Size(143, 21);
        this.c_What_show.TabIndex = 6;
        this.c_What_show.SelectedIndexChanged += new System.EventHandler(this.c_What_show_SelectedIndexChanged);
        // 
        // b_Rename
        // 
        this.b_Rename.Location = new System.Drawing.Point(263, 56);
        this.b_Rename.Name = "b_Rename";
        this.b_Rename.Size = new System.Drawing.Size(71, 25);
        this.b_Rename.TabIndex = 3;
        this.b_Rename.Text = "Изменить";
        this.b_Rename.UseVisualStyleBackColor = true;
        this.b_Rename.Click += new System.EventHandler(this.b_Rename_Click);
        // 
        // b_New
        // 
        this.b_New.Location = new System.Drawing.Point(348, 55);
        this.b_New.Name = "b_New";
        this.b_New.Size = new System.Drawing.Size(71, 25);
        this.b_New.TabIndex = 3;
        this.b_New.Text = "Добавить";
        this.b_New.UseVisualStyleBackColor = true;
        this.b_New.Click += new System.EventHandler(this.b_New_Click);
        // 
        // c_Rays_show
        // 
        this.c_Rays_show.AutoSize = true;
        this.c_Rays_show.Checked = true;
        this.c_Rays_show.CheckState = System.Windows.Forms.CheckState.Checked;
        this.c_Rays_show.Location = new System.Drawing.Point(6, 31);
        this.c_Rays_show.Name = "c_Rays_show";
        this.c_Rays_show.Size = new System.Drawing.Size(88, 17);
        this.c_Rays_show.TabIndex = 2;
        this.c_Rays_show.Text = "Отображать";
        this.c_Rays_show.UseVisualStyleBackColor = true;
        this.c_Rays_show.CheckedChanged += new System.EventHandler(this.c_Rays_show_CheckedChanged);
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(3, 1);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(80, 13);
        this.label4.TabIndex = 0;
        this.label4.Text = "Общий выбор:";
        // 
        // pictureBox1
        // 
        this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureBox1.Location = new System.Drawing.Point(12, 100);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(641, 505);
        this.pictureBox1.TabIndex = 5;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
        this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
        this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
        // 
        // b_Clear
        // 
        this.b_Clear.Location = new System.Drawing.Point(552, 39);
        this.b_Clear.Name = "b_Clear";
        this.b_Clear.Size = new System.Drawing.Size(101, 21);
        this.b_Clear.TabIndex = 3;
        this.b_Clear.Text = "Очистить";
        this.b_Clear.UseVisualStyleBackColor = true;
        this.b_Clear.Click += new System.EventHandler(this.b_Clear_Click);
        // 
        // b_Prev_photo
        // 
        this.b_Prev_photo.Location = new System.Drawing.Point(551, 6);
        this.b_Prev_photo.Name = "b_Prev_photo";
        this.b_Prev_photo.Size = new System.Drawing.Size(48, 27);
        this.b_Prev_photo.TabIndex = 8;
        this.b_Prev_photo.Text = "<<";
        this.b_Prev_photo.UseVisualStyleBackColor = true;
        this.b_Prev_photo.Click += new System.EventHandler(this.b_Prev_photo_Click);
        // 
        // b_Next_photo
        // 
        this.b_Next_photo.Location = new System.Drawing.Point(604, 6);
        this.b_Next_photo.Name = "b_Next_photo";
        this.b_Next_photo.Size = new System.Drawing.Size(48, 27);
        this.b_Next_photo.TabIndex = 8;
        this.b_Next_photo.Text = ">>";
        this.b_Next_photo.UseVisualStyleBackColor = true;
        this.b_Next_photo.Click += new System.EventHandler(this.b_Next_photo_Click);
        // 
        // c_Width_main
        // 
        this.c_Width_main.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.c_Width_main.FormattingEnabled = true;
        this.c_Width_main.Items.AddRange(new object[] {
            "1",
            "1.25",
            "1.5",
            "1.75",
            "2",
            "2.5"});
        this.c_Width_main.Location = new System.Drawing.Point(319, 4);
        this.c_Width_main.Name = "c_Width_main";
        this.c_Width_main.Size = new System.Drawing.Size(62, 21);
        this.c_Width_main.TabIndex = 1;
        this.c_Width_main.TextChanged += new System.EventHandler(this.c_Ray_num_SelectedIndexChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(204, 8);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(112, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Толщина основного:";
        // 
        // c_Basic_ray
        // 
        this.c_Basic_ray.AutoSize = true;
        this.c_Basic_ray.Checked = true;
        this.c_Basic_ray.CheckState = System.Windows.Forms.CheckState.Checked;
        this.c_Basic_ray.Location = new System.Drawing.Point(486, 77);
        this.c_Basic_ray.Name = "c_Basic_ray";
        this.c_Basic_ray.Size = new System.Drawing.Size(95, 17);
        this.c_Basic_ray.TabIndex = 2;
        this.c_Basic_ray.Text = "Основной луч";
        this.c_Basic_ray.UseVisualStyleBackColor = true;
        this.c_Basic_ray.CheckedChanged += new System.EventHandler(this.c_Basic_ray_CheckedChanged);
        // 
        // RayTrace
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(665, 617);
        this.Controls.Add(this.b_Next_photo);
        this.Controls.Add(this.b_Prev_photo);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.b_Clear);
        this.Controls.Add(this.c_Basic_ray);
        this.Controls.Add(this.b_Remove);
        this.Controls.Add(this.p_Color);
        this.Controls.Add(this.label3);
        this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
        this.Name = "RayTrace";
        this.Text = "Лучи направлений";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RayTrace_FormClosing);
        this.Load += new System.EventHandler(this.RayTrace_Load);
        this.Shown += new System.EventHandler(this.RayTrace_Shown);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
}
