/*
 * Keeps the app's printer configuration and merges it with the printers installed now. The
 * configuration is stored as encrypted JSON in Data/config.secure beside the executable.
 * LoadConfig reads and decrypts the file, picks a default printer if none is set, and adds a
 * setting for each new printer through IPrintService. It then swaps the result in under lockObj.
 * SaveConfig writes the file and reloads, so the same defaults are applied to what was saved;
 * a failure to write throws to the caller.
 */
using System.IO;
using System.Text.Json;
using ObtaNo.Models;
using ObtaNo.Services.Interface;
using ObtaNo.Utilities;

namespace ObtaNo.Services
{
    public class ConfigService : IConfigService
    {
        private readonly string configPath;

        private readonly IPrintService printService;
        private readonly object lockObj = new();
        private AppConfig config = new();

        private readonly JsonSerializerOptions _jsonOptions = new()
        {
            WriteIndented = true
        };


        public ConfigService(IPrintService _printService)
        {
            printService = _printService;
            var basePath = AppContext.BaseDirectory;
            configPath = Path.Combine(basePath, "Data", "config.secure");
            LoadConfig();
        }

        public void LoadConfig()
        {

            var cfg = new AppConfig();
            // A missing file, a decryption failure or bad JSON all fall back to an empty AppConfig
            // instead of throwing.
            try
            {
                if (File.Exists(configPath))
                {
                    var encrypted = File.ReadAllText(configPath);
                    var json = DataProtectorHelper.Decrypt(encrypted);
                    cfg = JsonSerializer.Deserialize<AppConfig>(json) ?? new AppConfig();
                }
            }
            catch (Exception)
            {
                cfg = new AppConfig();
            }

            var printers = printService.GetAvailablePrinters();

            if (string.IsNullOrWhiteSpace(cfg.DefaultPrinter))
            {
                var newPrinter = printService.DefaultPrinter;
                if (string.IsNullOrWhiteSpace(newPrinter) && printers.Count > 0)
                {
                    newPrinter = printers[0];
                }

                // A candidate with no readable default paper is rejected. The loop then keeps
                // overwriting newPrinter, so it ends on the last usable printer in sorted order,
                // or empty if there is none.
                if (printService.GetDefaultPaperSize(newPrinter) == null)
                {
                    newPrinter = string.Empty;
                    foreach (var printer in printers)
                    {
                        if (printService.GetDefaultPaperSize(printer) == null) continue;
                        newPrinter = printer;
                    }
                }
                cfg.DefaultPrinter = newPrinter;
            }


            foreach (var item in printers)
            {
                // Matching is by exact name, and settings for printers that are no longer
                // installed are kept.
                if (!cfg.PrinterSettingList.Exists(x => x.PrinterName == item))
                {
                    var setting = new ErpPrinterSetting()
                    {
                        PrinterName = item,
                        PaperSize = printService.GetDefaultPaperSize(item),
                        DPI = 300
                    };
                    if (setting.PaperSize == null) continue;
                    cfg.PrinterSettingList.Add(setting);
                }
            }


            lock (lockObj)
            {
                config = cfg;
            }
        }

        public AppConfig GetAppConfig()
        {
            lock (lockObj)
            {
                // Only the wrapper is new: PrinterSettingList is the same list the service holds,
                // so edits to it or to its entries change the live config.
                return new AppConfig
                {
                    DefaultPrinter = config.DefaultPrinter,
                    PrinterSettingList = config.PrinterSettingList
                };
            }
        }

        public void SaveConfig(AppConfig config)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(configPath)!);
            var jsonString = JsonSerializer.Serialize(config, _jsonOptions);
            var encrypted = DataProtectorHelper.Encrypt(jsonString);
            File.WriteAllText(configPath, encrypted); // 覆盖保存

            // Reloading reapplies the default-printer choice and per-printer defaults. An
            // exception in these steps reaches the caller, so a failed save is not taken as saved.
            LoadConfig();
        }
    }
}
