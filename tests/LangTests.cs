/*
 * Runs the same language tests against LocalizeUtils.LangUtils and PatchUtility.LangUtils through
 * the Twins member data, with the helpers picking the class by name. Each case sets lng.dat
 * through Env.WithLng, which restores English afterwards. InCulture can also swap the thread
 * culture, so the file and the culture can each be checked as the source of the language.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Language choice, dictionary and list on LocalizeUtils.LangUtils and on its twin
    /// PatchUtility.LangUtils.
    /// </summary>
    public class LangTests
    {
        public static IEnumerable<object[]> Twins()
        {
            yield return new object[] { "LocalizeUtils" };
            yield return new object[] { "PatchUtility" };
        }

        private static string CurrentLng(string twin)
        {
            return twin == "LocalizeUtils" ? LocalizeUtils.LangUtils.GetCurrentLng() : PatchUtility.LangUtils.GetCurrentLng();
        }

        private static Dictionary<string, string> Dict(string twin)
        {
            return twin == "LocalizeUtils" ? LocalizeUtils.LangUtils.GetDict() : PatchUtility.LangUtils.GetDict();
        }

        private static void InCulture(string culture, Action action)
        {
            // Restoring the previous culture in finally keeps a failing assertion from leaking the
            // culture into later tests.
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = old; }
        }

        [Theory]
        [MemberData(nameof(Twins))]
        public void CurrentLanguageComesFromLngDatElseFromTheCulture(string twin)
        {
            // The file's content is lower-cased, and an empty file gives zh-cn even under an
            // English culture. With no file the culture decides: Chinese cultures map to zh-cn and
            // others to en-us.
            Env.WithLng("EN-US", () => Assert.Equal("en-us", CurrentLng(twin)));
            Env.WithLng("", () => InCulture("en-GB", () => Assert.Equal("zh-cn", CurrentLng(twin))));
            Env.WithLng(null, () =>
            {
                InCulture("zh-TW", () => Assert.Equal("zh-cn", CurrentLng(twin)));
                InCulture("en-GB", () => Assert.Equal("en-us", CurrentLng(twin)));
            });
        }

        [Theory]
        [MemberData(nameof(Twins))]
        public void DictionaryOnlyForAnOtherLanguageWithAPack(string twin)
        {
            // A dictionary keyed by the Chinese text exists only for a non-Chinese language with a
            // pack. en-us has one and zh-tw and fr-fr do not; with no file, a German culture falls
            // to the English pack.
            Env.WithLng("en-us", () => Assert.Equal("Cancel", Dict(twin)["取消"]));
            Env.WithLng("zh-tw", () => Assert.Null(Dict(twin)));
            Env.WithLng("fr-fr", () => Assert.Null(Dict(twin)));
            Env.WithLng(null, () =>
            {
                InCulture("de-DE", () => Assert.Equal("Backup", Dict(twin)["数据库备份"]));
                InCulture("zh-CN", () => Assert.Null(Dict(twin)));
            });
        }

        [Fact]
        public void LanguageListComesFromListDat()
        {
            Assert.Equal("English", LocalizeUtils.LangUtils.GetLngList()["en-us"]);
            Assert.Equal("English", PatchUtility.LangUtils.GetLngList()["en-us"]);
        }
    }
}
