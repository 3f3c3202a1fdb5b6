using AntdUI;

namespace ObtaNo
{
    partial class MainForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PageHeader titlebar;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private AntdUI.Panel contentPanel;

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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            titlebar = new PageHeader();
            trayIcon = new NotifyIcon(components);
            contentPanel = new AntdUI.Panel();
            SuspendLayout();
            // 
            // titlebar
            // 
            titlebar.DividerShow = true;
            titlebar.Dock = DockStyle.Top;
            titlebar.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            titlebar.Location = new Point(0, 0);
            titlebar.MaximizeBox = false;
            titlebar.Name = "titlebar";
            titlebar.ShowButton = true;
            titlebar.ShowIcon = true;
            titlebar.Size = new Size(800, 40);
            titlebar.SubText = "";
            titlebar.TabIndex = 0;
            titlebar.Text = "无忧易售打印";
            // 
            // trayIcon
            // 
            trayIcon.Icon =  (System.Drawing.Icon)resources.GetObject("trayIcon.Icon");
            trayIcon.Text = "无忧易售打印";
            trayIcon.Visible = true;
            trayIcon.DoubleClick += TrayIconDoubleClick;
            // 
            // contentPanel
            // 
            contentPanel.Back = Color.Transparent;
            contentPanel.Location = new Point(0, 40);
            contentPanel.Name = "contentPanel";
            contentPanel.Radius = 0;
            contentPanel.Size = new Size(800, 410);
            contentPanel.TabIndex = 4;
            contentPanel.Text = "contentPanel";
            // 
            // Form
            // 
            BackColor = Color.White;
            ClientSize = new Size(800, 450);
            ControlBox = false;
            Controls.Add(contentPanel);
            Controls.Add(titlebar);
            Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            ForeColor = Color.Black;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "无忧易售打印";
            FormClosing += MainFormClosing;
            ResumeLayout(false);
        }

        #endregion
    }
}
