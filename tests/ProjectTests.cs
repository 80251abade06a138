using System.IO;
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
        public void SavedProjectOpensAgainUnderItsFileName()
        {
            string path = Path.Combine(Path.GetTempPath(), "skif-test-empty.skbp");
            using (var project = new Project())
            {
                Assert.True(project.New());
                Assert.True(project.Save(path));
                Assert.True(project.Close());
                Assert.False(project.IsOpen);

                project.Open(path);
                Assert.True(project.IsOpen);
                Assert.Equal("skif-test-empty.skbp", project.ProjectName);
                Assert.Equal(Path.GetDirectoryName(path), project.ProjectLocation);
                Assert.True(project.Close());
            }
        }

        [Fact]
        public void OpeningAMissingFileLeavesTheProjectClosed()
        {
            using (var project = new Project())
            {
                project.Open(Path.Combine(Path.GetTempPath(), "skif-test-missing.skbp"));
                Assert.False(project.IsOpen);
            }
        }
    }
}
