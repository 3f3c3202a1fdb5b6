using AntdUI;

namespace ObtaNo
{
    partial class PrintControl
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
            printerSelectLabel = new AntdUI.Label();
            printerSelect = new AntdUI.Select();
            modifyConfigButton = new AntdUI.Button();
            printerSettingTitleLabel = new AntdUI.Label();
            printerSettingLabel = new AntdUI.Label();
            SuspendLayout();
            // 
            // printerSelectLabel
            // 
            printerSelectLabel.Font = new Font("Microsoft YaHei UI", 12F);
            printerSelectLabel.Location = new Point(48, 24);
            printerSelectLabel.Margin = new Padding(2, 3, 2, 3);
            printerSelectLabel.Name = "printerSelectLabel";
            printerSelectLabel.Size = new Size(113, 25);
            printerSelectLabel.TabIndex = 0;
            printerSelectLabel.Text = "当前使用打印机";
            // 
            // printerSelect
            // 
            printerSelect.Cursor = Cursors.Hand;
            printerSelect.Font = new Font("Microsoft YaHei UI", 11F);
            printerSelect.List = true;
            printerSelect.Location = new Point(165, 16);
            printerSelect.Margin = new Padding(2, 3, 2, 3);
            printerSelect.Name = "printerSelect";
            printerSelect.PlaceholderText = "请选择打印机";
            printerSelect.Size = new Size(459, 40);
            printerSelect.TabIndex = 7;
            printerSelect.SelectedValueChanged += PrinterSelectedValueChanged;
            // 
            // modifyConfigButton
            // 
            modifyConfigButton.Font = new Font("Microsoft YaHei UI", 10F);
            modifyConfigButton.Location = new Point(637, 16);
            modifyConfigButton.Margin = new Padding(2, 3, 2, 3);
            modifyConfigButton.Name = "modifyConfigButton";
            modifyConfigButton.Size = new Size(125, 40);
            modifyConfigButton.TabIndex = 9;
            modifyConfigButton.Text = "修改打印机配置";
            modifyConfigButton.Type = TTypeMini.Primary;
            modifyConfigButton.Click += ModifyConfigButtonClick;
            // 
            // printerSettingTitleLabel
            // 
            printerSettingTitleLabel.Font = new Font("Microsoft YaHei UI", 12F);
            printerSettingTitleLabel.Location = new Point(48, 74);
            printerSettingTitleLabel.Margin = new Padding(2, 3, 2, 3);
            printerSettingTitleLabel.Name = "printerSettingTitleLabel";
            printerSettingTitleLabel.Size = new Size(113, 25);
            printerSettingTitleLabel.TabIndex = 10;
            printerSettingTitleLabel.Text = "当前打印机配置";
            // 
            // printerSettingLabel
            // 
            printerSettingLabel.Font = new Font("Microsoft YaHei UI", 12F);
            printerSettingLabel.ForeColor = SystemColors.GrayText;
            printerSettingLabel.Location = new Point(174, 77);
            printerSettingLabel.Margin = new Padding(2, 3, 2, 3);
            printerSettingLabel.Name = "printerSettingLabel";
            printerSettingLabel.Size = new Size(450, 236);
            printerSettingLabel.TabIndex = 11;
            printerSettingLabel.Text = "暂无配置";
            printerSettingLabel.TextAlign = ContentAlignment.TopLeft;
            // 
            // PrintControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(printerSettingLabel);
            Controls.Add(printerSettingTitleLabel);
            Controls.Add(modifyConfigButton);
            Controls.Add(printerSelect);
            Controls.Add(printerSelectLabel);
            Margin = new Padding(2, 3, 2, 3);
            Name = "PrintControl";
            Size = new Size(800, 410);
            ResumeLayout(false);
        }

        #endregion

        private AntdUI.Label printerSelectLabel;
        private AntdUI.Select printerSelect;
        private AntdUI.Button modifyConfigButton;
        private AntdUI.Label printerSettingTitleLabel;
        private AntdUI.Label printerSettingLabel;
    }
}
