namespace ObtaNo.Views
{
    partial class PrinterSettingControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            printerNameLabel = new AntdUI.Label();
            paperSizeLabel = new AntdUI.Label();
            paperSizeSelect = new AntdUI.Select();
            marginTopLabel = new AntdUI.Label();
            marginTopInput = new AntdUI.InputNumber();
            marginTopUnitLabel = new AntdUI.Label();
            marginBottomUnitLabel = new AntdUI.Label();
            marginBottomInput = new AntdUI.InputNumber();
            marginBottomLabel = new AntdUI.Label();
            marginRightUnitLabel = new AntdUI.Label();
            marginRightInput = new AntdUI.InputNumber();
            marginRightLabel = new AntdUI.Label();
            marginLeftUnitLabel = new AntdUI.Label();
            marginLeftInput = new AntdUI.InputNumber();
            marginLeftLabel = new AntdUI.Label();
            scaleModeSelect = new AntdUI.Select();
            scaleModeLabel = new AntdUI.Label();
            dpiInput = new AntdUI.InputNumber();
            dpiLabel = new AntdUI.Label();
            printerNameInputLabel = new AntdUI.Label();
            SuspendLayout();
            // 
            // printerNameLabel
            // 
            printerNameLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            printerNameLabel.Location = new System.Drawing.Point(9, 13);
            printerNameLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            printerNameLabel.Name = "printerNameLabel";
            printerNameLabel.Size = new System.Drawing.Size(76, 25);
            printerNameLabel.TabIndex = 0;
            printerNameLabel.Text = "打印机名称";
            // 
            // paperSizeLabel
            // 
            paperSizeLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            paperSizeLabel.Location = new System.Drawing.Point(53, 49);
            paperSizeLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            paperSizeLabel.Name = "paperSizeLabel";
            paperSizeLabel.Size = new System.Drawing.Size(32, 25);
            paperSizeLabel.TabIndex = 2;
            paperSizeLabel.Text = "纸张";
            // 
            // paperSizeSelect
            // 
            paperSizeSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            paperSizeSelect.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            paperSizeSelect.List = true;
            paperSizeSelect.Location = new System.Drawing.Point(89, 44);
            paperSizeSelect.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            paperSizeSelect.Name = "paperSizeSelect";
            paperSizeSelect.PlaceholderText = "请选择纸张";
            paperSizeSelect.Size = new System.Drawing.Size(296, 34);
            paperSizeSelect.TabIndex = 2;
            // 
            // marginTopLabel
            // 
            marginTopLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            marginTopLabel.Location = new System.Drawing.Point(39, 84);
            marginTopLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginTopLabel.Name = "marginTopLabel";
            marginTopLabel.Size = new System.Drawing.Size(54, 25);
            marginTopLabel.TabIndex = 2;
            marginTopLabel.Text = "上边距";
            // 
            // marginTopInput
            // 
            marginTopInput.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            marginTopInput.Location = new System.Drawing.Point(89, 79);
            marginTopInput.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginTopInput.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            marginTopInput.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            marginTopInput.Name = "marginTopInput";
            marginTopInput.Size = new System.Drawing.Size(73, 34);
            marginTopInput.TabIndex = 2;
            marginTopInput.Text = "0";
            // 
            // marginTopUnitLabel
            // 
            marginTopUnitLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            marginTopUnitLabel.Location = new System.Drawing.Point(160, 84);
            marginTopUnitLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginTopUnitLabel.Name = "marginTopUnitLabel";
            marginTopUnitLabel.Size = new System.Drawing.Size(45, 25);
            marginTopUnitLabel.TabIndex = 2;
            marginTopUnitLabel.Text = "mm";
            // 
            // marginBottomUnitLabel
            // 
            marginBottomUnitLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            marginBottomUnitLabel.Location = new System.Drawing.Point(347, 84);
            marginBottomUnitLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginBottomUnitLabel.Name = "marginBottomUnitLabel";
            marginBottomUnitLabel.Size = new System.Drawing.Size(37, 25);
            marginBottomUnitLabel.TabIndex = 2;
            marginBottomUnitLabel.Text = "mm";
            // 
            // marginBottomInput
            // 
            marginBottomInput.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            marginBottomInput.Location = new System.Drawing.Point(275, 79);
            marginBottomInput.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginBottomInput.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            marginBottomInput.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            marginBottomInput.Name = "marginBottomInput";
            marginBottomInput.Size = new System.Drawing.Size(73, 34);
            marginBottomInput.TabIndex = 2;
            marginBottomInput.Text = "0";
            // 
            // marginBottomLabel
            // 
            marginBottomLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            marginBottomLabel.Location = new System.Drawing.Point(228, 84);
            marginBottomLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginBottomLabel.Name = "marginBottomLabel";
            marginBottomLabel.Size = new System.Drawing.Size(47, 25);
            marginBottomLabel.TabIndex = 2;
            marginBottomLabel.Text = "下边距";
            // 
            // marginRightUnitLabel
            // 
            marginRightUnitLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            marginRightUnitLabel.Location = new System.Drawing.Point(347, 121);
            marginRightUnitLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginRightUnitLabel.Name = "marginRightUnitLabel";
            marginRightUnitLabel.Size = new System.Drawing.Size(37, 25);
            marginRightUnitLabel.TabIndex = 2;
            marginRightUnitLabel.Text = "mm";
            // 
            // marginRightInput
            // 
            marginRightInput.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            marginRightInput.Location = new System.Drawing.Point(274, 116);
            marginRightInput.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginRightInput.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            marginRightInput.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            marginRightInput.Name = "marginRightInput";
            marginRightInput.Size = new System.Drawing.Size(73, 34);
            marginRightInput.TabIndex = 2;
            marginRightInput.Text = "0";
            // 
            // marginRightLabel
            // 
            marginRightLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            marginRightLabel.Location = new System.Drawing.Point(228, 121);
            marginRightLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginRightLabel.Name = "marginRightLabel";
            marginRightLabel.Size = new System.Drawing.Size(51, 25);
            marginRightLabel.TabIndex = 2;
            marginRightLabel.Text = "右边距";
            // 
            // marginLeftUnitLabel
            // 
            marginLeftUnitLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            marginLeftUnitLabel.Location = new System.Drawing.Point(160, 121);
            marginLeftUnitLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginLeftUnitLabel.Name = "marginLeftUnitLabel";
            marginLeftUnitLabel.Size = new System.Drawing.Size(45, 25);
            marginLeftUnitLabel.TabIndex = 2;
            marginLeftUnitLabel.Text = "mm";
            // 
            // marginLeftInput
            // 
            marginLeftInput.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            marginLeftInput.Location = new System.Drawing.Point(89, 116);
            marginLeftInput.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginLeftInput.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            marginLeftInput.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            marginLeftInput.Name = "marginLeftInput";
            marginLeftInput.Size = new System.Drawing.Size(73, 34);
            marginLeftInput.TabIndex = 2;
            marginLeftInput.Text = "0";
            // 
            // marginLeftLabel
            // 
            marginLeftLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            marginLeftLabel.Location = new System.Drawing.Point(39, 120);
            marginLeftLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            marginLeftLabel.Name = "marginLeftLabel";
            marginLeftLabel.Size = new System.Drawing.Size(54, 25);
            marginLeftLabel.TabIndex = 2;
            marginLeftLabel.Text = "左边距";
            marginLeftLabel.Click += marginLeftLabel_Click;
            // 
            // scaleModeSelect
            // 
            scaleModeSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            scaleModeSelect.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            scaleModeSelect.List = true;
            scaleModeSelect.Location = new System.Drawing.Point(89, 152);
            scaleModeSelect.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            scaleModeSelect.Name = "scaleModeSelect";
            scaleModeSelect.PlaceholderText = "请选择缩放模式";
            scaleModeSelect.Size = new System.Drawing.Size(296, 34);
            scaleModeSelect.TabIndex = 2;
            // 
            // scaleModeLabel
            // 
            scaleModeLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            scaleModeLabel.Location = new System.Drawing.Point(24, 156);
            scaleModeLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            scaleModeLabel.Name = "scaleModeLabel";
            scaleModeLabel.Size = new System.Drawing.Size(65, 25);
            scaleModeLabel.TabIndex = 2;
            scaleModeLabel.Text = "缩放模式";
            // 
            // dpiInput
            // 
            dpiInput.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            dpiInput.Location = new System.Drawing.Point(89, 188);
            dpiInput.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            dpiInput.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            dpiInput.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            dpiInput.Name = "dpiInput";
            dpiInput.Size = new System.Drawing.Size(295, 34);
            dpiInput.TabIndex = 2;
            dpiInput.Text = "0";
            // 
            // dpiLabel
            // 
            dpiLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            dpiLabel.Location = new System.Drawing.Point(58, 193);
            dpiLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            dpiLabel.Name = "dpiLabel";
            dpiLabel.Size = new System.Drawing.Size(33, 25);
            dpiLabel.TabIndex = 2;
            dpiLabel.Text = "DPI";
            // 
            // printerNameInputLabel
            // 
            printerNameInputLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            printerNameInputLabel.Location = new System.Drawing.Point(100, 13);
            printerNameInputLabel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            printerNameInputLabel.Name = "printerNameInputLabel";
            printerNameInputLabel.Size = new System.Drawing.Size(284, 25);
            printerNameInputLabel.TabIndex = 3;
            printerNameInputLabel.Text = "打印机名称";
            // 
            // PrinterSettingControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(printerNameInputLabel);
            Controls.Add(dpiInput);
            Controls.Add(dpiLabel);
            Controls.Add(scaleModeSelect);
            Controls.Add(scaleModeLabel);
            Controls.Add(marginRightUnitLabel);
            Controls.Add(marginRightInput);
            Controls.Add(marginRightLabel);
            Controls.Add(marginLeftUnitLabel);
            Controls.Add(marginLeftInput);
            Controls.Add(marginLeftLabel);
            Controls.Add(marginBottomUnitLabel);
            Controls.Add(marginBottomInput);
            Controls.Add(marginBottomLabel);
            Controls.Add(marginTopUnitLabel);
            Controls.Add(marginTopInput);
            Controls.Add(marginTopLabel);
            Controls.Add(paperSizeSelect);
            Controls.Add(paperSizeLabel);
            Controls.Add(printerNameLabel);
            Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            Name = "PrinterSettingControl";
            Size = new System.Drawing.Size(411, 235);
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Label printerNameLabel;
        private AntdUI.Label paperSizeLabel;
        private AntdUI.Select paperSizeSelect;
        private AntdUI.Label marginTopLabel;
        private AntdUI.InputNumber marginTopInput;
        private AntdUI.Label marginTopUnitLabel;
        private AntdUI.Label marginBottomUnitLabel;
        private AntdUI.InputNumber marginBottomInput;
        private AntdUI.Label marginBottomLabel;
        private AntdUI.Label marginRightUnitLabel;
        private AntdUI.InputNumber marginRightInput;
        private AntdUI.Label marginRightLabel;
        private AntdUI.Label marginLeftUnitLabel;
        private AntdUI.InputNumber marginLeftInput;
        private AntdUI.Label marginLeftLabel;
        private AntdUI.Select scaleModeSelect;
        private AntdUI.Label scaleModeLabel;
        private AntdUI.InputNumber dpiInput;
        private AntdUI.Label dpiLabel;
        private AntdUI.Label printerNameInputLabel;
    }
}
