/*
 * Runs the main window view model against the settings file that CampaignFolder writes, covering
 * start-up, the action list, favourite IPs and when Run tests may run. Every test reads or deletes
 * the same settings path beside the exe, so parallel runs are turned off for the whole assembly.
 * Without that, one test's Dispose could delete another test's settings while it is still being
 * read.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AutomaticTestsGui.Tests
{
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using JaldeMex.Automation.SoMachineBasic.AutomaticTestsGui.ViewModel;
    using Xunit;

    public class MainWindowViewModelTests
    {
        [Fact]
        public void StartReadsTheSettingsAndBuildsOneActionOverTheProjectFolders()
        {
            // Only some folders hold project files. A holds .smbp, Sub holds .XPR and C holds
            // .Twd, in mixed case. D holds only a .txt file, and top.smbe is a file, not a folder.
            using (new CampaignFolder("A/one.smbp", "A/Sub/two.XPR", "B/C/three.Twd", "D/readme.txt", "top.smbe"))
            {
                var mainWindowViewModel = new MainWindowViewModel();

                // " Level 1 " is trimmed and the empty Level is dropped, so two of the three
                // entries remain; References goes the same way.
                Assert.Equal(new[] { "Level 1", "Level 2" }, mainWindowViewModel.FunctionalLevels);
                Assert.Equal(new[] { "CPU-TEST-1", "CPU-TEST-2" }, mainWindowViewModel.References);
                Assert.Equal(new[] { "127.0.0.5" }, mainWindowViewModel.FavoriteIps);

                var action = Assert.Single(mainWindowViewModel.ActionViewModels);
                Assert.Equal("New action", action.ActionName);
                var roots = action.InputDirectoryViewModels.OrderBy(d => d.Name).ToList();
                // D is expected to be missing because it holds no project file, while B is kept
                // because its subfolder C holds one.
                Assert.Equal(new[] { "A", "B" }, roots.Select(d => d.Name));
                var sub = Assert.Single(roots[0].SubDirectories);
                Assert.Equal("Sub", sub.Name);
                Assert.Empty(sub.SubDirectories);
                Assert.Equal("C", Assert.Single(roots[1].SubDirectories).Name);
            }
        }

        [Fact]
        public void StartWithoutSettingsStillGivesOneEmptyAction()
        {
            // No CampaignFolder is used here. The file is deleted in case an earlier test left it,
            // and File.Delete does not throw when it is already gone.
            File.Delete(CampaignFolder.SettingsPath);

            var mainWindowViewModel = new MainWindowViewModel();

            Assert.Empty(mainWindowViewModel.References);
            Assert.Empty(Assert.Single(mainWindowViewModel.ActionViewModels).InputDirectoryViewModels);
        }

        [Fact]
        public void ActionsAreAddedRemovedAndResetByANewCampaign()
        {
            using (new CampaignFolder("A/one.smbp"))
            {
                var mainWindowViewModel = new MainWindowViewModel();
                var first = mainWindowViewModel.ActionViewModels[0];

                mainWindowViewModel.AddNewActionCommand.Execute(null);
                Assert.Equal(2, mainWindowViewModel.ActionViewModels.Count);

                // Removing the first action leaves only the one that was added, checked by
                // reference.
                first.RemoveActionCommand.Execute(null);
                var second = Assert.Single(mainWindowViewModel.ActionViewModels);
                Assert.NotSame(first, second);

                mainWindowViewModel.AddNewActionCommand.Execute(null);
                // A new campaign is expected to replace both actions with one fresh action, whose
                // tree again holds the single folder A.
                mainWindowViewModel.StartNewCampaignCommand.Execute(null);
                var fresh = Assert.Single(mainWindowViewModel.ActionViewModels);
                Assert.NotSame(second, fresh);
                Assert.Single(fresh.InputDirectoryViewModels);
            }
        }

        [Fact]
        public void FavoriteIpsAreAddedAndDeletedInTheListAndTheSettingsFile()
        {
            using (new CampaignFolder())
            {
                var mainWindowViewModel = new MainWindowViewModel();
                var add = mainWindowViewModel.AddIpToFavoritesCommand;
                var delete = mainWindowViewModel.DeleteIpFromFavoritesCommand;

                Assert.False(add.CanExecute(null));
                Assert.False(add.CanExecute("0.0.0.0"));
                Assert.False(add.CanExecute("127.0.0.5"));
                Assert.True(add.CanExecute("127.0.0.6"));

                // The new address goes at the end of the list, and the settings file on disk is
                // rewritten to match.
                add.Execute("127.0.0.6");
                Assert.Equal(new[] { "127.0.0.5", "127.0.0.6" }, mainWindowViewModel.FavoriteIps);
                Assert.Equal(new[] { "127.0.0.5", "127.0.0.6" }, IpsInSettingsFile());

                Assert.True(delete.CanExecute("127.0.0.5"));
                delete.Execute("127.0.0.5");
                Assert.Equal(new[] { "127.0.0.6" }, mainWindowViewModel.FavoriteIps);
                Assert.Equal(new[] { "127.0.0.6" }, IpsInSettingsFile());
                // Once deleted, the address can't be deleted again, and a null parameter is
                // refused too.
                Assert.False(delete.CanExecute("127.0.0.5"));
                Assert.False(delete.CanExecute(null));
            }
        }

        [Fact]
        public void RunTestsIsEnabledOnlyWhenThereAreActionsWithoutErrors()
        {
            using (new CampaignFolder("A/one.smbp"))
            {
                var mainWindowViewModel = new MainWindowViewModel();
                var action = mainWindowViewModel.ActionViewModels[0];

                // The error messages are joined with no separator. The name is missing from this
                // list because a new action is called "New action".
                Assert.Equal("Cpu is emptyManagementLevel is emptyNo input directory", action.Error);
                Assert.False(mainWindowViewModel.RunTestsCommand.CanExecute(null));
                action.ActionName = string.Empty;
                // The indexer gives the message for one property; an empty name makes it report
                // "Action name is empty".
                Assert.Equal("Action name is empty", action["ActionName"]);

                action.ActionName = "Download";
                action.CpuReference = mainWindowViewModel.References[0];
                action.ManagementLevel = "auto";
                action.InputDirectoryViewModels[0].IsIncluded = true;
                Assert.Equal(string.Empty, action.Error);
                Assert.True(mainWindowViewModel.RunTestsCommand.CanExecute(null));

                mainWindowViewModel.AddNewActionCommand.Execute(null);
                // A new action with errors of its own blocks Run tests, even though the first
                // action is valid.
                Assert.False(mainWindowViewModel.RunTestsCommand.CanExecute(null));

                mainWindowViewModel.ActionViewModels[1].RemoveActionCommand.Execute(null);
                action.RemoveActionCommand.Execute(null);
                // With both actions removed the list is empty, and Run tests stays disabled.
                Assert.False(mainWindowViewModel.RunTestsCommand.CanExecute(null));
            }
        }

        /// <summary>
        /// Reads the favourite IPs straight from the settings file, to check what was saved and not
        /// just what the view model holds.
        /// </summary>
        private static string[] IpsInSettingsFile()
        {
            return XDocument.Load(CampaignFolder.SettingsPath).Root.Element("FavoriteIps").Elements().Select(e => e.Value).ToArray();
        }
    }
}
