using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MusicLearner
{
    public class Manager
    {
        public const string root = "mnt/sdcard"; //This will be different if you are running on the simulator.
        public bool AllInOneList;

        /// <summary>
        /// This class implements a singleton since only one thing should be playing at a time (and
        /// to share it between the activities).
        /// </summary>
        static Manager _instance;
        public static Manager Instance
        {
            // The instance is created on first access and shared by all activities.
            get { return _instance ?? (_instance = new Manager()); }
        }

        /// <summary>
        /// Private constructor so only the singleton is used.
        /// </summary>
        Manager()
        {
            CurrentDir = null;
            _mediaPlayer = new Android.Media.MediaPlayer();
            _mediaPlayer.Completion += new EventHandler(_mediaPlayer_Completion);
        }

        /// <summary>
        /// provide a way for the lesson activity to find what directory the user is currently in.
        /// </summary>
        public string CurrentDir { get; set; }
        protected List<SongInfo> songs; 
        private void DiscoverSongs()
        {
            DiscoverSongsInDir(root);
        }

        public void DiscoverSongsInDir(string dirName)
        {
            // Each scan replaces the list, so Songs reflects only the latest directory. Before any
            // scan, Songs is null.
            songs = new List<SongInfo>();
            // A null directory falls back to root.
            string directory = dirName ?? root;
            if (Directory.Exists(directory)) AddFilesFromDir(directory);
        }

        private void AddFilesFromDir(string dirname)
        {
            //Is the directory exists
            if (!Directory.Exists(dirname)) return;

            // The subdirectories are read once. They become navigation entries in folder mode, or
            // are scanned recursively when AllInOneList is set.
            string[] directories = Directory.GetDirectories(dirname);
            
            //if we are only showing 1 dir, add options for up and sub dirs
            if (AllInOneList == false)
            {
                // The up entry points at the parent path, cut at the last "/". For example,
                // "mnt/sdcard/Music" gives "mnt/sdcard". It is left out at root, so navigation
                // never climbs above root.
                if (dirname != root) songs.Add(new SongInfo
                                               {
                                                   Type = FileType.UpDir,
                                                   MusicFile = dirname.Substring(0, dirname.LastIndexOf("/")),
                                                   SongName = "Up one level"
                                               });

                foreach (var name in directories)
                    songs.Add(new SongInfo
                              {
                                  Type = FileType.Directory,
                                  MusicFile = name,
                                  SongName = Path.GetFileName(name)
                              });
            }

            //get music files
            string[] files = Directory.GetFiles(dirname, "*.mp3");

            //for all music files, add them with their lyrics file if there is one.
            foreach (string f in files)
                //Sometimes music and lyrics are in the same dir
                if (!CheckAddSong(f, f + ".txt"))
                {
                    //Sometimes they are in a sub directory
                    if (!CheckAddSong(f, Path.GetDirectoryName(f) + "/" + "Lyrics/" + Path.GetFileNameWithoutExtension(f) + ".txt"))
                    {
                        //or it has no lyrics
                        AddSongNoLyrics(f);
                    }
                }
            

            //if we're one dir, then process all subdirs
            if (AllInOneList)
                foreach (var dir in directories)
                    AddFilesFromDir(dir);
        }

        private bool CheckAddSong(string file, string lyrics)
        {
            // The same-folder "song.mp3.txt" is tried before "Lyrics/song.txt". The first file
            // that exists is used and the other is ignored.
            if (File.Exists(lyrics))
            {
                //add filename and langugage list
                var langs = from s in File.ReadAllLines(lyrics)
                            where s.StartsWith("%%%")
                            select s.Substring(3);

                // Languages are the lyrics lines starting with "%%%", with that prefix stripped.
                // For example, "%%%French" gives "French".
                List<string> lang = new List<string>(langs);
                // A song with a lyrics file always lists at least one language. Songs without
                // lyrics get an empty list instead.
                if (lang.Count == 0) lang.Add("Unknown");

                songs.Add(new SongInfo
                {
                    Type = FileType.Song,
                    MusicFile = file,
                    LyricsFile = lyrics,
                    SongName = Path.GetFileNameWithoutExtension(file),
                    Languages = lang
                });
                return true;
            }
            return false;
        }

        private void AddSongNoLyrics(string file)
        {
            songs.Add(new SongInfo {
                Type = FileType.Song,
                MusicFile = file,
                LyricsFile = string.Empty,
                SongName = Path.GetFileNameWithoutExtension(file),
                Languages = new List<string>()
            });
        } 

        public List<SongInfo> Songs
        {
            get { return songs; }
        }
        public SongInfo GetItem(int number)
        {
            // An index past the end, or any index before the first scan, gives null rather than an exception.
            if (songs == null || number >= songs.Count) return null;
            return songs[number];
        }

        /// <summary>
        /// Play the song.
        /// </summary>
        public void StartPlay(SongInfo song)
        {
            //if something is already playing, stop it
            if (_mediaPlayer.IsPlaying) _mediaPlayer.Stop();
            //Playback
            _mediaPlayer.Reset();
            // Reset must come before SetDataSource, because MediaPlayer only accepts a new source
            // in its idle state.
            _mediaPlayer.SetDataSource(song.MusicFile);
            // Prepare runs synchronously, so Start only happens once the file is ready.
            _mediaPlayer.Prepare();
            _mediaPlayer.Start();
            //use to that we know what's playing
            _currentSong = song;
        }

        /// <summary>
        /// Stop the playback and remove the focus from the song.
        /// </summary>
        public void Stop()
        {
            _mediaPlayer.Stop();
            _currentSong = null;
        }

        public void Pause()
        {
            _mediaPlayer.Pause();
        }

        /// <summary>
        /// Let others know when a song completes.
        /// </summary>
        public event EventHandler Completed;
        protected void OnCompleted()
        {
            if (Completed != null) Completed(this, EventArgs.Empty);
        }

        void _mediaPlayer_Completion(object sender, EventArgs e)
        {
            // CurrentSong is cleared before Completed fires, so listeners already see nothing as
            // playing.
            _currentSong = null;
            OnCompleted();
        }

        public void Resume()
        {
            _mediaPlayer.Start();
        }

        SongInfo _currentSong;
        public SongInfo CurrentSong
        {
            get { return _currentSong; }
        }


        public bool IsPlaying
        {
            get { return _mediaPlayer.IsPlaying; }
        }
        Android.Media.MediaPlayer _mediaPlayer;
    }
}
