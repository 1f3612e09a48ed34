/*
 * Drives the backup-and-restore window through its real controls. Each test opens a fresh
 * FrmBackupDB, selects a tab, fills a path box and clicks a button, then checks three things: the
 * message-box texts, whether the window stayed open, and what ended up on disk. Before every test
 * the constructor resets the shared state to a database file holding "current" and an empty
 * scratch folder, so copies and restores can be checked by file content. Click and Browse hold the
 * common sequence of steps. Browse also answers the file dialog from a timer while the Browse
 * click is still running.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BackUpDB;
using Xunit;

namespace Tests
{
    public class BackUpDBTests
    {
        /// <summary>
        /// The database file the window backs up and restores; tests read its contents to see
        /// whether a backup copied it or a restore replaced it.
        /// </summary>
        private readonly string db = Path.Combine(Env.Dir, "garneren.db");
        /// <summary>
        /// Scratch folder for backup targets and restore sources, rebuilt empty by the constructor.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "backupdb-tests");

        /// <summary>
        /// xUnit builds a new instance for every test, so this setup runs before each one; deleting
        /// the folder first removes files such as old.db or an earlier backup target, which would
        /// otherwise trip the already-exists check.
        /// </summary>
        public BackUpDBTests()
        {
            Env.English();
            if (Directory.Exists(work)) Directory.Delete(work, true);
            Directory.CreateDirectory(work);
            // Resets the database to the known content "current", since one test deletes it and
            // another overwrites it by restoring.
            File.WriteAllText(db, "current");
        }

        /// <summary>
        /// Searches all nested controls by name and takes the first hit; a missing name throws
        /// IndexOutOfRangeException and a control of another type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Opens the window, puts path into the tab's text box, clicks the button and returns the
        /// message boxes it showed, each answered with OK; stillOpen tells whether the window
        /// stayed.
        /// </summary>
        private static string[] Click(string tab, string textBox, string button, string path, out bool stillOpen)
        {
            bool open = false;
            string[] texts = Ui.Answering(DialogResult.OK, () =>
            {
                FrmBackupDB f = new FrmBackupDB();
                f.Show();
                Find<TabControl>(f, "tabControlEx1").SelectedTab = Find<TabPage>(f, tab);
                Find<TextBox>(f, textBox).Text = path;
                Find<Button>(f, button).PerformClick();
                // Visible is read before Close because after Close it is false in every case; here
                // it is false only when the clicked button's handler already closed the window.
                open = f.Visible;
                f.Close();
            }).ToArray();
            // Copied to the out parameter outside the lambda, since C# does not let a lambda use
            // an out parameter directly.
            stillOpen = open;
            return texts;
        }

        /// <summary>
        /// Clicks a Browse button; in the file dialog it opens, reads the suggested name, types
        /// fileName when given and accepts. Returns the suggestion and the path the window took.
        /// </summary>
        private static string Browse(string tab, string button, string textBox, string fileName, out string suggested)
        {
            string path = null, name = null;
            Ui.Run(() =>
            {
                FrmBackupDB f = new FrmBackupDB();
                f.Show();
                Find<TabControl>(f, "tabControlEx1").SelectedTab = Find<TabPage>(f, tab);
                // A Windows Forms timer ticks on the UI thread even while the dialog runs its own
                // message loop, so every 200 ms it can look for the dialog and answer it.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // The dialog is taken to be any visible open form other than the window
                    // itself; while none is up the tick returns and the timer tries again.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != f && x.Visible);
                    if (dialog == null) return;
                    // Stopped before answering so a later tick cannot answer a second time.
                    timer.Stop();
                    // The exact-type check skips ComboBox subclasses in the dialog, and the last
                    // plain ComboBox is taken as the file-name box.
                    ComboBox nameBox = dialog.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox));
                    name = nameBox.Text;
                    if (fileName != null) nameBox.Text = fileName;
                    // Looking for either caption lets the same code accept the dialog opened from
                    // either tab.
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                };
                timer.Start();
                Find<Button>(f, button).PerformClick();
                // Read after PerformClick returns, so the box already holds the path the window
                // took from the accepted dialog.
                path = Find<TextBox>(f, textBox).Text;
                f.Close();
            });
            suggested = name;
            return path;
        }

        [Fact]
        public void BrowseSuggestsATimestampedNameAndPicksABackup()
        {
            string suggested;
            // With fileName null the suggested name is accepted unchanged.
            string path = Browse("tpBackup", "btnSelectBackupPath", "txtBackupPath", null, out suggested);
            // The suggestion is fourteen digits followed by the database's own file name.
            Assert.Matches(@"^\d{14}garneren\.db$", suggested);
            Assert.Equal(suggested, Path.GetFileName(path));
            string backup = Path.Combine(work, "picked.db");
            File.WriteAllText(backup, "backup");
            // On the Restore tab, a full path typed into the dialog comes back unchanged in
            // txtRestorePath.
            Assert.Equal(backup, Browse("tpRestore", "btnRestoreBackupPath", "txtRestorePath", backup, out suggested));
        }

        [Fact]
        public void BackupCopiesTheDatabaseAndCloses()
        {
            string target = Path.Combine(work, "20261218120000garneren.db");
            bool open;
            string[] texts = Click("tpBackup", "txtBackupPath", "btnBackupExecute", target, out open);
            // Exactly one message box, naming the target, and the copy holds the database's
            // content "current".
            Assert.Equal(new[] { "Backed up to: " + target }, texts);
            Assert.Equal("current", File.ReadAllText(target));
            Assert.False(open);
        }

        [Fact]
        public void BackupRefusesMissingDatabaseMissingPathAndExistingTarget()
        {
            string target = Path.Combine(work, "old.db");
            File.WriteAllText(target, "old");
            bool open;
            // An existing target is refused and left with its old content.
            Assert.Equal(new[] { "The file already exists, please choose another" }, Click("tpBackup", "txtBackupPath", "btnBackupExecute", target, out open));
            Assert.Equal("old", File.ReadAllText(target));
            Assert.Equal(new[] { "Please choose where to save the backup" }, Click("tpBackup", "txtBackupPath", "btnBackupExecute", "", out open));
            File.Delete(db);
            // With the database gone the backup is refused and no target file is created.
            Assert.Equal(new[] { "The database file was not found" }, Click("tpBackup", "txtBackupPath", "btnBackupExecute", Path.Combine(work, "new.db"), out open));
            Assert.False(File.Exists(Path.Combine(work, "new.db")));
            // open comes from the last call: a refused backup leaves the window open.
            Assert.True(open);
        }

        [Fact]
        public void RestoreConfirmsThenReplacesTheDatabase()
        {
            string backup = Path.Combine(work, "backup.db");
            File.WriteAllText(backup, "from backup");
            bool open;
            string[] texts = Click("tpRestore", "txtRestorePath", "btnRestoreExecute", backup, out open);
            // The confirmation is answered with OK, so the restore goes ahead and a second box
            // reports success.
            Assert.Equal(new[] { "Restore now? This overwrites the current database!", "The database was restored" }, texts);
            Assert.Equal("from backup", File.ReadAllText(db));
        }

        [Fact]
        public void RestoreRefusesMissingPathAndMissingFileAndKeepsTheDatabaseWhenTheCopyFails()
        {
            bool open;
            Assert.Equal(new[] { "Please choose the database backup" }, Click("tpRestore", "txtRestorePath", "btnRestoreExecute", "", out open));
            Assert.Equal(new[] { "The backup file does not exist" }, Click("tpRestore", "txtRestorePath", "btnRestoreExecute", Path.Combine(work, "none.db"), out open));
            Assert.Equal("current", File.ReadAllText(db));
            string locked = Path.Combine(work, "locked.db");
            File.WriteAllText(locked, "from backup");
            // FileShare.None keeps the window from opening the backup while this stream is held,
            // so the restore copy fails.
            using (new FileStream(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                string[] texts = Click("tpRestore", "txtRestorePath", "btnRestoreExecute", locked, out open);
                // texts[0] is the confirmation, so the error text arrives in the second box.
                Assert.StartsWith("Error while restoring the database: ", texts[1]);
            }
            // The failed copy leaves the database's old content in place.
            Assert.Equal("current", File.ReadAllText(db));
        }

        [Fact]
        public void CancelOnEitherTabCloses()
        {
            bool open;
            // Cancel closes the window even with an empty path, which both execute buttons refuse.
            Click("tpBackup", "txtBackupPath", "btnBackupCancel", "", out open);
            Assert.False(open);
            Click("tpRestore", "txtRestorePath", "btnRestoreCancel", "", out open);
            Assert.False(open);
        }

        [Fact]
        public void CaptionsComeOutInEnglish()
        {
            Ui.Run(() =>
            {
                FrmBackupDB form = new FrmBackupDB();
                form.Show();
                Assert.Equal("Database Backup and Restore", form.Text);
                Assert.Equal("Backup", Find<TabPage>(form, "tpBackup").Text);
                Assert.Equal("Browse...", Find<Button>(form, "btnRestoreBackupPath").Text);
                Assert.Equal("Make sure your backup is the latest one", Find<Label>(form, "labelEx2").Text);
                form.Close();
            });
        }
    }
}
