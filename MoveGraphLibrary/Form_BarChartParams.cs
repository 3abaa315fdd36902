/*
 * Edits a BarChart's appearance in a form whose contents sit inside seven movable, resizable
 * groups: set colors, the filling ratio, comments, borders, grids, main area background, scale
 * visibility and base level. The constructor lays out default frames with DefaultView and then
 * overrides them with any layout saved in the registry. InitParams must bind a chart before the
 * form paints or handles input, because those handlers read barchart, filler and the color samples
 * it creates. Each edit is written straight into the chart and followed by the Changed event. Some
 * edits also call the parent's mover-renewal callback. Group move or resize callbacks reposition
 * the controls inside each frame. Closing the form detaches it from the chart and saves the
 * layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MoveGraphLibrary
{
    public partial class Form_BarChartParams : Form
    {
        /// <summary>
        /// Written as the first entry of the saved layout; RestoreFromRegistry accepts records of
        /// 506 or later and reads the basic-view button position only from a 508 record.
        /// </summary>
        private int version = 508;

        #region Fields

        /// <summary>
        /// Last segment of the registry subkey path; the segment before it is the executable's
        /// name.
        /// </summary>
        private const string strAddRegKey = "Form_BarChartParams";
        /// <summary>
        /// Name of the multi-string registry value that holds the whole layout record.
        /// </summary>
        private const string nameSizes = "Sizes";

        /// <summary>
        /// Chart under edit, assigned by InitParams; nearly every handler reads or writes it, so
        /// none may run before InitParams.
        /// </summary>
        private BarChart barchart;
        /// <summary>
        /// Parent callback for renewing its own mover; when it is null, ViewByMoverStatus disables
        /// the whole comments group, and MoverRenewAttempt becomes a no-op.
        /// </summary>
        private Delegate_NoParams RenewParentMover;

        /* Visual tools */
        private List<RectSample> rcSamples = new List<RectSample>();

        /// <summary>
        /// Four clickable strips inside panelBorderShow, computed by BorderShowRectangles; W, N, E,
        /// S map to ShowBorders indices 0, 1, 2, 3.
        /// </summary>
        private Rectangle rcW, rcN, rcE, rcS;
        /// <summary>
        /// Font and color for new comments; they start as the form's font and fore color and are
        /// replaced by the selected comment's values whenever the list selection changes.
        /// </summary>
        private Font fontComment;
        private Color clrComment;

        /// <summary>
        /// Holds every draggable element of the form; RenewMover rebuilds its list so that each
        /// mover index of a color sample equals its index in rcSamples.
        /// </summary>
        private Mover mover;

        /// <summary>
        /// Frames rebuilt by DefaultView; their resize callbacks place the controls that belong to
        /// each frame.
        /// </summary>
        private Group groupColors, groupFilling, groupComments,
                                groupBorders, groupGrids, groupMainArea, groupScales;

        /// <summary>
        /// Indices 0 to 6 title the groups and index 7 captions the base level box; the height of
        /// entry 0 sizes the Spaces set.
        /// </summary>
        private string[] strTitle = { "Colors", "Filling", "Comments", "Borders",
                                        "Grids", "Main area", "Scales", "Base level" };
        /// <summary>
        /// Painted beside the two checkboxes, whose own Text is cleared in the constructor.
        /// </summary>
        private string[] strScales = { "Texts", "Numbers" };
        /// <summary>
        /// Base level text box with its caption above it (Side.N); created by DefaultView and again
        /// by RestoreFromRegistry after the box moves.
        /// </summary>
        private CommentedControlLTP ccBaseLevel;

        /// <summary>
        /// Two-ended slider in the Filling group; while it is dragged, its LeftEmpty and FilledPart
        /// values are pushed into the chart.
        /// </summary>
        private TwoEndFiller filler;
        /// <summary>
        /// The distance between the press and release points separates a right click on a color
        /// sample (3 px or less) from a drag; ptMouse_Up also positions the context menu.
        /// </summary>
        private Point ptMouse_Down, ptMouse_Up;

        /// <summary>
        /// Measured with the form's current font, so the constructor must set the font before
        /// measuring.
        /// </summary>
        private SizeF[] sizefTitle;

        /// <summary>
        /// Spacing values derived from the title text height; every layout calculation takes its
        /// margins and gaps from here.
        /// </summary>
        private Spaces spaces;

        /// <summary>
        /// Height of every color sample rectangle, also the inner height of the Colors frame.
        /// </summary>
        private int hSample;
        /// <summary>
        /// Thickness of the filler strip.
        /// </summary>
        private int h_Filler;
        /// <summary>
        /// Two thirds of the designer width, e.g. 200 gives 133; DefaultView multiplies it by 3/2
        /// again, giving 199.
        /// </summary>
        private int minWidth_listComments;
        /// <summary>
        /// Vertical step from the Texts checkbox to the Numbers checkbox.
        /// </summary>
        private int dyChecks;
        /// <summary>
        /// Index of the right-clicked color sample, or -1 when the right click hit the Colors group
        /// itself; the color menu items act on it.
        /// </summary>
        private int iTouchedClr;

        /// <summary>
        /// Toggled from the empty-area menu; when set, OnPaint also draws the mover's covers.
        /// </summary>
        private bool bShowCovers;

        /// <summary>
        /// Set by InitParams; the sample and filler methods do nothing until it is set, because
        /// they need barchart.
        /// </summary>
        private bool bSourceDeclared;
        /// <summary>
        /// Set only at the end of InitParams, so any ItemCheck raised while the list is first
        /// filled is not written into the chart.
        /// </summary>
        private bool bAfterInit;


        /// <summary>
        /// Raised after each change is applied to the chart, so the owner can redraw.
        /// </summary>
        public event EventHandler Changed;

        #endregion


        #region Construction

        /// <summary>
        /// The font, when given, is applied before any measuring so that all sizes derive from it;
        /// DefaultView has to create the groups before RestoreFromRegistry assigns their saved
        /// rectangles.
        /// </summary>
        public Form_BarChartParams(Font fnt)
        {
            InitializeComponent();

            if (fnt != null)
                this.Font = fnt;


            mover = new Mover(this);
            // Set once here because the mover object persists; RenewMover only clears and refills
            // its list.
            mover.Clipping = Clipping.Safe;

            fontComment = this.Font;
            clrComment = this.ForeColor;
            
            sizefTitle = Auxi_Geometry.MeasureStrings(this, strTitle);
            spaces = new Spaces(Convert.ToInt32(sizefTitle[0].Height));
            hSample = 30;
            h_Filler = 4;
            // Stored at two thirds so that DefaultView's 3/2 factor brings the comments frame back
            // to about the designer width.
            minWidth_listComments = listComments.Width * 2 / 3;
            dyChecks = checkTextScale.Height + spaces.VerMin;
            // Checkbox captions are painted by OnPaint to the right of each box, so the controls'
            // own text is emptied.
            checkTextScale.Text = "";
            checkNumScale.Text = "";
            DefaultView();
           
            RestoreFromRegistry();
        }

        #endregion


        #region Views

        /// <summary>
        /// Clearing ParamsForm undoes the link made in InitParams; the current layout is then saved
        /// for the next time the form opens.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            barchart.ParamsForm = null;
            SaveInfoToRegistry();
        }

        /// <summary>
        /// Builds default frames: Colors (right of the basic-view button) and Filling in the top
        /// row, Comments under Colors with Scales below it, and a right column of Borders, Grids
        /// and Main area. Each frame is sized from the controls it holds. It creates new Group
        /// objects, so callers must renew the mover afterwards.
        /// </summary>
        private void DefaultView()
        {
            btnBasicView.Location = new Point(1, 1);

            #region  Groups
            // Width of the left column: the list at its full width, a gap, the button column and
            // the frame margins.
            int w12 = spaces.Left_inFrame + minWidth_listComments * 3 / 2 + spaces.HorMin
                    + btnDelete.Width + spaces.Right_inFrame;

            // Width of the right column: style panel, show panel, color button and the gaps
            // between them.
            int w34 = spaces.Left_inFrame + panelBorderStyle.Width + spaces.HorMin
                + panelBorderShow.Width + spaces.HorMin + btnBorderClr.Width + spaces.Right_inFrame;

            // Colors starts right of the basic view button. w2 makes it end where Comments ends
            // (xColors + w2 = FormSideSpace + w12). The right column starts at xRight, one frame gap
            // past Comments.
            int xColors = btnBasicView.Right + spaces.Hor_betweenFrames;
            int xRight = spaces.FormSideSpace + w12 + spaces.Hor_betweenFrames;
            int w2 = spaces.FormSideSpace + w12 - xColors;
            int w4 = w34;

            SizeF[] sizefScales = Auxi_Geometry.MeasureStrings(this, strScales);
            // Scales width: the wider checkbox, half a gap, then the wider of the two painted
            // labels.
            int w5 = spaces.Left_inFrame + Math.Max(checkTextScale.Width, checkNumScale.Width)
                    + spaces.HorMin/2
                    + Convert.ToInt32(Math.Max(sizefScales[0].Width, sizefScales[1].Width))
                    + spaces.Right_inFrame;

            // Row height needed for one color sample, which is also what the Filling frame gets.
            int h1 = spaces.Top_inFrame + hSample + spaces.Btm_inFrame;
            // The comments frame must hold five stacked buttons plus two small gaps in its button
            // column.
            int h3 = spaces.Top_inFrame + 5 * btnDelete.Height + 2 * spaces.VerMin
                    + spaces.Btm_inFrame;
            int h2 = spaces.Top_inFrame + panelBorderStyle.Height + spaces.Btm_inFrame;
            int h4 = spaces.Top_inFrame + panelVGrid.Height + spaces.VerMin
                    + panelHGrid.Height + spaces.Btm_inFrame;
            int h5 = spaces.Top_inFrame + btnBackClr.Height + spaces.Btm_inFrame;
            // Two checkboxes: dyChecks already includes the first box's height and a gap, then the
            // second box is added.
            int h6 = spaces.Top_inFrame + dyChecks + checkNumScale.Height + spaces.Btm_inFrame;


            Rectangle rc1 = new Rectangle(xColors, spaces.FormTopSpace,
                                        w2, h1);
            Rectangle rc2 = new Rectangle(xRight, rc1.Top,
                                        w4, h1);
            // Comments starts at the form's side margin below the top row, so it sits left of the
            // basic-view button's column too.
            Rectangle rc3 = new Rectangle(spaces.FormSideSpace, rc1.Bottom + spaces.Ver_betweenFrames,
                                        w12, h3);
            Rectangle rc4 = new Rectangle(xRight, rc3.Top,
                                        w34, h2);
            Rectangle rc5 = new Rectangle(xRight, rc4.Bottom + spaces.Ver_betweenFrames,
                                        w34, h4);
            Rectangle rc6 = new Rectangle(xRight, rc5.Bottom + spaces.Ver_betweenFrames,
                                        w34, h5);
            Rectangle rc7 = new Rectangle(rc3.Left, rc3.Bottom + spaces.Ver_betweenFrames,
                                        w5, h6);
            // The form ends at the right column's right edge and below the Main area frame, plus
            // the form margins.
            ClientSize = new Size(rc4.Right + spaces.FormSideSpace, rc6.Bottom + spaces.FormBtmSpace);

            // Colors may range from half to six times its default width; min and max height are
            // equal, so its height cannot change.
            groupColors = new Group(this,
                            rc1, new RectRange(w2 / 2, w2 * 6, rc1.Height, rc1.Height),
                    strTitle[0], ColorsGroupMoveResize);

            // Filling can shrink to two thirds or grow to double its default size in both
            // directions.
            groupFilling = new Group(this,
                            rc2, new RectRange(w4 * 2 / 3, w4 * 2, h1 * 2 / 3, h1 * 2),
                    strTitle[1], FillingGroupMoveResize);

            // Comments cannot get shorter than the height its button column needs, but can grow to
            // three times that.
            groupComments = new Group(this,
                            rc3, new RectRange(w12 * 2 / 3, w12 * 3, h3, h3 * 3),
                    strTitle[2], CommentsGroupMoveResize);

            groupBorders = new Group(this,
                            rc4, strTitle[3], BordersGroupMoveResize);

            groupGrids = new Group(this,
                            rc5, strTitle[4], GridsGroupMoveResize);
            //---------------------------------
            int wLogo = 70;

            // Height is fixed; the width may vary from what fits the logo space plus the color
            // button up to 400.
            groupMainArea = new Group(this,
                            rc6, new RectRange(spaces.Left_inFrame + wLogo + spaces.HorMin
                                                + btnBackClr.Width + spaces.Right_inFrame,
                                                400, rc6.Height, rc6.Height),
                    strTitle[5], MainAreaGroupMoveResize);
            //----------------------------------
            groupScales = new Group(this, rc7,
                    strTitle[6], ScalesGroupMoveResize);

            // The base level box sits two frame gaps right of Scales, with its bottom level with
            // the frame's inner bottom.
            textBaseLevel.Location = new Point(rc7.Right + 2 * spaces.Hor_betweenFrames,
                           rc7.Bottom - spaces.Btm_inFrame - textBaseLevel.Height);

            ccBaseLevel = new CommentedControlLTP(this, 
                                textBaseLevel, Side.N, StringAlignment.Near, strTitle[7]);
            #endregion

            // Puts every control inside its new frame; the Colors and Filling callbacks have no
            // effect until a chart is declared.
            ColorsGroupMoveResize();
            FillingGroupMoveResize();
            CommentsGroupMoveResize();
            BordersGroupMoveResize();
            GridsGroupMoveResize();
            MainAreaGroupMoveResize();
            ScalesGroupMoveResize();
        }

        /// <summary>
        /// Spreads the samples evenly: dx = width / (n + 1). For example, width 240 and 3 colors
        /// give dx 60 and centers at 60, 120 and 180 from the frame's left edge. With no colors the
        /// loop does not run, so the single placeholder sample keeps its position.
        /// </summary>
        private void ColorsGroupMoveResize()
        {
            if (bSourceDeclared)
            {
                Rectangle rc = groupColors.RectAround;
                int y = (rc.Top + rc.Bottom) / 2;
                int n = barchart.Colors.Count;
                int dx = rc.Width / (n + 1);

                for (int i = 0; i < n; i++)
                    rcSamples[i].Center = new Point(rc.Left + dx * (i + 1), y);
            }
        }

        /// <summary>
        /// Keeps the filler's thickness and its twice-normal side margins while stretching it
        /// across the frame's new width; its top sits at the vertical middle.
        /// </summary>
        private void FillingGroupMoveResize()
        {
            if (bSourceDeclared)
            {
                Rectangle rc = groupFilling.RectAround;
                int x1 = rc.Left + 2 * spaces.Left_inFrame;
                int x2 = rc.Right - 2 * spaces.Right_inFrame;
                int y = (rc.Top + rc.Bottom) / 2;
                int height = filler.Rectangle.Height;

                filler.Rectangle = new Rectangle(x1, y, x2 - x1, height);
            }
        }

        /// <summary>
        /// The button column sits at the right edge: delete, color and font are stacked from the
        /// top with no gaps, add sits at the bottom and modify above it. The list fills the space
        /// left of the column down to just above modify, and the text box fills the same width
        /// beside modify and add.
        /// </summary>
        private void CommentsGroupMoveResize()
        {
            Rectangle rc = groupComments.RectAround;
            int x = rc.Right - (btnDelete.Width + spaces.Right_inFrame);
            btnDelete.Location = new Point(x, rc.Top + spaces.Top_inFrame);
            btnCommentClr.Location = new Point(x, btnDelete.Bottom);
            btnCommentFont.Location = new Point(x, btnCommentClr.Bottom);

            btnAdd.Location = new Point(x, rc.Bottom - (btnAdd.Height + spaces.Btm_inFrame));
            btnModify.Location = new Point(x, btnAdd.Top - (btnModify.Height + spaces.VerMin));

            int xleft = rc.X + spaces.Left_inFrame;
            listComments.Bounds = new Rectangle(xleft, rc.Y + spaces.Top_inFrame,
                        x - spaces.HorMin - xleft,
                        (btnModify.Top - spaces.VerMin) - (rc.Y + spaces.Top_inFrame));
            // Column width is the list width minus a vertical scroll bar and 4 pixels, so rows do
            // not overflow when the scroll bar shows.
            listComments.Columns[0].Width = listComments.Width - 
                                    (SystemInformation.VerticalScrollBarWidth + 4);

            textNewComment.Bounds = new Rectangle(xleft, btnModify.Top, listComments.Width,
                                                    btnAdd.Bottom - btnModify.Top);
           
            // Repaints at once so the moved controls and the frame do not lag during a drag.
            this.Update();
        }

        /// <summary>
        /// Style panel at the inner top-left, show panel to its right and centered on it
        /// vertically, color button at the right edge and centered in the frame.
        /// </summary>
        private void BordersGroupMoveResize()
        {
            Rectangle rc = groupBorders.RectAround;

            panelBorderStyle.Location = new Point(rc.X + spaces.Left_inFrame,
                                                    rc.Y + spaces.Top_inFrame);
            

            panelBorderShow.Location = new Point(panelBorderStyle.Right + spaces.HorMin,
                                                    panelBorderStyle.Top +
                                                    (panelBorderStyle.Height - panelBorderShow.Height)/2);

            btnBorderClr.Location = new Point(rc.Right - (btnBorderClr.Width + spaces.Right_inFrame),
                                                (rc.Top + rc.Bottom) / 2 - btnBorderClr.Height/2);
        }

        /// <summary>
        /// Vertical grid panel above the horizontal one; each color button sits at the right edge,
        /// centered on its own panel.
        /// </summary>
        private void GridsGroupMoveResize()
        {
            Rectangle rc = groupGrids.RectAround;

            panelVGrid.Location = new Point(rc.X + spaces.Left_inFrame,
                                                rc.Y + spaces.Top_inFrame);

            panelHGrid.Location = new Point(panelVGrid.Left,
                                            panelVGrid.Bottom + spaces.VerMin);

            int x = rc.Right - (btnVGridClr.Width + spaces.Right_inFrame);

            btnVGridClr.Location = new Point(x, (panelVGrid.Top + panelVGrid.Bottom) / 2 -
                                                            btnVGridClr.Height / 2);

            btnHGridClr.Location = new Point(x, (panelHGrid.Top + panelHGrid.Bottom) / 2 -
                                                            btnHGridClr.Height / 2);
        }

        /// <summary>
        /// Color button at the top-right; the combo box is centered vertically and stretches to a
        /// small gap before the button.
        /// </summary>
        private void MainAreaGroupMoveResize()
        {
            Rectangle rc = groupMainArea.RectAround;

            int x1 = rc.X + spaces.Left_inFrame;
            int x2 = rc.Right - (btnBackClr.Width + spaces.Right_inFrame);
            btnBackClr.Location = new Point(x2, rc.Y + spaces.Top_inFrame);
            comboBoard.Location = new Point(x1, (rc.Top + rc.Bottom) / 2 -
                                           comboBoard.Height / 2);
            comboBoard.Width = x2 - x1 - spaces.HorMin;
        }

        /// <summary>
        /// Only the checkboxes move; their labels follow because OnPaint draws them relative to
        /// each box.
        /// </summary>
        private void ScalesGroupMoveResize()
        {
            Rectangle rc = groupScales.RectAround;
            checkTextScale.Location = new Point(rc.X + spaces.Left_inFrame,
                rc.Y + spaces.Top_inFrame);

            checkNumScale.Location = new Point(checkTextScale.Left,
                checkTextScale.Top + dyChecks);
        }

        #endregion


        #region     Creation

        /// <summary>
        /// Rebuilds all samples as 10-pixel-wide bars, one per chart color and in chart order,
        /// which keeps sample indices equal to color indices. With no colors, one white placeholder
        /// is added so the group still shows a sample and Add color has a starting color.
        /// </summary>
        private void CreateColorSamples()
        {
            if (bSourceDeclared)
            {
                Color clrDark = ControlPaint.Dark(this.BackColor);

                Rectangle rc = groupColors.RectAround;
                int y = (rc.Top + rc.Bottom) / 2;
                int w = 10;
                int n = barchart.Colors.Count;
                int dx = rc.Width / (n + 1);
                rcSamples.Clear();
                if (barchart.Colors.Count > 0)
                {
                    for (int i = 0; i < barchart.Colors.Count; i++)
                        rcSamples.Add(new RectSample(new Point(rc.Left + dx * (i + 1), y),
                                    w, hSample, barchart.Colors[i], Color.Black, clrDark, true));
                }
                else
                    rcSamples.Add(new RectSample(new Point(rc.Left + dx, y),
                                    w, hSample, Color.White, Color.Black, clrDark, true));
            }
        }

        /// <summary>
        /// Creates a new filler from the chart's current empty and colored parts, so after this the
        /// slider reflects the chart, not any previous drag.
        /// </summary>
        private void CreateFiller()
        {
            if (bSourceDeclared)
            {
                Rectangle rc = groupFilling.RectAround;
                int x1 = rc.Left + 2*spaces.Left_inFrame;
                int x2 = rc.Right - 2*spaces.Right_inFrame;
                int y = (rc.Top + rc.Bottom)/2;

                filler = new TwoEndFiller(new Rectangle(x1, y, x2-x1, h_Filler),
                                            barchart.EmptyStartPart,
                                            barchart.ColoredPart);
            }
        }



        #endregion


        #region Public

        /// <summary>
        /// Binds the chart and fills every control from it. The order matters: bSourceDeclared must
        /// be set before the samples and filler are created, those must exist before RenewMover
        /// adds them, and bAfterInit comes last.
        /// </summary>
        public void InitParams(BarChart bcSrc, string strTitle, Delegate_NoParams moverRenew)
        {
            barchart = bcSrc;
            this.Text = strTitle;
            RenewParentMover = moverRenew;
            bSourceDeclared = true;

            // Setting the index can raise SelectedIndexChanged, whose handler writes the same
            // Board back and raises Changed.
            comboBoard.SelectedIndex = (int)barchart.MainArea.Board;
            btnBackClr.Enabled = barchart.MainArea.Board == Board.Opaque;
            FillCommentsList();
            checkTextScale.Checked = barchart.ShowTextScale;
            checkNumScale.Checked = barchart.ShowNumScale;
            // Shown with the numeric scale's value format, the same format KeyDown_textBaseLevel
            // uses after an edit.
            textBaseLevel.Text = barchart.BaseLevel.ToString(barchart.NumScale.ValuesFormat);

            toolTip1.SetToolTip(btnBackClr, Auxi_Convert.ClrToStr(barchart.MainArea.BackColor, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnBorderClr, Auxi_Convert.ClrToStr(barchart.MainArea.BorderColor, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnHGridClr, Auxi_Convert.ClrToStr(barchart.MainArea.HorGridColor, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnVGridClr, Auxi_Convert.ClrToStr(barchart.MainArea.VerGridColor, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));
            toolTip1.SetToolTip(buttonLogo, Auxi_Common.LogoText);

            BorderShowRectangles();

            // Links the chart back to this form; OnFormClosing clears the link.
            bcSrc.ParamsForm = this;
            CreateColorSamples();
            CreateFiller();

            ColorsGroupMoveResize();
            FillingGroupMoveResize();
            RenewMover();
            CommentButtonsView();


            // These run after CommentButtonsView, which could otherwise enable comment buttons
            // that must stay disabled.
            ViewByMoverStatus();
            ViewByImmutableParams();
            bAfterInit = true;
        }

        private void MoverRenewAttempt()
        {
            if (RenewParentMover != null)
                RenewParentMover();
         }

        /// <summary>
        /// Comment edits call MoverRenewAttempt, so without a parent callback the whole comments
        /// group is disabled.
        /// </summary>
        private void ViewByMoverStatus()
        {
            if (RenewParentMover == null)
                DisableGroupComments();
        }

        /// <summary>
        /// Comments marked immutable on the chart cannot be edited here.
        /// </summary>
        private void ViewByImmutableParams()
        {
            if ((barchart.ImmutableParams & Immutable.Comments) != 0)
                DisableGroupComments();
        }

        /// <summary>
        /// Add is disabled here too; CommentButtonsView never re-enables it, so a disabled group
        /// stays disabled.
        /// </summary>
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

        /// <summary>
        /// Resyncs every control with the chart after it has changed elsewhere; samples, filler and
        /// mover are rebuilt, and the owner-drawn panels are invalidated so they repaint with the
        /// new values.
        /// </summary>
        public void RefreshView()
        {
            comboBoard.SelectedIndex = (int)barchart.MainArea.Board;
            btnBackClr.Enabled = barchart.MainArea.Board == Board.Opaque;
            FillCommentsList();
            CommentButtonsView();

            ViewByMoverStatus();
            ViewByImmutableParams();

            checkTextScale.Checked = barchart.ShowTextScale;
            checkNumScale.Checked = barchart.ShowNumScale;
            BorderShowRectangles();
            CreateColorSamples();
            CreateFiller();
            RenewMover();

            panelBorderStyle.Invalidate();
            panelBorderShow.Invalidate();
            panelVGrid.Invalidate();
            panelHGrid.Invalidate();
        }

        /// <summary>
        /// Line breaks become spaces so each comment fits one row. Item i always stands for
        /// barchart.Comments[i], and the selection, check and delete handlers rely on this.
        /// </summary>
        private void FillCommentsList()
        {
            listComments.Items.Clear();
            foreach (CommentToRect ctr in barchart.Comments)
            {
                string[] s = { ctr.Text.Replace("\r\n", " ") };
                ListViewItem lvi = new ListViewItem(s);
                lvi.Checked = ctr.Visible;
                listComments.Items.Add(lvi);
            }
        }

        /// <summary>
        /// With w = 8 on a 40 by 40 panel: rcN = (9, 0, 22, 8), rcS = (9, 31, 22, 8), rcW = (0, 9,
        /// 8, 22) and rcE = (31, 9, 8, 22), so the four strips do not overlap at the corners.
        /// </summary>
        private void BorderShowRectangles()
        {
            Rectangle rc = panelBorderShow.ClientRectangle;
            int w = 8;
            rcN = new Rectangle(rc.Left + w+1, rc.Top, rc.Width - 2 * (w + 1), w);
            rcS = new Rectangle(rcN.Left, rc.Bottom - (w + 1), rcN.Width, w);
            rcW = new Rectangle(rc.Left, rcN.Bottom + 1, w, rc.Height - 2 * (w + 1));
            rcE = new Rectangle(rc.Right - (w + 1), rcW.Top, w, rcW.Height);
        }

        /// <summary>
        /// Buttons that act on an existing comment need a selection; Add is left alone.
        /// </summary>
        private void CommentButtonsView()
        {
            bool bSelected = listComments.Items.Count > 0 && listComments.SelectedIndices.Count > 0;
            btnModify.Enabled = bSelected;
            btnDelete.Enabled = bSelected;
            btnCommentClr.Enabled = bSelected;
            btnCommentFont.Enabled = bSelected;
        }

        /// <summary>
        /// The resulting order is every sample in rcSamples order, then the filler, the basic-view
        /// button, the seven groups and the base level control. Because each sample is inserted at
        /// the head from last to first, mover index i is sample i, and OnMouseUp and iTouchedClr
        /// depend on that.
        /// </summary>
        private void RenewMover()
        {
            mover.Clear();
            mover.Add(groupScales);
            mover.Add(groupBorders);
            mover.Add(groupGrids);
            mover.Add(groupMainArea);
            mover.Add(groupComments);
            mover.Add(groupFilling);
            mover.Add(groupColors);

            mover.Add(ccBaseLevel);

            mover.Insert(0, btnBasicView);
            mover.Insert(0, filler);
            for (int i = rcSamples.Count - 1; i >= 0; i--)
                mover.Insert(0, rcSamples[i]);
        }

        #endregion


        #region   Event handlers

        private void Click_miRestoreFormDefaultView(object sender, EventArgs e)
        {
            FormBasicView();
        }

        private void Click_btnBasicView(object sender, EventArgs e)
        {
            FormBasicView();
        }

        /// <summary>
        /// DefaultView creates new groups, so the samples and filler are recreated inside them and
        /// the mover is refilled with the new objects.
        /// </summary>
        private void FormBasicView()
        {
            DefaultView();
            CreateColorSamples();
            CreateFiller();
            RenewMover();
            this.Invalidate();
        }

        private void Click_miCoversSwitch(object sender, EventArgs e)
        {
            bShowCovers = ! bShowCovers;
            this.Invalidate();
        }

        /// <summary>
        /// A caught color sample clips the cursor to the Colors frame shrunk by 4 pixels, so it can
        /// only be dragged along that group. The menu is reset to null so that OnMouseUp's later
        /// assignment always counts as a change and shows the menu, even if the same menu is chosen
        /// again.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs mea)
        {
            ptMouse_Down = mea.Location;
            if (mover.Catch(mea.Location, mea.Button))
            {
                int i = mover.CaughtObject;
                if (mover[i].Source is RectSample)
                {
                    Rectangle groupRect = groupColors.RectAround;
                    groupRect.Inflate(-4,-4);
                    Cursor.Clip = this.RectangleToScreen(groupRect);
                }
            }
            this.ContextMenuStrip = null;
        }

        /// <summary>
        /// A left-button release of a sample finds its new place by X. The first scan takes the
        /// first earlier sample at or right of the drop; otherwise the second scan takes the last
        /// sample still left of it. For example, with samples at 60, 120, 180 and 240, dropping
        /// sample 0 at 200 finds j = 2 (200 &gt; 180), so MoveColor(0, 2). The samples are then
        /// rebuilt, which snaps them back to even spacing in the new order.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs mea)
        {
            ptMouse_Up = mea.Location;
            Cursor.Clip = System.Drawing.Rectangle.Empty;
            double dist = Auxi_Geometry.Distance(ptMouse_Down, ptMouse_Up);
            if (mea.Button == MouseButtons.Left)
            {
                if (mover.Release())
                {
                    int i = mover.WasCaughtObject;
                    if (mover[i].Source is RectSample)
                    {
                        int j = 0;
                        for (; j < i; j++)
                            if (rcSamples[i].X <= rcSamples[j].X)
                                break;
                        if (j == i)
                        {
                            j = rcSamples.Count - 1;
                            for (; j > i; j--)
                                if (rcSamples[i].X > rcSamples[j].X)
                                    break;
                        }
                        if(i != j)
                        { 
                            barchart.MoveColor(i, j);
                            if (Changed != null)
                                Changed(this, new EventArgs());
                        }

                        CreateColorSamples();
                        RenewMover();
                        this.Invalidate();
                    }
                }
            }
            else if (mea.Button == MouseButtons.Right)
            {
                if (mover.Release())
                {
                    int i = mover.WasCaughtObject;
                    // A right click counts on a sample only if the mouse moved 3 pixels or less; a
                    // right click on the Colors frame gives -1, which leaves only Add and Reverse
                    // enabled.
                    if (mover[i].Source is RectSample && dist <= 3d)
                    {
                        iTouchedClr = i;
                        this.ContextMenuStrip = menuOnClrSample;

                    }
                    else if (mover[i].Source is Group
                        && (mover[i].Source as Group).ID == groupColors.ID)
                    {
                        iTouchedClr = -1;
                        this.ContextMenuStrip = menuOnClrSample;
                    }
                }
                else
                    this.ContextMenuStrip = menuOnEmpty;
            }
        }

        /// <summary>
        /// Dragging the filler pushes its coefficients into the chart and raises Changed on every
        /// move, so the chart follows the drag live.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs mea)
        {
            if (mover.Move(mea.Location))
            {
                int i = mover.CaughtObject;
                if (mover[i].Source is TwoEndFiller)
                {
                    barchart.FillCoefficients(filler.LeftEmpty, filler.FilledPart);
                    if (Changed != null)
                        Changed(this, new EventArgs());
                }
                this.Invalidate();
            }
        }

        private void OnContextMenuChanged(object sender, EventArgs e)
        {
            // The null check skips the change caused by OnMouseDown's reset; a real menu opens at
            // the point where the mouse was released.
            if(this.ContextMenuStrip != null)
                this.ContextMenuStrip.Show(this.PointToScreen(ptMouse_Up));
        }

        /// <summary>
        /// Modify and Delete need a touched sample. Delete also needs more colors than sets, so
        /// deletions stop at the set count: with 3 sets and 4 colors one deletion is allowed, then
        /// the item is disabled.
        /// </summary>
        private void OnOpening_menuOnSample(object sender, 
                                           System.ComponentModel.CancelEventArgs e)
        {
            menuOnClrSample.Items["miModifyColor"].Enabled = iTouchedClr >= 0;
            menuOnClrSample.Items["miDeleteColor"].Enabled = iTouchedClr >= 0
                                                   && barchart.Sets < barchart.Colors.Count;
        }

        #endregion


        #region    Paint

        /// <summary>
        /// Frames are painted first, then the checkbox labels, base level caption, filler and
        /// samples, so samples stay on top; covers come last when enabled.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            groupColors.Draw(g);
            groupFilling.Draw(g);
            groupComments.Draw(g);
            groupBorders.Draw(g);
            groupGrids.Draw(g);
            groupMainArea.Draw(g);
            groupScales.Draw(g);

            Auxi_Drawing.DrawTextToControl(g, checkTextScale, Side.E,
                    spaces.HorMin/2, strScales[0], this.Font, this.ForeColor);
            Auxi_Drawing.DrawTextToControl(g, checkNumScale, Side.E,
                    spaces.HorMin/2, strScales[1], this.Font, this.ForeColor);

            ccBaseLevel.Draw(g);

            filler.Draw(g);

            for (int i = 0; i < rcSamples.Count; i++)
                rcSamples[i].Draw(g);

            if (bShowCovers)
                mover.DrawCovers(g);
        }


        #endregion


        #region Colors

        /// <summary>
        /// The dialog starts from the last sample's color, which is the white placeholder when the
        /// chart has no colors.
        /// </summary>
        private void Click_miAddColor(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = rcSamples[rcSamples.Count - 1].Color;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                barchart.Colors.Add(cd.Color);
                if (Changed != null)
                    Changed(this, new EventArgs());
                CreateColorSamples();

                RenewMover();
                this.Invalidate();
            }
        }

        /// <summary>
        /// The sample is rebuilt afterwards anyway, so its new color comes from the chart.
        /// </summary>
        private void Click_miModifyColor(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = rcSamples[iTouchedClr].Color;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                rcSamples[iTouchedClr].Color = cd.Color;
                barchart.ChangeColor(iTouchedClr, cd.Color);
                if (Changed != null)
                    Changed(this, new EventArgs());
                CreateColorSamples();

                RenewMover();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Uses the index stored by the last right click; OnOpening_menuOnSample enables this item
        /// only when that index is valid and colors outnumber sets.
        /// </summary>
        private void Click_miDeleteColor(object sender, EventArgs e)
        {
            barchart.Colors.RemoveAt(iTouchedClr);
            if (Changed != null)
                Changed(this, new EventArgs());
            CreateColorSamples();

            RenewMover();
            this.Invalidate();
        }

        private void Click_miReverseColors(object sender, EventArgs e)
        {
            barchart.Colors.Reverse();
            if (Changed != null)
                Changed(this, new EventArgs());
            CreateColorSamples();

            RenewMover();
            this.Invalidate();
        }

        #endregion


        /*Borders*/

        #region Panel with samples of DashStyle

        private void OnPaint_panelBorderStyle(object sender, PaintEventArgs e)
        {
            Auxi_Drawing.DrawStylesWithoutEmpty(e.Graphics, sender as Panel,
                                    (int)barchart.MainArea.BorderStyle, LineDir.Ver);
        }

        /// <summary>
        /// The panel is split into five equal rows, and the row index becomes the DashStyle. With
        /// height 52, dy is 10: a click at y 37 gives 3, and a click at y 51 gives 5, which the
        /// clamp turns into 4, because the 2-pixel remainder at the bottom would otherwise yield 5.
        /// </summary>
        private void MouseDown_panelBorderStyle(object sender, MouseEventArgs mea)
        {
            int h = (sender as Panel).Height;
            int dy = h / 5;

            if (mea.Button == MouseButtons.Left)
            {
                    int i = mea.Y / dy;
                    i = Math.Min(Math.Max(0, i), 4);
                        barchart.MainArea.BorderStyle = (DashStyle)i;
                        (sender as Panel).Invalidate();

                        if (Changed != null)
                            Changed(this, new EventArgs());
            }
        }

        #endregion

        #region Panel with Borders to show

        private void Paint_panelBorderShow(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Enabled strips are filled with a shade between the form's back color and its dark
            // variant; all four are outlined in the same shade so disabled ones show as empty
            // frames.
            Color c = Auxi_Colours.IntermediateClr(0.8, this.BackColor, ControlPaint.Dark(this.BackColor));

            SolidBrush sb = new SolidBrush(c);
            if (barchart.MainArea.ShowBorders[0]) g.FillRectangle(sb, rcW);
            if (barchart.MainArea.ShowBorders[1]) g.FillRectangle(sb, rcN);
            if (barchart.MainArea.ShowBorders[2]) g.FillRectangle(sb, rcE);
            if (barchart.MainArea.ShowBorders[3]) g.FillRectangle(sb, rcS);
            Pen pen = new Pen(c);
            g.DrawRectangle(pen, rcW);
            g.DrawRectangle(pen, rcN);
            g.DrawRectangle(pen, rcE);
            g.DrawRectangle(pen, rcS);
            // Pen and brush are created per paint, so both are disposed here.
            pen.Dispose();
            sb.Dispose();
        }

        private void MouseMove_panelBorderShow(object sender, MouseEventArgs mea)
        {
            // The hand cursor shows only over a strip; elsewhere the panel keeps its default
            // cursor.
            if (rcW.Contains(mea.Location) || rcN.Contains(mea.Location)
                || rcE.Contains(mea.Location) || rcS.Contains(mea.Location))
                Cursor.Current = Cursors.Hand;
        }

        private void MouseDown_panelBorderShow(object sender, MouseEventArgs mea)
        {
            if (mea.Button == MouseButtons.Left)
            {
                // One flag is flipped, then the array is written back through the property setter
                // before repainting. The index follows the W, N, E, S mapping used by the paint
                // handler.
                bool[] b = barchart.MainArea.ShowBorders;
                if (rcW.Contains(mea.Location))
                {
                    b[0] = !b[0];
                    barchart.MainArea.ShowBorders = b;
                    panelBorderShow.Invalidate();
                    if (Changed != null)
                        Changed(this, new EventArgs());
                }
                else if (rcN.Contains(mea.Location))
                {
                    b[1] = !b[1];
                    barchart.MainArea.ShowBorders = b;
                    panelBorderShow.Invalidate();
                    if (Changed != null)
                        Changed(this, new EventArgs());
                }
                else if (rcE.Contains(mea.Location))
                {
                    b[2] = !b[2];
                    barchart.MainArea.ShowBorders = b;
                    panelBorderShow.Invalidate();
                    if (Changed != null)
                        Changed(this, new EventArgs());
                }
                else if (rcS.Contains(mea.Location))
                {
                    b[3] = !b[3];
                    barchart.MainArea.ShowBorders = b;
                    panelBorderShow.Invalidate();
                    if (Changed != null)
                        Changed(this, new EventArgs());
                }
            }
        }

        #endregion

        private void Click_btnBorderClr(object sender, EventArgs ea)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = barchart.MainArea.BorderColor;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                barchart.MainArea.BorderColor = cd.Color;
                toolTip1.SetToolTip(btnBorderClr, Auxi_Convert.ClrToStr(barchart.MainArea.BorderColor, ColorStr.IN_ROWS));
                if (Changed != null)
                    Changed(this, new EventArgs());
            }
        }


        /*Main area*/

        private void Click_btnBackClr(object sender, EventArgs e)
        {
            // The dialog starts at the chart's current back color; cancelling changes nothing and
            // raises no event.
            ColorDialog cd = new ColorDialog();
            cd.Color = barchart.MainArea.BackColor;

            if (cd.ShowDialog() == DialogResult.OK)
            {
                barchart.MainArea.BackColor = cd.Color;
                toolTip1.SetToolTip(btnBackClr, Auxi_Convert.ClrToStr(barchart.MainArea.BackColor, ColorStr.IN_ROWS));
                if (Changed != null)
                    Changed(this, new EventArgs());
            }

        }

        private void SelectedIndexChanged_comboBoard(object sender, EventArgs e)
        {
            // The combo index is cast straight to Board, so the item order Transparent, Opaque
            // must match the enum's values; the back color button works only for Opaque.
            barchart.MainArea.Board = (Board)(sender as ComboBox).SelectedIndex;
            btnBackClr.Enabled = barchart.MainArea.Board == Board.Opaque;
            if (Changed != null)
                Changed(this, new EventArgs());
        }


        /*Scales*/

        private void Click_checkTextScale(object sender, EventArgs e)
        {
            // Showing or hiding a scale changes the chart's parts, so the parent is asked to renew
            // its mover.
            barchart.ShowTextScale = (sender as CheckBox).Checked;
            if (Changed != null)
                    Changed(this, new EventArgs());
            MoverRenewAttempt();
        }

        private void Click_checkNumScale(object sender, EventArgs e)
        {
            barchart.ShowNumScale = (sender as CheckBox).Checked;
            if (Changed != null)
                Changed(this, new EventArgs());
             MoverRenewAttempt();
        }

        #region Panels with samples of Grids looks

        private void OnPaint_panelVerGridStyle(object sender, PaintEventArgs e)
        {
            Auxi_Drawing.DrawStyles_verlines(e.Graphics, sender as Panel,
                                    (int)barchart.MainArea.VerGridStyle,
                                     barchart.MainArea.ShowVerGrid);
        }

        private void OnPaint_panelHorGridStyle(object sender, PaintEventArgs e)
        {
            Auxi_Drawing.DrawStyles_horlines(e.Graphics, sender as Panel,
                                    (int)barchart.MainArea.HorGridStyle,
                                    barchart.MainArea.ShowHorGrid);
        }

        /// <summary>
        /// The width is split into six columns: the first five pick a DashStyle and turn the grid
        /// on, anything from the sixth onward turns it off. With width 110, dx is 18, so x 40 gives
        /// style 2 and x 95 or 109 hides the grid.
        /// </summary>
        private void MouseDown_panelVerGridStyle(object sender, MouseEventArgs mea)
        {
            int w = (sender as Panel).Width;
            int dx = w / 6;


            if (mea.Button == MouseButtons.Left)
            {
                int i = mea.X / dx;
                if (i < 5)
                {
                    barchart.MainArea.ShowVerGrid = true;
                    barchart.MainArea.VerGridStyle = (DashStyle)i;
                }
                else
                    barchart.MainArea.ShowVerGrid = false;

                (sender as Panel).Invalidate();

                if (Changed != null)
                    Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Same scheme as the vertical panel, but by rows: with height 71, dy is 11, so y 60 gives
        /// 5 and hides the grid.
        /// </summary>
        private void MouseDown_panelHorGridStyle(object sender, MouseEventArgs mea)
        {
            int h = (sender as Panel).Height;
            int dy = h / 6;


            if (mea.Button == MouseButtons.Left)
            {
                int i = mea.Y / dy;
                if (i < 5)
                {
                    barchart.MainArea.ShowHorGrid = true;
                    barchart.MainArea.HorGridStyle = (DashStyle)i;
                }
                else
                    barchart.MainArea.ShowHorGrid = false;

                (sender as Panel).Invalidate();

                if (Changed != null)
                    Changed(this, new EventArgs());
            }
        }

        #endregion


        #region Click btns

        private void Click_btnVerGridClr(object sender, EventArgs ea)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = barchart.MainArea.VerGridColor;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                barchart.MainArea.VerGridColor = cd.Color;
                toolTip1.SetToolTip(btnVGridClr, Auxi_Convert.ClrToStr(barchart.MainArea.VerGridColor, ColorStr.IN_ROWS));
                if (Changed != null)
                    Changed(this, new EventArgs());
            }

        }

        private void Click_btnHorGridClr(object sender, EventArgs ea)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = barchart.MainArea.HorGridColor;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                barchart.MainArea.HorGridColor = cd.Color;
                toolTip1.SetToolTip(btnHGridClr, Auxi_Convert.ClrToStr(barchart.MainArea.HorGridColor, ColorStr.IN_ROWS));
                if (Changed != null)
                    Changed(this, new EventArgs());
            }

        }

        /// <summary>
        /// Acts only on Enter and only when the text parses; the box is then refilled from the
        /// chart's stored value in the scale's format.
        /// </summary>
        private void KeyDown_textBaseLevel(object sender, KeyEventArgs kea)
        {
            TextBox tb = (TextBox)sender;
            if (kea.KeyCode == Keys.Return)
            {
                double bl;
                bool b = Auxi_Convert.GetDouble(tb.Text, "Base level", out bl, true);
                if (b)
                {
                    barchart.BaseLevel = bl;
                    tb.Text = barchart.BaseLevel.ToString(barchart.NumScale.ValuesFormat);
                    if (Changed != null)
                        Changed(this, new EventArgs());
                }
            }
        }

        #endregion


        #region   Comments

        /// <summary>
        /// Loads the selected comment's font, color and text into the editor, so the color, font
        /// and modify buttons start from that comment's values.
        /// </summary>
        private void SelectedIndexChanged_listTexts(object sender, EventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv.SelectedIndices.Count > 0)
            {
                int i = lv.SelectedIndices[0];
                CommentToRect ctr = barchart.Comments[i];
                fontComment = ctr.Font;
                clrComment = ctr.Color;
                textNewComment.Text = ctr.Text;

                toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));
                toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
            }
            CommentButtonsView();
        }

        /// <summary>
        /// NewValue is the state about to be applied; the chart's visibility is set from it, then
        /// the chart's cover is redefined and the parent's mover renewed.
        /// </summary>
        private void ItemCheck_listComments(object sender, ItemCheckEventArgs e)
        {
            if(bAfterInit)
            { 
                barchart.Comments[e.Index].Visible = e.NewValue == CheckState.Checked;
                barchart.DefineCover();
                MoverRenewAttempt();
                if (Changed != null)
                    Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// The chosen color always becomes the color for new comments, and it is also given to the
        /// selected comment; Changed is raised only if that comment is visible.
        /// </summary>
        private void Click_btnCommentClr(object sender, EventArgs ea)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = clrComment;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                clrComment = cd.Color;
                toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
                if (listComments.SelectedIndices.Count > 0)
                {
                    int i = listComments.SelectedIndices[0];
                    barchart.Comments[i].Color = clrComment;
                    if (barchart.Comments[i].Visible && Changed != null)
                        Changed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// A font change also asks the parent to renew its mover; Changed is raised only for a
        /// visible comment.
        /// </summary>
        private void Click_btnCommentFont(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = fontComment;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                fontComment = fd.Font;
                toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));
                if (listComments.SelectedIndices.Count > 0)
                {
                    int i = listComments.SelectedIndices[0];
                    barchart.Comments[i].Font = fontComment;
                    MoverRenewAttempt();
                    if (barchart.Comments[i].Visible)
                        if (Changed != null)
                            Changed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The list is refilled after removal so that item indices again match the chart's comment
        /// list.
        /// </summary>
        private void Click_btnDeleteComment(object sender, EventArgs ea)
        {
            if (listComments.SelectedIndices.Count > 0)
            {
                int i = listComments.SelectedIndices[0];
                barchart.RemoveComment(i);
                MoverRenewAttempt();
                if (Changed != null)
                    Changed(this, new EventArgs());
                FillCommentsList();
            }
            else
                MessageBox.Show("Comment to delete is not selected", "Delete comment",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Trailing whitespace is trimmed, so text of spaces only counts as empty; the comment uses
        /// the current editing font and color.
        /// </summary>
        private void Click_AddComment(object sender, EventArgs ea)
        {
            string s = textNewComment.Text.TrimEnd();
            if (string.IsNullOrEmpty(s))
            {
                MessageBox.Show("Text of the new comment is not ready", "Add comment",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                barchart.AddComment(0.5, 0.5, s, fontComment, 0, clrComment);
                MoverRenewAttempt();
                if (Changed != null)
                    Changed(this, new EventArgs());
                FillCommentsList();
            }
        }

        /// <summary>
        /// The trimmed text replaces the selected comment's text, and that comment's cover is
        /// redefined before the list is refilled.
        /// </summary>
        private void Click_btnModifyComment(object sender, EventArgs ea)
        {
            if (listComments.SelectedIndices.Count > 0)
            {
                int i = listComments.SelectedIndices[0];
                string s = textNewComment.Text.TrimEnd();
                if (string.IsNullOrEmpty(s))
                    MessageBox.Show("The comment's text cannot be modified to an empty string.", "Modify comment",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else
                {
                    barchart.Comments[i].Text = s;
                    barchart.Comments[i].DefineCover();
                    if (Changed != null)
                        Changed(this, new EventArgs());
                    FillCommentsList();
                }
            }
            else
                MessageBox.Show("Comment to modify is not selected", "Modify comment",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        #endregion

        private void Click_logo(object sender, EventArgs e)
        {
            // Shown modally and disposed as soon as it closes.
            Form_AboutLibrary form_about = new Form_AboutLibrary();
            form_about.ShowDialog();
            form_about.Dispose();
        }

        #region System.Registry

        #region Auxi_Registry methods

        /// <summary>
        /// The subkey uses the executable's name up to its first dot. The record holds version,
        /// font name and size, client size, then Left, Top, Width and Height of each group from
        /// index 5 to 32, the base level box location at 33 and 34, and the button location at 35
        /// and 36. Any failure is swallowed, and the key is closed in finally.
        /// </summary>
        private void SaveInfoToRegistry()
        {
            string sOwn = System.Windows.Forms.Application.ExecutablePath;
            string sShort = Auxi_Common.FileNameView(sOwn, NameView.AfterLastDivider);

            string[] sar = sShort.Split('.');
            string strSubKey = "Software\\Applications_C#\\";
            strSubKey += sar[0];
            strSubKey += "\\";
            strSubKey += strAddRegKey;


            Microsoft.Win32.RegistryKey regKeySelf = null;

            try
            {
                /*Open the registry subkey for writing.*/
                regKeySelf =
                    Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strSubKey, true);

                if (regKeySelf == null)
                    regKeySelf =
                    Microsoft.Win32.Registry.CurrentUser.CreateSubKey(strSubKey);

                regKeySelf.SetValue(nameSizes, new string[]{version.ToString(),
                    this.Font.Name, this.Font.SizeInPoints.ToString(),
                    ClientSize.Width.ToString(), ClientSize.Height.ToString(),
                    groupColors.Left.ToString(), groupColors.Top.ToString(),
                    groupColors.Width.ToString(), groupColors.Height.ToString(),
                    groupFilling.Left.ToString(), groupFilling.Top.ToString(),
                    groupFilling.Width.ToString(), groupFilling.Height.ToString(),
                    groupComments.Left.ToString(), groupComments.Top.ToString(),
                    groupComments.Width.ToString(), groupComments.Height.ToString(),
                    groupBorders.Left.ToString(), groupBorders.Top.ToString(),
                    groupBorders.Width.ToString(), groupBorders.Height.ToString(),
                    groupGrids.Left.ToString(), groupGrids.Top.ToString(),
                    groupGrids.Width.ToString(), groupGrids.Height.ToString(),
                    groupMainArea.Left.ToString(), groupMainArea.Top.ToString(),
                    groupMainArea.Width.ToString(), groupMainArea.Height.ToString(),
                    groupScales.Left.ToString(), groupScales.Top.ToString(),
                    groupScales.Width.ToString(), groupScales.Height.ToString(),
                    textBaseLevel.Bounds.X.ToString(), textBaseLevel.Bounds.Y.ToString(),
                    btnBasicView.Left.ToString(), btnBasicView.Top.ToString()},
                    Microsoft.Win32.RegistryValueKind.MultiString);
            }
            catch
            {
            }
            finally
            {
                if (regKeySelf != null)
                    regKeySelf.Close();
            }
        }

        /// <summary>
        /// Applies a saved layout only if it has at least 35 entries, was saved by version 506 or
        /// later, and used the same font name and size, since all sizes were measured in that font.
        /// Records from before 508 or shorter than 37 entries keep the default button position. If
        /// parsing fails partway, values already applied stay and the exception is swallowed.
        /// </summary>
        private void RestoreFromRegistry()
        {
            string sOwn = System.Windows.Forms.Application.ExecutablePath;
            string sShort = Auxi_Common.FileNameView(sOwn, NameView.AfterLastDivider);

            string[] sar = sShort.Split('.');
            string strSubKey = "Software\\Applications_C#\\";
            strSubKey += sar[0];
            strSubKey += "\\";
            strSubKey += strAddRegKey;


            Microsoft.Win32.RegistryKey regKeySelf = null;

            try
            {
                /*Open the registry subkey for writing.*/
                regKeySelf = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strSubKey, true);
                if (regKeySelf != null)
                {
                    string[] str = (string[])regKeySelf.GetValue(nameSizes);
                    if (str != null && str.Length >= 35)
                    {
                        int v = Convert.ToInt32(str[0]);
                        if (v >= 506 && Font.Name == str[1] && Font.SizeInPoints == Convert.ToSingle(str[2]))
                        {
                            ClientSize = Auxi_Convert.ToSize(str, 3);
                            groupColors.RectAround = Auxi_Convert.ToRectangle(str, 5);
                            groupFilling.RectAround = Auxi_Convert.ToRectangle(str, 9);
                            groupComments.RectAround = Auxi_Convert.ToRectangle(str, 13);
                            groupBorders.RectAround = Auxi_Convert.ToRectangle(str, 17);
                            groupGrids.RectAround = Auxi_Convert.ToRectangle(str, 21);
                            groupMainArea.RectAround = Auxi_Convert.ToRectangle(str, 25);
                            groupScales.RectAround = Auxi_Convert.ToRectangle(str, 29);
                            textBaseLevel.Location = Auxi_Convert.ToPoint(str, 33);
                            // Rebuilt around the text box at its restored location, replacing the
                            // one DefaultView made.
                            ccBaseLevel = new CommentedControlLTP(this,
                              textBaseLevel, Side.N, StringAlignment.Near, strTitle[7]);

                            if (v == 508 && str.Length >= 37)
                                btnBasicView.Location = Auxi_Convert.ToPoint(str, 35);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (regKeySelf != null)
                    regKeySelf.Close();
            }
        }
        #endregion


        #endregion
   }
}
