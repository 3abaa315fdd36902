/*
 * Edits a RingSet's display parameters in a dialog: sector colours, sector texts with their
 * formats and angles, free comments and borders. After construction, InitParams must be called to
 * bind the ring set; from then on, handlers write each change straight into the ring set and raise
 * Changed. A Mover drags three Group frames, the colour samples and the linked border controls,
 * and each group's callback lays out its own controls again. Dropping a colour sample reorders the
 * sector colours by its vertical position. The layout is saved to the current user's registry on
 * close and restored during construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
    /// <summary>
    /// Holds no copy of the ring data: every handler reads and writes the bound RingSet through
    /// CurrentRing or ringset, so the form must not be used for editing before InitParams has run.
    /// </summary>
    public class Form_RingSetParams : Form
    {
        /// <summary>
        /// Raised after each change written into the ring set, so the owner can redraw; some
        /// handlers raise it only when the changed comment is visible.
        /// </summary>
        public event EventHandler Changed;

        // key "version" defines which values were saved in the registry:
        //         for 506 and 507 - the size of the form and the positions of all groups
        //         for 508         - the same plus the position of the button "btnBasicView"
        private int version = 508;

        #region DECLARATIONS

        /// <summary>
        /// Last segment of the registry path under which this form's layout is stored.
        /// </summary>
        private const string strAddRegKey = "Form_RingSetParams";
        /// <summary>
        /// Name of the multi-string registry value holding the saved layout array.
        /// </summary>
        private const string nameSizes = "Sizes";

        /// <summary>
        /// One sample per sector of the current ring, in sector order; an index in this list is
        /// used directly as a sector index in Colors and Comments.
        /// </summary>
        List<RectSample> rcSamples = new List<RectSample>();

        /// <summary>
        /// Bound by InitParams; null until then, which is why ColorsGroupMoveResize checks
        /// bSourceDeclared first.
        /// </summary>
        private RingSet ringset;
        /// <summary>
        /// Optional callback to the parent's mover; when it is null, the comments group is disabled
        /// by ViewByMoverStatus and MoverRenewAttempt does nothing.
        /// </summary>
        private Delegate_NoParams RenewParentMover;

        /// <summary>
        /// Font and colour last taken from the selected sector text or chosen in a dialog; they are
        /// applied to the selected sector comment and shown in the button tooltips.
        /// </summary>
        private Font fontSelectedSector;
        private Color clrSelectedSectorText;

        /// <summary>
        /// Same role as the sector fields, but for free comments; Click_btnAddComment also uses
        /// these for a new comment.
        /// </summary>
        private Font fontComment;
        private Color clrComment;

        /// <summary>
        /// Point of the last mouse release, where OnContextMenuChanged opens the context menu.
        /// </summary>
        private Point ptMouse_Up;

        /// <summary>
        /// Holds the draggable objects; RenewMover rebuilds its list, with btnBasicView inserted at
        /// index 0 ahead of the samples and groups.
        /// </summary>
        private Mover mover;
        private Group groupColors;
        private Group groupSectors;
        private Group groupComments;

        /// <summary>
        /// Height of a colour sample, equal to the measured text height; the width nW_clrsample is
        /// recomputed from the colour group's width in CreateColorSamples.
        /// </summary>
        private int nH_clrsample;
        private int nW_clrsample;
        /// <summary>
        /// Toggled from the context menu; when set, OnPaint also draws the mover's covers.
        /// </summary>
        private bool bShowCovers;

        /// <summary>
        /// Binds checkBorders, btnBorderClr and the strip between them, where the "Borders" label
        /// is painted, so that they move as one object.
        /// </summary>
        private LinkedRectangles lrcBorders;
        private string strBorders = "Borders";
        private Size sizeStrBorders;
        private Spaces spaces;

        /// <summary>
        /// Minimum sizes derived in the constructor from control sizes; they set the default group
        /// sizes and the resize limits.
        /// </summary>
        private int minWidth_listComments;
        private int minHeight_listSectorComments;
        private int minHeight_groupSectorComments;

        /// <summary>
        /// Set by InitParams: bSourceDeclared once a ring set is bound, bAfterInit once the lists
        /// are filled, so ItemCheck handlers ignore the checks made during the first fill.
        /// </summary>
        private bool bSourceDeclared;
        private bool bAfterInit;

        private IContainer components;
        private Button btnBasicView;
        private CheckBox checkEasyToReadAngle;
        private Button btnCommentClr;
        private CheckBox checkFixedAngles;
        private Button btnCommentFont;
        private Button btnBorderClr;
        private TextBox textNewComment;
        private GroupBox groupFormats;
        private Label label1;
        private ComboBox comboPercentFormat;
        private Label label2;
        private ComboBox comboValueFormat;
        private Button btnAdd;
        private CheckBox checkBorders;
        private Button btnModify;
        private Button btnModifySectorText;
        private ListView listComments;
        private ColumnHeader columnHeader1;
        private Button btnDelete;
        private Button btnSectorCommentFont;
        private Button btnSectorCommentClr;
        private TextBox textNewSectorText;
        private ListView listSectorComments;
        private ColumnHeader columnHeader2;
        private Label labelRing;
        private NumericUpDown numericUD_Ring;
        private Button buttonLogo;
        private ToolTip toolTip1;
        private ContextMenuStrip menuOnEmpty;
        private ToolStripMenuItem miFormDefaultView;
        private ToolStripMenuItem miCoversSwitch;
        #endregion

        #region FORM

        /// <summary>
        /// Sizes are built from the form's font, so a font must be set before any measuring.
        /// DefaultView runs first, and RestoreFromRegistry may then override its layout with saved
        /// positions.
        /// </summary>
        public Form_RingSetParams(Font fnt)
        {
            InitializeComponent();

            if (fnt != null)
            {
                this.Font = fnt;
            }

            mover = new Mover(this);
            mover.Clipping = Clipping.Safe;

            // Spacing and the sample height scale with the height of a sample number string in the
            // current font.
            SizeF sizefNum = Auxi_Geometry.MeasureString(this, "154", this.Font);
            spaces = new Spaces(Convert.ToInt32(sizefNum.Height));

            nH_clrsample = Convert.ToInt32(sizefNum.Height);

            sizeStrBorders = Size.Round(Auxi_Geometry.MeasureString(this, strBorders));

            fontSelectedSector = this.Font;
            clrSelectedSectorText = this.ForeColor;
            fontComment = this.Font;
            clrComment = this.ForeColor;

            // The comments list may shrink to two thirds of its designer width; DefaultView starts
            // it at one and a half times this minimum, which equals the designer width.
            minWidth_listComments = (listComments.Width * 2) / 3;
            minHeight_listSectorComments = 3 * btnDelete.Height;

            // Stacks the minimum sector list with the text box, the format box and both check
            // boxes, plus the gaps and frame margins; SectorsGroupMoveResize lays them out in the
            // same order from the bottom up.
            minHeight_groupSectorComments
               = spaces.Top_inFrame + minHeight_listSectorComments + spaces.VerMin
                + textNewSectorText.Height + spaces.VerMin
                + groupFormats.Height + spaces.VerMin
                + checkFixedAngles.Height + spaces.VerMin + checkEasyToReadAngle.Height
                + spaces.Btm_inFrame;

            DefaultView();

            RestoreFromRegistry();

            // Aligns the format box with the sector list and stretches it to the right edge of the
            // colour button column.
            groupFormats.Left = listSectorComments.Left;
            groupFormats.Width = btnSectorCommentClr.Right - groupFormats.Left;
        }

        /// <summary>
        /// Clears the back-reference that InitParams set on the ring set, then saves the current
        /// layout.
        /// </summary>
        private void OnFormClosing(Object sender, FormClosingEventArgs e)
        {
            ringset.ParamsForm = null;

            SaveInfoToRegistry();
        }

        /// <summary>
        /// Builds the three groups from scratch at default positions below btnBasicView. The colour
        /// group sits on the left and spans the height of both right-hand groups; the sectors group
        /// is stacked above the comments group on the right.
        /// </summary>
        private void DefaultView()
        {
            btnBasicView.Location = new Point(1, 1);

            // defining groups
            int groupSectorsColors_Width = Math.Max(btnBasicView.Right * 2 - spaces.FormSideSpace,
               (spaces.Left_inFrame + Convert.ToInt32(Auxi_Geometry.MeasureString(this, "99%").Width) + spaces.Right_inFrame));

            int groupCmnts_Width = spaces.Left_inFrame + ((minWidth_listComments * 3) / 2)
               + spaces.HorMin + btnDelete.Width + spaces.Right_inFrame;
            // Leaves room for five button heights with two vertical gaps, the button column that
            // CommentsGroupMoveResize stacks at the right.
            int groupCmnts_Height = spaces.Top_inFrame + 5 * btnDelete.Height + 2 * spaces.VerMin
               + spaces.Btm_inFrame;

            Rectangle rectSectors = new Rectangle(spaces.FormSideSpace + groupSectorsColors_Width
               + spaces.Hor_betweenFrames, btnBasicView.Bottom + spaces.Ver_betweenFrames, groupCmnts_Width, minHeight_groupSectorComments);

            Rectangle rectCmnts = new Rectangle(rectSectors.Left,
               rectSectors.Bottom + spaces.Ver_betweenFrames, groupCmnts_Width, groupCmnts_Height);

            Rectangle rectColors = new Rectangle(spaces.FormSideSpace, rectSectors.Top,
               groupSectorsColors_Width, (rectCmnts.Bottom - rectSectors.Top));

            // The colour and sectors groups get a range whose first two values are equal, so only
            // their height can change. The comments group can range from two thirds to three times
            // its default width and from one to three times its default height.
            groupColors = new Group(this, rectColors, new RectRange(rectColors.Width, rectColors.Width, 170, 700),
               null, ColorsGroupMoveResize);
            groupSectors = new Group(this, rectSectors, new RectRange(rectSectors.Width, rectSectors.Width,
               minHeight_groupSectorComments, 2 * minHeight_groupSectorComments), "Sectors' texts", SectorsGroupMoveResize);
            groupComments = new Group(this, rectCmnts, new RectRange(groupCmnts_Width * 2 / 3, groupCmnts_Width * 3,
               groupCmnts_Height, groupCmnts_Height * 3), "Comments", CommentsGroupMoveResize);

            // Each callback is run once here, because the Group constructors do not lay out the
            // controls inside them.
            ColorsGroupMoveResize();
            SectorsGroupMoveResize();
            CommentsGroupMoveResize();

            btnBorderClr.Location = new Point(btnAdd.Left, groupComments.Bottom + spaces.Ver_betweenFrames);
            // Puts the check box left of the colour button with room for the painted "Borders"
            // text: the gap, the text width, half a gap, then the box itself. It is centred
            // vertically on the button.
            checkBorders.Location = new Point(btnBorderClr.Left - (spaces.HorMin +
               sizeStrBorders.Width + spaces.HorMin / 2 + checkBorders.Width), 
               btnBorderClr.Top + (btnBorderClr.Height / 2 - checkBorders.Height / 2));

            // Rebuilt after the border controls are placed so that the linked strip matches their
            // new positions.
            CreateLinkedRects();

            this.ClientSize = new Size(groupComments.Right + spaces.FormSideSpace, btnBorderClr.Bottom
               + spaces.FormBtmSpace);
        }

        /// <summary>
        /// The added rectangle fills the space between the check box's right edge and the button's
        /// left edge at the button's height, so it covers the painted label and can be caught
        /// there.
        /// </summary>
        private void CreateLinkedRects()
        {
            lrcBorders = new LinkedRectangles(new Control[] { checkBorders, btnBorderClr });
            lrcBorders.Add(new Rectangle(checkBorders.Right, btnBorderClr.Top,
               btnBorderClr.Left - checkBorders.Right, btnBorderClr.Height));
        }
        /// <summary>
        /// The ring selector is shown only when the set has more than one ring.
        /// </summary>
        private void RingSelectorView()
        {
            labelRing.Visible = ringset.Rings.Count > 1;
            numericUD_Ring.Visible = ringset.Rings.Count > 1;
        }

        #region DRAWING
        #region MOVENRESIZE
        /// <summary>
        /// Keeps the samples evenly spaced down the group: with a height of 400 and 3 sectors the
        /// step is 400/4 = 100, so the centres are at top+100, top+200 and top+300. Before a ring
        /// set is bound it does nothing.
        /// </summary>
        private void ColorsGroupMoveResize()
        {
            if (bSourceDeclared)
            {
                RingArea ring = CurrentRing;

                Rectangle rectTotal = groupColors.RectAround;
                int nH_CenterDistance = rectTotal.Height / (ring.Sectors + 1);
                int nX_Center = (rectTotal.Left + rectTotal.Right) / 2;
                for (int iSector = 0; iSector < ring.Sectors; iSector++)
                {
                    rcSamples[iSector].Center = new Point(nX_Center, rectTotal.Top + nH_CenterDistance * (iSector + 1));
                }

                Invalidate(rectTotal);
            }
        }

        /// <summary>
        /// Places controls from the bottom of the frame upwards, then lets the sector list fill
        /// whatever height remains above the text box. Resizing the group therefore changes only
        /// the list height.
        /// </summary>
        private void SectorsGroupMoveResize()
        {
            Rectangle rectInFrame = groupSectors.RectAround;

            int nXLeft = rectInFrame.Left + spaces.Left_inFrame;
            // Right-hand column for the colour, font and modify buttons, inset by the frame
            // margin.
            int nXRight = rectInFrame.Right - (spaces.Right_inFrame + btnSectorCommentClr.Width);

            checkEasyToReadAngle.Location = new Point(nXLeft, rectInFrame.Bottom - (checkEasyToReadAngle.Height
               + spaces.Btm_inFrame));
            checkFixedAngles.Location = new Point(nXLeft, checkEasyToReadAngle.Top - (checkFixedAngles.Height
               + spaces.VerMin));

            groupFormats.Location = new Point(nXLeft, checkFixedAngles.Top - (groupFormats.Height + spaces.VerMin));

            textNewSectorText.Location = new Point(nXLeft, groupFormats.Top - (textNewSectorText.Height + spaces.VerMin));
            btnModifySectorText.Location = new Point(nXRight, textNewSectorText.Top);

            listSectorComments.Location = new Point(nXLeft, rectInFrame.Top + spaces.Top_inFrame);
            listSectorComments.Height = textNewSectorText.Top - listSectorComments.Top - spaces.VerMin;

            btnSectorCommentClr.Location = new Point(nXRight, listSectorComments.Top);
            btnSectorCommentFont.Location = new Point(nXRight, btnSectorCommentClr.Bottom + spaces.VerMin);

            Update();
        }

        /// <summary>
        /// Stacks delete, colour and font buttons from the top of the right column with no gaps,
        /// and modify and add from the bottom. The list and the text box take the space to their
        /// left.
        /// </summary>
        private void CommentsGroupMoveResize()
        {
            Rectangle rectInFrame = groupComments.RectAround;

            int nXRight = rectInFrame.Right - (btnDelete.Width + spaces.Right_inFrame);

            btnDelete.Location = new Point(nXRight, rectInFrame.Top + spaces.Top_inFrame);
            btnCommentClr.Location = new Point(nXRight, btnDelete.Bottom);
            btnCommentFont.Location = new Point(nXRight, btnCommentClr.Bottom);

            btnAdd.Location = new Point(nXRight, rectInFrame.Bottom - (btnAdd.Height + spaces.Btm_inFrame));
            btnModify.Location = new Point(nXRight, btnAdd.Top - (btnModify.Height + spaces.VerMin));

            int nXLeft = rectInFrame.X + spaces.Left_inFrame;
            listComments.Bounds = new Rectangle(nXLeft, rectInFrame.Y + spaces.Top_inFrame,
               nXRight - spaces.HorMin - nXLeft, btnModify.Top - spaces.VerMin - (rectInFrame.Y + spaces.Top_inFrame));
            // The single column is narrowed by a vertical scroll bar width plus 4 so that its text
            // fits beside the scroll bar.
            listComments.Columns[0].Width = listComments.Width - (SystemInformation.VerticalScrollBarWidth + 4);
            textNewComment.Bounds = new Rectangle(nXLeft, btnModify.Top, listComments.Width,
               btnAdd.Bottom - btnModify.Top);

            Update();
        }
        #endregion MOVENRESIZE
        #endregion DRAWING

        /// <summary>
        /// Binds the ring set and must come before any method that reads CurrentRing. The
        /// back-reference is set here and cleared in OnFormClosing. moverRenew may be null, which
        /// disables the comments group.
        /// </summary>
        public void InitParams(RingSet ringsetSrc, string strTitle, Delegate_NoParams moverRenew)
        {
            this.ringset = ringsetSrc;
            this.Text = strTitle;
            this.RenewParentMover = moverRenew;

            bSourceDeclared = true;
            ringsetSrc.ParamsForm = this;

            // Completing form's content
            RefreshInformation();
            // Samples exist only after RefreshInformation has created them, so they are positioned
            // afterwards.
            ColorsGroupMoveResize();

            toolTip1.SetToolTip(buttonLogo, Auxi_Common.LogoText);
            toolTip1.SetToolTip(btnSectorCommentClr, Auxi_Convert.ClrToStr(clrSelectedSectorText, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnSectorCommentFont, Auxi_Convert.FontInDetails(fontSelectedSector));
            toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
            toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));
            toolTip1.SetToolTip(btnBorderClr, Auxi_Convert.ClrToStr(ringset.BorderColor, ColorStr.IN_ROWS));

            // Set last, so the check changes made while the lists were filled are not written back
            // or reported.
            bAfterInit = true;
        }

        /// <summary>
        /// The maximum is set before the value is reset to ring 1; if the value changes,
        /// ValueChanged_ringNum also runs. RenewMover comes last because it needs the new samples
        /// and groups.
        /// </summary>
        public void RefreshInformation()
        {
            numericUD_Ring.Maximum = ringset.Rings.Count;
            numericUD_Ring.Value = numericUD_Ring.Minimum;
            RingInformation();

            FillAreaCommentsList();
            CommentButtonsView();

            checkBorders.Checked = ringset.ShowBorders;
            btnBorderClr.Enabled = ringset.ShowBorders;

            ViewByMoverStatus();
            ViewByImmutableParams();
            RenewMover();
        }

        /// <summary>
        /// Loads everything that depends on the selected ring; it is called on refresh and whenever
        /// the ring number changes.
        /// </summary>
        private void RingInformation()
        {
            RingArea ring = CurrentRing;

            RingSelectorView();
            FillSectorCommentsList();
            ShowFormats();
            btnModifySectorText.Enabled = listSectorComments.SelectedIndices.Count > 0;

            checkFixedAngles.Checked = ring.FixedSectorTextsAngles;
            checkEasyToReadAngle.Checked = ring.EasyToReadOnRotation;
            checkEasyToReadAngle.Enabled = !ring.FixedSectorTextsAngles;

            CreateColorSamples();
        }

        /// <summary>
        /// The selector is 1-based (minimum 1) while Rings is 0-based, hence the minus one.
        /// </summary>
        public int CurrentRingNumber
        {
            get
            {
                return Convert.ToInt32(numericUD_Ring.Value) - 1;
            }
        }

        private RingArea CurrentRing
        {
            get
            {
                return ringset.Rings[Convert.ToInt32(numericUD_Ring.Value) - 1];
            }
        }

        /// <summary>
        /// Without a callback to renew the parent's mover, comment changes could not update the
        /// parent's movable objects, so the comment controls are disabled.
        /// </summary>
        private void ViewByMoverStatus()
        {
            if (RenewParentMover == null)
            {
                DisableGroupComments();
            }
        }

        /// <summary>
        /// Also disables the comment controls when the ring set marks its comments as immutable.
        /// </summary>
        private void ViewByImmutableParams()
        {
            if ((ringset.ImmutableParams & Immutable.Comments) != 0)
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

        private void MoverRenewAttempt()
        {
            if (RenewParentMover != null)
            {
                RenewParentMover();
            }
        }

        /// <summary>
        /// Recreates the samples for the current ring, then registers them before the groups so
        /// that a sample is caught in preference to the group frame around it. btnBasicView is
        /// inserted at index 0 ahead of all of them.
        /// </summary>
        private void RenewMover()
        {
            CreateColorSamples();

            mover.Clear();
            foreach (RectSample rcSample in rcSamples)
            {
                mover.Add(rcSample);
            }
            mover.Add(groupColors);
            mover.Add(groupSectors);
            mover.Add(groupComments);
            mover.Add(lrcBorders);

            mover.Insert(0, btnBasicView);
        }

        /// <summary>
        /// Percents are rounded with Convert.ToInt32, which rounds halves to even, so 12.5 shows as
        /// "12%" and 13.5 as "14%". Each sample gets the sector colour, the sector comment's text
        /// colour and a darkened background colour.
        /// </summary>
        private void CreateColorSamples()
        {
            RingArea ring = CurrentRing;

            Color clrSample = ControlPaint.Dark(this.BackColor);

            Rectangle rectInFrame = groupColors.RectAround;
            int nH_CenterDistance = rectInFrame.Height / (ring.Sectors + 1);
            int nX_Center = (rectInFrame.Left + rectInFrame.Right) / 2;
            // Sample width is the group width minus the left frame margin on both sides.
            nW_clrsample = rectInFrame.Width - spaces.Left_inFrame * 2;

            double[] percents = ring.Percents;
            rcSamples.Clear();
            for (int iSector = 0; iSector < ring.Sectors; iSector++)
            {
                rcSamples.Add(new RectSample(new Point(nX_Center, rectInFrame.Top + nH_CenterDistance * (iSector + 1)),
                   nW_clrsample, nH_clrsample, ring.Colors[iSector], ring.Comments[iSector].Color, clrSample, true));
                rcSamples[iSector].Font = this.Font;
                rcSamples[iSector].Text = Convert.ToInt32(percents[iSector]).ToString() + "%";
            }
        }

        public void RefreshView()
        {
            RefreshInformation();
            Invalidate();
        }

        /// <summary>
        /// Refreshes only the angle check boxes or the border controls; any other part is ignored.
        /// Setting Checked raises the CheckedChanged handlers when the value differs.
        /// </summary>
        public void RefreshViewPart(ViewPart part)
        {
            switch (part)
            {
            case ViewPart.Angles :
                checkFixedAngles.Checked = CurrentRing.FixedSectorTextsAngles;
                checkEasyToReadAngle.Checked = CurrentRing.EasyToReadOnRotation;
                break;
            case ViewPart.Border :
                checkBorders.Checked = ringset.ShowBorders;
                btnBorderClr.Enabled = ringset.ShowBorders;
                break;
            default :
                break;
            }
        }

        /// <summary>
        /// Each row shows the comment with line breaks turned into spaces and its rounded percent
        /// appended, for example "North (25%)". The row's check mirrors the comment's Visible flag.
        /// </summary>
        private void FillSectorCommentsList()
        {
            double[] percents = CurrentRing.Percents;
            listSectorComments.Items.Clear();
            for (int iSector = 0; iSector < CurrentRing.Comments.Count; iSector++)
            {
                CommentToRingSector cmnt = CurrentRing.Comments[iSector];
                ListViewItem item
                   = new ListViewItem(new string[] {cmnt.PureText.Replace("\r\n", " ") + " (" +
                      Convert.ToInt32(percents[iSector]).ToString() + "%)"});
                item.Checked = cmnt.Visible;
                listSectorComments.Items.Add(item);
            }
        }

        /// <summary>
        /// Both combos are refilled from the shared format arrays, so a combo index equals an array
        /// index in the SelectedIndexChanged handlers. A format that is not in the list leaves the
        /// combo with its current selection.
        /// </summary>
        public void ShowFormats()
        {
            comboValueFormat.Items.Clear();
            foreach (string fmt in Auxi_Convert.valueformats)
            {
                comboValueFormat.Items.Add(fmt);
            }
            int index = comboValueFormat.FindStringExact(CurrentRing.ValuesFormat);
            if (index >= 0)
            {
                comboValueFormat.SelectedIndex = index;
            }

            comboPercentFormat.Items.Clear();
            foreach (string fmt in Auxi_Convert.percentformats)
            {
                comboPercentFormat.Items.Add(fmt);
            }
            index = comboPercentFormat.FindStringExact(CurrentRing.PercentsFormat);
            if (index >= 0)
            {
                comboPercentFormat.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Same flattening as the sector list, without a percent; the check mirrors each comment's
        /// Visible flag.
        /// </summary>
        private void FillAreaCommentsList()
        {
            listComments.Items.Clear();
            foreach (CommentToRing cmnt in ringset.Comments)
            {
                ListViewItem item = new ListViewItem(new string[] {cmnt.Text.Replace("\r\n", " ")});
                item.Checked = cmnt.Visible;
                listComments.Items.Add(item);
            }
        }

        /// <summary>
        /// Modify, delete, colour and font need a selected comment; Add stays usable with an empty
        /// list.
        /// </summary>
        private void CommentButtonsView()
        {
            bool bActive = listComments.Items.Count > 0 && listComments.SelectedIndices.Count > 0;
            btnModify.Enabled = bActive;
            btnDelete.Enabled = bActive;
            btnCommentClr.Enabled = bActive;
            btnCommentFont.Enabled = bActive;
        }
        #endregion FORM

        #region EVENTS
        private void Click_miRestoreFormDefaultView(Object sender, EventArgs e)
        {
            FormBasicView();
        }

        private void Click_btnBasicView(Object sender, EventArgs e)
        {
            FormBasicView();
        }
        /// <summary>
        /// Discards the saved or dragged layout, then rebuilds the mover, since the groups and
        /// border links are new objects.
        /// </summary>
        private void FormBasicView()
        {
            DefaultView();
            RenewMover();
            Invalidate();
        }
        private void Click_miCoversSwitch(Object sender, EventArgs e)
        {
            bShowCovers = !bShowCovers;
            Invalidate();
        }

        /// <summary>
        /// Reloads the ring-dependent controls and the samples for the newly selected ring.
        /// </summary>
        private void ValueChanged_ringNum(Object sender, EventArgs e)
        {
            RingInformation();
            RenewMover();
            Invalidate();
        }

        /// <summary>
        /// e.NewValue is the state the item is about to take, so the model is updated before the
        /// check visibly changes.
        /// </summary>
        private void ItemCheck_listSectorComments(Object sender, ItemCheckEventArgs e)
        {
            if (bAfterInit)
            {
                CurrentRing.Comments[e.Index].Visible = (e.NewValue == CheckState.Checked);  

                MoverRenewAttempt();

                if (Changed != null)
                {
                    Changed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Picks up the selected comment's font, colour and text so that the buttons edit from its
        /// current values. With no selection these fields keep their previous values.
        /// </summary>
        private void SelectedIndexChanged_listSectorComments(Object sender, EventArgs e)
        {
            ListView listView = sender as ListView;

            if (listView.SelectedIndices.Count > 0)
            {
                int iSector = listView.SelectedIndices[0];
                CommentToRingSector cmnt = CurrentRing.Comments[iSector];
                fontSelectedSector = cmnt.Font;
                clrSelectedSectorText = cmnt.Color;
                textNewSectorText.Text = cmnt.PureText;

                toolTip1.SetToolTip(btnSectorCommentClr, Auxi_Convert.ClrToStr(clrSelectedSectorText, ColorStr.IN_ROWS));
                toolTip1.SetToolTip(btnSectorCommentFont, Auxi_Convert.FontInDetails(fontSelectedSector));
            }
            btnModifySectorText.Enabled = listSectorComments.SelectedIndices.Count > 0;
        }

        /// <summary>
        /// Setting the ring number first refills the sector list through ValueChanged_ringNum when
        /// the value changes, so the item index refers to the new ring's rows.
        /// </summary>
        public void SelectRingAndSector(int iRing, int iSector)
        {
            if (0 <= iRing && iRing < ringset.Rings.Count)
            {
                numericUD_Ring.Value = iRing + 1;

                RingArea ring = ringset.Rings[iRing];

                if (0 <= iSector && iSector < ring.Sectors)
                {
                    listSectorComments.Items[iSector].Selected = true; // Triggers SelectedIndexChanged...
                    listSectorComments.Items[iSector].EnsureVisible();
                }
            }
        }

        public void SelectComment(int iCmnt)
        {
            if (0 <= iCmnt && iCmnt < ringset.Comments.Count)
            {
                listComments.Items[iCmnt].Selected = true; // Triggers SelectedIndexChanged...
                listComments.Items[iCmnt].EnsureVisible();
            }
        }

        /// <summary>
        /// Only trailing whitespace is dropped. The list is refilled to show the new text and
        /// percent, and the row is selected again because clearing the list removes the selection.
        /// </summary>
        private void Click_btnModifySectorText(Object sender, EventArgs e)
        {
            if (listSectorComments.SelectedIndices.Count > 0)
            {
                int iSector = listSectorComments.SelectedIndices[0];
                string text = (textNewSectorText.Text).TrimEnd();
                if (!String.IsNullOrEmpty(text))
                {
                    CurrentRing.Comments[iSector].PureText = text;

                    FillSectorCommentsList();
                    listSectorComments.Items[iSector].Selected = true;
                    listSectorComments.Items[iSector].EnsureVisible();
                    if (Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
                else
                {
                    MessageBox.Show("The comment's text cannot be modified to an empty string.", 
                       "Modify sector comment", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Comment to be modified is not selected", "Modify sector comment", 
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The chosen colour is stored even without a selected row. With a row selected it is
        /// applied to the comment and to that sector's sample, and only the sample's area is
        /// repainted.
        /// </summary>
        private void Click_btnSectorCommentClr(Object sender, EventArgs e)
        {
            ColorDialog dialogClr = new ColorDialog();
            dialogClr.Color = clrSelectedSectorText;

            if (dialogClr.ShowDialog() == DialogResult.OK)
            {
                clrSelectedSectorText = dialogClr.Color;
                toolTip1.SetToolTip(btnSectorCommentClr, Auxi_Convert.ClrToStr(clrSelectedSectorText, ColorStr.IN_ROWS));

                if (listSectorComments.SelectedIndices.Count > 0)
                {
                    int iTxt = listSectorComments.SelectedIndices[0];
                    RingArea ring = CurrentRing;

                    ring.Comments[iTxt].Color = clrSelectedSectorText;
                    rcSamples[iTxt].TextColor = clrSelectedSectorText;
                    Invalidate(rcSamples[iTxt].RectAround);
                    if (ring.Comments[iTxt].Visible && Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// A chosen font is stored even without a selection. For a selected comment the parent's
        /// mover is asked to renew, because the comment's text size changes with its font.
        /// </summary>
        private void Click_btnSectorCommentFont(Object sender, EventArgs e)
        {
            FontDialog dialogFnt = new FontDialog();
            dialogFnt.Font = fontSelectedSector;

            if (dialogFnt.ShowDialog() == DialogResult.OK)
            {
                fontSelectedSector = dialogFnt.Font;
                toolTip1.SetToolTip(btnSectorCommentFont, Auxi_Convert.FontInDetails(fontSelectedSector));

                if (listSectorComments.SelectedIndices.Count > 0)
                {
                    int iTxt = listSectorComments.SelectedIndices[0];
                    RingArea ring = CurrentRing;
                    ring.Comments[iTxt].Font = fontSelectedSector;
                    MoverRenewAttempt();
                    if (ring.Comments[iTxt].Visible && Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Same handling as the sector list, applied to the ring set's free comments.
        /// </summary>
        private void ItemCheck_listComments(Object sender, ItemCheckEventArgs e)
        {
            if (bAfterInit)
            {
                ringset.Comments[e.Index].Visible = (e.NewValue == CheckState.Checked);

                MoverRenewAttempt();

                if (Changed != null)
                {
                    Changed(this, new EventArgs());
                }
            }
        }

        private void SelectedIndexChanged_listComments(Object sender, EventArgs e)
        {
            ListView listView = sender as ListView;

            if (listView.SelectedIndices.Count > 0)
            {
                int iComment = listView.SelectedIndices[0];
                CommentToRing cmnt = ringset.Comments[iComment];
                fontComment = cmnt.Font;
                clrComment = cmnt.Color;
                textNewComment.Text = cmnt.Text;

                toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));
                toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
            }

            CommentButtonsView();
        }

        /// <summary>
        /// Deletes by the selected row index, which matches the ring set's comment index because
        /// the list is always filled in that order. The list is refilled afterwards.
        /// </summary>
        private void Click_btnDelete(Object sender, EventArgs ea)
        {
            if (listComments.SelectedIndices.Count > 0)
            {
                int iCmnt = listComments.SelectedIndices[0];
                ringset.RemoveComment(iCmnt);

                MoverRenewAttempt();
                if (Changed != null)
                {
                    Changed(this, new EventArgs());
                }
                FillAreaCommentsList();
            }
            else
            {
                MessageBox.Show("Comment to delete is not selected", "Delete comment", 
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The new comment is created with the current comment font and colour; leading whitespace
        /// is kept and trailing whitespace is dropped.
        /// </summary>
        private void Click_btnAddComment(Object sender, EventArgs ea)
        {
            string strNew = (textNewComment.Text).TrimEnd();

            if (String.IsNullOrEmpty(strNew))
            {
                MessageBox.Show("Text of the new comment is not ready", "Add comment", 
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ringset.AddComment(-90.0, 20.0, strNew, fontComment, 0.0, clrComment);

            MoverRenewAttempt();
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
            FillAreaCommentsList();
        }

        /// <summary>
        /// The text is trimmed at both ends, and the comment's cover is recomputed because its size
        /// depends on the text.
        /// </summary>
        private void Click_btnModifyComment(Object sender, EventArgs ea)
        {
            if (listComments.SelectedIndices.Count > 0)
            {
                int iCmnt = listComments.SelectedIndices[0];
                string strNew = (textNewComment.Text).Trim();

                if (!String.IsNullOrEmpty(strNew))
                {
                    ringset.Comments[iCmnt].Text = strNew;
                    ringset.Comments[iCmnt].DefineCover();
                    if (Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                    FillAreaCommentsList();
                }
                else
                {
                    MessageBox.Show("The comment's text cannot be modified to an empty string.", 
                       "Modify comment", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Comment to modify is not selected", "Modify comment", 
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Without a selected comment, only the stored colour and tooltip change.
        /// </summary>
        private void Click_btnCommentClr(Object sender, EventArgs ea)
        {
            ColorDialog dialogClr = new ColorDialog();
            dialogClr.Color = clrComment;

            if (dialogClr.ShowDialog() == DialogResult.OK)
            {
                clrComment = dialogClr.Color;
                toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));

                if (listComments.SelectedIndices.Count > 0)
                {
                    int iTxt = listComments.SelectedIndices[0];
                    ringset.Comments[iTxt].Color = clrComment;

                    if (ringset.Comments[iTxt].Visible && Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Like the colour handler, but a font change also asks the parent's mover to renew.
        /// </summary>
        private void Click_btnCommentFont(Object sender, EventArgs e)
        {
            FontDialog dialogFnt = new FontDialog();
            dialogFnt.Font = fontComment;

            if (dialogFnt.ShowDialog() == DialogResult.OK)
            {
                fontComment = dialogFnt.Font;
                toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));

                if (listComments.SelectedIndices.Count > 0)
                {
                    int iTxt = listComments.SelectedIndices[0];
                    ringset.Comments[iTxt].Font = fontComment;
                    MoverRenewAttempt();
                    if (ringset.Comments[iTxt].Visible && Changed != null)
                    {
                        Changed(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// The border colour button is usable only while borders are shown.
        /// </summary>
        private void CheckedChanged_checkBorders(Object sender, EventArgs e)
        {
            CheckBox check = (CheckBox)sender;
            ringset.ShowBorders = check.Checked;
            btnBorderClr.Enabled = ringset.ShowBorders;

            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        private void Click_btnBorderClr(Object sender, EventArgs ea)
        {
            ColorDialog dialogClr = new ColorDialog();
            dialogClr.Color = ringset.BorderColor;

            if (dialogClr.ShowDialog() == DialogResult.OK)
            {
                ringset.BorderColor = dialogClr.Color;
                toolTip1.SetToolTip(btnBorderClr, Auxi_Convert.ClrToStr(ringset.BorderColor, ColorStr.IN_ROWS));

                if (Changed != null)
                {
                    Changed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The "Borders" label is painted rather than held by a control; it sits east of the check
        /// box at half a horizontal gap. Samples are drawn after the groups so that they appear on
        /// top.
        /// </summary>
        private void OnPaint(Object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Auxi_Drawing.DrawTextToControl(g, checkBorders, Side.E, spaces.HorMin / 2, strBorders, this.Font,
               this.ForeColor);

            groupColors.Draw(g);
            groupSectors.Draw(g);
            groupComments.Draw(g);
            foreach (RectSample rcSample in rcSamples)
            {
                rcSample.Draw(g);
            }
            if (bShowCovers)
            {
                mover.DrawCovers(g);
            }
        }

        /// <summary>
        /// While a colour sample is held, the cursor is confined to the colour group, so the sample
        /// cannot leave that column. The context menu is cleared on every press so that the next
        /// assignment in OnMouseUp counts as a change and shows the menu.
        /// </summary>
        private void OnMouseDown(Object sender, MouseEventArgs mea)
        {
            if (mea.Button == MouseButtons.Left && mover.Catch(mea.Location))
            {
                if (mover[mover.CaughtObject].Source is RectSample)
                {
                    Cursor.Clip = this.RectangleToScreen(groupColors.RectAround);
                }
            }
            this.ContextMenuStrip = null;
        }

        /// <summary>
        /// The release point is stored for the context menu and the cursor confinement is lifted
        /// before anything else.
        /// </summary>
        private void OnMouseUp(Object sender, MouseEventArgs mea)
        {
            ptMouse_Up = mea.Location;

            Cursor.Clip = Rectangle.Empty;

            if (mea.Button == MouseButtons.Left)
            {
                if (mover.Release())
                {
                    int iCurrCaught = mover.WasCaughtObject;

                    if (mover[iCurrCaught].Source is RectSample)
                    {
                        // btnBasicView heads the mover's list, so the sample's own index comes from rcSamples.
                        iCurrCaught = rcSamples.IndexOf((RectSample)mover[iCurrCaught].Source);
                        // Looks first for an earlier sample that now lies at or below the dropped
                        // one. With samples at Y 50, 100, 150 and 200, dropping the last one at Y
                        // 90 stops at index 1, since 90 <= 100.
                        int iChange = 0;        // determining the new position of the released sample
                        for (; iChange < iCurrCaught; iChange++)
                        {
                            if (rcSamples[iCurrCaught].Y <= rcSamples[iChange].Y)
                            {
                                break;
                            }
                        }
                        // If no earlier sample was passed, it searches backwards from the end for
                        // a later sample now above the drop. Dropping the first sample at Y 160
                        // stops at index 2, since 160 > 150.
                        if (iChange == iCurrCaught)
                        {
                            iChange = rcSamples.Count - 1;
                            for (; iChange > iCurrCaught; iChange--)
                            {
                                if (rcSamples[iCurrCaught].Y > rcSamples[iChange].Y)
                                {
                                    break;
                                }
                            }
                        }

                        // Dropping the sample back within its own slot changes nothing. Either
                        // way, RenewMover recreates the samples at their evenly spaced positions.
                        if (iCurrCaught != iChange)
                        {
                            CurrentRing.MoveSectorColors(iCurrCaught, iChange);
                            if (Changed != null)
                            {
                                Changed(this, new EventArgs());
                            }
                        }
                        RenewMover();

                        Invalidate();
                    }
                    else if (mover[iCurrCaught].Source is Group)
                    {
                        RenewMover();

                        Invalidate();
                    }
                }
            }
            else if (mea.Button == MouseButtons.Right && !mover.Release())
            {
                this.ContextMenuStrip = menuOnEmpty;
            }
        }

        private void OnMouseMove(Object sender, MouseEventArgs mea)
        {
            if (mover.Move(mea.Location))
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Only the first sample under the point opens a colour dialog; a confirmed colour is
        /// written to that sector and the samples are rebuilt.
        /// </summary>
        private void OnMouseDoubleClick(Object sender, MouseEventArgs mea)
        {
            Cursor.Clip = Rectangle.Empty;

            if (mea.Button == MouseButtons.Left)
            {
                for (int iColr = 0; iColr < rcSamples.Count; iColr++)
                {
                    if (rcSamples[iColr].Inside(mea.Location))
                    {       // Opening ColorDialog
                        ColorDialog dialogClr = new ColorDialog();
                        dialogClr.Color = CurrentRing.Colors[iColr];

                        if (dialogClr.ShowDialog() == DialogResult.OK)
                        {
                            CurrentRing.ChangeColor(iColr, dialogClr.Color);
                            if (Changed != null)
                            {
                                Changed(this, new EventArgs());
                            }
                            RenewMover();
                            Invalidate();
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens whichever menu was just assigned at the point of the last mouse release.
        /// </summary>
        private void OnContextMenuChanged(Object sender, EventArgs e)
        {
            if (this.ContextMenuStrip != null)
            {
                this.ContextMenuStrip.Show(this.PointToScreen(ptMouse_Up));
            }
        }

        /// <summary>
        /// The index maps directly into the same array ShowFormats filled the combo from.
        /// </summary>
        private void SelectedIndexChanged_comboValueFormat(Object sender, EventArgs e)
        {
            int iFmt = (sender as ComboBox).SelectedIndex;  // sender cannot be null 
            CurrentRing.ValuesFormat = Auxi_Convert.valueformats[iFmt];

            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        private void SelectedIndexChanged_comboPercentFormat(Object sender, EventArgs e)
        {
            int iFmt = (sender as ComboBox).SelectedIndex;  // sender cannot be null 
            CurrentRing.PercentsFormat = Auxi_Convert.percentformats[iFmt];

            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// A fixed text angle makes the easy-to-read option meaningless, so that box is disabled
        /// while the angles are fixed.
        /// </summary>
        private void CheckedChanged_checkFixedAngle(Object sender, EventArgs e)
        {
            RingArea ring = CurrentRing;
            ring.FixedSectorTextsAngles = (sender as CheckBox).Checked;  // sender cannot be null 
            checkEasyToReadAngle.Enabled = !ring.FixedSectorTextsAngles;

            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        private void CheckedChanged_checkEasyToReadAngle(Object sender, EventArgs e)
        {
            CurrentRing.EasyToReadOnRotation = (sender as CheckBox).Checked;

            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// The dialog is disposed explicitly because a form shown with ShowDialog is not disposed
        /// when it closes.
        /// </summary>
        private void Click_logo(Object sender, EventArgs e)
        {
            Form_AboutLibrary frmAbout = new Form_AboutLibrary();
            frmAbout.ShowDialog();
            frmAbout.Dispose();
        }
        #endregion EVENTS

        #region REGISTRY
        /// <summary>
        /// The key path is HKCU\Software\Applications_C#\&lt;name&gt;\Form_RingSetParams, where
        /// name is the executable's file name up to its first dot: "Demo.exe" gives "Demo". The key
        /// is created if missing, and any registry error is swallowed so closing is never blocked.
        /// </summary>
        private void SaveInfoToRegistry()
        {
            string path = Application.ExecutablePath;
            string fileName = Auxi_Common.FileNameView(path, NameView.AfterLastDivider);
            string[] strName = fileName.Split('.');

            string strRegKey = "Software\\Applications_C#\\";
            strRegKey += strName[0];
            strRegKey += "\\";

            strRegKey += strAddRegKey;

            RegistryKey appKey = null;
            try
            {
                appKey = Registry.CurrentUser.OpenSubKey(strRegKey, true);
                if (appKey == null)
                {
                    appKey = Registry.CurrentUser.CreateSubKey(strRegKey);
                }

                // Layout of the array: 0 version, 1–2 font name and size, 3–4 client size, 5–8
                // colour group, 9–12 sectors group, 13–16 comments group, 17–20 the two border
                // control positions, 21–22 btnBasicView. This gives 23 entries for version 508 and
                // 21 for earlier versions.
                appKey.SetValue(nameSizes, new string[]
                   {
                      version.ToString(), 
                      this.Font.Name,
                      this.Font.SizeInPoints.ToString(),
                      ClientSize.Width.ToString(),
                      ClientSize.Height.ToString(),
                      // the parameters of the groups' areas: -
                      groupColors.Left.ToString(), groupColors.Top.ToString(), groupColors.Width.ToString(),
                         groupColors.Height.ToString(),
                      groupSectors.RectAround.X.ToString(), groupSectors.RectAround.Y.ToString(),
                         groupSectors.Width.ToString(), groupSectors.Height.ToString(),
                      groupComments.RectAround.X.ToString(), groupComments.RectAround.Y.ToString(),
                         groupComments.Width.ToString(), groupComments.Height.ToString(),
                      checkBorders.Bounds.X.ToString(), checkBorders.Bounds.Y.ToString(),
                         btnBorderClr.Bounds.X.ToString(), btnBorderClr.Bounds.Y.ToString(),
                      // version 508: the position of the button "btnBasicView"
                      btnBasicView.Left.ToString(), btnBasicView.Top.ToString()
                   }, RegistryValueKind.MultiString);
            }
            catch
            {
            }
            finally
            {
                if (appKey != null)
                {
                    appKey.Close();
                }
            }
        }

        /// <summary>
        /// Mirrors SaveInfoToRegistry's key and array layout. Saved geometry is used only when the
        /// stored font name and point size equal the current font, since all sizes are derived from
        /// that font.
        /// </summary>
        private void RestoreFromRegistry()
        {
            string path = Application.ExecutablePath;
            string fileName = Auxi_Common.FileNameView(path, NameView.AfterLastDivider);
            string[] strName = fileName.Split('.');

            string strRegKey = "Software\\Applications_C#\\";
            strRegKey += strName[0];
            strRegKey += "\\";

            strRegKey += strAddRegKey;

            RegistryKey appKey = null;
            try
            {
                appKey = Registry.CurrentUser.OpenSubKey(strRegKey, true);
                if (appKey != null)
                {
                    string[] vals = (string[]) appKey.GetValue(nameSizes);

                    // At least 21 entries are needed for the group and border positions saved
                    // since version 506; btnBasicView is read only from a version 508 record that
                    // has all 23.
                    if (vals != null && vals.Length >= 21)
                    {
                        int iVer = Convert.ToInt32(vals[0]);
                        if (iVer >= 506 && this.Font.Name == vals[1] && this.Font.SizeInPoints == Convert.ToSingle(vals[2]))
                        {
                            ClientSize = Auxi_Convert.ToSize(vals, 3);

                            groupColors.RectAround = Auxi_Convert.ToRectangle(vals, 5);
                            groupSectors.RectAround = Auxi_Convert.ToRectangle(vals, 9);
                            groupComments.RectAround = Auxi_Convert.ToRectangle(vals, 13);

                            checkBorders.Location = Auxi_Convert.ToPoint(vals, 17);
                            btnBorderClr.Location = Auxi_Convert.ToPoint(vals, 19);
                            // The linked border rectangle is rebuilt, because it was made from the
                            // default positions of the two controls.
                            CreateLinkedRects();

                            if (iVer == version && vals.Length >= 23)
                            {
                                btnBasicView.Location = Auxi_Convert.ToPoint(vals, 21);
                            }
                        }
                    }
                    appKey.Close();
                }
            }
            catch
            {
            }
            finally
            {
                if (appKey != null)
                {
                    appKey.Close();
                }
            }
        }
        #endregion REGISTRY

        /// <summary>
        /// Disposes the designer's component container, which holds the tooltip and context menu
        /// created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Positions and sizes set here are replaced by DefaultView and any restored layout; the
        /// event wiring here connects every handler above, including paint and mouse handling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkEasyToReadAngle = new System.Windows.Forms.CheckBox();
            this.checkFixedAngles = new System.Windows.Forms.CheckBox();
            this.textNewComment = new System.Windows.Forms.TextBox();
            this.groupFormats = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboPercentFormat = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboValueFormat = new System.Windows.Forms.ComboBox();
            this.checkBorders = new System.Windows.Forms.CheckBox();
            this.listComments = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.textNewSectorText = new System.Windows.Forms.TextBox();
            this.listSectorComments = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.labelRing = new System.Windows.Forms.Label();
            this.numericUD_Ring = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonLogo = new System.Windows.Forms.Button();
            this.btnCommentClr = new System.Windows.Forms.Button();
            this.btnCommentFont = new System.Windows.Forms.Button();
            this.btnBorderClr = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnModifySectorText = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSectorCommentFont = new System.Windows.Forms.Button();
            this.btnSectorCommentClr = new System.Windows.Forms.Button();
            this.btnBasicView = new System.Windows.Forms.Button();
            this.menuOnEmpty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miFormDefaultView = new System.Windows.Forms.ToolStripMenuItem();
            this.miCoversSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.groupFormats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Ring)).BeginInit();
            this.menuOnEmpty.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkEasyToReadAngle
            // 
            this.checkEasyToReadAngle.AutoSize = true;
            this.checkEasyToReadAngle.Location = new System.Drawing.Point(88, 314);
            this.checkEasyToReadAngle.Name = "checkEasyToReadAngle";
            this.checkEasyToReadAngle.Size = new System.Drawing.Size(159, 21);
            this.checkEasyToReadAngle.TabIndex = 119;
            this.checkEasyToReadAngle.Text = "\"Easy to read\" angle";
            this.checkEasyToReadAngle.UseVisualStyleBackColor = true;
            this.checkEasyToReadAngle.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkEasyToReadAngle);
            // 
            // checkFixedAngles
            // 
            this.checkFixedAngles.AutoSize = true;
            this.checkFixedAngles.Location = new System.Drawing.Point(88, 287);
            this.checkFixedAngles.Name = "checkFixedAngles";
            this.checkFixedAngles.Size = new System.Drawing.Size(165, 21);
            this.checkFixedAngles.TabIndex = 117;
            this.checkFixedAngles.Text = "Fix angles on rotation";
            this.checkFixedAngles.UseVisualStyleBackColor = true;
            this.checkFixedAngles.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkFixedAngle);
            // 
            // textNewComment
            // 
            this.textNewComment.Location = new System.Drawing.Point(88, 452);
            this.textNewComment.Multiline = true;
            this.textNewComment.Name = "textNewComment";
            this.textNewComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textNewComment.Size = new System.Drawing.Size(200, 62);
            this.textNewComment.TabIndex = 109;
            // 
            // groupFormats
            // 
            this.groupFormats.Controls.Add(this.label1);
            this.groupFormats.Controls.Add(this.comboPercentFormat);
            this.groupFormats.Controls.Add(this.label2);
            this.groupFormats.Controls.Add(this.comboValueFormat);
            this.groupFormats.Location = new System.Drawing.Point(88, 230);
            this.groupFormats.Name = "groupFormats";
            this.groupFormats.Size = new System.Drawing.Size(234, 51);
            this.groupFormats.TabIndex = 116;
            this.groupFormats.TabStop = false;
            this.groupFormats.Text = " Format ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(204, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 17);
            this.label1.TabIndex = 44;
            this.label1.Text = "%";
            // 
            // comboPercentFormat
            // 
            this.comboPercentFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPercentFormat.FormattingEnabled = true;
            this.comboPercentFormat.Location = new System.Drawing.Point(144, 21);
            this.comboPercentFormat.MaxDropDownItems = 4;
            this.comboPercentFormat.Name = "comboPercentFormat";
            this.comboPercentFormat.Size = new System.Drawing.Size(54, 24);
            this.comboPercentFormat.TabIndex = 43;
            this.comboPercentFormat.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_comboPercentFormat);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(74, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 17);
            this.label2.TabIndex = 42;
            this.label2.Text = "values";
            // 
            // comboValueFormat
            // 
            this.comboValueFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValueFormat.FormattingEnabled = true;
            this.comboValueFormat.Location = new System.Drawing.Point(14, 21);
            this.comboValueFormat.MaxDropDownItems = 22;
            this.comboValueFormat.Name = "comboValueFormat";
            this.comboValueFormat.Size = new System.Drawing.Size(54, 24);
            this.comboValueFormat.TabIndex = 40;
            this.comboValueFormat.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_comboValueFormat);
            // 
            // checkBorders
            // 
            this.checkBorders.AutoSize = true;
            this.checkBorders.Location = new System.Drawing.Point(208, 552);
            this.checkBorders.Name = "checkBorders";
            this.checkBorders.Size = new System.Drawing.Size(18, 17);
            this.checkBorders.TabIndex = 118;
            this.checkBorders.UseVisualStyleBackColor = true;
            this.checkBorders.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkBorders);
            // 
            // listComments
            // 
            this.listComments.CheckBoxes = true;
            this.listComments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listComments.FullRowSelect = true;
            this.listComments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listComments.HideSelection = false;
            this.listComments.Location = new System.Drawing.Point(88, 362);
            this.listComments.MultiSelect = false;
            this.listComments.Name = "listComments";
            this.listComments.Size = new System.Drawing.Size(200, 84);
            this.listComments.TabIndex = 106;
            this.listComments.UseCompatibleStateImageBehavior = false;
            this.listComments.View = System.Windows.Forms.View.Details;
            this.listComments.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_listComments);
            this.listComments.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ItemCheck_listComments);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Text";
            this.columnHeader1.Width = 175;
            // 
            // textNewSectorText
            // 
            this.textNewSectorText.Location = new System.Drawing.Point(88, 171);
            this.textNewSectorText.Multiline = true;
            this.textNewSectorText.Name = "textNewSectorText";
            this.textNewSectorText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textNewSectorText.Size = new System.Drawing.Size(200, 53);
            this.textNewSectorText.TabIndex = 105;
            // 
            // listSectorComments
            // 
            this.listSectorComments.CheckBoxes = true;
            this.listSectorComments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listSectorComments.FullRowSelect = true;
            this.listSectorComments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listSectorComments.HideSelection = false;
            this.listSectorComments.Location = new System.Drawing.Point(88, 64);
            this.listSectorComments.MultiSelect = false;
            this.listSectorComments.Name = "listSectorComments";
            this.listSectorComments.Size = new System.Drawing.Size(200, 101);
            this.listSectorComments.TabIndex = 104;
            this.listSectorComments.UseCompatibleStateImageBehavior = false;
            this.listSectorComments.View = System.Windows.Forms.View.Details;
            this.listSectorComments.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_listSectorComments);
            this.listSectorComments.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ItemCheck_listSectorComments);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Text";
            this.columnHeader2.Width = 175;
            // 
            // labelRing
            // 
            this.labelRing.AutoSize = true;
            this.labelRing.Location = new System.Drawing.Point(85, 9);
            this.labelRing.Name = "labelRing";
            this.labelRing.Size = new System.Drawing.Size(37, 17);
            this.labelRing.TabIndex = 120;
            this.labelRing.Text = "Ring";
            // 
            // numericUD_Ring
            // 
            this.numericUD_Ring.Location = new System.Drawing.Point(128, 7);
            this.numericUD_Ring.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUD_Ring.Name = "numericUD_Ring";
            this.numericUD_Ring.Size = new System.Drawing.Size(44, 22);
            this.numericUD_Ring.TabIndex = 121;
            this.numericUD_Ring.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUD_Ring.ValueChanged += new System.EventHandler(this.ValueChanged_ringNum);
            // 
            // buttonLogo
            // 
            this.buttonLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLogo.Image = global::MoveGraphLibrary.Properties.Resources.Logo;
            this.buttonLogo.Location = new System.Drawing.Point(0, 560);
            this.buttonLogo.Name = "buttonLogo";
            this.buttonLogo.Size = new System.Drawing.Size(22, 22);
            this.buttonLogo.TabIndex = 122;
            this.buttonLogo.UseVisualStyleBackColor = true;
            this.buttonLogo.Click += new System.EventHandler(this.Click_logo);
            // 
            // btnCommentClr
            // 
            this.btnCommentClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnCommentClr.Location = new System.Drawing.Point(294, 390);
            this.btnCommentClr.Name = "btnCommentClr";
            this.btnCommentClr.Size = new System.Drawing.Size(28, 28);
            this.btnCommentClr.TabIndex = 111;
            this.btnCommentClr.Click += new System.EventHandler(this.Click_btnCommentClr);
            // 
            // btnCommentFont
            // 
            this.btnCommentFont.Image = global::MoveGraphLibrary.Properties.Resources.Font;
            this.btnCommentFont.Location = new System.Drawing.Point(294, 418);
            this.btnCommentFont.Name = "btnCommentFont";
            this.btnCommentFont.Size = new System.Drawing.Size(28, 28);
            this.btnCommentFont.TabIndex = 110;
            this.btnCommentFont.Click += new System.EventHandler(this.Click_btnCommentFont);
            // 
            // btnBorderClr
            // 
            this.btnBorderClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnBorderClr.Location = new System.Drawing.Point(294, 547);
            this.btnBorderClr.Name = "btnBorderClr";
            this.btnBorderClr.Size = new System.Drawing.Size(28, 28);
            this.btnBorderClr.TabIndex = 115;
            this.btnBorderClr.Click += new System.EventHandler(this.Click_btnBorderClr);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::MoveGraphLibrary.Properties.Resources.Plus;
            this.btnAdd.Location = new System.Drawing.Point(294, 486);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(28, 28);
            this.btnAdd.TabIndex = 108;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.Click_btnAddComment);
            // 
            // btnModify
            // 
            this.btnModify.Image = global::MoveGraphLibrary.Properties.Resources.ArrowUp;
            this.btnModify.Location = new System.Drawing.Point(294, 452);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(28, 28);
            this.btnModify.TabIndex = 107;
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.Click_btnModifyComment);
            // 
            // btnModifySectorText
            // 
            this.btnModifySectorText.Image = global::MoveGraphLibrary.Properties.Resources.ArrowUp;
            this.btnModifySectorText.Location = new System.Drawing.Point(294, 171);
            this.btnModifySectorText.Name = "btnModifySectorText";
            this.btnModifySectorText.Size = new System.Drawing.Size(28, 28);
            this.btnModifySectorText.TabIndex = 114;
            this.btnModifySectorText.UseVisualStyleBackColor = true;
            this.btnModifySectorText.Click += new System.EventHandler(this.Click_btnModifySectorText);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::MoveGraphLibrary.Properties.Resources.DELETE;
            this.btnDelete.Location = new System.Drawing.Point(294, 362);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.TabIndex = 103;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.Click_btnDelete);
            // 
            // btnSectorCommentFont
            // 
            this.btnSectorCommentFont.Image = global::MoveGraphLibrary.Properties.Resources.Font;
            this.btnSectorCommentFont.Location = new System.Drawing.Point(294, 98);
            this.btnSectorCommentFont.Name = "btnSectorCommentFont";
            this.btnSectorCommentFont.Size = new System.Drawing.Size(28, 28);
            this.btnSectorCommentFont.TabIndex = 112;
            this.btnSectorCommentFont.Click += new System.EventHandler(this.Click_btnSectorCommentFont);
            // 
            // btnSectorCommentClr
            // 
            this.btnSectorCommentClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnSectorCommentClr.Location = new System.Drawing.Point(294, 64);
            this.btnSectorCommentClr.Name = "btnSectorCommentClr";
            this.btnSectorCommentClr.Size = new System.Drawing.Size(28, 28);
            this.btnSectorCommentClr.TabIndex = 113;
            this.btnSectorCommentClr.Click += new System.EventHandler(this.Click_btnSectorCommentClr);
            // 
            // btnBasicView
            // 
            this.btnBasicView.Image = global::MoveGraphLibrary.Properties.Resources.Basic;
            this.btnBasicView.Location = new System.Drawing.Point(1, 1);
            this.btnBasicView.Name = "btnBasicView";
            this.btnBasicView.Size = new System.Drawing.Size(28, 28);
            this.btnBasicView.TabIndex = 86;
            this.btnBasicView.UseVisualStyleBackColor = true;
            this.btnBasicView.Click += new System.EventHandler(this.Click_btnBasicView);
            // 
            // menuOnEmpty
            // 
            this.menuOnEmpty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFormDefaultView,
            this.miCoversSwitch});
            this.menuOnEmpty.Name = "contextMenuOnEmpty";
            this.menuOnEmpty.ShowImageMargin = false;
            this.menuOnEmpty.Size = new System.Drawing.Size(245, 48);
            // 
            // miFormDefaultView
            // 
            this.miFormDefaultView.Name = "miFormDefaultView";
            this.miFormDefaultView.Size = new System.Drawing.Size(244, 22);
            this.miFormDefaultView.Text = "Restore form's default view";
            this.miFormDefaultView.Click += new System.EventHandler(this.Click_miRestoreFormDefaultView);
            // 
            // miCoversSwitch
            // 
            this.miCoversSwitch.Name = "miCoversSwitch";
            this.miCoversSwitch.Size = new System.Drawing.Size(244, 22);
            this.miCoversSwitch.Text = "Covers On / Off";
            this.miCoversSwitch.Click += new System.EventHandler(this.Click_miCoversSwitch);
            // 
            // Form_RingSetParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 582);
            this.Controls.Add(this.buttonLogo);
            this.Controls.Add(this.numericUD_Ring);
            this.Controls.Add(this.labelRing);
            this.Controls.Add(this.checkEasyToReadAngle);
            this.Controls.Add(this.btnCommentClr);
            this.Controls.Add(this.checkFixedAngles);
            this.Controls.Add(this.btnCommentFont);
            this.Controls.Add(this.btnBorderClr);
            this.Controls.Add(this.textNewComment);
            this.Controls.Add(this.groupFormats);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.checkBorders);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.btnModifySectorText);
            this.Controls.Add(this.listComments);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSectorCommentFont);
            this.Controls.Add(this.btnSectorCommentClr);
            this.Controls.Add(this.textNewSectorText);
            this.Controls.Add(this.listSectorComments);
            this.Controls.Add(this.btnBasicView);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RingSetParams";
            this.Text = "Form_RingSetParams";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ContextMenuStripChanged += new System.EventHandler(this.OnContextMenuChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.groupFormats.ResumeLayout(false);
            this.groupFormats.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUD_Ring)).EndInit();
            this.menuOnEmpty.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
