/*
 * Gives each test a fresh base directory of empty files, plus a settings file that points at it.
 * The settings file sits in a Resources folder beside the running exe, so every instance shares
 * the one static SettingsPath. Dispose removes both, so a later test that builds no folder starts
 * without settings.
 */
namespace AutomaticTestsGui.Tests
{
    using System;
    using System.IO;

    /// <summary>
    /// A base directory of its own holding the given files, and the settings file that
    /// MainWindowViewModel reads beside the test exe, pointing at that directory.
    /// </summary>
    public sealed class CampaignFolder : IDisposable
    {
        /// <summary>
        /// Application.ExecutablePath is the test host's exe, so this is the fixed place beside it
        /// where the settings are read.
        /// </summary>
        public static readonly string SettingsPath = Path.Combine(
            Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "Resources", "settings.xml");

        public CampaignFolder(params string[] files)
        {
            // A GUID in "N" form (32 hex digits, no dashes) keeps each test's folder apart from
            // those of earlier runs.
            BaseDirectory = Path.Combine(Path.GetTempPath(), "AutomaticTestsGui.Tests", Guid.NewGuid().ToString("N"));
            foreach (var file in files)
            {
                var path = Path.Combine(BaseDirectory, file);
                // A name like "A/X/one.smbp" needs A/X made first; for "top.smbe" the parent is
                // BaseDirectory itself.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, string.Empty);
            }

            // This is still needed when no files are given, as with new CampaignFolder(), so the
            // settings never name a missing directory.
            Directory.CreateDirectory(BaseDirectory);
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
            // The padded " Level 1 ", the empty Level and Reference, and the trailing space in
            // "CPU-TEST-2 " are there on purpose, for the tests that expect trimmed lists with the
            // blanks dropped.
            File.WriteAllText(SettingsPath,
                "<TestGuiParameter>" +
                "<AutomaticTestsExe>AutomaticTestsProgram.exe</AutomaticTestsExe>" +
                "<BaseDirectory>" + BaseDirectory + "</BaseDirectory>" +
                "<OutputDirectory>Output</OutputDirectory>" +
                "<Culture>en-GB</Culture>" +
                "<FunctionalLevels><Level> Level 1 </Level><Level></Level><Level>Level 2</Level></FunctionalLevels>" +
                "<References><Reference>CPU-TEST-1</Reference><Reference /><Reference>CPU-TEST-2 </Reference></References>" +
                "<FavoriteIps><Ip>127.0.0.5</Ip></FavoriteIps>" +
                "</TestGuiParameter>");
        }

        public string BaseDirectory { get; private set; }

        public void Dispose()
        {
            Directory.Delete(BaseDirectory, true);
            File.Delete(SettingsPath);
        }
    }
}
