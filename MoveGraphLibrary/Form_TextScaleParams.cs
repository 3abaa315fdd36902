/*
 * Implements a Windows Forms dialog that edits a TextScale's settings: whether its line, ticks and
 * texts are shown, their colours, font and tick length, the comments attached to it, and where and
 * at what angle its texts sit. InitParams must run after construction: it binds the scale and the
 * owner's renew callback, fills the controls from the scale and sets bSourceDeclared, which the
 * sample and position code wait for. Each edit is written straight into the scale and then Changed
 * is raised; comment edits also invoke the owner's callback. DefaultView builds three Group
 * frames, each given a callback that places the controls inside it, and RenewMover registers them
 * with the Mover so they can be dragged. The frame layout is written to the current user's
 * registry when the form closes and read back in the constructor.
 */
namespace MoveGraphLibrary
{
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Stored = MoveGraphLibrary.Properties.Resources;

public class Form_TextScaleParams : Form
  {
  /// <summary>
  /// Subkey name appended after the application name; SaveInfoToRegistry and RestoreFromRegistry
  /// build the same path from it.
  /// </summary>
  private const string strAddRegKey = "Form_TextScaleParams";
  /// <summary>
  /// Name of the multi-string registry value that holds the saved layout array.
  /// </summary>
  private const string nameSizes = "Sizes";

  /// <summary>
  /// Written as element 0 of the saved array; RestoreFromRegistry compares the stored number with
  /// thresholds before applying anything.
  /// </summary>
  private int version = 508;

  /// <summary>
  /// Raised after each edit this form writes into the scale.
  /// </summary>
  public event EventHandler Changed;

  /// <summary>
  /// Null until InitParams; OnFormClosing, OnPaint and the edit handlers all read it.
  /// </summary>
  private TextScale scale;
  /// <summary>
  /// Owner's callback, invoked after comment edits; when it is null the whole comments group is
  /// disabled.
  /// </summary>
  private Delegate_NoParams RenewParentMover;

  /// <summary>
  /// Client point of the last mouse release; OnContextMenuChanged opens the menu there.
  /// </summary>
  private Point ptMouse_Up;

  private Mover mover;
  private Group groupChecks;
  private Group groupComments;
  private Group groupPosition;
  private SpottedTextSample spottedSample;

  /// <summary>
  /// Check-box labels painted in OnPaint; the index order 0, 1, 2 matches checkTexts, checkLine,
  /// checkTicks and the measured sizes in sizefStrsChecks.
  /// </summary>
  private string[] strsChecks = new string[] { "Texts", "Line", "Ticks" };

  /// <summary>
  /// Offsets from the top-left corner of groupChecks, computed once in the constructor;
  /// ChecksGroupMoveResize adds them to the frame's current corner.
  /// </summary>
  private int dxChecks;
  private int dxBtns;
  private int dxFlipBtn;
  private int dyBtnRow_0;
  private int dyCheck_0;
  private int dyNextRow;
  private int dy_posint;

  /// <summary>
  /// Default width and height of the groupChecks frame.
  /// </summary>
  private int nW_Checks;
  private int nH_Checks;

  private SizeF[] sizefStrsChecks;
  private Spaces spaces;

  /// <summary>
  /// Two thirds of the designer list width; DefaultView multiplies it by 3/2, e.g. 200 * 2 / 3 =
  /// 133, and 133 * 3 / 2 = 199.
  /// </summary>
  private int minWidth_listComments;

  /// <summary>
  /// Font and colour given to newly added comments; selecting a comment in the list overwrites both
  /// with that comment's values.
  /// </summary>
  private Font fontComment;
  private Color clrComment;
  
  /// <summary>
  /// Set by InitParams; until then CreateSpottedSample and PositionGroupMoveResize do nothing, so
  /// the constructor's DefaultView call never reads the still-null scale.
  /// </summary>
  private bool bSourceDeclared;
  /// <summary>
  /// Set as the last step of InitParams; ItemCheck_listTexts ignores check changes until then.
  /// </summary>
  private bool bAfterInit;

  /// <summary>
  /// Container owning the tool tip and context menu; released in Dispose.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private PositiveIntTextBox posintTicksLen;
  private CheckBox checkTicks;
  private Button btnLineClr;
  private CheckBox checkLine;
  private Button btnFlipVerTicks;
  private Button btnFlipHorTicks;
  private Button btnTextsFont;
  private Button btnTextsClr;
  private CheckBox checkTexts;
  private Button btnFlipDrawingDirHor;
  private Button btnFlipDrawingDirVer;
  private Button btnCommentClr;
  private Button btnCommentFont;
  private TextBox textNewComment;
  private Button btnAdd;
  private Button btnModify;
  private ListView listComments;
  private ColumnHeader columnHeader1;
  private Button btnDelete;
  private Button buttonLogo;
  private ToolTip toolTip1;
  private Button btnBasicView;
  private ContextMenuStrip menuOnEmpty;
  private ToolStripMenuItem miFormDefaultView;

