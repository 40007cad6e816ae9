/*
 * Drives the file tab of the running program through the shared fixture. CSV files are written
 * straight into the card folder, checked in listView800, then copied, renamed, moved or deleted
 * with the tab's keys. The test then inspects the card folder and the \Hard Disk folder that plays
 * the USB stick.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // Tab 3 (files) of the running program: the CSV files on the card, copied, renamed, moved to the USB stick, deleted.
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
            // Stick records whether \Hard Disk existed beforehand, so the finally block removes
            // that folder only when this test created it.
            bool Stick = Directory.Exists(@"\Hard Disk");
            Directory.CreateDirectory(@"\Hard Disk");
            try
            {
                P.ClickTabKey(TAB_KIND_Enum.FILE);
                P.Click("pictureBox820");
                ListView List = (ListView)P.Ctl("listView800");
                // The checked items are the files the next key acts on.
                P.Ui(() => List.Items.Cast<ListViewItem>().Single(i => i.Text == Name).Checked = true);

                // Answering 1 confirms the copy prompt.
                P.ClickAnswering("pictureBox804", 1);

                Assert.Equal("No.\r\n", File.ReadAllText(@"\Hard Disk\" + Name));
                // Copying leaves the card's file where it was.
                Assert.True(File.Exists(CONST.CSV_DIR_NAME1 + "\\" + Name));
            }
            finally
            {
                File.Delete(CONST.CSV_DIR_NAME1 + "\\" + Name);
                File.Delete(@"\Hard Disk\" + Name);
                if (!Stick) Directory.Delete(@"\Hard Disk");
            }
        }

        [Fact]
        public void CheckedCsvFilesAreRenamedMovedToTheUsbStickAndDeleted()
        {
            string Card = CONST.CSV_DIR_NAME1 + "\\", A = "20000101000001.CSV", B = "20000101000002.CSV";
            File.WriteAllText(Card + A, "A");
            File.WriteAllText(Card + B, "B");
            bool Stick = Directory.Exists(@"\Hard Disk");
            Directory.CreateDirectory(@"\Hard Disk");
            ListView List = (ListView)P.Ctl("listView800");
            // Check marks one item by its exact text on the UI thread; Single throws when that
            // name is missing or listed twice.
            System.Action<string> Check = Name => P.Ui(() => List.Items.Cast<ListViewItem>().Single(i => i.Text == Name).Checked = true);
            try
            {
                P.ClickTabKey(TAB_KIND_Enum.FILE);
                P.Click("pictureBox820");

                // Rename: the panel offers the name; an empty name leaves the file as it was, a name renames it
                Check(A);
                P.Click("pictureBox801");
                Assert.Equal("20000101000001", P.Ui(() => P.Ctl("textBox810").Text));
                P.Ui(() => P.Ctl("textBox810").Text = "");
                P.Click("pictureBox810");
                Assert.True(File.Exists(Card + A));
                P.Click("pictureBox801");
                P.Ui(() => P.Ctl("textBox810").Text = "RENAMED");
                P.Click("pictureBox810");
                Assert.False(File.Exists(Card + A));
                // The new name gets the CSV extension, so RENAMED is found as RENAMED.CSV with the
                // old content.
                Assert.Equal("A", File.ReadAllText(Card + "RENAMED.CSV"));

                Check("RENAMED.CSV");
                // The renamed file is checked by its new name and moved: it ends up on the stick
                // and leaves the card.
                P.ClickAnswering("pictureBox803", 1);
                Assert.Equal("A", File.ReadAllText(@"\Hard Disk\RENAMED.CSV"));
                Assert.False(File.Exists(Card + "RENAMED.CSV"));

                Check(B);
                P.ClickAnswering("pictureBox802", 1);
                Assert.False(File.Exists(Card + B));
                // After the delete, the list shows neither the deleted nor the moved file.
                Assert.Empty(P.Ui(() => List.Items.Cast<ListViewItem>().Where(i => i.Text == B || i.Text == "RENAMED.CSV").ToArray()));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this cleanup works whichever
                // step the test reached.
                Array.ForEach(new[] { Card + A, Card + B, Card + "RENAMED.CSV", @"\Hard Disk\RENAMED.CSV" }, File.Delete);
                if (!Stick) Directory.Delete(@"\Hard Disk");
            }
        }
    }
}
