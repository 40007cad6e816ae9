using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // Tab 3 (files) of the running program: the CSV files on the card, copied to the USB stick.
    [Collection("Program")]
    public class FileTabTests
    {
        readonly ProgramFixture P;

        public FileTabTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        [Fact]
        public void ACheckedCsvIsListedAndCopiedToTheUsbStick()
        {
            string Name = "20000101000000" + CONST.CSV_EXTENSION;
            File.WriteAllText(CONST.CSV_DIR_NAME1 + "\\" + Name, "No.\r\n");
            bool Stick = Directory.Exists(@"\Hard Disk");
            Directory.CreateDirectory(@"\Hard Disk");
            try
            {
                P.ClickTabKey(TAB_KIND_Enum.FILE);
                P.Click("pictureBox820");
                ListView List = (ListView)P.Ctl("listView800");
                P.Ui(() => List.Items.Cast<ListViewItem>().Single(i => i.Text == Name).Checked = true);

                P.ClickAnswering("pictureBox804", 1);

                Assert.Equal("No.\r\n", File.ReadAllText(@"\Hard Disk\" + Name));
                Assert.True(File.Exists(CONST.CSV_DIR_NAME1 + "\\" + Name));
            }
            finally
            {
                File.Delete(CONST.CSV_DIR_NAME1 + "\\" + Name);
                File.Delete(@"\Hard Disk\" + Name);
                if (!Stick) Directory.Delete(@"\Hard Disk");
            }
        }
    }
}
