namespace MoveGraphLibrary
{
    partial class Form_BarChartParams
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuOnClrSample = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAddColor = new System.Windows.Forms.ToolStripMenuItem();
            this.miModifyColor = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteColor = new System.Windows.Forms.ToolStripMenuItem();
            this.miReverseColors = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCommentClr = new System.Windows.Forms.Button();
            this.btnCommentFont = new System.Windows.Forms.Button();
            this.textNewComment = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.listComments = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnHGridClr = new System.Windows.Forms.Button();
            this.panelHGrid = new System.Windows.Forms.Panel();
            this.panelVGrid = new System.Windows.Forms.Panel();
            this.btnVGridClr = new System.Windows.Forms.Button();
            this.panelBorderShow = new System.Windows.Forms.Panel();
            this.btnBorderClr = new System.Windows.Forms.Button();
            this.panelBorderStyle = new System.Windows.Forms.Panel();
            this.comboBoard = new System.Windows.Forms.ComboBox();
            this.btnBackClr = new System.Windows.Forms.Button();
            this.checkNumScale = new System.Windows.Forms.CheckBox();
            this.checkTextScale = new System.Windows.Forms.CheckBox();
            this.textBaseLevel = new System.Windows.Forms.TextBox();
            this.buttonLogo = new System.Windows.Forms.Button();
            this.btnBasicView = new System.Windows.Forms.Button();
            this.menuOnEmpty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miFormDefaultView = new System.Windows.Forms.ToolStripMenuItem();
            this.miCoversSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOnClrSample.SuspendLayout();
            this.menuOnEmpty.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuOnClrSample
            // 
            this.menuOnClrSample.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddColor,
            this.miModifyColor,
            this.miDeleteColor,
            this.miReverseColors});
            this.menuOnClrSample.Name = "contextMenuOnClrSample";
            this.menuOnClrSample.ShowImageMargin = false;
            this.menuOnClrSample.Size = new System.Drawing.Size(162, 92);
            this.menuOnClrSample.Opening += new System.ComponentModel.CancelEventHandler(this.OnOpening_menuOnSample);
            // 
            // miAddColor
            // 
            this.miAddColor.Name = "miAddColor";
            this.miAddColor.Size = new System.Drawing.Size(161, 22);
            this.miAddColor.Text = "Add color...";
            this.miAddColor.Click += new System.EventHandler(this.Click_miAddColor);
            // 
            // miModifyColor
            // 
            this.miModifyColor.Name = "miModifyColor";
            this.miModifyColor.Size = new System.Drawing.Size(161, 22);
            this.miModifyColor.Text = "Modify color...";
            this.miModifyColor.Click += new System.EventHandler(this.Click_miModifyColor);
            // 
            // miDeleteColor
            // 
            this.miDeleteColor.Name = "miDeleteColor";
            this.miDeleteColor.Size = new System.Drawing.Size(161, 22);
            this.miDeleteColor.Text = "Delete color";
            this.miDeleteColor.Click += new System.EventHandler(this.Click_miDeleteColor);
            // 
            // miReverseColors
            // 
            this.miReverseColors.Name = "miReverseColors";
            this.miReverseColors.Size = new System.Drawing.Size(161, 22);
            this.miReverseColors.Text = "Reverse colors";
            this.miReverseColors.Click += new System.EventHandler(this.Click_miReverseColors);
            // 
            // btnCommentClr
            // 
            this.btnCommentClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnCommentClr.Location = new System.Drawing.Point(228, 147);
            this.btnCommentClr.Name = "btnCommentClr";
            this.btnCommentClr.Size = new System.Drawing.Size(28, 28);
            this.btnCommentClr.TabIndex = 33;
            this.btnCommentClr.Click += new System.EventHandler(this.Click_btnCommentClr);
            // 
            // btnCommentFont
            // 
            this.btnCommentFont.Image = global::MoveGraphLibrary.Properties.Resources.Font;
            this.btnCommentFont.Location = new System.Drawing.Point(228, 175);
            this.btnCommentFont.Name = "btnCommentFont";
            this.btnCommentFont.Size = new System.Drawing.Size(28, 28);
            this.btnCommentFont.TabIndex = 32;
            this.btnCommentFont.Click += new System.EventHandler(this.Click_btnCommentFont);
            // 
            // textNewComment
            // 
            this.textNewComment.Location = new System.Drawing.Point(22, 209);
            this.textNewComment.Multiline = true;
            this.textNewComment.Name = "textNewComment";
            this.textNewComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textNewComment.Size = new System.Drawing.Size(200, 62);
            this.textNewComment.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::MoveGraphLibrary.Properties.Resources.Plus;
            this.btnAdd.Location = new System.Drawing.Point(228, 243);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(28, 28);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.Click_AddComment);
            // 
            // btnModify
            // 
            this.btnModify.Image = global::MoveGraphLibrary.Properties.Resources.ArrowUp;
            this.btnModify.Location = new System.Drawing.Point(228, 209);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(28, 28);
            this.btnModify.TabIndex = 3;
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.Click_btnModifyComment);
            // 
            // listComments
            // 
            this.listComments.CheckBoxes = true;
            this.listComments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listComments.FullRowSelect = true;
            this.listComments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listComments.HideSelection = false;
            this.listComments.Location = new System.Drawing.Point(22, 119);
            this.listComments.MultiSelect = false;
            this.listComments.Name = "listComments";
            this.listComments.Size = new System.Drawing.Size(200, 84);
            this.listComments.TabIndex = 2;
            this.listComments.UseCompatibleStateImageBehavior = false;
            this.listComments.View = System.Windows.Forms.View.Details;
            this.listComments.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_listTexts);
            this.listComments.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ItemCheck_listComments);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Text";
            this.columnHeader1.Width = 175;
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::MoveGraphLibrary.Properties.Resources.DELETE;
            this.btnDelete.Location = new System.Drawing.Point(228, 119);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.Click_btnDeleteComment);
            // 
            // btnHGridClr
            // 
            this.btnHGridClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnHGridClr.Location = new System.Drawing.Point(404, 283);
            this.btnHGridClr.Name = "btnHGridClr";
            this.btnHGridClr.Size = new System.Drawing.Size(28, 28);
            this.btnHGridClr.TabIndex = 27;
            this.btnHGridClr.Click += new System.EventHandler(this.Click_btnHorGridClr);
            // 
            // panelHGrid
            // 
            this.panelHGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelHGrid.Location = new System.Drawing.Point(288, 262);
            this.panelHGrid.Name = "panelHGrid";
            this.panelHGrid.Size = new System.Drawing.Size(110, 71);
            this.panelHGrid.TabIndex = 26;
            this.panelHGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint_panelHorGridStyle);
            this.panelHGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelHorGridStyle);
            // 
            // panelVGrid
            // 
            this.panelVGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelVGrid.Location = new System.Drawing.Point(288, 204);
            this.panelVGrid.Name = "panelVGrid";
            this.panelVGrid.Size = new System.Drawing.Size(110, 52);
            this.panelVGrid.TabIndex = 29;
            this.panelVGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint_panelVerGridStyle);
            this.panelVGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelVerGridStyle);
            // 
            // btnVGridClr
            // 
            this.btnVGridClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnVGridClr.Location = new System.Drawing.Point(404, 216);
            this.btnVGridClr.Name = "btnVGridClr";
            this.btnVGridClr.Size = new System.Drawing.Size(28, 28);
            this.btnVGridClr.TabIndex = 30;
            this.btnVGridClr.Click += new System.EventHandler(this.Click_btnVerGridClr);
            // 
            // panelBorderShow
            // 
            this.panelBorderShow.Location = new System.Drawing.Point(358, 125);
            this.panelBorderShow.Name = "panelBorderShow";
            this.panelBorderShow.Size = new System.Drawing.Size(40, 40);
            this.panelBorderShow.TabIndex = 33;
            this.panelBorderShow.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint_panelBorderShow);
            this.panelBorderShow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMove_panelBorderShow);
            this.panelBorderShow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelBorderShow);
            // 
            // btnBorderClr
            // 
            this.btnBorderClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnBorderClr.Location = new System.Drawing.Point(404, 131);
            this.btnBorderClr.Name = "btnBorderClr";
            this.btnBorderClr.Size = new System.Drawing.Size(28, 28);
            this.btnBorderClr.TabIndex = 24;
            this.btnBorderClr.Click += new System.EventHandler(this.Click_btnBorderClr);
            // 
            // panelBorderStyle
            // 
            this.panelBorderStyle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelBorderStyle.Location = new System.Drawing.Point(288, 119);
            this.panelBorderStyle.Name = "panelBorderStyle";
            this.panelBorderStyle.Size = new System.Drawing.Size(64, 52);
            this.panelBorderStyle.TabIndex = 23;
            this.panelBorderStyle.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint_panelBorderStyle);
            this.panelBorderStyle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_panelBorderStyle);
            // 
            // comboBoard
            // 
            this.comboBoard.FormattingEnabled = true;
            this.comboBoard.Items.AddRange(new object[] {
            "Transparent",
            "Opaque"});
            this.comboBoard.Location = new System.Drawing.Point(288, 368);
            this.comboBoard.Name = "comboBoard";
            this.comboBoard.Size = new System.Drawing.Size(110, 24);
            this.comboBoard.TabIndex = 21;
            this.comboBoard.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged_comboBoard);
            // 
            // btnBackClr
            // 
            this.btnBackClr.Image = global::MoveGraphLibrary.Properties.Resources.palette_;
            this.btnBackClr.Location = new System.Drawing.Point(404, 366);
            this.btnBackClr.Name = "btnBackClr";
            this.btnBackClr.Size = new System.Drawing.Size(28, 28);
            this.btnBackClr.TabIndex = 20;
            this.btnBackClr.Click += new System.EventHandler(this.Click_btnBackClr);
            // 
            // checkNumScale
            // 
            this.checkNumScale.AutoSize = true;
            this.checkNumScale.ForeColor = System.Drawing.SystemColors.Highlight;
            this.checkNumScale.Location = new System.Drawing.Point(22, 331);
            this.checkNumScale.Name = "checkNumScale";
            this.checkNumScale.Size = new System.Drawing.Size(87, 21);
            this.checkNumScale.TabIndex = 2;
            this.checkNumScale.Text = "Numbers";
            this.checkNumScale.UseVisualStyleBackColor = true;
            this.checkNumScale.Click += new System.EventHandler(this.Click_checkNumScale);
            // 
            // checkTextScale
            // 
            this.checkTextScale.AutoSize = true;
            this.checkTextScale.ForeColor = System.Drawing.SystemColors.Highlight;
            this.checkTextScale.Location = new System.Drawing.Point(22, 304);
            this.checkTextScale.Name = "checkTextScale";
            this.checkTextScale.Size = new System.Drawing.Size(64, 21);
            this.checkTextScale.TabIndex = 1;
            this.checkTextScale.Text = "Texts";
            this.checkTextScale.UseVisualStyleBackColor = true;
            this.checkTextScale.Click += new System.EventHandler(this.Click_checkTextScale);
            // 
            // textBaseLevel
            // 
            this.textBaseLevel.Location = new System.Drawing.Point(152, 330);
            this.textBaseLevel.Name = "textBaseLevel";
            this.textBaseLevel.Size = new System.Drawing.Size(70, 22);
            this.textBaseLevel.TabIndex = 77;
            this.textBaseLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_textBaseLevel);
            // 
            // buttonLogo
            // 
            this.buttonLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLogo.Image = global::MoveGraphLibrary.Properties.Resources.Logo;
            this.buttonLogo.Location = new System.Drawing.Point(0, 390);
            this.buttonLogo.Name = "buttonLogo";
            this.buttonLogo.Size = new System.Drawing.Size(22, 22);
            this.buttonLogo.TabIndex = 78;
            this.buttonLogo.UseVisualStyleBackColor = true;
            this.buttonLogo.Click += new System.EventHandler(this.Click_logo);
            // 
            // btnBasicView
            // 
            this.btnBasicView.Image = global::MoveGraphLibrary.Properties.Resources.Basic;
            this.btnBasicView.Location = new System.Drawing.Point(1, 1);
            this.btnBasicView.Name = "btnBasicView";
            this.btnBasicView.Size = new System.Drawing.Size(28, 28);
            this.btnBasicView.TabIndex = 52;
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
            // Form_BarChartParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 412);
            this.Controls.Add(this.comboBoard);
            this.Controls.Add(this.checkNumScale);
            this.Controls.Add(this.checkTextScale);
            this.Controls.Add(this.btnBackClr);
            this.Controls.Add(this.btnHGridClr);
            this.Controls.Add(this.btnCommentClr);
            this.Controls.Add(this.panelBorderShow);
            this.Controls.Add(this.panelHGrid);
            this.Controls.Add(this.buttonLogo);
            this.Controls.Add(this.panelVGrid);
            this.Controls.Add(this.btnVGridClr);
            this.Controls.Add(this.btnBorderClr);
            this.Controls.Add(this.panelBorderStyle);
            this.Controls.Add(this.btnCommentFont);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.textNewComment);
            this.Controls.Add(this.listComments);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.textBaseLevel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnBasicView);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_BarChartParams";
            this.Text = "Form_BarChartParams";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ContextMenuStripChanged += new System.EventHandler(this.OnContextMenuChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.menuOnClrSample.ResumeLayout(false);
            this.menuOnEmpty.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnBasicView;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip menuOnClrSample;
        private System.Windows.Forms.ToolStripMenuItem miAddColor;
        private System.Windows.Forms.ToolStripMenuItem miDeleteColor;
        private System.Windows.Forms.ToolStripMenuItem miReverseColors;
        private System.Windows.Forms.Button btnCommentClr;
        private System.Windows.Forms.Button btnCommentFont;
        private System.Windows.Forms.TextBox textNewComment;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.ListView listComments;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnHGridClr;
        private System.Windows.Forms.Panel panelHGrid;
        private System.Windows.Forms.Panel panelVGrid;
        private System.Windows.Forms.Button btnVGridClr;
        private System.Windows.Forms.Panel panelBorderShow;
        private System.Windows.Forms.Button btnBorderClr;
        private System.Windows.Forms.Panel panelBorderStyle;
        private System.Windows.Forms.ComboBox comboBoard;
        private System.Windows.Forms.Button btnBackClr;
        private System.Windows.Forms.CheckBox checkTextScale;
        private System.Windows.Forms.CheckBox checkNumScale;
        private System.Windows.Forms.TextBox textBaseLevel;
        private System.Windows.Forms.Button buttonLogo;
        private System.Windows.Forms.ToolStripMenuItem miModifyColor;
        private System.Windows.Forms.ContextMenuStrip menuOnEmpty;
        private System.Windows.Forms.ToolStripMenuItem miFormDefaultView;
        private System.Windows.Forms.ToolStripMenuItem miCoversSwitch;
    }
}
