/*
 * Spacing values for laying out framed groups on forms, all derived from one block height such as
 * a text height. The top inset, the gaps between frames and the form margins equal that height,
 * and the bottom inset is half of it. The horizontal insets and the minimum gaps are fixed at 10
 * pixels.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace MoveGraphLibrary
{
  public class Spaces
    {
    public int Left_inFrame;
    public int Right_inFrame;
    public int Top_inFrame;
    public int Btm_inFrame;

    public int Left_inFrame10;
    public int Right_inFrame10;
    public int Top_inFrame10;
    public int Btm_inFrame10;

    public int Ver_betweenFrames;
    public int Hor_betweenFrames;
    public int HorMin;
    public int VerMin;

    public int FormSideSpace;
    public int FormTopSpace;
    public int FormBtmSpace;

    /// <summary>
    /// For example, a block height of 16 gives Top_inFrame 16, Btm_inFrame 8, and 16 for both frame
    /// gaps and for every form margin.
    /// </summary>
    public Spaces(int nH_block)
      {
      Left_inFrame = 10;
      Right_inFrame = 10;
      Top_inFrame = nH_block;
      Btm_inFrame = nH_block / 2;

      Left_inFrame10 = 1;
      Right_inFrame10 = 1;
      Top_inFrame10 = 1;
      Btm_inFrame10 = 1;

      Ver_betweenFrames = nH_block;
      Hor_betweenFrames = nH_block;
      HorMin            = 10;
      VerMin            = 10;

      FormSideSpace = Ver_betweenFrames;
      FormTopSpace  = Ver_betweenFrames;
      FormBtmSpace  = Ver_betweenFrames;

      }

    // The text height of the form's font sets the spaces.
    public Spaces(Form form)
      : this(Convert.ToInt32(Auxi_Geometry.MeasureString(form, "Ag").Height))
      {
      }
    }
}
