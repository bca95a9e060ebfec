using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using WMPLib;

namespace JalmeMex.Tools.MediaPlayer
{
	/// <summary>
	/// ic-U MiniMediaPlayer B\ǽu沥ҩI
	/// </summary>
	public partial class FormMediaPlayer : System.Windows.Forms.Form
	{
		/// <summary>
		/// ³]w IC-U xܪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME = "JalmeMex.Tools.MediaPlayer.Image.SimpleMediaPlayer.png";
		/// <summary>
		/// ³]w IC-U xܪu妸恡~hʪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME_PLAY_E = "JalmeMex.Tools.MediaPlayer.Image.PlayEnter.png";
		/// <summary>
		/// ³]w IC-U xܪu妸覡~hʪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME_PLAY_L = "JalmeMex.Tools.MediaPlayer.Image.PlayLeave.png";
		/// <summary>
		/// ³]w IC-U xܪɰjҨӶܪexܼȪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME_PAUSE_E = "JalmeMex.Tools.MediaPlayer.Image.PauseEnter.png";
		/// <summary>
		/// ³]w IC-U xܪɰjҨӶܪexܼȪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME_PAUSE_L = "JalmeMex.Tools.MediaPlayer.Image.PauseLeave.png";
		/// <summary>
		/// ³]w IC-U xܪҰjҨӶܪexܼȪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME_STOP_E = "JalmeMex.Tools.MediaPlayer.Image.StopEnter.png";
		/// <summary>
		/// ³]w IC-U xܪҰjҨӶܪexܼȪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME_STOP_L = "JalmeMex.Tools.MediaPlayer.Image.StopLeave.png";
		/// <summary>
		/// ³]w IC-U xܪhXjҨӶܪexܼȪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME_QUIT_E = "JalmeMex.Tools.MediaPlayer.Image.QuitEnter.png";
		/// <summary>
		/// ³]w IC-U xܪhXjҨӶܪexܼȪI沥 URL⮮榡
		/// </summary>
		const string IMAGE_NAME_QUIT_L = "JalmeMex.Tools.MediaPlayer.Image.QuitLeave.png";
		#region ǰܼƭ
		/// <summary>
		/// ܸIA }l奻IíAҰ "鯸"Q(I)"ùL
		/// </summary>
		private System.Drawing.Point mousePoint;
		/// <summary>
		/// IQոըϥκ⮮
		/// </summary>
		private System.Reflection.Assembly callingAssembly; 
		/// <summary>
		/// IQղo iC-U渹FVblm
		/// </summary>
		private string manifestResourceName;
		/// <summary>
		/// C-U沥ذҩI
		/// </summary>
		private WindowsMediaPlayer mediaPlayer;
		/// <summary>
		/// C-U沥OɡAIUIܼȡAu妸覡~TܼȤaseܡC
		/// </summary>
		private bool isStop;
		/// <summary>
		/// u妸olܮءA          True oPlay Icon, 覡AͰPlay Icon C-U沥ءC
		/// </summary>
		private HoverPicrureBox hPicPlay;
		/// <summary>
		/// dolܮءADFC-U沥ءC
		/// </summary>
		private HoverPicrureBox hPicStop;
		/// <summary>
		///  e  e   d   YEc
		/// </summary>
		private HoverPicrureBox hPicQuit;
		/// <summary>
		/// Play Icon
		/// </summary>
		private Image ImagePlayEnter;
		/// <summary>
		/// Play Icon
		/// </summary>
		private Image ImagePlayLeave;
		/// <summary>
		/// Puse Icon
		/// </summary>
		private Image ImagePauseEnter;
		/// <summary>
		/// Puse Icon
		/// </summary>
		private Image ImagePauseLeave;
		/// <summary>
		/// C StopIcon
		/// </summary>
		private Image ImageStopEnter;
		/// <summary>
		/// C StopIcon
		/// </summary>
		private Image ImageStopLeave;
		/// <summary>
		///  QuitIcon
		/// </summary>
		private Image ImageQuitEnter;
		/// <summary>
		/// Ω QuitIcon
		/// </summary>
		private Image ImageQuitLeave;
		/// <summary>
		/// Nе}锆
		/// </summary>
		private System.ComponentModel.Container components;
		#endregion

