using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.IO;

namespace MoveGraphLibrary
{
	/// <summary>
	/// Illustrates a frame around calculation controls, combined with the result controls
	/// </summary>
	public class DependentFrame : GraphicalObject
	{
		private Form formParent;			// form containing frame
		private List<DependentFrameElement> elements = new List<DependentFrameElement>();
		private int[] sidespace;
		private Rectangle rcFrame;			// rectangle framing following - at the start
		private Pen penFrame;				// pen to draw the frame
		private string title;
		private StringAlignment alignment;	// aligns the strings within their rectangles
		private int titlespace;
		private Font font;					// Font for the description strings and the char string
		private Color clrTitle;
		private int version = 605;	// version number of this code

		//
		// Constructor with all parameters
		public DependentFrame(Form form, List<DependentFrameElement> elems, int[] framespaces, Pen pen, string str, 
			StringAlignment align, int strspace, Font fnt, Color clrStr)
		{
			formParent = form;
			// The id is assigned before the elements are stamped, so every element's ParentID
			// matches this frame.
			id = Auxi_Common.UniqueID;
			elements = elems;
			foreach( DependentFrameElement e in elements )
				e.ParentID = id;
			sidespace = framespaces;
			// Computed once here from the current element bounds. Call UpdateFrame or RectAround
			// after controls move on their own.
			FrameArea();
			penFrame = pen;
			if( !string.IsNullOrEmpty(str) )
				title = str;
			else
				title = "";
			alignment = align;
			// A negative title space is stored as its absolute value.
			titlespace = Math.Abs(strspace);
			font = fnt;
			clrTitle = clrStr;
		}
		//
		// Constructor with few parameters
		public DependentFrame( Form form, List<DependentFrameElement> elems, int[] framespaces, string str,
			StringAlignment align, int strspace)
			: this(form, elems, framespaces, new Pen(Auxi_Colours.IntermediateClr(0.7,form.BackColor,ControlPaint.Dark(form.BackColor))), 
			str, align, strspace, form.Font, SystemColors.Highlight)
		{
		}
		//
		// Constructor with full spaces - via DependentFrameElements
		public DependentFrame(Form form, List<DependentFrameElement> elems, Spaces spaces, 
			string str, StringAlignment align, int strspace)
			: this( form, elems, new int[]{spaces.Left_inFrame, spaces.Top_inFrame, spaces.Right_inFrame, spaces.Btm_inFrame}, str, align, strspace)
		{
		}
		//
		// Constructor with full spaces
		public DependentFrame(Form form, List<DependentFrameElement> elems, Spaces spaces,	string str)
			: this( form, elems, spaces, str, StringAlignment.Near, 4)
		{
		}
		//
		// Constructor without font and color for the title
		public DependentFrame(Form form, List<DependentFrameElement> elems, string str)
			: this( form, elems, new Spaces(form), str, StringAlignment.Near, 4)
		{
		}
		public DependentFrame( Form form, List<DependentFrameElement> elems, int space, string str,
			StringAlignment align, int strspace) : this(form,elems,new int[]{space,space,space,space}, 
			str, align, strspace)
		{
		}
		public DependentFrame(Form form, List<DependentFrameElement> elems, int space, string str) 
			: this(form, elems, new int[]{space,space,space,space}, str, StringAlignment.Near, 4)
		{
		}
		public DependentFrame(Form form, List<DependentFrameElement> elems, int[] framespaces, string str)
			: this(form, elems, framespaces, str, StringAlignment.Near, 4)
		{
		}
		//
		// CommentedControls with full spaces
		public DependentFrame(Form form, CommentedControl[] ccs, int[] framespaces, string str)
			: this(form, ElementsOfCommentedControls(ccs), framespaces, str, StringAlignment.Near, 4)
		{
		}
		public DependentFrame(Form form, CommentedControl[] ccs, Spaces spaces, string str)
			: this(form, ElementsOfCommentedControls(ccs), spaces, str)
		{
		}
		public DependentFrame(Form form, CommentedControl[] ccs, string str)
			: this(form, ElementsOfCommentedControls(ccs), new Spaces(form), str)
		{
		}
		public DependentFrame(Form form, List<CommentedControl> ccs, int[] framespaces, string str)
			: this(form, ElementsOfCommentedControls(ccs), framespaces, str, StringAlignment.Near, 4)
		{
		}
		public DependentFrame(Form form, List<CommentedControl> ccs, Spaces spaces, string str)
			: this(form, ElementsOfCommentedControls(ccs), spaces, str)
		{
		}
		public DependentFrame(Form form, List<CommentedControl> ccs, string str)
			: this(form, ElementsOfCommentedControls(ccs), new Spaces(form), str)
		{
		}

