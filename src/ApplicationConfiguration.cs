/*
 * Enables visual styles and GDI text drawing for controls; Initialize must run before the first
 * window is created.
 */
namespace ObtaNo
{
    /// <summary>
    /// 应用程序启动配置（net48 不会自动生成此类）
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
