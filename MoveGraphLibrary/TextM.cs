/*
 * Keeps a block of text on a form, with its top-left anchor, font, text color, optional sunken
 * frame and optional background fill. The box size is the measured text size plus fixed padding,
 * and that rectangle is both what Draw paints and the single, non-resizable cover area. A
 * left-button drag moves the whole block. The block can be saved to the registry as an array of
 * strings or to a binary stream, and read back the same way; both readers reject versions below
 * 605.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace MoveGraphLibrary
{
	// Class that represents text object for displaying in multimedia environment.
	public class  TextM : GraphicalObject
	{
		// Parent form.
		private Form formParent;

		// Left-top corner position.
		private Point ptLT;

		// Text body.
		private string text;

		// Sizes.
		private int nW;
		/// <summary>
		/// Padded box size in pixels, set by CalcSizes.
		/// </summary>
		private int nH;

		// Font descriptors.
		private Font font;
		private Color color;

		// Frame and background drawing flags.
		private bool bFrame;
		private bool bBackground;

		// Background color.
		private Color clrBack;

		// Version control.
		private int version = 605;										// Version control filed.

		// Size addings.
		private int wAdd = 6;
		/// <summary>
		/// Padding added to the measured text size; Draw uses a third of wAdd and half of hAdd as
		/// the text inset.
		/// </summary>
		private int hAdd = 4;


		// Constructors.
		public TextM(Form form, Point ptAnchor, string txt, Font fnt, Color clr, bool show_frame, bool show_background, Color back)
		{
			if (form == null)
			{
				MessageBox.Show("TextM cannot be organized in an undefined form", "TextM constructor");
			}

			id = Auxi_Common.UniqueID;

			formParent = form;

			ptLT = ptAnchor;

			// Null or empty text becomes "Undefined", so sizes are never measured for an empty
			// string.
			text = CheckedText(txt);

			CalcSizes(form, text, fnt);

			font = fnt;
			color = clr;

			bFrame = show_frame;
			bBackground = show_background;
			clrBack = back;
		}

		public TextM(Form form, Point ptAnchor, string txt, Font fnt, Color clr) : this(form, ptAnchor, txt, fnt, clr, true, true, SystemColors.Control) { }
		public TextM(Form form, Point ptAnchor, string txt, Font fnt) : this(form, ptAnchor, txt, fnt, form.ForeColor) { }
		public TextM(Form form, Point ptAnchor, string txt, Color clr) : this(form, ptAnchor, txt, form.Font, clr) { }
		public TextM(Form form, Point ptAnchor, string txt) : this(form, ptAnchor, txt, form.Font, form.ForeColor) { }


		// Check input text.
		private static string CheckedText(string txt)
		{
			if (string.IsNullOrEmpty(txt))
			{
				return "Undefined";
			}
			return txt;
		}

		// Calculate object sizes.
		private void CalcSizes(Form form, string txt, Font fnt)
		{
			SizeF size = Auxi_Geometry.MeasureString(form, txt, fnt);
			// Convert.ToInt32 rounds to the nearest integer, so a measured width of 40.6 gives 41
			// + 6 = 47 pixels.
			nW = Convert.ToInt32(size.Width) + wAdd;
			nH = Convert.ToInt32(size.Height) + hAdd;
		}


		// Copy TextM object from another TextM, anchored in another point.
		public static TextM Copy(Form form, Point ptAnchor, TextM src)
		{
			// The five-argument constructor turns on both the frame and the background and uses
			// the Control color, so the three lines after it copy the source's real settings.
			TextM txt = new TextM(form, ptAnchor, string.Copy(src.Text), src.Font, src.Color);
			txt.ShowFrame = src.ShowFrame;
			txt.ShowBackground = src.ShowBackground;
			txt.BackColor = src.BackColor;

			return txt;
		}
		// Copy visualization parameters.
		public void CopyView(TextM src)
		{
			font = src.Font;
			color = src.Color;

			bFrame = src.ShowFrame;
			bBackground = src.ShowBackground;
			clrBack = src.BackColor;

			// The new font gives the text a new size.
			CalcSizes(formParent, text, font);
			// Redefine covering area.
			DefineCover();
		}

		// Checking for two TextM objects for logical equality.
		public bool IsEqual(TextM textCompare)
		{
			// The anchor point is compared but the id and the size are not.
			if (text == textCompare.Text && ptLT == textCompare.Location && color == textCompare.Color && font == textCompare.Font && bFrame == textCompare.ShowFrame && bBackground == textCompare.ShowBackground && clrBack == textCompare.BackColor)
			{
				return true;
			}
			return false;
		}



		// Properties.
		public Form ParentForm
		{
			get { return formParent; }
			// A null form is ignored and the previous parent is kept.
			set { if (value != null) formParent = value; }
		}

		public Point Location
		{
			get
			{
				return ptLT;
			}
			set
			{
				ptLT = value;
				// Redefine covering area.
				DefineCover();
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				// Null or empty text is ignored, so the block keeps its old text and size.
				if (!string.IsNullOrEmpty(value))
				{
					text = value;
					CalcSizes(formParent, text, font);
					// Redefine covering area.
					DefineCover();
				}
			}
		}

		public SizeF SizeF
		{
			get
			{
				return (new SizeF(nW, nH));
			}
		}


		public int Width
		{
			get
			{
				return nW;
			}
		}

		public int Height
		{
			get
			{
				return nH;
			}
		}


		public Font Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
				CalcSizes(formParent, text, font);
				// Redefine covering area.
				DefineCover();
			}
		}

		public Color Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}


		public bool ShowFrame
		{
			get
			{
				return bFrame;
			}
			set
			{
				bFrame = value;
			}
		}

		public bool ShowBackground
		{
			get
			{
				return bBackground;
			}
			set
			{
				bBackground = value;
			}
		}

		public Color BackColor
		{
			get
			{
				return clrBack;
			}
			set
			{
				clrBack = value;
			}
		}


		// Rectangle area covered by object.
		public Rectangle Area
		{
			get
			{
				return (new Rectangle(ptLT.X, ptLT.Y, nW, nH));
			}
		}



		// Draw text.
		public void Draw(Graphics grfx)
		{
			// Draw background.
			if (bBackground)
			{
				using (SolidBrush brush = new SolidBrush(clrBack))
					grfx.FillRectangle(brush, Area);
			}

			// Draw frame.
			if (bFrame)
			{
				ControlPaint.DrawBorder3D(grfx, Area, Border3DStyle.Sunken);
			}

			// Draw text itself.
			Auxi_Drawing.DrawText(grfx, text, font, 0.0, color, new Point(ptLT.X + wAdd/3, ptLT.Y + hAdd/2), TextBasis.NW);
		}

		// Defining of covering area.
		public override void DefineCover()
		{
			// The whole rectangle is one cover area with Resizing.None, so it can only be moved,
			// never resized.
			cover = new Cover(Area, Resizing.None);
		}

		// Object movement.
		public override void Move(int cx, int cy)
		{
			ptLT += (new Size(cx, cy));
		}

		// Moving graphical node of object.
		public override bool MoveNode(int i, int dx, int dy, Point ptMouse, MouseButtons catcher)
		{
			bool result = false;

			// Only the left button moves the block. Any other button leaves it in place and
			// returns false.
			if (catcher == MouseButtons.Left)
			{
				// Move whole object.
				Move(dx, dy);
				result = true;
			}

			return result;
		}



		// Registration.
		public void IntoRegistry(RegistryKey regkey, string name)
		{
			// Eighteen strings in a fixed order: version, id, X, Y, text, font (3), text color
			// ARGB (4), frame, background, back color ARGB (4). FromRegistry reads them by these
			// indexes.
			regkey.SetValue(name, new string[] {
				version.ToString(),
				id.ToString(),
				(ptLT.X).ToString(),
				(ptLT.Y).ToString(),
				Text,
				Font.Name,
				Font.SizeInPoints.ToString(),
				((int)Font.Style).ToString(),
				(Color.A).ToString(),
				(Color.R).ToString(),
				(Color.G).ToString(),
				(Color.B).ToString(),
				ShowFrame.ToString(),
				ShowBackground.ToString(),
				(BackColor.A).ToString(),
				(BackColor.R).ToString(),
				(BackColor.G).ToString(),
				(BackColor.B).ToString()
			}, RegistryValueKind.MultiString);
		}

		public static TextM FromRegistry(Form form, RegistryKey regkey, string name)
		{
			string[] strs = (string[])regkey.GetValue(name);

			// An array shorter than 18, a version below 605, a missing value or a null form all
			// give null.
			if (form != null && strs != null && strs.Length >= 18 && Convert.ToInt32(strs[0]) >= 605)
			{
				TextM txt = new TextM(
					form,
					Auxi_Convert.ToPoint(strs, 2),
					strs[4],
					Auxi_Convert.ToFont(strs, 5),
					Auxi_Convert.ToColor(strs, 8),
					Convert.ToBoolean(strs[12]),
					Convert.ToBoolean(strs[13]),
					Auxi_Convert.ToColor(strs, 14)
				);

				if (txt != null)
				{
					// The stored id replaces the new UniqueID that the constructor assigned.
					txt.ID = Convert.ToInt64(strs[1]);
				}
				return txt;
			}
			return null;
		}



		// File input-output.
		public void IntoFile(BinaryWriter bw)
		{
			// The write order must match the read order in FromFile exactly.
			bw.Write(version);
			bw.Write(id);

			Auxi_IO.Write_Point(bw, ptLT);
			bw.Write(text);
			Auxi_IO.Write_Font(bw, Font);
			Auxi_IO.Write_Color(bw, Color);
			bw.Write(ShowFrame);
			bw.Write(ShowBackground);
			Auxi_IO.Write_Color(bw, BackColor);
		}

		public static TextM FromFile(Form form, BinaryReader br)
		{
			int ver = br.ReadInt32();

			// When a record is rejected here, only the version integer has been read from the
			// stream.
			if (form == null || ver < 605)
			{
				return null;
			}

			long id_ = br.ReadInt64();

			// C# evaluates arguments from left to right, so the stream is read in the same order
			// IntoFile wrote it.
			TextM txt = new TextM(
				form,
				Auxi_IO.Read_Point(br),
				br.ReadString(),
				Auxi_IO.Read_Font(br),
				Auxi_IO.Read_Color(br),
                br.ReadBoolean(),
				br.ReadBoolean(),
				Auxi_IO.Read_Color(br)
			);

			if (txt != null)
			{
				txt.ID = id_;
			}
			return txt;
		}

	}
}
