/*
 * Implements the dialog that edits one vertical Scale: its end values, grid step or minimum grid
 * lines, number format and font, line and tick display, the rotation center and angle of the
 * numbers, and the comments attached to the scale. The constructor builds a default layout of four
 * movable frames and then lays any layout stored in the registry over it. InitParams must run
 * next, because it binds the Scale that painting and every handler read. Each handler writes its
 * change straight into the Scale and raises Changed so the owner can redraw. Closing the form
 * clears the Scale's back-link and saves the layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace MoveGraphLibrary
{
    public partial class Form_VerScaleParams : Form
    {
        #region Variables
        /// <summary>
        /// Written as the first entry of the saved layout; RestoreFromRegistry accepts entries from
        /// 506 on and reads the btnBasicView position only when this number is 508.
        /// </summary>
        int version = 508;      // version of the program to rewrite the RegistryKey

        /// <summary>
        /// Used as the last segment of the registry subkey, and also as the form's Name and its
        /// initial Text.
        /// </summary>
        const string strAddRegKey = "Form_VerScaleParams";
        const string nameSizes = "Sizes";

        /// <summary>
        /// Delegate that backs the Changed event; each handler checks it for null before invoking
        /// it, so raising with no subscribers does nothing.
        /// </summary>
        EventHandler changedHandlers = null;        // for event changed

        /// <summary>
        /// Separate from mover, which works in form coordinates: this one handles only the controls
        /// inside panelLines, in panel coordinates, through its own mouse handlers.
        /// </summary>
        Mover moverOnPanel = new Mover();

        /// <summary>
        /// The order matches the cc* objects built in RenewMoverOnPanel, and sizefStrsLines is
        /// measured from this array, so index 5 ("SubIntervals") sets the panel's default width.
        /// </summary>
        string[] strsLines = { "Main line", "Inner ticks", "End ticks", "Ticks", "Subticks", "SubIntervals" };
        /// <summary>
        /// OnPaint draws indices 1 to 8 next to their controls, and index 0 becomes the Numbers
        /// frame title; indices 1 and 6 are the two labels that fix the column where the value text
        /// boxes start.
        /// </summary>
        string[] strsNumbers = { 
            "Numbers", "Top", "Adjust to grid", "Inner", "step", 
            "lines", "Bottom", "Adjust to grid", "Format" 
        };

        /// <summary>
        /// Set only by InitParams; OnPaint and all change handlers dereference it.
        /// </summary>
        Scale scale;
        /// <summary>
        /// Callback into the owner's mover, called after comments change; when it is null, comment
        /// editing is turned off.
        /// </summary>
        Delegate_NoParams RenewParentMover = null;

        /// <summary>
        /// Font and color for the next comment added; choosing a comment in the list replaces them
        /// with that comment's own font and color.
        /// </summary>
        Font fontComment;
        Color clrComment;

        Point ptMouse_Down;
        Point ptMouse_Up;
        Mover mover;
        Group groupNumbers;
        Group groupPosition;
        Group groupLines;
        Group groupComments;
        /// <summary>
        /// Draggable "Sample" text inside the Position frame; it is rebuilt by CreateSpottedSample
        /// whenever the scale's rotation settings may have changed.
        /// </summary>
        SpottedTextSample spottedSample = null;

        /// <summary>
        /// Each pairs a panelLines control with its label so moverOnPanel can drag both together;
        /// the color and flip buttons have no label.
        /// </summary>
        CommentedControlLTP ccMainLine;
        CommentedControlLTP ccInnerTicks;
        CommentedControlLTP ccEndTicks;
        CommentedControlLTP ccTicksLen;
        CommentedControlLTP ccSubticks;
        CommentedControlLTP ccSubintervals;
        CommentedControlLTP ccLineClr;
        CommentedControlLTP ccFlipTicks;

        /// <summary>
        /// Positions in panelLines coordinates; DefaultPanelView or RestoreFromRegistry fills them,
        /// and RenewMoverOnPanel places the controls there.
        /// </summary>
        Point pt_checkMainLine;
        Point pt_checkInnerTicks;
        Point pt_checkEndTicks;
        Point pt_posintTicksLen;
        Point pt_posintSubTicksLen;
        Point pt_numericSubIntervals;
        Point pt_btnLineClr;
        Point pt_btnFlipTicks;

        /// <summary>
        /// The panel size computed in DefaultPanelView; the Lines frame's default size and its
        /// RectRange limits come from it.
        /// </summary>
        Size sizeDefaultPanelLines;

        /// <summary>
        /// Measured once in the constructor with the form's font; the layout code relies on these
        /// sizes and never measures again.
        /// </summary>
        SizeF[] sizefStrsLines;
        SizeF[] sizefStrsNumbers;
        Spaces spaces;

        /// <summary>
        /// Computed once from the list size set in the designer: a 200-pixel list gives 133, which
        /// DefaultView scales back by 3/2 to 199.
        /// </summary>
        int minWidth_listComments;
        int minHeight_listComments;

        /// <summary>
        /// Set by InitParams; until then CreateSpottedSample and PositionGroupMoveResize return at
        /// once, because they need the scale.
        /// </summary>
        bool bSourceDeclared = false;
        /// <summary>
        /// Set at the very end of InitParams, so the ItemCheck events raised while the list is
        /// first filled do not write back into the scale.
        /// </summary>
        bool bAfterInit = false;
        #endregion
        #region Events
        /// <summary>
        /// Add and remove are marked Synchronized, so they take a lock on this form instance while
        /// the delegate is combined or removed.
        /// </summary>
        public event EventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                changedHandlers += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                changedHandlers -= value;
            }
        }
        #endregion
        #region Constructor
        public Form_VerScaleParams(Font fnt)
        {
            // The designer controls must exist before any sizes below are read from them.
            InitializeComponent();

            // The Safe clipping setting keeps dragged objects inside the form.
            mover = new Mover(this);
            mover.Clipping = Clipping.Safe;

            if (fnt != null)
            {
                Font = fnt;
            }
            // Captured after the optional font change, so the first new comment uses the dialog's
            // final font and text color.
            fontComment = this.Font;
            clrComment = this.ForeColor;

            // Strings are measured after the font is applied, so every layout size below follows
            // the chosen font.
            sizefStrsNumbers = Auxi_Geometry.MeasureStrings(this, strsNumbers);
            sizefStrsLines = Auxi_Geometry.MeasureStrings(this, strsLines);
            spaces = new Spaces(Convert.ToInt32(sizefStrsLines[0].Height));

            // panelOrigin spans from the top of textStep to the bottom of textMinLines, with each
            // radio button centered on its text box. With the designer sizes (tops 135 and 163,
            // boxes 22 high, radios 16 high) the panel becomes 50 high, radioStep.Top is 3 and
            // radioMinLines.Top is 50 - 22 + 3 = 31.
            panelOrigin.Height = textMinLines.Bottom - textStep.Top;
            panelOrigin.Width = radioStep.Width;
            radioStep.Top = (textStep.Height - radioStep.Height) / 2;
            radioMinLines.Top = panelOrigin.Height - textMinLines.Height +
                (textMinLines.Height - radioMinLines.Height) / 2;

            minWidth_listComments = listComments.Width * 2 / 3;
            minHeight_listComments = 3 * btnDelete.Height;
            // The order matters: DefaultView creates the groups and default points,
            // RestoreFromRegistry may then overwrite their rectangles and points, and only after
            // that does RenewMoverOnPanel move the panel controls to the resulting points.
            DefaultView();
            RestoreFromRegistry();
            RenewMoverOnPanel();
            // Tints the panel 10 percent of the way from its own background toward a darker shade
            // of it, so it stands apart from the form.
            panelLines.BackColor = Auxi_Colours.IntermediateClr(0.1, panelLines.BackColor,
                ControlPaint.Dark(panelLines.BackColor));
        }
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Drops the link set at the end of InitParams before the layout is saved.
            scale.VerParamsForm = null;
            SaveInfoToRegistry(); // at closing info to registry
        }
        #endregion
        #region View
        #region View parameters
        /// <summary>
        /// Computes the default panelLines size and the default control positions inside it. The
        /// controls are stacked in one column: three check boxes, each one string height plus
        /// VerMin apart, then the two length boxes and the sub-interval counter. For example, with
        /// a string height of 16, VerMin of 4 and 22-pixel boxes, the height is 3*(16+4) + 22+4 +
        /// 22+4 + 22 = 134. The color and flip buttons sit in a column at the right edge.
        /// </summary>
        private void DefaultPanelView()
        {
            int sizeHeightLines = Convert.ToInt32(sizefStrsLines[0].Height);
            // The width is the counter, half a HorMin gap, the widest label ("SubIntervals") and
            // the button column; the three check boxes and the length boxes have narrower labels
            // and fit inside it.
            sizeDefaultPanelLines = new Size(
                numericSubIntervals.Width + spaces.HorMin / 2 + Convert.ToInt32(sizefStrsLines[5].Width) + btnLineClr.Width,
                3 * (sizeHeightLines + spaces.VerMin) + posintTicksLen.Height +
                spaces.VerMin + posintSubTicksLen.Height +
                spaces.VerMin + numericSubIntervals.Height
            );
            panelLines.Size = sizeDefaultPanelLines;

            int w = 0;
            // Each check box is centered on a string-height row; RenewMoverOnPanel applies this
            // point, and so does a registry restore of the same value.
            pt_checkMainLine = new Point(w, sizeHeightLines / 2 - checkMainLine.Height / 2);
            pt_checkInnerTicks = new Point(w, pt_checkMainLine.Y + sizeHeightLines + spaces.VerMin);
            pt_checkEndTicks = new Point(w, pt_checkInnerTicks.Y + sizeHeightLines + spaces.VerMin);

            pt_posintTicksLen = new Point(w,  3 * (sizeHeightLines + spaces.VerMin));

            pt_posintSubTicksLen = new Point(w, pt_posintTicksLen.Y + 
                posintTicksLen.Height + spaces.VerMin);

            pt_numericSubIntervals = new Point(w, pt_posintSubTicksLen.Y + 
                posintSubTicksLen.Height + spaces.VerMin);

            // This uses panelLines.Width, which was set a few lines above, so the buttons line up
            // with the new default right edge and not with the previous size.
            int x = panelLines.Width - (btnLineClr.Width + spaces.HorMin);
            pt_btnLineClr = new Point(x, spaces.VerMin);
            pt_btnFlipTicks = new Point(x, pt_btnLineClr.Y + btnLineClr.Height + spaces.VerMin);
        }
        /// <summary>
        /// Returns the size of the Numbers frame as the largest of three row widths plus frame
        /// margins. The rows are: a check box, the wider of the "Top"/"Bottom" labels and a value
        /// box; a check box, the radio panel and the step box; and the three buttons, the format
        /// combo and its label. The height stacks the same rows that NumbersGroupMoveResize places,
        /// so the two methods must change together.
        /// </summary>
        private Size GroupNumbersSize()
        {
            Size size = new Size();
            int w1 = checkNumRB.Width + spaces.HorMin / 2 +
                Convert.ToInt32(Math.Max(sizefStrsNumbers[1].Width, sizefStrsNumbers[6].Width)) +
                2 * spaces.HorMin + textRB.Width;
            int w2 = checkNumRB.Width + spaces.HorMin / 2 +
                panelOrigin.Width + spaces.HorMin + textStep.Width;
            // Three button widths are used even though the checked row holds two checks; this
            // matches the swap, color and font buttons placed side by side in
            // NumbersGroupMoveResize.
            int w3 = 3 * btnNumsFont.Width + spaces.HorMin +
                comboFormat.Width + spaces.HorMin + Convert.ToInt32(sizefStrsNumbers[8].Width);

            size.Width = spaces.Left_inFrame + Math.Max(Math.Max(w1, w2), w3) + spaces.Right_inFrame;

            int h = Convert.ToInt32(sizefStrsNumbers[0].Height);
            size.Height = spaces.Top_inFrame + textLT.Height + spaces.VerMin + h + 2 * spaces.VerMin +
                h + spaces.VerMin + panelOrigin.Height + 2 * spaces.VerMin +
                textRB.Height + spaces.VerMin + h + 2 * spaces.VerMin +
                btnNumsFont.Height + spaces.Btm_inFrame;

            return size;
        }
        /// <summary>
        /// Rebuilds all four groups at their default sizes and sets the client size around them.
        /// Numbers sits at the top left below btnBasicView, Position to its right at the same
        /// height, Lines below Numbers, and Comments to the right of Lines. New Group objects
        /// replace the old ones, so callers must run RenewMover afterwards.
        /// </summary>
        private void DefaultView()
        {
            btnBasicView.Location = new Point(1, 1);

            DefaultPanelView();

            Rectangle rectNumbers = new Rectangle(
                new Point(spaces.FormSideSpace, btnBasicView.Bottom + spaces.Ver_betweenFrames), 
                GroupNumbersSize()
            );

            Rectangle rectPosition = new Rectangle(
                rectNumbers.Right + spaces.Hor_betweenFrames, rectNumbers.Top, 200, rectNumbers.Height
            );

            Rectangle rectLines = new Rectangle(
                rectNumbers.Left, rectNumbers.Bottom + spaces.Ver_betweenFrames,
                spaces.Left_inFrame + sizeDefaultPanelLines.Width + spaces.Right_inFrame,
                spaces.Top_inFrame + sizeDefaultPanelLines.Height + spaces.Btm_inFrame
            );

            // Restores the list to the width set in the designer, less the loss to integer
            // division (200 gives 133, and 133*3/2 gives 199), and to the height of three buttons.
            listComments.Width = minWidth_listComments * 3 / 2;
            listComments.Height = minHeight_listComments;
            // The single column fills the list except for a scroll bar and a 4-pixel margin, so no
            // horizontal scroll bar appears.
            listComments.Columns[0].Width = listComments.Width - 
                (SystemInformation.VerticalScrollBarWidth + 4);

            int wComm = spaces.Left_inFrame + minWidth_listComments * 3 / 2 +
                spaces.HorMin + btnDelete.Width + spaces.Right_inFrame;
            // Five button heights fit the column of delete, color, font, modify and add, with
            // VerMin gaps above the last two.
            int hComm = spaces.Top_inFrame + 5 * btnDelete.Height + 2 * spaces.VerMin +
                spaces.Btm_inFrame;

            Rectangle rectComments = new Rectangle(
                rectLines.Right + spaces.Hor_betweenFrames, rectLines.Top, wComm, hComm);

            // The Numbers frame gets no RectRange, unlike the other three.
            groupNumbers = new Group(this, rectNumbers, strsNumbers[0], NumbersGroupMoveResize);

            groupPosition = new Group(this, rectPosition,
                new RectRange(100, 600, 100, 600),
                "Position", PositionGroupMoveResize
            );

            // The Lines frame may shrink to half the default width and a third of the default
            // height, and grow to three times each.
            groupLines = new Group(this, rectLines,
                new RectRange(
                    sizeDefaultPanelLines.Width / 2, sizeDefaultPanelLines.Width * 3,
                    sizeDefaultPanelLines.Height / 3, sizeDefaultPanelLines.Height * 3
                ), "Lines and ticks", LinesGroupMoveResize
            );

            groupComments = new Group(this, rectComments,
                new RectRange(wComm * 2 / 3, wComm * 3, hComm, hComm * 3),
                "Comments", CommentsGroupMoveResize
            );

            // Each callback lays out the controls of its group inside the new rectangle;
            // PositionGroupMoveResize does nothing until InitParams has run.
            NumbersGroupMoveResize();
            PositionGroupMoveResize();
            LinesGroupMoveResize();
            CommentsGroupMoveResize();

            ClientSize = new Size(
                Math.Max(rectPosition.Right, rectComments.Right) + spaces.FormSideSpace,
                Math.Max(rectLines.Bottom, rectComments.Bottom) + spaces.FormBtmSpace
            );
        }
        #endregion
        #region Groups actions
        /// <summary>
        /// Places the Numbers controls from the frame's current rectangle, so it runs whenever that
        /// frame is moved or resized. x1 is the check box column, x3 the indented column for the
        /// adjust boxes and radio panel, and x6 the value box column after the wider of the
        /// "Top"/"Bottom" labels. Every y value is centered on the row it belongs to: check boxes
        /// on their text boxes, adjust boxes on a string-height row below them, and the combo box
        /// on the button row.
        /// </summary>
        private void NumbersGroupMoveResize()
        {
            Rectangle rectAround = groupNumbers.RectAround;

            int x1 = rectAround.Left + spaces.Left_inFrame;
            int x2 = x1 + checkNumLT.Width + spaces.HorMin / 2;
            int x3 = x2 + spaces.HorMin / 2;
            int x6 = x2 + Convert.ToInt32(Math.Max(
                sizefStrsNumbers[1].Width, sizefStrsNumbers[6].Width)) + 2 * spaces.HorMin;

            int hStr = Convert.ToInt32(sizefStrsNumbers[0].Height);

            int yLT = rectAround.Top + spaces.Top_inFrame;
            int yChLT = yLT + textLT.Height / 2 - checkNumLT.Height / 2;
            int yAdjustLT = yLT + textLT.Height + spaces.VerMin + hStr / 2 - checkAdjustLT.Height / 2;

            int yInner = yLT + textLT.Height + spaces.VerMin + hStr + 2 * spaces.VerMin;
            int yChInner = yInner + hStr / 2 - checkNumInner.Height / 2;
            // The radio panel starts below the Inner row: half a string height under the center of
            // checkNumInner, plus a VerMin gap.
            int yPnlOrigin = yChInner + checkNumInner.Height / 2 + hStr / 2 + spaces.VerMin;

            int yRB = yPnlOrigin + panelOrigin.Height + 2 * spaces.VerMin;
            int yChRB = yRB + textRB.Height / 2 - checkNumRB.Height / 2;
            int yAdjRB = yRB + textRB.Height + spaces.VerMin + hStr / 2 - checkAdjustRB.Height / 2;

            int yBtns = yRB + textRB.Height + spaces.VerMin + hStr + 2 * spaces.VerMin;

            int yCombo = yBtns + btnNumsFont.Height / 2 - comboFormat.Height / 2;

            checkNumLT.Location = new Point(x1, yChLT);
            textLT.Location = new Point(x6, yLT);
            checkAdjustLT.Location = new Point(x3, yAdjustLT);

            checkNumInner.Location = new Point(x1, yChInner);
            panelOrigin.Location = new Point(x3, yPnlOrigin);
            // The step and min-lines boxes line up with the top and bottom of the radio panel,
            // which the constructor sized to hold exactly these two boxes.
            textStep.Location = new Point(x6, panelOrigin.Top);
            textMinLines.Location = new Point(x6, panelOrigin.Bottom - textMinLines.Height);

            checkNumRB.Location = new Point(x1, yChRB);
            textRB.Location = new Point(x6, yRB);
            checkAdjustRB.Location = new Point(x3, yAdjRB);

            btnSwapValues.Location = new Point(x1, yBtns);
            btnNumsClr.Location = new Point(btnSwapValues.Right, yBtns);
            btnNumsFont.Location = new Point(btnNumsClr.Right, yBtns);

            comboFormat.Location = new Point(btnNumsFont.Right + spaces.HorMin, yCombo);
            Update();
        }
        /// <summary>
        /// Keeps the sample's rotation center at the middle of the Position frame plus the scale's
        /// stored shift, so the shift stays relative to the frame while the frame moves. The method
        /// returns before InitParams has set the scale.
        /// </summary>
        private void PositionGroupMoveResize()
        {
            if (!bSourceDeclared)
            {
                return;
            }

            Point pt = Auxi_Geometry.Middle(groupPosition.RectAround);
            Point ptRotCenter = new Point(pt.X + scale.RotCenterXshift, pt.Y + scale.RotCenterYshift);
            spottedSample.Relocate(ptRotCenter, spottedSample.TextBasis, spottedSample.Angle_Degree);
        }
        /// <summary>
        /// panelLines fills the frame minus the frame margins on each side; the controls inside
        /// keep their own panel positions.
        /// </summary>
        private void LinesGroupMoveResize()
        {
            Rectangle rectAround = groupLines.RectAround;

            panelLines.Bounds = new Rectangle(
                rectAround.Left + spaces.Left_inFrame, rectAround.Top + spaces.Top_inFrame,
                rectAround.Width - (spaces.Left_inFrame + spaces.Right_inFrame),
                rectAround.Height - (spaces.Top_inFrame + spaces.Btm_inFrame)
            );
        }
        /// <summary>
        /// Lays out the Comments frame from its rectangle: delete, color and font buttons are
        /// stacked from the top right, add sits at the bottom right with modify one gap above it,
        /// the list takes the rest of the width and reaches down to just above modify, and
        /// textNewComment spans from the top of modify to the bottom of add.
        /// </summary>
        private void CommentsGroupMoveResize()
        {
            Rectangle rectAround = groupComments.RectAround;

            int xBtns = rectAround.Right - (btnDelete.Width + spaces.Right_inFrame);
            btnDelete.Location = new Point(xBtns, rectAround.Top + spaces.Top_inFrame);
            btnCommentClr.Location = new Point(xBtns, btnDelete.Bottom);
            btnCommentFont.Location = new Point(xBtns, btnCommentClr.Bottom);
            btnAdd.Location = new Point(xBtns, rectAround.Bottom - (btnAdd.Height + spaces.Btm_inFrame));
            btnModify.Location = new Point(xBtns, btnAdd.Top - (btnModify.Height + spaces.VerMin));

            int yListComments = rectAround.Y + spaces.Top_inFrame;
            int xListComments = rectAround.X + spaces.Left_inFrame;
            listComments.Bounds = new Rectangle(xListComments, yListComments,
                xBtns - spaces.HorMin - xListComments,
                btnModify.Top - spaces.VerMin - yListComments);
            listComments.Columns[0].Width = listComments.Width - (SystemInformation.VerticalScrollBarWidth + 4);

            textNewComment.Bounds = new Rectangle(xListComments, btnModify.Top,
                listComments.Width, btnAdd.Bottom - btnModify.Top);

            Update();
        }
        #endregion
        #region Mover on panelLines management
        /// <summary>
        /// Moves the panel controls to their stored points and wraps each one in a new
        /// CommentedControlLTP with its label on the east side. The old wrappers are dropped, and
        /// moverOnPanel is cleared and refilled with the new ones. Paint_panelLines draws these
        /// same eight objects, so this method must run before the panel is first painted.
        /// </summary>
        private void RenewMoverOnPanel()
        {
            checkMainLine.Location = pt_checkMainLine;
            checkInnerTicks.Location = pt_checkInnerTicks;
            checkEndTicks.Location = pt_checkEndTicks;

            posintTicksLen.Location = pt_posintTicksLen;
            posintSubTicksLen.Location = pt_posintSubTicksLen;
            numericSubIntervals.Location = pt_numericSubIntervals;

            btnLineClr.Location = pt_btnLineClr;
            btnFlipTicks.Location = pt_btnFlipTicks;

            ccMainLine = new CommentedControlLTP(this, checkMainLine, Side.E, strsLines[0]);
            ccInnerTicks = new CommentedControlLTP(this, checkInnerTicks, Side.E, strsLines[1]);
            ccEndTicks = new CommentedControlLTP(this, checkEndTicks, Side.E, strsLines[2]);
            ccTicksLen = new CommentedControlLTP(this, posintTicksLen, Side.E, strsLines[3]);
            ccSubticks = new CommentedControlLTP(this, posintSubTicksLen, Side.E, strsLines[4]);
            ccSubintervals = new CommentedControlLTP(this, numericSubIntervals, Side.E, strsLines[5]);
            ccLineClr = new CommentedControlLTP(this, btnLineClr);
            ccFlipTicks = new CommentedControlLTP(this, btnFlipTicks);

            moverOnPanel.Clear();
            moverOnPanel.Add(ccMainLine);
            moverOnPanel.Add(ccInnerTicks);
            moverOnPanel.Add(ccEndTicks);
            moverOnPanel.Add(ccTicksLen);
            moverOnPanel.Add(ccSubticks);
            moverOnPanel.Add(ccSubintervals);
            moverOnPanel.Add(ccLineClr);
            moverOnPanel.Add(ccFlipTicks);

        }
        #endregion
        #region Mover management
        /// <summary>
        /// Rebuilds the form's mover from the current group objects; it must run after any method
        /// that creates new groups or a new spottedSample, because the mover keeps the old objects.
        /// </summary>
        private void RenewMover()
        {
            mover.Clear();
            mover.Add(groupNumbers);
            mover.Add(groupPosition);
            mover.Add(groupLines);
            mover.Add(groupComments);

            // The two inserts at index 0 leave btnBasicView first and spottedSample second, both
            // ahead of the group frames in the mover's list.
            mover.Insert(0, spottedSample); // spottedSample to groupPosition
            mover.Insert(0, btnBasicView);
        }
        private void GroupComments_RelativePosition()
        {
            textNewComment.Location = new Point(listComments.Left, listComments.Bottom + spaces.VerMin);
            textNewComment.Width = listComments.Width;

            int xBtns = listComments.Right + spaces.HorMin;
            btnDelete.Location = new Point(xBtns, listComments.Top);
            btnCommentClr.Location = new Point(xBtns, btnDelete.Bottom);
            btnCommentFont.Location = new Point(xBtns, btnCommentClr.Bottom);
            btnModify.Location = new Point(xBtns, textNewComment.Top);
            btnAdd.Location = new Point(xBtns, textNewComment.Bottom - btnAdd.Height);
        }
        #endregion
        #region Initializing
        /// <summary>
        /// Binds the dialog to a scale and copies every scale setting into the controls.
        /// bSourceDeclared is set first so that CreateSpottedSample and PositionGroupMoveResize can
        /// work. Setting Checked and Text values here raises the controls' change handlers, which
        /// write the same values back to the scale. The item check events from the comment list are
        /// ignored because bAfterInit is still false. moverRenew may be null, in which case comment
        /// editing is disabled.
        /// </summary>
        public void InitParams(Scale scaleIn, string strTitle, Delegate_NoParams moverRenew)
        {
            scale = scaleIn;
            Text = strTitle;
            RenewParentMover = moverRenew;
            bSourceDeclared = true;
            ShowPhysParams();

            // Center params
            radioStep.Checked = (scale.GridOrigin == GridOrigin.ByStep);
            radioMinLines.Checked = (scale.GridOrigin == GridOrigin.ByMinLines);
            CreateSpottedSample();

            PositionGroupMoveResize();

            // Line params
            checkMainLine.Checked = scale.ShowLine;
            checkInnerTicks.Checked = scale.ShowInnerTicks;
            checkEndTicks.Checked = scale.ShowEndTicks;

            posintTicksLen.Text = scale.TicksLen.ToString();
            posintSubTicksLen.Text = scale.SubTicksLen.ToString();
            numericSubIntervals.Value = scale.SubIntervals;

            // Numbers
            checkNumLT.Checked = scale.ShowNumLT;
            checkNumInner.Checked = scale.ShowNumInner;
            checkNumRB.Checked = scale.ShowNumRB;

            ShowFormat();

            // Texts
            FillCommentsList();
            // CommentButtonsView runs before ViewByMoverStatus and ViewByImmutableParams, so when
            // those disable the comments group, the disabling is not undone.
            CommentButtonsView();
            toolTip1.SetToolTip(btnLineClr, Auxi_Convert.ClrToStr(scale.LineColor, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnNumsClr, Auxi_Convert.ClrToStr(scale.NumbersColor, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnNumsFont, Auxi_Convert.FontInDetails(scale.Font));
            toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));

            toolTip1.SetToolTip(buttonLogo, Auxi_Common.LogoText);
            // The back-link set here is cleared again in OnFormClosing.
            scaleIn.VerParamsForm = this;

            ViewByMoverStatus();
            ViewByImmutableParams();
            // RenewMover needs the spottedSample made by CreateSpottedSample above.
            RenewMover();

            bAfterInit = true;
        }
        private void CreateSpottedSample()
        {
            if (!bSourceDeclared)
            {
                return;
            }
            // The anchor is the Position frame's middle moved by the scale's stored X and Y
            // shifts, the same point that PositionGroupMoveResize computes.
            Point pt = Auxi_Geometry.Middle(groupPosition.RectAround);

            spottedSample = new SpottedTextSample(this,
                pt + new Size(scale.RotCenterXshift, scale.RotCenterYshift),
                scale.RotationCenter,
                "Sample", new Font("Courier", 12), scale.NumbersAngle, Color.Black);
        }
        private void MoverRenewAttempt()
        {
            if (RenewParentMover != null)
            {
                RenewParentMover();
            }
        }
        /// <summary>
        /// Without a callback to renew the owner's mover, all comment controls are disabled,
        /// because adding, deleting, showing or refonting a comment calls that callback.
        /// </summary>
        private void ViewByMoverStatus()
        {
            if (RenewParentMover == null)
            {
                DisableGroupComments();
            }
        }
        /// <summary>
        /// Reads the scale's Immutable flags as a bit mask and disables the controls for each
        /// protected part; several flags can be set together. The method only disables controls and
        /// never enables them.
        /// </summary>
        private void ViewByImmutableParams()
        {
            if ((scale.ImmutableParams & Immutable.ValueLT) != 0)
            {
                textLT.Enabled = false;
                checkAdjustLT.Enabled = false;
            }
            if ((scale.ImmutableParams & Immutable.ValueRB) != 0)
            {
                textRB.Enabled = false;
                checkAdjustRB.Enabled = false;
            }
            if ((scale.ImmutableParams & Immutable.ValuesSwap) != 0)
            {
                btnSwapValues.Enabled = false;
            }

            if ((scale.ImmutableParams & Immutable.Comments) != 0)
            {
                DisableGroupComments();
            }
        }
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
        /// The combo box items are filled in the same order as Auxi_Convert.valueformats, so
        /// SelectedIndex works as an index into that array in SelectedIndexChanged_comboFormat.
        /// When the scale's format is not in the list, FindStringExact returns -1 and the selection
        /// is left unchanged.
        /// </summary>
        public void ShowFormat()
        {
            comboFormat.Items.Clear();
            foreach(string format in Auxi_Convert.valueformats)
            {
                comboFormat.Items.Add(format);
            }
            int index = comboFormat.FindStringExact(scale.ValuesFormat);
            if(index >= 0)
            {
                comboFormat.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Copies the scale's current values back into the controls so that changes made outside
        /// the dialog show up here. Unlike InitParams, it leaves the grid radios, the sample, the
        /// tooltips and the mover alone.
        /// </summary>
        public void RefreshView()
        {
            ShowPhysParams();

            // Line params
            checkMainLine.Checked = scale.ShowLine;
            checkInnerTicks.Checked = scale.ShowInnerTicks;
            checkEndTicks.Checked = scale.ShowEndTicks;

            posintTicksLen.Text = scale.TicksLen.ToString();
            posintSubTicksLen.Text = scale.SubTicksLen.ToString();
            numericSubIntervals.Value = scale.SubIntervals;

            // Numbers
            checkNumLT.Checked = scale.ShowNumLT;
            checkNumInner.Checked = scale.ShowNumInner;
            checkNumRB.Checked = scale.ShowNumRB;

            ShowFormat();

            // Texts
            FillCommentsList();
            CommentButtonsView();
            ViewByMoverStatus();
            ViewByImmutableParams();
        }
        /// <summary>
        /// The list rows follow scale.Comments in order, so a row index is used directly as a
        /// comment index by every comment handler. Line breaks are shown as spaces, so a multiline
        /// comment takes one row.
        /// </summary>
        private void FillCommentsList()
        {
            listComments.Items.Clear();
            foreach(CommentToRect comment in scale.Comments)
            {
                string[] s = { comment.Text.Replace("\r\n", " ") };
                ListViewItem item = new ListViewItem(s);
                item.Checked = comment.Visible;
                listComments.Items.Add(item);
            }
        }
        /// <summary>
        /// Modify, delete, color and font act on the selected row, so they are enabled only while
        /// one is selected; add does not depend on the selection.
        /// </summary>
        private void CommentButtonsView()
        {
            bool b = listComments.Items.Count > 0 && listComments.SelectedIndices.Count > 0;
            btnModify.Enabled = b;
            btnDelete.Enabled = b;
            btnCommentClr.Enabled = b;
            btnCommentFont.Enabled = b;
        }
        /// <summary>
        /// Rebuilds the sample from the scale's current rotation values and re-registers it in the
        /// mover, which still holds the old sample object.
        /// </summary>
        public void RedrawSketch()
        {
            CreateSpottedSample();
            RenewMover();
            Invalidate();
        }
        /// <summary>
        /// Every number is formatted with the scale's ValuesFormat, so a change of format or of the
        /// grid values is shown after this is called again.
        /// </summary>
        private void ShowPhysParams()
        {
            textLT.Text = scale.ValueLT.ToString(scale.ValuesFormat);
            textRB.Text = scale.ValueRB.ToString(scale.ValuesFormat);
            textStep.Text = scale.GridStep.ToString(scale.ValuesFormat);
            textMinLines.Text = scale.MinGridLines.ToString();
            checkAdjustLT.Checked = scale.AdjustLT;
            checkAdjustRB.Checked = scale.AdjustRB;
        }
        #endregion
        #region Constant signs
        /// <summary>
        /// Draws the four frames, the labels of the Numbers group that are not separate controls,
        /// and a sketch of the scale in the Position frame. It reads scale and spottedSample, so
        /// InitParams must have run before the first paint.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            groupNumbers.Draw(g);
            groupPosition.Draw(g);
            groupLines.Draw(g);
            groupComments.Draw(g);

            // Numbers
            Auxi_Drawing.DrawTextToControl(g, checkNumLT, Side.E, spaces.HorMin / 2, strsNumbers[1], Font, ForeColor);
            Auxi_Drawing.DrawTextToControl(g, checkAdjustLT, Side.E, spaces.HorMin / 2, strsNumbers[2], Font, ForeColor);
            Auxi_Drawing.DrawTextToControl(g, checkNumInner, Side.E, spaces.HorMin / 2, strsNumbers[3], Font, ForeColor);

            // The "step" and "lines" labels start at the right edge of the radio panel and are
            // centered on each radio button.
            Auxi_Drawing.DrawText(g, strsNumbers[4], Font, 0, ForeColor,
                new Point(panelOrigin.Right, panelOrigin.Top + radioStep.Top + radioStep.Height / 2),
                TextBasis.W);
            Auxi_Drawing.DrawText(g, strsNumbers[5], Font, 0, ForeColor,
                new Point(panelOrigin.Right, panelOrigin.Top + radioMinLines.Top + radioMinLines.Height / 2),
                TextBasis.W);

            Auxi_Drawing.DrawTextToControl(g, checkNumRB, Side.E, spaces.HorMin / 2, strsNumbers[6], Font, ForeColor);
            Auxi_Drawing.DrawTextToControl(g, checkAdjustRB, Side.E, spaces.HorMin / 2, strsNumbers[7], Font, ForeColor);
            Auxi_Drawing.DrawTextToControl(g, comboFormat, Side.E, spaces.HorMin / 2, strsNumbers[8], Font, ForeColor);

            // Sketch
            Point ptMiddle = Auxi_Geometry.Middle(groupPosition.RectAround);
            // The sketch line is vertical and half as long as the Position frame is high, centered
            // in it: a 200-pixel-high frame gives a 100-pixel line from 50 above to 50 below the
            // middle.
            Point pt0 = new Point(ptMiddle.X, ptMiddle.Y - groupPosition.RectAround.Height / 4);
            Point pt1 = new Point(ptMiddle.X, ptMiddle.Y + groupPosition.RectAround.Height / 4);

            Pen penLine = new Pen(scale.LineColor);
            g.DrawLine(penLine, pt0, pt1);
            // Three ticks are drawn, at both ends and in the middle, pointing left when TicksSide
            // is Left (negative offset) and right otherwise. With no ticks shown or a tick length
            // of 0, a blue dot marks the middle instead.
            if ((scale.ShowInnerTicks || scale.ShowEndTicks) && scale.TicksLen > 0)
            {
                int ticksLen = scale.TicksLen;
                int w = scale.TicksSide == TicksSide.Left ? -ticksLen : ticksLen;
                g.DrawLine(penLine, new Point(pt0.X + w, pt0.Y), pt0);
                g.DrawLine(penLine, new Point(ptMiddle.X + w, ptMiddle.Y), ptMiddle);
                g.DrawLine(penLine, new Point(pt1.X + w, pt1.Y), pt1);
            }
            else
            {
                Auxi_Drawing.FillEllipse(g, ptMiddle, 3, Color.Blue);
            }
            penLine.Dispose();

            spottedSample.Draw(g);
        }
        #endregion
        #region At mouse
        /// <summary>
        /// Handles a press on the form's mover objects. A left press on a node of the sample text
        /// picks that node as the TextBasis and stores it as the new rotation center, relative to
        /// the Position frame's middle. Either button on the sample confines the cursor to the
        /// Position frame until the mouse is released.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs mea)
        {
            ptMouse_Down = mea.Location;
            if (mover.Catch(mea.Location, mea.Button, true))
            {
                int index = mover.CaughtObject;
                if (mea.Button == MouseButtons.Left)
                {
                    if (mover[index].Source is SpottedTextSample)
                    {
                        Cursor.Clip = RectangleToScreen(groupPosition.RectAround);
                        int node = mover.CaughtNode;
                        // Only node numbers below the count of TextBasis names map to a basis; a
                        // higher node is a different part of the sample and leaves the basis
                        // unchanged.
                        if (node < Enum.GetNames(typeof(TextBasis)).Length)
                        {
                            Point ptMiddle = Auxi_Geometry.Middle(groupPosition.RectAround);
                            spottedSample.TextBasis = (TextBasis)node;
                            scale.SetRotationCenter((TextBasis)node, mea.X - ptMiddle.X, mea.Y - ptMiddle.Y);
                            if (changedHandlers != null)
                            {
                                changedHandlers(this, new System.EventArgs());
                            }

                            Invalidate();
                        }
                    }
                }
                else if (mea.Button == MouseButtons.Right)
                {
                    if (mover[index].Source is SpottedTextSample)
                    {
                        Cursor.Clip = RectangleToScreen(groupPosition.RectAround);
                    }
                }
            }
            // Clearing the menu on every press lets the assignment in OnMouseUp count as a change,
            // so OnContextMenuChanged fires and shows the menu again even when the same menu is
            // chosen twice in a row.
            ContextMenuStrip = null;
        }
        /// <summary>
        /// Ends any drag and frees the cursor clip. A right release counts as a click only when the
        /// mouse moved no more than 3 pixels since the press. A click on the Lines frame picks its
        /// restore menu. A right release where the mover caught nothing picks the form menu.
        /// OnContextMenuChanged shows the picked menu.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs mea)
        {
            ptMouse_Up = mea.Location;
            Cursor.Clip = Rectangle.Empty;

            double distance = Auxi_Geometry.Distance(ptMouse_Down, ptMouse_Up);

            if (mea.Button == MouseButtons.Left)
            {
                mover.Release();
                return;
            }
            if (mea.Button == MouseButtons.Right)
            {
                if (mover.Release())
                {
                    if (distance <= 3)
                    {
                        int index = mover.WasCaughtObject;
                        if (mover[index].Source is Group &&
                        (mover[index].Source as Group).ID == groupLines.ID)
                        {
                            ContextMenuStrip = menuOnGroupFrame;
                        }
                    }
                }
                else
                {
                    ContextMenuStrip = menuOnEmpty;
                }
            }
        }
        /// <summary>
        /// While an object is dragged, changes to the sample are written back to the scale: a left
        /// drag stores the anchor's offset from the Position frame's middle, and a right drag,
        /// which turns the sample, stores its angle in radians.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs mea)
        {
            if (mover.Move(mea.Location))
            {
                int index = mover.CaughtObject;
                if (mover[index].Source is SpottedTextSample)
                {
                    if (mea.Button == MouseButtons.Left)
                    {
                        Point ptMiddle = Auxi_Geometry.Middle(groupPosition.RectAround);
                        scale.RotCenterXshift = spottedSample.AnchorPoint.X - ptMiddle.X;
                        scale.RotCenterYshift = spottedSample.AnchorPoint.Y - ptMiddle.Y;
                    }
                    else if (mea.Button == MouseButtons.Right)
                    {
                        scale.NumbersAngle_Radian = spottedSample.Angle;
                    }
                    if (changedHandlers != null)
                    {
                        changedHandlers(this, new System.EventArgs());
                    }
                }
                Invalidate();
            }
        }
        /// <summary>
        /// Shows the menu at the point of the mouse release, which OnMouseUp stored before
        /// assigning the menu.
        /// </summary>
        private void OnContextMenuChanged(object sender, EventArgs e)
        {
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(PointToScreen(ptMouse_Up));
            }
        }
        /// <summary>
        /// Resets only the Lines group: its frame keeps its top-left corner but gets the default
        /// size and range, and the panel controls go back to their default points. The new Group
        /// object is why RenewMover must follow.
        /// </summary>
        private void Click_miRestoreGroupDefaultView(object sender, EventArgs e)
        {
            DefaultPanelView();

            Rectangle rect = groupLines.RectAround;
            rect.Width = spaces.Left_inFrame + sizeDefaultPanelLines.Width + spaces.Right_inFrame;
            rect.Height = spaces.Top_inFrame + sizeDefaultPanelLines.Height + spaces.Btm_inFrame;
            groupLines = new Group(this, rect,
                new RectRange(
                    sizeDefaultPanelLines.Width / 2, sizeDefaultPanelLines.Width * 3,
                    sizeDefaultPanelLines.Height / 3, sizeDefaultPanelLines.Height * 3
                ), "Lines and ticks", LinesGroupMoveResize);

            RenewMoverOnPanel();
            RenewMover();
            panelLines.Invalidate();
            Invalidate();
        }
        private void Click_miRestoreFormDefaultView(object sender, EventArgs e)
        {
            FormBasicView();
        }
        private void Click_btnBasicView(object sender, EventArgs e)
        {
            FormBasicView();
        }
        /// <summary>
        /// Resets the whole layout, including any restored registry positions; the saved layout
        /// changes only when the form closes.
        /// </summary>
        private void FormBasicView()
        {
            DefaultView();

            RenewMoverOnPanel();
            RenewMover();
            panelLines.Invalidate();
            Invalidate();
        }
        #endregion
        #region On PanelLines
        private void Paint_panelLines(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ccMainLine.Draw(g);
            ccInnerTicks.Draw(g);
            ccEndTicks.Draw(g);
            ccTicksLen.Draw(g);
            ccSubticks.Draw(g);
            ccSubintervals.Draw(g);
            ccLineClr.Draw(g);
            ccFlipTicks.Draw(g);
        }
        /// <summary>
        /// When a panel control is caught, the cursor is confined to the largest area the panel can
        /// reach, taken from the Lines group's maximum size less the frame margins and 8 pixels on
        /// each side. For example, a maximum size of 480 by 400 with 8-pixel margins gives a clip
        /// of 448 by 368, less 16 in each direction: 432 by 352.
        /// </summary>
        private void MouseDown_panelLines(object sender, MouseEventArgs e)
        {
            if (moverOnPanel.Catch(e.Location, e.Button))
            {
                Rectangle rect = new Rectangle(new Point(0, 0), groupLines.MaxSize);
                rect.Width -= spaces.Left_inFrame + spaces.Right_inFrame;
                rect.Height -= spaces.Top_inFrame + spaces.Btm_inFrame;
                rect.Inflate(-8, -8);
                Cursor.Clip = (sender as Panel).RectangleToScreen(rect);
            }
        }
        private void MouseUp_panelLines(object sender, MouseEventArgs e)
        {
            moverOnPanel.Release();
            Cursor.Clip = Rectangle.Empty;
        }
        /// <summary>
        /// Only the panel is repainted, because the dragged controls and labels live in it.
        /// </summary>
        private void MouseMove_panelLines(object sender, MouseEventArgs e)
        {
            if (moverOnPanel.Move(e.Location))
            {
                (sender as Panel).Invalidate();
            }
        }
        #endregion
        #endregion
        #region Actions
        #region Center/Borders actions
        /// <summary>
        /// Both radio buttons use this handler, so switching raises it twice: once for the radio
        /// being cleared and once for the one being set. Each call reads radioStep and ends in the
        /// same state, and Changed is raised each time. Only the box matching the chosen method
        /// stays enabled.
        /// </summary>
        private void CheckedChanged_GridCalcType(object sender, EventArgs e)
        {
            if (radioStep.Checked)
            {
                scale.GridOrigin = GridOrigin.ByStep;
            }
            else
            {
                scale.GridOrigin = GridOrigin.ByMinLines;
            }

            textStep.Enabled = (scale.GridOrigin == GridOrigin.ByStep);
            textMinLines.Enabled = (scale.GridOrigin == GridOrigin.ByMinLines);
            if (scale.GridOrigin == GridOrigin.ByStep)
            {
                textStep.Text = scale.GridStep.ToString(scale.ValuesFormat);
            }
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
        }
        /// <summary>
        /// Nothing happens when both ends are equal or when SwapEndValues returns false; in that
        /// case the text boxes and listeners are left untouched.
        /// </summary>
        private void Click_btnSwapValues(object sender, EventArgs e)
        {
            if (scale.ValueLT != scale.ValueRB && scale.SwapEndValues())
            {
                textLT.Text = scale.ValueLT.ToString(scale.ValuesFormat);
                textRB.Text = scale.ValueRB.ToString(scale.ValuesFormat);
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
        }
        /// <summary>
        /// Acts only on Enter. A parsed value equal to the other end is rejected with a message. In
        /// every case the box is then refilled from the scale, so invalid or rejected input is
        /// replaced by the value the scale actually holds.
        /// </summary>
        private void KeyPress_textLT(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (e.KeyChar == '\r')
            {
                double val;
                if (Auxi_Convert.GetDouble(tb.Text, "Top value", out val, true))
                {
                    if (val != scale.ValueRB)
                    {
                        scale.ValueLT = val;
                        if (changedHandlers != null)
                        {
                            changedHandlers(this, new System.EventArgs());
                        }
                    }
                    else
                    {
                        MessageBox.Show("Values on two ends must be different",
                        "New range", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                tb.Text = scale.ValueLT.ToString(scale.ValuesFormat);
            }
        }
        /// <summary>
        /// Works like KeyPress_textLT for the other end: Enter applies the value unless it equals
        /// the first end's value, and the box always shows the scale's value afterwards.
        /// </summary>
        private void KeyPress_textRB(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (e.KeyChar == '\r')
            {
                double val;
                if (Auxi_Convert.GetDouble(tb.Text, "Bottom value", out val, true))
                {
                    if (val != scale.ValueLT)
                    {
                        scale.ValueRB = val;
                        if (changedHandlers != null)
                        {
                            changedHandlers(this, new System.EventArgs());
                        }
                    }
                    else
                    {
                        MessageBox.Show("Values on two ends must be different",
                        "New range", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                tb.Text = scale.ValueRB.ToString(scale.ValuesFormat);
            }
        }
        /// <summary>
        /// Zero and negative steps are rejected. After a valid step, ShowPhysParams refreshes every
        /// value box before this box is rewritten.
        /// </summary>
        private void KeyPress_Step(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (e.KeyChar == '\r')
            {
                double val;
                if (Auxi_Convert.GetDouble(tb.Text, "Step value", out val, true))
                {
                    if (val > 0)
                    {
                        scale.GridStep = val;
                        ShowPhysParams();
                        if (changedHandlers != null)
                        {
                            changedHandlers(this, new System.EventArgs());
                        }
                    }
                    else
                    {
                        MessageBox.Show("Grid step must be > 0",
                        "Wrong value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                tb.Text = scale.GridStep.ToString(scale.ValuesFormat);
            }
        }
        /// <summary>
        /// Accepts whole numbers of 2 or more; text that is not an Int32, such as "2.5", gets its
        /// own message, and the box always ends up showing the scale's current count.
        /// </summary>
        private void KeyPress_MinLines(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (e.KeyChar == '\r')
            {
                int val;
                if (Int32.TryParse(tb.Text, out val))
                {
                    if (val >= 2)
                    {
                        scale.MinGridLines = val;
                        ShowPhysParams();
                        if (changedHandlers != null)
                        {
                            changedHandlers(this, new System.EventArgs());
                        }
                    }
                    else
                    {
                        MessageBox.Show("Min number of Grid lines must be >= 2",
                        "Wrong value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Error with number of Grid lines",
                        "Wrong value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                tb.Text = scale.MinGridLines.ToString();
            }
        }
        /// <summary>
        /// After the flag changes, all value boxes are redrawn from the scale, so any end values
        /// the scale may have changed are shown.
        /// </summary>
        private void CheckChanged_AdjustLT(object sender, EventArgs e)
        {
            scale.AdjustLT = (sender as CheckBox).Checked;
            ShowPhysParams();
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
        }
        private void CheckChanged_AdjustRB(object sender, EventArgs e)
        {
            scale.AdjustRB = (sender as CheckBox).Checked;
            ShowPhysParams();
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
        }
        #endregion
        #region Lines & ticks actions
        private void DisappearanceWarning()
        {
            MessageBox.Show(
                "You can't delete the only visible part of the scale." +
                "\r\nTo make the scale invisible, use the tuning form of the main area.",
                "An attempt to erase the scale", MessageBoxButtons.OK, MessageBoxIcon.Exclamation
            );
        }
        /// <summary>
        /// The six visibility check boxes (line, inner ticks, end ticks and the three number
        /// positions) keep at least one of them checked. MouseClick arrives after the click has
        /// toggled the box, so when every other box is clear this click has just cleared the last
        /// visible part; it is checked again and a warning is shown instead of changing the scale.
        /// </summary>
        private void MouseClick_checkMainLine(object sender, MouseEventArgs e)
        {
            if (checkNumLT.Checked || checkNumInner.Checked || checkNumRB.Checked ||
                checkInnerTicks.Checked || checkEndTicks.Checked)
            {
                scale.ShowLine = (sender as CheckBox).Checked;
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
            else
            {
                (sender as CheckBox).Checked = true;
                DisappearanceWarning();
            }
        }
        /// <summary>
        /// Same rule as for the main line; the form is also repainted because the sketch in OnPaint
        /// draws ticks only while inner or end ticks are shown.
        /// </summary>
        private void MouseClick_checkInnerTicks(object sender, MouseEventArgs e)
        {
            if (checkNumLT.Checked || checkNumInner.Checked || checkNumRB.Checked ||
                checkMainLine.Checked || checkEndTicks.Checked)
            {
                scale.ShowInnerTicks = (sender as CheckBox).Checked;
                Invalidate();
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
            else
            {
                (sender as CheckBox).Checked = true;
                DisappearanceWarning();
            }
        }
        private void MouseClick_checkEndTicks(object sender, MouseEventArgs e)
        {
            if (checkNumLT.Checked || checkNumInner.Checked || checkNumRB.Checked ||
                checkMainLine.Checked || checkInnerTicks.Checked)
            {
                scale.ShowEndTicks = (sender as CheckBox).Checked;
                Invalidate();
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
            else
            {
                (sender as CheckBox).Checked = true;
                DisappearanceWarning();
            }
        }
        /// <summary>
        /// The scale and tooltip change only when the dialog ends with OK; a cancelled dialog
        /// changes nothing.
        /// </summary>
        private void Click_LineClr(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = scale.LineColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                scale.LineColor = colorDialog.Color;
                toolTip1.SetToolTip(btnLineClr, Auxi_Convert.ClrToStr(scale.LineColor, ColorStr.IN_ROWS));
                Invalidate();
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
        }
        /// <summary>
        /// Repaints so the sketch ticks switch to the scale's new TicksSide.
        /// </summary>
        private void Click_FlipTicks(object sender, EventArgs e)
        {
            scale.FlipTicks();
            Invalidate();
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
        }
        private void TextChanged_numericTicksLen(object sender, EventArgs e)
        {
            // Empty text counts as 0, and text outside the Int32 range keeps the current length.
            // Subticks are clamped to the new length: with ticks 8 and subticks 5, typing 3 makes
            // both 3.
            string strVal = (sender as PositiveIntTextBox).Text;
            int val = 0;
            if (!string.IsNullOrEmpty(strVal) && !Int32.TryParse(strVal, out val))
            {
                val = scale.TicksLen;
            }
            scale.TicksLen = val;
            scale.SubTicksLen = Math.Min(val, scale.SubTicksLen);
            // Writing this text raises the subticks box's TextChanged, which clamps again against
            // the new tick length and raises Changed a second time.
            posintSubTicksLen.Text = scale.SubTicksLen.ToString();

            (sender as PositiveIntTextBox).Text = scale.TicksLen.ToString();
            Invalidate();
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
        }
        /// <summary>
        /// The subtick length can't exceed the tick length: with ticks at 6, typing 9 stores and
        /// shows 6. Empty text stores 0, and text that does not parse keeps the current length.
        /// Rewriting the text raises this handler again only when the text differs, as when 9
        /// becomes 6.
        /// </summary>
        private void TextChanged_numercSubTicksLen(object sender, EventArgs e)
        {
            string strVal = (sender as PositiveIntTextBox).Text;
            int val = 0;
            if (!string.IsNullOrEmpty(strVal) && !Int32.TryParse(strVal, out val))
            {
                val = scale.SubTicksLen;
            }
            val = Math.Min(val, scale.TicksLen);
            scale.SubTicksLen = val;

            (sender as PositiveIntTextBox).Text = scale.SubTicksLen.ToString();
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
        }
        /// <summary>
        /// The designer limits the counter to 1 to 10, so the cast always yields a value in that
        /// range.
        /// </summary>
        private void ValueChanged_numericSubIntervals(object sender, EventArgs e)
        {
            scale.SubIntervals = (int)(sender as NumericUpDown).Value;
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
        }
        #endregion
        #region Numbers actions
        /// <summary>
        /// Follows the same six-box rule as the line and tick check boxes: the last visible part of
        /// the scale can't be hidden.
        /// </summary>
        private void MouseClick_checkNumLT(object sender, MouseEventArgs e)
        {
            if (checkNumInner.Checked || checkNumRB.Checked || checkMainLine.Checked ||
                checkInnerTicks.Checked || checkEndTicks.Checked)
            {
                scale.ShowNumLT = (sender as CheckBox).Checked;
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
            else
            {
                (sender as CheckBox).Checked = true;
                DisappearanceWarning();
            }
        }
        private void MouseClick_checkNumInner(object sender, MouseEventArgs e)
        {
            if (checkNumLT.Checked || checkNumRB.Checked || checkMainLine.Checked ||
                checkInnerTicks.Checked || checkEndTicks.Checked)
            {
                scale.ShowNumInner = (sender as CheckBox).Checked;
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
            else
            {
                (sender as CheckBox).Checked = true;
                DisappearanceWarning();
            }
        }
        private void MouseClick_checkNumRB(object sender, MouseEventArgs e)
        {
            if (checkNumLT.Checked || checkNumInner.Checked || checkMainLine.Checked ||
                checkInnerTicks.Checked || checkEndTicks.Checked)
            {
                scale.ShowNumRB = (sender as CheckBox).Checked;
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
            else
            {
                (sender as CheckBox).Checked = true;
                DisappearanceWarning();
            }
        }
        /// <summary>
        /// Looks up the format by the combo index, which matches valueformats because ShowFormat
        /// fills the items in the same order.
        /// </summary>
        private void SelectedIndexChanged_comboFormat(object sender, EventArgs e)
        {
            scale.ValuesFormat = Auxi_Convert.valueformats[(sender as ComboBox).SelectedIndex];

            ShowPhysParams();
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
        }
        private void Click_btnNumsFont(object sender, EventArgs e)
        {
            FontDialog fontDialog = new System.Windows.Forms.FontDialog();
            fontDialog.Font = scale.Font;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                scale.Font = fontDialog.Font;
                toolTip1.SetToolTip(btnNumsFont, Auxi_Convert.FontInDetails(scale.Font));
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
        }
        private void Click_btnNumsClr(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = scale.NumbersColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                scale.NumbersColor = colorDialog.Color;
                toolTip1.SetToolTip(btnNumsClr, Auxi_Convert.ClrToStr(scale.NumbersColor, ColorStr.IN_ROWS));
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
        }
        #endregion
        #region Comment's actions
        /// <summary>
        /// The chosen color becomes the default for new comments even when no row is selected. When
        /// a row is selected, that comment gets the color too, but listeners hear of it only when
        /// the comment is visible.
        /// </summary>
        private void Click_btnCommentClr(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = clrComment;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                clrComment = colorDialog.Color;
                toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));

                if (listComments.SelectedIndices.Count > 0)
                {
                    int j = listComments.SelectedIndices[0];
                    scale.Comments[j].Color = clrComment;
                    if (scale.Comments[j].Visible && changedHandlers != null)
                    {
                        changedHandlers(this, new System.EventArgs());
                    }
                }
            }
        }
        /// <summary>
        /// Like the color handler, this also renews the owner's mover after the selected comment
        /// gets the new font, since a new font changes the comment's area there.
        /// </summary>
        private void Click_btnCommentFont(object sender, EventArgs e)
        {
            FontDialog fontDialog = new System.Windows.Forms.FontDialog();
            fontDialog.Font = fontComment;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                fontComment = fontDialog.Font;
                toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));

                if (listComments.SelectedIndices.Count > 0)
                {
                    int j = listComments.SelectedIndices[0];
                    scale.Comments[j].Font = fontComment;    // here rectangle is auto-changed
                    MoverRenewAttempt();
                    if (scale.Comments[j].Visible && changedHandlers != null)
                    {
                        changedHandlers(this, new System.EventArgs());
                    }
                }
            }
        }
        /// <summary>
        /// Removes the comment at the selected row's index, renews the owner's mover and refills
        /// the list, which clears the selection.
        /// </summary>
        private void Click_btnDeleteComment(object sender, EventArgs ea)
        {
            if (listComments.SelectedIndices.Count > 0)
            {
                int index = listComments.SelectedIndices[0];
                scale.RemoveComment(index);
                MoverRenewAttempt();
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
                FillCommentsList();
            }
            else
            {
                MessageBox.Show("Comment to delete is not selected", "Delete comment",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Each checkbox toggle sets the matching comment's visibility, recomputes the scale's
        /// cover and renews the owner's mover. Before InitParams finishes, the toggles come from
        /// FillCommentsList itself and are ignored.
        /// </summary>
        private void ItemCheck_listTexts(object sender, ItemCheckEventArgs e)
        {
            if (bAfterInit)
            {
                scale.Comments[e.Index].Visible = (e.NewValue == CheckState.Checked);
                scale.DefineCover();
                MoverRenewAttempt();
                if (changedHandlers != null)
                {
                    changedHandlers(this, new System.EventArgs());
                }
            }
        }
        /// <summary>
        /// Trailing whitespace is trimmed, and text that is then empty is refused. The comment's
        /// cover is recomputed for the new text, and the list is refilled so the row shows it.
        /// </summary>
        private void Click_btnModifyComment(object sender, EventArgs ea)
        {
            if (listComments.SelectedIndices.Count > 0)
            {
                int index = listComments.SelectedIndices[0];
                string textOfComment = textNewComment.Text.TrimEnd();
                if (!string.IsNullOrEmpty(textOfComment))
                {
                    scale.Comments[index].Text = textOfComment;
                    scale.Comments[index].DefineCover();    // here rectangle is auto-changed
                    if (changedHandlers != null)
                    {
                        changedHandlers(this, new System.EventArgs());
                    }
                    FillCommentsList();
                }
                else
                {
                    MessageBox.Show("The comment's text cannot be modified to an empty string.",
                    "Modify comment", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MessageBox.Show("Comment to modify is not selected", "Modify comment",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Creates a comment along the scale's line with the current font and color. Its anchor
        /// goes 10 pixels outside the scale's frame, on whichever side of the related rectangle the
        /// line's middle lies, tested left, right, top, bottom in that order. For example, a line
        /// whose middle has X at or left of the related rectangle's left edge gets an anchor at the
        /// frame's left minus 10, at the line middle's height. When the middle lies inside the
        /// rectangle, the anchor is the middle itself.
        /// </summary>
        private void Click_AddComment(object sender, EventArgs ea)
        {
            string textOfComment = textNewComment.Text.TrimEnd();
            if (string.IsNullOrEmpty(textOfComment))
            {
                MessageBox.Show("Text of the new comment is not ready",
                    "Add comment", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Rectangle rectLine = scale.LineRect;
            // A comment on a horizontal line starts at 0 degrees, otherwise at 90.
            int angle = scale.LineDirection == LineDir.Hor ? 0 : 90;

            // point for AnchorPoint
            Point ptLineMiddle = Auxi_Geometry.Middle(rectLine);
            // The line middle is compared against the related rectangle, but the offset is taken
            // from the scale's frame.
            Rectangle rectRelatedToScale = scale.RelatedRect;
            Rectangle rectFrame = scale.Frame;
            Point posNewAnchor;
            if (ptLineMiddle.X <= rectRelatedToScale.Left)
            {
                posNewAnchor = new Point(rectFrame.Left - 10, ptLineMiddle.Y);
            }
            else if (rectRelatedToScale.Right <= ptLineMiddle.X)
            {
                posNewAnchor = new Point(rectFrame.Right + 10, ptLineMiddle.Y);
            }
            else if (ptLineMiddle.Y <= rectRelatedToScale.Top)
            {
                posNewAnchor = new Point(ptLineMiddle.X, rectFrame.Top - 10);
            }
            else if (rectRelatedToScale.Bottom <= ptLineMiddle.Y)
            {
                posNewAnchor = new Point(ptLineMiddle.X, rectFrame.Bottom + 10);
            }
            else
            {
                posNewAnchor = ptLineMiddle;
            }

            // The comment belongs to the scale's parent form and is tied to the line rectangle.
            CommentToRect newComment = new CommentToRect(scale.ParentForm, rectLine, posNewAnchor,
                textOfComment, fontComment, angle, clrComment);

            scale.AddComment(newComment); // here rectangle is auto-changed
            MoverRenewAttempt();
            if (changedHandlers != null)
            {
                changedHandlers(this, new System.EventArgs());
            }
            FillCommentsList();
        }
        /// <summary>
        /// Loads the selected comment's font, color and text into the editing fields, so the next
        /// modify or add starts from them. With no selection the fields keep their values and only
        /// the buttons are updated.
        /// </summary>
        private void SelectedIndexChanged_listTexts(object sender, EventArgs e)
        {
            ListView list = (sender as ListView);
            if (list.SelectedIndices.Count > 0)
            {
                int index = list.SelectedIndices[0];
                CommentToRect comment = scale.Comments[index];
                fontComment = comment.Font;
                clrComment = comment.Color;
                textNewComment.Text = comment.Text;
                toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));
                toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
            }
            CommentButtonsView();
        }
        #endregion
        private void Click_logo(object sender, EventArgs e)
        {
            Form_AboutLibrary formAbout = new Form_AboutLibrary();
            formAbout.ShowDialog();
            formAbout.Dispose();
        }
        #endregion
        #region Saving info
        /// <summary>
        /// Stores the layout under HKEY_CURRENT_USER in a subkey named after the executable up to
        /// its first dot, so "Plot.exe" gives Software\Applications_C#\Plot\Form_VerScaleParams.
        /// The value is one multi-string of 39 entries: version, font name, font size, client size,
        /// four group rectangles, eight panel control positions and the btnBasicView position, in
        /// the order that RestoreFromRegistry reads them. Any exception is swallowed, so a failed
        /// save never stops the form from closing.
        /// </summary>
        void SaveInfoToRegistry()
        {
            string fExe = Application.ExecutablePath;
            string fileName = Auxi_Common.FileNameView(fExe, NameView.AfterLastDivider);
            // remove extension
            string[] sst = fileName.Split('.');

            string subkey = @"Software\Applications_C#\";
            subkey += sst[0];   //  Programm's name
            subkey += @"\";
            subkey += strAddRegKey;

            RegistryKey rk = null;
            try
            {
                rk = Registry.CurrentUser.OpenSubKey(subkey, true);
                if (rk == null)
                {
                    rk = Registry.CurrentUser.CreateSubKey(subkey);
                }
                // Panel positions are taken from the live controls, not from the pt_ fields, so
                // positions after dragging are saved.
                rk.SetValue(nameSizes,
                    new string[] {
                        version.ToString(), Font.Name, Font.SizeInPoints.ToString(),
                        ClientSize.Width.ToString(), ClientSize.Height.ToString(),
                        groupNumbers.Left.ToString(), groupNumbers.Top.ToString(),
                        groupNumbers.Width.ToString(), groupNumbers.Height.ToString(),
                        groupPosition.Left.ToString(), groupPosition.Top.ToString(),
                        groupPosition.Width.ToString(), groupPosition.Height.ToString(),
                        groupLines.Left.ToString(), groupLines.Top.ToString(),
                        groupLines.Width.ToString(), groupLines.Height.ToString(),
                        groupComments.Left.ToString(), groupComments.Top.ToString(),
                        groupComments.Width.ToString(), groupComments.Height.ToString(),
                        checkMainLine.Left.ToString(), checkMainLine.Top.ToString(),
                        checkInnerTicks.Left.ToString(), checkInnerTicks.Top.ToString(),
                        checkEndTicks.Left.ToString(), checkEndTicks.Top.ToString(),
                        posintTicksLen.Left.ToString(), posintTicksLen.Top.ToString(),
                        posintSubTicksLen.Left.ToString(), posintSubTicksLen.Top.ToString(),
                        numericSubIntervals.Left.ToString(), numericSubIntervals.Top.ToString(),
                        btnLineClr.Left.ToString(), btnLineClr.Top.ToString(),
                        btnFlipTicks.Left.ToString(), btnFlipTicks.Top.ToString(),
                        btnBasicView.Left.ToString(), btnBasicView.Top.ToString()
                    },
                    RegistryValueKind.MultiString);
            }
            catch { }
            finally
            {
                if (rk != null)
                {
                    rk.Close(); //  close the key
                }
            }
        }
        /// <summary>
        /// Reads the multi-string written by SaveInfoToRegistry and applies it only when it has at
        /// least 37 entries, a version of 506 or later, and the same font name and size as now,
        /// because all stored sizes were measured with that font. Group rectangles are applied
        /// directly, while panel points go to the pt_ fields for RenewMoverOnPanel to place. A
        /// missing key, a missing value or a parse error leaves the default layout in place.
        /// </summary>
        void RestoreFromRegistry()
        {
            string fExe = Application.ExecutablePath;
            string fileName = Auxi_Common.FileNameView(fExe, NameView.AfterLastDivider);
            // remove extension
            string[] sst = fileName.Split('.');

            string subkey = @"Software\Applications_C#\";
            subkey += sst[0];   // Programm's name
            subkey += @"\";
            subkey += strAddRegKey;

            RegistryKey rk = null;
            try
            {
                rk = Registry.CurrentUser.OpenSubKey(subkey, true);
                if (rk != null)
                {
                    string[] st = (string[])rk.GetValue(nameSizes);
                    if (st != null)
                    {
                        if (st.Length >= 37)
                        {
                            int ver = Convert.ToInt32(st[0]);
                            if (ver >= 506 && Font.Name == st[1] && Font.SizeInPoints == Convert.ToSingle(st[2]))
                            {
                                // Entry indices: 3-4 the client size, then four entries per
                                // rectangle from 5, 9, 13 and 17, and two per point from 21
                                // through 35.
                                ClientSize = Auxi_Convert.ToSize(st, 3);
                                groupNumbers.RectAround = Auxi_Convert.ToRectangle(st, 5);
                                groupPosition.RectAround = Auxi_Convert.ToRectangle(st, 9);
                                groupLines.RectAround = Auxi_Convert.ToRectangle(st, 13);
                                groupComments.RectAround = Auxi_Convert.ToRectangle(st, 17);
                                pt_checkMainLine = Auxi_Convert.ToPoint(st, 21);
                                pt_checkInnerTicks = Auxi_Convert.ToPoint(st, 23);
                                pt_checkEndTicks = Auxi_Convert.ToPoint(st, 25);
                                pt_posintTicksLen = Auxi_Convert.ToPoint(st, 27);
                                pt_posintSubTicksLen = Auxi_Convert.ToPoint(st, 29);
                                pt_numericSubIntervals = Auxi_Convert.ToPoint(st, 31);
                                pt_btnLineClr = Auxi_Convert.ToPoint(st, 33);
                                pt_btnFlipTicks = Auxi_Convert.ToPoint(st, 35);
                                // The btnBasicView position at entries 37-38 is read only from
                                // data written by version 508, so a 506 or 507 layout keeps the
                                // default corner position.
                                if(ver == 508 && st.Length >= 39)
                                {
                                    btnBasicView.Location = Auxi_Convert.ToPoint(st, 37);
                                }
                            }
                        }
                    }
                    rk.Close(); //  close the key
                }
            }
            catch { }
            finally
            {
                if (rk != null)
                {
                    rk.Close(); //  close the key
                }
            }
        }
        #endregion
    }
}
