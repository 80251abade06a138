/*
 * Takes a Project through new, save, close and open again with four interfaces of different kinds,
 * and checks that the reopened project rebuilds them from the file alone. Both the project and
 * these checks share LirFramework.Current, so Close must empty it before Open refills it. The
 * Framework collection keeps these tests from running in parallel with others that use the same
 * framework.
 */
using System.IO;
using System.Windows.Forms;
using OBLEMEX.Framework;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Skif;
using Xunit;

namespace OBLEMEX.Tests
{
    /// <summary>
    /// The project file jobs of the main program: new, save, close and open again.
    /// </summary>
    [Collection("Framework")]
    public class ProjectTests
    {
        [Fact]
        public void SavedProjectOpensAgainWithItsInterfacesAndEncoders()
        {
            string path = Path.Combine(Path.GetTempPath(), "skif-test-pci.skbp");
            using (var project = new Project())
            {
                Assert.True(project.New());
                // The lir940p board gets an encoder at address 1 with discontinuity 0.5, which is
                // read back after reopening.
                project.CreateInterface("type=lir940p;address=0").CreateEncoder("discontinuity=0.5;address=1;type=Linear");
                project.CreateInterface("type=lir917;address=0").CreateEncoder("discontinuity=1;type=Angular");
                project.CreateInterface("type=lir530;port=COM14").CreateEncoder("discontinuity=1;address=2;type=Linear");
                project.CreateInterface("type=lir915;port=COM16;baud_rate=19200;protocol=BCD").CreateEncoder("address=5;discontinuity=1;type=Linear;data_capacity=0");
                var list = (ListView)project.Controls.Find("lstInterfaces", true)[0];
                var bar = (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar)project.Controls.Find("projectBar", true)[0];
                _ = list.Handle; // a list without a handle raises no selection events
                list.Items[0].Selected = true;
                Assert.True(bar.Groups["Tasks"].Items["RemoveDevice"].Visible);
                Assert.True(project.Save(path));
                Assert.True(project.Close());
                Assert.False(project.IsOpen);
                Assert.False(bar.Groups["Tasks"].Items["RemoveDevice"].Visible);
                // With the framework empty after Close, every interface found below can only have
                // come from the saved file.
                Assert.Empty(LirFramework.Current);

                project.Open(path);
                Assert.True(project.IsOpen);
                Assert.Equal("skif-test-pci.skbp", project.ProjectName);
                Assert.Equal(Path.GetDirectoryName(path), project.ProjectLocation);
                // Find takes the interface type and a number: the board address for lir940p and
                // lir917, the COM port number for the serial ones, so COM14 is found as 14.
                IInterface board = LirFramework.Current.Find("lir940p", 0);
                Assert.Equal(0.5, board[1].Discontinuity);
                // The lir917 encoder was created without an address and is looked up at index 0.
                Assert.Equal(EncoderType.Angular, LirFramework.Current.Find("lir917", 0)[0].EncoderType);
                Assert.NotNull(LirFramework.Current.Find("lir530", 14)[2]);
                Assert.NotNull(LirFramework.Current.Find("lir915", 16)[5]);
                // While the lir940p board at address 0 is open, PCI address 0 stays locked, and
                // closing the project releases it.
                Assert.True(SystemResources.IsPCILocked(0));
                Assert.True(project.Close());
                Assert.False(SystemResources.IsPCILocked(0));
            }
        }

        [Fact]
        public void OpeningAMissingFileLeavesTheProjectClosed()
        {
            using (var project = new Project())
            {
                // Open is called outside Assert.Throws, so a missing file must not raise an
                // exception here.
                project.Open(Path.Combine(Path.GetTempPath(), "skif-test-missing.skbp"));
                Assert.False(project.IsOpen);
            }
        }
    }
}
