using System;
using System.Globalization;
using Xunit;

namespace MultiChAnemo1.Tests
{
    /// <summary>
    /// J14: the language chosen on tab 4 shows after the restart. The handheld's OS makes its MUI language
    /// (HKCU\MUI\CurLang) the UI culture of the program, and the program's texts come from that culture's resources.
    /// </summary>
    public class LanguageTests
    {
        /// <summary>The program's UI culture from its start on, as the domain's data "Culture" names it.</summary>
        static void StartInCulture()
        {
            // Set before any text is read, so this domain's resources come from that culture.
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo((string)AppDomain.CurrentDomain.GetData("Culture"));
        }

        /// <summary>The text of the key of tab 4 as the main window draws it (TabGUI_InitEach, CONST.TAB_KIND_STRING).</summary>
        static void TabKeyText()
        {
            // DoCallBack takes static methods, so the culture comes in and the text goes out
            // through the domain's data.
            AppDomain.CurrentDomain.SetData("Text", CONST.TAB_KIND_STRING[(int)TAB_KIND_Enum.KANKYOU_SETTEI]);
        }

        [Theory]
        [InlineData("en-US", "System Setup")]
        [InlineData("zh-CN", "系统设置")]
        [InlineData("ja-JP", "環境設定")]
        public void TheTabKeysShowTheTextsOfTheUiCulture(string Culture, string Text)
        {
            // Its own domain: the program's texts are fixed at its start, as on the handheld after the reboot
            AppDomain Restarted = AppDomain.CreateDomain(Culture, null, AppDomain.CurrentDomain.SetupInformation);
            Restarted.SetData("Culture", Culture);
            Restarted.DoCallBack(StartInCulture);
            Restarted.DoCallBack(TabKeyText);
            Assert.Equal(Text, Restarted.GetData("Text"));
            AppDomain.Unload(Restarted);
        }
    }
}
