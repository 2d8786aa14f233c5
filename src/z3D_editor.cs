/*
 * Runs a 3D scene editor. Prisms, spheres, flat quads (bare, tiled with photo textures, or
 * carrying a loaded OBJ/3DS mesh) and light entries are Shape objects stored in the Tag of each
 * list_Shapes row, so the row order is the draw order and the list itself is the scene. Mouse,
 * text-box and menu handlers write straight into those Shape objects, record undo snapshots
 * through prepare_to_Undo and save_Undo, and set Form1.F1.AnT_Invalid. The public ShowScene draws
 * the scene into the current OpenGL state and stores each named shape's screen projection, which
 * Render_labels then reads, so the two must run in that order. SaveState and LoadState write and
 * read the scene as a text block framed by "{3D scene}" and "{*}". list_All keeps every row ever
 * listed, so shapes taken out of the list view are still saved and still counted in group
 * numbering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Tao.OpenGl;
using System.IO;

namespace PanoPhoto
{
	public partial class z3D_editor : Form
	{
		#region Props area
		/// <summary>
		/// Class-wide slot for an editor instance; it stays null until some code assigns it.
		/// </summary>
		public static z3D_editor z3D = null;

		/// <summary>
		/// Kind of scene entry. The integer values 0..3 are what SaveState writes as "Kind=" and
		/// LoadState maps back, and values 0..2 match the cb_Shape item indices.
		/// </summary>
		public enum Shape_kind
		{ 
			Prizm, Sphere, Quad, Light 
		}

		/// <summary>
		/// One scene entry. ShowScene reads its geometry according to Kind. A Prizm is an N-sided
		/// frustum of depth h, with apothem r1 at one end and r2 at the other. A Sphere has radius
		/// r1 and is scaled along its local Z by r2/r1. A Quad is a unit square or a mesh, scaled
		/// by r1, r2 and h. The OpenGL handles the shape uses are created lazily while it is drawn.
		/// </summary>
		public class Shape
		{
			/// <summary>
			/// Finalizer gives back the display list and the texture name when the shape is
			/// collected. Both steps are skipped once Form1.Application_ending is set, and any
			/// failure while deleting the list is swallowed.
			/// </summary>
			~Shape() //destructor
			{
				if (Disp_list != 0 && !Form1.Application_ending)
				{
					try
					{ Gl.glDeleteLists(Disp_list, 1); }
					catch
					{}
				}
				Disp_list = 0;

				if (tex_obj != 0 && !Form1.Application_ending)
				{
					Gl.glDeleteTextures(1, ref tex_obj);
				}
				tex_obj = 0;
			}

			/// <summary>
			/// 0 means ungrouped; renumber_groups keeps the nonzero values compact (1, 2, 3...) in
			/// list order.
			/// </summary>
			public int Group;
			public Shape_kind Kind = Shape_kind.Prizm;
			/// <summary>
			/// ShowScene passes this position to OpenGL as (X, Z, Y), so Z becomes OpenGL's second
			/// axis.
			/// </summary>
			public Form1.Point3D Coords;
			public Form1.Point3D Rotations;
			/// <summary>
			/// Snapshots taken in pic_Box_MouseDown. Drags compute new values from these snapshots
			/// rather than from the current values, so the result depends only on the total mouse
			/// offset.
			/// </summary>
			public Form1.Point3D Save_coords;
			public Form1.Point3D Save_coords2;
			public Form1.Point3D Save_rotations;
			/// <summary>
			/// Prism depth along the local axis; for a sphere, h*10 is the stack count; for a quad,
			/// it is the local Z scale.
			/// </summary>
			public double h = 1; //altitude
			public double r1 = 1; 
			public double r2 = 1; 
			/// <summary>
			/// Number of prism sides or sphere slices; tx_X_TextChanged reads it from tx_Sections
			/// by truncation.
			/// </summary>
			public int N = 3; //sectors
			public Color Color = Color.White;
			public bool Visible = true;
			/// <summary>
			/// Prisms and spheres upload this photo's bitmap into tex_obj; quads tile its tex array
			/// in draw_textured_quad.
			/// </summary>
			public Form1.Photography Texture_photo;

			/// <summary>
			/// GLU quadrics created on first draw. A prism uses Quadric1 for both caps and Quadric2
			/// for its side.
			/// </summary>
			public QuadObj Quadric1 = null;
			public QuadObj Quadric2 = null;
			/// <summary>
			/// Display list built from Faces by draw_3d_object. 0 means not built yet, so the list
			/// must be deleted and this field reset to 0 whenever the model data changes.
			/// </summary>
			public int Disp_list = 0;
			/// <summary>
			/// Texture name for a textured prism or sphere; 0 makes ShowScene upload the photo
			/// again.
			/// </summary>
			public int tex_obj = 0;
			/// <summary>
			/// Slot 0 of Vertexes and Normals is a placeholder, so OBJ's 1-based indices address
			/// them directly. Each Faces entry packs three corners as doubles, which vertex_index
			/// and normal_index decode.
			/// </summary>
			public List<Form1.Point3D> Vertexes = null;
			public List<Form1.Point3D> Normals = null;
			public List<Form1.Point3D> Faces = null;
			/// <summary>
			/// When true, ShowScene skips the shape while Form1.F1.Rendering_pane is 1.
			/// </summary>
			public bool Hide_in_1 = false;
			/// <summary>
			/// Window-space position of the shape's local origin, written by ShowScene for named
			/// shapes. Render_labels skips the label when Z is 1 or more.
			/// </summary>
			public Form1.Point3D tmp_projection = new Form1.Point3D(0, 0, 0);
		}

		/// <summary>
		/// One undo record. Sh is the live shape and Pr holds a copy of its parameters. Undo and
		/// redo both swap the two, so the same record serves in either direction. saveIndex and
		/// Name let a deleted shape be put back into list_Shapes.
		/// </summary>
		public class Undo_shape
		{
			public string Name;
			public Shape Sh;
			public Shape Pr;
			public int saveIndex;
			public bool Delete_op = false;
			
			/// <summary>
			/// Names the edit by comparing the live Sh with the snapshot Pr in a fixed priority and
			/// returning the first category that differs; a change to both X and h reports only
			/// coordinates. Delete_op is checked last. An empty string means none of the compared
			/// fields differ and the record is not a deletion.
			/// </summary>
			public string operation()
			{
				string s = "";

				if (Sh.Group != Pr.Group)
					s = "Группа";
				else if (Sh.Coords.X != Pr.Coords.X || Sh.Coords.Y != Pr.Coords.Y)
					s = "Координаты X,Y";
				else if (Sh.Coords.Z != Pr.Coords.Z)
					s = "Координата Z";
				else if (Sh.Rotations.X != Pr.Rotations.X)
					s = "Поворот вокруг Ox";
				else if (Sh.Rotations.Y != Pr.Rotations.Y)
					s = "Поворот вокруг Oy";
				else if (Sh.Rotations.Z != Pr.Rotations.Z)
					s = "Поворот вокруг Oz";
				else if (Sh.h != Pr.h)
					s = "Высота";
				else if (Sh.r1 != Pr.r1 || Sh.r2 != Pr.r2)
					s = "Размеры";
				else if (Sh.Kind != Pr.Kind)
					s = "Форма";
				else if (Sh.N != Pr.N)
					s = "Число секторов";
				else if (Sh.Color != Pr.Color)
					s = "Цвет";
				else if (Sh.Texture_photo != Pr.Texture_photo)
					s = "Текстура";
				else if (Delete_op)
					s = "Удаление";

				return s;
			}
		}

		/// <summary>
		/// Owns one GLU quadric for the object's lifetime and releases it in the finalizer.
		/// </summary>
		public class QuadObj
		{
			private Glu.GLUquadric quadric;
			public QuadObj()
			{
				quadric = Glu.gluNewQuadric();
			}

			~QuadObj()
			{ 
				Glu.gluDeleteQuadric(quadric);
			}

			public Glu.GLUquadric quad
			{ get { return quadric; } }

		}

		Point Offset_box = new Point(0, 0);
		Point Offset_on_click = new Point(0, 0);
		/// <summary>
		/// Mouse position at button press; pic_Box_MouseMove measures drag offsets from it.
		/// </summary>
		Point MousePt_on_click = new Point(0, 0);
		/// <summary>
		/// True while code fills the edit boxes, either in list_Shapes_SelectedIndexChanged or in
		/// the cube sync of tx_X_TextChanged. tx_X_TextChanged then ignores those box changes
		/// instead of writing them back and logging undo entries.
		/// </summary>
		bool Selecting_item = false;

		/// <summary>
		/// Scratch normal shared by provide_default_normal, which writes it, and provide_vertex,
		/// which reads it, for models without normals.
		/// </summary>
		Form1.Point3D default_normal = new Form1.Point3D(0, 0, 1);
		/// <summary>
		/// Every item that has been in list_Shapes, kept even after pmHideHidden removes it from
		/// the view. Saving, group numbering and visibility toggles therefore still reach hidden
		/// items. Items leave this list only through pmDeleteGroup or LoadState with Clear_first.
		/// </summary>
		List<ListViewItem> list_All = new List<ListViewItem>();
	#endregion

		public z3D_editor()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Moves the selected shape, with the rows after it that share its group, one row up, or
		/// ten rows with Shift. If the row just above is grouped, the target moves further up while
		/// the preceding rows share that row's group. With rows A, B(group 2), C(group 2), D and D
		/// selected, the target goes 2, then 1, giving A, D, B, C.
		/// </summary>
		private void button_MoveUp_Click(object sender, EventArgs e)
		{
			if (list_Shapes.SelectedIndices.Count == 0)
			{
				MessageBox.Show(Translator.go("Нет фигур для перемещения!"));
				return;
			}

			int selected_index = list_Shapes.SelectedIndices[0]; //можно использовать SelectedIndice только при единичном выборе
			// The top row cannot move up.
			if (selected_index == 0) return;
			int N = 1;
			Shape vSh = (Shape)list_Shapes.Items[selected_index].Tag;
			List<ListViewItem> LI = new List<ListViewItem>();
			LI.Add(list_Shapes.SelectedItems[0]);
			// Only rows after the selected one are gathered, so a group moves as one block when
			// its first row is selected.
			if (vSh.Group > 0)
			{	for (int i = selected_index+1; i < list_Shapes.Items.Count; ++i)
					{ Shape S = (Shape)list_Shapes.Items[i].Tag;
						if (S.Group == vSh.Group)
						{ ++N;
							LI.Add(list_Shapes.Items[i]);
						}
						else break;
					}
			}
			Shape S1 = (Shape)list_Shapes.Items[selected_index-1].Tag;
			int include_here = selected_index-1;
			if (Form1.F1.Is_SHIFT()) 
				include_here = selected_index - 10;
			if (include_here < 0) include_here = 0;

			if (S1.Group > 0)
			for (int i = include_here-1; i >= 0; --i)
				{ Shape S = (Shape)list_Shapes.Items[i].Tag;
					if (S.Group == S1.Group) 
						include_here = i;
					else break;
				}

			list_Shapes.BeginUpdate();
			try
			{
				// Inserting the gathered rows last-first at the same index keeps their original
				// order.
				for (int i = LI.Count - 1; i >= 0; --i)
				{
					ListViewItem LI1 = LI[i];
					list_Shapes.Items.Remove(LI1);
					list_Shapes.Items.Insert(include_here, LI1);
				}
			}
			finally
			{ list_Shapes.EndUpdate(); }

			list_Shapes.EnsureVisible(include_here);
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// Moves the selected shape and the rows after it in its group down past the next row, or
		/// ten rows with Shift, going past the whole group of the row it lands on. With A selected
		/// in A, B, C, the result is B, A, C.
		/// </summary>
		private void button_MoveDown_Click(object sender, EventArgs e)
		{
			if (list_Shapes.SelectedIndices.Count == 0)
			{
				MessageBox.Show(Translator.go("Нет фигур для перемещения!"));
				return;
			}

			int selected_index = list_Shapes.SelectedIndices[0];
			int N = 1;
			Shape vSh = (Shape)list_Shapes.Items[selected_index].Tag;
			List<ListViewItem> LI = new List<ListViewItem>();
			LI.Add(list_Shapes.SelectedItems[0]);
			if (vSh.Group > 0)
			{
				for (int i = selected_index+1; i < list_Shapes.Items.Count; ++i)
				{ Shape S = (Shape)list_Shapes.Items[i].Tag;
					if (S.Group == vSh.Group)
					{ ++N;
						LI.Add(list_Shapes.Items[i]);
					}
					else break;
				}
			}
			// Nothing to do when the block already ends at the last row.
			if (selected_index + N >= list_Shapes.Items.Count) 
				return;
			Shape S1 = (Shape)list_Shapes.Items[selected_index + N].Tag;
			int include_here = selected_index + N;
			if (Form1.F1.Is_SHIFT()) 
				include_here = selected_index + 10;
			// A Shift jump is clamped to the last row.
			if (include_here >= list_Shapes.Items.Count) include_here = list_Shapes.Items.Count-1;

			if (S1.Group > 0)
			for (int i = include_here+1; i < list_Shapes.Items.Count; ++i)
				{ Shape S = (Shape)list_Shapes.Items[i].Tag;
					if (S.Group == S1.Group)
						include_here = i;
					else break;
				}

			list_Shapes.BeginUpdate();
			try
			{
				// Rows are placed after this anchor row. Its index is looked up again after each
				// removal, because removing rows above it shifts it. Inserting last-first after
				// the same anchor keeps the block in order.
				ListViewItem LI2 = list_Shapes.Items[include_here];
				
				for (int i = LI.Count - 1; i >= 0; --i)
				{
					ListViewItem LI1 = LI[i];
					list_Shapes.Items.Remove(LI1);
					int ind = list_Shapes.Items.IndexOf(LI2);
					if (ind >= list_Shapes.Items.Count)
						list_Shapes.Items.Add(LI1);
					else list_Shapes.Items.Insert(ind+1, LI1);
				}
					list_Shapes.EnsureVisible(1+list_Shapes.Items.IndexOf(LI2));
			}
			finally
			{ list_Shapes.EndUpdate(); }

			Form1.F1.AnT_Invalid = true;
		}

		private void button_More_Click(object sender, EventArgs e)
		{
			// Screen point at the button's bottom-left corner, where the menu opens.
			Point pt = new Point(0, button_More.Height);
			pt = button_More.PointToScreen(pt);
			ctx_Operations.Show(pt);
		}

		/// <summary>
		/// Prefix test that checks the length first so Substring cannot run past the end; an empty
		/// prefix always matches.
		/// </summary>
		bool starting(string s, string from)
		{ return s.Length >= from.Length && s.Substring(0, from.Length) == from; }

		/// <summary>
		/// Adds a white, visible three-sided prism after the selected row, or after the first row
		/// when nothing is selected, and selects it.
		/// </summary>
		private void pmNewShape_Click(object sender, EventArgs e)
		{
			int index = 0;
			if (list_Shapes.SelectedIndices.Count > 0) 
				index = list_Shapes.SelectedIndices[0];
			ListViewItem LI = new ListViewItem();
			Shape S = new Shape();
			S.Visible = true;
			S.Color = Color.White;
			S.h = 1;
			S.r1 = 1;
			S.N = 3;
			LI.Tag = S;
			// Picks a name one above the highest existing "Fig n" number: with "Fig 1" and "Fig 3"
			// present, the new row is "Fig 4".
			int ind = 1;
			foreach (ListViewItem LI1 in list_Shapes.Items)
				if (starting(LI1.Text, "Fig "))
				{ 
					int k = (int)Form1.ConvertToDouble(LI1.Text.Substring(4));
					if (k >= ind) ind = k + 1;
				}
			LI.Text = "Fig " + ind;
			LI.SubItems.Add("0");
			// Image 1 is the visible icon; list_Shapes_MouseDown switches rows between images 1
			// and 0.
			LI.ImageIndex = 1;
			// Appends when the selected row is the last one, or when the list has at most one row.
			if (index >= list_Shapes.Items.Count-1)
				list_Shapes.Items.Add(LI);
			else list_Shapes.Items.Insert(index+1, LI);
			list_Shapes.SelectedItems.Clear();
			LI.Selected = true;
			LI.EnsureVisible();
			if(c_Show_scene.Checked)
				Form1.F1.AnT_Invalid = true;
			pic_Box.Invalidate();
		}

		/// <summary>
		/// Copies the selected shape, or its whole group, and places the copies just above the
		/// group's first row. Each copy has X and Y shifted by 1 and a prime added to its name. The
		/// copies take kind, color, position, rotations, sizes, N and visibility from the
		/// originals. Grouped copies share one new group number taken before insertion, and
		/// renumber_groups compacts the numbers afterwards.
		/// </summary>
		private void pmDuplicate_Click(object sender, EventArgs e)
		{
			if (list_Shapes.SelectedIndices.Count == 0)
			{ MessageBox.Show(Translator.go("Нет выделенной группы!")); return; }

			int index = list_Shapes.SelectedIndices[0];
			Shape S1 = (Shape) list_Shapes.SelectedItems[0].Tag;
			List<ListViewItem> LI = new List<ListViewItem>();
			if (S1.Group == 0)
				LI.Add(list_Shapes.SelectedItems[0]);
			else
			{ foreach (ListViewItem LI1 in list_Shapes.Items)
				{ Shape S = (Shape) LI1.Tag;
					if (S.Group == S1.Group)
					{	LI.Add(LI1);
						if (LI1.Index < index)
							index = LI1.Index;
					}
				}
			}
			list_Shapes.BeginUpdate();
			int ng = next_group();
			try
			{for (int i = LI.Count - 1; i >= 0; --i)
				{
					ListViewItem LI1 = LI[i];
					Shape S = (Shape)LI1.Tag;
					ListViewItem LI2 = new ListViewItem();
					LI2.Text = LI1.Text + "'";
					Shape S2 = new Shape();
					// Ungrouped originals give ungrouped copies.
					S2.Group = S.Group == 0 ? 0 : ng;
					S2.Kind = S.Kind;
					S2.Color = S.Color;
					S2.Coords = new Form1.Point3D(S.Coords.X + 1, S.Coords.Y + 1, S.Coords.Z);
					S2.Rotations = new Form1.Point3D(S.Rotations.X, S.Rotations.Y, S.Rotations.Z);
					S2.h = S.h;
					S2.r1 = S.r1;
					S2.r2 = S.r2;
					S2.N = S.N;
					S2.Visible = S.Visible;

					LI2.Tag = S2;
					LI2.ImageIndex = S2.Visible ? 1 : 0;
					list_Shapes.Items.Insert(index, LI2);
				}
			}
			finally
			{
				list_Shapes.EndUpdate();
			}
			renumber_groups();
			if (c_Show_scene.Checked)
				Form1.F1.AnT_Invalid = true;
			pic_Box.Invalidate();
		}

		/// <summary>
		/// Returns one more than the highest group below 1000000 in list_All. Values at or above
		/// 1000000 are temporary marks from renumber_groups and LoadState and are ignored. Groups
		/// {0, 2, 5} give 6; with nothing grouped the result is 1.
		/// </summary>
		int next_group()
		{
			int ng = 1;
			provide_list_All();
			foreach (ListViewItem LI in list_All)
			{ Shape S2 = (Shape)LI.Tag;
				if (S2.Group < 1000000 && S2.Group >= ng)
					ng = S2.Group + 1;
			}
			return ng;
		}

		/// <summary>
		/// Renumbers groups as 1, 2, 3... in list_All order, keeping members together, and
		/// refreshes the group column. First every nonzero group is shifted up by 1000000, so
		/// next_group sees none of them. Then the first member found of each shifted group gets the
		/// next free number, and that number is applied to all its members. Groups 7 and 3, in that
		/// order, become 1000007 and 1000003, then 1 and 2.
		/// </summary>
		void renumber_groups()
		{
			provide_list_All();
			foreach (ListViewItem LI in list_All)
			{ 
				Shape S = (Shape)LI.Tag;
				if (S.Group > 0)
					S.Group += 1000000;
			}
			list_Shapes.BeginUpdate();
			try
			{
				foreach (ListViewItem LI in list_All)
				{
					Shape S = (Shape)LI.Tag;
					if (S.Group == 0)
					{
						// Makes sure the group column exists before writing it, since rows added
						// by pmAddLight or by undo have no subitem.
						while (LI.SubItems.Count < 2)
							LI.SubItems.Add("");
						LI.SubItems[1].Text = S.Group.ToString();
					}
					else
						if (S.Group >= 1000000)
					{ int From = S.Group;
						int To = next_group();
						foreach (ListViewItem LI2 in list_All)
						{	Shape S2 = (Shape)LI2.Tag;
							if (S2.Group == From)
							{	S2.Group = To;
								while (LI2.SubItems.Count < 2)
									LI2.SubItems.Add("");
								LI2.SubItems[1].Text = S2.Group.ToString();
							}
						}
					}
				}
			}
			finally
			{ list_Shapes.EndUpdate(); }
		}

		/// <summary>
		/// Gives every selected shape one fresh group number, then compacts the numbering.
		/// </summary>
		private void pmGroup_Click(object sender, EventArgs e)
		{
			if (list_Shapes.SelectedItems.Count == 0)
			{
				MessageBox.Show(Translator.go("Не выделены элементы!"));
				return;
			}

			int ng = next_group(); //избегаем повторов номеров, отсутствующих в списке

			foreach (ListViewItem LI in list_Shapes.SelectedItems)
			{ 
				Shape S = (Shape)LI.Tag;
				S.Group = ng;
			}
			renumber_groups();
		}

		/// <summary>
		/// Sets group 0 on the selected shapes. Other members of their former group keep it, though
		/// renumber_groups may change its number.
		/// </summary>
		private void pmUngroup_Click(object sender, EventArgs e)
		{
			if (list_Shapes.SelectedItems.Count == 0)
			{
				MessageBox.Show(Translator.go("Не выделены элементы!"));
				return;
			}

			foreach (ListViewItem LI in list_Shapes.SelectedItems)
			{ 
				Shape S = (Shape)LI.Tag;
				S.Group = 0;
			}
			renumber_groups();
		}

		/// <summary>
		/// Inserts a light entry at the selected row's position, that is, above it, placed at
		/// (-1000, -1000, 1000). ShowScene uses these coordinates as the light's direction.
		/// </summary>
		private void pmAddLight_Click(object sender, EventArgs e)
		{
			int index = 0;
			if (list_Shapes.SelectedIndices.Count > 0) 
				index = list_Shapes.SelectedIndices[0];
			ListViewItem LI = new ListViewItem();
			Shape S = new Shape();
			S.Kind = Shape_kind.Light;
			S.Color = Color.White;
			S.h = 1;
			S.r1 = 1;
			S.N = 3;
			S.Coords = new Form1.Point3D(-1000, -1000, 1000);
			LI.Tag = S;
			LI.Text = "L";
			list_Shapes.Items.Insert(index, LI);
			if(c_Show_scene.Checked)
				Form1.F1.AnT_Invalid = true;
			pic_Box.Invalidate();
		}

		/// <summary>
		/// Removes the selected shape, or its whole group after a yes/no question when more than
		/// one shape would go. Undo records are saved before the removal, with Delete_op set so
		/// operation() reports a deletion. Undo_history_SelectedIndexChanged can then reinsert each
		/// shape at its saved index.
		/// </summary>
		private void pmDeleteGroup_Click(object sender, EventArgs e)
		{
			if (list_Shapes.SelectedItems.Count == 0)
			{ MessageBox.Show(Translator.go("Не выделены элементы!")); return; }

			ListViewItem LI1 = list_Shapes.SelectedItems[0];
			Shape S1 = (Shape)LI1.Tag;
			int Group = S1.Group;
			List<ListViewItem> LI = new List<ListViewItem>();
			if (S1.Group == 0)
				LI.Add(LI1);
			else
			{
				foreach (ListViewItem LI2 in list_Shapes.Items)
				{	Shape S = (Shape)LI2.Tag;
					if (S.Group == Group)
						LI.Add(LI2);
				}
			}
			if (LI.Count > 1)
				if (MessageBox.Show(Translator.go("Будет удалено фигур: ") + LI.Count + "." + Translator.go("Продолжать?"),
					Translator.go("Вопрос"), MessageBoxButtons.YesNo) == DialogResult.No)
					return;

			List<Undo_shape> prep = prepare_to_Undo(LI); //не ясно было, в каком порядке срабатывают события, разделил
			foreach (Undo_shape U in prep)
				U.Delete_op = true;
			save_Undo(prep);

			list_Shapes.BeginUpdate();
			try
			{
				foreach (ListViewItem LI2 in LI)
				{
					list_Shapes.Items.Remove(LI2);
					// Removing the row from list_All too keeps the deleted shape out of SaveState
					// and group numbering.
					list_All.Remove(LI2);
				}
			}
			finally
			{	list_Shapes.EndUpdate(); }
			if (c_Show_scene.Checked)
				Form1.F1.AnT_Invalid = true;
			pic_Box.Invalidate();
		}

		/// <summary>
		/// Snapshots the coordinates and rotations of every listed shape at the moment of pressing;
		/// pic_Box_MouseMove offsets from these snapshots.
		/// </summary>
		private void pic_Box_MouseDown(object sender, MouseEventArgs e)
		{
			Offset_on_click = Offset_box;
			MousePt_on_click = new Point (e.X, e.Y);
			foreach (ListViewItem LI in list_Shapes.Items)
			{
				Shape S = (Shape)LI.Tag;
				S.Save_coords = S.Coords;
				S.Save_rotations = S.Rotations;
			}
		}

		/// <summary>
		/// Drags the selected shapes. The left button moves X and Y, or Z with Alt, by a tenth of
		/// the pixel offset, or a hundredth with Shift: 50 px to the right moves X by 5, or 0.5
		/// with Shift. The right button adds the sum of both pixel offsets, in degrees, to rotation
		/// Y, to Z with Shift, or to X with Alt. Values come from the press snapshot, so moving the
		/// mouse back restores them.
		/// </summary>
		private void pic_Box_MouseMove(object sender, MouseEventArgs e)
		{
			double speed = 1;
			if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				speed = 0.1;
			}

			List<ListViewItem> L1 = new List<ListViewItem>();
			foreach (ListViewItem li in list_Shapes.SelectedItems)
			{
				L1.Add(li);
			}
			// A snapshot is taken on every move event, but save_Undo keeps only the first entry of
			// a run of identical edits. The single history entry therefore holds the state from
			// before the drag.
			List<Undo_shape> prep = prepare_to_Undo(L1);
			bool EnableDelta = false;
			foreach (ListViewItem LI   in L1)
			{	
				if (e.Button == MouseButtons.Left) //coords
				{
					Shape S = (Shape)LI.Tag;
					if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
						S.Coords = new Form1.Point3D(S.Save_coords.X, S.Save_coords.Y, S.Save_coords.Z - (e.Y - MousePt_on_click.Y) * speed / 10);
					else
						S.Coords = new Form1.Point3D(S.Save_coords.X + (e.X - MousePt_on_click.X) * speed / 10,
					   											S.Save_coords.Y + (e.Y - MousePt_on_click.Y) * speed / 10, S.Save_coords.Z);
					EnableDelta = true;
				}
				else if (e.Button == MouseButtons.Right) //rotations
				{
					Shape S = (Shape)LI.Tag;
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
						S.Rotations = new Form1.Point3D(S.Save_rotations.X, S.Save_rotations.Y, S.Save_rotations.Z +
						(e.Y - MousePt_on_click.Y + e.X - MousePt_on_click.X));
					else if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
						S.Rotations = new Form1.Point3D(S.Save_rotations.X + (e.Y - MousePt_on_click.Y + e.X - MousePt_on_click.X) , S.Save_rotations.Y, S.Save_rotations.Z);
					else
						S.Rotations = new Form1.Point3D(S.Save_rotations.X, 
																			S.Save_rotations.Y 
						+ (e.Y - MousePt_on_click.Y + e.X - MousePt_on_click.X) 
						, S.Save_rotations.Z);
					EnableDelta = true;
				}
			}
			// With no button pressed nothing changes and no undo entry is made.
			if (EnableDelta)
			{
				// Refreshes the edit boxes from the first selected shape.
				list_Shapes_SelectedIndexChanged(null, null);
				pic_Box.Invalidate();
				Form1.F1.AnT_Invalid = true;
				save_Undo(prep);
			}
		}

		/// <summary>
		/// Fills the edit panel from the first selected shape, or disables the panel when nothing
		/// is selected. Other handlers call it with null arguments to refresh the boxes after
		/// changing a shape.
		/// </summary>
		private void list_Shapes_SelectedIndexChanged(object sender, EventArgs e)
		{
			Selecting_item = true; //это событие возбуждается , когда выполняю SelectedItems.Clear()
			try
			{
				if (list_Shapes.SelectedItems.Count == 0)
				{
					l_Shape_name.Text = Translator.go("Выберите фигуру");
					panel1.Enabled = false;
					return;
				}
				panel1.Enabled = true;

				ListViewItem LI = list_Shapes.SelectedItems[0];
				Shape S = (Shape)LI.Tag;
				l_Shape_name.Text = LI.Text;
				tx_X.Text = S.Coords.X.ToString("0.000");
				tx_Y.Text = S.Coords.Y.ToString("0.000");
				tx_Z.Text = S.Coords.Z.ToString("0.000");
				tx_rotOX.Text = S.Rotations.X.ToString("0.00");
				tx_rotOY.Text = S.Rotations.Y.ToString("0.00");
				tx_rotOZ.Text = S.Rotations.Z.ToString("0.00");
				pan_Color.BackColor = S.Color;
				// The combo index follows Shape_kind order; a light maps to -1, which leaves the
				// combo empty.
				cb_Shape.SelectedIndex = S.Kind == Shape_kind.Prizm ? 0 : S.Kind == Shape_kind.Sphere ? 1 : S.Kind == Shape_kind.Quad ? 2 :  -1;
				tx_szR1.Text = S.r1.ToString("0.00");
				tx_SzR2.Text = S.r2.ToString("0.00");
				tx_szH.Text = S.h.ToString("0.00");
				tx_Sections.Text = S.N.ToString();
				// Lights have no shape parameters, so this panel is hidden for them.
				pn_ShapeKind.Enabled = S.Kind != Shape_kind.Light;
				pn_ShapeKind.Visible = S.Kind != Shape_kind.Light;
					b_Texture.Visible = true;
					b_3dObject.Visible = true;
				// Centering applies only to models loaded onto a quad in b_3dObject_Click.
				c_Center.Visible = (S.Kind == Shape_kind.Quad);

				c_Hide_in_1.Checked = S.Hide_in_1;
				}
			finally
			{ Selecting_item = false; }
		}

		/// <summary>
		/// Shared handler for every coordinate, rotation, size, section and kind control. The
		/// control that fired decides which single field is written, and that field is written to
		/// all selected shapes. Snapshots are taken before the write and logged after it, so typing
		/// "1.5" gives one history entry whose snapshot comes from before the first keystroke.
		/// </summary>
		private void tx_X_TextChanged(object sender, EventArgs e)
		{
			// Ignores box changes the code itself makes while filling the panel.
			if (Selecting_item) return;
			if (list_Shapes.SelectedItems.Count == 0) return;

			//сперва перетаскиваю в сохраняемый список
			List<ListViewItem> L1 = new List<ListViewItem>();
			foreach (ListViewItem li in list_Shapes.SelectedItems)
			{
				L1.Add(li);
			}
			List<Undo_shape> prep = prepare_to_Undo(L1);

			foreach (ListViewItem li in list_Shapes.SelectedItems)
			{
				Shape S = (Shape)li.Tag;
				if (sender == tx_X) S.Coords.X = Form1.ConvertToDouble(tx_X.Text);
				if (sender == tx_Y) S.Coords.Y = Form1.ConvertToDouble(tx_Y.Text);
				if (sender == tx_Z) S.Coords.Z = Form1.ConvertToDouble(tx_Z.Text);

				if (sender == tx_rotOX) S.Rotations.X = Form1.ConvertToDouble(tx_rotOX.Text);
				if (sender == tx_rotOY) S.Rotations.Y = Form1.ConvertToDouble(tx_rotOY.Text);
				if (sender == tx_rotOZ) S.Rotations.Z = Form1.ConvertToDouble(tx_rotOZ.Text);

				if (sender == cb_Shape)
				{
					// With no selection in the combo (index -1), the current kind is kept.
					S.Kind = cb_Shape.SelectedIndex == 0 ? Shape_kind.Prizm :
						cb_Shape.SelectedIndex == 1 ? Shape_kind.Sphere : 
						cb_Shape.SelectedIndex == 2 ? Shape_kind.Quad
					: S.Kind;
				}
				if (sender == tx_szR1)
				{
					S.r1 = Form1.ConvertToDouble(tx_szR1.Text);
					// Cube mode copies r1 into r2 and h and updates their boxes. Selecting_item is
					// set meanwhile so those box updates are not applied a second time.
					if (c_Cubic.Checked)
					{ Selecting_item = true;
						try
						{
							S.r2 = S.r1;
							S.h = S.r1;
							tx_SzR2.Text = S.r2.ToString();
							tx_szH.Text = S.h.ToString();
						}
						finally
						{ Selecting_item = false; }
					}
				}
				if (sender == tx_SzR2)
				{	S.r2 = Form1.ConvertToDouble(tx_SzR2.Text);
				}
				if (sender == tx_szH)
					S.h = Form1.ConvertToDouble(tx_szH.Text);

				// Truncates, so "4.7" gives 4 sides.
				if (sender == tx_Sections)
					S.N = (int)Form1.ConvertToDouble(tx_Sections.Text);

			}
			save_Undo(prep);
			// Refreshes the panel so controls that depend on Kind, such as c_Center, follow the
			// new kind.
			if (sender == cb_Shape)
				list_Shapes_SelectedIndexChanged(null, null);
			Form1.F1.AnT_Invalid = true;
			pic_Box.Invalidate();
		}

		/// <summary>
		/// Applies the chosen color to all selected shapes; the swatch is updated even when nothing
		/// is selected.
		/// </summary>
		private void pan_Color_Click(object sender, EventArgs e)
		{
			if (colorDialog1.ShowDialog() == DialogResult.OK)
			{
				pan_Color.BackColor = colorDialog1.Color;
				if (Selecting_item) return;
				if (list_Shapes.SelectedItems.Count == 0) return;

				foreach (ListViewItem li in list_Shapes.SelectedItems)
				{
					Shape S = (Shape)li.Tag;
					S.Color = colorDialog1.Color;
				}
				Form1.F1.AnT_Invalid = true;
				pic_Box.Invalidate();
			}
			
		}

		/// <summary>
		/// Draws each named, visible, non-light shape's name at the window position ShowScene
		/// stored in tmp_projection, so it must run after ShowScene for the same pane. Names
		/// starting with '~' and positions at depth 1 or beyond are skipped. Adding the negated
		/// viewport origin makes the window coordinates relative to the current viewport, and they
		/// are then scaled by the zoom chosen from Form1.F1.split_mode. Text is 15 units high,
		/// doubled in split mode 3, and rotated 180 degrees about X, which flips its Y and Z. Depth
		/// testing is left disabled afterwards.
		/// </summary>
		public void Render_labels(int pane)
		{
			int[] viewport_param = new int[4];
			Gl.glGetIntegerv(Gl.GL_VIEWPORT, viewport_param);
			Gl.glDisable(Gl.GL_DEPTH_TEST);
			int cx= -viewport_param[0];
			int cy = -viewport_param[1];
			double zoomx = 1, zoomy = 1;
			
			switch (Form1.F1.split_mode)
			{
				case 0:
				break;
				case 1:  zoomy = 1; break;
				case 2:  zoomx= 1;  break;
				case 3:  zoomx = 2; zoomy = 2;  break;
				case 4:  zoomx= 1;  if (pane == 0) zoomy= 1; break;
				case 5:  zoomy = 1;  if (pane == 0) zoomx = 1; break;
				case 6:
				break;
			}
			foreach (ListViewItem LI   in list_Shapes.Items)
			{	
				Shape S = (Shape)LI.Tag;
				if (S.Kind == Shape_kind.Light)
					continue;
				if (!S.Visible)
					continue;
				if (LI.Text != "")
				{
					if (S.tmp_projection.Z >= 1)
						continue;
					if (LI.Text[0] == '~')
						continue;
					Gl.glPushMatrix();
					Gl.glTranslated((S.tmp_projection.X + cx)*zoomx, (S.tmp_projection.Y + cy)*zoomy, S.tmp_projection.Z);
					double d = 15;
					
					if (Form1.F1.split_mode ==3)
						d *=2;
					Gl.glScaled(d, d, d);
					Gl.glRotated(180, 1, 0, 0);
					z3D_text.TextOut(LI.Text);
					Gl.glPopMatrix();
				}
			}
		}

		/// <summary>
		/// Draws the listed shapes in list order, pushing and popping the matrix around each one,
		/// and records label positions for Render_labels. Nothing is drawn while c_Show_scene is
		/// unchecked. With pmTransparent on, each shape is blended with alpha
		/// transparency_Ruler.Value / Maximum and with the depth test off. The designer value 5
		/// over the TrackBar's default maximum of 10 gives 0.5.
		/// </summary>
		public void ShowScene(int pane)
		{
			if (!c_Show_scene.Checked) 
				return;

			Gl.glDisable(Gl.GL_LIGHTING);
			Gl.glDisable(Gl.GL_LIGHT0);
			Gl.glEnable(Gl.GL_COLOR_MATERIAL);
			Gl.glEnable(Gl.GL_NORMALIZE);
			Gl.glShadeModel(Gl.GL_FLAT);
			Gl.glColorMaterial(Gl.GL_FRONT, Gl.GL_AMBIENT_AND_DIFFUSE);
			float[] material = new float[] { 1f, 1f, 1f, 0f };
			material[3] = pmTransparent.Checked ? 0.5f : 1f;
			Gl.glMaterialfv(Gl.GL_FRONT, Gl.GL_AMBIENT_AND_DIFFUSE, material);
			Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_MODULATE);
			foreach (ListViewItem LI   in list_Shapes.Items)
			{	
				if (pmTransparent.Checked)
				{
					Gl.glEnable(Gl.GL_BLEND);
					Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
					Gl.glDisable(Gl.GL_DEPTH_TEST);
					Gl.glDisable(Gl.GL_ALPHA_TEST);
                }
                else
				{
					Gl.glDisable(Gl.GL_BLEND);
					Gl.glEnable(Gl.GL_DEPTH_TEST);
				}
				Shape S = (Shape)LI.Tag;
				if (!S.Visible)
					continue;
				if (S.Hide_in_1 && Form1.F1.Rendering_pane==1)
					continue;
				Gl.glPushMatrix(); //только внутри этой функции, так как после неё матрица должна быть в системе панорамы
				try
				{
					// Coords.Y and Coords.Z are swapped on the way to OpenGL; the rotations then
					// apply about Z, Y and X, in that order.
					Gl.glTranslated(S.Coords.X, S.Coords.Z, S.Coords.Y);
					Gl.glRotated(S.Rotations.Z , 0, 0, 1);
					Gl.glRotated(S.Rotations.Y , 0, 1, 0);
					Gl.glRotated(S.Rotations.X , 1, 0, 0);
					Gl.glColor4d(S.Color.R / 255.0, S.Color.G / 255.0, S.Color.B / 255.0, pmTransparent.Checked ?  transparency_Ruler.Value*1f/ transparency_Ruler.Maximum : 1);
					if(pmWire.Checked)
						Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_LINE); 
					else
						Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
					// A prism or sphere with a photo gets its texture uploaded once into tex_obj,
					// as 24-bit BGR taken from the photo's bitmap. b_Texture_Click and
					// b_3dObject_Click reset tex_obj to 0 to force a new upload. Textured shapes
					// are drawn filled and opaque with the depth test on, whatever the
					// transparency setting.
					if((S.Kind == Shape_kind.Prizm || S.Kind == Shape_kind.Sphere) && S.Texture_photo != null)
					{	Gl.glDisable(Gl.GL_NORMALIZE);
						Gl.glShadeModel(Gl.GL_SMOOTH);
						Gl.glEnable(Gl.GL_TEXTURE_2D);
						Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL); //for inner side
						if (S.tex_obj == 0)
						{	Gl.glGenTextures(1, out S.tex_obj);
							Gl.glBindTexture(Gl.GL_TEXTURE_2D, S.tex_obj);
							Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER, Gl.GL_LINEAR);
							Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER, Gl.GL_LINEAR);
							Bitmap bitmap2 = S.Texture_photo.bmp.Bmp(true, false);
							System.Drawing.Imaging.BitmapData bitmapdata2 = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
							Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, 3, bitmap2.Width, bitmap2.Height, 0, Gl.GL_BGR_EXT, Gl.GL_UNSIGNED_BYTE, bitmapdata2.Scan0);
							bitmap2.UnlockBits(bitmapdata2);
							S.Texture_photo.bmp.Bmp(false, true); //перезагрузка из файла в память
						}
						Gl.glBindTexture(Gl.GL_TEXTURE_2D, S.tex_obj);
						Gl.glDisable(Gl.GL_BLEND);
						Gl.glEnable(Gl.GL_DEPTH_TEST);
					}
					switch(S.Kind)
					{
					   case Shape_kind.Prizm:
							   if (S.Quadric1 == null) S.Quadric1 = new QuadObj();
							   if (S.Quadric2 == null) S.Quadric2 = new QuadObj();
							   // Both apothems are converted to the circumradius that gluCylinder
							   // and gluDisk take, so the flat faces sit at r1 and r2 from the
							   // axis.
							   double innerRadius = inner_radius_to_outer_radius(S.r1, S.N); 
								double outerRadius = inner_radius_to_outer_radius(S.r2, S.N); 
								Gl.glDisable(Gl.GL_TEXTURE_2D);
								// Draws the cap at z = 0 with the r2 size, then moves down by h
								// for the side, which runs from the r1 size at z = -h up to r2,
								// and for the other cap at z = -h. Both caps are left out when the
								// prism is textured.
								if(S.tex_obj == 0)
									Glu.gluDisk(S.Quadric1.quad, 0, outerRadius, S.N, 1);
								Gl.glTranslated(0, 0, -S.h);
								if(S.tex_obj != 0)
								{ Gl.glEnable(Gl.GL_TEXTURE_2D);
									Glu.gluQuadricTexture(S.Quadric2.quad, Gl.GL_TRUE);
								}
								Glu.gluCylinder(S.Quadric2.quad, innerRadius, outerRadius, S.h, S.N, 1);
								Gl.glDisable(Gl.GL_TEXTURE_2D);
								if(S.tex_obj == 0)
									Glu.gluDisk(S.Quadric1.quad, 0, innerRadius, S.N, 1);
								break;
						case Shape_kind.Sphere:
							if (S.Quadric1 == null) S.Quadric1 = new QuadObj();
							// Scales the local Z axis by r2/r1 so that semi-axis becomes r2;
							// skipped when r1 is near zero so as not to divide by it. Stacks are
							// h*10, so h = 1 gives 10.
							if (S.r1 > 1e-4) Gl.glScaled(1, 1, S.r2/S.r1);
							if(S.tex_obj != 0)
							{ Gl.glEnable(Gl.GL_TEXTURE_2D);
								Glu.gluQuadricTexture(S.Quadric1.quad, Gl.GL_TRUE);
							}
							Glu.gluSphere(S.Quadric1.quad, S.r1, S.N, (int)(S.h*10)); 
							break;
						case Shape_kind.Quad:
							Gl.glEnable(Gl.GL_DEPTH_TEST); // depth writes for quad
							// Sizes below 1e-4 in magnitude are replaced by 1e-4 and written back
							// to the shape, so the scale never collapses to zero.
							if (Math.Abs(S.r1) < 1e-4) S.r1 = 1e-4; if (Math.Abs(S.r2) < 1e-4) S.r2 = 1e-4;
							if (Math.Abs(S.h) < 1e-4) S.h = 1e-4;
							Gl.glScaled(S.r1, S.r2, S.h);
							// A loaded mesh takes precedence over a photo, and a photo over the
							// plain unit square centred on the origin in the XY plane.
							if (S.Faces != null && S.Faces.Count > 0)
							{	Gl.glShadeModel(Gl.GL_FLAT);
								Gl.glEnable(Gl.GL_NORMALIZE);
								draw_3d_object(S);
							}
							else
							if (S.Texture_photo != null)
							{	
								Gl.glShadeModel(Gl.GL_SMOOTH);
								Gl.glEnable(Gl.GL_TEXTURE_2D);
								Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
								draw_textured_quad(S);
							}
							else
							{	
								Gl.glBegin(Gl.GL_QUADS);
								Gl.glVertex3d(-0.5, -0.5, 0);
								Gl.glVertex3d(-0.5, 0.5, 0);
								Gl.glVertex3d(0.5, 0.5, 0);
								Gl.glVertex3d(0.5, -0.5, 0);
								Gl.glEnd();
							}
							Gl.glBindTexture(Gl.GL_TEXTURE_2D, 0);
							Gl.glDisable(Gl.GL_TEXTURE_2D);
							break;
						case Shape_kind.Light:
							// Loads the identity matrix so the position is given in eye space;
							// with w = 0, OpenGL treats it as a direction. Every light entry sets
							// LIGHT0, and lighting is switched on only here, so only shapes listed
							// after a light are lit.
							Gl.glLoadIdentity();
							Gl.glEnable(Gl.GL_LIGHTING);
							Gl.glEnable(Gl.GL_LIGHT0);
							Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_DIFFUSE, new float[]{0.5f, 0.5f, 0.5f, 0.5f });
							Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_AMBIENT, new float[]{0.2f, 0.2f, 0.2f, 0.5f });
							Gl.glLightModeli(Gl.GL_LIGHT_MODEL_TWO_SIDE, Gl.GL_FALSE);
							Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_POSITION, new float[] { (float)S.Coords.X, (float)S.Coords.Y, (float)S.Coords.Z, 0 });
							break;
					}
					// Projects the shape's current local origin to window coordinates. For a prism
					// this point is the centre of the z = -h cap, because of the earlier
					// translation.
					if (LI.Text != "")
					{
						double[] mvmatrix = new double[16];
						double[] projmatrix = new double[16];
						int[] viewport = new int[4];
						Gl.glGetDoublev(Gl.GL_MODELVIEW_MATRIX, mvmatrix);
						Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, projmatrix);
						Gl.glGetIntegerv(Gl.GL_VIEWPORT, viewport);
						Glu.gluProject(0, 0, 0, mvmatrix, projmatrix, viewport, out S.tmp_projection.X, out S.tmp_projection.Y,  out S.tmp_projection.Z);
					}
					// Resets texture and shading state so the next shape starts from the same
					// defaults.
					Gl.glDisable(Gl.GL_TEXTURE_2D);
					Gl.glBindTexture(Gl.GL_TEXTURE_2D, 0);
					Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_MODULATE);
					Gl.glShadeModel(Gl.GL_FLAT);
				}
				finally
				{ Gl.glPopMatrix(); }
			}
			// Leaves blending on and depth writes enabled for whatever the caller draws next.
			Gl.glDisable(Gl.GL_LIGHTING);
			Gl.glDisable(Gl.GL_LIGHT0);
			Gl.glEnable(Gl.GL_BLEND);
			Gl.glDepthMask(Gl.GL_TRUE);
			Gl.glDisable(Gl.GL_ALPHA_TEST);
		}

		/// <summary>
		/// Compiles the model's triangles into a display list on first use and replays the list
		/// afterwards. Changes to Vertexes or Faces therefore show only after Disp_list is deleted
		/// and set to 0.
		/// </summary>
		private void draw_3d_object(Shape S)
		{
			if (S.Disp_list == 0)
			{
				S.Disp_list = Gl.glGenLists(1);
				Gl.glNewList(S.Disp_list, Gl.GL_COMPILE);
				Gl.glBegin(Gl.GL_TRIANGLES);
				foreach (Form1.Point3D f in S.Faces)
				{
					// A model without normals gets one flat normal per triangle, computed before
					// its three vertices.
					if (S.Normals.Count == 0)
						provide_default_normal(f, S);
					provide_vertex(f.X, S);

					provide_vertex(f.Y, S);

					provide_vertex(f.Z, S);
				}
				Gl.glEnd();
				Gl.glEndList();
			}
			Gl.glCallList(S.Disp_list);
		}

		/// <summary>
		/// Computes the triangle's unit normal from the cross product (p2 - p1) × (p3 - p2) and
		/// leaves it in default_normal for provide_vertex. For (0,0,0), (1,0,0), (1,1,0) the result
		/// is (0,0,1).
		/// </summary>
		void provide_default_normal(Form1.Point3D f, Shape S)
		{
			int n11 = vertex_index(f.X);
			int n21 = vertex_index(f.Y);
			int n31 = vertex_index(f.Z);
			Form1.Point3D p11 = S.Vertexes[n11];
			Form1.Point3D p21 = S.Vertexes[n21];
			Form1.Point3D p31 = S.Vertexes[n31]; 
			Form1.Point3D V1 = new Form1.Point3D(p21.X - p11.X, p21.Y - p11.Y, p21.Z - p11.Z);
			Form1.Point3D V2 = new Form1.Point3D(p31.X - p21.X, p31.Y - p21.Y, p31.Z - p21.Z);
			Form1.Point3D Normal = new Form1.Point3D((V1.Y * V2.Z - V1.Z * V2.Y), -(V1.X * V2.Z - V1.Z * V2.X), (V1.X * V2.Y - V1.Y * V2.X));
			double L = Math.Sqrt(Normal.X * Normal.X + Normal.Y * Normal.Y + Normal.Z * Normal.Z);
			default_normal = new Form1.Point3D(Normal.X / L, Normal.Y / L, Normal.Z / L);
		}

		/// <summary>
		/// Emits one corner of a packed face and skips vertex indices outside the list. The normal
		/// is the indexed one when that index is valid (index 0 is the placeholder), the per-face
		/// default when the model has no normals, and otherwise the vertex position itself.
		/// </summary>
		private void provide_vertex(double Vertex_normal, Shape S)
		{
			int n1 = vertex_index(Vertex_normal);
			int ni1 = normal_index(Vertex_normal);
			if (n1 < S.Vertexes.Count && n1 >= 0)
			{	Form1.Point3D p11 = S.Vertexes[n1];
				if (ni1 < S.Normals.Count && ni1 >= 1)
					Gl.glNormal3d(S.Normals[ni1].X, S.Normals[ni1].Y, S.Normals[ni1].Z);
				else if (S.Normals.Count == 0)
					Gl.glNormal3d(default_normal.X, default_normal.Y, default_normal.Z);
				else
					Gl.glNormal3d(p11.X, p11.Y, p11.Z);
				Gl.glVertex3d(p11.X, p11.Y, p11.Z);
			}
		}

		/// <summary>
		/// Covers the unit square with one textured cell per entry of Texture_photo.tex, w columns
		/// by h rows, starting at the top-left; entries whose tex() is 0 or less stay empty. With w
		/// = 4, column 1 spans x from -0.25 to 0. In transparent mode the cells are added onto the
		/// background with alpha taken from the photo's brightness. Blending is left on afterwards.
		/// </summary>
		private void draw_textured_quad(Shape S)
		{
			int w = S.Texture_photo.tex.GetLength(1),
				h = S.Texture_photo.tex.GetLength(0);
			if (pmTransparent.Checked)
			{	Gl.glDisable(Gl.GL_DEPTH_TEST);
				Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_MODULATE);
				Gl.glEnable(Gl.GL_BLEND);
				Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE);
				Gl.glColor4d(S.Color.R / 255.0, S.Color.G / 255.0, S.Color.B / 255.0, (pmTransparent.Checked ? S.Texture_photo.brightness : 1));
			}
			for (int i = 0; i < h ; ++i)
			{	for (int j = 0; j < w; ++j)
				{
					int t = S.Texture_photo.tex[i, j, 0].tex();
					if(t > 0)
					{
						Form1.Point3D p1 = new Form1.Point3D(-0.5 + j * 1.0 / w, 0.5 - i * 1.0 / h, 0);
						Form1.Point3D p2 = new Form1.Point3D(-0.5 + (j + 1) * 1.0 / w, 0.5 - i * 1.0 / h, 0);
						Form1.Point3D p3 = new Form1.Point3D(-0.5 + (j + 1) * 1.0 / w, 0.5 - (i + 1) * 1.0 / h, 0);
						Form1.Point3D p4 = new Form1.Point3D(-0.5 + (j) * 1.0 / w, 0.5 - (i + 1) * 1.0 / h, 0);
						Gl.glBindTexture(Gl.GL_TEXTURE_2D, t);
						Gl.glEnable(Gl.GL_TEXTURE_2D);
						Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
						Gl.glBegin(Gl.GL_QUADS);
						Gl.glTexCoord2d(0, 1); Gl.glVertex3d(p1.X, p1.Y, p1.Z);
						Gl.glTexCoord2d(1, 1); Gl.glVertex3d(p2.X, p2.Y, p2.Z);
						Gl.glTexCoord2d(1, 0); Gl.glVertex3d(p3.X, p3.Y, p3.Z);
						Gl.glTexCoord2d(0, 0); Gl.glVertex3d(p4.X, p4.Y, p4.Z);
						Gl.glEnd();
                    }
                }
			}
			Gl.glEnable(Gl.GL_BLEND);
		}

		/// <summary>
		/// Converts the apothem r of a regular N-gon to its circumradius, r / cos(180°/N): with N =
		/// 4 and r = 1 the result is about 1.414, and with N = 3 it is 2.
		/// </summary>
		double inner_radius_to_outer_radius(double r, int N)
		{
			double angle = 360.0 / N / 2;
			return r / Math.Cos(angle * Math.PI / 180.0);
		}

		/// <summary>
		/// Writes a "{3D scene}" line, each shape's block, a "{*}" line and optional transparency
		/// and wireframe flags; an empty list writes nothing. Rows shown in the list come first, in
		/// list order, followed by rows removed from the view but still in list_All, so LoadState
		/// appends those after the others.
		/// </summary>
		public void SaveState(StreamWriter sw)
		{
			if (list_Shapes.Items.Count == 0)
				return;
			sw.WriteLine("{3D scene}"); 
			provide_list_All();
			foreach (ListViewItem LI in list_Shapes.Items)
			{	save_Shape(sw, LI);
			}
			foreach (ListViewItem LI in list_All)
			{	if (list_Shapes.Items.IndexOf(LI) < 0)
					save_Shape(sw, LI);
			}
			sw.WriteLine("{*}"); 
			if (pmTransparent.Checked)
				sw.WriteLine("3dTransparent=1");
			if (pmWire.Checked)
				sw.WriteLine("3dWire=1");
		}

		/// <summary>
		/// Writes one shape. A mesh comes first as an "{obj}" block of OBJ v, vn and f lines ended
		/// by "{*}". Then comes one line of semicolon-separated key=value pairs, then the name
		/// line. The loops start at 1 to skip the placeholder slots, so the written indices match
		/// OBJ's 1-based numbering when reloaded. The texture is stored by file name only and is
		/// resolved by find_photo_by_name.
		/// </summary>
		private void save_Shape(StreamWriter sw, ListViewItem LI)
		{
			Shape S = (Shape)LI.Tag;
			if (S.Faces != null && S.Faces.Count > 0)
			{	sw.WriteLine("{obj}"); 
				for (int i = 1; i < S.Vertexes.Count; ++i)
				{	Form1.Point3D v = S.Vertexes[i];
					sw.WriteLine("v " + v.X + " " + v.Y + " " + v.Z);
				}
				for (int i = 1; i < S.Normals.Count; ++i)
				{	Form1.Point3D nv = S.Normals[i];
					sw.WriteLine("vn " + nv.X + " " + nv.Y + " " + nv.Z);
				}
				foreach (Form1.Point3D f in S.Faces)
				{
					sw.WriteLine("f " + vertex_index(f.X) + "//" + normal_index(f.X) + " " + vertex_index(f.Y) + "//" + normal_index(f.Y) 
						+ " " + vertex_index(f.Z) + "//" + normal_index(f.Z));
				}
				sw.WriteLine("{*}"); 
			}
			string s;
			s = "R=" + S.Color.R + ";G=" + S.Color.G + ";B=" + S.Color.B + ";X=" + S.Coords.X + ";Y=" + S.Coords.Y +
				";Z=" + S.Coords.Z + ";Grp=" + S.Group + ";h=" + S.h + ";Kind=" + (int)S.Kind + ";N=" + S.N +
				";r1=" + S.r1 + ";r2=" + S.r2 + ";rotX=" + S.Rotations.X + ";rotY=" + S.Rotations.Y + ";rotZ=" + S.Rotations.Z +
				";Visible=" + (S.Visible ? "1" : "0") + ";Hide_in_1=" + (S.Hide_in_1 ? "1" : "0");
			if (S.Kind != Shape_kind.Light && S.Texture_photo != null)
				s += ";tex=" + Path.GetFileName(S.Texture_photo.FileName);
			sw.WriteLine(s);
			sw.WriteLine(LI.Text); 
		}

		/// <summary>
		/// A face entry packs the vertex index in its integer part and the normal index times 1e-6
		/// in its fraction: 12.000007 decodes to vertex 12, normal 7.
		/// </summary>
		private int vertex_index(double Normal_vertex)
		{	 return (int)(Normal_vertex);
		}

		private int normal_index(double Normal_vertex)
		{	 return (int)Math.Round(1000000 * (Normal_vertex - (int)Normal_vertex));
		}

		/// <summary>
		/// Reads shapes until a "{*}" line or the end of the stream and appends them, optionally
		/// clearing the scene first. Existing groups are shifted by 2000000, so a loaded group 1
		/// and an existing group 1 stay separate through renumber_groups. Unknown keys are ignored,
		/// and a missing key leaves the Shape default in place.
		/// </summary>
		public void LoadState(StreamReader sr, bool Clear_first)
		{
			list_Shapes.BeginUpdate();
			try
			{
			if (Clear_first)
			{	list_Shapes.Items.Clear();
				list_All.Clear();
			}
			provide_list_All();
			foreach (ListViewItem LI in list_All)
			{	Shape S = (Shape)LI.Tag;
				if (S.Group != 0)
					S.Group += 2000000;
			}
			while (!sr.EndOfStream)
			{
				string s = sr.ReadLine();
				if (s == "{*}")
					break;
				ListViewItem LI = new ListViewItem("");
				Shape S = new Shape();
				LI.Tag = S;
				if (s == ("{obj}"))
				{	load_3d_object(sr, S);
					s = sr.ReadLine();
				}
				foreach (string keyvalue in s.Split(';'))
				{
					string[] kv = keyvalue.Split(new char[] { '=' }, 2);
					if (kv[0] == "R")
						S.Color = Color.FromArgb((byte)Form1.ConvertToDouble(kv[1]), S.Color.G, S.Color.B);
					else if (kv[0] == "G")
						S.Color = Color.FromArgb(S.Color.R, (byte)Form1.ConvertToDouble(kv[1]), S.Color.B);
					else if (kv[0] == "B")
						S.Color = Color.FromArgb(S.Color.R, S.Color.G, (byte)Form1.ConvertToDouble(kv[1]));
					else if (kv[0] == "X")
						S.Coords.X = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "Y")
						S.Coords.Y = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "Z")
						S.Coords.Z = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "Grp")
						S.Group = (int)Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "h")
						S.h = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "Kind")
					{	switch ((int)Form1.ConvertToDouble(kv[1]))
						{	case 0: S.Kind = Shape_kind.Prizm; break;
							case 1: S.Kind = Shape_kind.Sphere; break;
							case 2: S.Kind = Shape_kind.Quad; break;
							case 3: S.Kind = Shape_kind.Light; break;
						}
					}
					else if (kv[0] == "N")
						S.N = (int)Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "r1")
						S.r1 = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "r2")
						S.r2 = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "rotX")
						S.Rotations.X = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "rotY")
						S.Rotations.Y = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "rotZ")
						S.Rotations.Z = Form1.ConvertToDouble(kv[1]);
					else if (kv[0] == "Visible")
						S.Visible = kv[1] == "1";
					else if (kv[0] == "tex")
					{	S.Texture_photo = find_photo_by_name(kv[1]);
					}
					else if (kv[0] == "Hide_in_1")
						S.Hide_in_1 = kv[1] == "1";
				}
				// With Form1.F1.LoadRotate180XY set, the shape is turned 180 degrees about Z. X
				// and Y are negated and rotation Y is brought into [-180, 180): 30 becomes 210 and
				// then -150.
				if (Form1.F1.LoadRotate180XY)
				{	S.Coords.X = -S.Coords.X;
					S.Coords.Y = -S.Coords.Y;
					S.Rotations.Y += 180;
					if (S.Rotations.Y >= 180)
						S.Rotations.Y -= 360;
				}
				// The line after the key=value line is the shape's name.
				LI.Text = sr.ReadLine();
				LI.SubItems.Add(S.Group.ToString());
				LI.ImageIndex = S.Visible ? 1 : 0;
				list_Shapes.Items.Add(LI);
			}
		renumber_groups();
		Form1.F1.AnT_Invalid = true;
		pic_Box.Invalidate();
		}
		finally
			{ list_Shapes.EndUpdate(); }
		}

		/// <summary>
		/// Returns the first photo in Form1.F1.photo with the same file name, ignoring folders, or
		/// null if none matches; null leaves the shape untextured.
		/// </summary>
		private Form1.Photography find_photo_by_name(string name)
		{
			for (int i = 0; i < Form1.F1.photo.Count; ++i)
				if (Path.GetFileName(Form1.F1.photo[i].FileName) == name)
					return Form1.F1.photo[i];
			return null;
		}

		/// <summary>
		/// Textures the first selected shape with the current photo. It drops the shape's old GL
		/// texture so ShowScene uploads the new one, and clears a loaded mesh's faces so a quad
		/// draws the photo instead.
		/// </summary>
		private void b_Texture_Click(object sender, EventArgs e)
		{
			if (Form1.F1.curPhoto < 0)
			{ 
				MessageBox.Show(Translator.go("Не выбрана текущая фотография!"));
				return;
			}
			if (list_Shapes.SelectedItems.Count == 0)
				return;
			ListViewItem LI = list_Shapes.SelectedItems[0];
			Shape S = (Shape)LI.Tag;
			if (S.tex_obj != 0)
				Gl.glDeleteTextures(1, ref S.tex_obj);
			S.tex_obj = 0;
			S.Texture_photo = Form1.F1.photo[Form1.F1.curPhoto];
			if (S.Texture_photo != null && S.Faces != null)
			{	S.Faces.Clear();
			}
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// A left click within 16 pixels of the list's left edge, the icon column, toggles
		/// visibility. For a grouped shape, every member in list_All, including members removed
		/// from the view, gets the new state of the clicked shape.
		/// </summary>
		private void list_Shapes_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && e.X <= 16)
			{
				list_Shapes.BeginUpdate();
			try
			{ ListViewItem LI = list_Shapes.GetItemAt(e.X, e.Y);
				if (LI == null)
					return;
				Shape S = (Shape)LI.Tag;
				bool vis = !S.Visible;
				if (S.Group == 0)
				{ S.Visible = vis; LI.ImageIndex = vis ? 1 : 0; }
				else 
				{ provide_list_All();
					foreach (ListViewItem LI2 in list_All)
					{Shape S2 = (Shape)LI2.Tag;
						if (S2.Group == S.Group)
						{ S2.Visible = vis; LI2.ImageIndex = vis ? 1 : 0; }
					}
				}
			}
			finally
			{ list_Shapes.EndUpdate(); }
				pic_Box.Invalidate();
				Form1.F1.AnT_Invalid = true;
			}
		}

		private void pmTransparent_CheckStateChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
		}

		private void pmShow3D_CheckStateChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// Draws only usage help on a dark gray background; the scene itself is not drawn here.
		/// </summary>
		private void pic_Box_Paint(object sender, PaintEventArgs e)
		{
			Graphics G = e.Graphics;
			G.FillRectangle(Brushes.DarkGray,
				pic_Box.ClientRectangle);
			using (Font Fnt = new Font("Arial", 12))
			G.DrawString(Translator.go("Перемещение мышью перемещает текущий объект или группу.\r\n") +
				Translator.go("SHIFT - для более плавного перемещения.\r\n") +
				Translator.go("ALT - для изменения высоты объекта (координата Z).\r\n") + "\r\n" +
				Translator.go("Перемещение правой кнопкой мыши - вращения вокруг оси X.\r\n") +
				Translator.go("ALT + перемещение правой - вращение вокруг оси Y.\r\n") +
				Translator.go("SHIFT - для вращения вокруг оси Z.\r\n") +
				Translator.go("Двойной клик - для перемещения объекта в точку камеры.\r\n") + "\r\n" +
				Translator.go("Яркость карты берётся из фотографии.\r\n"),
					  	Fnt, Brushes.Black,
				new PointF(20, 20));
		}

		/// <summary>
		/// Moves the first selected shape to the current camera position, swapping Y and Z the same
		/// way ShowScene does.
		/// </summary>
		private void pic_Box_MouseDoubleClick(object sender, MouseEventArgs e)
		{	if (list_Shapes.SelectedIndices.Count == 0)
			{   MessageBox.Show(Translator.go("Не выбран объект!")); return; }
			ListViewItem LI = list_Shapes.SelectedItems[0];
			Shape S = (Shape)LI.Tag;
			S.Coords = Form1.F1.Cam[Form1.F1.cur_cam].Pos;
			S.Coords = new Form1.Point3D(S.Coords.X, S.Coords.Z, S.Coords.Y);
			list_Shapes_SelectedIndexChanged(null, null);
			Form1.F1.AnT_Invalid = true;
		}

		private void c_Show_scene_CheckedChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// Translates the form and menu texts through Translator.
		/// </summary>
		private void z3D_editor_Load(object sender, EventArgs e)
		{
			Translator.Translate_form(this, "3D editor");
			Translator.Translate_menu(ctx_Operations, "3D editor");
		}

		/// <summary>
		/// Merges shapes from another saved file and keeps the existing ones. Every "{3D scene}"
		/// line found starts a LoadState that reads up to its "{*}".
		/// </summary>
		private void pmLoadOther_Click(object sender, EventArgs e)
		{
			if (Form1.F1.openFileDialog1.ShowDialog() == DialogResult.OK)
			{	StreamReader sr = new StreamReader(Form1.F1.openFileDialog1.FileName);
				try
				{	while(!sr.EndOfStream)
					{ string s = sr.ReadLine();
						if (s == ("{3D scene}"))
						{ LoadState(sr, false);
						}
					}
				}
				finally {sr.Close();}
			}
		}

		/// <summary>
		/// Loads an OBJ or 3DS model into the first selected shape, optionally centred and scaled
		/// so its farthest vertex is at distance 1, then drops the shape's photo so the model is
		/// drawn. The texture and display list are freed before the dialog opens, so they are
		/// rebuilt even if the dialog is cancelled. ShowScene draws Faces only for the Quad kind,
		/// where r1, r2 and h scale the mesh.
		/// </summary>
		private void b_3dObject_Click(object sender, EventArgs e)
		{
			if (list_Shapes.SelectedItems.Count == 0)
			{ MessageBox.Show(Translator.go("Не выбран объект!")); return; }
			ListViewItem LI = list_Shapes.SelectedItems[0];
			Shape S = (Shape)LI.Tag;
			if (S.tex_obj != 0)
				Gl.glDeleteTextures(1, ref S.tex_obj);
			S.tex_obj = 0;
			if (S.Disp_list != 0)
				Gl.glDeleteLists(S.Disp_list, 1);
			S.Disp_list = 0;
			if (openObjDialog.ShowDialog() == DialogResult.OK)
			{	
				if(Path.GetExtension(openObjDialog.FileName).ToLower() == ".3ds")
				{ FileStream fs = new FileStream(openObjDialog.FileName, FileMode.Open);
					try
					{	load_3ds(fs, S);
					}
					finally
					{ fs.Close();
					}
				}
				else
				{ StreamReader sr = new StreamReader(openObjDialog.FileName);
					try
					{	load_3d_object(sr, S);
					}
					finally
					{ sr.Close();
					}
				}
				rescale_loaded_vertices(S, c_Center.Checked);
				if (S.Faces != null && S.Faces.Count > 0)
				{	S.Texture_photo = null;
				}
				Form1.F1.AnT_Invalid = true;
			}
		}

		/// <summary>
		/// Empties the model lists, creating any that are missing.
		/// </summary>
		private void clear_vertces_normals_faces(Shape Sh)
		{	if (Sh.Vertexes == null)
				Sh.Vertexes = new List<Form1.Point3D>();
			Sh.Vertexes.Clear(); Sh.Vertexes.Add(new Form1.Point3D(0, 0, 0)); //нумерация индексов с 1!!!
			if (Sh.Normals == null)
				Sh.Normals = new List<Form1.Point3D>();
			Sh.Normals.Clear();  Sh.Normals.Add(new Form1.Point3D(0, 0, 0));
			if (Sh.Faces == null)
				Sh.Faces = new List<Form1.Point3D>();
			Sh.Faces.Clear(); 
		}

		/// <summary>
		/// Parses OBJ text until the end of the stream or a "{*}" line, which closes a block
		/// embedded by save_Shape. Positions and normals are appended after the placeholder. Only
		/// faces with exactly three corners are kept, each packed by vertex_def. Texture
		/// coordinates and lines starting with #, o, m, u or s are skipped.
		/// </summary>
		private void load_3d_object(StreamReader sr, Shape Sh)
		{	clear_vertces_normals_faces(Sh);
			while (!sr.EndOfStream)
			{	string s = sr.ReadLine();
				if (s == "{*}")
					return;
				if (starting(s, "#")) //comment
					continue;
				if (starting(s, "o"))
					continue;
				if (starting(s, "m"))
					continue;
				if (starting(s, "u"))
					continue;
				if (starting(s, "s"))
					continue;
				string[] facevars = s.Split(' ');
				if (facevars[0] == "v")
				{
					Form1.Point3D p = new Form1.Point3D(Form1.ConvertToDouble(facevars[1]), Form1.ConvertToDouble(facevars[2]), Form1.ConvertToDouble(facevars[3]));
					Sh.Vertexes.Add(p);
				}
				else if (facevars[0] == "vt")
				{	continue;
				}
				else if (facevars[0] == "vn")
				{
						Sh.Normals.Add(new Form1.Point3D(Form1.ConvertToDouble(facevars[1]), Form1.ConvertToDouble(facevars[2]), Form1.ConvertToDouble(facevars[3])));
				}
				else if (facevars[0] == "f" && facevars.Length == 4)
					Sh.Faces.Add(new Form1.Point3D(vertex_def(facevars[1]), vertex_def(facevars[2]), vertex_def(facevars[3])));
			}
		}

		/// <summary>
		/// Finds the bounding box of the vertices and, when centering, moves its centre to the
		/// origin. It then divides every vertex by the largest distance from the origin and returns
		/// that distance. Points (2,0,0) and (4,0,0) become (-1,0,0) and (1,0,0) with centering, or
		/// (0.5,0,0) and (1,0,0) without. A model holding only the placeholder, or only points at
		/// the origin, is left unscaled.
		/// </summary>
		private static double rescale_loaded_vertices(Shape Sh, bool centering)
		{	double Largest = 0;
			if (Sh.Vertexes.Count > 1)
			{	Form1.Point3D Min = Sh.Vertexes[1];
				Form1.Point3D Max = Sh.Vertexes[1];
				for (int i = 1; i < Sh.Vertexes.Count; ++i)
				{	Form1.Point3D p = Sh.Vertexes[i];
					if (p.X < Min.X) Min.X = p.X;
					if (p.Y < Min.Y) Min.Y = p.Y;
					if (p.Z < Min.Z) Min.Z = p.Z;
					if (p.X > Max.X) Max.X = p.X;
					if (p.Y > Max.Y) Max.Y = p.Y;
					if (p.Z > Max.Z) Max.Z = p.Z;
				}
				Form1.Point3D Center = new Form1.Point3D((Min.X + Max.X)/2.0, (Min.Y + Max.Y)/2.0, (Min.Z + Max.Z)/2.0);
				for (int i = 1; i < Sh.Vertexes.Count; ++i)
				{	Form1.Point3D p = Sh.Vertexes[i];
					if (centering)
						Sh.Vertexes[i] = new Form1.Point3D(p.X - Center.X, p.Y - Center.Y, p.Z - Center.Z);
					p = Sh.Vertexes[i];
					double L = Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z);
					if (L > Largest)
						Largest = L;
				}
				if (Largest > 0)
				for (int i = 0; i < Sh.Vertexes.Count; ++i)
				{	Form1.Point3D p = Sh.Vertexes[i];
					Sh.Vertexes[i] = new Form1.Point3D(p.X/Largest, p.Y/Largest, p.Z/Largest);
				}
			}
			return Largest;
		}

		/// <summary>
		/// Walks the 3DS chunks; each starts with a 16-bit id and a 32-bit length that includes the
		/// 6-byte header. Container chunks are entered simply by reading on. The object-name
		/// chunk's name (at most 20 bytes) is consumed so its children follow. Vertex and face
		/// lists are read, and any other chunk is skipped by its length. Normals are emptied so
		/// draw_3d_object computes flat normals.
		/// </summary>
		private void load_3ds(Stream from_stream, Shape Sh)
		{	clear_vertces_normals_faces(Sh);
			Sh.Normals.Clear();
			BinaryReader br = new BinaryReader(from_stream);
			int startPoint = 0;
			while (br.BaseStream.Position < br.BaseStream.Length)
			{
				UInt16 id = br.ReadUInt16();
				UInt32 l = br.ReadUInt32();
				System.Diagnostics.Debug.Assert(l != 0);
				switch (id)
				{
					case 0x4D4D: //main chunk
						break;
					case 0x3D3D: //3D editor
						break;
					case 0x4000: //object name
						{
							int i = 0;
							char c = '\0';
							do
							{ 
								c = (char)br.ReadByte();
								++i;
							} while (c != 0 && i < 20);
							break;
						}
					case 0x4100: //triangular mesh
						break;
					case 0x4110: //vertices
						{
							UInt16 vertexCount = br.ReadUInt16();
							// Each mesh's 0-based indices are offset by the number of vertices
							// before it. The first mesh starts at 1 because of the placeholder, so
							// its index 0 lands in slot 1.
							startPoint = Sh.Vertexes.Count;
							for (int i = 0; i < vertexCount; i++)
							{
								double x = br.ReadSingle();
								double y = br.ReadSingle();
								double z = br.ReadSingle();
								// Stored as (x, z, y).
								Sh.Vertexes.Add(new Form1.Point3D(x, z, y));
							}
							break;
						}
					case 0x4120: //faces
						{
							UInt16 faceCount = br.ReadUInt16();
							for (int i = 0; i < faceCount; i++)
							{
								// Faces carry only vertex indices, so normal_index decodes these
								// entries to 0.
								double v1 = br.ReadUInt16() + startPoint;
								double v2 = br.ReadUInt16() + startPoint;
								double v3 = br.ReadUInt16() + startPoint;
								br.ReadUInt16(); //face flags
								Sh.Faces.Add(new Form1.Point3D(v1, v2, v3));
							}
							break;
						}
					default:
						l = l - 6;
						while (l > 4)
						{
							br.ReadUInt32();
							l = l - 4;
						}
						while (l > 0)
						{
							br.ReadByte();
							l--;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Packs an OBJ face corner "v", "v/t" or "v/t/n" into one double: "12//7" and "12/3/7"
		/// both give 12.000007, and "12" gives 12.0. The texture index is dropped.
		/// </summary>
		public double vertex_def(string s)
		{	string[] vs = s.Split('/');
			double d = (int)Form1.ConvertToDouble(vs[0]);
			if(vs.Length >= 3)
				d += Form1.ConvertToDouble(vs[2]) / 1000000.0;
			return d;
		}

		/// <summary>
		/// Closing by the user only hides the form and keeps the scene; any other close reason
		/// proceeds.
		/// </summary>
		private void z3D_editor_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel = true;
			Hide();
		}

		/// <summary>
		/// Applies the checkbox to all selected shapes.
		/// </summary>
		private void c_Hide_in_1_CheckedChanged(object sender, EventArgs e)
		{
			foreach (ListViewItem LI in list_Shapes.SelectedItems)
			{	Shape S = (Shape)LI.Tag;
				S.Hide_in_1 = c_Hide_in_1.Checked;
			}
			Form1.F1.AnT_Invalid = true;
		}

		private void pmWire_CheckedChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// Removes invisible shapes from the list view after registering every row in list_All, so
		/// they are kept for saving and for pmShowAll. The loop runs backwards so each removal does
		/// not shift rows still to be checked.
		/// </summary>
		private void pmHideHidden_Click(object sender, EventArgs e)
		{
			provide_list_All();
			list_Shapes.BeginUpdate();
			try
			{ for (int i = list_Shapes.Items.Count -1; i >= 0; --i)
				{	ListViewItem LI = list_Shapes.Items[i];
					Shape S = (Shape)LI.Tag;
					if (!S.Visible)
						list_Shapes.Items.RemoveAt(i);
				}
		}
		finally
		{ list_Shapes.EndUpdate(); }
		}

		/// <summary>
		/// Appends every list_All item missing from the view to its end; walking backwards adds
		/// them in the reverse of their list_All order.
		/// </summary>
		private void pmShowAll_Click(object sender, EventArgs e)
		{	//вернуть невидимые фигуры
			list_Shapes.BeginUpdate();
			try
			{ for (int i = list_All.Count -1; i >= 0; --i)
				{	ListViewItem LI = list_All[i];
					if(list_Shapes.Items.IndexOf(LI)  < 0) 
					{	list_Shapes.Items.Add(LI);
					}
				}
			}
			finally
			{ list_Shapes.EndUpdate(); }
		}

		/// <summary>
		/// Adds any row not yet in list_All. It runs before code that walks list_All so that newly
		/// added rows are included.
		/// </summary>
		void provide_list_All()
		{	for (int i = 0; i < list_Shapes.Items.Count; ++i)
			{	ListViewItem LI = list_Shapes.Items[i];
				if (list_All.IndexOf(LI) < 0)
				list_All.Add(LI);
			}
		}

		/// <summary>
		/// Shows the shared RayTrace form, creating it on first use.
		/// </summary>
		private void pmRay_Click(object sender, EventArgs e)
		{
			if (RayTrace.RayTrace_Form == null)
				RayTrace.RayTrace_Form = new RayTrace();
			RayTrace.RayTrace_Form.Show();
			RayTrace.RayTrace_Form.BringToFront();
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// Opens the shared arrow settings form when checked; unchecking only requests a redraw.
		/// </summary>
		private void pmArrows_CheckedChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
			if (pmArrows.Checked)
			{
				if (ArrowsCfg.ArrCfg == null)
					ArrowsCfg.ArrCfg = new ArrowsCfg();
				ArrowsCfg.ArrCfg.Show();
				ArrowsCfg.ArrCfg.BringToFront();
			}
		}

		private void pm_Show_labels_CheckedChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// Moves the current camera to the first selected shape, mapping the shape's Z to the
		/// camera's second coordinate; a shape at Z = 0 keeps the camera's current value there. It
		/// also refreshes the camera form when one exists and posts a message through DoComment.
		/// </summary>
		private void list_Shapes_MouseDoubleClick(object sender, MouseEventArgs e)
		{	if (list_Shapes.SelectedItems.Count == 0)
				return;
			if (e.X <= 20) //переименовать
				return;
			ListViewItem LI = list_Shapes.SelectedItems[0];
			Shape S = (Shape)LI.Tag;
			Form1.F1.Cam[Form1.F1.cur_cam].Pos = new Form1.Point3D(S.Coords.X, S.Coords.Z == 0 ? Form1.F1.Cam[Form1.F1.cur_cam].Pos.Y : S.Coords.Z, S.Coords.Y);
			Form1.F1.AnT_Invalid = true;
			if (Form1.F1.CMForm != null)
				Form1.F1.CMForm.Update_Cam_position();
			Form1.F1.DoComment(Translator.go("Камера перемещена в позицию объекта"), true);
		}

		/// <summary>
		/// Names are drawn as labels in the scene, so a rename requests a redraw.
		/// </summary>
		private void list_Shapes_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// Chooses between one row of the three edit panels and a stacked layout. With the designer
		/// widths 125, 307 and 95, the row needs 551 pixels. Below that the shape panel moves under
		/// the coordinates panel, the color panel goes beside whichever panel leaves room, and the
		/// height becomes 350. In the row layout the panels land at x = 134 and 447 and the height
		/// is 169. Finally the panel is pinned to the bottom, the picture box fills the space
		/// above, and the checkbox and ruler are right-aligned.
		/// </summary>
		private void panel1_Resize(object sender, EventArgs e)
		{	if (panel1.Width < pn_Coordinates.Width + pn_ShapeKind.Width + p_ColorAndTexture.Width + 24)
			{	panel1.Size = new Size(panel1.Size.Width, 350);
				pn_ShapeKind.Location = new Point(pn_Coordinates.Location.X, pn_Coordinates.Location.Y + pn_Coordinates.Size.Height + 6);
				if (pn_ShapeKind.Location.X + pn_ShapeKind.Width + p_ColorAndTexture.Width > panel1.Width)
					p_ColorAndTexture.Location = new Point(pn_Coordinates.Location.X + pn_Coordinates.Width + 6, pn_Coordinates.Location.Y);
				else
					p_ColorAndTexture.Location = new Point(pn_ShapeKind.Location.X + pn_ShapeKind.Width + 6, pn_ShapeKind.Location.Y);
			}
			else
			{	pn_ShapeKind.Location = new Point(pn_Coordinates.Location.X + pn_Coordinates.Width + 6, pn_Coordinates.Location.Y);
				p_ColorAndTexture.Location = new Point(pn_ShapeKind.Location.X + pn_ShapeKind.Width + 6, pn_ShapeKind.Location.Y);
				panel1.Size = new Size(panel1.Size.Width, pn_Coordinates.Location.Y + pn_Coordinates.Height + 6);
			}
			panel1.Location = new Point(panel1.Location.X, ClientRectangle.Height - panel1.Height);
			pic_Box.Size = new Size(pic_Box.Width, panel1.Location.Y);
			c_Show_scene.Location = new Point(panel1.ClientRectangle.Width - c_Show_scene.Width - 6, 6);
			transparency_Ruler.Location = new Point(c_Show_scene.Location.X - transparency_Ruler.Width - 6, 6);
		}

		/// <summary>
		/// Builds one undo record per row, holding a copy of the shape's parameters and group as
		/// they are now, plus the row index and name. Call it before changing shapes and pass the
		/// result to save_Undo afterwards.
		/// </summary>
		List<Undo_shape> prepare_to_Undo(List<ListViewItem> L)
		{	List<Undo_shape> US = new List<Undo_shape>();
			foreach (ListViewItem li in L)
			{	Shape S = (Shape)li.Tag;
				Undo_shape US1 = new Undo_shape();
				US1.saveIndex = li.Index;
				US1.Name = li.Text;
				US1.Sh = S;
				US1.Pr = new Shape();
				copy_shape_Parameters(US1.Pr, US1.Sh);
				US1.Pr.Group = S.Group;
				US.Add(US1);
			}
			return US;
		}

		/// <summary>
		/// Copies the fields that undo swaps: position, rotations, sizes, kind, N, color and
		/// texture photo. Group, visibility, Hide_in_1 and mesh data are not copied, so undo and
		/// redo leave them unchanged.
		/// </summary>
		private static void copy_shape_Parameters(Shape To, Shape From)
		{	To.Coords = From.Coords;
			To.Rotations = From.Rotations;
			To.h = From.h;
			To.r1 = From.r1;
			To.r2 = From.r2;
			To.Kind = From.Kind;
			To.N = From.N;
			To.Color = From.Color;
			To.Texture_photo = From.Texture_photo;
		}

		/// <summary>
		/// Logs at most one history entry per call, built from the first record whose operation()
		/// is non-empty and inserted at the top. If the top entry already covers the same shapes,
		/// in the same order, with the same operation, nothing is added. Continuous drags or typing
		/// therefore collapse into one entry that keeps the earliest snapshot. If no record reports
		/// a change, nothing is logged.
		/// </summary>
		private void save_Undo(List<Undo_shape> U)
		{	foreach (Undo_shape Q in U)
			{	string s = Q.operation();
				if (s != "")
				{	ListViewItem LI = null;
					if (Undo_history.Items.Count > 0)
					{	LI = Undo_history.Items[0];
						List<Undo_shape> Lt = (List<Undo_shape>)LI.Tag;
						if (Lt.Count == U.Count && s == Lt[0].operation() && same_set_of_shapes(Lt, U))
						{	return;
						}
					}
					// The entry is labelled with the shape's name, or with the count when there
					// are several shapes.
					LI = new ListViewItem(U.Count > 1 ? "Фигур: " + U.Count : U[0].Name);
					LI.SubItems.Add(s);
					LI.Tag = U;
					Undo_history.Items.Insert(0, LI);
					return;
				}
			}
		}

		/// <summary>
		/// True when both lists hold the same live shapes in the same order, compared by reference.
		/// </summary>
		static bool same_set_of_shapes(List<Undo_shape> X, List<Undo_shape> Y)
		{	if(X.Count != Y.Count)
				return false;
			else
			{	for (int i = 0; i < X.Count; ++i)
				{	if (X[i].Sh != Y[i].Sh)
						return false; 
				}
				return true;
			}
		}

		/// <summary>
		/// Selecting an entry undoes every newer entry above it, newest first: with history [C, B,
		/// A], choosing A undoes C and then B. Each record swaps the live and saved parameters, so
		/// afterwards it holds the redo state. Shapes no longer in the list are reinserted at their
		/// saved index. Undone entries move to Undone_history.
		/// </summary>
		private void Undo_history_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Undo_history.SelectedIndices.Count == 0)
				return;
			int si = Undo_history.SelectedIndices[0];//выбран первый. Надо отменить все остальные. выбранное заменить обратно
			List<ListViewItem> LI = new List<ListViewItem>();
			for (int i = 0; i < si; ++i) LI.Add(Undo_history.Items[i]);
			if (LI.Count == 0)
				return;
			Undo_history.BeginUpdate();
			try
			{	foreach (ListViewItem Q in LI)
				{	List<Undo_shape> Q1 = (List<Undo_shape>)Q.Tag;
					foreach (Undo_shape U in Q1)
					{
						Shape Tmp = new Shape();
						copy_shape_Parameters(Tmp, U.Sh);
						copy_shape_Parameters(U.Sh, U.Pr);
						copy_shape_Parameters(U.Pr, Tmp);
						int Ind = find_Shape(U.Sh);
						if (Ind < 0)
						{ ListViewItem LI2 = new ListViewItem(U.Name);
							LI2.Tag = U.Sh;
							list_Shapes.Items.Insert(U.saveIndex, LI2);
						}
					}
					Undone_history.Add(Q);
					Undo_history.Items.Remove(Q);
				}
			}
			finally
			{ Undo_history.EndUpdate(); }
		}

		/// <summary>
		/// Index of the row whose Tag is this very shape, or -1 if there is none.
		/// </summary>
		private int find_Shape(Shape S)
		{	for (int i = 0; i < list_Shapes.Items.Count; ++i)
			{	Shape S2 = (Shape)list_Shapes.Items[i].Tag;
				if (S2 == S) 
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Entries undone through Undo_history, in the order they were undone; the last one is
		/// redone first.
		/// </summary>
		List<ListViewItem> Undone_history = new List<ListViewItem>();
		/// <summary>
		/// Clicking a column header redoes the most recently undone entry: its records are swapped
		/// back and the entry returns to the top of the history.
		/// </summary>
		private void Undo_history_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (Undone_history.Count == 0)
				return;
			ListViewItem LI = Undone_history[Undone_history.Count - 1];
			List<Undo_shape> Q1 = (List<Undo_shape>)LI.Tag;
			foreach (Undo_shape U in Q1)
			{
				Shape Tmp = new Shape();
				copy_shape_Parameters(Tmp, U.Sh);
				copy_shape_Parameters(U.Sh, U.Pr);
				copy_shape_Parameters(U.Pr, Tmp);
			}
			Undone_history.Remove(LI);
			Undo_history.Items.Insert(0, LI);
			Undo_history.SelectedIndices.Clear();
			Form1.F1.AnT_Invalid = true;
		}

		/// <summary>
		/// The ruler value is read by ShowScene, so a change only requests a redraw.
		/// </summary>
		private void trackBar1_ValueChanged(object sender, EventArgs e)
		{
			Form1.F1.AnT_Invalid = true;
		}

		private void Edit3dObj_Click(object sender, EventArgs e)
		{	}
		
	}
}
