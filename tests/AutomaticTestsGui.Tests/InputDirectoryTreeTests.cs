/*
 * Checks how the include and KO ticks of the input directory tree move through it. A tick on a
 * parent passes down to every child, and a tick on a child marks its parent as included. A
 * reopened action rebuilt from the saved paths should show the same ticks again.
 */
namespace AutomaticTestsGui.Tests
{
    using System.IO;
    using System.Linq;
    using JaldeMex.Automation.SoMachineBasic.AutomaticTestsGui.ViewModel;
    using Xunit;

    public class InputDirectoryTreeTests
    {
        [Fact]
        public void TicksPassDownAndUpAndAreRestoredFromTheirPaths()
        {
            using (var folder = new CampaignFolder("A/X/one.smbp", "A/Y/two.smbp", "B/three.smbp"))
            {
                var action = new ActionViewModel(folder.BaseDirectory);
                var a = action.InputDirectoryViewModels.Single(d => d.Name == "A");
                var x = a.SubDirectories.Single(d => d.Name == "X");
                var y = a.SubDirectories.Single(d => d.Name == "Y");

                // Setting both flags on A is expected to copy them onto X and Y.
                a.IsIncluded = true;
                a.KoFlag = true;
                Assert.True(x.IsIncluded && y.IsIncluded && x.KoFlag && y.KoFlag);

                a.IsIncluded = false;
                // Clearing only X's KO flag leaves Y's KO flag true, which is why the saved input
                // below is still KO.
                x.KoFlag = false;
                Assert.False(x.IsIncluded || y.IsIncluded);

                // Ticking only Y should mark A as included, but the tick must not spread back down
                // to X.
                y.IsIncluded = true;
                Assert.True(a.IsIncluded);
                Assert.False(x.IsIncluded);

                // Only Y is ticked, so the tree gives a single input with the path relative to the
                // base directory, "A/Y" joined with the platform separator, and Y's KO flag.
                var inputs = action.InputDirectoryViewModels.SelectMany(d => d.ToPath()).ToList();
                var input = Assert.Single(inputs);
                Assert.Equal(Path.Combine("A", "Y"), input.Path);
                Assert.True(input.KoFlag);

                // The path is made absolute before reloading, because that is how the reopened
                // action receives its saved inputs.
                input.Path = Path.Combine(folder.BaseDirectory, input.Path);
                var reopened = new ActionViewModel(folder.BaseDirectory);
                reopened.LoadInputsDirectories(inputs);
                var reopenedA = reopened.InputDirectoryViewModels.Single(d => d.Name == "A");
                var reopenedY = reopenedA.SubDirectories.Single(d => d.Name == "Y");
                // A comes back included because its child Y is included, and Y keeps its KO flag.
                // X and B stay unticked.
                Assert.True(reopenedA.IsIncluded && reopenedY.IsIncluded && reopenedY.KoFlag);
                Assert.False(reopenedA.SubDirectories.Single(d => d.Name == "X").IsIncluded);
                Assert.False(reopened.InputDirectoryViewModels.Single(d => d.Name == "B").IsIncluded);
            }
        }
    }
}
