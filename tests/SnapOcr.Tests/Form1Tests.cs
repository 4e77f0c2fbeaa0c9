/*
 * xUnit tests that drive the main window as a user would: through menu items, the internal open,
 * save and OCR methods, and real dialogs answered by Dialogs.Answer. Tests share the registry
 * settings, Form1's static fields and the application's open forms, so parallel runs are switched
 * off. The constructor clears both the registry settings and the static fields before each test.
 * Print tests take the PrintDocument from the recorded PrintDialog and render it with
 * Dialogs.Pages.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SnapOcr.Tests {
    // What a user does, through the main window
    public class Form1Tests {

        public Form1Tests() {
            // Deletes the saved settings; the false argument avoids an exception when nothing was
            // saved yet.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Sample Vendor Co", false);     // each test starts afresh
            // The static fields outlive any single form, so they are reset as well.
            Form1.zoom = 100; Form1.wordwrap = 1; Form1.language = 0;
        }

        static Form1 Start() {
            Form1 form = new Form1();
            // Show raises Load, which restores settings through GetReg.
            form.Show();
            return form;
        }

        static void Choose(Form1 form, int language) {
            ((ToolStripMenuItem)form.languageToolStripMenuItem.DropDownItems[language]).PerformClick();
        }

        [Fact]
        public void SettingsComeBackAtNextStart() {
            using (Form1 form = Start()) {
                form.Location = new Point(40, 50);
                form.Size = new Size(500, 300);
                // CheckOnClick toggles the check, and CheckedChanged then turns word wrap off.
                form.wordWrapToolStripMenuItem.PerformClick();
                form.richTextBox1.ZoomFactor = 1.5f;
                Choose(form, 2);
                // Closing raises FormClosing, which writes the settings.
                form.Close();
            }
            Form1.zoom = 100; Form1.wordwrap = 1; Form1.language = 0;      // only the registry remembers
            using (Form1 form = Start()) {
                Assert.Equal(new Point(40, 50), form.Location);
                Assert.Equal(new Size(500, 300), form.Size);
                Assert.False(form.richTextBox1.WordWrap);
                Assert.False(form.wordWrapToolStripMenuItem.Checked);
                // The zoom is stored as 150 and restored as 150 / 100f, which gives exactly 1.5.
                Assert.Equal(1.5f, form.richTextBox1.ZoomFactor);
                Assert.Equal(2, Form1.language);
                // Index 2 is the third menu item, and only it is checked.
                Assert.Equal(new[] { false, false, true },
                    form.languageToolStripMenuItem.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            }
        }

        [Fact]
        public void OcrReadsTheImageInTheChosenLanguage() {
            using (Form1 form = Start()) {
                Choose(form, 0);
                form.OpenImage(Dialogs.TextImage("Hello brave world"));
                Assert.Equal("Hello brave world", form.richTextBox1.Text);
                Choose(form, 1);
                // Index 1 selects German, needed to read the umlaut and the sharp s.
                form.OpenImage(Dialogs.TextImage("Größe der Straße"));
                Assert.Equal("Größe der Straße", form.richTextBox1.Text);
            }
        }

        [Fact]
        public void ImageWithoutTextShowsErrorAndKeepsText() {
            using (Form1 form = Start()) {
                form.richTextBox1.Text = "kept";
                // A blank image makes OCR throw; Single asserts that exactly one dialog, the
                // message box, appeared.
                object shown = Dialogs.Answer(() => form.OpenImage(Dialogs.TextImage(""))).Single();
                Assert.StartsWith("OCR running error", (string)shown);
                // The text box keeps its text because the assignment after OCR is never reached.
                Assert.Equal("kept", form.richTextBox1.Text);
            }
        }

        [Fact]
        public void SavedTextIsEncodedAndOpensAgain() {
            string file = Path.GetTempFileName();
            using (Form1 form = Start()) {
                form.richTextBox1.Text = "Line one\nLine two";
                form.SaveText(file);
                // No plain "Line" may appear in the file, so the text must be written encoded;
                // OpenText has to decode it back.
                Assert.DoesNotContain("Line", File.ReadAllText(file));
                form.richTextBox1.Text = "";
                form.OpenText(file);
                Assert.Equal("Line one\nLine two", form.richTextBox1.Text);
            }
        }

        [Fact]
        public void SavingEmptyTextSavesNothing() {
            string file = Path.GetTempFileName();
            using (Form1 form = Start()) {
                form.richTextBox1.Text = "Saved before";
                form.SaveText(file);
                string before = File.ReadAllText(file);
                foreach (string text in new[] { "", "Größe" }) {       // empty, and a character Encode doesn't know
                    form.richTextBox1.Text = text;
                    // Each attempt shows the message box once and leaves the file exactly as
                    // before.
                    Assert.Equal(new object[] { "Nothing was saved." }, Dialogs.Answer(() => form.SaveText(file)));
                    Assert.Equal(before, File.ReadAllText(file));
                }
            }
        }

        [Fact]
        public void PrintTextGivesNumberedPages() {
            using (Form1 form = Start()) {
                // Fifty lines joined with CRLF need three pages.
                form.richTextBox1.Text = string.Join("\r\n", Enumerable.Range(1, 50).Select(i => "Line " + i));
                // The PrintDialog is answered with Cancel, but its Document is still taken from it
                // for rendering.
                PrintDialog dialog = (PrintDialog)Dialogs.Answer(() => form.printToolStripMenuItem.PerformClick()).Single();
                var pages = Dialogs.Pages(dialog.Document);
                Assert.Equal(3, pages.Count);               // 20 lines of 15 to a page
                // each page has its own number in the bottom right corner
                var numbers = pages.Select(p => string.Concat(
                    from x in Enumerable.Range(300, 100) from y in Enumerable.Range(340, 20)
                    select p.GetPixel(x, y).R < 128 ? '1' : '0')).ToList();
                Assert.All(numbers, n => Assert.Contains('1', n));
                // Three different strings show that each page carries a different number.
                Assert.Equal(3, numbers.Distinct().Count());
            }
        }

        [Fact]
        public void PrintImageDrawsTheOpenImage() {
            string file = Dialogs.TextImage("Print me");
            using (Form1 form = Start()) {
                // Print Image is disabled until an image has been opened.
                Assert.False(form.printImageToolStripMenuItem.Enabled);
                form.OpenImage(file);
                Assert.True(form.printImageToolStripMenuItem.Enabled);
                PrintDialog dialog = (PrintDialog)Dialogs.Answer(() => form.printImageToolStripMenuItem.PerformClick()).Single();
                Bitmap page = Dialogs.Pages(dialog.Document).Single();
                using (Bitmap image = new Bitmap(file)) {
                    // The image must appear at the page origin at its own size, checked on every
                    // third pixel of the top 400x120.
                    for (int x = 0; x < 400; x += 3)
                        for (int y = 0; y < 120; y += 3)
                            Assert.Equal(image.GetPixel(x, y), page.GetPixel(x, y));
                    // a Printer that printed text before prints the image alone
                    Printer printer = new Printer();
                    // This print is answered with Cancel; only the state it leaves in the Printer
                    // matters.
                    Dialogs.Answer(() => printer.Print(string.Join("\r\n", Enumerable.Repeat("Text", 50)), form.richTextBox1.Font, (SolidBrush)Brushes.Black));
                    dialog = (PrintDialog)Dialogs.Answer(() => printer.Print(image)).Single();
                    Assert.Single(Dialogs.Pages(dialog.Document));
                }
            }
        }

        [Fact]
        public void FontAndWordWrapChange() {
            using (Form1 form = Start()) {
                // The answer sets the dialog's font and returns OK, so the handler applies it.
                Dialogs.Answer(() => form.fontToolStripMenuItem.PerformClick(), dialog => {
                    ((FontDialog)dialog).Font = new Font(FontFamily.GenericSerif, 16f);
                    return DialogResult.OK;
                });
                Assert.Equal(FontFamily.GenericSerif.Name, form.richTextBox1.Font.Name);
                Assert.Equal(16f, form.richTextBox1.Font.Size);
                // Word wrap is on by default.
                Assert.True(form.richTextBox1.WordWrap);
                form.wordWrapToolStripMenuItem.PerformClick();
                Assert.False(form.richTextBox1.WordWrap);
                form.Close();
            }
            // the font is saved (Mono's Font.FromLogFont can't restore it)
            RegistryKey face = Registry.CurrentUser.OpenSubKey(@"Software\Sample Vendor Co\SnapOcr\Font\lfFaceName");
            // The face name is kept as the default value of its own subkey.
            Assert.Equal(FontFamily.GenericSerif.Name, face.GetValue(""));
        }
    }
}
