/*
 * Copies a movie's metadata, poster and preview from a per-movie workspace data folder into the
 * folders used by a media player, and moves loose video files into folders of their own. Process
 * is the main path: GenerateXmlFile calls LoadXmlDataFile to read data.xml into a Movie, writes a
 * simplified <name>.xml beside it, and the copy helpers then place that xml, folder.jpg and
 * about.jpg under the jukebox and/or movie folders, as chosen by the checkboxes. Miniaturize loads
 * the same data to add a thumbnail to a list view. All settings and all logging go through static
 * WinForms controls, so every one of them must be assigned before any static method runs.
 * ResizePicture, saveJpeg and getEncoderInfo do the image scaling for posters and thumbnails.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Xml;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace yaDIS2mede8er
{
    /// <summary>
    /// Each instance holds one movie's data, filled by LoadXmlDataFile or CreatesXmlFile; the
    /// static members are shared by every call and carry the form's controls and options.
    /// </summary>
    public class Movie
    {
        // xml datas
        public string name;
        /// <summary>
        /// Read from info/title; Miniaturize uses it as both the image-list key and the list item
        /// text.
        /// </summary>
        public string title;
        public string originaltitle;      // optional
        public string year;
        public string plot;
        /// <summary>
        /// Read from item/filename. Process appends it to path and to the jukebox path to build
        /// folder names, and uses it as the base name of the copied xml.
        /// </summary>
        public string filename;
        /// <summary>
        /// Read from item/path. LoadXmlDataFile requires the directory to exist and then makes sure
        /// it ends with a backslash, so path + filename forms a folder path.
        /// </summary>
        public string path;
        /// <summary>
        /// Read from item/dunepath; the filelink element is built from this value plus "/" plus
        /// name.
        /// </summary>
        public string dunepath;
        public string rating;               // 0.0 -> 10.0 original
        /// <summary>
        /// Derived from rating by LoadXmlDataFile: the parsed value times ten, rounded, so "7.4"
        /// becomes 74. GenerateXmlFile writes this value, not rating.
        /// </summary>
        public decimal note;                // 0 -> 100 (modified)      
        /// <summary>
        /// Copied from item/date only after every check in LoadXmlDataFile has passed.
        /// </summary>
        public string processDate;
        public string runtime;
        public string certification;
        public string id;
        /// <summary>
        /// The five lists are appended to while loading, so a fresh Movie is needed for each load
        /// or the entries would repeat.
        /// </summary>
        public List<string> actors;
        public List<string> genres;
        public List<string> directors;
        public List<string> countries;
        public List<string> studios;
        /// <summary>
        /// Set to data.xml, or to the generated &lt;name&gt;.xml when that file already exists; the
        /// parse itself always reads data.xml.
        /// </summary>
        public FileInfo xmlsrc;
        public FileInfo xmldst;

        // movie media detail 
        public string media_format;            // general: Matroska
        public string media_source;            // general: yaDIS
        public string media_duration;          // general: 1h 50mn

        public string media_video_codec;       // video: h264
        public string media_video_resolution;  // video: 1920x1080
        public string media_video_framerate;    // video: 23.976fps
        public string media_video_aspectratio;  // video: 16/9
        
        public string media_audio_codec;        // audio: DTS
        public string media_audio_channels;     // audio: 5.1
        public string media_audio_languages;    // audio: VO, VTA, VF

        public string media_sub_languages;      // subtitles: English, French

        // UI links
        public static ListBox log;
        /// <summary>
        /// Only Folderize writes here; every other method logs to log.
        /// </summary>
        public static ListBox mainlog;
        /// <summary>
        /// pb and sl give progress for Folderize and ListMovie: one step per directory entry and
        /// the current movie name.
        /// </summary>
        public static ToolStripProgressBar pb;
        public static ToolStripStatusLabel sl;
        /// <summary>
        /// When true, the three copy methods skip the date comparison and copy every time.
        /// </summary>
        public static bool send_all;
        /// <summary>
        /// Selects the branch in Process: when checked, clean-up, thumbnails, jukebox and image
        /// copies run; otherwise only the xml is copied to the movie folder.
        /// </summary>
        public static CheckBox cb_dune_profile;
        /// <summary>
        /// cb_resize, nud_width, nud_height and nud_quality are read only by CopyFolderJpgFile,
        /// when it writes folder.jpg.
        /// </summary>
        public static CheckBox cb_resize;
        public static NumericUpDown nud_width;
        public static NumericUpDown nud_height;
        public static NumericUpDown nud_quality;
        /// <summary>
        /// Root folder of the jukebox target; it must already exist, though Process creates the
        /// per-movie subfolders under it.
        /// </summary>
        public static TextBox tb_agregateJukeBoxPath;
        /// <summary>
        /// cb_folderjpg, cb_aboutjpg and cb_moviexml choose which of the three files are copied to
        /// each target.
        /// </summary>
        public static CheckBox cb_folderjpg;
        public static CheckBox cb_aboutjpg;
        public static CheckBox cb_moviexml;
        /// <summary>
        /// The two target boxes are independent; with both checked, the same files go to the
        /// jukebox folder and then to the movie folder.
        /// </summary>
        public static CheckBox cb_target_yadisdefined;
        public static CheckBox cb_target_jukebox;
        /// <summary>
        /// When checked, Process rebuilds mini.jpg each run, while Miniaturize only builds it when
        /// missing.
        /// </summary>
        public static CheckBox cb_movie_tab;
        /// <summary>
        /// Miniaturize adds one image to il and one item to lv for each movie, and the item points
        /// at the image through its index.
        /// </summary>
        public static ListView lv;
        public static ImageList il;

        /// <summary>
        /// movieName must be the folder name under the workspace data folder, since every path to
        /// data.xml and the generated xml is built from it.
        /// </summary>
        public Movie(string movieName)
        {
            // The lists start empty so the loaders can add to them without null checks, and the
            // xml writers can test Count.
            this.actors = new List<string>();
            this.genres = new List<string>();
            this.directors = new List<string>();
            this.countries = new List<string>();
            this.studios = new List<string>();

            this.name = movieName;
        }

        // -----------------------------------
        // mini picture
        // -----------------------------------
        public static void Miniaturize(string movie)
        {
            // Example: with the workspace "D:\yadis" and movie "Alien", the folder is
            // "D:\yadis\data\Alien\", which holds data.xml, poster.jpg and mini.jpg.
            string m_DataFolder = Properties.Settings.Default.yadisWorkspacePath + @"\data\" + movie + @"\";
            Movie m_movie = new Movie(movie);
            // Loading fills title, which names the thumbnail and the list item below.
            LoadXmlDataFile(m_movie);

            // dune profile only
            if (cb_dune_profile.Checked)
            {
                // miniature
                if (!File.Exists(m_DataFolder + @"mini.jpg"))
                    CreateMiniature(m_DataFolder + "poster.jpg", m_DataFolder + @"mini.jpg");

                // tab : open miniature
                if (File.Exists(m_DataFolder + @"mini.jpg"))
                {
                    // The image is read from a copy in memory: Image.FromFile would keep mini.jpg
                    // locked for as long as the image list holds it, and the next run could not
                    // rewrite it.
                    Image m_miniature = Image.FromStream(new MemoryStream(File.ReadAllBytes(m_DataFolder + @"mini.jpg")));
                    // The image and the list item both carry the folder name, so a selection can
                    // be traced back to its data folder.
                    m_miniature.Tag = movie;

                    // Images are keyed by title; the item below finds its image by position rather
                    // than by this key.
                    il.Images.Add(m_movie.title, m_miniature);
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = m_movie.title;
                    lvi.Tag = movie;
                    // Add appends at the end, so the new image is the last one: with two images
                    // already loaded, this one gets index 2.
                    lvi.ImageIndex = il.Images.Count - 1;
                    lv.Items.Add(lvi);
                }
            }
        }

        // -----------------------------------
        // yaDIS mover
        // -----------------------------------
        public static bool Process(string movie)
        {
            // Becomes true as soon as any single copy succeeds, so the result means "at least one
            // file written", not "all requested files written".
            bool success = false;

            string m_dest;
            string m_src;
            string m_DestMovieFile;

            // The text is read once; the copy below gets a trailing backslash when needed, and the
            // text box is left unchanged.
            string m_agregateJukeBoxPath = tb_agregateJukeBoxPath.Text;

            // -------------------------------
            // lancement
            // -------------------------------
            log.Items.Add("'" + movie + "' in progress");
            // Selecting the newest line scrolls the log so it stays visible; the same pair of
            // lines recurs after each log entry.
            log.SelectedIndex = log.Items.Count - 1;

            // ------------------------------------
            // chargement et generation du xml
            // ------------------------------------
            Movie m_movie = new Movie(movie);
            // Same data folder layout as in Miniaturize; the poster, preview and generated xml are
            // all taken from here.
            string m_DataFolder = Properties.Settings.Default.yadisWorkspacePath + @"\data\" + movie + @"\";

            // The movie is loaded and <name>.xml is rewritten before any copy. If loading fails,
            // the reason is already logged and nothing is copied.
            if (GenerateXmlFile(m_movie) == false)
                return false;

            // -------------------------------
            // dune profile only
            // -------------------------------
            if (cb_dune_profile.Checked)
            {
                // The movie's own folder with no trailing backslash; CleanDuneGarbage adds its own
                // separator before each file name.
                m_dest = m_movie.path + m_movie.filename;
                CleanDuneGarbage(m_dest);

                // miniature
                if (cb_movie_tab.Checked)
                    CreateMiniature(m_DataFolder + "poster.jpg", m_DataFolder + "mini.jpg");

                // -------------------------------
                // folder agregate
                // -------------------------------
                if (cb_target_jukebox.Checked)
                {
                    // A missing jukebox root stops the whole movie, before any of the yadis-target
                    // copies.
                    if (!Directory.Exists(m_agregateJukeBoxPath))
                    {
                        log.Items.Add("Folder doesn't exists for jukebox target : " + m_agregateJukeBoxPath);
                        log.SelectedIndex = log.Items.Count - 1;

                        return false;
                    }

                    // Example: "E:\Jukebox" becomes "E:\Jukebox\", so the folder below is
                    // "E:\Jukebox\Alien\". An empty text never gets here, because Directory.Exists
                    // of an empty string is false.
                    if (!m_agregateJukeBoxPath.Substring(m_agregateJukeBoxPath.Length - 1).Equals(@"\"))
                        m_agregateJukeBoxPath += @"\";

                    m_dest = m_agregateJukeBoxPath + m_movie.filename;
                    if (!m_dest.Substring(m_dest.Length - 1).Equals(@"\"))
                        m_dest += @"\";

                    // The per-movie subfolder is created on demand, unlike the yadis target, which
                    // must already exist.
                    if (!Directory.Exists(m_dest))
                        Directory.CreateDirectory(m_dest);

                    // movie.xml
                    if (cb_moviexml.Checked)
                    {
                        // The source is the generated <name>.xml and the copy is renamed after
                        // filename, so it sits beside the movie with a matching name.
                        m_src = m_DataFolder + movie + ".xml";
                        m_DestMovieFile = m_dest + m_movie.filename + ".xml";
                        if (CopyXmlFile(movie, m_src, m_DestMovieFile))
                            success = true;
                    }

                    // poster file from jpeg
                    if (cb_folderjpg.Checked)
                    {
                        // The poster is stored as folder.jpg, possibly resized according to the
                        // resize settings.
                        m_src = m_DataFolder + "poster.jpg";
                        m_DestMovieFile = m_dest + "folder.jpg";
                        if (CopyFolderJpgFile(m_src, m_DestMovieFile))
                            success = true;
                    }

                    // preview file from jpeg
                    if (cb_aboutjpg.Checked)
                    {
                        // The preview is stored as about.jpg and is never resized.
                        m_src = m_DataFolder + "preview.jpg";
                        m_DestMovieFile = m_dest + "about.jpg";
                        if (CopyAboutJpgFile(m_src, m_DestMovieFile))
                            success = true;
                    }

                }

                // -------------------------------
                // folder yadis target
                // -------------------------------
                if (cb_target_yadisdefined.Checked)
                {
                    // Target is the movie's own folder, found through path, which was checked to
                    // exist while loading.
                    m_dest = m_movie.path + m_movie.filename;
                    if (!m_dest.Substring(m_dest.Length - 1).Equals(@"\"))
                        m_dest += @"\";

                    // This check runs after the jukebox copies, so a missing movie folder returns
                    // false even when those copies were made.
                    if (!Directory.Exists(m_dest))
                    {
                        log.Items.Add("Folder doesn't exists as target : " + m_dest);
                        log.SelectedIndex = log.Items.Count - 1;
                        return false;
                    }

                    // movie.xml
                    if (cb_moviexml.Checked)
                    {
                        m_src = m_DataFolder + movie + ".xml";
                        m_DestMovieFile = m_dest + m_movie.filename + ".xml";
                        if (CopyXmlFile(movie, m_src, m_DestMovieFile))
                            success = true;
                    }

                    // poster file from jpeg
                    if (cb_folderjpg.Checked)
                    {
                        m_src = m_DataFolder + "poster.jpg";
                        m_DestMovieFile = m_dest + "folder.jpg";
                        if (CopyFolderJpgFile(m_src, m_DestMovieFile))
                            success = true;
                    }

                    // preview file from jpeg
                    if (cb_aboutjpg.Checked)
                    {
                        m_src = m_DataFolder + "preview.jpg";
                        m_DestMovieFile = m_dest + "about.jpg";
                        if (CopyAboutJpgFile(m_src, m_DestMovieFile))
                            success = true;
                    }
                }
            }

            // -------------------------------
            // other profile
            // -------------------------------
            else
            {
                // -------------------------------
                // folder yadis target
                // -------------------------------
                m_dest = m_movie.path + m_movie.filename;
                // As in the dune profile, the xml goes inside the movie folder, not beside it.
                if (!m_dest.Substring(m_dest.Length - 1).Equals(@"\"))
                    m_dest += @"\";

                // Unlike the jukebox root, this folder is never created here; a missing one ends
                // the call with false.
                if (!Directory.Exists(m_dest))
                {
                    log.Items.Add("Folder doesn't exists as target : " + m_dest);
                    log.SelectedIndex = log.Items.Count - 1;
                    return false;
                }

                // movie.xml
                if (cb_moviexml.Checked)
                {
                    // In this profile the xml is the only file copied; posters, previews and
                    // thumbnails are untouched.
                    m_src = m_DataFolder + movie + ".xml";
                    m_DestMovieFile = m_dest + m_movie.filename + ".xml";
                    if (CopyXmlFile(movie, m_src, m_DestMovieFile))
                        success = true;
                }
            }

            // False also when no file box was checked or when every destination was already up to
            // date.
            return success;
        }

        // -----------------------------------
        // create Movie xml
        // -----------------------------------
        private static bool GenerateXmlFile(Movie m_movie)
        {
            // new dest 
            string m_dest = Properties.Settings.Default.yadisWorkspacePath + @"\data\" + m_movie.name + @"\" + m_movie.name + ".xml";

            // Loading comes before the writer is opened, so a failed load leaves any existing
            // <name>.xml as it was.
            if (LoadXmlDataFile(m_movie) == false)
                return false;

            // all ok, to populate new xml
            // The writer is closed on every path, an exception while writing included.
            using (TextWriter xml = new StreamWriter(m_dest))
            {
                // The document is built by string concatenation: each text is escaped, so an "&" or
                // "<" in a title, plot or name still gives well-formed xml.
                xml.Write("<?xml version=\"1.0\"  encoding=\"UTF-8\"?>");
                // Elements are written without indentation, one per line; readers should not
                // depend on layout beyond element order.
                xml.Write("\n<details>");
                xml.Write("\n<movie xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
                xml.Write("\n<title>" + SecurityElement.Escape(m_movie.title) + "</title>");
                xml.Write("\n<year>" + SecurityElement.Escape(m_movie.year) + "</year>");
                // note is a decimal already scaled to 0..100, so it needs no escaping: a rating of
                // "8.1" is written as 81.
                xml.Write("\n<rating>" + m_movie.note + "</rating>");
                xml.Write("\n<plot>" + SecurityElement.Escape(m_movie.plot) + "</plot>");
                // Holds item/date, copied into processDate by the loader.
                xml.Write("\n<date>" + SecurityElement.Escape(m_movie.processDate) + "</date>");
                // The runtime text is followed by " min", so "110" is written as "110 min".
                xml.Write("\n<runtime>" + SecurityElement.Escape(m_movie.runtime) + " min</runtime>");

                // An empty list becomes an empty element such as <genres/>, so the element is
                // present even with no data.
                if (m_movie.genres.Count > 0)
                {
                    xml.Write("\n<genres>");
                    foreach (string genre in m_movie.genres)
                        xml.Write("\n<genre>" + SecurityElement.Escape(genre) + "</genre>");
                    xml.Write("\n</genres>");
                }
                else
                    xml.Write("\n<genres/>");

                if (m_movie.directors.Count > 0)
                {
                    // Each director is written as a <name> inside a single <director> element, not
                    // as separate director elements.
                    xml.Write("\n<director>");
                    foreach (string director in m_movie.directors)
                        xml.Write("\n<name>" + SecurityElement.Escape(director) + "</name>");
                    xml.Write("\n</director>");
                }
                else
                    xml.Write("\n<director/>");

                if (m_movie.actors.Count > 0)
                {
                    xml.Write("\n<cast>");
                    foreach (string actor in m_movie.actors)
                        xml.Write("\n<actor>" + SecurityElement.Escape(actor) + "</actor>");
                    xml.Write("\n</cast>");
                }
                else
                    xml.Write("\n<cast/>");

                // calcul du "filelink"   dunepath  + / + name
                string m_filelink = m_movie.dunepath;

                // Pas de problemes de trailing slashes !
                if (!m_filelink.EndsWith("/"))
                    m_filelink += @"/";
                // The movie's data folder name is appended, not filename. Example: dunepath
                // "media/films" and name "Alien" give "media/films/Alien"; with "media/films/" no
                // second slash is added.
                m_filelink += m_movie.name;

                xml.Write("\n<filelink>" + SecurityElement.Escape(m_filelink) + "</filelink>");
                xml.Write("\n</movie>");
                xml.Write("\n</details>");
            }
            // Reaching here means both the load and the write completed.
            return true;
        }

        // -----------------------------------
        // old desktop create Movie xml
        // -----------------------------------
        private static bool CreatesXmlFile(Movie m_movie)
        {
            // Does the load and the write in one pass. It reads a subset of the fields
            // LoadXmlDataFile reads (no original_title), and it keeps the scaled rating in a local
            // instead of note.
            XmlDocument doc;
            XmlNodeList nodes;
            XmlNode node;
            string nval, strdate;      // node value buffer

            // from source data to create .xml for each movie
            string src = Properties.Settings.Default.yadisWorkspacePath + @"\data\" + m_movie.name + @"\data.xml";

            // new dest 
            string dest = Properties.Settings.Default.yadisWorkspacePath + @"\data\" + m_movie.name + @"\" + m_movie.name + ".xml";

            // Nothing is loaded when data.xml is missing; the message is added without moving the
            // selection.
            if (File.Exists(src) == false)
            {
                log.Items.Add(" no data.xml in source folder, movie skipped");
                return false;
            }

            // load original xml, with filtering
            doc = new XmlDocument();
            // XmlDocument.Load throws on malformed xml; nothing here catches it, so the exception
            // leaves this method.
            doc.Load(src);

            // item
            node = doc.SelectSingleNode("/data/item");
            // SelectSingleNode returns null when an element is missing, so a data.xml lacking any
            // element read here ends in a NullReferenceException.
            m_movie.filename = node.SelectSingleNode("filename").InnerText;
            m_movie.path = node.SelectSingleNode("path").InnerText;
            // The movie folder named in data.xml must be reachable, or generation stops before any
            // output is opened.
            if (Directory.Exists(m_movie.path) == false)
            {
                log.Items.Add("unreachable directory '" + m_movie.path + "', generation aborted");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }
            // Pas de problemes de trailing slashes !
            if (!m_movie.path.Substring(m_movie.path.Length - 1).Equals(@"\"))
                m_movie.path += @"\";

            m_movie.dunepath = node.SelectSingleNode("dunepath").InnerText;
            nval = node.SelectSingleNode("folder").InnerText;
            // A folder value of "no" means the movie has no folder of its own in the target
            // directory, and is refused.
            if (nval.Equals("no"))
            {
                log.Items.Add("has no folder in target dir, generation aborted");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }
            nval = node.SelectSingleNode("type").InnerText;
            // Only type "0" is accepted; any other value is refused as not a movie.
            if (!nval.Equals("0"))
            {
                log.Items.Add("only 'movie' type supported, no series yet, title skipped");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }
            nval = node.SelectSingleNode("status").InnerText;
            // Status must be "0" or "1"; any other value stops generation.
            if (!nval.Equals("1") && !nval.Equals("0"))
            {
                log.Items.Add("must be processed in yadis, movie skipped");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }
            strdate = node.SelectSingleNode("date").InnerText;

            // info
            node = doc.SelectSingleNode("/data/info");
            m_movie.title = node.SelectSingleNode("title").InnerText;
            m_movie.plot = node.SelectSingleNode("plot").InnerText;
            m_movie.year = node.SelectSingleNode("year").InnerText;
            m_movie.runtime = node.SelectSingleNode("runtime").InnerText;
            m_movie.certification = node.SelectSingleNode("certification").InnerText;
            m_movie.rating = node.SelectSingleNode("rating").InnerText;

            // genres
            node = doc.SelectSingleNode("/data/info/genres");
            // Each list gets one entry per child element, in document order; an empty container
            // adds nothing.
            nodes = node.SelectNodes("genre");
            foreach (XmlNode element in nodes)
                m_movie.genres.Add(element.InnerText);

            // studios
            node = doc.SelectSingleNode("/data/info/studios");
            nodes = node.SelectNodes("studio");
            foreach (XmlNode element in nodes)
                m_movie.studios.Add(element.InnerText);

            // countries
            node = doc.SelectSingleNode("/data/info/countries");
            nodes = node.SelectNodes("country");
            foreach (XmlNode element in nodes)
                m_movie.countries.Add(element.InnerText);

            // actors
            node = doc.SelectSingleNode("/data/info/actors");
            nodes = node.SelectNodes("actor");
            foreach (XmlNode element in nodes)
                m_movie.actors.Add(element.InnerText);

            // directors
            node = doc.SelectSingleNode("/data/info/directors");
            nodes = node.SelectNodes("director");
            foreach (XmlNode element in nodes)
                m_movie.directors.Add(element.InnerText);

            // all ok, to populate new xml
            TextWriter xml = new StreamWriter(dest);

            xml.Write("<?xml version=\"1.0\"  encoding=\"UTF-8\"?>");
            xml.Write("\n<details>");
            xml.Write("\n<movie xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
            xml.Write("\n<title>" + SecurityElement.Escape(m_movie.title) + "</title>");
            xml.Write("\n<year>" + SecurityElement.Escape(m_movie.year) + "</year>");

            decimal rating = 0;
            try
            {
                // Parsed with the current culture, so under a French culture "7,4" gives 74, while
                // "7.4" fails to parse and the movie is skipped.
                rating = Decimal.Parse(m_movie.rating, System.Threading.Thread.CurrentThread.CurrentCulture) * 10;
                // Math.Round defaults to banker's rounding: 7.25 becomes 72.5, which rounds to 72,
                // while 7.35 becomes 73.5, which rounds to 74.
                rating = Math.Round(rating, 0);
            }
            catch (Exception)
            {
                // pb conversion rating
                log.Items.Add("error processing <rating>, value " + m_movie.rating + " doesn't match you local numbering settings : " + System.Threading.Thread.CurrentThread.CurrentCulture + ", movie skipped");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }

            xml.Write("\n<rating>" + rating + "</rating>");
            xml.Write("\n<plot>" + SecurityElement.Escape(m_movie.plot) + "</plot>");
            xml.Write("\n<date>" + SecurityElement.Escape(strdate) + "</date>");
            xml.Write("\n<runtime>" + SecurityElement.Escape(m_movie.runtime) + " min</runtime>");

            if (m_movie.genres.Count > 0)
            {
                xml.Write("\n<genres>");
                foreach (string genre in m_movie.genres)
                    xml.Write("\n<genre>" + SecurityElement.Escape(genre) + "</genre>");
                xml.Write("\n</genres>");
            }
            else
                xml.Write("\n<genres/>");

            if (m_movie.directors.Count > 0)
            {
                xml.Write("\n<director>");
                foreach (string director in m_movie.directors)
                    xml.Write("\n<name>" + SecurityElement.Escape(director) + "</name>");
                xml.Write("\n</director>");
            }
            else
                xml.Write("\n<director/>");

            if (m_movie.actors.Count > 0)
            {
                xml.Write("\n<cast>");
                foreach (string actor in m_movie.actors)
                    xml.Write("\n<actor>" + SecurityElement.Escape(actor) + "</actor>");
                xml.Write("\n</cast>");
            }
            else
                xml.Write("\n<cast/>");

            // calcul du "filelink"   dunepath  + / + name
            string filelink = m_movie.dunepath;

            // Pas de problemes de trailing slashes !
            if (!filelink.EndsWith("/"))
                filelink += @"/";
            filelink += m_movie.name;

            xml.Write("\n<filelink>" + SecurityElement.Escape(filelink) + "</filelink>");
            xml.Write("\n</movie>");
            xml.Write("\n</details>");
            // Close flushes the buffered text; until then the file may be incomplete on disk.
            xml.Close();
            return true;
        }

        // -----------------------------------
        // create Movie Object from Xml
        // -----------------------------------
        public static bool LoadXmlDataFile(Movie m_movie)
        {
            // Each check that fails logs a line with the movie name and returns false; the fields
            // read before that point stay set on m_movie.
            XmlDocument doc;
            XmlNodeList nodes;
            XmlNode node;
            string nval, strdate;      // node value buffer

            // from source data to create .xml for each movie
            string src = Properties.Settings.Default.yadisWorkspacePath + @"\data\" + m_movie.name + @"\data.xml";

            // dest xml
            string dest = Properties.Settings.Default.yadisWorkspacePath + @"\data\" + m_movie.name + @"\" + m_movie.name + ".xml";

            // Every later step reads this file, so its absence ends the load at once.
            if (File.Exists(src) == false)
            {
                log.Items.Add(m_movie.name + ", no data.xml in source folder, movie skipped");
                return false;
            }

            // src xml
            m_movie.xmlsrc = new FileInfo(src);

            // When the generated xml already exists, xmlsrc points at it instead of data.xml.
            if (File.Exists(dest))
                m_movie.xmlsrc = new FileInfo(dest);

            // load original xml, with filtering
            doc = new XmlDocument();
            doc.Load(src);

            // item----------------------
            node = doc.SelectSingleNode("/data/item");
            // The reads below use the same element layout as CreatesXmlFile, so a change to
            // data.xml's structure affects both.
            m_movie.filename = node.SelectSingleNode("filename").InnerText;
            m_movie.path = node.SelectSingleNode("path").InnerText;
            if (Directory.Exists(m_movie.path) == false)
            {
                log.Items.Add(m_movie.name + ", unreachable directory '" + m_movie.path + "', movie skipped");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }
            // Example: "D:\Movies\Alien" becomes "D:\Movies\Alien\", so Process can append
            // filename directly.
            if (!m_movie.path.Substring(m_movie.path.Length - 1).Equals(@"\"))
                m_movie.path += @"\";

            m_movie.dunepath = node.SelectSingleNode("dunepath").InnerText;
            // "no" means no folder of its own in the target directory.
            nval = node.SelectSingleNode("folder").InnerText;
            if (nval.Equals("no"))
            {
                log.Items.Add(m_movie.name + ", has no folder in target dir, movie skipped");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }
            nval = node.SelectSingleNode("type").InnerText;
            // Only the value "0" passes.
            if (!nval.Equals("0"))
            {
                log.Items.Add("only 'movie' type supported, no series yet, title skipped");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }
            nval = node.SelectSingleNode("status").InnerText;
            // Both "0" and "1" are accepted; every other status value refuses the movie.
            if (!nval.Equals("1") && !nval.Equals("0"))
            {
                log.Items.Add(m_movie.name + ", must be processed in yadis, movie skipped");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }
            // Kept in a local and stored in processDate only once the rating has parsed.
            strdate = node.SelectSingleNode("date").InnerText;

            // info--------------------
            node = doc.SelectSingleNode("/data/info");
            m_movie.title = node.SelectSingleNode("title").InnerText;
            // Required here although the field is marked optional: a data.xml without
            // original_title makes SelectSingleNode return null and the read throw.
            m_movie.originaltitle = node.SelectSingleNode("original_title").InnerText;
            m_movie.plot = node.SelectSingleNode("plot").InnerText;
            m_movie.year = node.SelectSingleNode("year").InnerText;
            m_movie.runtime = node.SelectSingleNode("runtime").InnerText;
            m_movie.certification = node.SelectSingleNode("certification").InnerText;
            m_movie.rating = node.SelectSingleNode("rating").InnerText;

            // genres
            node = doc.SelectSingleNode("/data/info/genres");
            // Appends to the lists, so each call needs a new Movie; every caller in this class
            // creates one.
            nodes = node.SelectNodes("genre");
            foreach (XmlNode element in nodes)
                m_movie.genres.Add(element.InnerText);

            // studios
            node = doc.SelectSingleNode("/data/info/studios");
            nodes = node.SelectNodes("studio");
            foreach (XmlNode element in nodes)
                m_movie.studios.Add(element.InnerText);

            // countries
            node = doc.SelectSingleNode("/data/info/countries");
            nodes = node.SelectNodes("country");
            foreach (XmlNode element in nodes)
                m_movie.countries.Add(element.InnerText);

            // actors
            node = doc.SelectSingleNode("/data/info/actors");
            nodes = node.SelectNodes("actor");
            foreach (XmlNode element in nodes)
                m_movie.actors.Add(element.InnerText);

            // directors
            node = doc.SelectSingleNode("/data/info/directors");
            nodes = node.SelectNodes("director");
            foreach (XmlNode element in nodes)
                m_movie.directors.Add(element.InnerText);

            decimal rating = 0;
            try
            {
                // Same culture-dependent parse as in CreatesXmlFile: under an English culture
                // "6.8" gives 68.
                rating = Decimal.Parse(m_movie.rating, System.Threading.Thread.CurrentThread.CurrentCulture) * 10;
                rating = Math.Round(rating, 0);
                // note is set only when the parse and rounding succeed; on failure it keeps its
                // earlier value.
                m_movie.note = rating;
            }
            catch (Exception)
            {
                // pb conversion rating
                log.Items.Add("error processing <rating>, value " + m_movie.rating + " doesn't match you local numbering settings : " + System.Threading.Thread.CurrentThread.CurrentCulture + ", movie skipped");
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }

            // Set last, so a non-null processDate means the whole load passed.
            m_movie.processDate = strdate;

            // On true, every field written by GenerateXmlFile has been filled.
            return true;
        }

        // ------------------------------------------------
        // copy movie xml
        // ------------------------------------------------
        private static bool CopyXmlFile(string movieName, string srcFile, string dstFile)
        {
            // The date checked is that of data.xml, not srcFile, because srcFile is the <name>.xml
            // that GenerateXmlFile has just rewritten.
            bool success = false;
            bool bCopy = false;

            // last date : movie_name\data.xml
            string m_src = Properties.Settings.Default.yadisWorkspacePath + @"\data\" + movieName + @"\data.xml";

            // send all ?
            if (send_all == true)
            {
                bCopy = true;
            }
            else
            {
                // dest file exists
                if (File.Exists(dstFile))
                {
                    // last date
                    FileInfo dstfileinfo = new FileInfo(dstFile);

                    // Only whole days are compared: data.xml changed today at 14:00 and a
                    // destination written today at 09:00 gives equal dates, so no copy is made.
                    FileInfo srcinfo = new FileInfo(m_src);
                    DateTime srcdate = srcinfo.LastWriteTime;

                    // if (src > dest) copy
                    if (srcdate.Date > dstfileinfo.LastWriteTime.Date)
                        bCopy = true;
                    else
                    {
                        log.Items.Add("no newer file for " + dstFile);
                        log.SelectedIndex = log.Items.Count - 1;
                    }
                }
                else
                    bCopy = true;
            }

            // copy dest
            if (bCopy)
            {
                // The existing file is deleted before copying even though the copy is told to
                // overwrite.
                if (File.Exists(dstFile))
                    File.Delete(dstFile);

                File.Copy(srcFile, dstFile, true);

                // The log names the destination, the file a user would look for.
                log.Items.Add(dstFile + " generated.");
                log.SelectedIndex = log.Items.Count - 1;
                success = true;
            }

            // False when the destination was judged up to date; a failed copy throws rather than
            // returning false.
            return success;
        }

        /// <summary>
        /// Writes folder.jpg from the poster, either as a straight copy or resized, using the same
        /// whole-day date rule as CopyXmlFile but comparing the image itself.
        /// </summary>
        private static bool CopyFolderJpgFile(string srcFile, string dstFile)
        {
            bool success = false;
            bool bCopy = false;

            // resize settings
            bool resize = cb_resize.Checked;
            // The NumericUpDown values are decimals; the casts keep only the integer part.
            int width = (int)nud_width.Value;
            int height = (int)nud_height.Value;
            long jpegQuality = (long)nud_quality.Value;

            // A missing poster is logged and reported as false without touching any existing
            // destination.
            if (!File.Exists(srcFile))
            {
                log.Items.Add("copyjpg no source file: " + srcFile);
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }

            // send all ?
            if (send_all == true)
            {
                bCopy = true;
            }
            else
            {
                // dest file exists
                if (File.Exists(dstFile))
                {
                    // last date
                    FileInfo dstfileinfo = new FileInfo(dstFile);

                    // Source and destination dates are compared by calendar day only, so an edit
                    // made on the same day as the last copy is not picked up.
                    FileInfo srcinfo = new FileInfo(srcFile);
                    DateTime srcdate = srcinfo.LastWriteTime;

                    // if (src > dest) copy
                    if (srcdate.Date > dstfileinfo.LastWriteTime.Date)
                        bCopy = true;
                    else
                    {
                        log.Items.Add("no newer file for " + dstFile);
                        log.SelectedIndex = log.Items.Count - 1;
                    }
                }
                else
                    bCopy = true;
            }

            // copy dest
            if (bCopy)
            {
                // Resizing stretches the poster to exactly width by height, with no regard to its
                // aspect ratio.
                if (resize)
                {
                    // resize mode
                    ResizePicture(srcFile, dstFile, width, height, jpegQuality);

                    // Marked a success once ResizePicture returns; saveJpeg saves nothing when no
                    // JPEG encoder is found, and that case is not reported here.
                    success = true;
                }
                else
                {
                    // simple copy
                    File.Copy(srcFile, dstFile, true);

                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Builds the list-view thumbnail at a fixed 125 by 188 and quality 100, replacing any
        /// existing mini.jpg.
        /// </summary>
        private static void CreateMiniature(string srcFile, string dstFile)
        {
            int width = 125;
            int height = 188;
            long quality = 100;

            // Without a poster nothing is written, so Miniaturize later finds no mini.jpg and adds
            // no item.
            if (File.Exists(srcFile))
                ResizePicture(srcFile, dstFile, width, height, quality);
        }

        /// <summary>
        /// Copies the preview as about.jpg with the same whole-day date rule as the other copy
        /// methods, but never resizes it.
        /// </summary>
        private static bool CopyAboutJpgFile(string srcFile, string dstFile)
        {
            bool success = false;
            bool bCopy = false;

            // A missing preview.jpg is logged and reported as false.
            if (!File.Exists(srcFile))
            {
                log.Items.Add("copyjpg no source file: " + srcFile);
                log.SelectedIndex = log.Items.Count - 1;
                return false;
            }

            // send all ?
            if (send_all == true)
            {
                bCopy = true;
            }
            else
            {
                // dest file exists
                if (File.Exists(dstFile))
                {
                    // last date
                    FileInfo dstfileinfo = new FileInfo(dstFile);

                    FileInfo srcinfo = new FileInfo(srcFile);
                    DateTime srcdate = srcinfo.LastWriteTime;

                    // if (src > dest) copy
                    if (srcdate.Date > dstfileinfo.LastWriteTime.Date)
                        bCopy = true;
                    else
                    {
                        log.Items.Add("no newer file for " + dstFile);
                        log.SelectedIndex = log.Items.Count - 1;
                    }
                }
                else
                    bCopy = true;
            }

            // copy dest
            if (bCopy)
            {
                // simple copy
                File.Copy(srcFile, dstFile, true);
                // File.Copy with overwrite replaces the destination in place; there is no delete
                // step here.
                success = true;
            }

            return success;
        }

        // -------------------------------------------------------------------------
        // clean garbage if existing
        // 1) background.jpg
        // 2) dune_folder.txt
        // 3) icon.aai
        // -------------------------------------------------------------------------
        private static void CleanDuneGarbage(string destFolder)
        {
            // Deletes dune_folder.txt, icon.aai and background.jpg from the folder when present; a
            // missing folder or missing file is skipped without a log line.
            if (Directory.Exists(destFolder))
            {
                // file : dune_folder.txt
                string destFilePath = destFolder + @"\dune_folder.txt";
                if (File.Exists(destFilePath))
                    File.Delete(destFilePath);

                // file : icon.aai
                destFilePath = destFolder + @"\icon.aai";
                if (File.Exists(destFilePath))
                    File.Delete(destFilePath);

                // file : background.jpg
                destFilePath = destFolder + @"\background.jpg";
                if (File.Exists(destFilePath))
                    File.Delete(destFilePath);
            }
        }

        // ----------------------------------------------------------------------------------
        // from file name remove extension and put it into folder with same name than file
        // ----------------------------------------------------------------------------------
        public static void Folderize(string sourceDir)
        {
            // Moves each top-level .mkv, .avi or .iso file of sourceDir into a subfolder named
            // after it, replacing a file of the same name already there.
            pb.Value = 0;
            sl.Text = "";

            // movies liste (mkv/avi/iso)
            DirectoryInfo diSource = new DirectoryInfo(sourceDir);
            // Only the top level is listed; files already inside subfolders are not touched.
            FileInfo[] files = diSource.GetFiles("*.*");

            pb.Minimum = 0;
            // The maximum counts every entry, not only movies, so the bar ends full after the last
            // file whatever its type.
            pb.Maximum = files.Length;
            pb.Step = 1;
            pb.Value = 0;

            string file;
            string ext;
            string destFolder;
            string fSource;
            string destFilePath;

            foreach (FileInfo fileinfo in files)
            {
                pb.PerformStep();

                file = fileinfo.Name;
                ext = fileinfo.Name;
                // The last four characters are dropped to get the folder name, which assumes a dot
                // and three letters. "Film.mkv" gives the folder "Film". A name shorter than four
                // characters is left where it is.
                if (file.Length < 4)
                    continue;
                file = file.Substring(0, file.Length - 4);

                // The last three characters, lowercased: "Film.MKV" gives "mkv" and so qualifies.
                ext = ext.Substring(ext.Length - 3, 3).ToLower();
                if (ext == "mkv" || ext == "avi" || ext == "iso")
                {
                    sl.Text = "Movie : " + file;

                    // create folder
                    if (!Directory.Exists(sourceDir + @"\" + file))
                        Directory.CreateDirectory(sourceDir + @"\" + file);

                    // move movie
                    destFolder = sourceDir + @"\" + file + @"\";
                    // The separator is inserted here, so sourceDir may be given with or without a
                    // trailing backslash only in the sense that a doubled one is tolerated by the
                    // file system.
                    fSource = sourceDir + @"\" + fileinfo.Name;
                    destFilePath = destFolder + fileinfo.Name;
                    // The folder was created just above, so this test only fails if creation did
                    // not take effect.
                    if (Directory.Exists(destFolder))
                    {
                        // destination file exists ?
                        if (File.Exists(destFilePath))
                            File.Delete(destFilePath);             // on efface le fichier précédent en clash (pour éviter une exception)

                        // on bouge le fichier
                        File.Move(fSource, destFilePath);

                        // Logged to mainlog, not log as the other methods do.
                        mainlog.Items.Add(fileinfo.Name + " moved.");
                        mainlog.SelectedIndex = mainlog.Items.Count - 1;
                    }
                }

                // evite que la fenetre ne soit figée pendant les moves
                System.Windows.Forms.Application.DoEvents();
            }
        }

        // ----------------------------------------------------------------------------------------------------
        // works with System.Drawing, or .Media.Image (which need an external reference and is too complex)
        // ----------------------------------------------------------------------------------------------------
        public static void ResizePicture(string srcFile, string dstFile, int width, int height, long jpegQuality)
        {
            // A missing source returns without writing and without logging.
            if (!File.Exists(srcFile))
                return;

            // libgdiplus doesn't map backslashes: the full path is the mapped one.
            System.Drawing.Image image = System.Drawing.Image.FromFile(Path.GetFullPath(srcFile));

            // Draw in new Bitmap in the new dims
            System.Drawing.Bitmap bm = new System.Drawing.Bitmap(width, height);
            // The new Bitmap uses the default 32-bit ARGB format; bicubic interpolation is set
            // before drawing.
            Graphics g = System.Drawing.Graphics.FromImage(bm);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Stretches to fill the target: a 1000 by 1500 poster drawn at 125 by 188 changes its
            // ratio slightly, from 0.667 to 0.665.
            g.DrawImage(image, 0, 0, width, height);
            // The graphics object and the source image are released before saving, so the source
            // file is not kept locked.
            g.Dispose();
            image.Dispose();

            // The image is saved through a fresh Bitmap copy of bm; both are released after.
            using (System.Drawing.Bitmap copy = new System.Drawing.Bitmap(bm))
                saveJpeg(dstFile, copy, jpegQuality);
            bm.Dispose();
        }

        // Save an image as a jpeg image, with the given quality 
        private static void saveJpeg(string path, System.Drawing.Bitmap img, long quality)
        {
            // Encoder.Quality takes a long from 0 to 100; the value from the quality control is
            // passed through unchanged.
            EncoderParameter qualityParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            ImageCodecInfo jpegCodec = getEncoderInfo("image/jpeg");

            // Without a JPEG encoder the image is silently not saved, and callers still see
            // success.
            if (jpegCodec == null)
                return;

            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;

            // The path is made absolute before saving, as ResizePicture does on load.
            img.Save(Path.GetFullPath(path), jpegCodec, encoderParams);
        }

        // Returns the image codec with the given mime type 
        private static ImageCodecInfo getEncoderInfo(string mimeType)
        {
            // Returns the first encoder whose MIME type equals the argument exactly, or null when
            // none matches.
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

            for (int i = 0; i < codecs.Length; i++)
            {
                if (codecs[i].MimeType == mimeType)
                    return codecs[i];
            }

            return null;
        }

        // **************************************************************
        // Movie liste : version old - desktop
        //      to process in yaDIS/data
        // **************************************************************
        public static void ListMovie(string sourceDir, string outputFile)
        {
            // Same moves as Folderize but reporting to log, which it clears first.
            pb.Value = 0;
            sl.Text = "";
            log.Items.Clear();

            // movies liste (mkv/avi/iso)
            DirectoryInfo diSource = new DirectoryInfo(sourceDir);
            FileInfo[] files = diSource.GetFiles("*.*");

            pb.Minimum = 0;
            pb.Maximum = files.Length;
            pb.Step = 1;
            pb.Value = 0;

            string file;
            string ext;
            string destFolder;
            string fSource;
            string destFilePath;

            foreach (FileInfo fileinfo in files)
            {
                pb.PerformStep();

                file = fileinfo.Name;
                ext = fileinfo.Name;
                // Names shorter than four characters are skipped, as in Folderize.
                if (file.Length < 4)
                    continue;
                file = file.Substring(0, file.Length - 4);

                ext = ext.Substring(ext.Length - 3, 3).ToLower();
                if (ext == "mkv" || ext == "avi" || ext == "iso")
                {
                    // The status label shows the name without its extension.
                    sl.Text = "Movie : " + file;

                    // create folder
                    if (!Directory.Exists(sourceDir + file))
                        Directory.CreateDirectory(sourceDir + file);

                    // move movie
                    destFolder = sourceDir + file + @"\";
                    // No separator is inserted, so sourceDir must end with a backslash:
                    // "D:\Films\" with "Alien.mkv" gives "D:\Films\Alien\Alien.mkv", while
                    // "D:\Films" would give "D:\FilmsAlien\Alien.mkv".
                    fSource = sourceDir + fileinfo.Name;
                    destFilePath = destFolder + fileinfo.Name;
                    if (Directory.Exists(destFolder))
                    {
                        // destination file exists ?
                        if (File.Exists(destFilePath))
                            File.Delete(destFilePath);             // on efface le fichier précédent en clash (pour éviter une exception)

                        // on bouge le fichier
                        File.Move(fSource, destFilePath);

                        // Only moved files are logged; non-movie entries pass without a line.
                        log.Items.Add(fileinfo.Name + " moved.");
                        log.SelectedIndex = log.Items.Count - 1;
                    }
                }

                // evite que la fenetre ne soit figée pendant les moves
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
