/*
 * Settings dialog for a PieChart. After construction, InitParams binds a chart, and the form then
 * shows the chart's sector texts and free comments. It lets the user edit their text, font, color
 * and visibility, pick value and percent formats, set the angle options and borders, and reorder
 * or recolor sectors through color samples. Edits that reach the chart raise Changed, and those
 * that alter comment contents or visibility also call the owner's mover-renew delegate. Three
 * movable Groups, the samples, the border pair and the basic-view button live in a Mover that
 * drives mouse dragging. The layout is saved to the current user's registry on closing and
 * restored in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MoveGraphLibrary
{
  public class Form_PieChartParams : Form
    {
    /// <summary>
    /// Last segment of the per-executable registry path used by SaveInfoToRegistry and
    /// RestoreFromRegistry.
    /// </summary>
    private const string strAddRegKey = "Form_PieChartParams";
    /// <summary>
    /// Name of the multi-string registry value that holds the saved layout.
    /// </summary>
    private const string nameSizes = "Sizes";
    
    #region Данные
    /// <summary>
    /// Written as the first saved string; RestoreFromRegistry accepts saved versions from 506 on
    /// and restores btnBasicView's position only for 508.
    /// </summary>
    private int    version=508;
    private System.ComponentModel.IContainer components;
    private Button buttonLogo;
    private Button btnCommentClr;
    private Button btnCommentFont;
    private TextBox textNewComment;
    private Button btnAdd;
    private Button btnModify;
    private ListView listComments;
    private ColumnHeader columnHeader1;
    private Button btnDelete;
    private Button btnBasicView;
    private ListView listSectorComments;
    private ColumnHeader columnHeader2;
    private TextBox textNewSectorText;
    private Button btnModifySectorText;
    private Button btnSectorCommentFont;
    private Button btnSectorCommentClr;
    private CheckBox checkBorders;
    private Button btnBorderClr;
    private ToolTip toolTip1;
    /// <summary>
    /// One sample per sector in sector order, so index i matches piechart.Colors[i] and
    /// piechart.SectorComments[i]; CreateColorSamples rebuilds it.
    /// </summary>
    private List<RectSample> rcSamples = new List<RectSample>();
    private ComboBox comboValueFormat;
    private ComboBox comboPercentFormat;
    private Label label2;
    private GroupBox groupFormats;
    private Label label1;
    /// <summary>
    /// Label text that OnPaint draws to the right of checkBorders; its measured size positions the
    /// checkbox in DefaultView.
    /// </summary>
    private string strBorders = "Borders";
    private CheckBox checkFixedAngles;
    private CheckBox checkEasyToReadAngle;
    /// <summary>
    /// Stays null until InitParams; almost every handler dereferences it.
    /// </summary>
    private PieChart piechart;
    /// <summary>
    /// When null, ViewByMoverStatus disables the comments group and MoverRenewAttempt does nothing.
    /// </summary>
    private Delegate_NoParams RenewParentMover; // Delegate группы-владельца этой формы для восстановления состояния движителя
    /// <summary>
    /// Font and color last chosen for sector texts; they reach the chart only when a sector is
    /// selected at the time of the choice.
    /// </summary>
    private Font   fontSelectedSector;
    private Color  clrSelectedSectorText;
    /// <summary>
    /// Font and color for free comments; Click_btnAddComment also uses them for every new comment.
    /// </summary>
    private Font   fontComment;
    private Color  clrComment;
    private ContextMenuStrip menuOnEmpty;
    private ToolStripMenuItem miFormDefaultView;
    private ToolStripMenuItem miCoversSwitch;
    /// <summary>
    /// Point of the last mouse release, where OnContextMenuChanged pops up the menu.
    /// </summary>
    private Point ptMouse_Up;
      #region Подчиненные объекты
        /// <summary>
        /// Holds every draggable object; RenewMover refills it and places btnBasicView at index 0,
        /// so mover indexes differ from rcSamples indexes.
        /// </summary>
        private Mover mover;
        private Group groupColors;
        private Group groupSectors;
        private Group groupComments;
      #endregion
    /// <summary>
    /// Height of the text "154" in the form's font; used as the sample height and as the block size
    /// for spaces.
    /// </summary>
    private int nH_clrsample;
    /// <summary>
    /// Sample width, equal to the colors group width minus twice the left inset; set in
    /// CreateColorSamples.
    /// </summary>
    private int nW_clrsample;
    /// <summary>
    /// Toggled from the context menu; when true, OnPaint draws the covers of all mover objects
    /// except samples.
    /// </summary>
    private bool bShowCovers = false;
    /// <summary>
    /// Ties checkBorders, btnBorderClr and the label strip between them into one movable unit;
    /// rebuilt whenever code moves the pair.
    /// </summary>
    private LinkedRectangles lrcBorders;
    private Size sizeStrBorders;
    private Spaces spaces;
    /// <summary>
    /// Lower limits used for the groups' size ranges and for the default comments width.
    /// </summary>
    private int minHeight_listSectorComments;
    private int minHeight_groupSectorComments;
    private int minWidth_listComments;
    /// <summary>
    /// Set by InitParams; until then ColorsGroupMoveResize does nothing because there is no chart
    /// and no samples.
    /// </summary>
    private bool bSourceDeclared = false;
    /// <summary>
    /// The ItemCheck handlers write check states back to the chart only after this becomes true at
    /// the end of InitParams.
    /// </summary>
    private bool bAfterInit = false;
    #endregion
    protected override void Dispose(bool disposing)
        {
        if (disposing && (components != null))
            {
            components.Dispose();
            }
        base.Dispose(disposing);
        }

      #region Windows Form Designer generated code
        /// <summary>
        /// Designer-created controls and event wiring; DefaultView and the group callbacks later
        /// move most of these controls.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            this.textNewComment = new System.Windows.Forms.TextBox();
            this.listComments = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.checkFixedAngles = new System.Windows.Forms.CheckBox();
            this.groupFormats = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboPercentFormat = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboValueFormat = new System.Windows.Forms.ComboBox();
            this.textNewSectorText = new System.Windows.Forms.TextBox();
            this.listSectorComments = new System.Windows.Forms.ListView();
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.checkBorders = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkEasyToReadAngle = new System.Windows.Forms.CheckBox();
            this.btnCommentClr = new System.Windows.Forms.Button();
            this.btnCommentFont = new System.Windows.Forms.Button();
            this.btnBorderClr = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnModifySectorText = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSectorCommentFont = new System.Windows.Forms.Button();
            this.buttonLogo = new System.Windows.Forms.Button();
            this.btnSectorCommentClr = new System.Windows.Forms.Button();
            this.btnBasicView = new System.Windows.Forms.Button();
            this.menuOnEmpty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miFormDefaultView = new System.Windows.Forms.ToolStripMenuItem();
            this.miCoversSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.groupFormats.SuspendLayout();
            this.menuOnEmpty.SuspendLayout();
            this.SuspendLayout();
            //
            // textNewComment
            //
            this.textNewComment.Location = new System.Drawing.Point(112, 417);
            this.textNewComment.Multiline = true;
            this.textNewComment.Name = "textNewComment";
            this.textNewComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textNewComment.Size = new System.Drawing.Size(200, 62);
            this.textNewComment.TabIndex = 5;
            //
            // listComments
            //
            this.listComments.CheckBoxes = true;
            this.listComments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listComments.FullRowSelect = true;
            this.listComments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listComments.HideSelection = false;
            this.listComments.Location = new System.Drawing.Point(112, 327);
            this.listComments.MultiSelect = false;
            this.listComments.Name = "listComments";
            this.listComments.Size = new System.Drawing.Size(200, 84);
            this.listComments.TabIndex = 2;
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
            // checkFixedAngles
            //
            this.checkFixedAngles.AutoSize = true;
            this.checkFixedAngles.Location = new System.Drawing.Point(112, 253);
            this.checkFixedAngles.Name = "checkFixedAngles";
            this.checkFixedAngles.Size = new System.Drawing.Size(165, 21);
            this.checkFixedAngles.TabIndex = 36;
            this.checkFixedAngles.Text = "Fix angles on rotation";
            this.checkFixedAngles.UseVisualStyleBackColor = true;
            this.checkFixedAngles.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkFixedAngle);
            //
            // groupFormats
            //
            this.groupFormats.Controls.Add(this.label1);
            this.groupFormats.Controls.Add(this.comboPercentFormat);
            this.groupFormats.Controls.Add(this.label2);
            this.groupFormats.Controls.Add(this.comboValueFormat);
            this.groupFormats.Location = new System.Drawing.Point(112, 196);
            this.groupFormats.Name = "groupFormats";
            this.groupFormats.Size = new System.Drawing.Size(234, 51);
            this.groupFormats.TabIndex = 35;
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
            // textNewSectorText
            //
            this.textNewSectorText.Location = new System.Drawing.Point(112, 137);
            this.textNewSectorText.Multiline = true;
            this.textNewSectorText.Name = "textNewSectorText";
            this.textNewSectorText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textNewSectorText.Size = new System.Drawing.Size(200, 53);
            this.textNewSectorText.TabIndex = 1;
            //
            // listSectorComments
            //
            this.listSectorComments.CheckBoxes = true;
            this.listSectorComments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listSectorComments.FullRowSelect = true;
            this.listSectorComments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listSectorComments.HideSelection = false;
            this.listSectorComments.Location = new System.Drawing.Point(112, 30);
            this.listSectorComments.MultiSelect = false;
            this.listSectorComments.Name = "listSectorComments";
            this.listSectorComments.Size = new System.Drawing.Size(200, 101);
            this.listSectorComments.TabIndex = 0;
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
            // checkBorders
            //
            this.checkBorders.AutoSize = true;
            this.checkBorders.Location = new System.Drawing.Point(112, 514);
            this.checkBorders.Name = "checkBorders";
            this.checkBorders.Size = new System.Drawing.Size(18, 17);
            this.checkBorders.TabIndex = 81;
            this.checkBorders.UseVisualStyleBackColor = true;
            this.checkBorders.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkBorders);
            //
            // checkEasyToReadAngle
            //
            this.checkEasyToReadAngle.AutoSize = true;
            this.checkEasyToReadAngle.Location = new System.Drawing.Point(112, 280);
            this.checkEasyToReadAngle.Name = "checkEasyToReadAngle";
            this.checkEasyToReadAngle.Size = new System.Drawing.Size(159, 21);
            this.checkEasyToReadAngle.TabIndex = 83;
            this.checkEasyToReadAngle.Text = "\"Easy to read\" angle";
            this.checkEasyToReadAngle.UseVisualStyleBackColor = true;
            this.checkEasyToReadAngle.CheckedChanged += new System.EventHandler(this.CheckedChanged_checkEasyToReadAngle);
            //
            // btnCommentClr
            //
            this.btnCommentClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnCommentClr.Location = new System.Drawing.Point(318, 355);
            this.btnCommentClr.Name = "btnCommentClr";
            this.btnCommentClr.Size = new System.Drawing.Size(28, 28);
            this.btnCommentClr.TabIndex = 33;
            this.btnCommentClr.Click += new System.EventHandler(this.Click_btnCommentClr);
            //
            // btnCommentFont
            //
            this.btnCommentFont.Image = global::MoveGraphLibrary.Properties.Resources.Font;
            this.btnCommentFont.Location = new System.Drawing.Point(318, 383);
            this.btnCommentFont.Name = "btnCommentFont";
            this.btnCommentFont.Size = new System.Drawing.Size(28, 28);
            this.btnCommentFont.TabIndex = 32;
            this.btnCommentFont.Click += new System.EventHandler(this.Click_btnCommentFont);
            //
            // btnBorderClr
            //
            this.btnBorderClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnBorderClr.Location = new System.Drawing.Point(198, 509);
            this.btnBorderClr.Name = "btnBorderClr";
            this.btnBorderClr.Size = new System.Drawing.Size(28, 28);
            this.btnBorderClr.TabIndex = 34;
            this.btnBorderClr.Click += new System.EventHandler(this.Click_btnBorderClr);
            //
            // btnAdd
            //
            this.btnAdd.Image = global::MoveGraphLibrary.Properties.Resources.Plus;
            this.btnAdd.Location = new System.Drawing.Point(318, 451);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(28, 28);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.Click_btnAddComment);
            //
            // btnModify
            //
            this.btnModify.Image = global::MoveGraphLibrary.Properties.Resources.ArrowUp;
            this.btnModify.Location = new System.Drawing.Point(318, 417);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(28, 28);
            this.btnModify.TabIndex = 3;
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.Click_btnModifyComment);
            //
            // btnModifySectorText
            //
            this.btnModifySectorText.Image = global::MoveGraphLibrary.Properties.Resources.ArrowUp;
            this.btnModifySectorText.Location = new System.Drawing.Point(318, 137);
            this.btnModifySectorText.Name = "btnModifySectorText";
            this.btnModifySectorText.Size = new System.Drawing.Size(28, 28);
            this.btnModifySectorText.TabIndex = 34;
            this.btnModifySectorText.UseVisualStyleBackColor = true;
            this.btnModifySectorText.Click += new System.EventHandler(this.Click_btnModifySectorText);
            //
            // btnDelete
            //
            this.btnDelete.Image = global::MoveGraphLibrary.Properties.Resources.DELETE;
            this.btnDelete.Location = new System.Drawing.Point(318, 327);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.Click_btnDelete);
            //
            // btnSectorCommentFont
            //
            this.btnSectorCommentFont.Image = global::MoveGraphLibrary.Properties.Resources.Font;
            this.btnSectorCommentFont.Location = new System.Drawing.Point(318, 64);
            this.btnSectorCommentFont.Name = "btnSectorCommentFont";
            this.btnSectorCommentFont.Size = new System.Drawing.Size(28, 28);
            this.btnSectorCommentFont.TabIndex = 34;
            this.btnSectorCommentFont.Click += new System.EventHandler(this.Click_btnSectorCommentFont);
            //
            // buttonLogo
            //
            this.buttonLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLogo.Image = global::MoveGraphLibrary.Properties.Resources.Logo;
            this.buttonLogo.Location = new System.Drawing.Point(0, 531);
            this.buttonLogo.Name = "buttonLogo";
            this.buttonLogo.Size = new System.Drawing.Size(22, 22);
            this.buttonLogo.TabIndex = 78;
            this.buttonLogo.UseVisualStyleBackColor = true;
            this.buttonLogo.Click += new System.EventHandler(this.Click_logo);
            //
            // btnSectorCommentClr
            //
            this.btnSectorCommentClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnSectorCommentClr.Location = new System.Drawing.Point(318, 30);
            this.btnSectorCommentClr.Name = "btnSectorCommentClr";
            this.btnSectorCommentClr.Size = new System.Drawing.Size(28, 28);
            this.btnSectorCommentClr.TabIndex = 34;
            this.btnSectorCommentClr.Click += new System.EventHandler(this.Click_btnSectorCommentClr);
            //
            // btnBasicView
            //
            this.btnBasicView.Image = global::MoveGraphLibrary.Properties.Resources.Basic;
            this.btnBasicView.Location = new System.Drawing.Point(1, 1);
            this.btnBasicView.Name = "btnBasicView";
            this.btnBasicView.Size = new System.Drawing.Size(28, 28);
            this.btnBasicView.TabIndex = 75;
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
            this.miFormDefaultView.Text = "Restore form\'s default view";
            this.miFormDefaultView.Click += new System.EventHandler(this.Click_miRestoreFormDefaultView);
            //
            // miCoversSwitch
            //
            this.miCoversSwitch.Name = "miCoversSwitch";
            this.miCoversSwitch.Size = new System.Drawing.Size(244, 22);
            this.miCoversSwitch.Text = "Covers On / Off";
            this.miCoversSwitch.Click += new System.EventHandler(this.Click_miCoversSwitch);
            //
            // Form_PieChartParams
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 553);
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
            this.Controls.Add(this.buttonLogo);
            this.Controls.Add(this.btnSectorCommentClr);
            this.Controls.Add(this.textNewSectorText);
            this.Controls.Add(this.listSectorComments);
            this.Controls.Add(this.btnBasicView);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PieChartParams";
            this.Text = "Form_PieChartParams";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ContextMenuStripChanged += new System.EventHandler(this.OnContextMenuChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.groupFormats.ResumeLayout(false);
            this.groupFormats.PerformLayout();
            this.menuOnEmpty.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            }
      #endregion

    #region Внешние свойства, методы и события
    /// <summary>Событие, возникающее при изменении параметров диаграммы</summary>
    public event EventHandler Changed;

    #region Конструкторы
    /// <summary>
    /// The font, if given, is set first because every measurement below depends on it. The minimum
    /// sizes must exist before DefaultView builds the groups, and RestoreFromRegistry runs after
    /// DefaultView so that saved rectangles can replace the default ones.
    /// </summary>
    public Form_PieChartParams(Font fnt)
      {
      InitializeComponent();
      // A null font keeps the designer font.
      if (fnt != null)
        {
        this.Font = fnt;
        }

      mover = new Mover(this);
      mover.Clipping = Clipping.Safe;

      fontComment = this.Font;
      clrComment = this.ForeColor;

      // For example, a measured height of 16.4 becomes 16, which gives spaces a top inset of 16
      // and a bottom inset of 8.
      nH_clrsample = Convert.ToInt32(Auxi_Geometry.MeasureString(this, "154").Height);

      spaces = new Spaces(nH_clrsample);

      sizeStrBorders = Size.Round(Auxi_Geometry.MeasureString(this, strBorders));

      fontSelectedSector   = this.Font;
      clrSelectedSectorText = this.ForeColor;

      // With the designer width of 200 this gives 133.
      minWidth_listComments      = listComments.Width * 2/3;
      // With 28-pixel buttons this is 84.
      minHeight_listSectorComments = 3 * btnDelete.Height;
      // Top inset, minimum list, every control stacked below it with a VerMin gap between each,
      // and the bottom inset. This mirrors the bottom-up stacking in SectorsGroupMoveResize and
      // becomes the sectors group's lower height limit.
      minHeight_groupSectorComments = spaces.Top_inFrame + minHeight_listSectorComments + spaces.VerMin + textNewSectorText.Height + spaces.VerMin + groupFormats.Height + spaces.VerMin + checkFixedAngles.Height + spaces.VerMin + checkEasyToReadAngle.Height + spaces.Btm_inFrame;

      DefaultView();
      RestoreFromRegistry();
      // Stretches the format box from the list's left edge to the right edge of the sector color
      // button.
      groupFormats.Left = listSectorComments.Left;
      groupFormats.Width = btnSectorCommentClr.Right - groupFormats.Left;
      }
    #endregion

    private void OnFormClosing(object sender, FormClosingEventArgs e)
      {
      // Detaches from the chart before the layout is saved.
      piechart.ParamsForm = null;
      SaveInfoToRegistry();
      }

    // Вид по-умолчанию
    private void DefaultView()
      {
      // Rebuilds the three groups at their default places and sizes, lays out their contents and
      // fits the client area around them.
      btnBasicView.Location = new Point(1, 1);

      // Left column width: the larger of twice the button's right edge minus the side space, and
      // the insets plus the width of "99%". For example, with right edge 29 and side space 16 the
      // first value is 42, and if "99%" is 30 wide the second is 50, so w_left is 50.
      int w_left = Math.Max(btnBasicView.Right * 2 - spaces.FormSideSpace, spaces.Left_inFrame + Convert.ToInt32(Auxi_Geometry.MeasureString(this, "99%").Width) + spaces.Right_inFrame);
      // Right column width: the insets, one and a half times the minimum list width (about the
      // designer width), a gap and a button.
      int w_right = spaces.Left_inFrame + minWidth_listComments * 3 / 2 + spaces.HorMin + btnDelete.Width + spaces.Right_inFrame;

      // Comments group height: five button heights plus two gaps inside the insets, enough for the
      // right-hand button column.
      int h_right = spaces.Top_inFrame + 5 * btnDelete.Height + 2 * spaces.VerMin + spaces.Btm_inFrame;

      // The sectors group sits right of the colors column below the basic-view button, the
      // comments group sits under it, and the colors group spans both heights on the left.
      Rectangle rcOut_0 = new Rectangle(spaces.FormSideSpace + w_left + spaces.Hor_betweenFrames         , btnBasicView.Bottom + spaces.Ver_betweenFrames                  , w_right, minHeight_groupSectorComments);
      Rectangle rcOut_1 = new Rectangle(rcOut_0.Left                                                      , rcOut_0.Bottom + spaces.Ver_betweenFrames                       , w_right, h_right);
      Rectangle rcOut_2 = new Rectangle(spaces.FormSideSpace                                              , rcOut_0.Top                                                     , w_left , rcOut_1.Bottom - rcOut_0.Top  );

      // Colors group: fixed width, height from 170 to 700, no title.
      groupColors   = new Group(this, rcOut_2, new RectRange(rcOut_2.Width, rcOut_2.Width, 170, 700), null                            , ColorsGroupMoveResize );
      // Sectors group: fixed width, height from the computed minimum up to twice that.
      groupSectors  = new Group(this, rcOut_0, new RectRange(rcOut_0.Width, rcOut_0.Width, minHeight_groupSectorComments, 2*minHeight_groupSectorComments), "Sectors' texts", SectorsGroupMoveResize );
      // Comments group: width from two thirds to three times the default, height from one to three
      // times the default.
      groupComments = new Group(this, rcOut_1, new RectRange(w_right*2/3, w_right*3, h_right, h_right*3 ), "Comments"               , CommentsGroupMoveResize );

      // Called directly so the controls inside match the new rectangles at once.
      ColorsGroupMoveResize();
      SectorsGroupMoveResize();
      CommentsGroupMoveResize();

      // The border color button lines up with the comments buttons' column, one frame gap below
      // the group.
      btnBorderClr.Location = new Point(btnAdd.Left, groupComments.Bottom + spaces.Ver_betweenFrames);
      // checkBorders goes far enough left to leave room for a gap, the "Borders" text and half a
      // gap before the color button, and is centred vertically on it.
      checkBorders.Location = new Point(btnBorderClr.Left - (spaces.HorMin + sizeStrBorders.Width + spaces.HorMin/2 + checkBorders.Width), btnBorderClr.Top + btnBorderClr.Height/2 - checkBorders.Height/2);
      CreateLinkedRects();

      // Client area reaches the comments group's right edge and the border button's bottom, plus
      // margins.
      this.ClientSize = new Size(groupComments.Right + spaces.FormSideSpace, btnBorderClr.Bottom + spaces.FormBtmSpace);
      }

    #region Себя по месту определять (выше в InitializeComponents какие методы вызвать)
    private void CreateLinkedRects() 
      {
      // The extra rectangle covers the strip between the checkbox and the button where the label
      // is painted, so that strip belongs to the linked pair too.
      lrcBorders = new LinkedRectangles(checkBorders, btnBorderClr);
      lrcBorders.Add(new Rectangle(checkBorders.Right, btnBorderClr.Top, btnBorderClr.Left - checkBorders.Right, btnBorderClr.Height));
      }
    #endregion

    // Группы: метод перемещения и изменения размеров
    private void ColorsGroupMoveResize()
      {
      // Before InitParams there is no chart and rcSamples is empty.
      if (bSourceDeclared)
        {
        Rectangle rcAround = groupColors.RectAround;

        // Splits the height into Sectors+1 cells and centres sample i at the boundary after cell
        // i. For example, a height of 300 with 4 sectors gives cells of 60 and centres at 60, 120,
        // 180 and 240 below the top.
        int nH_cell = rcAround.Height / (piechart.Sectors + 1);

        int X_center = (rcAround.Left + rcAround.Right) / 2;

        // Expects rcSamples to hold one sample per sector, as RenewMover builds it.
        for (int i=0; i < piechart.Sectors; i++)
          {
          rcSamples[i].Center = new Point(X_center, rcAround.Top + nH_cell * (i + 1));
          }

        Invalidate(rcAround);
        }
      }

    private void SectorsGroupMoveResize()
      {
      // Stacks controls from the bottom up (easy-to-read check, fixed-angles check, formats, text
      // box) and lets the list fill the space left at the top, so a height change only resizes the
      // list.
      Rectangle rcAround = groupSectors.RectAround;

      int X_left  = rcAround.Left  + spaces.Left_inFrame;
      // Buttons sit in a right column one button width inside the right inset.
      int X_right = rcAround.Right - (spaces.Right_inFrame + btnSectorCommentClr.Width);

      checkEasyToReadAngle.Location = new Point(X_left, rcAround.Bottom - (checkEasyToReadAngle.Height + spaces.Btm_inFrame) );
      checkFixedAngles.Location     = new Point(X_left, checkEasyToReadAngle.Top - (checkFixedAngles.Height + spaces.VerMin));
      groupFormats.Location         = new Point(X_left, checkFixedAngles.Top - (groupFormats.Height + spaces.VerMin));
      textNewSectorText.Location    = new Point(X_left, groupFormats.Top - (textNewSectorText.Height + spaces.VerMin));
      btnModifySectorText.Location  = new Point(X_right, textNewSectorText.Top);
      listSectorComments.Location   = new Point(X_left, rcAround.Top + spaces.Top_inFrame);
      listSectorComments.Height     = textNewSectorText.Top - listSectorComments.Top - spaces.VerMin;
      btnSectorCommentClr.Location  = new Point(X_right, listSectorComments.Top);
      btnSectorCommentFont.Location = new Point(X_right, btnSectorCommentClr.Bottom + spaces.VerMin);

      this.Update(); // Пришлось, иначе сопряженные комбо-боксы перед перерисовкой оказываются в старом положении
      }

    private void CommentsGroupMoveResize()
      {
      // Справа сами кнопки
      Rectangle rcAround = groupComments.RectAround;

      // Delete, color and font are stacked without gaps at the top of the right column, add sits
      // at the bottom and modify just above add.
      int X_right = rcAround.Right - (btnDelete.Width + spaces.Right_inFrame);

      btnDelete.Location   = new Point(X_right, rcAround.Top + spaces.Top_inFrame);
      btnCommentClr.Location = new Point(X_right, btnDelete.Bottom);
      btnCommentFont.Location = new Point(X_right, btnCommentClr.Bottom);
      btnAdd.Location      = new Point(X_right, rcAround.Bottom - (btnAdd.Height + spaces.Btm_inFrame));
      btnModify.Location   = new Point(X_right, btnAdd.Top - (btnModify.Height + spaces.VerMin));

      // Слева объекты ввода
      int X_left  = rcAround.X + spaces.Left_inFrame;

      // The list spans from the top inset down to one gap above btnModify, and from the left inset
      // to one gap left of the buttons.
      listComments.Bounds = new Rectangle(X_left, rcAround.Y + spaces.Top_inFrame, X_right - spaces.HorMin - X_left, btnModify.Top - spaces.VerMin - (rcAround.Y + spaces.Top_inFrame));
      // Keeps the single column narrower than the list by a scrollbar width plus 4, so its text
      // fits beside a vertical scrollbar.
      listComments.Columns[0].Width = listComments.Width - (SystemInformation.VerticalScrollBarWidth + 4);

      // The input box has the list's width and spans from btnModify's top to btnAdd's bottom.
      textNewComment.Bounds = new Rectangle(X_left, btnModify.Top, listComments.Width, btnAdd.Bottom - btnModify.Top);

      this.Update(); // Пока без него тут не обойтись, так как Comment-и пытаются отобразиться еще в старом виде групп
      }

    public void InitParams(PieChart pcSrc, string strTitle, Delegate_NoParams moverRenew)
      {
      // Call this once before the form is shown. bSourceDeclared must be set before
      // RefreshInformation, and registering as the chart's ParamsForm is undone in OnFormClosing.
      piechart = pcSrc;
      this.Text = strTitle;
      RenewParentMover = moverRenew;
      bSourceDeclared = true;
      pcSrc.ParamsForm = this;

      RefreshInformation();

      ColorsGroupMoveResize();

      toolTip1.SetToolTip(buttonLogo, Auxi_Common.LogoText);
      toolTip1.SetToolTip(btnSectorCommentClr, Auxi_Convert.ClrToStr(clrSelectedSectorText, ColorStr.IN_ROWS));
      toolTip1.SetToolTip(btnSectorCommentFont, Auxi_Convert.FontInDetails(fontSelectedSector));
      toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
      toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));

      toolTip1.SetToolTip(btnBorderClr, Auxi_Convert.ClrToStr(piechart.BorderColor, ColorStr.IN_ROWS));

      // Set last, so that filling the lists above does not count as user edits.
      bAfterInit = true;
      }

    /// <summary>
    /// Reads every shown setting back from the chart, then rebuilds the samples and the mover.
    /// </summary>
    public void RefreshInformation()
      {
      FillSectorCommentsList();
      ShowFormats();

      btnModifySectorText.Enabled = (listSectorComments.SelectedIndices.Count > 0);

      checkFixedAngles.Checked = piechart.FixedSectorTextsAngles;
      checkEasyToReadAngle.Checked = piechart.EasyToReadOnRotation;

      FillCircleCommentsList();
      // Enables the comment buttons by selection; the two checks below then come later so that
      // their disabling of the whole comments group is not undone.
      CommentButtonsView();

      checkBorders.Checked = piechart.ShowBorders;
      btnBorderClr.Enabled = piechart.ShowBorders;
                                                          
      ViewByMoverStatus();
      ViewByImmutableParams();

      RenewMover();
      }

    private void ViewByMoverStatus()
      {
      if (RenewParentMover == null)
        {
        DisableGroupComments();
        }
      }

    private void ViewByImmutableParams()
      {
      // Any chart whose ImmutableParams contains the Comments flag gets a read-only comments
      // group.
      if ((piechart.ImmutableParams & Immutable.Comments) != 0)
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
    /// Samples are recreated from current chart data first, because the mover must hold the new
    /// sample objects, not the old ones.
    /// </summary>
    private void RenewMover()
      {
      CreateColorSamples();

      mover.Clear();

      foreach (RectSample sample in rcSamples) 
        {
        mover.Add(sample);
        }

      mover.Add(groupColors);
      mover.Add(groupSectors);
      mover.Add(groupComments);

        // Besides the samples, the mover holds the three groups and the border pair, with
        // btnBasicView inserted ahead of everything.
        mover.Add(lrcBorders);

        mover.Insert(0, btnBasicView);
      }

    private void CreateColorSamples()
      {
      int i_size = piechart.Sectors;
      // Samples get a darkened form background as their border color.
      Color clrBrushBorder = ControlPaint.Dark(this.BackColor);
      Rectangle rcAround = groupColors.RectAround;
      int nH_cell = rcAround.Height / (i_size + 1);      
      int X_center = (rcAround.Left + rcAround.Right) / 2;

      // For example, a colors group 70 wide with a left inset of 10 gives samples 50 wide.
      nW_clrsample = rcAround.Width - spaces.Left_inFrame * 2;

      double[] aPercents = piechart.Percents;

      rcSamples.Clear();

      for (int i=0; i < i_size; i++)
        {
        // Each sample is filled with its sector's color and carries its text in the color of that
        // sector's comment.
        rcSamples.Add(new RectSample( new Point(X_center, rcAround.Top + nH_cell * (i + 1)), nW_clrsample, nH_clrsample, piechart.Colors[i], piechart.SectorComments[i].Color, clrBrushBorder, true ));
        rcSamples[i].Font = this.Font;
        // Convert.ToInt32 rounds half to even, so 32.5 shows as "32%" and 33.5 as "34%".
        rcSamples[i].Text = Convert.ToInt32(aPercents[i]).ToString() + "%";
        }
      }

    /// <summary>Обновление списка комментариев, текста в зоне ввода и состояния кнопок</summary>
    public void RefreshView()
      {
      RefreshInformation();
      Invalidate();
      }

    public void RefreshViewPart(ViewPart part)
      {
      // Only the checkboxes of the named part are updated, and other parts are ignored. Setting
      // Checked to a new value fires the CheckedChanged handler, which writes it back to the chart
      // and raises Changed.
      switch(part)
        {
        case ViewPart.Angles:
          checkFixedAngles.Checked = piechart.FixedSectorTextsAngles;;
          checkEasyToReadAngle.Checked = piechart.EasyToReadOnRotation;
          break;

        case ViewPart.Border:
          checkBorders.Checked = piechart.ShowBorders;
          btnBorderClr.Enabled = piechart.ShowBorders;
          break;
        }
      }
    #endregion

    #region Реализация
    /// <summary>Обновление списка комментариев в группе редактирования подписей секторов</summary>
    private void FillSectorCommentsList()
      {
      double[] aPercents = piechart.Percents;

      listSectorComments.Items.Clear();
      for (int i=0; i < piechart.SectorComments.Count; i++)
        {
        CommentToCircleSector cmnt = piechart.SectorComments[i];
        // Line breaks become spaces and the rounded percent is appended, for example "North
        // (25%)"; the check box mirrors the comment's visibility.
        ListViewItem lvi = new ListViewItem(new string[] { cmnt.PureText.Replace("\r\n", " ") + " (" + Convert.ToInt32(aPercents[i]).ToString() + "%)" });
        lvi.Checked = cmnt.Visible;
        listSectorComments.Items.Add(lvi);
        }
      }

    public void ShowFormats()
      {
      // Both combo boxes are refilled from the Auxi_Convert format lists in order, so a combo
      // index is also an index into that list.
      comboValueFormat.Items.Clear();
      foreach(string strFormat in Auxi_Convert.valueformats)
        {
        comboValueFormat.Items.Add(strFormat);
        }
     
      // Only an exact match selects an item; otherwise the selection is left unchanged. Setting
      // SelectedIndex runs the SelectedIndexChanged handler, which writes the format back and
      // raises Changed.
      int j = comboValueFormat.FindStringExact(piechart.ValuesFormat);
      if (j >=0)
        {
        comboValueFormat.SelectedIndex = j;
        }

      comboPercentFormat.Items.Clear();
      foreach(string strFormat in Auxi_Convert.percentformats)
        {
        comboPercentFormat.Items.Add(strFormat);
        }
     
      j = comboPercentFormat.FindStringExact(piechart.PercentsFormat);
      if (j >=0)
        {
        comboPercentFormat.SelectedIndex = j;
        }
      }

      /// <summary>Обновление списка комментариев к кругу</summary>
      private void FillCircleCommentsList()
      {
      listComments.Items.Clear();
      foreach (CommentToCircle cmnt in piechart.Comments)
      {
        // Line breaks are shown as spaces; the check box mirrors visibility.
        ListViewItem lvi = new ListViewItem(new string[] { cmnt.Text.Replace("\r\n", " ") });
        lvi.Checked = cmnt.Visible;
        listComments.Items.Add(lvi);
      }
      }

    /// <summary>Нормировка вида кнопок Delete и Modify, зависящего от выбранного и от наличия элементов в списке</summary>
    private void CommentButtonsView()
      {
      // The modify, delete, color and font buttons are active only while a comment is selected.
      bool bSelected = listComments.Items.Count > 0 && listComments.SelectedIndices.Count > 0;
      btnModify.Enabled        = bSelected;
      btnDelete.Enabled        = bSelected;
      btnCommentClr.Enabled  = bSelected;
      btnCommentFont.Enabled = bSelected;
      }
    #endregion

    #region События
    private void Click_miRestoreFormDefaultView(object sender, EventArgs e)
      {
      FormBasicView();
      }
    private void Click_btnBasicView(object sender, EventArgs e)
      {
      FormBasicView();
      }
    private void FormBasicView()
      {
      // DefaultView creates new Group objects, so the mover has to be rebuilt to drop the old ones
      // before repainting.
      DefaultView();
      RenewMover();
      Invalidate();
      }

    private void Click_miCoversSwitch(object sender, EventArgs e)
      {
      // Only the painting changes; the mover is untouched.
      bShowCovers = !bShowCovers;
      Invalidate();
      }

    private void ItemCheck_listSectorComments(object sender, ItemCheckEventArgs e)
      {
      if (bAfterInit)
        {
        // e.NewValue is the state about to be applied. The list index equals the sector index
        // because FillSectorCommentsList adds items in sector order.
        piechart.SectorComments[e.Index].Visible = e.NewValue == CheckState.Checked;

        // Lets the owner refresh its mover after the comment is shown or hidden.
        MoverRenewAttempt();

        if (Changed != null)
          {
          Changed(this, new EventArgs());
          }
        }
      }

    private void SelectedIndexChanged_listSectorComments(object sender, EventArgs e)
      {
      // Loads the selected sector's font, color and text into the editing fields, so the dialogs
      // and the text box start from it. When the selection is cleared, these fields keep their
      // last values.
      ListView lv = sender as ListView;
      if (lv.SelectedIndices.Count > 0)
        {
        int iSelected = lv.SelectedIndices[0];
        CommentToCircleSector cmnt = piechart.SectorComments[iSelected];

        fontSelectedSector = cmnt.Font;
        clrSelectedSectorText = cmnt.Color;

        textNewSectorText.Text = cmnt.PureText;

        toolTip1.SetToolTip(btnSectorCommentClr, Auxi_Convert.ClrToStr(clrSelectedSectorText, ColorStr.IN_ROWS));
        toolTip1.SetToolTip(btnSectorCommentFont, Auxi_Convert.FontInDetails(fontSelectedSector));
        }

      btnModifySectorText.Enabled = (listSectorComments.SelectedIndices.Count > 0);
      }

    public void SelectSector(int iSector)
      {
      // Indexes outside the sector range are ignored. Selecting an item runs
      // SelectedIndexChanged_listSectorComments, which loads its text.
      if (0 <= iSector && iSector < piechart.Sectors)
        {
        listSectorComments.Items[iSector].Selected = true;
        listSectorComments.Items[iSector].EnsureVisible();
        }
      }

    public void SelectComment(int iCmnt)
      {
      // Out-of-range indexes are ignored; selecting an item loads it through
      // SelectedIndexChanged_listComments.
      if (0 <= iCmnt && iCmnt < piechart.Comments.Count)
        {
        listComments.Items[iCmnt].Selected = true;
        listComments.Items[iCmnt].EnsureVisible();
        }
      }

    /// <summary>Модификация текста выбранного среди подписей секторов круга</summary>
    private void Click_btnModifySectorText(object sender, EventArgs e)
      {
      // Replaces the selected sector's text with the input box text.
      if (listSectorComments.SelectedIndices.Count > 0)
        {
        int i = listSectorComments.SelectedIndices[0];

        // TrimEnd keeps leading spaces, and text made only of white space ends up empty and is
        // refused.
        string strText = textNewSectorText.Text.TrimEnd();
        if (!string.IsNullOrEmpty(strText))
          {
          piechart.SectorComments[i].PureText = strText;

          // Rebuilding the list recreates its items, so the current selection is lost.
          FillSectorCommentsList();
          if (Changed != null)
            {
            Changed(this, new EventArgs());
            }
          }
        else
          {
          MessageBox.Show("The comment's text cannot be modified to an empty string.", "Modify sector comment", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
        }
      else
        {
        MessageBox.Show("Comment to modify is not selected", "Modify sector comment", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }

    private void Click_btnSectorCommentClr(object sender, EventArgs e)
      {
      // The chosen color is always kept for later use. It reaches the chart and the sample text
      // only if a sector is selected, and only that sample's area is repainted.
      ColorDialog dlg = new ColorDialog();
      dlg.Color = clrSelectedSectorText;
      if (dlg.ShowDialog() == DialogResult.OK)
        {
        clrSelectedSectorText = dlg.Color;
        toolTip1.SetToolTip(btnSectorCommentClr, Auxi_Convert.ClrToStr(clrSelectedSectorText, ColorStr.IN_ROWS));

        if (listSectorComments.SelectedIndices.Count > 0)
          {
          int i = listSectorComments.SelectedIndices[0];
          piechart.SectorComments[i].Color = clrSelectedSectorText;
          rcSamples[i].TextColor = clrSelectedSectorText;
          this.Invalidate(rcSamples[i].RectAround);

          // Hidden comments change nothing on screen, so Changed is raised only for visible ones.
          if (piechart.SectorComments[i].Visible && Changed != null)
            {
            Changed(this, new EventArgs());
            }
          }
        }
      }

    private void Click_btnSectorCommentFont(object sender, EventArgs e)
      {
      // Same flow as the sector color, but a font change can resize the comment, so the owner's
      // mover is renewed. No sample is touched.
      FontDialog dlg = new FontDialog();
      dlg.Font = fontSelectedSector;
      if (dlg.ShowDialog() == DialogResult.OK)
        {
        fontSelectedSector = dlg.Font;
        toolTip1.SetToolTip(btnSectorCommentFont, Auxi_Convert.FontInDetails(fontSelectedSector));

        if (listSectorComments.SelectedIndices.Count > 0)
          {
          int i = listSectorComments.SelectedIndices[0];
          piechart.SectorComments[i].Font = fontSelectedSector;

          MoverRenewAttempt();

          if (piechart.SectorComments[i].Visible && Changed != null)
            {
            Changed(this, new EventArgs());
            }
          }
        }
      }

    private void ItemCheck_listComments(object sender, ItemCheckEventArgs e)
      {
      if (bAfterInit)
        {
        // Same as for sector comments; the list index equals the index in piechart.Comments.
        piechart.Comments[e.Index].Visible = (e.NewValue == CheckState.Checked);

        MoverRenewAttempt();

        if (Changed != null)
          {
          Changed(this, new EventArgs());
          }
        }
      }

    private void SelectedIndexChanged_listComments(object sender, EventArgs e)
      {
      // Copies the selected comment's font, color and text into the editing fields, then updates
      // the button states even when nothing is selected.
      ListView lv = sender as ListView;
      if (lv.SelectedIndices.Count > 0)
        {
        int iSelected = lv.SelectedIndices[0];
        CommentToCircle cmnt = piechart.Comments[iSelected];

        fontComment = cmnt.Font;
        clrComment = cmnt.Color;
        textNewComment.Text = cmnt.Text;

        toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));
        toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));
        }
      CommentButtonsView();
      }

    /// <summary>Удаление выбранной в списке подписи</summary>
    private void Click_btnDelete(object sender, EventArgs ea)
      {
      // Removes the selected comment from the chart, renews the owner's mover, notifies listeners
      // and refills the list.
      if (listComments.SelectedIndices.Count > 0)
        {
        int i = listComments.SelectedIndices[0];
        piechart.RemoveComment(i);

        MoverRenewAttempt();

        if (Changed != null)
          {
          Changed(this, new EventArgs());
          }
        FillCircleCommentsList();
        }
      else
        {
        MessageBox.Show("Comment to delete is not selected", "Delete comment", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
    private void Click_btnAddComment(object sender, EventArgs ea)
      {
      // Trailing white space is dropped, and empty text is rejected before anything is created.
      string strText = textNewComment.Text.TrimEnd();
      if (string.IsNullOrEmpty(strText))
        {
        MessageBox.Show("Text of the new comment is not ready", "Add comment", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
        }
      // The new comment is built on the chart's parent form, centre and radius with the current
      // comment font and color.
      CommentToCircle cmnt = new CommentToCircle(
        piechart.ParentForm, piechart.Center, piechart.Radius, -90, 20, 
        strText, fontComment, 0, clrComment
        );
      piechart.AddComment(cmnt);

      MoverRenewAttempt();

      if (Changed != null)
        {
        Changed(this, new EventArgs());
        }
      FillCircleCommentsList();
      }

    /// <summary>Модификация подписи, выбранной в списке к кругу</summary>
    private void Click_btnModifyComment(object sender, EventArgs ea)
      {
      if (listComments.SelectedIndices.Count > 0)
        {
        int i = listComments.SelectedIndices[0];
        // Unlike the sector text, the text is trimmed at both ends here.
        string strText = textNewComment.Text.Trim();
        if (!string.IsNullOrEmpty(strText))
          {
          piechart.Comments[i].Text = strText;
          // Called after the text change so the comment's cover matches the new text.
          piechart.Comments[i].DefineCover();
          if (Changed != null)
            {
            Changed(this, new EventArgs());
            }
          FillCircleCommentsList();
          }
        else
          {
          MessageBox.Show("The comment's text cannot be modified to an empty string.", "Modify comment", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
        }
      else
        {
        MessageBox.Show("Comment to modify is not selected", "Modify comment", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }

    private void Click_btnCommentClr(object sender, EventArgs ea)
      {
      // The color is stored for later adds; it changes a comment only when one is selected, and
      // Changed fires only if that comment is visible.
      ColorDialog dlg = new ColorDialog();
      dlg.Color = clrComment;
      if (dlg.ShowDialog() == DialogResult.OK)
        {
        clrComment = dlg.Color;
        toolTip1.SetToolTip(btnCommentClr, Auxi_Convert.ClrToStr(clrComment, ColorStr.IN_ROWS));

        if (listComments.SelectedIndices.Count > 0)
          {
          int i = listComments.SelectedIndices[0];
          piechart.Comments[i].Color = clrComment;

          if (piechart.Comments[i].Visible && Changed != null)
            {
            Changed(this, new EventArgs());
            }
          }
        }
      }

    private void Click_btnCommentFont(object sender, EventArgs e)
      {
      // Like the color handler, but a new font can change the comment's size, so the owner's mover
      // is renewed.
      FontDialog dlg = new FontDialog();
      dlg.Font = fontComment;
      if (dlg.ShowDialog() == DialogResult.OK)
        {
        fontComment = dlg.Font;
        toolTip1.SetToolTip(btnCommentFont, Auxi_Convert.FontInDetails(fontComment));

        if (listComments.SelectedIndices.Count > 0)
          {
          int i = listComments.SelectedIndices[0];
          piechart.Comments[i].Font = fontComment;

          MoverRenewAttempt();

          if (piechart.Comments[i].Visible && Changed != null)
            {
            Changed(this, new EventArgs());
            }
          }
        }
      }

    private void CheckedChanged_checkBorders(object sender, EventArgs e)
      {
      // The border color button is usable only while borders are shown.
      piechart.ShowBorders = (sender as CheckBox).Checked;
      btnBorderClr.Enabled = piechart.ShowBorders;

      if (Changed != null)
        {
        Changed(this, new EventArgs()); 
        }
      }

    private void Click_btnBorderClr(object sender, EventArgs ea)
      {
      ColorDialog dlg = new ColorDialog();
      // The dialog starts from the chart's current border color, and the tooltip shows the new
      // value.
      dlg.Color = piechart.BorderColor;
      if (dlg.ShowDialog() == DialogResult.OK)
        {
        piechart.BorderColor = dlg.Color;
        toolTip1.SetToolTip(btnBorderClr, Auxi_Convert.ClrToStr(piechart.BorderColor, ColorStr.IN_ROWS));

        if (Changed != null)
          {
          Changed(this, new EventArgs());
          }
        }
      }

    private void OnPaint(object sender, PaintEventArgs e)
      {
      Graphics gr = e.Graphics;
      // The "Borders" label is drawn east of checkBorders, half a minimal gap away.
      Auxi_Drawing.DrawTextToControl(gr, checkBorders, Side.E, spaces.HorMin / 2, strBorders, this.Font, this.ForeColor);

      groupColors.Draw(gr);
      groupSectors.Draw(gr);
      groupComments.Draw(gr);

      foreach (RectSample sample in rcSamples)
        {
        sample.Draw(gr);
        }

      // Covers are drawn in mover order after all objects.
      if (bShowCovers)
        {
        for (int q=0; q < mover.Count; q++)
          {
          if (mover[q].Source is RectSample)
            {
            continue; // Из-за того, что цвета объединены с надписями о процентах
            }

          mover[q].DrawCover(gr);
          } 
        }
      }

    private void OnMouseDown(object sender, MouseEventArgs mea)
      {
      if (mea.Button == MouseButtons.Left)
        {
        // A caught sample gets the cursor confined to the colors group on screen, so it cannot be
        // dragged out of its column.
        if (mover.Catch(mea.Location))
          {
          if (mover[mover.CaughtObject].Source is RectSample)
            {
            Cursor.Clip = RectangleToScreen(groupColors.RectAround);
            }
          }
        }

      // Cleared on every press; OnMouseUp sets it again only for a right release over empty space.
      ContextMenuStrip = null;
      }

    private void OnMouseUp(object sender, MouseEventArgs mea)
      {
      ptMouse_Up = mea.Location;
      // Any clip set on mouse down is released whatever the button.
      Cursor.Clip = Rectangle.Empty;
      if (mea.Button == MouseButtons.Left)
        {
        if (mover.Release()) 
          {
          int i0 = mover.WasCaughtObject;
          if (mover[i0].Source is RectSample)
            {
            // btnBasicView heads the mover's list, so the sample's own index comes from rcSamples.
            i0 = rcSamples.IndexOf((RectSample)mover[i0].Source);
            // Finds the new slot of the dropped sample from its Y. First it looks for the first
            // earlier sample at or below the drop height. For example, with centres 60, 120, 180
            // and 240, dropping sample 3 at Y 100 stops at i = 1.
            int i;
            for (i=0; i < i0; i++)
              {
              if (rcSamples[i0].Y <= rcSamples[i].Y)
                break;
              }
            // If no earlier sample qualified, it searches downward from the last sample for one
            // above the drop height. For example, dropping sample 0 at Y 200 stops at i = 2, and
            // if none is found i ends equal to i0.
            if (i == i0)
              {
              i = rcSamples.Count-1;
              for (; i > i0; i--)
                {
                if (rcSamples[i0].Y > rcSamples[i].Y)
                  break;
                }
              }

            if (i0 != i)
              {
              piechart.MoveSectorColors(i0, i);
              if (Changed != null)
                {
                Changed(this, new EventArgs());
                }
              }
            // Rebuilding the samples from chart data puts every sample back in a regular slot,
            // even when the order did not change.
            RenewMover();
            Invalidate();
            }
          else if (mover[i0].Source is Group)
            {
            // Samples are laid out from the group rectangles, so a group move or resize rebuilds
            // them.
            RenewMover();
            Invalidate();
            }
          }
        }
      else if (mea.Button == MouseButtons.Right)
        {
        if (!mover.Release()) 
          {
          // A right release on empty space sets the menu, and OnContextMenuChanged then shows it.
          ContextMenuStrip = menuOnEmpty;
          }
        }
      }

    private void OnMouseMove(object sender, MouseEventArgs mea)
      {
      if (mover.Move(mea.Location))
        {
        Invalidate();
        }
      }

    private void OnMouseDoubleClick(object sender, MouseEventArgs mea)
      {
      Cursor.Clip = Rectangle.Empty;
      if (mea.Button == MouseButtons.Left)
        {
        // A double click inside a sample opens a color dialog for that sector. Cancelling leaves
        // the loop with no change, and a new color rebuilds the samples so they show it.
        for (int i=0; i < rcSamples.Count; i++)
          {
          if (rcSamples[i].Inside(mea.Location))
            {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = piechart.Colors[i];
            if (dlg.ShowDialog() != DialogResult.OK) break;

            piechart.ChangeColor(i, dlg.Color);
            if (Changed != null)
              {
              Changed(this, new EventArgs());
              }
            RenewMover();
            Invalidate();
            break;
            }
          }
        }
      }

    private void OnContextMenuChanged(object sender, EventArgs e)
      {
      // Also fires when the menu is reset to null, and that case is skipped.
      if (ContextMenuStrip != null)
        {
        ContextMenuStrip.Show(PointToScreen(ptMouse_Up));
        }
      }

    private void SelectedIndexChanged_comboValueFormat(object sender, EventArgs e)
      {
      // The combo index picks from the same list ShowFormats loaded, so both stay in step.
      piechart.ValuesFormat = Auxi_Convert.valueformats[(sender as ComboBox).SelectedIndex];

      if (Changed != null)
        {
        Changed(this, new EventArgs());
        }
      }

    private void SelectedIndexChanged_comboPercentFormat(object sender, EventArgs e)
      {
      piechart.PercentsFormat = Auxi_Convert.percentformats[(sender as ComboBox).SelectedIndex];

      if (Changed != null)
        {
        Changed(this, new EventArgs());
        }
      }

    private void CheckedChanged_checkFixedAngle(object sender, EventArgs e)
      {
      piechart.FixedSectorTextsAngles = (sender as CheckBox).Checked;

      // Fixed angles leave the easy-to-read option without effect, so that checkbox is disabled.
      checkEasyToReadAngle.Enabled = !piechart.FixedSectorTextsAngles;

      if (Changed != null)
        {
        Changed(this, new EventArgs());
        }
      }

    private void CheckedChanged_checkEasyToReadAngle(object sender, EventArgs e)
      {
      piechart.EasyToReadOnRotation = (sender as CheckBox).Checked;

      if (Changed != null)
        {
        Changed(this, new EventArgs());
        }
      }
    private void Click_logo(object sender, EventArgs e)
      {
      // The about box is shown modally and disposed right after it closes.
      Form_AboutLibrary frm = new Form_AboutLibrary();
      frm.ShowDialog();
      frm.Dispose();
      }
    #endregion

    #region Сохранение и восстановление вида формы из системного реестра
    private void SaveInfoToRegistry()
      {
      // The key is HKCU\Software\Applications_C#\<executable name up to its first
      // dot>\Form_PieChartParams; for example, "Demo.exe" gives "Demo".
      string strExePath = Application.ExecutablePath;
      string strExeName = Auxi_Common.FileNameView(strExePath, NameView.AfterLastDivider);

      string[] aDotsInExeName = strExeName.Split('.');

      string strPath = @"Software\Applications_C#\";
      strPath += aDotsInExeName[0];
      strPath += @"\";
      strPath += strAddRegKey;
      RegistryKey key = null;
      try
        {
        // Any exception in opening or writing is swallowed; closing the form does not depend on
        // saving.
        key = Registry.CurrentUser.OpenSubKey(strPath, true);
        if (key == null)
          {
          key = Registry.CurrentUser.CreateSubKey(strPath);
          }

        // Layout of the 23 strings: 0 version, 1-2 font name and size, 3-4 client size, 5-8 colors
        // group, 9-12 sectors group, 13-16 comments group, 17-20 checkBorders and btnBorderClr
        // positions, 21-22 btnBasicView position.
        key.SetValue(nameSizes, 
          new string[23] 
            {
            version.ToString(),
            this.Font.Name,
            this.Font.SizeInPoints.ToString(),
  
            ClientSize.Width.ToString(),
            ClientSize.Height.ToString(),

            groupColors.Left.ToString(),
            groupColors.Top.ToString(),     
            groupColors.Width.ToString(),
            groupColors.Height.ToString(),
            groupSectors.RectAround.X.ToString(),
            groupSectors.RectAround.Y.ToString(),
            groupSectors.Width.ToString(),
            groupSectors.Height.ToString(),
            groupComments.RectAround.X.ToString(),
            groupComments.RectAround.Y.ToString(),
            groupComments.Width.ToString(),
            groupComments.Height.ToString(),

            checkBorders.Bounds.X.ToString(),
            checkBorders.Bounds.Y.ToString(),
            btnBorderClr.Bounds.X.ToString(),
            btnBorderClr.Bounds.Y.ToString(),

            btnBasicView.Left.ToString(),
            btnBasicView.Top.ToString()
            },
          RegistryValueKind.MultiString
          );
        }
      catch(Exception)
        {
        }
      finally
        {
        if (key != null)
          {
          key.Close();
          }
        }
      }

    // Восстановление размеров этого окна
    private void RestoreFromRegistry()
      {
      // Reads the layout written by SaveInfoToRegistry from the same key path and applies it over
      // the default view.
      string strExePath = Application.ExecutablePath;

      string strExeName = Auxi_Common.FileNameView(strExePath, NameView.AfterLastDivider);
      string[] aDotsInExeName = strExeName.Split('.');

      string strPath = @"Software\Applications_C#\";
      strPath += aDotsInExeName[0];
      strPath += @"\";
      strPath += strAddRegKey;
      RegistryKey key = null;
      try
        {
        key = Registry.CurrentUser.OpenSubKey(strPath, true);
        if (key != null)
          {
          string[] aReaded = key.GetValue(nameSizes) as string[];
          // At least 21 strings are required, which is everything up to the border pair.
          if (aReaded != null && aReaded.Length >= 17+4)
            {
            int version_readed = Convert.ToInt32(aReaded[0]);
            // Layouts saved before version 506 are ignored.
            if (version_readed >= 506)
              {
              // Saved sizes were measured in the saved font, so they are applied only when the
              // current font has the same name and point size.
              if (this.Font.Name == aReaded[1] && this.Font.SizeInPoints == Convert.ToSingle(aReaded[2]))
                {
                ClientSize = Auxi_Convert.ToSize(aReaded, 3);
                groupColors.RectAround = Auxi_Convert.ToRectangle(aReaded, 5);
                groupSectors.RectAround = Auxi_Convert.ToRectangle(aReaded, 9);
                groupComments.RectAround = Auxi_Convert.ToRectangle(aReaded, 13);

                checkBorders.Location = Auxi_Convert.ToPoint(aReaded, 17);
                btnBorderClr.Location = Auxi_Convert.ToPoint(aReaded, 19);

                // The border pair has moved, so its linked rectangles are rebuilt.
                CreateLinkedRects();

                // Only a version-508 record with all 23 strings holds the basic-view button's
                // position.
                if (version_readed == 508 && aReaded.Length >= 17+6)
                  {
                  btnBasicView.Location = Auxi_Convert.ToPoint(aReaded, 21);
                  }
                }
              }
            }
          key.Close();
          }
        }
      catch(Exception)
        {
        }
      finally
        {
        if (key != null)
          {
          key.Close();
          }
        }
      }
    #endregion
    } // end of Form_PieChartParams
} // End of namespace MoveGraphLibrary
