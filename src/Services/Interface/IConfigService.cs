/*
 * Loads, returns and saves the app's printer configuration.
 */
using ObtaNo.Models;

namespace ObtaNo.Services.Interface
{
    public interface IConfigService
    {
        void LoadConfig();
        AppConfig GetAppConfig();
        void SaveConfig(AppConfig config);
    }
}
