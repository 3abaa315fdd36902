namespace MoveGraphLibrary {
    partial class Form_VerScaleParams {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///  Initializes the design-time components.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            comboFormat = new System.Windows.Forms.ComboBox();
            checkAdjustRB = new System.Windows.Forms.CheckBox();
            panelOrigin = new System.Windows.Forms.Panel();
            radioMinLines = new System.Windows.Forms.RadioButton();
            radioStep = new System.Windows.Forms.RadioButton();
            textRB = new System.Windows.Forms.TextBox();
            textStep = new System.Windows.Forms.TextBox();
            checkAdjustLT = new System.Windows.Forms.CheckBox();
            textMinLines = new System.Windows.Forms.TextBox();
            checkNumRB = new System.Windows.Forms.CheckBox();
            textLT = new System.Windows.Forms.TextBox();
            checkNumInner = new System.Windows.Forms.CheckBox();
            checkNumLT = new System.Windows.Forms.CheckBox();
            numericSubIntervals = new System.Windows.Forms.NumericUpDown();
            checkEndTicks = new System.Windows.Forms.CheckBox();
            checkInnerTicks = new System.Windows.Forms.CheckBox();
            checkMainLine = new System.Windows.Forms.CheckBox();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            btnFlipTicks = new System.Windows.Forms.Button();
            btnBasicView = new System.Windows.Forms.Button();
            btnAdd = new System.Windows.Forms.Button();
            btnModify = new System.Windows.Forms.Button();
            btnSwapValues = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            textNewComment = new System.Windows.Forms.TextBox();
            listComments = new System.Windows.Forms.ListView();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            menuOnGroupFrame = new System.Windows.Forms.ContextMenuStrip(components);
            miRestoreGroupDefaultView = new System.Windows.Forms.ToolStripMenuItem();
            panelLines = new System.Windows.Forms.Panel();
            btnLineClr = new System.Windows.Forms.Button();
            buttonLogo = new System.Windows.Forms.Button();
            btnCommentClr = new System.Windows.Forms.Button();
            btnNumsClr = new System.Windows.Forms.Button();
            btnCommentFont = new System.Windows.Forms.Button();
            btnNumsFont = new System.Windows.Forms.Button();
            menuOnEmpty = new System.Windows.Forms.ContextMenuStrip(components);
            miFormDefaultView = new System.Windows.Forms.ToolStripMenuItem();
            posintSubTicksLen = new PositiveIntTextBox();
            posintTicksLen = new PositiveIntTextBox();
            panelOrigin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericSubIntervals).BeginInit();
            menuOnGroupFrame.SuspendLayout();
            panelLines.SuspendLayout();
            menuOnEmpty.SuspendLayout();
            SuspendLayout();
            // 
            // comboFormat
            // 
            comboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboFormat.FormattingEnabled = true;
            comboFormat.Location = new System.Drawing.Point(152, 258);
            comboFormat.MaxDropDownItems = 22;
            comboFormat.Name = "comboFormat";
            comboFormat.Size = new System.Drawing.Size(60, 24);
            comboFormat.TabIndex = 44;
            comboFormat.SelectedIndexChanged += SelectedIndexChanged_comboFormat;
            // 
            // checkAdjustRB
            // 
            checkAdjustRB.AutoSize = true;
            checkAdjustRB.Location = new System.Drawing.Point(82, 226);
            checkAdjustRB.Name = "checkAdjustRB";
            checkAdjustRB.Size = new System.Drawing.Size(18, 17);
            checkAdjustRB.TabIndex = 11;
            checkAdjustRB.CheckedChanged += CheckChanged_AdjustRB;
            // 
            // panelOrigin
            // 
            panelOrigin.Controls.Add(radioMinLines);
            panelOrigin.Controls.Add(radioStep);
            panelOrigin.Location = new System.Drawing.Point(87, 135);
            panelOrigin.Name = "panelOrigin";
            panelOrigin.Size = new System.Drawing.Size(17, 50);
            panelOrigin.TabIndex = 12;
            // 
            // radioMinLines
            // 
            radioMinLines.AutoSize = true;
            radioMinLines.Location = new System.Drawing.Point(0, 32);
            radioMinLines.Name = "radioMinLines";
            radioMinLines.Size = new System.Drawing.Size(17, 16);
            radioMinLines.TabIndex = 1;
            radioMinLines.TabStop = true;
            radioMinLines.UseVisualStyleBackColor = true;
            radioMinLines.CheckedChanged += CheckedChanged_GridCalcType;
            // 
            // radioStep
            // 
            radioStep.AutoSize = true;
            radioStep.Location = new System.Drawing.Point(0, 2);
            radioStep.Name = "radioStep";
            radioStep.Size = new System.Drawing.Size(17, 16);
            radioStep.TabIndex = 0;
            radioStep.TabStop = true;
            radioStep.UseVisualStyleBackColor = true;
            radioStep.CheckedChanged += CheckedChanged_GridCalcType;
            // 
            // textRB
            // 
            textRB.Location = new System.Drawing.Point(122, 198);
            textRB.MaxLength = 20;
            textRB.Name = "textRB";
            textRB.Size = new System.Drawing.Size(90, 22);
            textRB.TabIndex = 8;
            textRB.Text = "textRB";
            textRB.KeyPress += KeyPress_textRB;
            // 
            // textStep
            // 
            textStep.Location = new System.Drawing.Point(160, 135);
            textStep.MaxLength = 20;
            textStep.Name = "textStep";
            textStep.Size = new System.Drawing.Size(90, 22);
            textStep.TabIndex = 4;
            textStep.Text = "textStep";
            textStep.KeyPress += KeyPress_Step;
            // 
            // checkAdjustLT
            // 
            checkAdjustLT.AutoSize = true;
            checkAdjustLT.Location = new System.Drawing.Point(87, 81);
            checkAdjustLT.Name = "checkAdjustLT";
            checkAdjustLT.Size = new System.Drawing.Size(18, 17);
            checkAdjustLT.TabIndex = 10;
            checkAdjustLT.CheckedChanged += CheckChanged_AdjustLT;
            // 
            // textMinLines
            // 
            textMinLines.Location = new System.Drawing.Point(160, 163);
            textMinLines.MaxLength = 6;
            textMinLines.Name = "textMinLines";
            textMinLines.Size = new System.Drawing.Size(47, 22);
            textMinLines.TabIndex = 6;
            textMinLines.Text = "textMinLines";
            textMinLines.KeyPress += KeyPress_MinLines;
            // 
            // checkNumRB
            // 
            checkNumRB.AutoSize = true;
            checkNumRB.Location = new System.Drawing.Point(54, 197);
            checkNumRB.Name = "checkNumRB";
            checkNumRB.Size = new System.Drawing.Size(18, 17);
            checkNumRB.TabIndex = 2;
            checkNumRB.MouseClick += MouseClick_checkNumRB;
            // 
            // textLT
            // 
            textLT.Location = new System.Drawing.Point(122, 53);
            textLT.MaxLength = 20;
            textLT.Name = "textLT";
            textLT.Size = new System.Drawing.Size(90, 22);
            textLT.TabIndex = 1;
            textLT.Text = "textLT";
            textLT.KeyPress += KeyPress_textLT;
            // 
            // checkNumInner
            // 
            checkNumInner.AutoSize = true;
            checkNumInner.Location = new System.Drawing.Point(54, 113);
            checkNumInner.Name = "checkNumInner";
            checkNumInner.Size = new System.Drawing.Size(18, 17);
            checkNumInner.TabIndex = 1;
            checkNumInner.MouseClick += MouseClick_checkNumInner;
            // 
            // checkNumLT
            // 
            checkNumLT.AutoSize = true;
            checkNumLT.Location = new System.Drawing.Point(54, 57);
            checkNumLT.Name = "checkNumLT";
            checkNumLT.Size = new System.Drawing.Size(18, 17);
            checkNumLT.TabIndex = 0;
            checkNumLT.MouseClick += MouseClick_checkNumLT;
            // 
            // numericSubIntervals
            // 
            numericSubIntervals.Location = new System.Drawing.Point(0, 125);
            numericSubIntervals.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            numericSubIntervals.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericSubIntervals.Name = "numericSubIntervals";
            numericSubIntervals.Size = new System.Drawing.Size(46, 22);
            numericSubIntervals.TabIndex = 40;
            numericSubIntervals.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericSubIntervals.ValueChanged += ValueChanged_numericSubIntervals;
            // 
            // checkEndTicks
            // 
            checkEndTicks.AutoSize = true;
            checkEndTicks.Location = new System.Drawing.Point(0, 46);
            checkEndTicks.Name = "checkEndTicks";
            checkEndTicks.Size = new System.Drawing.Size(18, 17);
            checkEndTicks.TabIndex = 22;
            checkEndTicks.MouseClick += MouseClick_checkEndTicks;
            // 
            // checkInnerTicks
            // 
            checkInnerTicks.AutoSize = true;
            checkInnerTicks.Location = new System.Drawing.Point(0, 23);
            checkInnerTicks.Name = "checkInnerTicks";
            checkInnerTicks.Size = new System.Drawing.Size(18, 17);
            checkInnerTicks.TabIndex = 21;
            checkInnerTicks.MouseClick += MouseClick_checkInnerTicks;
            // 
            // checkMainLine
            // 
            checkMainLine.AutoSize = true;
            checkMainLine.Location = new System.Drawing.Point(0, 0);
            checkMainLine.Name = "checkMainLine";
            checkMainLine.Size = new System.Drawing.Size(18, 17);
            checkMainLine.TabIndex = 20;
            checkMainLine.MouseClick += MouseClick_checkMainLine;
            // 
            // btnFlipTicks
            // 
            btnFlipTicks.Image = Properties.Resources.FlipHorTicks;
            btnFlipTicks.Location = new System.Drawing.Point(131, 34);
            btnFlipTicks.Name = "btnFlipTicks";
            btnFlipTicks.Size = new System.Drawing.Size(28, 28);
            btnFlipTicks.TabIndex = 41;
            toolTip1.SetToolTip(btnFlipTicks, "Flip ticks");
            btnFlipTicks.UseVisualStyleBackColor = true;
            btnFlipTicks.Click += Click_FlipTicks;
            // 
            // btnBasicView
            // 
            btnBasicView.Image = Properties.Resources.Basic;
            btnBasicView.Location = new System.Drawing.Point(1, 1);
            btnBasicView.Name = "btnBasicView";
            btnBasicView.Size = new System.Drawing.Size(28, 28);
            btnBasicView.TabIndex = 77;
            toolTip1.SetToolTip(btnBasicView, "Restore form's basic view");
            btnBasicView.UseVisualStyleBackColor = true;
            btnBasicView.Click += Click_btnBasicView;
            // 
            // btnAdd
            // 
            btnAdd.Image = Properties.Resources.Plus;
            btnAdd.Location = new System.Drawing.Point(532, 474);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(28, 28);
            btnAdd.TabIndex = 4;
            toolTip1.SetToolTip(btnAdd, "Add new comment");
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += Click_AddComment;
            // 
            // btnModify
            // 
            btnModify.Image = Properties.Resources.ArrowUp;
            btnModify.Location = new System.Drawing.Point(532, 440);
            btnModify.Name = "btnModify";
            btnModify.Size = new System.Drawing.Size(28, 28);
            btnModify.TabIndex = 3;
            toolTip1.SetToolTip(btnModify, "Modify selected comment");
            btnModify.UseVisualStyleBackColor = true;
            btnModify.Click += Click_btnModifyComment;
            // 
            // btnSwapValues
            // 
            btnSwapValues.Image = Properties.Resources.FlipHorScale;
            btnSwapValues.Location = new System.Drawing.Point(53, 255);
            btnSwapValues.Name = "btnSwapValues";
            btnSwapValues.Size = new System.Drawing.Size(28, 28);
            btnSwapValues.TabIndex = 32;
            toolTip1.SetToolTip(btnSwapValues, "Swap end values");
            btnSwapValues.UseVisualStyleBackColor = true;
            btnSwapValues.Click += Click_btnSwapValues;
            // 
            // btnDelete
            // 
            btnDelete.Image = Properties.Resources.DELETE;
            btnDelete.Location = new System.Drawing.Point(532, 350);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(28, 28);
            btnDelete.TabIndex = 0;
            toolTip1.SetToolTip(btnDelete, "Delete selected comment");
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += Click_btnDeleteComment;
            // 
            // textNewComment
            // 
            textNewComment.Location = new System.Drawing.Point(326, 440);
            textNewComment.Multiline = true;
            textNewComment.Name = "textNewComment";
            textNewComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textNewComment.Size = new System.Drawing.Size(200, 62);
            textNewComment.TabIndex = 5;
            // 
            // listComments
            // 
            listComments.CheckBoxes = true;
            listComments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1 });
            listComments.FullRowSelect = true;
            listComments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listComments.HideSelection = false;
            listComments.Location = new System.Drawing.Point(326, 350);
            listComments.MultiSelect = false;
            listComments.Name = "listComments";
            listComments.Size = new System.Drawing.Size(200, 84);
            listComments.TabIndex = 2;
            listComments.UseCompatibleStateImageBehavior = false;
            listComments.View = System.Windows.Forms.View.Details;
            listComments.SelectedIndexChanged += SelectedIndexChanged_listTexts;
            listComments.ItemCheck += ItemCheck_listTexts;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Text";
            columnHeader1.Width = 175;
            // 
            // menuOnGroupFrame
            // 
            menuOnGroupFrame.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { miRestoreGroupDefaultView });
            menuOnGroupFrame.Name = "contextMenuOnGroupFrame";
            menuOnGroupFrame.ShowImageMargin = false;
            menuOnGroupFrame.Size = new System.Drawing.Size(251, 26);
            // 
            // miRestoreGroupDefaultView
            // 
            miRestoreGroupDefaultView.Name = "miRestoreGroupDefaultView";
            miRestoreGroupDefaultView.Size = new System.Drawing.Size(250, 22);
            miRestoreGroupDefaultView.Text = "Restore group's default view";
            miRestoreGroupDefaultView.Click += Click_miRestoreGroupDefaultView;
            // 
            // panelLines
            // 
            panelLines.ContextMenuStrip = menuOnGroupFrame;
            panelLines.Controls.Add(checkMainLine);
            panelLines.Controls.Add(checkInnerTicks);
            panelLines.Controls.Add(btnFlipTicks);
            panelLines.Controls.Add(numericSubIntervals);
            panelLines.Controls.Add(checkEndTicks);
            panelLines.Controls.Add(btnLineClr);
            panelLines.Controls.Add(posintSubTicksLen);
            panelLines.Controls.Add(posintTicksLen);
            panelLines.Location = new System.Drawing.Point(54, 343);
            panelLines.Name = "panelLines";
            panelLines.Size = new System.Drawing.Size(159, 168);
            panelLines.TabIndex = 79;
            panelLines.Paint += Paint_panelLines;
            panelLines.MouseMove += MouseMove_panelLines;
            panelLines.MouseDown += MouseDown_panelLines;
            panelLines.MouseUp += MouseUp_panelLines;
            // 
            // btnLineClr
            // 
            btnLineClr.Image = Properties.Resources.palette_;
            btnLineClr.Location = new System.Drawing.Point(131, 0);
            btnLineClr.Name = "btnLineClr";
            btnLineClr.Size = new System.Drawing.Size(28, 28);
            btnLineClr.TabIndex = 19;
            btnLineClr.Click += Click_LineClr;
            // 
            // buttonLogo
            // 
            buttonLogo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            buttonLogo.Image = Properties.Resources.Logo;
            buttonLogo.Location = new System.Drawing.Point(0, 568);
            buttonLogo.Name = "buttonLogo";
            buttonLogo.Size = new System.Drawing.Size(22, 22);
            buttonLogo.TabIndex = 52;
            buttonLogo.UseVisualStyleBackColor = true;
            buttonLogo.Click += Click_logo;
            // 
            // btnCommentClr
            // 
            btnCommentClr.Image = Properties.Resources.palette_;
            btnCommentClr.Location = new System.Drawing.Point(532, 378);
            btnCommentClr.Name = "btnCommentClr";
            btnCommentClr.Size = new System.Drawing.Size(28, 28);
            btnCommentClr.TabIndex = 33;
            btnCommentClr.Click += Click_btnCommentClr;
            // 
            // btnNumsClr
            // 
            btnNumsClr.Image = Properties.Resources.palette_;
            btnNumsClr.Location = new System.Drawing.Point(82, 255);
            btnNumsClr.Name = "btnNumsClr";
            btnNumsClr.Size = new System.Drawing.Size(28, 28);
            btnNumsClr.TabIndex = 37;
            btnNumsClr.Click += Click_btnNumsClr;
            // 
            // btnCommentFont
            // 
            btnCommentFont.Image = Properties.Resources.Font;
            btnCommentFont.Location = new System.Drawing.Point(532, 406);
            btnCommentFont.Name = "btnCommentFont";
            btnCommentFont.Size = new System.Drawing.Size(28, 28);
            btnCommentFont.TabIndex = 32;
            btnCommentFont.Click += Click_btnCommentFont;
            // 
            // btnNumsFont
            // 
            btnNumsFont.Image = Properties.Resources.Font;
            btnNumsFont.Location = new System.Drawing.Point(111, 255);
            btnNumsFont.Name = "btnNumsFont";
            btnNumsFont.Size = new System.Drawing.Size(28, 28);
            btnNumsFont.TabIndex = 36;
            btnNumsFont.Click += Click_btnNumsFont;
            // 
            // menuOnEmpty
            // 
            menuOnEmpty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { miFormDefaultView });
            menuOnEmpty.Name = "contextMenuOnEmpty";
            menuOnEmpty.ShowImageMargin = false;
            menuOnEmpty.Size = new System.Drawing.Size(245, 26);
            // 
            // miFormDefaultView
            // 
            miFormDefaultView.Name = "miFormDefaultView";
            miFormDefaultView.Size = new System.Drawing.Size(244, 22);
            miFormDefaultView.Text = "Restore form's default view";
            miFormDefaultView.Click += Click_miRestoreFormDefaultView;
            // 
            // posintSubTicksLen
            // 
            posintSubTicksLen.Location = new System.Drawing.Point(0, 97);
            posintSubTicksLen.Name = "posintSubTicksLen";
            posintSubTicksLen.ShortcutsEnabled = false;
            posintSubTicksLen.Size = new System.Drawing.Size(46, 22);
            posintSubTicksLen.TabIndex = 39;
            posintSubTicksLen.TextChanged += TextChanged_numercSubTicksLen;
            // 
            // posintTicksLen
            // 
            posintTicksLen.Location = new System.Drawing.Point(0, 69);
            posintTicksLen.Name = "posintTicksLen";
            posintTicksLen.ShortcutsEnabled = false;
            posintTicksLen.Size = new System.Drawing.Size(46, 22);
            posintTicksLen.TabIndex = 38;
            posintTicksLen.TextChanged += TextChanged_numericTicksLen;
            // 
            // Form_VerScaleParams
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(708, 590);
            Controls.Add(buttonLogo);
            Controls.Add(panelLines);
            Controls.Add(comboFormat);
            Controls.Add(btnCommentClr);
            Controls.Add(btnNumsClr);
            Controls.Add(btnCommentFont);
            Controls.Add(btnBasicView);
            Controls.Add(textNewComment);
            Controls.Add(btnNumsFont);
            Controls.Add(btnAdd);
            Controls.Add(listComments);
            Controls.Add(btnModify);
            Controls.Add(btnSwapValues);
            Controls.Add(btnDelete);
            Controls.Add(checkAdjustRB);
            Controls.Add(panelOrigin);
            Controls.Add(textRB);
            Controls.Add(checkAdjustLT);
            Controls.Add(textStep);
            Controls.Add(checkNumLT);
            Controls.Add(checkNumInner);
            Controls.Add(textMinLines);
            Controls.Add(textLT);
            Controls.Add(checkNumRB);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = strAddRegKey;
            Text = strAddRegKey;
            MouseUp += OnMouseUp;
            Paint += OnPaint;
            ContextMenuStripChanged += OnContextMenuChanged;
            MouseDown += OnMouseDown;
            FormClosing += OnFormClosing;
            MouseMove += OnMouseMove;
            panelOrigin.ResumeLayout(false);
            panelOrigin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericSubIntervals).EndInit();
            menuOnGroupFrame.ResumeLayout(false);
            panelLines.ResumeLayout(false);
            panelLines.PerformLayout();
            menuOnEmpty.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ComboBox comboFormat;
        private System.Windows.Forms.Button btnFlipTicks;
        private System.Windows.Forms.Button btnBasicView;
        private System.Windows.Forms.CheckBox checkAdjustRB;
        private System.Windows.Forms.Panel panelOrigin;
        private System.Windows.Forms.RadioButton radioMinLines;
        private System.Windows.Forms.RadioButton radioStep;
        private System.Windows.Forms.TextBox textRB;
        private System.Windows.Forms.TextBox textStep;
        private System.Windows.Forms.CheckBox checkAdjustLT;
        private System.Windows.Forms.TextBox textMinLines;
        private System.Windows.Forms.CheckBox checkNumRB;
        private System.Windows.Forms.TextBox textLT;
        private System.Windows.Forms.CheckBox checkNumInner;
        private System.Windows.Forms.CheckBox checkNumLT;
        private System.Windows.Forms.NumericUpDown numericSubIntervals;
        private PositiveIntTextBox posintSubTicksLen;
        private System.Windows.Forms.CheckBox checkEndTicks;
        private PositiveIntTextBox posintTicksLen;
        private System.Windows.Forms.CheckBox checkInnerTicks;
        private System.Windows.Forms.CheckBox checkMainLine;
        private System.Windows.Forms.Button btnLineClr;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnCommentClr;
        private System.Windows.Forms.Button btnCommentFont;
        private System.Windows.Forms.TextBox textNewComment;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.ListView listComments;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSwapValues;
        private System.Windows.Forms.ContextMenuStrip menuOnGroupFrame;
        private System.Windows.Forms.ToolStripMenuItem miRestoreGroupDefaultView;
        private System.Windows.Forms.Panel panelLines;
        private System.Windows.Forms.ContextMenuStrip menuOnEmpty;
        private System.Windows.Forms.ToolStripMenuItem miFormDefaultView;
        private System.Windows.Forms.Button buttonLogo;
        private System.Windows.Forms.Button btnNumsClr;
        private System.Windows.Forms.Button btnNumsFont;
    }
}
