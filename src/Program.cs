/*
 * Starts the application: sets up daily rolling file logs, refuses to run a second copy, builds a
 * dependency injection container and runs the main window resolved from it. Any exception escaping
 * startup or the message loop is logged as fatal. The log is flushed in a finally block before
 * Main returns.
 */
using ObtaNo.Services;
using ObtaNo.Services.Interface;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using System.Diagnostics;

namespace ObtaNo
{
    internal static class Program
    {
        public static IServiceProvider ServiceProvider { get; private set; }
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 配置 Serilog
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .WriteTo.File(
                    path: "logs/app-.log", // "-" 后面会自动添加日期
                    rollingInterval: RollingInterval.Day, // 按天拆分
                    rollOnFileSizeLimit: false, // 不按文件大小拆分
                    fileSizeLimitBytes: 1073741824, // 1GB 文件大小限制
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}", // 日志模板
                    shared: false, // 不允许多进程共享文件
                    retainedFileCountLimit: 7 //保留最近7天
                 ).CreateLogger();
            try
            {
                Log.Information("开始初始化应用");
                //判断应用程序是否已经运行
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    // Reached when more than one process has this process's name, so any other
                    // process sharing the name also counts as a running copy.
                    Log.Information("应用程序已经在运行中，退出");
                    MessageBox.Show("应用程序已经在运行中", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // This must run before any form is created.
                ApplicationConfiguration.Initialize();
                // 配置依赖注入容器
                var services = new ServiceCollection();
                ConfigureServices(services);
                // MainForm is resolved from this container so its constructor receives the
                // registered print and config services.
                ServiceProvider = services.BuildServiceProvider();
                // 启动应用
                var mainForm = ServiceProvider.GetRequiredService<MainForm>();
                Application.Run(mainForm);
            }
            catch (Exception ex)
            {
                Log.Fatal(ex, "应用程序因未处理的异常而终止");
            }
            finally
            {
                // Without this flush, buffered entries from the last moments of the run could be
                // lost.
                Log.CloseAndFlush(); //程序退出前刷新日志
            }
        }
        private static void ConfigureServices(IServiceCollection services)
        {
            // 注册服务
            services.AddSingleton<IPrintService, PrintService>(); // 注册打印服务
            // Singletons: the window, the print panel and every WebSocket session share one
            // instance of each service.
            services.AddSingleton<IConfigService, ConfigService>(); // 注册配置服务
            // 添加其他服务
            services.AddSingleton<MainForm>(); // 主窗口
        }
    }
}