  //------------------------------------------------------------------------
  public Form_TextScaleParams( Font fnt )
    {
    // Must come first, because the following lines read the sizes of the designer controls.
    InitializeComponent();

    mover = new Mover( this );
    mover.Clipping = Clipping.Safe;

    // The font is set before measuring, so label sizes, Spaces and all derived offsets follow it;
    // RestoreFromRegistry also compares the stored font with this one.
    if( fnt != null )
      this.Font = fnt;

    fontComment = this.Font;
    clrComment = this.ForeColor;

    sizefStrsChecks = Auxi_Geometry.MeasureStrings( this, strsChecks );
    // Spaces is built from the height of the first measured label, so all gaps scale with the
    // font.
    spaces = new Spaces( Convert.ToInt32( sizefStrsChecks[0].Height ) );

    minWidth_listComments = listComments.Width * 2 / 3;

    dxChecks = spaces.Left_inFrame;
    // Button column starts after the check box, half a gap, the widest of the three labels and one
    // more gap; e.g. Left_inFrame 10, check 18, HorMin 8, widest label 40 gives 10 + 18 + 4 + 40 +
    // 8 = 80.
    dxBtns   = dxChecks + checkTexts.Width + spaces.HorMin / 2
             + Convert.ToInt32( Math.Max( Math.Max(
                 sizefStrsChecks[0].Width, sizefStrsChecks[1].Width ),
                                          sizefStrsChecks[2].Width ) )
             + spaces.HorMin;
           
    // The ticks flip button sits one gap to the right of the tick length box.
    dxFlipBtn   = dxBtns + posintTicksLen.Width + spaces.HorMin;
    dyBtnRow_0  = spaces.Top_inFrame;
    // Centres the first check box on the first button row; with a 28-pixel button and 17-pixel
    // check box, 28 / 2 - 17 / 2 = 14 - 8 = 6 below the row top.
    dyCheck_0   = dyBtnRow_0 + btnTextsClr.Height / 2 - checkTexts.Height / 2;
    // Row pitch: one button height plus the minimal vertical gap.
    dyNextRow   = btnTextsClr.Height + spaces.VerMin;
    // Centres the length box on the third row's flip button; with 28 and 22 pixels this is two row
    // pitches plus 14 - 11 = 3.
    dy_posint   = dyBtnRow_0 + 2 * dyNextRow + btnFlipVerTicks.Height / 2
                - posintTicksLen.Height / 2;

    // The button area is the wider of three buttons side by side (colour, font, flip) or the
    // length box, a gap and the flip button; with 28-pixel buttons, 84 against 46 + HorMin + 28.
    nW_Checks = dxBtns + Math.Max( 3 * btnTextsClr.Width,
                  posintTicksLen.Width + spaces.HorMin + btnFlipVerTicks.Width )
                + spaces.Right_inFrame;
    // Three button rows separated by two minimal gaps, plus the frame's top and bottom margins.
    nH_Checks = spaces.Top_inFrame + 3 * btnTextsClr.Height
              + 2 * spaces.VerMin + spaces.Btm_inFrame;

    // DefaultView must run first, because the restore assigns RectAround of the groups it creates;
    // when nothing usable is stored, the default layout stays.
    DefaultView();
    RestoreFromRegistry();
    }
  //------------------------------------------------------------------------
  private void OnFormClosing( object sender, FormClosingEventArgs e )
    {
    // Clears the scale's back reference to this form and then saves the layout; this needs
    // InitParams to have bound the scale.
    scale.ParamsForm = null;
    SaveInfoToRegistry();
    }
  //------------------------------------------------------------------------
  private void DefaultView()
    {
    // Resets the basic-view button to the corner; the checks frame is placed just to its right.
    btnBasicView.Location = new Point( 1, 1 );

    // Default comments frame: wide enough for the list (3/2 of minWidth_listComments) plus the
    // button column, and five button heights plus two gaps tall.
    int nW_Comments = spaces.Left_inFrame + minWidth_listComments * 3 / 2
                    + spaces.HorMin + btnDelete.Width + spaces.Right_inFrame;
    int nH_Comments = spaces.Top_inFrame + 5 * btnDelete.Height
                    + 2 * spaces.VerMin + spaces.Btm_inFrame;

    Rectangle rectGroupChecks = new Rectangle(
                                          btnBasicView.Right + spaces.Hor_betweenFrames,
                                          spaces.FormTopSpace, nW_Checks, nH_Checks );

    // The position frame runs from the form's side margin to the right edge of the checks frame,
    // directly below it, with a fixed height of 120.
    Rectangle rectGroupPosition = new Rectangle(
                                          spaces.FormSideSpace,
                                          rectGroupChecks.Bottom
                                              + spaces.Ver_betweenFrames,
                                          rectGroupChecks.Right
                                              - spaces.FormSideSpace, 120 );

    Rectangle rectGroupComments = new Rectangle(
                                          rectGroupChecks.Right
                                              + spaces.Hor_betweenFrames,
                                          rectGroupChecks.Top,
                                          nW_Comments, nH_Comments );

    // Only the checks frame gets a null range and no title.
    groupChecks = new Group( this, rectGroupChecks, null,
                             new Delegate_NoParams( ChecksGroupMoveResize ) );

    groupPosition = new Group( this, rectGroupPosition,
                               new RectRange( 100, 600, 100, 600 ),
                               "Position",
                               new Delegate_NoParams( PositionGroupMoveResize ) );

    // The comments frame's range arguments derive from its default size: 2/3 and 3 times its
    // width, and 1 and 3 times its height.
    groupComments = new Group( this, rectGroupComments, new RectRange(
                  nW_Comments * 2 / 3, nW_Comments * 3, nH_Comments, nH_Comments * 3 ),
                  "Comments",
                  new Delegate_NoParams( CommentsGroupMoveResize ) );

    // Calling the three callbacks places the controls inside the new frames; the position callback
    // stays idle until InitParams has run.
    ChecksGroupMoveResize();
    PositionGroupMoveResize();
    CommentsGroupMoveResize();

    // Client area ends one side margin right of the comments frame and one bottom margin below the
    // position frame.
    ClientSize = new Size( groupComments.Right + spaces.FormSideSpace,
                           groupPosition.Bottom + spaces.FormBtmSpace );
    }
  //------------------------------------------------------------------------
  private void RenewMover()
    {
    // Rebuilds the mover list; the final order is btnBasicView, spottedSample, groupChecks,
    // groupComments, groupPosition, because both Insert calls put their object at index 0.
    mover.Clear();

    mover.Add( groupChecks );
    mover.Add( groupComments );
    mover.Add( groupPosition );

    mover.Insert( 0, spottedSample );

    mover.Insert( 0, btnBasicView );
    }
  //------------------------------------------------------------------------
  private void ChecksGroupMoveResize()
    {
    Rectangle rectGroup = groupChecks.RectAround;

    // Local copy shadows the field: the field offset plus the frame's current left edge.
    int dxChecks = rectGroup.Left + this.dxChecks;
    checkTexts.Location = new Point( dxChecks, rectGroup.Top + dyCheck_0 );
    checkLine.Location = new Point( dxChecks, checkTexts.Top + dyNextRow );
    checkTicks.Location = new Point( dxChecks, checkLine.Top + dyNextRow );

    int dxBtns = rectGroup.Left + this.dxBtns;
    btnTextsClr.Location = new Point( dxBtns, rectGroup.Top + dyBtnRow_0 );
    btnTextsFont.Location = new Point( btnTextsClr.Right, btnTextsClr.Top );
    // Both direction-flip buttons share one spot; FlipButtonsSelection shows only the one matching
    // the line direction.
    btnFlipDrawingDirHor.Location = btnFlipDrawingDirVer.Location
                                  = new Point( btnTextsFont.Right,
                                               btnTextsFont.Top );

    btnLineClr.Location = new Point( dxBtns, rectGroup.Top + dyBtnRow_0 + dyNextRow );
    // Same shared spot for the two ticks flip buttons, on the third row.
    btnFlipHorTicks.Location = btnFlipVerTicks.Location
        = new Point( rectGroup.Left + dxFlipBtn,
                     rectGroup.Top + dyBtnRow_0 + 2 * dyNextRow );

    posintTicksLen.Location = new Point( dxBtns, rectGroup.Top + dy_posint );
    // Repaints at once so the controls follow the frame while it is dragged.
    this.Update();
    }
  //------------------------------------------------------------------------
  private void CommentsGroupMoveResize()
    {
    Rectangle rectGroup = groupComments.RectAround;

    // Button column aligned to the frame's right edge: Delete, colour and font stacked from the
    // top, Add at the bottom and Modify above it.
    int dxButtons = rectGroup.Right - ( btnDelete.Width + spaces.Right_inFrame );

    btnDelete.Location = new Point( dxButtons, rectGroup.Top + spaces.Top_inFrame );
    btnCommentClr.Location = new Point( dxButtons, btnDelete.Bottom );
    btnCommentFont.Location = new Point( dxButtons, btnCommentClr.Bottom );

    btnAdd.Location = new Point( dxButtons,
      rectGroup.Bottom - ( btnAdd.Height + spaces.Btm_inFrame ) );

    btnModify.Location = new Point( dxButtons,
                    btnAdd.Top - ( btnModify.Height + spaces.VerMin ) );

    int dxLeft = rectGroup.X + spaces.Left_inFrame;

    // The list fills the area left of the buttons, from the frame's top margin down to one gap
    // above Modify.
    listComments.Bounds = new Rectangle( dxLeft, rectGroup.Y + spaces.Top_inFrame,
                                         dxButtons - spaces.HorMin - dxLeft,
                                         btnModify.Top - spaces.VerMin
                                           - ( rectGroup.Y + spaces.Top_inFrame ) );

    // The single column leaves room for a vertical scroll bar plus 4 pixels.
    listComments.Columns[0].Width = listComments.Width -
          ( SystemInformation.VerticalScrollBarWidth + 4 );

    // The new-comment box spans from the top of Modify to the bottom of Add, under the list and
    // with its width.
    textNewComment.Bounds = new Rectangle( dxLeft, btnModify.Top,
                                           listComments.Width, btnAdd.Bottom
                                           - btnModify.Top );
    this.Update();
    }
  //------------------------------------------------------------------------
  private void PositionGroupMoveResize()
    {
    if( bSourceDeclared )
      {
      // The sample is moved to the frame middle plus the scale's stored shifts, keeping its basis
      // and angle; e.g. middle (300, 200) with shifts (-20, 15) gives (280, 215).
      Point pt = Auxi_Geometry.Middle( groupPosition.RectAround );
      Point ptSample = new Point( pt.X + scale.TextsBasisXshift,
                                  pt.Y + scale.TextsBasisYshift );

      spottedSample.Relocate( ptSample, spottedSample.TextBasis,
        spottedSample.Angle_Degree );
      }
    }
  //------------------------------------------------------------------------
  public void InitParams( TextScale scaleIn, string strTitle,
    Delegate_NoParams moverRenew )
    {
    // Order matters: the scale and callback are stored before anything reads them, and
    // bSourceDeclared is set before the sample is created and positioned.
    scale = scaleIn;
    this.Text = strTitle;

    RenewParentMover = moverRenew;
    bSourceDeclared = true;

    // This first call settles which buttons of each pair are shown; EnableTicksPart and
    // EnableTextsPart call it again once the check boxes hold the scale's values.
    FlipButtonsSelection();

    checkLine.Checked = scale.ShowLine;
    checkTicks.Checked = scale.ShowTicks;
    posintTicksLen.Text = scale.TicksLen.ToString();
    EnableTicksPart();

    checkTexts.Checked = scale.ShowTexts;
    EnableTextsPart();

    FillCommentsList();
    CommentButtonsView();

    // The sample must exist before PositionGroupMoveResize moves it and before RenewMover
    // registers it.
    CreateSpottedSample();
    PositionGroupMoveResize();

    toolTip1.SetToolTip( btnLineClr, Auxi_Convert.ClrToStr( scale.LineColor,
                                                            ColorStr.IN_ROWS ) );
    toolTip1.SetToolTip( btnTextsClr, Auxi_Convert.ClrToStr( scale.TextsColor,
                                                             ColorStr.IN_ROWS ) );
    toolTip1.SetToolTip( btnTextsFont, Auxi_Convert.FontInDetails( scale.Font ) );
    toolTip1.SetToolTip( btnCommentClr, Auxi_Convert.ClrToStr( clrComment,
                                                               ColorStr.IN_ROWS ) );
    toolTip1.SetToolTip( btnCommentFont, Auxi_Convert.FontInDetails( fontComment ) );
    toolTip1.SetToolTip( buttonLogo, Auxi_Common.LogoText );

    scaleIn.ParamsForm = this;
    // Runs after CommentButtonsView, so disabling for a missing callback or immutable comments
    // takes effect last.
    ViewByMoverStatus();
    ViewByImmutableParams();

    RenewMover();
    // From here on, list check changes are written into the scale.
    bAfterInit = true;
    }
  //------------------------------------------------------------------------
  private void CreateSpottedSample()
    {
    if( bSourceDeclared )
      {
      // Replaces the previous sample on every call, placed at the position frame middle plus the
      // scale's shifts, with the scale's basis and angle.
      Point pt = Auxi_Geometry.Middle( groupPosition.RectAround );

      spottedSample = new SpottedTextSample( this,
                                       pt + new Size( scale.TextsBasisXshift,
                                                      scale.TextsBasisYshift ),
                                       scale.TextsBasis, "Sample",
                                       new Font( "Courier", 12 ), scale.TextsAngle,
                                       Color.Black );
      }
    }
  //------------------------------------------------------------------------
  private void MoverRenewAttempt()
    {
    if( RenewParentMover != null )
      RenewParentMover();
    }
  //------------------------------------------------------------------------
  private void ViewByMoverStatus()
    {
    // The comments group is disabled whenever no owner callback was supplied.
    if( RenewParentMover == null )
      DisableGroupComments();
    }
  //------------------------------------------------------------------------
  private void ViewByImmutableParams()
    {
    // Bit test: any scale whose ImmutableParams include the Comments flag gets a read-only
    // comments group.
    if( ( scale.ImmutableParams & Immutable.Comments ) != 0 )
      DisableGroupComments();
    }
  //------------------------------------------------------------------------
  private void DisableGroupComments()
    {
    listComments.Enabled = false;
    textNewComment.Enabled = false;
    btnDelete.Enabled = false;
    btnCommentClr.Enabled = false;
    btnCommentFont.Enabled = false;
    btnModify.Enabled = false;
    btnAdd.Enabled = false;
    }
  //------------------------------------------------------------------------
  // what to do if sender is changed
  //------------------------------------------------------------------------
  public void RefreshView()
    {
    // Called by the owner when the scale changed elsewhere; it repeats the fill sequence of
    // InitParams without rebinding, then rebuilds the sample and mover through RedrawSketch.
    checkLine.Checked = scale.ShowLine;
    checkTicks.Checked = scale.ShowTicks;
    posintTicksLen.Text = scale.TicksLen.ToString();
    EnableTicksPart();

    checkTexts.Checked = scale.ShowTexts;
    EnableTextsPart();

    FillCommentsList();
    CommentButtonsView();

    ViewByMoverStatus();
    ViewByImmutableParams();

    RedrawSketch();
    }
  //------------------------------------------------------------------------
  private void FlipButtonsSelection()
    {
    // Line direction decides which button of each pair is visible; the check boxes then may
    // disable the visible one, e.g. a vertical line with ticks unchecked shows btnFlipHorTicks,
    // disabled.
    if( scale.LineDirection == LineDir.Hor )
      {
      btnFlipVerTicks.Enabled = true;
      btnFlipVerTicks.Show();
      btnFlipHorTicks.Enabled = false;
      btnFlipHorTicks.Hide();

      btnFlipDrawingDirHor.Enabled = true;
      btnFlipDrawingDirHor.Show();
      btnFlipDrawingDirVer.Enabled = false;
      btnFlipDrawingDirVer.Hide();
      }
    else
      {
      btnFlipVerTicks.Enabled = false;
      btnFlipVerTicks.Hide();
      btnFlipHorTicks.Enabled = true;
      btnFlipHorTicks.Show();

      btnFlipDrawingDirHor.Enabled = false;
      btnFlipDrawingDirHor.Hide();
      btnFlipDrawingDirVer.Enabled = true;
      btnFlipDrawingDirVer.Show();
      }

    if( !checkTicks.Checked )
      {
      btnFlipVerTicks.Enabled = false;
      btnFlipHorTicks.Enabled = false;
      }

    if( !checkTexts.Checked )
      {
      btnFlipDrawingDirHor.Enabled = false;
      btnFlipDrawingDirVer.Enabled = false;
      }
    }
  //------------------------------------------------------------------------
  private void EnableTicksPart()
    {
    // The length box follows the ticks check box; FlipButtonsSelection then enables or disables
    // the ticks flip button too.
    posintTicksLen.Enabled = checkTicks.Checked;
    FlipButtonsSelection();
    }
  //------------------------------------------------------------------------
  private void EnableTextsPart()
    {
    btnTextsClr.Enabled = checkTexts.Checked;
    btnTextsFont.Enabled = checkTexts.Checked;
    FlipButtonsSelection();
    }
  //------------------------------------------------------------------------
  private void FillCommentsList()
    {
    // The list is rebuilt from scale.Comments in order, so list index i always matches
    // scale.Comments[i], which the selection and check handlers rely on.
    listComments.Items.Clear();

    string[] strsItem;
    ListViewItem item;

    foreach( CommentToRect comment in scale.Comments )
      {
      // Line breaks become spaces so each comment fits one list row.
      strsItem = new string[1] { comment.Text.Replace( "\r\n", " " ) };
      item = new ListViewItem( strsItem );
      item.Checked = comment.Visible;
      listComments.Items.Add( item );
      }
    }
  //------------------------------------------------------------------------
  private void CommentButtonsView()
    {
    // Modify, Delete and the comment colour and font buttons are enabled only while a comment is
    // selected.
    bool viewComponent = listComments.Items.Count > 0
                     && listComments.SelectedIndices.Count > 0;

    btnModify.Enabled = viewComponent;
    btnDelete.Enabled = viewComponent;
    btnCommentClr.Enabled = viewComponent;
    btnCommentFont.Enabled = viewComponent;
    }
  //------------------------------------------------------------------------
  public void RedrawSketch()
    {
    FlipButtonsSelection();

    // A new sample is built from the scale, so the mover must be refilled to hold it instead of
    // the old one.
    CreateSpottedSample();
    RenewMover();
    this.Invalidate();
    }
  //------------------------------------------------------------------------
  private void OnPaint( Object sender, PaintEventArgs e)
    {
    Graphics g = e.Graphics;
    groupChecks.Draw( g );

    // Each label is drawn to the east of its check box, half a minimal gap away.
    Auxi_Drawing.DrawTextToControl( g, checkTexts,
                              Side.E, spaces.HorMin / 2, strsChecks[0],
                              this.Font, this.ForeColor );

    Auxi_Drawing.DrawTextToControl( g, checkLine,
                              Side.E, spaces.HorMin / 2, strsChecks[1],
                              this.Font, this.ForeColor );

    Auxi_Drawing.DrawTextToControl( g, checkTicks,
                              Side.E, spaces.HorMin / 2, strsChecks[2],
                              this.Font, this.ForeColor );

    groupComments.Draw( g );

    // параметры положения текстов
    groupPosition.Draw( g );
    
    // схема текущего положения текстов
    Pen penSketch = new Pen( scale.LineColor );

    int dLen;
    // The sketch line is half the position frame's width (horizontal) or height (vertical),
    // centred; e.g. width 300 gives dLen 150, from middle.X - 75 to middle.X + 75.
    Rectangle rectSketchArea = groupPosition.RectAround;
    Point ptMiddle_LineRect = Auxi_Geometry.Middle( rectSketchArea );

    Point ptStart, ptEnd;
    if( scale.LineDirection == LineDir.Hor )
      {
      dLen = rectSketchArea.Width / 2;
      ptStart = new Point( ptMiddle_LineRect.X - ( dLen / 2 ), ptMiddle_LineRect.Y );
      ptEnd = new Point( ptMiddle_LineRect.X + ( dLen / 2 ), ptMiddle_LineRect.Y );
      }
    else
      {
      dLen = ( rectSketchArea.Height / 2 );
      ptStart = new Point( ptMiddle_LineRect.X, ptMiddle_LineRect.Y - ( dLen / 2 ) );
      ptEnd = new Point( ptMiddle_LineRect.X, ptMiddle_LineRect.Y + ( dLen / 2 ) );
      }

    g.DrawLine( penSketch, ptStart, ptEnd );

    // curr location of the given point of line
    Auxi_Drawing.FillEllipse( g, Auxi_Geometry.Middle( ptStart, ptEnd ),
                              2, Color.Blue );

    // схема ticks, соотнесенный со схемой положения текстов
    if( scale.ShowTicks && scale.TicksLen > 0 )
      {
      if( scale.LineDirection == LineDir.Hor )
        {
        // Ticks on side N get a negative length, so they point up from both line ends; e.g.
        // TicksLen 8 draws from y - 8 to the end point.
        int hgtTicks = ( scale.TicksSide == Side.N ) ?
                       ( -scale.TicksLen ) : scale.TicksLen;

        g.DrawLine( penSketch,
                    new Point( ptStart.X, ptStart.Y + hgtTicks ), ptStart );

        g.DrawLine( penSketch, new Point( ptEnd.X,
                    ptEnd.Y + hgtTicks ), ptEnd );
        }
      else
        {
        // For a vertical line, side N gives a negative x offset, so the ticks point left.
        int wdtTicks = ( scale.TicksSide == Side.N ) ?
                       ( -scale.TicksLen ) : scale.TicksLen;

        g.DrawLine( penSketch,
                    new Point( ptStart.X + wdtTicks, ptStart.Y ), ptStart );

        g.DrawLine( penSketch,
                    new Point( ptEnd.X + wdtTicks, ptEnd.Y ), ptEnd );
        }
      }
    // The pen is created on every paint, so it is disposed here.
    penSketch.Dispose();

    // Drawn last, so the sample sits on top of the sketch.
    spottedSample.Draw( g );
    }
  //------------------------------------------------------------------------
  private void OnMouseDown( Object sender, MouseEventArgs mea )
    {
    Point mp = mea.Location;

    // A left press on the sample confines the cursor to the position frame; a press on other
    // caught objects only starts the drag.
    if( mover.Catch( mp, mea.Button, true ) )
      {
      int k = mover.CaughtObject;

      if( mea.Button == MouseButtons.Left )
        {
        if( mover[k].Source is SpottedTextSample )
          {
          Cursor.Clip = this.RectangleToScreen( groupPosition.RectAround );

          int iSample = mover.CaughtNode;
          // Caught node numbers below the count of TextBasis names are cast to TextBasis; higher
          // nodes skip the repositioning.
          if( iSample < Enum.GetNames( typeof( TextBasis ) ).Length )
            {
            Point ptMiddle_LineRect = Auxi_Geometry.Middle( groupPosition.RectAround );
            spottedSample.TextBasis = ( TextBasis )iSample;
            // The offset is the press point minus the frame middle; e.g. node 2 pressed at (310,
            // 190) with middle (300, 200) gives (TextBasis)2 and offsets (10, -10).
            scale.TextsPositioning( ( TextBasis )iSample, mp.X - ptMiddle_LineRect.X,
              mp.Y - ptMiddle_LineRect.Y );

            if( Changed != null )
              Changed( this, new EventArgs() );

            this.Invalidate();
            }
          }
        }
      else if( mea.Button == MouseButtons.Right )
        {
        if( mover[k].Source is SpottedTextSample )
          Cursor.Clip = this.RectangleToScreen( groupPosition.RectAround );
        }
      }

    // Clearing the menu on each press means it appears only when OnMouseUp sets it again.
    this.ContextMenuStrip = null;
    }
  //------------------------------------------------------------------------
  private void OnMouseUp( Object sender, MouseEventArgs mea )
    {
    // Stored for OnContextMenuChanged, and the cursor clip set on press is lifted for any button.
    ptMouse_Up = mea.Location;
    Cursor.Clip = Rectangle.Empty;
    if( mea.Button == MouseButtons.Left )
      mover.Release();
    else if( mea.Button == MouseButtons.Right )
      {
      // When Release returns false after a right click, assigning the menu raises
      // ContextMenuStripChanged, and OnContextMenuChanged opens it.
      if( !mover.Release() )
        this.ContextMenuStrip = menuOnEmpty;
      }
    }
  //------------------------------------------------------------------------
  private void OnMouseMove( Object sender, MouseEventArgs mea )
    {
    Point mp = mea.Location;
    // Only when Move returns true is the scale touched; frame drags just repaint.
    if( mover.Move( mp ) )
      {
      int k = mover.CaughtObject;

      if( mover[k].Source is SpottedTextSample )
        {
        if( mea.Button == MouseButtons.Left )
          {
          Point ptMiddle_LineRect
              = Auxi_Geometry.Middle( groupPosition.RectAround );

          // Left drag stores the sample anchor relative to the frame middle, which is what
          // PositionGroupMoveResize adds back.
          scale.TextsBasisXshift =
                    spottedSample.AnchorPoint.X - ptMiddle_LineRect.X;
          scale.TextsBasisYshift =
                    spottedSample.AnchorPoint.Y - ptMiddle_LineRect.Y;
          }
        else if( mea.Button == MouseButtons.Right )
          scale.TextsAngle_Radian = spottedSample.Angle;

        if( Changed != null )
          Changed( this, new EventArgs() );
        }

      this.Invalidate();
      }
    }
  //------------------------------------------------------------------------
  private void OnContextMenuChanged( Object sender, EventArgs e )
    {
    // Fires on any change of ContextMenuStrip, including the reset to null in OnMouseDown, hence
    // the null check.
    if( this.ContextMenuStrip != null )
      ContextMenuStrip.Show( this.PointToScreen( ptMouse_Up ) );
    }
  //------------------------------------------------------------------------
  private void Click_miRestoreFormDefaultView( Object sender, EventArgs e )
    {
    FormBasicView();
    }
  //------------------------------------------------------------------------
  private void Click_btnBasicView( Object sender, EventArgs e )
    {
    FormBasicView();
    }
  //------------------------------------------------------------------------
  private void FormBasicView()
    {
    // DefaultView creates new Group objects, so the mover has to be refilled with them.
    DefaultView();
    RenewMover();
    this.Invalidate();
    }
  //------------------------------------------------------------------------
  private void DisappearanceWarning()
    {
    MessageBox.Show( "You can't delete the only visible part of the scale.\r\n" +
      "To make the scale invisible, use the tuning form of the main area.",
      "An attempt to erase the scale", MessageBoxButtons.OK, MessageBoxIcon.Warning );
    }
  //------------------------------------------------------------------------
  private void MouseClick_checkLine( Object sender, MouseEventArgs e)
    {
    // MouseClick arrives after the box toggled, so Checked already holds the new state; if both
    // other parts are hidden, the box is rechecked and the warning shown.
    if( checkTicks.Checked || checkTexts.Checked )
      {
      scale.ShowLine = ( ( CheckBox )sender ).Checked;
      if( Changed != null )
        Changed( this, new EventArgs() );
      }
    else
      {
      ( ( CheckBox )sender ).Checked = true;
      DisappearanceWarning();
      }
    }
  //------------------------------------------------------------------------
  private void MouseClick_checkTicks( Object sender, MouseEventArgs e )
    {
    // Same rule for ticks: it may be hidden only while the line or texts stay shown.
    if( checkLine.Checked || checkTexts.Checked )
      {
      scale.ShowTicks = ( ( CheckBox )sender ).Checked;
      EnableTicksPart();
      this.Invalidate();

      if( Changed != null )
        Changed( this, new EventArgs() );
      }
    else
      {
      ( ( CheckBox )sender ).Checked = true;
      DisappearanceWarning();
      }
    }
  //------------------------------------------------------------------------
  private void Click_LineClr( Object sender, EventArgs e )
    {
    ColorDialog dialog = new ColorDialog();
    dialog.Color = scale.LineColor;
    // The scale and tool tip change only when the dialog returns OK.
    if( dialog.ShowDialog() == DialogResult.OK )
      {
      scale.LineColor = dialog.Color;
      toolTip1.SetToolTip( btnLineClr, Auxi_Convert.ClrToStr( scale.LineColor,
                                                              ColorStr.IN_ROWS ) );
      if( Changed != null )
        Changed( this, new EventArgs() );

      this.Invalidate();
      }
    }
  //------------------------------------------------------------------------
  private void TextChanged_numericTicksLen( Object sender, EventArgs e )
    {
    string strPosint = ( ( PositiveIntTextBox )sender ).Text;
    int iArg = 0;
    // An empty box counts as 0. Text outside the Int32 range keeps the current length.
    if( !string.IsNullOrEmpty( strPosint ) && !Int32.TryParse( strPosint, out iArg ) )
      iArg = scale.TicksLen;

    // The box is then refilled from the scale, so it shows the value the scale holds after
    // assignment; e.g. an emptied box shows 0.
    scale.TicksLen = iArg;
    ( ( PositiveIntTextBox )sender ).Text = scale.TicksLen.ToString();

    if( Changed != null )
      Changed( this, new EventArgs() );

    this.Invalidate();
    }
  //------------------------------------------------------------------------
  private void Click_FlipTicks( Object sender, EventArgs e )
    {
    scale.FlipTicks();

    if( Changed != null )
      Changed( this, new EventArgs() );

    this.Invalidate();
    }
  //------------------------------------------------------------------------
  private void MouseClick_checkTexts( Object sender, MouseEventArgs e )
    {
    // Same rule for texts: they may be hidden only while the line or ticks stay shown.
    if( checkLine.Checked || checkTicks.Checked )
      {
      scale.ShowTexts = ( ( CheckBox )sender ).Checked;
      EnableTextsPart();

      if( Changed != null )
        Changed( this, new EventArgs() );

      this.Invalidate();
      }
    else
      {
      ( ( CheckBox )sender ).Checked = true;
      DisappearanceWarning();
      }
    }
  //------------------------------------------------------------------------
  private void Click_btnTextsClr( Object sender, EventArgs e )
    {
    ColorDialog dialog = new ColorDialog();
    dialog.Color = scale.TextsColor;
    if( dialog.ShowDialog() == DialogResult.OK )
      {
      scale.TextsColor = dialog.Color;
      toolTip1.SetToolTip( btnTextsClr, Auxi_Convert.ClrToStr( scale.TextsColor,
                                                               ColorStr.IN_ROWS ) );
      if( Changed != null )
        Changed( this, new EventArgs() );
      }
    }
  //------------------------------------------------------------------------
  private void Click_btnTextsFont( Object sender, EventArgs e )
    {
    FontDialog dialog = new FontDialog();
    dialog.Font = scale.Font;
    if( dialog.ShowDialog() == DialogResult.OK )
      {
      scale.Font = dialog.Font;
      toolTip1.SetToolTip( btnTextsFont, Auxi_Convert.FontInDetails( scale.Font ) );

      if( Changed != null )
        Changed( this, new EventArgs() );
      }
    }
  //------------------------------------------------------------------------
  private void Click_btnFlipDrawingDir( Object sender, EventArgs e )
    {
    scale.FlipTextsDrawingDirection();

    if( Changed != null )
      Changed( this, new EventArgs() );
    }
  //------------------------------------------------------------------------
  private void ItemCheck_listTexts( Object sender, ItemCheckEventArgs e)
    {
    if( bAfterInit )
      {
      // NewValue is the state being applied, so it is stored before the list shows it; e.Index
      // addresses the same comment in scale.Comments.
      scale.Comments[e.Index].Visible = ( e.NewValue == CheckState.Checked );
      scale.DefineCover();
      MoverRenewAttempt();

      if( Changed != null )
        Changed( this, new EventArgs() );
      }
    }
  //------------------------------------------------------------------------
  private void SelectedIndexChanged_listTexts( Object sender, EventArgs e )
    {
    // Selecting a comment copies its font, colour and text into the editing fields; clearing the
    // selection leaves them as they were.
    ListView lw = sender as ListView;
    if( lw.SelectedIndices.Count > 0 )
      {
      int i = lw.SelectedIndices[0];
      CommentToRect comment = scale.Comments[i];

      fontComment = comment.Font;
      clrComment = comment.Color;
      textNewComment.Text = comment.Text;

      toolTip1.SetToolTip( btnCommentFont, Auxi_Convert.FontInDetails( fontComment ) );
      toolTip1.SetToolTip( btnCommentClr, Auxi_Convert.ClrToStr( clrComment,
                                                                 ColorStr.IN_ROWS ) );
      }

    CommentButtonsView();
    }
  //------------------------------------------------------------------------
  private void Click_btnDeleteComment( Object sender, EventArgs ea )
    {
    if( listComments.SelectedIndices.Count > 0 )
      {
      int i = listComments.SelectedIndices[0];
      // After removal the list is rebuilt, so indices stay aligned with scale.Comments.
      scale.RemoveComment( i );
      MoverRenewAttempt();

      if( Changed != null )
        Changed( this, new EventArgs() );

      FillCommentsList();
      }
    else
      {
      MessageBox.Show( "Comment to delete is not selected", "Delete comment",
         MessageBoxButtons.OK, MessageBoxIcon.Warning );
      }
    }
  //------------------------------------------------------------------------
  private void Click_btnModifyComment( Object sender, EventArgs ea )
    {
    if( listComments.SelectedIndices.Count > 0 )
      {
      int i = listComments.SelectedIndices[0];
      // Trailing whitespace is trimmed; text that is empty after trimming is rejected.
      string strComment = textNewComment.Text.TrimEnd();

      if( !string.IsNullOrEmpty( strComment ) )
        {
        scale.Comments[i].Text = strComment;
        // The comment recomputes its cover after the text change.
        scale.Comments[i].DefineCover();

        if( Changed != null )
          Changed( this, new EventArgs() );

        FillCommentsList();
        }
      else
        {
        MessageBox.Show(
          "The comment's text cannot be modified to an empty string.",
          "Modify comment", MessageBoxButtons.OK, MessageBoxIcon.Warning );
        }
      }
    else
      {
      MessageBox.Show( "Comment to modify is not selected", "Modify comment",
        MessageBoxButtons.OK, MessageBoxIcon.Warning );
      }
    }
  //------------------------------------------------------------------------
  private void Click_AddComment( Object sender, EventArgs ea )
    {
    string strComment = textNewComment.Text.TrimEnd();

    if( !string.IsNullOrEmpty( strComment ) )
      {
      Rectangle rectBasic = scale.LineRect;
      // New comments are horizontal for a horizontal line and turned 90 degrees otherwise.
      int nRotationCommentDegree = ( scale.LineDirection == LineDir.Hor ) ? 0 : 90;

      Point ptMiddle_Line = Auxi_Geometry.Middle( rectBasic );
      Rectangle rectSourceToCommented = scale.RelatedRect;
      Rectangle rectCursorOnLine = scale.Frame;

      Point ptComment;
      // The comment goes 10 pixels outside Frame on the side where the line middle lies beyond
      // RelatedRect; e.g. middle (50, 200) with RelatedRect.Left 100 gives (Frame.Left - 10, 200).
      // Inside RelatedRect it sits at the middle.
      if( ptMiddle_Line.X <= rectSourceToCommented.Left )
        ptComment = new Point( rectCursorOnLine.Left - 10, ptMiddle_Line.Y );
      else if( rectSourceToCommented.Right <= ptMiddle_Line.X )
        ptComment = new Point( rectCursorOnLine.Right + 10, ptMiddle_Line.Y );
      else if( ptMiddle_Line.Y <= rectSourceToCommented.Top )
        ptComment = new Point( ptMiddle_Line.X, rectCursorOnLine.Top - 10 );
      else if( rectSourceToCommented.Bottom <= ptMiddle_Line.Y )
        ptComment = new Point( ptMiddle_Line.X, rectCursorOnLine.Bottom + 10 );
      else
        ptComment = ptMiddle_Line;

      CommentToRect comment = new CommentToRect( scale.ParentForm,
                                                 rectBasic, ptComment, 
                                                 strComment, fontComment,
                                                 nRotationCommentDegree, clrComment );

      scale.AddComment( comment );
      MoverRenewAttempt();

      if( Changed != null )
        Changed( this, new EventArgs() );

      FillCommentsList();
      }
    else
      {
      MessageBox.Show( "Text of the new comment is not ready", "Add comment",
        MessageBoxButtons.OK, MessageBoxIcon.Warning );
      }
    }
  //------------------------------------------------------------------------
  private void Click_btnCommentClr( Object sender, EventArgs e )
    {
    ColorDialog dialog = new ColorDialog();
    dialog.Color = clrComment;
    if( dialog.ShowDialog() == DialogResult.OK )
      {
      // The new colour is kept for later additions and applied to the selected comment; Changed is
      // raised only if that comment is visible.
      clrComment = dialog.Color;
      toolTip1.SetToolTip( btnCommentClr, Auxi_Convert.ClrToStr( clrComment,
                                                                 ColorStr.IN_ROWS ) );

      if( listComments.SelectedIndices.Count > 0 )
        {
        int i = listComments.SelectedIndices[0];
        scale.Comments[i].Color = clrComment;

        if( scale.Comments[i].Visible && Changed != null )
          Changed( this, new EventArgs() );
        }
      }
    }
  //------------------------------------------------------------------------
  private void Click_btnCommentFont( Object sender, EventArgs e )
    {
    FontDialog dialog = new FontDialog();
    dialog.Font = fontComment;
    if( dialog.ShowDialog() == DialogResult.OK )
      {
      // The same as the colour handler, but a font change also calls the owner's callback.
      fontComment = dialog.Font;
      toolTip1.SetToolTip( btnCommentFont, Auxi_Convert.FontInDetails( fontComment ) );

      if( listComments.SelectedIndices.Count > 0 )
        {
        int i = listComments.SelectedIndices[0];
        scale.Comments[i].Font = fontComment;
        MoverRenewAttempt();

        if( scale.Comments[i].Visible && Changed != null )
          Changed( this, new EventArgs() );
        }
      }
    }
  //------------------------------------------------------------------------
  private void Click_logo( Object sender, EventArgs e )
    {
    Form_AboutLibrary frmInfo = new Form_AboutLibrary();
    // Shown modally and disposed after it closes.
    frmInfo.ShowDialog();
    frmInfo.Dispose();
    }
  //------------------------------------------------------------------------
  // Registry Editor->HKEY_CURRENT_USER->Software->Applications_C#
  //                ->Application->Form
  private void SaveInfoToRegistry()
    {
    // The key is HKEY_CURRENT_USER\Software\Applications_C#\<name>\Form_TextScaleParams, where
    // name is the file name before its first dot; e.g. Demo.exe gives Demo.
    string strExecutablePath = Application.ExecutablePath;
    string strApplicationName = Auxi_Common.FileNameView( strExecutablePath,
                                                          NameView.AfterLastDivider );

    string strNameMainApp = strApplicationName.Split( '.' )[0];

    string keyPath = @"Software\Applications_C#\";
    keyPath += strNameMainApp;
    keyPath += @"\";
    keyPath += strAddRegKey;

    RegistryKey regkey = null;
    try
      {
      // The key is opened for writing and created if it is missing.
      regkey = Registry.CurrentUser.OpenSubKey( keyPath, true );

      if( regkey == null )
        regkey = Registry.CurrentUser.CreateSubKey( keyPath );

      // Layout of the 19 strings: 0 version, 1 font name, 2 font size, 3-4 client size, 5-8 checks
      // frame, 9-12 position frame, 13-16 comments frame, 17-18 basic-view button location.
      regkey.SetValue( nameSizes,
                            new string[] { version.ToString(),
                                           this.Font.Name,
                                           this.Font.SizeInPoints.ToString(),
                                           ClientSize.Width.ToString(),
                                           ClientSize.Height.ToString(),
                                           groupChecks.Left.ToString(),
                                           groupChecks.Top.ToString(),
                                           groupChecks.Width.ToString(),
                                           groupChecks.Height.ToString(),
                                           groupPosition.Left.ToString(),
                                           groupPosition.Top.ToString(),
                                           groupPosition.Width.ToString(),
                                           groupPosition.Height.ToString(),
                                           groupComments.Left.ToString(),
                                           groupComments.Top.ToString(),
                                           groupComments.Width.ToString(),
                                           groupComments.Height.ToString(),
                                           btnBasicView.Left.ToString(),
                                           btnBasicView.Top.ToString() },
                                    RegistryValueKind.MultiString );
      }
    catch { }
    finally
      {
      // Errors raised inside the try block are ignored, and the key is closed whether writing
      // succeeded or not.
      if( regkey != null )
        regkey.Close();
      }
    }
  //-------------------------------------------------------------------------------
  private void RestoreFromRegistry()
    {
    string strExecutablePath = Application.ExecutablePath;
    string strApplicationName = Auxi_Common.FileNameView( strExecutablePath,
                                                          NameView.AfterLastDivider );

    // The path is built exactly as in SaveInfoToRegistry, so both address the same key.
    string strNameMainApp = strApplicationName.Split( '.' )[0];

    string keyPath = @"Software\Applications_C#\";
    keyPath += strNameMainApp;
    keyPath += @"\";
    keyPath += strAddRegKey;

    RegistryKey regkey = null;

    try
      {
      regkey = Registry.CurrentUser.OpenSubKey( keyPath, true );

      if( regkey != null )
        {
        // A value of another type makes the cast throw, and the empty catch leaves the default
        // layout.
        string[] strsSizes = ( string[] )regkey.GetValue( nameSizes );
        // At least 17 elements are needed to read through the comments frame at index 16.
        if( strsSizes != null && strsSizes.Length >= 17 )
          {
          int versionStored = Convert.ToInt32( strsSizes[0] );

          // The stored layout is applied only if its version is at least the threshold and its
          // font name and size equal the current form's font.
          if( versionStored >= 506 &&
            this.Font.Name == strsSizes[1] &&
            this.Font.SizeInPoints == Convert.ToSingle( strsSizes[2] ) )
            {
            // Each converter reads consecutive elements from the given start index: 2 for the
            // size, 4 for each rectangle.
            ClientSize = Auxi_Convert.ToSize( strsSizes, 3 );
            groupChecks.RectAround = Auxi_Convert.ToRectangle( strsSizes, 5 );
            groupPosition.RectAround = Auxi_Convert.ToRectangle( strsSizes, 9 );
            groupComments.RectAround = Auxi_Convert.ToRectangle( strsSizes, 13 );

            // The button location is read only when the stored version equals this form's version
            // field and both of its elements exist.
            if( versionStored == 508 && strsSizes.Length >= 19 )
              btnBasicView.Location = Auxi_Convert.ToPoint( strsSizes, 17 );
            }
          }

        regkey.Close();
        }
      }
    catch { }
    finally
      {
      if( regkey != null )
        regkey.Close();
      }
    }
  //-------------------------------------------------------------------------------
  protected override void Dispose( bool disposing )
    {
    // Releases the container's components only when disposing from code.
    if( disposing && components != null )
      components.Dispose();
    base.Dispose( disposing );
    }
  //-------------------------------------------------------------------------------
  private void InitializeComponent()
    {
    this.components = new System.ComponentModel.Container();
    this.checkTicks = new CheckBox();
    this.checkLine = new CheckBox();
    this.checkTexts = new CheckBox();
    this.textNewComment = new TextBox();
    this.listComments = new ListView();
    this.columnHeader1 = new ColumnHeader();
    this.toolTip1 = new ToolTip( this.components );
    this.btnBasicView = new Button();
    this.btnFlipDrawingDirVer = new Button();
    this.btnFlipDrawingDirHor = new Button();
    this.btnAdd = new Button();
    this.btnModify = new Button();
    this.btnDelete = new Button();
    this.btnFlipHorTicks = new Button();
    this.btnFlipVerTicks = new Button();
    this.btnTextsFont = new Button();
    this.btnTextsClr = new Button();
    this.buttonLogo = new Button();
    this.btnCommentClr = new Button();
    this.btnCommentFont = new Button();
    this.btnLineClr = new Button();
    this.posintTicksLen = new PositiveIntTextBox();
    this.menuOnEmpty = new ContextMenuStrip( this.components );
    this.miFormDefaultView = new ToolStripMenuItem();
    this.menuOnEmpty.SuspendLayout();
    this.SuspendLayout();
    // 
    // checkTicks
    // 
    this.checkTicks.AutoSize = true;
    this.checkTicks.Location = new Point( 63, 103 );
    this.checkTicks.Name = "checkTicks";
    this.checkTicks.Size = new Size( 18, 17 );
    this.checkTicks.TabIndex = 5;
    this.checkTicks.UseVisualStyleBackColor = true;
    this.checkTicks.MouseClick += new MouseEventHandler( this.MouseClick_checkTicks );
    // 
    // checkLine
    // 
    this.checkLine.AutoSize = true;
    this.checkLine.Location = new Point( 63, 69 );
    this.checkLine.Name = "checkLine";
    this.checkLine.Size = new Size( 18, 17 );
    this.checkLine.TabIndex = 4;
    this.checkLine.UseVisualStyleBackColor = true;
    this.checkLine.MouseClick += new MouseEventHandler( this.MouseClick_checkLine );
    // 
    // checkTexts
    // 
    this.checkTexts.AutoSize = true;
    this.checkTexts.Location = new Point( 63, 21 );
    this.checkTexts.Name = "checkTexts";
    this.checkTexts.Size = new Size( 18, 17 );
    this.checkTexts.TabIndex = 43;
    this.checkTexts.UseVisualStyleBackColor = true;
    this.checkTexts.MouseClick += new MouseEventHandler( this.MouseClick_checkTexts );
    // 
    // textNewComment
    // 
    this.textNewComment.Location = new Point( 46, 252 );
    this.textNewComment.Multiline = true;
    this.textNewComment.Name = "textNewComment";
    this.textNewComment.ScrollBars = ScrollBars.Vertical;
    this.textNewComment.Size = new Size( 200, 62 );
    this.textNewComment.TabIndex = 5;
    // 
    // listComments
    // 
    this.listComments.CheckBoxes = true;
    this.listComments.Columns.AddRange( new ColumnHeader[] { this.columnHeader1 } );
    this.listComments.FullRowSelect = true;
    this.listComments.HeaderStyle = ColumnHeaderStyle.None;
    this.listComments.HideSelection = false;
    this.listComments.Location = new Point( 46, 162 );
    this.listComments.MultiSelect = false;
    this.listComments.Name = "listComments";
    this.listComments.Size = new Size( 200, 84 );
    this.listComments.TabIndex = 2;
    this.listComments.UseCompatibleStateImageBehavior = false;
    this.listComments.View = View.Details;
    this.listComments.SelectedIndexChanged += new EventHandler( this.SelectedIndexChanged_listTexts );
    this.listComments.ItemCheck += new ItemCheckEventHandler( this.ItemCheck_listTexts );
    // 
    // columnHeader1
    // 
    this.columnHeader1.Text = "Text";
    this.columnHeader1.Width = 175;
    // 
    // btnBasicView
    // 
    this.btnBasicView.Image = Stored.Basic;
    this.btnBasicView.Location = new Point( 1, 1 );
    this.btnBasicView.Name = "btnBasicView";
    this.btnBasicView.Size = new Size( 28, 28 );
    this.btnBasicView.TabIndex = 76;
    this.toolTip1.SetToolTip( this.btnBasicView, "Restore form's basic view" );
    this.btnBasicView.UseVisualStyleBackColor = true;
    this.btnBasicView.Click += new EventHandler( this.Click_btnBasicView );
    // 
    // btnFlipDrawingDirVer
    // 
    this.btnFlipDrawingDirVer.Image = Stored.FlipDrawingDirVer;
    this.btnFlipDrawingDirVer.Location = new Point( 207, 10 );
    this.btnFlipDrawingDirVer.Name = "btnFlipDrawingDirVer";
    this.btnFlipDrawingDirVer.Size = new Size( 28, 28 );
    this.btnFlipDrawingDirVer.TabIndex = 48;
    this.toolTip1.SetToolTip( this.btnFlipDrawingDirVer, "Flip drawing direction" );
    this.btnFlipDrawingDirVer.UseVisualStyleBackColor = true;
    this.btnFlipDrawingDirVer.Click += new EventHandler( this.Click_btnFlipDrawingDir );
    // 
    // btnFlipDrawingDirHor
    // 
    this.btnFlipDrawingDirHor.Image = Stored.FlipDrawingDirHor;
    this.btnFlipDrawingDirHor.Location = new Point( 189, 14 );
    this.btnFlipDrawingDirHor.Name = "btnFlipDrawingDirHor";
    this.btnFlipDrawingDirHor.Size = new Size( 28, 28 );
    this.btnFlipDrawingDirHor.TabIndex = 47;
    this.toolTip1.SetToolTip( this.btnFlipDrawingDirHor, "Flip drawing direction" );
    this.btnFlipDrawingDirHor.UseVisualStyleBackColor = true;
    this.btnFlipDrawingDirHor.Click += new EventHandler( this.Click_btnFlipDrawingDir );
    // 
    // btnAdd
    // 
    this.btnAdd.Image = Stored.Plus;
    this.btnAdd.Location = new Point( 252, 286 );
    this.btnAdd.Name = "btnAdd";
    this.btnAdd.Size = new Size( 28, 28 );
    this.btnAdd.TabIndex = 4;
    this.toolTip1.SetToolTip( this.btnAdd, "Add new comment" );
    this.btnAdd.UseVisualStyleBackColor = true;
    this.btnAdd.Click += new EventHandler( this.Click_AddComment );
    // 
    // btnModify
    // 
    this.btnModify.Image = Stored.ArrowUp;
    this.btnModify.Location = new Point( 252, 252 );
    this.btnModify.Name = "btnModify";
    this.btnModify.Size = new Size( 28, 28 );
    this.btnModify.TabIndex = 3;
    this.toolTip1.SetToolTip( this.btnModify, "Modify selected comment" );
    this.btnModify.UseVisualStyleBackColor = true;
    this.btnModify.Click += new EventHandler( this.Click_btnModifyComment );
    // 
    // btnDelete
    // 
    this.btnDelete.Image = Stored.DELETE;
    this.btnDelete.Location = new Point( 252, 162 );
    this.btnDelete.Name = "btnDelete";
    this.btnDelete.Size = new Size( 28, 28 );
    this.btnDelete.TabIndex = 0;
    this.toolTip1.SetToolTip( this.btnDelete, "Delete selected comment" );
    this.btnDelete.UseVisualStyleBackColor = true;
    this.btnDelete.Click += new EventHandler( this.Click_btnDeleteComment );
    // 
    // btnFlipHorTicks
    // 
    this.btnFlipHorTicks.Image = Stored.FlipHorTicks;
    this.btnFlipHorTicks.Location = new Point( 198, 92 );
    this.btnFlipHorTicks.Name = "btnFlipHorTicks";
    this.btnFlipHorTicks.Size = new Size( 28, 28 );
    this.btnFlipHorTicks.TabIndex = 42;
    this.toolTip1.SetToolTip( this.btnFlipHorTicks, "Flip ticks" );
    this.btnFlipHorTicks.UseVisualStyleBackColor = true;
    this.btnFlipHorTicks.Click += new EventHandler( this.Click_FlipTicks );
    // 
    // btnFlipVerTicks
    // 
    this.btnFlipVerTicks.Image = Stored.FlipVerTicks;
    this.btnFlipVerTicks.Location = new Point( 184, 98 );
    this.btnFlipVerTicks.Name = "btnFlipVerTicks";
    this.btnFlipVerTicks.Size = new Size( 28, 28 );
    this.btnFlipVerTicks.TabIndex = 33;
    this.toolTip1.SetToolTip( this.btnFlipVerTicks, "Flip ticks" );
    this.btnFlipVerTicks.UseVisualStyleBackColor = true;
    this.btnFlipVerTicks.Click += new EventHandler( this.Click_FlipTicks );
    // 
    // btnTextsFont
    // 
    this.btnTextsFont.Image = Stored.Font;
    this.btnTextsFont.Location = new Point( 160, 14 );
    this.btnTextsFont.Name = "btnTextsFont";
    this.btnTextsFont.Size = new Size( 28, 28 );
    this.btnTextsFont.TabIndex = 45;
    this.btnTextsFont.UseVisualStyleBackColor = true;
    this.btnTextsFont.Click += new EventHandler( this.Click_btnTextsFont );
    // 
    // btnTextsClr
    // 
    this.btnTextsClr.Image = Stored.palette_;
    this.btnTextsClr.Location = new Point( 132, 14 );
    this.btnTextsClr.Name = "btnTextsClr";
    this.btnTextsClr.Size = new Size( 28, 28 );
    this.btnTextsClr.TabIndex = 44;
    this.btnTextsClr.UseVisualStyleBackColor = true;
    this.btnTextsClr.Click += new EventHandler( this.Click_btnTextsClr );
    // 
    // buttonLogo
    // 
    this.buttonLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.buttonLogo.Image = Stored.Logo;
    this.buttonLogo.Location = new Point( 0, 320 );
    this.buttonLogo.Name = "buttonLogo";
    this.buttonLogo.Size = new Size( 22, 22 );
    this.buttonLogo.TabIndex = 75;
    this.buttonLogo.UseVisualStyleBackColor = true;
    this.buttonLogo.Click += new EventHandler( this.Click_logo );
    // 
    // btnCommentClr
    // 
    this.btnCommentClr.Image = Stored.palette_;
    this.btnCommentClr.Location = new Point( 252, 190 );
    this.btnCommentClr.Name = "btnCommentClr";
    this.btnCommentClr.Size = new Size( 28, 28 );
    this.btnCommentClr.TabIndex = 33;
    this.btnCommentClr.Click += new EventHandler( this.Click_btnCommentClr );
    // 
    // btnCommentFont
    // 
    this.btnCommentFont.Image = Stored.Font;
    this.btnCommentFont.Location = new Point( 252, 218 );
    this.btnCommentFont.Name = "btnCommentFont";
    this.btnCommentFont.Size = new Size( 28, 28 );
    this.btnCommentFont.TabIndex = 32;
    this.btnCommentFont.Click += new EventHandler( this.Click_btnCommentFont );
    // 
    // btnLineClr
    // 
    this.btnLineClr.Image = Stored.palette_;
    this.btnLineClr.Location = new Point( 132, 64 );
    this.btnLineClr.Name = "btnLineClr";
    this.btnLineClr.Size = new Size( 28, 28 );
    this.btnLineClr.TabIndex = 6;
    this.btnLineClr.UseVisualStyleBackColor = true;
    this.btnLineClr.Click += new EventHandler( this.Click_LineClr );
    // 
    // posintTicksLen
    // 
    this.posintTicksLen.Location = new Point( 132, 101 );
    this.posintTicksLen.Name = "posintTicksLen";
    this.posintTicksLen.ShortcutsEnabled = false;
    this.posintTicksLen.Size = new Size( 46, 22 );
    this.posintTicksLen.TabIndex = 7;
    this.posintTicksLen.TextChanged += new EventHandler( this.TextChanged_numericTicksLen );
    // 
    // menuOnEmpty
    // 
    this.menuOnEmpty.Items.AddRange( new ToolStripItem[] { this.miFormDefaultView } );
    this.menuOnEmpty.Name = "contextMenuOnEmpty";
    this.menuOnEmpty.ShowImageMargin = false;
    this.menuOnEmpty.Size = new Size( 245, 26 );
    // 
    // miFormDefaultView
    // 
    this.miFormDefaultView.Name = "miFormDefaultView";
    this.miFormDefaultView.Size = new Size( 244, 22 );
    this.miFormDefaultView.Text = "Restore form's default view";
    this.miFormDefaultView.Click += new EventHandler( this.Click_miRestoreFormDefaultView );
    // 
    // Form_TextScaleParams
    // 
    this.AutoScaleDimensions = new SizeF( 8F, 16F );
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size( 606, 342 );
    this.Controls.Add( this.btnBasicView );
    this.Controls.Add( this.btnTextsFont );
    this.Controls.Add( this.btnTextsClr );
    this.Controls.Add( this.buttonLogo );
    this.Controls.Add( this.btnFlipDrawingDirVer );
    this.Controls.Add( this.btnFlipDrawingDirHor );
    this.Controls.Add( this.checkTexts );
    this.Controls.Add( this.btnCommentClr );
    this.Controls.Add( this.btnCommentFont );
    this.Controls.Add( this.textNewComment );
    this.Controls.Add( this.btnAdd );
    this.Controls.Add( this.btnModify );
    this.Controls.Add( this.listComments );
    this.Controls.Add( this.btnDelete );
    this.Controls.Add( this.btnFlipHorTicks );
    this.Controls.Add( this.btnFlipVerTicks );
    this.Controls.Add( this.posintTicksLen );
    this.Controls.Add( this.checkTicks );
    this.Controls.Add( this.btnLineClr );
    this.Controls.Add( this.checkLine );
    this.DoubleBuffered = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "Form_TextScaleParams";
    this.Text = "Form_TextScaleParams";
    this.MouseUp += new MouseEventHandler( this.OnMouseUp );
    this.Paint += new PaintEventHandler( this.OnPaint );
    this.ContextMenuStripChanged += new EventHandler( this.OnContextMenuChanged );
    this.MouseDown += new MouseEventHandler( this.OnMouseDown );
    this.FormClosing += new FormClosingEventHandler( this.OnFormClosing );
    this.MouseMove += new MouseEventHandler( this.OnMouseMove );
    this.menuOnEmpty.ResumeLayout( false );
    this.ResumeLayout( false );
    this.PerformLayout();
    }
  }
}
