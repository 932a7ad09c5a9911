#pragma warning disable 1591

namespace MusicLearner {
	
	
	/// <summary>
	///  Auto-generated class.
	/// </summary>
	public partial class Resource {
		
		public partial class Id {
			
			// aapt resource value: 0x7f050012
			public const int btnCrlyrApply = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int btnCrlyrCancel = 2131034131;
			
			// aapt resource value: 0x7f050014
			public const int etText = 2131034132;
			
			// aapt resource value: 0x7f050007
			public const int ivIcon = 2131034119;
			
			// aapt resource value: 0x7f05000d
			public const int ivNoSong = 2131034125;
			
			// aapt resource value: 0x7f050008
			public const int linearLayout1 = 2131034120;
			
			// aapt resource value: 0x7f05000f
			public const int linearLayout2 = 2131034127;
			
			// aapt resource value: 0x7f05000b
			public const int llMain = 2131034123;
			
			// aapt resource value: 0x7f050015
			public const int lvFiles = 2131034133;
			
			// aapt resource value: 0x7f05000c
			public const int lvSong1 = 2131034124;
			
			// aapt resource value: 0x7f050000
			public const int textView1 = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int textView1_1 = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int textView2 = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int textView2_2 = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int textView3 = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int textView4 = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int textView5 = 2131034118;
			
			// aapt resource value: 0x7f050009
			public const int tvFileName = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int tvLanguages = 2131034122;
			
			// aapt resource value: 0x7f05000e
			public const int tvLeft = 2131034126;
			
			// aapt resource value: 0x7f050010
			public const int tvRight = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int tvSongName = 2131034129;

			
			static Id() {
                // Nothing to do
            }

			private Id() {
                // Nothing to do
            }
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int About = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int FilesItem = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int ListenH = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ListenNothing = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ListenV = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ListItemForSong = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ListItemForSongO = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int ListItemForSongT = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int LyricsFile = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Main = 2130903049;

			
			static Layout() {
                // Nothing to do
            }

			private Layout() {
                // Nothing to do
            }
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f040000
			public const int app_name = 2130968576;
			
			// aapt resource value: 0x7f040005
			public const int crlyrApply = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int crlyrCancel = 2130968582;
			
			// aapt resource value: 0x7f040001
			public const int noLyrics = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int noLyricsAdd = 2130968578;
			
			// aapt resource value: 0x7f040004
			public const int noLyricsCancel = 2130968580;
			
			// aapt resource value: 0x7f040003
			public const int noLyricsPlay = 2130968579;

			
			static String() {
                // Nothing to do
            }

			private String() {
                // Nothing to do
            }
		}
        
        public partial class Attribute {
            
            static Attribute() {
                // Nothing to do
            }

            private Attribute() {
                // Nothing to do
            }
        }
        
        public partial class Drawable {

            // aapt resource value: 0x7f020000
            public const int Folder = 2130837504;
            
            // aapt resource value: 0x7f020001
            public const int FolderUp = 2130837505;
            
            // aapt resource value: 0x7f020002
            public const int Icon = 2130837506;
            
            // aapt resource value: 0x7f020003
            public const int NotaG = 2130837507;
            
            // aapt resource value: 0x7f020004
            public const int NotaGU = 2130837508;
            
            // aapt resource value: 0x7f020005
            public const int NotaNone = 2130837509;
            
            static Drawable() {
                // Nothing to do
            }

            private Drawable() {
                // Nothing to do
            }
        }
    }
}
#pragma warning restore 1591
