/*
 * Keeps a single AppConfig, which holds one draftAddress string, as JSON in config.json under the
 * user's roaming application-data folder. The static constructor fixes the folder and file path
 * and creates the folder before SaveConfig or LoadConfig can run, so both methods share that path.
 * Errors in either method are written to the console instead of thrown. A missing or unreadable
 * file makes LoadConfig return a fresh AppConfig whose draftAddress is empty.
 */
using System;
using System.IO;
using Newtonsoft.Json;
namespace jianyingHelper.Helper
{
    public static  class AppConfigManager
    {
        private static readonly string AppDataFolder;
        private static readonly string ConfigFilePath;

        static AppConfigManager()
        {
            AppDataFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "JinyingHelper",
                "JinyingHelper"
            );
            if (!Directory.Exists(AppDataFolder))
            {
                Directory.CreateDirectory(AppDataFolder);
            }

            ConfigFilePath = Path.Combine(AppDataFolder, "config.json");
        }

        public static void SaveConfig(AppConfig config)
        {
            try
            {
                string json = JsonConvert.SerializeObject(config);
                File.WriteAllText(ConfigFilePath, json);
            }
            catch (Exception ex)
            {
                Console.WriteLine("保存配置失败: " + ex.Message);
            }
        }

        public static AppConfig LoadConfig()
        {
            if (!File.Exists(ConfigFilePath))
            {
                return new AppConfig(); // 如果配置文件不存在，返回默认配置
            }

            try
            {
                string json = File.ReadAllText(ConfigFilePath);
                // A file holding only the JSON literal null makes this return null instead of a
                // default AppConfig.
                return JsonConvert.DeserializeObject<AppConfig>(json);
            }
            catch (Exception ex)
            {
                Console.WriteLine("加载配置失败: " + ex.Message);
                return new AppConfig(); // 返回默认配置
            }
        }
    }

    // 配置类
    public class AppConfig
    {
        public string draftAddress { get; set; } = "";
    }
}
