/*
 * Links the window's controls into static fields of Movie, then handles two buttons. Folderize
 * hands the typed folder to Movie.Folderize. Process saves the workspace path setting and runs
 * each subfolder of <workspace>\data through Movie.Process while the progress bar and status label
 * track it. When the Movie tab box is checked, it then rebuilds the list view with
 * Movie.Miniaturize.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace yaDIS2mede8er
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The links are static, so each new MainForm overwrites them and Movie reports to the most
        /// recently constructed window.
        /// </summary>
        public MainForm()
        {
            // Must run first: until it does, every control field is null and the links below would
            // all be null.
            InitializeComponent();

            // UI links
            Movie.log = log;
            Movie.mainlog = mainlog;
            Movie.pb = pb;
            Movie.sl = sl;
            Movie.cb_dune_profile = cb_dune_profile;
            Movie.cb_resize = cb_resize;
            Movie.nud_width = nud_width;
            Movie.nud_height = nud_height;
            Movie.nud_quality = nud_quality;
            Movie.tb_agregateJukeBoxPath = tb_agregateJukeBoxPath;
            Movie.cb_folderjpg = cb_folderjpg;
            Movie.cb_aboutjpg = cb_aboutjpg;
            Movie.cb_moviexml = cb_moviexml;
            Movie.cb_target_yadisdefined = cb_target_yadisdefined;
            Movie.cb_target_jukebox = cb_target_jukebox;
            Movie.cb_movie_tab = cb_movie_tab;
            Movie.lv = lv;
            Movie.il = il;
        }

        private void bt_folderize_Click(object sender, EventArgs e)
        {
            Movie.Folderize(tb_folder.Text);
        }

        private void bt_process_Click(object sender, EventArgs e)
        {
            // The setting is saved before the data folder is read, so the typed path persists even
            // if reading a missing folder throws.
            Properties.Settings.Default.yadisWorkspacePath = tb_yadisWorkspacePath.Text;
            Properties.Settings.Default.Save();
            Movie.send_all = cb_send_all.Checked;

            // one folder per movie : <workspace>\data\<movie>
            DirectoryInfo[] movies = new DirectoryInfo(tb_yadisWorkspacePath.Text + @"\data").GetDirectories();

            // The bar's range is the movie count. Stepping before each Process call makes the bar
            // reach Maximum on the last movie; with no folders Maximum is 0.
            pb.Minimum = 0;
            pb.Maximum = movies.Length;
            pb.Step = 1;
            pb.Value = 0;

            int processed = 0;
            foreach (DirectoryInfo movie in movies)
            {
                pb.PerformStep();
                sl.Text = "Movie : " + movie.Name;

                // Only movies whose Process call returns true are counted, so skipped or unchanged
                // movies give results like "0 / 7".
                if (Movie.Process(movie.Name))
                    processed++;

                // Lets the status label and bar repaint between movies, because the loop runs on
                // the UI thread.
                Application.DoEvents();
            }
            sl.Text = processed + " / " + movies.Length + " movies processed";

            // movie tab
            if (cb_movie_tab.Checked)
            {
                // Clearing both lists first makes a second run rebuild the tab instead of
                // appending, so two movies still give two items and two images.
                lv.Items.Clear();
                il.Images.Clear();
                foreach (DirectoryInfo movie in movies)
                    Movie.Miniaturize(movie.Name);
            }
        }
    }
}
