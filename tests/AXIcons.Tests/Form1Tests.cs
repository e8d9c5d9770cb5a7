/*
 * Drives Form1 through its named controls against a throwaway Mono registry, checking what it
 * lists, shows and writes under HKEY_CLASSES_ROOT. The static constructor points the registry at a
 * new temp folder once, and each test instance then empties ClassesRoot, so every test starts with
 * nothing installed. A test seeds file types with Install, then Open creates the form with the
 * program's own executable as icon source, and results are read back through Row, Find and
 * DefaultIconOf. CloseMessages wraps any step that may pop up a message box, so the modal box does
 * not block the test. Parallel runs are turned off because all tests share one registry and
 * Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AXIcons.Tests
{
    /// <summary>
    /// Runs the jobs on Form1 as the program creates it, on a registry of Mono's in a fresh folder.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// The executable that defines Form1; its icon groups hold the bundled icons, so
        /// "exePath,N" names the icon FileIcon value N.
        /// </summary>
        private static readonly string exePath = typeof(Form1).Assembly.Location;
        private Form1 form;

        static Form1Tests()
        {
            // Mono reads this before its first registry call, so the tests never touch the
            // machine's own registry.
            string registry = Path.Combine(Path.GetTempPath(), "axicons-tests-" + Guid.NewGuid().ToString("N"));
            // The Guid makes the folder unique per run, so no registry data is left over from an
            // earlier run.
            Directory.CreateDirectory(registry);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this wipe runs before every test.
        /// </summary>
        public Form1Tests()
        {
            foreach (string name in Registry.ClassesRoot.GetSubKeyNames())
            {
                Registry.ClassesRoot.DeleteSubKeyTree(name);
            }
        }

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
        }

        /// <summary>
        /// Mirrors a registered type: the extension's default value names the type key, whose
        /// default value is the description. A null defaultIcon leaves the type without a
        /// DefaultIcon key, which the failure tests rely on.
        /// </summary>
        private static void Install(string extension, string mime, string description, string defaultIcon)
        {
            Registry.ClassesRoot.CreateSubKey(extension).SetValue("", mime);
            RegistryKey mimeKey = Registry.ClassesRoot.CreateSubKey(mime);
            mimeKey.SetValue("", description);
            if (defaultIcon != null)
                mimeKey.CreateSubKey("DefaultIcon").SetValue("", defaultIcon);
        }

        /// <summary>
        /// Null when the type has no DefaultIcon key.
        /// </summary>
        private static string DefaultIconOf(string mime)
        {
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(mime + "\\DefaultIcon");
            return key == null ? null : (string)key.GetValue("");
        }

        /// <summary>
        /// iconPath is set before Show, so the form loads its icon list from this test's
        /// executable. DoEvents runs the queued window messages before the test goes on.
        /// </summary>
        private void Open()
        {
            form = new Form1();
            form.iconPath = exePath;
            form.Show();
            Application.DoEvents();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; index 0 throws when no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private ListViewItem Row(string extension)
        {
            return Find<ListView>("lstFileTypes").FindItemWithText(extension);
        }

        private void Select(string extension)
        {
            Row(extension).Selected = true;
            // Lets the list's selection-change handlers run before the test checks the controls.
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action and closes each message box it opens, returning their texts.
        /// </summary>
        private List<string> CloseMessages(Action action)
        {
            List<string> messages = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while the modal
            // message box runs its own message loop inside action.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The open forms are copied first, because closing one changes
                // Application.OpenForms during the loop. Every open form except the main one is
                // taken for a message box.
                foreach (Form open in new List<Form>(Application.OpenForms.OfType<Form>()))
                {
                    if (open == form)
                        continue;
                    // The box's text is read from Mono's private field; if that field is absent,
                    // only the caption is recorded, as "caption: ".
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    messages.Add(open.Text + ": " + (text == null ? "" : (string)text.GetValue(open)));
                    open.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped in finally, so a failing action cannot leave the timer closing forms in
                // later tests.
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        [Fact]
        public void Start_ListsFileTypesFromRegistryAndBundledIcons()
        {
            Install(".ald", "Axapta.ALDFile", "Label data", exePath + ",1");
            Open();

            ListView types = Find<ListView>("lstFileTypes");
            // Rows are listed for all known types, not only installed ones. An installed type is
            // checked, keeps its normal color and shows its registered description and type name.
            Assert.Equal(27, types.Items.Count);
            ListViewItem ald = Row(".ald");
            Assert.True(ald.Checked);
            Assert.Equal("Label data", ald.SubItems[1].Text);
            Assert.Equal("Axapta.ALDFile", ald.SubItems[2].Text);
            Assert.NotEqual(Color.LightGray, ald.ForeColor);

            // A type that is not installed is unchecked and grayed. Its hint tells whether this
            // program (.alc) or the product's setup (.udb) installs it.
            ListViewItem alc = Row(".alc");
            Assert.False(alc.Checked);
            Assert.Equal(Color.LightGray, alc.ForeColor);
            Assert.Equal("ALC File", alc.SubItems[1].Text);
            Assert.Equal("File type not installed, use button to install", alc.SubItems[2].Text);
            Assert.Equal("File type not installed, use Dynamics AX setup to install", Row(".udb").SubItems[2].Text);

            Assert.StartsWith("Version ", Find<Label>("lblVersion").Text);
            ListView icons = Find<ListView>("lstNewIcon");
            // One entry per bundled icon, numbered from 1 like the FileIcon values, so the 14
            // entries run from "Icon 1" to "Icon 14".
            Assert.Equal(14, icons.Items.Count);
            Assert.Equal("Icon 1", icons.Items[0].Text);
            Assert.Equal("Icon 14", icons.Items[13].Text);
            Assert.Equal(14, icons.LargeImageList.Images.Count);
        }

        [Fact]
        public void SelectFileType_ShowsCurrentIconAndPreselectsDefault()
        {
            Install(".ald", "Axapta.ALDFile", "Label data", exePath + ",3");
            // A path with a comma in it, and an index that is not a number.
            string commaExe = Path.Combine(Path.GetTempPath(), "axicons,tests-" + Guid.NewGuid().ToString("N"), "AXIcons.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(commaExe));
            File.Copy(exePath, commaExe);
            Install(".aod", "Axapta.AODFile", "Object data", commaExe + ",2");
            Install(".xpo", "Axapta.XPOFile", "Export file", exePath + ",abc");
            Open();

            Select(".ald");
            Assert.Equal("File Icon - .ald", Find<GroupBox>("grpIcon").Text);
            Assert.Equal(exePath + ",3", Find<TextBox>("txtIconCur").Text);
            Assert.NotNull(Find<PictureBox>("picCurrentIcon").Image);
            // The preselected icon is the type's default (LabelD, value 1, list index 0), not its
            // current icon 3.
            Assert.Equal((int)FileIcon.LabelD - 1, Find<ListView>("lstNewIcon").SelectedIndices[0]);
            Assert.False(Find<Button>("btnInstallFileType").Enabled);
            Assert.True(Find<Button>("btnIconApply").Enabled);

            // Not installed but installable: the install button comes on and the type's own
            // default icon is selected.
            Select(".alc");
            Assert.Null(Find<PictureBox>("picCurrentIcon").Image);
            Assert.Equal("", Find<TextBox>("txtIconCur").Text);
            Assert.True(Find<Button>("btnInstallFileType").Enabled);
            // LabelC is 2, so list index 1 is selected.
            Assert.Equal((int)FileIcon.LabelC - 1, Find<ListView>("lstNewIcon").SelectedIndices[0]);

            // Clearing the selection turns the install button off again.
            Row(".alc").Selected = false;
            Application.DoEvents();
            Assert.False(Find<Button>("btnInstallFileType").Enabled);

            // Left to the suite's setup.
            Select(".udb");
            // .udb cannot be installed from here, so the button stays off even though it is not
            // installed.
            Assert.False(Find<Button>("btnInstallFileType").Enabled);

            Select(".aod");
            // The folder name holds a comma, yet the full path and index 2 are kept and the icon
            // loads, so only the comma before the index separates them.
            Assert.Equal(commaExe + ",2", Find<TextBox>("txtIconCur").Text);
            Assert.NotNull(Find<PictureBox>("picCurrentIcon").Image);
            Select(".xpo");
            // A non-numeric index is shown and loaded as icon 0.
            Assert.Equal(exePath + ",0", Find<TextBox>("txtIconCur").Text);
            Assert.NotNull(Find<PictureBox>("picCurrentIcon").Image);
        }

        [Fact]
        public void SelectFileType_IconThatCannotBeLoaded_ShowsMessage()
        {
            Install(".ald", "Axapta.ALDFile", "Label data", "/nonexistent/icons.dll,2");
            Install(".aod", "Axapta.AODFile", "Object data", exePath + ",99");
            Open();

            List<string> messages = CloseMessages(delegate { Select(".ald"); });
            Assert.Single(messages);
            // The message names the path and index as read from the registry.
            Assert.EndsWith(": Could not load icon /nonexistent/icons.dll, icon no. 2", messages[0]);
            Assert.Null(Find<PictureBox>("picCurrentIcon").Image);

            // An icon number past the file's icon groups.
            messages = CloseMessages(delegate { Select(".aod"); });
            Assert.Single(messages);
            // Index 99 is past the executable's 14 icon groups, so loading fails with one message
            // and no picture.
            Assert.Null(Find<PictureBox>("picCurrentIcon").Image);
        }

        [Fact]
        public void PickNewIcon_ShowsPathAndEnablesApplyOnlyWithBothSelected()
        {
            Open();
            ListView icons = Find<ListView>("lstNewIcon");

            icons.Items[4].Selected = true;
            // List index 4 maps to icon 5, since the icons are numbered from 1.
            Assert.Equal(exePath + ",5", Find<TextBox>("txtIconPath").Text);
            // Apply needs both a new icon and a file type to be selected.
            Assert.False(Find<Button>("btnIconApply").Enabled);

            Select(".ald");
            icons.Items[6].Selected = true;
            Assert.Equal(exePath + ",7", Find<TextBox>("txtIconPath").Text);
            Assert.True(Find<Button>("btnIconApply").Enabled);
        }

        [Fact]
        public void ApplyNewIcon_WritesDefaultIconAndReloadsPreview()
        {
            Install(".ald", "Axapta.ALDFile", "Label data", exePath + ",1");
            Open();
            Select(".ald");
            Find<ListView>("lstNewIcon").Items[6].Selected = true;

            Assert.Empty(CloseMessages(delegate { Find<Button>("btnIconApply").PerformClick(); }));
            // The new value replaces the type's DefaultIcon, and the current-icon box and picture
            // are then reloaded from it.
            Assert.Equal(exePath + ",7", DefaultIconOf("Axapta.ALDFile"));
            Assert.Equal(exePath + ",7", Find<TextBox>("txtIconCur").Text);
            Assert.NotNull(Find<PictureBox>("picCurrentIcon").Image);
        }

        [Fact]
        public void ApplyNewIcon_TypeWithoutDefaultIcon_ShowsMessage()
        {
            Install(".xpo", "Axapta.XPOFile", "Export file", null);
            Open();
            Select(".xpo");

            List<string> messages = CloseMessages(delegate { Find<Button>("btnIconApply").PerformClick(); });
            Assert.Single(messages);
            Assert.StartsWith("Apply new icon: The new icon could not be applied.", messages[0]);
            // Apply does not create a missing DefaultIcon key; it reports the failure instead.
            Assert.Null(DefaultIconOf("Axapta.XPOFile"));
        }

        [Fact]
        public void ApplyProposal_SetsDefaultIconOfCheckedRowsAndCounts()
        {
            Install(".ald", "Axapta.ALDFile", "Label data", exePath + ",9");
            Install(".asg", "Axapta.ASGFile", "Security", exePath + ",9");
            Install(".xpo", "Axapta.XPOFile", "Export file", null);
            Open();

            List<string> messages = CloseMessages(delegate { Find<Button>("btnApplyProposal").PerformClick(); });
            // Only the three installed rows are checked. .ald and .asg get their own default
            // icons, while .xpo has no DefaultIcon and counts as failed.
            Assert.Equal(new[] { "Apply default proposal icon for checked items: 2 icons applied, 1 could not be applied." }, messages);
            Assert.Equal(exePath + "," + (int)FileIcon.LabelD, DefaultIconOf("Axapta.ALDFile"));
            Assert.Equal(exePath + "," + (int)FileIcon.Security, DefaultIconOf("Axapta.ASGFile"));
            // Rows that were applied are unchecked; the failed row stays checked.
            Assert.False(Row(".ald").Checked);
            Assert.False(Row(".asg").Checked);
            Assert.True(Row(".xpo").Checked);
        }

        [Fact]
        public void InstallFileType_RegistersTypeWithDefaultIcon()
        {
            Open();
            Select(".alc");

            Assert.Empty(CloseMessages(delegate { Find<Button>("btnInstallFileType").PerformClick(); }));
            // Installing registers the extension's type name and description, and the type's
            // default icon.
            Assert.Equal("Axapta.ALCFile", Program.getFileMIME(".alc"));
            Assert.Equal("Axapta Application - Label Comments", Program.getFileDescription(".alc"));
            Assert.Equal(exePath + "," + (int)FileIcon.LabelC, DefaultIconOf("Axapta.ALCFile"));

            ListViewItem alc = Row(".alc");
            Assert.NotEqual(Color.LightGray, alc.ForeColor);
            Assert.Equal("Axapta Application - Label Comments", alc.SubItems[1].Text);
            Assert.Equal("Axapta.ALCFile", alc.SubItems[2].Text);
            Assert.False(Find<Button>("btnInstallFileType").Enabled);
            Assert.Equal(exePath + "," + (int)FileIcon.LabelC, Find<TextBox>("txtIconCur").Text);

            // An extension key that names no type, and a type key without a DefaultIcon.
            Registry.ClassesRoot.CreateSubKey(".ali").CreateSubKey("OpenWithProgids");
            // The type key already exists but has no DefaultIcon, and the extension key has no
            // default value. Installing still fills in both from the type's defaults.
            Registry.ClassesRoot.CreateSubKey("Axapta.ALIFile");
            Select(".ali");
            Assert.Empty(CloseMessages(delegate { Find<Button>("btnInstallFileType").PerformClick(); }));
            Assert.Equal("Axapta.ALIFile", Program.getFileMIME(".ali"));
            Assert.Equal(exePath + "," + (int)FileIcon.LabelI, DefaultIconOf("Axapta.ALIFile"));
        }
    }
}
