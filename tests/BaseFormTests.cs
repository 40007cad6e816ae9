/*
 * Checks through the shared program fixture that BaseForm's load stage counter has reached 2 and
 * that the main window is visible with ten tab pages.
 */
using Xunit;

namespace MultiChAnemo1.Tests
{
    [Collection("Program")]
    public class BaseFormTests
    {
        readonly ProgramFixture P;

        public BaseFormTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        [Fact]
        public void MainWindowOpensWithItsTabPagesAndLoadRunsToTheEnd()
        {
            Assert.Equal(2, BaseForm.FormLoadCompleted);
            Assert.True(P.Ui(() => P.Form.Visible));
            Assert.Equal(10, P.Ui(() => P.Form.tabControl1.TabPages.Count));
        }
    }
}