		public FormMediaPlayer()
		{
			InitializeComponent();
			this.callingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			this.ImagePlayEnter = System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(IMAGE_NAME_PLAY_E));
			this.ImagePlayLeave = System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(IMAGE_NAME_PLAY_L));
			this.ImagePauseEnter = System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(IMAGE_NAME_PAUSE_E));
			this.ImagePauseLeave = System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(IMAGE_NAME_PAUSE_L));
			this.ImageStopEnter = System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(IMAGE_NAME_STOP_E));
			this.ImageStopLeave = System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(IMAGE_NAME_STOP_L));
			this.ImageQuitEnter = System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(IMAGE_NAME_QUIT_E));
			this.ImageQuitLeave = System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(IMAGE_NAME_QUIT_L));
			this.hPicPlay = new HoverPicrureBox(ImagePlayLeave, ImagePlayEnter);
			this.hPicStop = new HoverPicrureBox(ImageStopLeave, ImageStopEnter);
			this.hPicQuit = new HoverPicrureBox(ImageQuitLeave, ImageQuitEnter);
			this.hPicPlay.Bounds = new System.Drawing.Rectangle(16, 11, 32, 32);
			this.hPicStop.Bounds = new System.Drawing.Rectangle(56, 11, 32, 32);
			this.hPicQuit.Bounds = new System.Drawing.Rectangle(240, 11, 32, 32);
			// Kept at the right edge when Load scales the buttons for the font and then fits the window to the image.
			this.hPicQuit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.hPicPlay.Click += new System.EventHandler(this.hPicPlay_Click);
			this.hPicStop.Click += new System.EventHandler(this.hPicStop_Click);
			this.hPicQuit.Click += new System.EventHandler(this.hPicQuit_Click);
			this.Controls.Add(this.hPicPlay);
			this.Controls.Add(this.hPicStop);
			this.Controls.Add(this.hPicQuit);
			this.mediaPlayer = new WindowsMediaPlayer();
			this.mediaPlayer.PlayStateChange += new WMPLib.PlayStateChangeEventHandler(this.PlayStateChange);
			initializeVariableShapeInfo(System.Drawing.Color.Magenta, IMAGE_NAME);
		}

		/// <summary>
		/// 睾󲣥ͪŶ, !box sfS W屲
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows various ulҲX{ͦ
		/// <summary>
		/// [螠Ϊმ}(eQ赲폑)O`ܰAT @ sӽsѼƨThƩ If（）椧ܡdeclarationgroup AUVessgϡC
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMediaPlayer));
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(288, 54);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMediaPlayer";
			this.ShowInTaskbar = false;
			this.Text = "MiniMediaPlayer";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMediaPlayer_MouseDown);
			this.Load += new System.EventHandler(this.FormMediaPlayer_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMediaPlayer_DragDrop);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMediaPlayer_MouseMove);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMediaPlayer_DragEnter);

		}
		#endregion

		/// <summary>
		/// D n沥ءAҰDN̼ȡA^צoxܪIC-U沥ܧ渹AFoҶŶզoљӡAի󪺦mܪ({BϥΪҩI)
		/// ܼȶA`w]
		/// </summary>
		[STAThread()]
		static void Main() 
		{
			Application.Run(new FormMediaPlayer());
		}

		#region ldminiplayerɪ书--shapeFisCUգVprocessments

		/// <summary>
		/// haV
		/// </summary>
		/// <param name="col">ƹUܪmColor</param>
		/// <param name="pmanifestResourceName">IC-U渹V</param>
		protected void initializeVariableShapeInfo(Color col,String pmanifestResourceName)
		{
			// Pixels of this colour become see-through, which is what cuts the window outline from
			// the image.
			this.TransparencyKey = col; //(wsjzzҡAefFƹUܪmColor)
			this.manifestResourceName = pmanifestResourceName; //bitmaltφޡAUۦICU渹ހͥaآ
		}

		/// <summary>
		/// IƹUܪmColorܶ,븪ƹܪ쭫
		/// haФޡbitmaltܼƸ̳ۦbitmalεo bitmalsHhIઽ3c޲zAƹᥲt^ICU渹 恡φ "@@1mKXC-U渹"C
		/// </summary>
		private void setVariableShape()
		{
			// The outline is only applied when a resource name was set; the comparison is against
			// the empty string, so a null name still enters this block.
			if(!string.Empty.Equals(this.manifestResourceName))
			{
				//}Ľternalκ Ҷb绡DFl(fµ^physBackgroundStylezבstopPBS_NONEC
				this.FormBorderStyle= System.Windows.Forms.FormBorderStyle.None;
				//s⬰\Ľn*chBackColorbocolorters笰熴
				this.BackColor= this.TransparencyKey;
				//}BϥܰtR[ipانꪺϼ3butets{ stop System.Resources.ResourceManager,tGetStream(Type.C维style熴
				Bitmap shapeImage = new Bitmap(System.Drawing.Image.FromStream(callingAssembly.GetManifestResourceStream(this.manifestResourceName)));
				//ϥ曄IXƹܪC
				shapeImage.MakeTransparent(this.TransparencyKey);
				//NIj栵xܪϥ()
				this.Size = shapeImage.Size;
				//bitmal如布BackColormk曄٥ξܦmּ
				//qw|ЪʹܤlтAjسgattͦ宸hϥ
				this.BackgroundImage= shapeImage;
			}
		}
		#endregion
		
		#region д逸handler--BϥʪICU屲C
		/// <summary>
		/// > @ C IHb ┤蹵 e 草
		/// </summary>
		private void FormMediaPlayer_Load(object sender, System.EventArgs e)
		{
			//gosI١tLICU渹AVb绡疯堛sम ٥z ofSYʴM ܧ渹
			setVariableShape();
		}
		private void FormMediaPlayer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.mousePoint = new System.Drawing.Point(e.X, e.Y);
		}

		/// <summary>
		/// ɤ
		/// </summary>
		private void FormMediaPlayer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a held left button moves the window; the offset from the press point keeps the
			// cursor fixed on the same spot of the window.
			if((e.Button & System.Windows.Forms.MouseButtons.Left)==System.Windows.Forms.MouseButtons.Left)
			{
				// Example: window at (100, 50), pressed at (10, 5), mouse now at (14, 8) gives a
				// new location of (104, 53).
				this.Location = new System.Drawing.Point(this.Location.X + e.X - this.mousePoint.X, this.Location.Y + e.Y - this.mousePoint.Y); 
			}
		}
			
		/// <summary>
		/// IoN}Y {
		/// </summary>
		private void FormMediaPlayer_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//IoU渹(state)wJϥܹFlulκ:Apriffect)Jۤtntanyfν choose ⤡binIAܨӦloܧήoxܪாF
			if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
			{
				// Any file drop is accepted here; the extension is checked only when the files are
				// dropped.
				e.Effect = System.Windows.Forms.DragDropEffects.All;
			}
			else
				e.Effect = System.Windows.Forms.DragDropEffects.None;
		}

		/// <summary>
		/// o浲IڭnD沥ءA^צxܪICU沥C before that t NtA boapthe time from ⤡ choose @ n~ IC mound y 沥 egypti
		/// [JxsoGHp丌榡ƨc”before that t NtA boap thetime from ⤡ choose @ n~ IC mound y 沥 egyptiAxs沥y=fդˡAL夶N沥CôC游]گ encode
		/// =<eGR AFo]ثe邯y=fE o@x沥DxC
		/// </summary>
		private void FormMediaPlayer_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only the first dropped file counts: an unsupported extension on it returns without
			// playing anything, and a supported one plays and the loop breaks.
			string[] files = (String[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, false);
			foreach (string onefile in files)
			{
				// The extension is lower-cased so ".MP3" and ".mp3" both match.
				switch(Path.GetExtension(onefile).ToLower())
				{
					case ".mp3":
					case ".wav":
					case ".mid":
						break;
					default:
						return;
				}
				this.mediaPlayer.URL = onefile;
				this.mediaPlayer.controls.play();
				// Clearing the stop flag lets the Stopped handler restart playback, so a new file
				// plays on repeat.
				this.isStop = false;
				break;
			}
		}
		#endregion

		#region ¤jMediaPlayerը쪺ƥ
		/// <summary>
		/// C-U沥mu妸饭AIo mɿAepress TUܼXAܼ looo TܼȰ `݇FܡC
		///   0=Undefined(+ motion ਤ tevs ੲtࡱaa)
		///   1=Stopped
		///   2=Paused
		/// </summary>
		private void PlayStateChange(int state)
		{
			switch(state)
			{
				// A Stopped state that the stop button did not cause is treated as the end of a
				// pass and playback restarts; after a stop click the flag keeps it stopped.
				case (int)WMPLib.WMPPlayState.WMPPSStopped: //еd檩r studel jɩC A пc эT不Ƶ iL
					if(!this.isStop)
					{
						this.mediaPlayer.controls.play();
						this.isStop = false;
					}
					break;
				case (int)WMPLib.WMPPlayState.WMPPSPaused: //ѼЭ 柏 Ѽs thtoy rי
					// While paused the button shows the play images so the next click resumes.
					this.hPicPlay.EnterImage = ImagePlayEnter;
					//ּ߭   A ḯ  ╂pńϺeɪ࡮啶t.iImageļŽaQ default iLܧ渹ϺD張\o궢I愹ܮءy尽 ѡ已 沥 I ua    椄  
					this.hPicPlay.LeaveImage = ImagePlayLeave;
					// The shown image is set to the leave image directly, because the hover image
					// only refreshes on the next mouse enter or leave.
					this.hPicPlay.Image = this.hPicPlay.LeaveImage;
					break;
				case (int)WMPLib.WMPPlayState.WMPPSPlaying: //弧u妸
					// While playing the button shows the pause images so the next click pauses.
					this.hPicPlay.EnterImage = ImagePauseEnter;
					this.hPicPlay.LeaveImage = ImagePauseLeave;
					this.hPicPlay.Image = this.hPicPlay.LeaveImage;
					break;
				//¯uspeakŢĹ
				case (int)WMPLib.WMPPlayState.WMPPSMediaEnded://zie  IC-U沥ס^}l轢yt
					// Reaching the end of the media starts it again, giving endless repeat.
					this.mediaPlayer.controls.play();
					this.isStop = false;
					break;
			}
		}
		#endregion
		
		#region CWũhɪDcm沥--hPicPlay/hPicStop/ hPicQuit
		/// <summary>
		/// u沥إ clk E YQ shךי
		/// </summary>
		private void hPicPlay_Click(object sender, System.EventArgs e)
		{
			// The current hover image tells the button's mode: the pause image means playback is
			// running, so the click pauses.
			if(this.hPicPlay.EnterImage == this.ImagePauseEnter)
			{
				this.mediaPlayer.controls.pause();
				this.hPicPlay.EnterImage = ImagePlayEnter;
				this.hPicPlay.LeaveImage = ImagePlayLeave;
			}
			else
			{
				this.mediaPlayer.controls.play();
				this.isStop = false;
				this.hPicPlay.EnterImage = ImagePauseEnter;
				this.hPicPlay.LeaveImage = ImagePauseLeave;
			}
		}

		/// <summary>
		///  StopE h Y gkס勶SzxܪשWgEסPHcծеc
		/// </summary>
		private void hPicStop_Click(object sender, System.EventArgs e)
		{
			// The flag is set before stopping so the Stopped state change does not restart
			// playback.
			this.isStop = true;
			this.mediaPlayer.controls.stop();
			this.hPicPlay.EnterImage = ImagePlayEnter;
			this.hPicPlay.LeaveImage = ImagePlayLeave;
			// Refresh the shown image now rather than waiting for the next hover.
			this.hPicPlay.Image = this.hPicPlay.LeaveImage;
		}

		/// <summary>
		/// I }О手ꪺ椸tk
		/// </summary>
		private void hPicQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

	}
}
