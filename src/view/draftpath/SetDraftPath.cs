/*
 * Form for viewing and changing the saved draft folder path. The constructor loads the stored path
 * into the text box. Browse replaces it with the chosen folder, and save writes the trimmed text
 * to the config and closes the form.
 */
using CCWin;
using jianyingHelper.Helper;
using System;
using System.Windows.Forms;

namespace jianyingHelper.view.draftpath
{
    public partial class SetDraftPath : Skin_Mac
    {
        public SetDraftPath()
        {
            InitializeComponent();
            txt_draftpath.Text = AppConfigManager.LoadConfig().draftAddress;
        }

        private void btn_select_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Opens the browser at the path already typed, so browsing starts from the current
                // folder.
                dialog.SelectedPath = txt_draftpath.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txt_draftpath.Text = dialog.SelectedPath;
                }
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // Only the trimmed text box value is put into the new config that gets saved.
            AppConfigManager.SaveConfig(new AppConfig { draftAddress = txt_draftpath.Text.Trim() });
            this.Close();
        }
    }
}
