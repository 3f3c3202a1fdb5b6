/*
 * Hosts the tray-resident main window together with the local WebSocket print server, which runs
 * for the window's lifetime. The constructor starts the server first and exits the process if it
 * cannot. It then builds the designer controls, which the version title, tray menu and print panel
 * all depend on. A user close only hides the window to the tray; any other close reason stops the
 * server and releases the tray icon.
 */
using AntdUI;
using ObtaNo.Hubs;
using ObtaNo.Services;
using ObtaNo.Services.Interface;
using Serilog;
using WebSocketSharp.Server;

namespace ObtaNo
{
    public partial class MainForm : Window
    {
        private WebSocketServer _wsserver;
        /// <summary>
        /// The server listens on this fixed port and path, so clients must connect to this exact
        /// endpoint.
        /// </summary>
        private const int Port = 51826;
        private const string ServicePath = "/print";
        private readonly IPrintService printService;
        private readonly IConfigService configService;

        public MainForm(IPrintService _printService, IConfigService _configService)
        {
            try
            {
                Log.Information("开始初始化窗体");
                printService = _printService;
                configService = _configService;
                // Starting the server before InitializeComponent means a port conflict ends the
                // process with exit code 1 before any window is built.
                if (!InitializeWebSocketServer())
                {
                    Environment.Exit(1);
                    return;
                }
                // This must precede the next three calls, which use the titlebar, trayIcon and
                // contentPanel created here.
                InitializeComponent();
                DisplayVersion();
                InitializeTrayMenu();
                InitData();
                Log.Information("主窗体初始化完毕");
            }
            catch (Exception ex)
            {
                Log.Fatal(ex, "主窗体初始化异常");
                Environment.Exit(1);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        private bool InitializeWebSocketServer()
        {
            try
            {
                Log.Information("开始启动WS服务");
                // Bound to the loopback address, so only connections from the same machine are
                // accepted.
                _wsserver = new WebSocketServer(System.Net.IPAddress.Loopback, Port);
                // These static assignments must happen before any session opens, because every
                // handler instance created per connection reads these properties.
                PrintWebSocketHandler._printService = printService;
                PrintWebSocketHandler._configService = configService;
                _wsserver.AddWebSocketService<PrintWebSocketHandler>(ServicePath, () =>
                {
                    // A fresh handler is created per session. Its origin validator requires an
                    // exact string match against the listed origins, so a differing scheme, port
                    // or trailing slash is rejected.
                    return new PrintWebSocketHandler
                    {
                        OriginValidator = origin => new[] { "http://localhost", "http://192.168.1.10", "https://www.zaldedex.com", "https://www.partner-erp.example", "https://www.bejson.com", }.Contains(origin)
                    };
                });
                _wsserver.Start();
                Log.Information("WS服务启动成功");
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"服务启动失败，请重试\n异常原因：{ex.Message}", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Fatal(ex, "WS服务启动异常");
                return false;
            }
        }

        private void MainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close, such as the title button or Alt+F4, is turned into hiding. The
            // tray menu's exit goes through Application.Exit and reaches the else branch.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // 取消关闭操作
                e.Cancel = true;
                // 将窗口隐藏到托盘
                MinimizeToTray();
            }
            else
            {
                try
                {
                    // Errors while stopping the server or disposing the icon are ignored so the
                    // form still closes.
                    _wsserver?.Stop();
                    trayIcon.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        private void RestoreFromTray()
        {
            // 恢复窗口
            Show();
            // Show alone does not undo a minimized state, so the state is reset and the window is
            // brought to the front.
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void MinimizeToTray()
        {
            // 隐藏窗口
            Hide();
            // 显示托盘提示
            trayIcon.ShowBalloonTip(3000, "无忧易售打印程序已最小化", "双击托盘图标或鼠标右键打开可恢复窗口", ToolTipIcon.None);
        }

        private void TrayIconDoubleClick(object sender, EventArgs e)
        {
            RestoreFromTray();
        }

        private void InitializeTrayMenu()
        {
            // 创建右键菜单
            var contextMenu = new System.Windows.Forms.ContextMenuStrip();
            var openItem = new ToolStripMenuItem("打开");
            openItem.Click += (s, e) => RestoreFromTray();
            var exitItem = new ToolStripMenuItem("退出");
            exitItem.Click += (s, e) => Application.Exit();

            contextMenu.Items.Add(openItem);
            contextMenu.Items.Add(exitItem);

            trayIcon.ContextMenuStrip = contextMenu;
        }

        private void DisplayVersion()
        {
            string version = Application.ProductVersion;
            titlebar.Text = $"无忧易售打印 V{version}";
        }

        private void InitData()
        {
            Config.ShowInWindow = true;
            // The panel receives this window as the owner for its messages and dialogs, along with
            // the same service instances the WebSocket handlers use.
            var printControl = new PrintControl(this, printService, configService)
            {
                Dock = DockStyle.Fill
            };
            contentPanel.Controls.Add(printControl);
        }
    }
}
