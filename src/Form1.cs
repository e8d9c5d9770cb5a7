/*
 * Lets the user review a fixed list of file extensions, see each one's registered type and current
 * icon, and point them at icons embedded in this program's own executable. On load, the fileTypes
 * table fills lstFileTypes, and rows whose extension has no registered type are greyed and left
 * unchecked; the executable's icons fill lstNewIcon as "Icon n". Selecting a row shows its current
 * icon, preselects its default icon and enables the buttons that apply to it. The buttons write
 * through Program.setFileIcon or directly under HKEY_CLASSES_ROOT, then rerun the lstFileTypes
 * selection handler to refresh the display. The LightGray row colour is the shared marker for an
 * uninstalled type: the selection handler reads it and the install button clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

namespace AXIcons
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Path paired with every new icon number that the buttons write and that txtIconPath
        /// shows; the lstFileTypes selection handler declares a local of the same name that hides
        /// this field inside that method.
        /// </summary>
        public string iconPath = Application.ExecutablePath;
        /// <summary>
        /// Adds each extracted icon to imgLst; Form1_Load calls it once per icon, so image
        /// positions follow extraction order.
        /// </summary>
        private ImageListAlphaBlend ImagelistAlphaBlend = new ImageListAlphaBlend();
        public Form1()
        {
            // Must run before Form1_Load, which fills controls created here.
            InitializeComponent();
        }

        /// <summary>
        /// Source table for both lists: extension, default icon number, whether this tool may
        /// register the type, the registry type name and its description; the handlers look up a
        /// row's entry by comparing its extension text with this table.
        /// </summary>
        private FileTypeInfo[] fileTypes = {   new FileTypeInfo(".ald",FileIcon.LabelD,true,"Axapta.ALDFile","Axapta Application - Label Data"),
                                                    new FileTypeInfo(".alc",FileIcon.LabelC,true,"Axapta.ALCFile","Axapta Application - Label Comments"),
                                                    new FileTypeInfo(".ali",FileIcon.LabelI,true,"Axapta.ALIFile","Axapta Application - Label Index"),
                                                    new FileTypeInfo(".alt",FileIcon.LabelT,true,"Axapta.ALTFile","Axapta Application - Label Temp. Store"),
                                                    new FileTypeInfo(".aod",FileIcon.LayerD,true,"Axapta.AODFile","Axapta Application - Object Data"),
                                                    new FileTypeInfo(".aoi",FileIcon.LayerI,true,"Axapta.AOIFile","Axapta Application - Object Index"),
                                                    new FileTypeInfo(".add",FileIcon.DocumentationD,true,"Axapta.ADDFile","Axapta Application - Application Developer Documentation"),
                                                    new FileTypeInfo(".ahd",FileIcon.DocumentationD,true,"Axapta.AHDFile","Axapta Application - Application Documentation"),
                                                    new FileTypeInfo(".ahi",FileIcon.DocumentationI,true,"Axapta.AHIFile","Axapta Application - Application Documentation Index"),
                                                    new FileTypeInfo(".adi",FileIcon.DocumentationI,true,"Axapta.ADIFile","Axapta Application - Application Developer Documentation Index"),
                                                    new FileTypeInfo(".khd",FileIcon.DocumentationD,true,"Axapta.KHDFile","Axapta Application - System Documentation"),
                                                    new FileTypeInfo(".khi",FileIcon.DocumentationI,true,"Axapta.DHIFile","Axapta Application - System Documentation Index"),
                                                    new FileTypeInfo(".ktd",FileIcon.LabelD,true,"Axapta.KTDFile","Axapta Application - Kernel Translation Data"),
                                                    new FileTypeInfo(".kti",FileIcon.LabelI,true,"Axapta.KTIFile","Axapta Application - Kernel Translation Index"),
                                                    new FileTypeInfo(".axmodel",FileIcon.LayerD,true,"Dynamics.ModelFile","Dynamics AX Model File"),
                                                    new FileTypeInfo(".axc",FileIcon.Configuration,true,"Axapta.AXCFile","Dynamics Configuration File"),
                                                    new FileTypeInfo(".asg",FileIcon.Security,true,"Axapta.ASGFile","Axapta Security Group File"),
                                                    new FileTypeInfo(".itd",FileIcon.LabelD,true,"Axapta.ITDFile","Axapta Application - Identifier Translation Data"),
                                                    new FileTypeInfo(".iti",FileIcon.LabelI,true,"Axapta.ITIFile","Axapta Application - Identifier Translation Index"),
                                                    new FileTypeInfo(".itt",FileIcon.LabelT,true,"Axapta.ITTFile","Axapta Application - Identifier Translation Temp. Store"),
                                                    new FileTypeInfo(".ix",FileIcon.Search,true,"Axapta.IXFile","Axapta Application - Documentation Search Index"),
                                                    new FileTypeInfo(".xpo",FileIcon.XPP,true,"Axapta.XPOFile","Axapta Export File"),
                                                    new FileTypeInfo(".udb",FileIcon.DataBase),
                                                    new FileTypeInfo(".sdb",FileIcon.DataBase),
                                                    new FileTypeInfo(".cdb",FileIcon.DataBase),
                                                    new FileTypeInfo(".aoc",FileIcon.Cache,true,"Axapta.AOCFile","Axapta Object Cache"),
                                                    new FileTypeInfo(".auc",FileIcon.Cache,true,"Axapta.AUCFile","Dynamics AX Unicode Object Cache")
                                                };

        private void Form1_Load(object sender, EventArgs e)
        {
            lblVersion.Text = "Version " + Application.ProductVersion;
            IEnumerator enumerator = fileTypes.GetEnumerator();
            string extension;
            ListViewItem item;
            while (enumerator.MoveNext())
            {
                extension = ((FileTypeInfo)enumerator.Current).extension;
                item = lstFileTypes.Items.Add(extension);
                // The description column is read from the registry at load; the install button
                // later overwrites it with the table's description.
                item.SubItems.Add(Program.getFileDescription(extension));

                string mime = Program.getFileMIME(extension);
                // A missing or empty type name means the extension is not registered, whatever its
                // description returned.
                if (mime == null || mime == "")
                {
                    // The message chosen here only tells the user which way installation is
                    // possible; the install button itself is enabled later from the same
                    // installable flag.
                    if (((FileTypeInfo)enumerator.Current).installable)
                    {
                        item.SubItems.Add("File type not installed, use button to install");
                    }
                    else
                    {
                        item.SubItems.Add("File type not installed, use Dynamics AX setup to install");
                    }
                    // LightGray is the "not installed" marker that the selection handler tests to
                    // enable the install button.
                    item.ForeColor = Color.LightGray;
                }
                else
                {
                    item.SubItems.Add(mime);
                    // Registered types start checked, so the proposal button covers all of them
                    // unless the user unchecks some.
                    item.Checked = true;
                }
            }

            IconExtractor IE = new IconExtractor(iconPath);
            // Starts at 1, so icon 0 of the executable is never offered; icon i goes to image and
            // list position i - 1. For example, IconCount 5 gives rows "Icon 1" to "Icon 4" at
            // positions 0 to 3, so position k always means icon number k + 1.
            for (int i = 1; i < IE.IconCount; i++)
            {
                // Picks the icon image that best fits the 128x128 image size set on imgLst.
                this.ImagelistAlphaBlend.AddFromImage(IconHelper.ExtractBestFitIcon(iconPath, i, imgLst.ImageSize), imgLst);
                // add
                lstNewIcon.Items.Add("Icon " + i.ToString(), i - 1);
            }
        }



        private void lstFileTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list raises this event with no selection when a row is deselected, including the
            // moment between leaving one row and selecting another, so the else branch must leave
            // things consistent.
            if (((ListView)sender).SelectedItems.Count > 0)
            {
                // set group text
                grpIcon.Text = "File Icon - " + ((ListView)sender).SelectedItems[0].Text;

                // set display
                DefaultIcon defIcon = Program.getFileIcon(((ListView)sender).SelectedItems[0].Text);
                Bitmap bmp = null;
                // Local text for txtIconCur; it hides the field, so iconPath below is not the
                // executable path.
                string iconPath = "";
                
                if (defIcon.filePath != null && defIcon.filePath != "")
                {
                    // Same "path,number" form that txtIconPath uses for the new icon.
                    iconPath = defIcon.filePath + "," + defIcon.iconNo;
                    try
                    {
                        bmp = IconLoader.IconToAlphaBitmap(IconHelper.ExtractBestFitIcon(defIcon.filePath, defIcon.iconNo, picCurrentIcon.Size));
                        // Keeps a 20 px margin: with the box 128 px high, anything 108 px or
                        // taller becomes 108x108, e.g. a 128x128 icon is shrunk to 108x108.
                        if (bmp.Size.Height >= (picCurrentIcon.Size.Height - 20))
                        {
                            bmp = new Bitmap(bmp, new Size(picCurrentIcon.Size.Height - 20, picCurrentIcon.Size.Height - 20));
                        }
                    }
                    catch
                    {
                        // On failure, bmp is whatever was assigned before the exception, often
                        // null, so the box is cleared.
                        MessageBox.Show("Could not load icon " + defIcon.filePath + ", icon no. " + defIcon.iconNo.ToString(),Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    }
                    picCurrentIcon.Image = bmp;
                }
                // When the type has no icon path, bmp is still null here and the previous row's
                // image is removed.
                picCurrentIcon.Image = bmp;
                txtIconCur.Text = iconPath;

                // check if file type is known and can be installed
                IEnumerator fileTypeEnum = fileTypes.GetEnumerator();
                // Linear search that stops at the first entry whose extension equals the row text.
                while (fileTypeEnum.MoveNext())
                {
                    if (((FileTypeInfo)fileTypeEnum.Current).extension == ((ListView)sender).SelectedItems[0].Text)
                    {
                        // Install is offered only for a type the table marks installable that is
                        // still greyed as not installed.
                        if (((FileTypeInfo)fileTypeEnum.Current).installable && ((ListView)sender).SelectedItems[0].ForeColor == Color.LightGray)
                        {
                            if (btnInstallFileType.Enabled == false) { btnInstallFileType.Enabled = true; }
                        }
                        else if (btnInstallFileType.Enabled == true)
                        {
                            btnInstallFileType.Enabled = false;
                        }

                        // defaultIconNo is 1-based, so it needs at least that many rows: number 3
                        // requires three rows and selects position 2, "Icon 3".
                        if (lstNewIcon.Items.Count >= (int)((FileTypeInfo)fileTypeEnum.Current).defaultIconNo)
                        {
                            // Selecting the row raises lstNewIcon's handler, which fills
                            // txtIconPath and recomputes btnIconApply.Enabled.
                            lstNewIcon.Items[(int)((FileTypeInfo)fileTypeEnum.Current).defaultIconNo - 1].Selected = true;
                            lstNewIcon.EnsureVisible((int)((FileTypeInfo)fileTypeEnum.Current).defaultIconNo - 1);
                            if (btnIconApply.Enabled == false)
                                btnIconApply.Enabled = true;
                        }
                        break;
                    }
                }
            }
            else
            {
                // Also clears the group title and both buttons, so nothing acts on a missing row
                // selection.
                picCurrentIcon.Image = null;
                grpIcon.Text = "File Icon";
                if (btnIconApply.Enabled == true) { btnIconApply.Enabled = false; }
                if (btnInstallFileType.Enabled == true) { btnInstallFileType.Enabled = false; }
            }

        }

        private void lstNewIcon_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ListView)sender).SelectedItems.Count > 0)
            {
                // Position plus one gives the icon number, e.g. position 0 shows the executable
                // path followed by ",1".
                txtIconPath.Text = iconPath + "," + Convert.ToString(((ListView)sender).SelectedItems[0].Index + 1);
            }
            else
            {
                txtIconPath.Text = "";
            }
            // Apply needs both a file type and an icon, which btnIconApply_Click relies on when it
            // reads SelectedItems[0] of both lists.
            this.btnIconApply.Enabled = lstFileTypes.SelectedItems.Count > 0 && ((ListView)sender).SelectedItems.Count > 0;
        }

        private void btnIconApply_Click(object sender, EventArgs e)
        {
            // Converts the list position back to the icon number; on success, the selection
            // handler reruns so the current icon box shows the newly written icon.
            if (Program.setFileIcon(lstFileTypes.SelectedItems[0].Text, iconPath, lstNewIcon.SelectedItems[0].Index + 1) == true)
            {
                lstFileTypes_SelectedIndexChanged(lstFileTypes, new EventArgs());
            }
            else
            {
                MessageBox.Show("The new icon could not be applied. May be the file extension is not installed or has no assigned file type", ((Button)sender).Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnApplyProposal_Click(object sender, EventArgs e)
        {
            // iterate all items
            IEnumerator itemEnum = lstFileTypes.Items.GetEnumerator();
            int succeeded = 0;
            int failed = 0;
            // Holds the number found for the current row; every row was created from fileTypes, so
            // the search below finds its entry.
            int defIconNo = 0;
            
            while (itemEnum.MoveNext())
            {
                // Works on every checked row, selected or not, including any unregistered row the
                // user checked.
                if (((ListViewItem)itemEnum.Current).Checked == true)
                {
                    // get default icon
                    IEnumerator fileTypeEnum = fileTypes.GetEnumerator();
                    while (fileTypeEnum.MoveNext())
                    {
                        if (((FileTypeInfo)fileTypeEnum.Current).extension == ((ListViewItem)itemEnum.Current).Text)
                        {
                            defIconNo = (int)((FileTypeInfo)fileTypeEnum.Current).defaultIconNo;
                            break;
                        }
                    }

                    // set the icon
                    if (Program.setFileIcon(((ListViewItem)itemEnum.Current).Text, iconPath, defIconNo) == true)
                    {
                        // Successful rows are unchecked, so pressing the button again only retries
                        // the failures.
                        succeeded++;
                        // de-check item
                        ((ListViewItem)itemEnum.Current).Checked = false;
                    }
                    else
                    {
                        failed++;
                    }
                }
            }
            // Reports both counts in one message after the whole pass, not per row.
            MessageBox.Show(succeeded.ToString() + " icons applied, " + failed.ToString() + " could not be applied.", ((Button)sender).Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // refresh
            lstFileTypes_SelectedIndexChanged(lstFileTypes, new EventArgs());
        }

        private void btnInstallFileType_Click(object sender, EventArgs e)
        {
            IEnumerator fileEnum = fileTypes.GetEnumerator();

            while (fileEnum.MoveNext())
            {
                // Relies on a selected row; the button is enabled only by the selection handler
                // while a row is selected.
                if (((FileTypeInfo)fileEnum.Current).extension == lstFileTypes.SelectedItems[0].Text)
                {
                    // Types the table marks non-installable are never written.
                    if (!((FileTypeInfo)fileEnum.Current).installable) {
                        break;
                    }
                    // An existing extension key that names a type is left as it is, even if it
                    // names another type. A missing key, or one that names no type, gets this type.
                    if (String.IsNullOrEmpty(Program.getFileMIME(((FileTypeInfo)fileEnum.Current).extension)))
                    {
                        // CreateSubKey opens the key if it exists, so this only sets the
                        // extension's default value to the type name.
                        RegistryKey regKey = Registry.ClassesRoot.CreateSubKey(((FileTypeInfo)fileEnum.Current).extension);
                        regKey.SetValue("", ((FileTypeInfo)fileEnum.Current).mime);
                        regKey.Close();
                    }
                    // Opened writable; the description is written only when the type key is newly
                    // created, so an existing type keeps its own description.
                    RegistryKey mimeKey = Registry.ClassesRoot.OpenSubKey(((FileTypeInfo)fileEnum.Current).mime, true);
                    if (mimeKey == null)
                    {
                        mimeKey = Registry.ClassesRoot.CreateSubKey(((FileTypeInfo)fileEnum.Current).mime);
                        mimeKey.SetValue("", ((FileTypeInfo)fileEnum.Current).typeDescription);
                    }
                    // Opened only to test that it exists, creating it if missing, so the type key
                    // has a DefaultIcon subkey before the icon is set.
                    RegistryKey iconKey = mimeKey.OpenSubKey("DefaultIcon");
                    if (iconKey == null)
                    {
                        iconKey = mimeKey.CreateSubKey("DefaultIcon");
                    }
                    iconKey.Close();
                    mimeKey.Close();
                    // set icon
                    Program.setFileIcon(((FileTypeInfo)fileEnum.Current).extension, iconPath, (int)((FileTypeInfo)fileEnum.Current).defaultIconNo);

                    // refresh
                    lstFileTypes.SelectedItems[0].ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                    // The row texts come from the table rather than a fresh registry read;
                    // clearing the grey marker first makes the following refresh disable the
                    // install button.
                    lstFileTypes.SelectedItems[0].SubItems[1].Text = ((FileTypeInfo)fileEnum.Current).typeDescription;
                    lstFileTypes.SelectedItems[0].SubItems[2].Text = ((FileTypeInfo)fileEnum.Current).mime;

                    // refresh
                    lstFileTypes_SelectedIndexChanged(lstFileTypes, new EventArgs());
                    break;
                }
            }

        }

        private void authorLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the label's text to Process.Start, so changing the label text changes what is
            // opened.
            Process.Start(authorLink.Text);
        }

    }

}