		//
		// FramedControls with full spaces
		public DependentFrame(Form form, Control[] ctrls, int[] framespaces, string str)
			: this(form, ElementsOfControls(ctrls), framespaces, str, StringAlignment.Near, 4)
		{
		}
		public DependentFrame(Form form, Control[] ctrls, Spaces spaces, string str)
			: this(form, ctrls, new int[]{spaces.Left_inFrame, spaces.Top_inFrame, spaces.Right_inFrame, spaces.Btm_inFrame}, str)
		{
		}
		public DependentFrame(Form form, Control[] ctrls, string str)
			: this(form, ctrls, new Spaces(form), str)
		{
		}
		public DependentFrame(Form form, Control[] ctrls, int space, string str)
			: this(form, ctrls, new int[]{space, space, space, space}, str)
		{
		}
		public DependentFrame(Form form, Control[] ctrls, int space)
			: this(form, ctrls, new int[]{space,space,space,space}, (string)null)
		{
		}
		public DependentFrame(Form form, Control[] ctrls)
			: this(form, ctrls, new Spaces(form), (string)null)
		{
		}
		//
		// List<Control> with full spaces
		public DependentFrame(Form form, List<Control> ctrls, int[] framespaces, string str)
			: this(form, ElementsOfControls(ctrls), framespaces, str, StringAlignment.Near, 4)
		{
		}
		public DependentFrame(Form form, List<Control> ctrls, Spaces spaces, string str)
			: this(form, ctrls, new int[]{spaces.Left_inFrame, spaces.Top_inFrame, spaces.Right_inFrame, spaces.Btm_inFrame}, str)
		{
		}
		public DependentFrame(Form form, List<Control> ctrls, string str)
			: this(form, ctrls, new Spaces(form), str)
		{
		}
		public DependentFrame(Form form, List<Control> ctrls, int space, string str)
			: this(form, ctrls, new int[]{space, space, space, space}, str)
		{
		}
		public DependentFrame(Form form, List<Control> ctrls, int space)
			: this(form, ctrls, new int[]{space,space,space,space}, (string)null)
		{
		}
		public DependentFrame(Form form, List<Control> ctrls)
			: this(form, ctrls, new Spaces(form), (string)null)
		{
		}


		//
		// converts array of Controls to list of DependentFrameElements
		private static List<DependentFrameElement> ElementsOfControls(Control[] ctrls)
		{
			List<DependentFrameElement> re = new List<DependentFrameElement>();
			foreach( Control c in ctrls )
				re.Add(new DependentFrameElement(c));
			return re;
		}

