/*
 * Wraps a WinForms control in a rectangular frame that can be dragged and resized, and adds static
 * helpers that lay out controls and copy shared properties between them. ResizingAndRange reads
 * the control's MinimumSize and MaximumSize to decide which directions may resize and to fill the
 * size range that MoveNode checks before moving any border. DefineCover rebuilds the cover from
 * the control's bounds whenever a frame-affecting property changes, so the frame always follows
 * the control. Persistence writes and reads the same fields in a fixed order, to the registry as
 * 23 strings or to a binary stream, and the readers return null when the stored version is not
 * 605. Auxi_Controls places controls beside one another or in rows and columns, and copies size,
 * font and colors from the first control or from a given value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace MoveGraphLibrary
{
	#region FramedControl

	/// <summary>
	/// To provide a rectangular frame for a control.
	/// </summary>
	public class FramedControl: GraphicalObject
	{
		/// <summary>
		/// Written first by both savers; both readers compare it with the literal 605, so changing
		/// it alone makes earlier saved data unreadable.
		/// </summary>
		private int version = 605;

		private Control control;

		/// <summary>
		/// The Tag setter falls back to this two-space value for null or empty input.
		/// </summary>
		private string tag = "  ";

		/// <summary>
		/// The five-argument constructor and the setters keep nodesize at least framewidth and
		/// framewidth at least 2; the data constructor copies both values unchanged.
		/// </summary>
		private int     nodesize;
		private int     framewidth;

		private bool    bMovable;
		/// <summary>
		/// resize is the mode MoveNode uses; resizeByAnalysis is the most the control's size limits
		/// allow and caps resize in the constructor and the Resizing setter.
		/// </summary>
		private Resizing resize;
		private Resizing resizeByAnalysis;

		/// <summary>
		/// Floor applied to every bound in range, so neither side can be dragged below 16 pixels.
		/// </summary>
		private int     minsize = 16;
		/// <summary>
		/// Width and height limits that MoveNode checks before it moves any border.
		/// </summary>
		private RectRange range;

		#region creator

		/// <summary>
		/// Size limits go onto the control before ResizingAndRange reads them, and the Resizing
		/// setter then narrows data.Resizing to the analysed mode and builds the cover.
		/// </summary>
		public FramedControl( Control ctrl, FramedControl_Data data ): base()
		{
			id       = data.ID;
			idParent = data.ParentID;

			control = ctrl;
			control.Bounds = data.Bounds;
			control.MinimumSize = data.MinimumSize;
			control.MaximumSize = data.MaximumSize;
			
			framewidth = data.FrameWidth;
			nodesize   = data.NodeSize;
			
			bMovable = data.Movable;
			
			ResizingAndRange();
			Resizing = data.Resizing;

            tag        = data.Tag;
			control.Font       = data.Font;
			control.BackColor  = data.BackColor;
		}

        /// <summary>
        /// Main constructor; every shorter overload ends here.
        /// </summary>
        public FramedControl( Control ctrl, Resizing resizeForced, bool bMoveByFrame,
            int nodewidth, int frwidth ): base()
		{
            id = Auxi_Common.UniqueID;
			idParent = 0;

            control = ctrl;

			// For example, frwidth -1 gives a frame width of 2, and nodewidth 3 with frwidth 6
			// gives a node size of 6.
			framewidth = Math.Max( Math.Abs( frwidth ), 2 );
			nodesize = Math.Max( Math.Abs( nodewidth ), framewidth );
			
			bMovable = bMoveByFrame;

			ResizingAndRange();

			// A forced mode is accepted in full only when both dimensions may change. For a
			// width-only control, a forced None stays None and any other forced value becomes WE.
			// A fixed-size control always ends as None.
			switch ( resizeByAnalysis ) 
			{
			case Resizing.Any:
				resize = resizeForced;
				break;
			case Resizing.NS:
			case Resizing.WE:
				resize = ( resizeForced == Resizing.None ) ?
					resizeForced : resizeByAnalysis;
				break;
			case Resizing.None:
				resize = resizeByAnalysis;
				break;
            }
            // The cover is built last, once resize has its final value.
            DefineCover();
        }

        /// <summary>
        /// Omitted arguments default to movable true, node size 9, frame width 6 and Resizing.Any,
        /// which the switch narrows to what the control's limits allow.
        /// </summary>
        public FramedControl( Control ctrl, Resizing resizeForced, 
            int nodewidth, int frwidth ) : 
            this( ctrl, resizeForced, true, nodewidth, frwidth ) 
        { }

        public FramedControl( Control ctrl, Resizing resizeForced, bool bMoveByInner ) : 
            this( ctrl, resizeForced, bMoveByInner, 9, 6 ) 
        { }

        public FramedControl( Control ctrl, Resizing resizeForced ) : this( ctrl, resizeForced, true, 9, 6 ) { }

        public FramedControl( Control ctrl, bool bMoveByFrame, 
            int nodewidth, int frwidth ) : 
            this( ctrl, Resizing.Any, bMoveByFrame, nodewidth, frwidth ) 
        { }

        public FramedControl( Control ctrl, int nodewidth, int frwidth ) : 
            this( ctrl, Resizing.Any, true, nodewidth, frwidth ) { }

        public FramedControl( Control ctrl, bool bMoveByInner ) : this( ctrl, Resizing.Any, bMoveByInner, 9, 6 ) { }

        public FramedControl( Control ctrl ) : this( ctrl, Resizing.Any, true, 9, 6 ) { }

		#endregion creator

		#region values for checking
		/// <summary>
		/// Equal minimum and maximum in a dimension, including both zero, makes that dimension
		/// fixed. Example: Min (50,20) and Max (200,20) give WE with a range of 50..200 by 20..20.
		/// </summary>
		public void ResizingAndRange()
		{
			int minW = control.MinimumSize.Width;
			int maxW = control.MaximumSize.Width;
			int minH = control.MinimumSize.Height;
			int maxH = control.MaximumSize.Height;

			if ( minW == maxW )
			{
				if ( minH == maxH ) // fixed size control
				{
					resizeByAnalysis = Resizing.None;
					
					// A fixed control's range is pinned to its current size, raised to 16 if
					// smaller.
					int w = Math.Max( minsize, control.Width );
					int h = Math.Max( minsize, control.Height );
					range = new RectRange( w, w, h, h );
					return;
				}

                int width = Math.Max( minsize, minW );
                int minHeight = Math.Max( minsize, minH );
                // maxH is raised to at least minHeight so the range is never inverted; Min height
                // 10 with Max height 16 becomes 16..16, so the mode drops to None.
                maxH = Math.Max( minHeight, maxH );

                resizeByAnalysis = minHeight < maxH ? Resizing.NS : Resizing.None;
                range = new RectRange( width, width, minHeight, maxH );
            }
            else
            {
                minW = Math.Max( minsize, minW );
                maxW = Math.Max( minW, maxW );

                if ( minH == maxH ) // width resizable
                {
                    int v = Math.Max( minsize, minH );

                    resizeByAnalysis = minW < maxW ? Resizing.WE : Resizing.None;
                    range = new RectRange( minW, maxW, v, v );
                    return;
                }

                // Flooring can collapse a dimension, for example widths 5..10 become 16..16, so
                // both dimensions are tested again below.
                minH = Math.Max( minsize, minH );
                maxH = Math.Max( minH, maxH );

                resizeByAnalysis = minW != maxW ? ( minH == maxH ? Resizing.WE : Resizing.Any ) :
                    ( minH != maxH ? Resizing.NS : Resizing.None );
                range = new RectRange( minW, maxW, minH, maxH );
            }

        }
        #endregion values for checking

		#region properties
		public int Version { get { return version; } }

		public Control Control	{ get { return control; } }

		public Font Font
		{
			get { return control.Font; }
			// Changing the font rebuilds the cover; BackColor below does not.
			set 
			{ 
				control.Font = value; 
                DefineCover();
			}			

		}

		public Color BackColor
		{
			get { return control.BackColor; }
			set { control.BackColor = value; }
		}

        public int NodeSize
        {
            get { return nodesize; }
            // The absolute value is taken and raised to at least the frame width before the cover
            // is rebuilt.
            set { nodesize = Math.Max( Math.Abs( value ), framewidth ); DefineCover(); }
        }

        /// <summary>
        /// Another name for NodeSize.
        /// </summary>
        public int Radius
        {
            get { return NodeSize; }
            set { NodeSize = value; }
        }

        public int FrameWidth
        {
            get { return framewidth; }
            set 
            { 
                // Any value below 2 in absolute terms becomes 2.
                framewidth = Math.Max( 2, Math.Abs( value ) ); 
                DefineCover();
              }
        }

        public bool Movable
        {
            get { return bMovable; }
            set { bMovable = value; DefineCover(); }
        }

        public Resizing Resizing
        {
            get { return resize; }
            set 
            {
                // Same narrowing as in the constructor. With resizeByAnalysis NS, setting WE or
                // Any gives NS, and setting None gives None.
                switch ( resizeByAnalysis )
                {
                case Resizing.Any:
                    resize = value;
                    break;
                case Resizing.NS:
                case Resizing.WE:
                    if ( value == Resizing.None )
                        resize = Resizing.None;
                    else
                        resize = resizeByAnalysis;
                    break;
                case Resizing.None:
                    resize = Resizing.None;
                    break;
                }
                DefineCover();
            }
        }

		/// <summary>
		/// The outer edges are the control's edges pushed out by framewidth. For a control at
		/// (100,50) sized 80x30 with frame width 6, this gives (94,44), with Width 92 and Height
		/// 42.
		/// </summary>
		public Point Location
		{
			get 
			{
                return new Point( control.Left - framewidth, control.Top - framewidth );
			}
		}

		public int Left
		{
			get { return control.Left - framewidth; }
		}

		public int Right
		{
			get { return control.Right + framewidth; }
		}

		public int Top
		{
			get { return control.Top - framewidth; }
		}

		public int Bottom
		{
			get { return control.Bottom + framewidth; }
		}

		public int Width
		{
			get { return control.Width + 2 * framewidth; }
		}

		public int Height
		{
			get { return control.Height + 2 * framewidth; }
		}

        /// <summary>
        /// These are the inner bounds, the control's own rectangle without the frame.
        /// </summary>
        public Rectangle RectAround
        {
            get { return control.Bounds ; }
        }

        public String Tag
        {
            get { return tag; }
            set
            {
                if ( !String.IsNullOrEmpty( value ) )
                    tag = value;
                else
                    tag = "  ";
            }
        }

		#endregion properties

		#region frame

		// GraphicalObject.cover -> Cover
		public override void DefineCover()
		{
			// The cover uses the control's inner edges, with Right-1 and Bottom-1 as the last
			// pixel inside, plus the current mode, movability, node size and frame width.
			cover = new Cover( control.Left, control.Right - 1, 
                control.Top, control.Bottom - 1, resize, 
                bMovable, nodesize, framewidth );

            // Only indexes 0 through 7 are set, which MoveNode treats as border nodes; node 8 is
            // left as the Cover built it.
            for ( int i = 0; i < 8; i++ )
                cover.SetNodeClearance( i, true );

		}
		#endregion

		#region GraphicalObject
		/// <summary>
		/// Only the control moves. Every frame position is computed from its bounds, and the cover
		/// is not rebuilt here.
		/// </summary>
		public override void Move( int dx, int dy )
		{
			control.Left += dx;
			control.Top += dy;
		}

		/// <summary>
		/// Nodes run clockwise from the top-left corner: 0 top-left, 1 top, 2 top-right, 3 right, 4
		/// bottom-right, 5 bottom, 6 bottom-left, 7 left, and 8 moves the whole control. The result
		/// is true only when some border moved, so a move through node 8 returns false. Any button
		/// other than the left does nothing.
		/// </summary>
		public override bool MoveNode( int i, int dx, int dy, Point ptM, MouseButtons mb )
		{
            bool res = false;

			if ( mb != MouseButtons.Left ) return res;

			int h, v;
			switch ( resize )
			{
			case Resizing.Any:
				switch ( i )
				{
				// Each axis is checked on its own, so a corner drag can still move one border when
				// the other would leave the range. Example: height 30, range 20..100, dy 15 gives
				// 15, so the top stays.
				case 0:
					v = control.Height - dy;
					if ( range.MinHeight <= v && v <= range.MaxHeight )
					{
						MoveBorder_Top( dy );
						res = true;
					}

					h = control.Width - dx;
					if ( range.MinWidth <= h && h <= range.MaxWidth )
					{
						MoveBorder_Left( dx );
						res = true;
					}
					break;
				case 1:
					v = control.Height - dy;
					if ( range.MinHeight <= v && v <= range.MaxHeight )
					{
						MoveBorder_Top( dy );
						res = true;
					}
					break;
				case 2:
					v = control.Height - dy;
					if ( range.MinHeight <= v && v <= range.MaxHeight )
					{
						MoveBorder_Top( dy );
						res = true;
					}

					h = control.Width + dx;
					if ( range.MinWidth <= h && h <= range.MaxWidth )
					{
						MoveBorder_Right( dx );
						res = true;
					}
					break;
				case 3:
					h = control.Width + dx;
					if ( range.MinWidth <= h && h <= range.MaxWidth )
					{
						MoveBorder_Right( dx );
						res = true;
					}
					break;
				case 4:
					v = control.Height + dy;
					if ( range.MinHeight <= v && v <= range.MaxHeight )
					{
						MoveBorder_Bottom( dy );
						res = true;
					}

					h = control.Width + dx;
					if ( range.MinWidth <= h && h <= range.MaxWidth )
					{
						MoveBorder_Right( dx );
						res = true;
					}
					break;
				case 5:
					v = control.Height + dy;
					if ( range.MinHeight <= v && v <= range.MaxHeight )
					{
						MoveBorder_Bottom( dy );
						res = true;
					}
					break;
				case 6:
					v = control.Height + dy;
					if ( range.MinHeight <= v && v <= range.MaxHeight )
					{
						MoveBorder_Bottom( dy );
						res = true;
					}

					h = control.Width - dx;
					if ( range.MinWidth <= h && h <= range.MaxWidth )
					{
						MoveBorder_Left( dx );
						res = true;
					}
					break;
				case 7:
					h = control.Width - dx;
					if ( range.MinWidth <= h && h <= range.MaxWidth )
					{
						MoveBorder_Left( dx );
						res = true;
					}
					break;
				case 8:
					Move( dx, dy );
					break;
				}
				break;
			// Top corners act as the top edge and bottom corners as the bottom edge; nodes 3 and 7
			// do nothing.
			case Resizing.NS:
				switch ( i )
				{
				case 0:
				case 1:
				case 2:
					v = control.Height - dy;
					if ( range.MinHeight <= v && v <= range.MaxHeight )
					{
						MoveBorder_Top( dy );
						res = true;
					}
					break;
				case 4:
				case 5:
				case 6:
					v = control.Height + dy;
					if ( range.MinHeight <= v && v <= range.MaxHeight )
					{
						MoveBorder_Bottom( dy );
						res = true;
					}
					break;
				case 8:
					Move( dx, dy );
					break;
				}
				break;
			// Left corners act as the left edge and right corners as the right edge; nodes 1 and 5
			// do nothing.
			case Resizing.WE:
				switch ( i )
				{
				case 0:
				case 6:
				case 7:
					h = control.Width - dx;
					if ( range.MinWidth <= h && h <= range.MaxWidth )
					{
						MoveBorder_Left( dx );
						res = true;
					}
					break;
				case 2:
				case 3:
				case 4:
					h = control.Width + dx;
					if ( range.MinWidth <= h && h <= range.MaxWidth )
					{
						MoveBorder_Right( dx );
						res = true;
					}
					break;
				case 8:
					Move( dx, dy );
					break;
				}
				break;
			// With no resizing, any node moves the whole control.
			case Resizing.None:
				Move( dx, dy );
				break;
			}

            return res;
		}
		#endregion

		#region controlling impelemtation
		/// <summary>
		/// Top and height change by the same dy, so the bottom stays put: Top 50 with height 30 and
		/// dy 5 gives Top 55 with height 25, and the bottom stays at 80.
		/// </summary>
		private void MoveBorder_Top( int dy )
		{
			control.Top = control.Top + dy;
			control.Height = control.Height - dy;
		}

		private void MoveBorder_Bottom( int dy )
		{
			control.Height = control.Height + dy;
		}

		/// <summary>
		/// Same as the top edge: the right edge stays fixed while the left edge moves.
		/// </summary>
		private void MoveBorder_Left( int dx )
		{
			control.Left = control.Left + dx;
			control.Width = control.Width - dx;
		}

		private void MoveBorder_Right( int dx )
		{
			control.Width = control.Width + dx;
		}

		#endregion

		#region io
		/// <summary>
		/// Layout: 0 version, 1 id, 2-5 bounds, 6-9 minimum and maximum size, 10 mode, 11 movable,
		/// 12 node size, 13 frame width, 14 parent id, 15 tag, 16-18 font, 19-22 ARGB color.
		/// FromRegistry reads by these indexes.
		/// </summary>
		public void IntoRegistry(RegistryKey regkey,String name)
		{
			String[] items = new String[ 23 ];

			items[ 0 ] = version.ToString();
			items[ 1 ] = id.ToString();

			items[ 2 ] = control.Left.ToString();
			items[ 3 ] = control.Top.ToString();
			items[ 4 ] = control.Width.ToString();
			items[ 5 ] = control.Height.ToString();

			items[ 6 ] = control.MinimumSize.Width.ToString();
			items[ 7 ] = control.MinimumSize.Height.ToString();
			items[ 8 ] = control.MaximumSize.Width.ToString();
			items[ 9 ] = control.MaximumSize.Height.ToString();			

			items[ 10 ] = ((int)resize).ToString();
			items[ 11 ] = bMovable.ToString();
			items[ 12 ] = nodesize.ToString();
			items[ 13 ] = framewidth.ToString();
			items[ 14 ] = idParent.ToString();
			items[ 15 ] = tag;
			
			items[ 16 ] = control.Font.Name;
			items[ 17 ] = control.Font.SizeInPoints.ToString();
			items[ 18 ] = ((int)control.Font.Style).ToString();

			items[ 19 ] = control.BackColor.A.ToString();
			items[ 20 ] = control.BackColor.R.ToString();
			items[ 21 ] = control.BackColor.G.ToString();
			items[ 22 ] = control.BackColor.B.ToString();

			regkey.SetValue( name, items, RegistryValueKind.MultiString ); 
		}

		/// <summary>
		/// Returns null when the value is missing, has fewer than 23 items, or has another version.
		/// </summary>
		public static FramedControl FromRegistry( RegistryKey regkey, String name,	Control ctrl )
		{
			String[] items = ( String[] )regkey.GetValue( name );
			if ( items == null || items.Length < 23 ) return null;
			if ( Convert.ToInt32( items[ 0 ] ) != 605 ) return null;

			// Size limits go onto ctrl before construction so that the analysis sees them; the
			// saved mode, node size and frame width then pass through the constructor's narrowing
			// and floors again.
			ctrl.Bounds = Auxi_Convert.ToRectangle( items, 2 );
			ctrl.MinimumSize = Auxi_Convert.ToSize( items, 6 );
			ctrl.MaximumSize = Auxi_Convert.ToSize( items, 8 );

			Resizing resize = ( Resizing )Convert.ToInt32( items[ 10 ] );
			bool bMovable = Convert.ToBoolean( items[ 11 ] ); ;
			int nodesize = Convert.ToInt32( items[ 12 ] ); ;
			int framewidth = Convert.ToInt32( items[ 13 ] ); ;

			FramedControl f = new FramedControl( ctrl, resize, bMovable,	nodesize, framewidth );

            if ( f != null )
			{
				// The saved identifiers are applied after construction, since the constructor
				// assigns its own id.
				f.ID = System.Convert.ToInt64( items[ 1 ] );
				f.ParentID = Convert.ToInt64( items[ 14 ] );
				f.Tag = items[ 15 ];

				f.Font = Auxi_Convert.ToFont( items, 16 );			
				f.BackColor = Auxi_Convert.ToColor( items, 19 );
			}
			return f;
		}
		/// <summary>
		/// Field order must match FromFile exactly, since the stream carries no names or lengths.
		/// </summary>
		public void IntoFile( BinaryWriter bw )
		{
			bw.Write( version );
			bw.Write( id );

			Auxi_IO.Write_Rectangle( bw, control.Bounds );
			Auxi_IO.Write_Size( bw, control.MinimumSize );
			Auxi_IO.Write_Size( bw, control.MaximumSize );

			bw.Write( ( int ) resize );
			bw.Write( bMovable );
			bw.Write( nodesize );
			bw.Write( framewidth );
			bw.Write( idParent );
			bw.Write( tag );
			
			Auxi_IO.Write_Font( bw, control.Font );
			Auxi_IO.Write_Color( bw, control.BackColor );
		}

		public static FramedControl FromFile( BinaryReader br, Control ctrl )
		{
			int ver = br.ReadInt32();
			// On a version mismatch, only the version integer has been consumed from the stream.
			if ( ver != 605 ) return null;
			
			long id = br.ReadInt64();

			ctrl.Bounds = Auxi_IO.Read_Rectangle( br );
			ctrl.MinimumSize = Auxi_IO.Read_Size( br );
			ctrl.MaximumSize = Auxi_IO.Read_Size( br );

			Resizing resize = ( Resizing ) br.ReadInt32();
			bool bMovable = br.ReadBoolean();
			int nodesize = br.ReadInt32();
			int framewidth = br.ReadInt32();

			// Construction reads nothing from the stream, so the remaining reads continue in the
			// order IntoFile wrote them.
			FramedControl f = new FramedControl( ctrl, resize, bMovable, nodesize, framewidth );
			
			long idParent = br.ReadInt64();
			string tag = br.ReadString();

			Font font = Auxi_IO.Read_Font( br );
			Color c = Auxi_IO.Read_Color( br );

			if ( f != null )
			{
				f.ID = id;
				f.ParentID = idParent;
				f.Tag = tag;

				f.Font = font;
				f.BackColor = c;

			}
			return f;
		}

		#endregion
	}
	#endregion

	#region Auxi_Controls
	public static class Auxi_Controls
	{
		#region location
		/// <summary>
		/// Places ctrlMove beside ctrlSample, separated by space. N puts it above and S below, both
		/// aligned on the left edge. W puts it to the left, aligned on the top edge. Any other side
		/// puts it to the right, also aligned on the top. Example: a sample at (10,10) sized 50x20
		/// with space 5 and side S gives (10,35).
		/// </summary>
		public static void EvenControls( Control ctrlSample, Control ctrlMove, Side side, int space )
		{
			Rectangle rect = ctrlSample.Bounds;
			Point ptNew;
			switch ( side )
			{
			case Side.N:
				ptNew = new Point( rect.Left, rect.Top - ( space + ctrlMove.Height ) );
				break;
			default:
				ptNew = new Point( rect.Right + space, rect.Top );
				break;
			case Side.S:
				ptNew = new Point( rect.Left, rect.Bottom + space );
				break;
			case Side.W:
				ptNew = new Point( rect.Left - ( space + ctrlMove.Width ), rect.Top );
				break;
			}
			ctrlMove.Location = ptNew;
		}

		/// <summary>
		/// Each control is placed against the one before it, so the first stays where it is; with
		/// fewer than two controls nothing moves.
		/// </summary>
		public static void EvenControls( Control [] ctrls, Side side, int space )
		{
			for ( int i = 0; i < ctrls.Length - 1; i++ )
				EvenControls( ctrls[ i ], ctrls[ i + 1 ], side, space );
		}

		public static void EvenControls( List< Control > ctrls, Side side, int space )
		{

			for ( int i = 0; i < ctrls.Count - 1; i++ )
				EvenControls( ctrls[ i ], ctrls[ i + 1 ], side, space );
		}
		/// <summary>
		/// The first element is placed against the sample, then the chain follows; the array needs
		/// at least one element.
		/// </summary>
		public static void EvenControls( Control ctrlSample, Control [] ctrls, Side side, int space )
		{

			EvenControls( ctrlSample, ctrls[ 0 ], side, space );
			EvenControls( ctrls, side, space );
		}
		public static void EvenControls( Control ctrlSample, List< Control > ctrls, Side side, int space )
		{
			EvenControls( ctrlSample, ctrls[ 0 ], side, space );
			EvenControls( ctrls, side, space );
		}

		/// <summary>
		/// ctrls[0] stays fixed. With nColumns 3, items 1 and 2 go to the right of the previous
		/// item, item 3 goes below item 0, and item 4 goes right of item 3. A zero or negative
		/// count is turned into at least 1.
		/// </summary>
		public static void ControlsByRows( Control [] ctrls, int nColumns, int spaceHor, int spaceVer )
		{
			nColumns = Math.Max( 1, Math.Abs( nColumns ) );
			int i, j;
			for ( i = 1; i < ctrls.Length; i++ )
			{
				j = i % nColumns;
				if ( j > 0 )  // same row
					EvenControls( ctrls[ i - 1 ], ctrls[ i ], Side.E, spaceHor );
				else		// new row
					EvenControls(ctrls[ i - nColumns ], ctrls[ i ], Side.S, spaceVer ); 
			}
		}

		public static void ControlsByRows( List< Control > ctrls, int nColumns, int spaceHor, int spaceVer )
		{
			nColumns = Math.Max( 1, Math.Abs( nColumns ) );
			int i, j;
			for ( i = 1; i < ctrls.Count; i++ )
			{
				j = i % nColumns;
				if ( j > 0 )  // same row
					EvenControls( ctrls[ i - 1 ], ctrls[ i ], Side.E, spaceHor );
				else		// new row
					EvenControls( ctrls[ i - nColumns ], ctrls[ i ], Side.S, spaceVer ); 
			}
		}

		/// <summary>
		/// Column-wise mirror: with nRows 2, item 1 goes below item 0, item 2 goes right of item 0,
		/// and item 3 goes below item 2.
		/// </summary>
		public static void ControlsByColumns( Control [] ctrls, int nRows, int spaceHor, int spaceVer )
		{
			nRows = Math.Max( 1, Math.Abs( nRows ) );
			int i, j;
			for ( i = 1; i < ctrls.Length; i++ )
			{
				j = i % nRows;
				if ( j > 0 )  // same column
					EvenControls( ctrls[ i - 1 ], ctrls[ i ], Side.S, spaceVer );
				else		// new column
					EvenControls( ctrls[ i - nRows ], ctrls[ i ], Side.E, spaceHor ); 
			}
		}

		public static void ControlsByColumns( List< Control > ctrls, int nRows, int spaceHor, int spaceVer )
		{
			nRows = Math.Max( 1, Math.Abs( nRows ) );
			int i, j;
			for ( i = 1; i < ctrls.Count; i++ )
			{
				j = i % nRows;
				if ( j > 0 )  // same column
					EvenControls( ctrls[ i - 1 ], ctrls[ i ], Side.S, spaceVer );
				else		// new column
					EvenControls( ctrls[ i - nRows ], ctrls[ i ], Side.E, spaceHor ); 
			}
		}
		#endregion

		#region differnt properties
		/// <summary>
		/// Every control gets the first control's size; an empty collection throws when element 0
		/// is read.
		/// </summary>
		public static void SameSize( Control[] ctrls )
		{
			Size sz = ctrls[ 0 ].Size;
			for ( int i = 1; i < ctrls.Length; i++ )
				ctrls[ i ].Size = sz;
		}

		public static void SameSize( List< Control > ctrls )
		{
			Size sz = ctrls[ 0 ].Size;
			for ( int i = 1; i < ctrls.Count; i++ )
				ctrls[ i ].Size = sz;
		}

		public static void SameSize( Control[] ctrls, Size size )
		{
			for ( int i = 0; i < ctrls.Length; i++ )
				ctrls[ i ].Size = size;
		}

		public static void SameSize( List< Control > ctrls, Size size )
		{
			for ( int i = 0; i < ctrls.Count; i++ )
				ctrls[ i ].Size = size;
		}

		/// <summary>
		/// The same Font instance is assigned to every control in the collection.
		/// </summary>
		public static void SameFont( Control[] ctrls )
		{
			Font f = ctrls[ 0 ].Font;
			for ( int i = 1; i < ctrls.Length; i++ )
				ctrls[ i ].Font = f;
		}

		public static void SameFont( List< Control > ctrls )
		{
			Font f = ctrls[ 0 ].Font;
			for ( int i = 1; i < ctrls.Count; i++ )
				ctrls[ i ].Font = f;
		}

		public static void SameFont( Control[] ctrls, Font font )
		{
			for ( int i = 0; i < ctrls.Length; i++ )
				ctrls[ i ].Font = font;
		}

		public static void SameFont( List< Control > ctrls, Font font )
		{
			for ( int i = 0; i < ctrls.Count; i++ )
				ctrls[ i ].Font = font;
		}

		/// <summary>
		/// Copies the first control's ForeColor to the rest; the overloads with a color set every
		/// element, including the first.
		/// </summary>
		public static void SameForeColor( Control[] ctrls )
		{
			Color clr = ctrls[ 0 ].ForeColor;
			for ( int i = 1; i < ctrls.Length; i++ )
				ctrls[ i ].ForeColor = clr;
		}

		public static void SameForeColor( List< Control > ctrls )
		{
			Color clr = ctrls[ 0 ].ForeColor;
			for ( int i = 1; i < ctrls.Count; i++ )
				ctrls[ i ].ForeColor = clr;
		}

		public static void SameForeColor( Control[] ctrls, Color clr )
		{
			for ( int i = 0; i < ctrls.Length; i++ )
				ctrls[ i ].ForeColor = clr;
		}

		public static void SameForeColor( List< Control > ctrls, Color clr )
		{
			for ( int i = 0; i < ctrls.Count; i++ )
				ctrls[ i ].ForeColor = clr;
		}

		/// <summary>
		/// Copies the first control's BackColor to the rest; the overloads with a color set every
		/// element.
		/// </summary>
		public static void SameBackColor( Control[] ctrls )
		{
			Color clr = ctrls[ 0 ].BackColor;
			for ( int i = 1; i < ctrls.Length; i++ )
				ctrls[ i ].BackColor = clr;
		}

		public static void SameBackColor( List< Control > ctrls )
		{
			Color clr = ctrls[ 0 ].BackColor;
			for ( int i = 1; i < ctrls.Count; i++ )
				ctrls[ i ].BackColor = clr;
		}

		public static void SameBackColor( Control[] ctrls, Color clr )
		{
			for ( int i = 0; i < ctrls.Length; i++ )
				ctrls[ i ].BackColor = clr;
		}

		public static void SameBackColor( List< Control > ctrls, Color clr )
		{
			for ( int i = 0; i < ctrls.Count; i++ )
				ctrls[ i ].BackColor = clr;
		}
		#endregion
	}
	#endregion
}
