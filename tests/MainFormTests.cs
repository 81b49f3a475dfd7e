/*
 * Drives MainForm through its controls against a throwaway folder tree under the temp directory.
 * The constructor creates the tree and shows a form pointed at <root>/workspace, and Dispose
 * removes both. Each test builds fake yaDIS movies with AddMovie, sets check boxes and numbers,
 * and clicks a button. It then checks the files written, plus Movie's static log, status label and
 * list view.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

// Movie's UI links are static: one window at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace yaDIS2mede8er.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID folder per instance keeps each test's files apart, since xUnit builds a new
        /// instance for every test.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "yadis-" + Guid.NewGuid().ToString("N"));
        private readonly MainForm form;

        public MainFormTests()
        {
            // the ratings below are read with the current culture
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Process lists the subfolders of workspace/data, so this folder must exist even when
            // a test adds no movies.
            Directory.CreateDirectory(root + "/workspace/data");
            form = new MainForm();
            // Showing the form lets PerformClick fire, because it does nothing for a control that
            // cannot be selected.
            form.Show();
            // Set after construction, so it overrides whatever path the saved setting loaded into
            // the box.
            Find<TextBox>("tb_yadisWorkspacePath").Text = root + "/workspace";
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(root, true);
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested tab pages too; Single throws if the name is missing or matches more
            // than one control.
            return (T)form.Controls.Find(name, true).Single();
        }

        private void Click(string button)
        {
            Button bt = Find<Button>(button);
            // Brings the button's tab page to the front so the button is visible and selectable
            // before the click.
            Find<TabControl>("tabControl").SelectedTab = (TabPage)bt.Parent;
            bt.PerformClick();
        }

        private void Check(params string[] boxes)
        {
            // Every box is set, and those not named are unchecked, so the designer's checked
            // defaults never leak into a test.
            foreach (string name in new[] { "cb_dune_profile", "cb_target_jukebox", "cb_target_yadisdefined", "cb_moviexml",
                "cb_folderjpg", "cb_aboutjpg", "cb_resize", "cb_send_all", "cb_movie_tab" })
                Find<CheckBox>(name).Checked = boxes.Contains(name);
        }

        private string Data(string movie)
        {
            // Ends with a slash so file names can be appended directly.
            return root + "/workspace/data/" + movie + "/";
        }

        private static Size SizeOf(string jpg)
        {
            // Disposing the image releases its file before Dispose deletes the tree.
            using (Image image = Image.FromFile(jpg))
                return image.Size;
        }

        // a movie as yaDIS leaves it, with its own folder under <root>/movies
        private void AddMovie(string movie, string path = null, string folder = "yes", string type = "0", string status = "1", string rating = "7.5")
        {
            // Each parameter replaces one data.xml field so a test can break one rule at a time.
            // The default path makes <root>/movies/<movie> the target folder.
            Directory.CreateDirectory(root + "/movies/" + movie);
            Directory.CreateDirectory(Data(movie));
            File.WriteAllText(Data(movie) + "data.xml",
                "<data><item><filename>" + movie + "</filename><path>" + (path ?? root + "/movies") + "</path>" +
                "<dunepath>/media/movies</dunepath><folder>" + folder + "</folder><type>" + type + "</type>" +
                "<status>" + status + "</status><date>2026-12-13</date></item>" +
                "<info><title>" + movie + " title</title><original_title/><plot>A plot.</plot><year>2020</year>" +
                "<runtime>110</runtime><certification>PG</certification><rating>" + rating + "</rating>" +
                "<genres><genre>Drama</genre></genres><studios/><countries/>" +
                "<actors><actor>John Roe</actor></actors><directors><director>Jane Doe</director></directors></info></data>");
            // A blank 200x300 poster and a 320x180 preview; their sizes and bytes let later checks
            // tell resized and copied pictures apart.
            using (Bitmap poster = new Bitmap(200, 300))
                poster.Save(Data(movie) + "poster.jpg", ImageFormat.Jpeg);
            using (Bitmap preview = new Bitmap(320, 180))
                preview.Save(Data(movie) + "preview.jpg", ImageFormat.Jpeg);
        }

        [Fact]
        public void Start_HandsEachMovieLinkAControlOfTheWindow()
        {
            Assert.Equal(3, Find<TabControl>("tabControl").TabPages.Count);
            // Each public static Control field of Movie must be the very control with the same
            // name, so renaming one side breaks this check.
            foreach (FieldInfo link in typeof(Movie).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (typeof(Control).IsAssignableFrom(link.FieldType))
                    Assert.Same(Find<Control>(link.Name), link.GetValue(null));
            ToolStripItemCollection status = Find<StatusStrip>("statusStrip").Items;
            // pb and sl are ToolStripItems, not Controls, so the loop above skips them and they
            // are checked here.
            Assert.True(status.Contains(Movie.pb) && status.Contains(Movie.sl));
            Assert.Same(Movie.il, Movie.lv.LargeImageList);
            Assert.Equal(new Size(125, 188), Movie.il.ImageSize);
        }

        [Fact]
        public void Process_DuneProfileWritesXmlAndPicturesToBothTargets()
        {
            AddMovie("Film");
            // Writes the plot as escaped entities, so the check at 673 proves the escaping
            // survives into the written xml.
            File.WriteAllText(Data("Film") + "data.xml", File.ReadAllText(Data("Film") + "data.xml").Replace("A plot.", "Cats &amp; &lt;dogs&gt;"));
            // Stale files in the target; the exact file list at 680 shows that they are gone after
            // the run.
            foreach (string garbage in new[] { "dune_folder.txt", "icon.aai", "background.jpg" })
                File.WriteAllText(root + "/movies/Film/" + garbage, "old");
            Directory.CreateDirectory(root + "/jukebox");
            Find<TextBox>("tb_agregateJukeBoxPath").Text = root + "/jukebox";
            Check("cb_dune_profile", "cb_target_jukebox", "cb_target_yadisdefined", "cb_moviexml", "cb_folderjpg", "cb_aboutjpg", "cb_resize");
            Find<NumericUpDown>("nud_width").Value = 100;
            Find<NumericUpDown>("nud_height").Value = 150;
            Find<NumericUpDown>("nud_quality").Value = 80;

            Click("bt_process");

            string xml = File.ReadAllText(Data("Film") + "Film.xml");
            // With the invariant culture the 7.5 rating appears as 75, the runtime gains " min",
            // and filelink joins dunepath and file name.
            foreach (string element in new[] { "<title>Film title</title>", "<rating>75</rating>", "<runtime>110 min</runtime>",
                "<genre>Drama</genre>", "<name>Jane Doe</name>", "<actor>John Roe</actor>", "<filelink>/media/movies/Film</filelink>" })
                Assert.Contains(element, xml);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal("Cats & <dogs>", doc.SelectSingleNode("/details/movie/plot").InnerText);
            foreach (string target in new[] { root + "/jukebox/Film/", root + "/movies/Film/" })
            {
                Assert.Equal(xml, File.ReadAllText(target + "Film.xml"));
                Assert.Equal(new Size(100, 150), SizeOf(target + "folder.jpg"));
                // about.jpg must be a byte copy of preview.jpg, not a re-encode.
                Assert.Equal(File.ReadAllBytes(Data("Film") + "preview.jpg"), File.ReadAllBytes(target + "about.jpg"));
            }
            Assert.Equal(new[] { "Film.xml", "about.jpg", "folder.jpg" },
                Directory.GetFiles(root + "/movies/Film").Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            Assert.Equal("1 / 1 movies processed", Movie.sl.Text);
            // A second window reading the path back shows that the setting was saved.
            Assert.Equal(root + "/workspace", new MainForm().Controls.Find("tb_yadisWorkspacePath", true).Single().Text);
        }

        [Fact]
        public void Process_CopiesAgainOnlyWhatIsNewerUnlessSendAll()
        {
            AddMovie("Film");
            Check("cb_dune_profile", "cb_target_yadisdefined", "cb_moviexml", "cb_folderjpg", "cb_aboutjpg");
            Click("bt_process");
            string about = root + "/movies/Film/about.jpg";
            // The changed file is now newer than its source, so the next run must leave it alone.
            File.WriteAllText(about, "changed on the player");

            Click("bt_process");
            // The expected path mixes separators, because the workspace root uses slashes and the
            // rest uses backslashes.
            Assert.Contains("no newer file for " + root + @"/movies\Film\about.jpg", Movie.log.Items.Cast<string>());
            Assert.Equal("changed on the player", File.ReadAllText(about));
            Assert.Equal("0 / 1 movies processed", Movie.sl.Text);

            // With Send all checked, the newer target file is overwritten anyway.
            Find<CheckBox>("cb_send_all").Checked = true;
            Click("bt_process");
            Assert.Equal(File.ReadAllBytes(Data("Film") + "preview.jpg"), File.ReadAllBytes(about));
        }

        [Fact]
        public void Process_OtherProfileWritesTheXmlInsideTheMovieFolder()
        {
            AddMovie("Film");
            Check("cb_moviexml");
            Click("bt_process");
            Assert.True(File.Exists(root + "/movies/Film/Film.xml"));
            // Catches a path joined to the file name without a separator.
            Assert.False(File.Exists(root + "/movies/FilmFilm.xml"));
        }

        [Fact]
        public void Process_SkipsRejectedMoviesWithTheirLogLine()
        {
            // NoData has no data.xml, and each movie after it breaks one rule. Film is valid, but
            // its only target is a jukebox folder that does not exist.
            Directory.CreateDirectory(Data("NoData"));
            AddMovie("Unreachable", path: root + "/nowhere");
            AddMovie("NoFolder", folder: "no");
            AddMovie("Series", type: "1");
            AddMovie("Todo", status: "2");
            AddMovie("BadRating", rating: "n/a");
            AddMovie("Film");
            Find<TextBox>("tb_agregateJukeBoxPath").Text = root + "/nojukebox";
            Check("cb_dune_profile", "cb_target_jukebox", "cb_moviexml", "cb_folderjpg", "cb_aboutjpg");

            Click("bt_process");

            string log = string.Join("\n", Movie.log.Items.Cast<string>());
            foreach (string line in new[] { "NoData, no data.xml in source folder, movie skipped", "Unreachable, unreachable directory",
                "NoFolder, has no folder in target dir, movie skipped", "only 'movie' type supported, no series yet, title skipped",
                "Todo, must be processed in yadis, movie skipped", "error processing <rating>, value n/a doesn't match",
                "Folder doesn't exists for jukebox target : " + root + "/nojukebox" })
                Assert.Contains(line, log);
            foreach (string movie in new[] { "NoData", "Unreachable", "NoFolder", "Series", "Todo", "BadRating" })
                Assert.False(File.Exists(Data(movie) + movie + ".xml"), movie);
            // The missing jukebox folder is not created, and Film gets no files either.
            Assert.False(Directory.Exists(root + "/nojukebox"));
            Assert.Empty(Directory.GetFiles(root + "/movies/Film"));
            // All seven folders are counted, including NoData.
            Assert.Equal("0 / 7 movies processed", Movie.sl.Text);
        }

        [Fact]
        public void MovieTab_ShowsEachMiniatureAndTitleOnce()
        {
            AddMovie("Alpha");
            AddMovie("Beta");
            Check("cb_dune_profile", "cb_target_yadisdefined", "cb_movie_tab");

            Click("bt_process");
            // A second click checks that the tab is rebuilt, not doubled.
            Click("bt_process");

            Assert.Equal(new[] { "Alpha title", "Beta title" }, Movie.lv.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            Assert.Equal(2, Movie.il.Images.Count);
            Assert.All(Movie.lv.Items.Cast<ListViewItem>(), i => Assert.InRange(i.ImageIndex, 0, 1));
            // Each miniature matches the image list's 125x188 size.
            Assert.Equal(new Size(125, 188), SizeOf(Data("Alpha") + "mini.jpg"));
            Assert.Equal(new Size(125, 188), SizeOf(Data("Beta") + "mini.jpg"));
        }

        [Fact]
        public void Folderize_MovesEachMovieFileIntoAFolderOfItsName()
        {
            string folder = root + "/incoming";
            Directory.CreateDirectory(folder + "/A");
            // A folder and file named A already exist, so the new A.mkv must replace the old one.
            File.WriteAllText(folder + "/A/A.mkv", "old");
            foreach (string file in new[] { "A.mkv", "B.AVI", "C.iso", "notes.txt" })
                File.WriteAllText(folder + "/" + file, "new");
            Find<TextBox>("tb_folder").Text = folder;

            Click("bt_folderize");

            Assert.Equal("new", File.ReadAllText(folder + "/A/A.mkv"));
            Assert.True(File.Exists(folder + "/B/B.AVI") && File.Exists(folder + "/C/C.iso"));
            // notes.txt stays put, while B.AVI is moved despite its upper-case extension.
            Assert.Equal(new[] { folder + "/notes.txt" }, Directory.GetFiles(folder));
            Assert.Equal(3, Movie.mainlog.Items.Cast<string>().Count(l => l.EndsWith(" moved.")));
        }
    }
}