		//
		// converts list of Controls to list of DependentFrameElements
		private static List<DependentFrameElement> ElementsOfControls(List<Control> ctrls)
		{
			List<DependentFrameElement> re = new List<DependentFrameElement>();
			foreach( Control c in ctrls )
				re.Add(new DependentFrameElement(c));
			return re;
		}
		//
		// converts array of CommentedControls to list of DependentFrameElements
		private static List<DependentFrameElement> ElementsOfCommentedControls(CommentedControl[] ccs)
		{
			List<DependentFrameElement> re = new List<DependentFrameElement>();
			foreach( CommentedControl c in ccs )
				re.Add(new DependentFrameElement(c));
			return re;
		}
		//
		// converts list of CommentedControls to list of DependentFrameElements
		private static List<DependentFrameElement> ElementsOfCommentedControls(List<CommentedControl> ccs)
		{
			List<DependentFrameElement> re = new List<DependentFrameElement>();
			foreach( CommentedControl c in ccs )
				re.Add(new DependentFrameElement(c));
			return re;
		}
		//
		// Calculates the Dependency rectangle
		private void FrameArea()
		{
			// Throws when the list is empty, because elements[0] is read without a count check.
			// The frame is the union of all element bounds, grown outward by the side spaces.
			Rectangle rc = elements[0].Bounds;
			for( int i=1; i<elements.Count; i++ )
				rc = Rectangle.Union(rc, elements[i].Bounds);
			// adjust calculation area rectangle with regard to given spaces
			rc.X -= sidespace[0];
			rc.Y -= sidespace[1];
			rc.Width += sidespace[0] + sidespace[2];
			rc.Height += sidespace[1] + sidespace[3];
			rcFrame = rc;
		}
		//
		/// <summary>
		/// Gets the rectangle that is defined by frame around moveable rectangle and text rectangle
		/// </summary>
		public Rectangle RectAround
		{
			get
			{
				// Recomputed from element bounds on every read, so this discards any offset
				// applied to rcFrame by Move.
				FrameArea();
				return rcFrame;
			}
		}
		//
		/// <summary>
		/// Updates the rectangle frame around moveable symbols rectangle and text rectangle
		/// </summary>
		public void UpdateFrame()
		{
			FrameArea();
			// The cover must follow the recalculated rectangle, otherwise mouse hits use the old
			// area.
			DefineCover();
		}
		//
		/// <summary>
		/// gets or sets the frame ID
		/// </summary>
		public new long ID
		{
			get { return id; }
			set
			{
				// Elements carry their parent's id, so changing it here keeps them linked to this
				// frame.
				id = value;
				// "correct" IDs of dependent elements
				foreach( DependentFrameElement e in elements )
					e.ParentID = id;
			}
		}
		//
		/// <summary>
		/// Gets the list of DependentFrameElements, ordered acc. to their sequence within mover array
		/// 1st element: first control, second... In each case FramedControl or CommentedControl
		/// </summary>
		public List<DependentFrameElement> Elements
		{
			get { return elements; }
		}
		//
		/// <summary>
		/// Gets the number of controls within frame
		/// </summary>
		public int ControlsNumber
		{
			get { return elements.Count; }
		}
		//
		/// <summary>
		/// Gets the array of sidespaces
		/// </summary>
		public int[] SideSpaces
		{
			get { return sidespace; }
		}
		//
		/// <summary>
		/// Gets or sets the Pen, used for frame drawing
		/// </summary>
		public Pen Pen
		{
			get { return penFrame; }
			set { penFrame = value; }
		}
		//
		/// <summary>
		/// Returns TRUE if a title string exists
		/// </summary>
		public bool HasTitle
		{
			get { return !string.IsNullOrEmpty(title); }
		}
		//
		/// <summary>
		/// Gets the title string
		/// </summary>
		public string Title
		{
			get { return title; }
		}
		//
		/// <summary>
		/// Gets or sets the alignment of title 
		/// </summary>
		public StringAlignment TitleAlignment
		{
			get { return alignment; }
			set { alignment = value; }
		}
		//
		/// <summary>
		/// Gets the title margin = space between frame top and text
		/// </summary>
		public int TitleSpace
		{
			get { return titlespace; }
		}
		//
		/// <summary>
		/// Gets or sets the description font
		/// </summary>
		public Font Font
		{
			get { return font; }
			set { font = value; }
		}
		//
		/// <summary>
		/// Gets or sets the title color
		/// </summary>
		public Color TitleColor
		{
			get { return clrTitle; }
			set { clrTitle = value; }
		}
		//
		//
		/// <summary>
		/// Draws a frame
		/// </summary>
		/// <param name="grfx">Graphics represents the area where to draw</param>
		public void Draw(Graphics grfx)
		{
			// draw frame
			Auxi_Drawing.CurvedFrame(grfx, rcFrame, penFrame, title, alignment, titlespace, font, clrTitle);
			// draw elements
			for( int i=0; i<elements.Count; i++ )
				elements[i].Draw(grfx);
		}
		//
		/// <summary>
		/// Introduces frame into mover array
		/// </summary>
		/// <param name="mover">Mover array, which should take frame and controls</param>
		/// <param name="iPos">Position in the mover array</param>
		public void IntoMover(Mover mover, int iPos)
		{
			// Accepts only positions from 0 to mover.Count inclusive, so appending at the end is
			// allowed. Any other position is silently ignored.
			if(iPos<0 || (mover.Count<iPos) ) return;
			// 1st: place frame(!)
			mover.Insert(iPos, this);
			// 2nd: place elements in reverse order
			for( int i=elements.Count-1; i>=0; i-- )
				elements[i].IntoMover(mover, iPos);
		}
		//
		/// <summary>
		/// Gets number of elements to be placed into Mover array (elements + 1 frame)
		/// </summary>
		public int PositionsInMover
		{
			get 
			{
				// Starts at 1 for the frame itself. Each element may take several positions.
				int n = 1;
				for( int i = elements.Count-1; i>=0; i-- )
					n += elements[i].PositionsInMover;
				return n;
			}
		}
		//
		// Defines borders around the element
		public override void DefineCover()
		{
			Rectangle rc = rcFrame;
			// The cover is 3 pixels larger on each side than the drawn frame, so the border line
			// itself can be grabbed.
			rc.Inflate(3, 3);
			cover = new Cover(rc, Resizing.None);
			cover.SetCursor(Cursors.Hand);	// displayed everywhere
		}
		//
		// Slides frame away; dx and dy passed in absolute numbers
		public override void Move(int dx, int dy)
		{
			// move the frame rectangle; the others are defined accordingly
			rcFrame.X += dx;
			// Only the rectangle is shifted here; it is not recalculated from the elements, which
			// are shifted by the same amount below.
			rcFrame.Y += dy;
			// slide the elements
			foreach( DependentFrameElement e in elements )
				e.Move(dx, dy);
		}
		//
		// Moves objects into selected direction
		public override bool MoveNode(int i, int dx, int dy, Point ptM, MouseButtons mb)
		{
			bool result = false;
			// slide the whole frame with its elements
			if( mb == MouseButtons.Left )
			{
				Move(dx, dy);
				result = true;
			}
			return result;
		}
		//
		// introduces object into registry
		public void IntoRegistry(RegistryKey regkey, string name)
		{
			// data are being stored within string arrays
			// sizes
			int half_arr;
			int i,j;
			// numerical values: 23
			string[] numvals = new string[23]{version.ToString(), id.ToString(),					// 0,1
				sidespace[0].ToString(), sidespace[1].ToString(),										// 2,3
				sidespace[2].ToString(), sidespace[3].ToString(),										// 4,5
				penFrame.Color.A.ToString(), penFrame.Color.R.ToString(),								// 6,7
				penFrame.Color.G.ToString(), penFrame.Color.B.ToString(), penFrame.Width.ToString(),	// 8,9,10
				((int)(penFrame.DashStyle)).ToString(),													// 11
				title, ((int)alignment).ToString(), titlespace.ToString(),								// 12,13,14
				font.Name, font.SizeInPoints.ToString(), ((int)(font.Style)).ToString(),		// 15,16,17
				clrTitle.A.ToString(), clrTitle.R.ToString(), clrTitle.G.ToString(),					// 18,19,20
				clrTitle.B.ToString(), elements.Count.ToString()										// 21,22
			};						
			// store data into registry
			regkey.SetValue(name, numvals, RegistryValueKind.MultiString);
			// array of codes: enumvals
			string[] enumvals = new string[2*elements.Count];
			half_arr = elements.Count;
			for( i = 0; i<elements.Count; i++)
			{
				enumvals[i] = ((int)elements[i].ElementType).ToString();
				// Visibilities are stored after all types, offset by the element count.
				enumvals[i+half_arr] = elements[i].Visible.ToString();
			}
			regkey.SetValue(name+"_Arrays", enumvals, RegistryValueKind.MultiString);
			// elements into registries
			for( j = 0; j<elements.Count; j++)
			{
				if( elements[j].ElementType == ElementType_DependentFrame.CommentedControl )
				{
					// The key suffix _ElemCC or _ElemFC plus the index must match the names built
					// in FromRegistry.
					elements[j].CommentedControl.IntoRegistry(regkey, name+"_ElemCC"+j.ToString());
				}
				else
				{
					elements[j].FramedControl.IntoRegistry(regkey, name+"_ElemFC"+j.ToString());
				}
			}
		}
		//
		// reads object's state from Registry
		public static DependentFrame FromRegistry(Form form, RegistryKey regkey, string name, Control[] ctrls)
		{
			string[] numvals = (string[])(regkey.GetValue(name));
			// The record is used only when the version is 605 and the stored element count equals
			// ctrls.Length. Controls are matched to stored elements by index, so the caller must
			// pass them in the order they were saved.
			if( numvals != null && numvals.Length>=23 &&
				Convert.ToInt32(numvals[0])==605 && ctrls.Length==Convert.ToInt32(numvals[22]) )
			{
				// data from arrays
				long id = Convert.ToInt64(numvals[1]);
				Pen pen = Auxi_Convert.ToPen(numvals, 6);
				int elmnum = Convert.ToInt32(numvals[22]);
				string[] enumvals = (string[])(regkey.GetValue(name+"_Arrays"));
				// Assumes the _Arrays value exists. A missing value leaves enumvals null.
				if( enumvals.Length != 2*elmnum ) return null;
				// list of elements
				List<DependentFrameElement> lElems = new List<DependentFrameElement>();
				for( int i=0; i<elmnum; i++ )
				{
					// The first half of the _Arrays value holds element types and the second half
					// holds visibilities. It mirrors the layout written by IntoRegistry, where
					// index i and i+count describe the same element.
					ElementType_DependentFrame el_frm = (ElementType_DependentFrame)Convert.ToInt32(enumvals[i]);
					bool vble = Convert.ToBoolean(enumvals[i + elmnum]);
					DependentFrameElement dfel = null;
					if( el_frm == ElementType_DependentFrame.CommentedControl )
					{
						CommentedControl cmtcl = CommentedControl.FromRegistry(form, regkey, name + "_ElemCC" + i.ToString(), ctrls[i]);
						if( cmtcl == null) return null;
						dfel = new DependentFrameElement(cmtcl);
					}
					else
					{
						// Any type other than CommentedControl is read as a FramedControl,
						// matching the else branch used when writing.
						FramedControl frmcl = FramedControl.FromRegistry(regkey, name + "_ElemFC" + i.ToString(), ctrls[i]);
						if( frmcl == null) return null;
						dfel = new DependentFrameElement(frmcl);
					}

					if( dfel != null )
					{
						dfel.ParentID = id;
						dfel.Visible = vble;
						lElems.Add(dfel);
					}
				}
				// new DependentFrame
				DependentFrame depfrm = new DependentFrame(form, lElems, 
					new int[4]{Convert.ToInt32(numvals[2]), Convert.ToInt32(numvals[3]),
						Convert.ToInt32(numvals[4]), Convert.ToInt32(numvals[5])},
					pen, numvals[12], (StringAlignment)Convert.ToInt32(numvals[13]), 
					Convert.ToInt32(numvals[14]), 
					Auxi_Convert.ToFont(numvals, 15), Auxi_Convert.ToColor(numvals, 18));
				// The constructor assigns a fresh UniqueID and stamps it on every element. Setting
				// ID afterwards restores the stored id and re-stamps the elements' ParentID.
				if( depfrm != null ) depfrm.ID = id;
				return depfrm;
			}
			return null;
		}
		//
		// writes data of the frame into a file stream
		public void IntoFile( BinaryWriter bw )
		{
			// first(!) a version number
			bw.Write(version);		// since 605
			// then id
			bw.Write(id);
			// store side spaces
			bw.Write(sidespace[0]);
			bw.Write(sidespace[1]);
			bw.Write(sidespace[2]);
			bw.Write(sidespace[3]);
			// framing pen
			Auxi_IO.Write_Pen(bw, penFrame);
			bw.Write(title);
			bw.Write((int)alignment);
			bw.Write(titlespace);
			Auxi_IO.Write_Font( bw, Font );
			Auxi_IO.Write_Color( bw, clrTitle );
			// number of controls
			bw.Write(elements.Count);
			// arrays of ElementTypes and of element visibilities
			for( int i=0; i<elements.Count; i++ ) bw.Write((int)(elements[i].ElementType));
			for( int i=0; i<elements.Count; i++ ) bw.Write(elements[i].Visible);
			// write controls
			for( int i=0; i<elements.Count; i++ )
			{
				if( elements[i].ElementType == ElementType_DependentFrame.CommentedControl )
					elements[i].CommentedControl.IntoFile(bw);
				else
					elements[i].FramedControl.IntoFile(bw);
			}
		}
		//
		// reads object from a file stream
		public static DependentFrame FromFile( Form form, BinaryReader br, Control[] ctrls)
		{
			// read version number to see what is relevant: 605
			int ver = br.ReadInt32();
			if( ver != 605) return null;
			// read id
			long id = br.ReadInt64();
			// read int arrays
			int[] sidespaces = new int[4]{br.ReadInt32(), br.ReadInt32(), // sidespace
				br.ReadInt32(), br.ReadInt32() };						//
			// frame pen
			Pen fgPen = Auxi_IO.Read_Pen(br);
			string title = br.ReadString();
			StringAlignment alignment = (StringAlignment)br.ReadInt32();
			int titlespace = br.ReadInt32();
			Font fnt = Auxi_IO.Read_Font(br);
			Color clr = Auxi_IO.Read_Color(br);
			int elemnum = br.ReadInt32();
			// The header has already been consumed when this check fails, so the reader is left
			// mid-record.
			if( ctrls.Length != elemnum ) return null;
			// read array of element types
			ElementType_DependentFrame[] arr_et = new ElementType_DependentFrame[elemnum];
			for( int i=0; i<elemnum; i++ )
				arr_et[i] = (ElementType_DependentFrame)br.ReadInt32();
			// read array of element visibilities
			bool[] arr_vis = new bool[elemnum];
			for( int i=0; i<elemnum; i++ )
				arr_vis[i] = br.ReadBoolean();
			// read elements from file
			List<DependentFrameElement> lElems = new List<DependentFrameElement>();
			for( int i=0; i<elemnum; i++ )
			{
				DependentFrameElement dfel = null;
				if( arr_et[i]	== ElementType_DependentFrame.CommentedControl )
				{
					CommentedControl cmtcl = CommentedControl.FromFile(form, br, ctrls[i]);
					if( cmtcl == null ) return null;
					dfel = new DependentFrameElement(cmtcl);
				}
				else
				{
					FramedControl frmdcl = FramedControl.FromFile(br, ctrls[i]);
					if( frmdcl == null ) return null;
					dfel = new DependentFrameElement(frmdcl);
				}
				if( dfel != null )
				{
					dfel.ParentID = id;
					dfel.Visible = arr_vis[i];
					lElems.Add(dfel);
				}
			}
			DependentFrame depfrm = new DependentFrame(form, lElems, sidespaces, fgPen, title, alignment, 
				titlespace, fnt, clr);
			// The stored id replaces the UniqueID given by the constructor and is propagated to
			// the elements.
			if( depfrm != null ) depfrm.ID = id;
			return depfrm;
		}
		//
		// restores object from data struct
		public static DependentFrame FromData(Form form, Control[] ctrls, DependentFrame_Data data)
		{
			DependentFrame df = null;
			if( ctrls.Length == data.ControlsNumber && data.Version == 605 )
			{
				List<DependentFrameElement> lElems = new List<DependentFrameElement>();
				for( int i=0; i<data.ControlsNumber; i++ )
				{
					DependentFrameElement dfel = null;
					if( data.Elements[i].ElementType == ElementType_DependentFrame.CommentedControl )
					{
						CommentedControl cmtcl = new CommentedControl(form, ctrls[i], data.Elements[i].CommentedControl);
						if( cmtcl == null ) return null;
						dfel = new DependentFrameElement(cmtcl);
					}
					else
					{
						FramedControl frmcl = new FramedControl(ctrls[i], data.Elements[i].FramedControl);
						if( frmcl == null ) return null;
						dfel = new DependentFrameElement( frmcl );
					}
					if( dfel != null )
					{
						// Element IDs and ParentIDs are taken from the data here, but the ID
						// setter on the frame below rewrites every ParentID to data.ID.
						dfel.ID = data.Elements[i].ID;
						dfel.ParentID = data.Elements[i].ParentID;
						dfel.Visible = data.Elements[i].Visible;
						lElems.Add(dfel);
					}
				}
				df = new DependentFrame(form, lElems, data.SideSpaces, data.Pen, data.Title,
					data.TitleAlignment, data.TitleSpace, data.Font, data.TitleColor);
				// Replaces the fresh UniqueID with the saved one, which keeps the frame's id
				// consistent with its elements.
				if( df != null ) df.ID = data.ID;
			}
			return df;
		}
	}
}
