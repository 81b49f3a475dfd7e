namespace yaDIS2mede8er
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.pb = new System.Windows.Forms.ToolStripProgressBar();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tp_folders = new System.Windows.Forms.TabPage();
            this.tb_folder = new System.Windows.Forms.TextBox();
            this.bt_folderize = new System.Windows.Forms.Button();
            this.mainlog = new System.Windows.Forms.ListBox();
            this.tp_yadis = new System.Windows.Forms.TabPage();
            this.lb_workspace = new System.Windows.Forms.Label();
            this.tb_yadisWorkspacePath = new System.Windows.Forms.TextBox();
            this.lb_jukebox = new System.Windows.Forms.Label();
            this.tb_agregateJukeBoxPath = new System.Windows.Forms.TextBox();
            this.cb_dune_profile = new System.Windows.Forms.CheckBox();
            this.cb_target_jukebox = new System.Windows.Forms.CheckBox();
            this.cb_target_yadisdefined = new System.Windows.Forms.CheckBox();
            this.cb_moviexml = new System.Windows.Forms.CheckBox();
            this.cb_folderjpg = new System.Windows.Forms.CheckBox();
            this.cb_aboutjpg = new System.Windows.Forms.CheckBox();
            this.cb_resize = new System.Windows.Forms.CheckBox();
            this.nud_width = new System.Windows.Forms.NumericUpDown();
            this.nud_height = new System.Windows.Forms.NumericUpDown();
            this.nud_quality = new System.Windows.Forms.NumericUpDown();
            this.cb_send_all = new System.Windows.Forms.CheckBox();
            this.cb_movie_tab = new System.Windows.Forms.CheckBox();
            this.bt_process = new System.Windows.Forms.Button();
            this.log = new System.Windows.Forms.ListBox();
            this.tp_movies = new System.Windows.Forms.TabPage();
            this.lv = new System.Windows.Forms.ListView();
            this.il = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tp_folders.SuspendLayout();
            this.tp_yadis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_height)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_quality)).BeginInit();
            this.tp_movies.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pb,
            this.sl});
            this.statusStrip.Location = new System.Drawing.Point(0, 458);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(640, 22);
            this.statusStrip.TabIndex = 1;
            // 
            // pb
            // 
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(200, 16);
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tp_folders);
            this.tabControl.Controls.Add(this.tp_yadis);
            this.tabControl.Controls.Add(this.tp_movies);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(640, 458);
            this.tabControl.TabIndex = 0;
            // 
            // tp_folders
            // 
            this.tp_folders.Controls.Add(this.tb_folder);
            this.tp_folders.Controls.Add(this.bt_folderize);
            this.tp_folders.Controls.Add(this.mainlog);
            this.tp_folders.Location = new System.Drawing.Point(4, 22);
            this.tp_folders.Name = "tp_folders";
            this.tp_folders.Padding = new System.Windows.Forms.Padding(3);
            this.tp_folders.Size = new System.Drawing.Size(632, 432);
            this.tp_folders.TabIndex = 0;
            this.tp_folders.Text = "Folders";
            this.tp_folders.UseVisualStyleBackColor = true;
            // 
            // tb_folder
            // 
            this.tb_folder.Location = new System.Drawing.Point(12, 12);
            this.tb_folder.Name = "tb_folder";
            this.tb_folder.Size = new System.Drawing.Size(500, 20);
            this.tb_folder.TabIndex = 0;
            // 
            // bt_folderize
            // 
            this.bt_folderize.Location = new System.Drawing.Point(520, 10);
            this.bt_folderize.Name = "bt_folderize";
            this.bt_folderize.Size = new System.Drawing.Size(100, 23);
            this.bt_folderize.TabIndex = 1;
            this.bt_folderize.Text = "Folderize";
            this.bt_folderize.UseVisualStyleBackColor = true;
            this.bt_folderize.Click += new System.EventHandler(this.bt_folderize_Click);
            // 
            // mainlog
            // 
            this.mainlog.FormattingEnabled = true;
            this.mainlog.Location = new System.Drawing.Point(12, 42);
            this.mainlog.Name = "mainlog";
            this.mainlog.Size = new System.Drawing.Size(608, 381);
            this.mainlog.TabIndex = 2;
            // 
            // tp_yadis
            // 
            this.tp_yadis.Controls.Add(this.lb_workspace);
            this.tp_yadis.Controls.Add(this.tb_yadisWorkspacePath);
            this.tp_yadis.Controls.Add(this.lb_jukebox);
            this.tp_yadis.Controls.Add(this.tb_agregateJukeBoxPath);
            this.tp_yadis.Controls.Add(this.cb_dune_profile);
            this.tp_yadis.Controls.Add(this.cb_target_jukebox);
            this.tp_yadis.Controls.Add(this.cb_target_yadisdefined);
            this.tp_yadis.Controls.Add(this.cb_moviexml);
            this.tp_yadis.Controls.Add(this.cb_folderjpg);
            this.tp_yadis.Controls.Add(this.cb_aboutjpg);
            this.tp_yadis.Controls.Add(this.cb_resize);
            this.tp_yadis.Controls.Add(this.nud_width);
            this.tp_yadis.Controls.Add(this.nud_height);
            this.tp_yadis.Controls.Add(this.nud_quality);
            this.tp_yadis.Controls.Add(this.cb_send_all);
            this.tp_yadis.Controls.Add(this.cb_movie_tab);
            this.tp_yadis.Controls.Add(this.bt_process);
            this.tp_yadis.Controls.Add(this.log);
            this.tp_yadis.Location = new System.Drawing.Point(4, 22);
            this.tp_yadis.Name = "tp_yadis";
            this.tp_yadis.Padding = new System.Windows.Forms.Padding(3);
            this.tp_yadis.Size = new System.Drawing.Size(632, 432);
            this.tp_yadis.TabIndex = 1;
            this.tp_yadis.Text = "yaDIS";
            this.tp_yadis.UseVisualStyleBackColor = true;
            // 
            // lb_workspace
            // 
            this.lb_workspace.AutoSize = true;
            this.lb_workspace.Location = new System.Drawing.Point(12, 15);
            this.lb_workspace.Name = "lb_workspace";
            this.lb_workspace.Size = new System.Drawing.Size(90, 13);
            this.lb_workspace.TabIndex = 0;
            this.lb_workspace.Text = "yaDIS workspace";
            // 
            // tb_yadisWorkspacePath
            // 
            this.tb_yadisWorkspacePath.Location = new System.Drawing.Point(120, 12);
            this.tb_yadisWorkspacePath.Name = "tb_yadisWorkspacePath";
            this.tb_yadisWorkspacePath.Size = new System.Drawing.Size(500, 20);
            this.tb_yadisWorkspacePath.TabIndex = 1;
            this.tb_yadisWorkspacePath.Text = global::yaDIS2mede8er.Properties.Settings.Default.yadisWorkspacePath;
            // 
            // lb_jukebox
            // 
            this.lb_jukebox.AutoSize = true;
            this.lb_jukebox.Location = new System.Drawing.Point(12, 41);
            this.lb_jukebox.Name = "lb_jukebox";
            this.lb_jukebox.Size = new System.Drawing.Size(70, 13);
            this.lb_jukebox.TabIndex = 2;
            this.lb_jukebox.Text = "Jukebox path";
            // 
            // tb_agregateJukeBoxPath
            // 
            this.tb_agregateJukeBoxPath.Location = new System.Drawing.Point(120, 38);
            this.tb_agregateJukeBoxPath.Name = "tb_agregateJukeBoxPath";
            this.tb_agregateJukeBoxPath.Size = new System.Drawing.Size(500, 20);
            this.tb_agregateJukeBoxPath.TabIndex = 3;
            // 
            // cb_dune_profile
            // 
            this.cb_dune_profile.AutoSize = true;
            this.cb_dune_profile.Checked = true;
            this.cb_dune_profile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_dune_profile.Location = new System.Drawing.Point(12, 68);
            this.cb_dune_profile.Name = "cb_dune_profile";
            this.cb_dune_profile.Size = new System.Drawing.Size(85, 17);
            this.cb_dune_profile.TabIndex = 4;
            this.cb_dune_profile.Text = "Dune profile";
            this.cb_dune_profile.UseVisualStyleBackColor = true;
            // 
            // cb_target_jukebox
            // 
            this.cb_target_jukebox.AutoSize = true;
            this.cb_target_jukebox.Location = new System.Drawing.Point(12, 92);
            this.cb_target_jukebox.Name = "cb_target_jukebox";
            this.cb_target_jukebox.Size = new System.Drawing.Size(95, 17);
            this.cb_target_jukebox.TabIndex = 5;
            this.cb_target_jukebox.Text = "Jukebox target";
            this.cb_target_jukebox.UseVisualStyleBackColor = true;
            // 
            // cb_target_yadisdefined
            // 
            this.cb_target_yadisdefined.AutoSize = true;
            this.cb_target_yadisdefined.Checked = true;
            this.cb_target_yadisdefined.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_target_yadisdefined.Location = new System.Drawing.Point(12, 116);
            this.cb_target_yadisdefined.Name = "cb_target_yadisdefined";
            this.cb_target_yadisdefined.Size = new System.Drawing.Size(120, 17);
            this.cb_target_yadisdefined.TabIndex = 6;
            this.cb_target_yadisdefined.Text = "Movie folder target";
            this.cb_target_yadisdefined.UseVisualStyleBackColor = true;
            // 
            // cb_moviexml
            // 
            this.cb_moviexml.AutoSize = true;
            this.cb_moviexml.Checked = true;
            this.cb_moviexml.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_moviexml.Location = new System.Drawing.Point(200, 68);
            this.cb_moviexml.Name = "cb_moviexml";
            this.cb_moviexml.Size = new System.Drawing.Size(75, 17);
            this.cb_moviexml.TabIndex = 7;
            this.cb_moviexml.Text = "movie xml";
            this.cb_moviexml.UseVisualStyleBackColor = true;
            // 
            // cb_folderjpg
            // 
            this.cb_folderjpg.AutoSize = true;
            this.cb_folderjpg.Checked = true;
            this.cb_folderjpg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_folderjpg.Location = new System.Drawing.Point(200, 92);
            this.cb_folderjpg.Name = "cb_folderjpg";
            this.cb_folderjpg.Size = new System.Drawing.Size(75, 17);
            this.cb_folderjpg.TabIndex = 8;
            this.cb_folderjpg.Text = "folder.jpg";
            this.cb_folderjpg.UseVisualStyleBackColor = true;
            // 
            // cb_aboutjpg
            // 
            this.cb_aboutjpg.AutoSize = true;
            this.cb_aboutjpg.Checked = true;
            this.cb_aboutjpg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_aboutjpg.Location = new System.Drawing.Point(200, 116);
            this.cb_aboutjpg.Name = "cb_aboutjpg";
            this.cb_aboutjpg.Size = new System.Drawing.Size(75, 17);
            this.cb_aboutjpg.TabIndex = 9;
            this.cb_aboutjpg.Text = "about.jpg";
            this.cb_aboutjpg.UseVisualStyleBackColor = true;
            // 
            // cb_resize
            // 
            this.cb_resize.AutoSize = true;
            this.cb_resize.Location = new System.Drawing.Point(380, 68);
            this.cb_resize.Name = "cb_resize";
            this.cb_resize.Size = new System.Drawing.Size(200, 17);
            this.cb_resize.TabIndex = 10;
            this.cb_resize.Text = "Resize folder.jpg (width, height, quality)";
            this.cb_resize.UseVisualStyleBackColor = true;
            // 
            // nud_width
            // 
            this.nud_width.Location = new System.Drawing.Point(380, 92);
            this.nud_width.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.nud_width.Name = "nud_width";
            this.nud_width.Size = new System.Drawing.Size(70, 20);
            this.nud_width.TabIndex = 11;
            this.nud_width.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            // 
            // nud_height
            // 
            this.nud_height.Location = new System.Drawing.Point(460, 92);
            this.nud_height.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.nud_height.Name = "nud_height";
            this.nud_height.Size = new System.Drawing.Size(70, 20);
            this.nud_height.TabIndex = 12;
            this.nud_height.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // nud_quality
            // 
            this.nud_quality.Location = new System.Drawing.Point(540, 92);
            this.nud_quality.Name = "nud_quality";
            this.nud_quality.Size = new System.Drawing.Size(70, 20);
            this.nud_quality.TabIndex = 13;
            this.nud_quality.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // cb_send_all
            // 
            this.cb_send_all.AutoSize = true;
            this.cb_send_all.Location = new System.Drawing.Point(12, 144);
            this.cb_send_all.Name = "cb_send_all";
            this.cb_send_all.Size = new System.Drawing.Size(65, 17);
            this.cb_send_all.TabIndex = 14;
            this.cb_send_all.Text = "Send all";
            this.cb_send_all.UseVisualStyleBackColor = true;
            // 
            // cb_movie_tab
            // 
            this.cb_movie_tab.AutoSize = true;
            this.cb_movie_tab.Location = new System.Drawing.Point(200, 144);
            this.cb_movie_tab.Name = "cb_movie_tab";
            this.cb_movie_tab.Size = new System.Drawing.Size(75, 17);
            this.cb_movie_tab.TabIndex = 15;
            this.cb_movie_tab.Text = "Movie tab";
            this.cb_movie_tab.UseVisualStyleBackColor = true;
            // 
            // bt_process
            // 
            this.bt_process.Location = new System.Drawing.Point(520, 140);
            this.bt_process.Name = "bt_process";
            this.bt_process.Size = new System.Drawing.Size(100, 23);
            this.bt_process.TabIndex = 16;
            this.bt_process.Text = "Process";
            this.bt_process.UseVisualStyleBackColor = true;
            this.bt_process.Click += new System.EventHandler(this.bt_process_Click);
            // 
            // log
            // 
            this.log.FormattingEnabled = true;
            this.log.Location = new System.Drawing.Point(12, 172);
            this.log.Name = "log";
            this.log.Size = new System.Drawing.Size(608, 251);
            this.log.TabIndex = 17;
            // 
            // tp_movies
            // 
            this.tp_movies.Controls.Add(this.lv);
            this.tp_movies.Location = new System.Drawing.Point(4, 22);
            this.tp_movies.Name = "tp_movies";
            this.tp_movies.Size = new System.Drawing.Size(632, 432);
            this.tp_movies.TabIndex = 2;
            this.tp_movies.Text = "Movies";
            this.tp_movies.UseVisualStyleBackColor = true;
            // 
            // lv
            // 
            this.lv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lv.LargeImageList = this.il;
            this.lv.Location = new System.Drawing.Point(0, 0);
            this.lv.Name = "lv";
            this.lv.Size = new System.Drawing.Size(632, 432);
            this.lv.TabIndex = 0;
            this.lv.UseCompatibleStateImageBehavior = false;
            // 
            // il
            // 
            this.il.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.il.ImageSize = new System.Drawing.Size(125, 188);
            this.il.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.statusStrip);
            this.Name = "MainForm";
            this.Text = "yaDIS2mede8er";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tp_folders.ResumeLayout(false);
            this.tp_folders.PerformLayout();
            this.tp_yadis.ResumeLayout(false);
            this.tp_yadis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_height)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_quality)).EndInit();
            this.tp_movies.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar pb;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tp_folders;
        private System.Windows.Forms.TextBox tb_folder;
        private System.Windows.Forms.Button bt_folderize;
        private System.Windows.Forms.ListBox mainlog;
        private System.Windows.Forms.TabPage tp_yadis;
        private System.Windows.Forms.Label lb_workspace;
        private System.Windows.Forms.TextBox tb_yadisWorkspacePath;
        private System.Windows.Forms.Label lb_jukebox;
        private System.Windows.Forms.TextBox tb_agregateJukeBoxPath;
        private System.Windows.Forms.CheckBox cb_dune_profile;
        private System.Windows.Forms.CheckBox cb_target_jukebox;
        private System.Windows.Forms.CheckBox cb_target_yadisdefined;
        private System.Windows.Forms.CheckBox cb_moviexml;
        private System.Windows.Forms.CheckBox cb_folderjpg;
        private System.Windows.Forms.CheckBox cb_aboutjpg;
        private System.Windows.Forms.CheckBox cb_resize;
        private System.Windows.Forms.NumericUpDown nud_width;
        private System.Windows.Forms.NumericUpDown nud_height;
        private System.Windows.Forms.NumericUpDown nud_quality;
        private System.Windows.Forms.CheckBox cb_send_all;
        private System.Windows.Forms.CheckBox cb_movie_tab;
        private System.Windows.Forms.Button bt_process;
        private System.Windows.Forms.ListBox log;
        private System.Windows.Forms.TabPage tp_movies;
        private System.Windows.Forms.ListView lv;
        private System.Windows.Forms.ImageList il;
    }
}
