using System;
using System.Windows.Forms;
using CommonLibrary;

namespace BraviRex
{
    /// <summary>
    /// Main-класс программы
    /// </summary>
    static class Program
    {

        public static bool ShowR = true;

        /// <summary>
        /// Входная точка программы
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Only an exact "-edt" as the first argument clears ShowR; other arguments are
            // ignored.
            if (args != null && args.Length > 0 && args[0] == "-edt")  ShowR = false;
            
            // These calls must run before any window is created, including the first-run language
            // form.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
                       
            // Settings are loaded before anything reads them. The chosen language is later passed
            // to IniFile.SetPath.
            new Settings().Load();
            if (Settings.settings.IsFirstStart)
            {
                LangForm Lang = new LangForm("http://www.vendor.example", "FileRescue FAT", Utils.GetVersionLang(), true, "FileRescueFAT.chm");
                Lang.ShowThis();
                Settings.settings.Language = Lang.SelectedLanguage;
                // The flag is cleared and saved at once so the language prompt appears only on the
                // first start.
                Settings.settings.IsFirstStart = false;
                Settings.settings.Save();
            }

            // Инициализация объекта для работы с файлом настроек
            IniFile.SetPath(Settings.settings.Language);
            
            // Загрузка списка типов файлов
            KnownFileTypes.LoadFromRegistry();
            
            // Установка переводов
            Translator.LoadTranslationFromFile();

            // Сохранение настройков
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            // Вызвать обработчик фатальной ошибки
            new CommonLibrary.FatalError("FileRescue FAT");

            // Запуск программы
            if (FatalError.fatalerror == false) Application.Run(new frmMain());
        }

        /// <summary>
        /// Событие закрытия программы
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            Settings.settings.Save();

            // Сохранение списка типов файлов
            KnownFileTypes.SaveToRegistry();
        }

        
    }
}
