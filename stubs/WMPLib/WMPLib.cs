// Stand-in for Windows Media Player (WMPLib), which has no COM to run on here. It plays no sound
// and never reaches the end of a medium: play, pause and stop only raise
// PlayStateChange with the state each leads to. It holds only what the player calls.
namespace WMPLib
{
	public enum WMPPlayState
	{
		WMPPSStopped = 1,
		WMPPSPaused = 2,
		WMPPSPlaying = 3,
		WMPPSMediaEnded = 8
	}

	public delegate void PlayStateChangeEventHandler(int NewState);

	public class WindowsMediaPlayer
	{
		public event PlayStateChangeEventHandler PlayStateChange;
		public readonly PlayerControls controls;
		public string URL;

		public WindowsMediaPlayer()
		{
			this.controls = new PlayerControls(this);
		}

		internal void RaisePlayStateChange(WMPPlayState state)
		{
			if (this.PlayStateChange != null)
				this.PlayStateChange((int)state);
		}
	}

	public class PlayerControls
	{
		private readonly WindowsMediaPlayer player;

		internal PlayerControls(WindowsMediaPlayer player)
		{
			this.player = player;
		}

		public void play() { this.player.RaisePlayStateChange(WMPPlayState.WMPPSPlaying); }
		public void pause() { this.player.RaisePlayStateChange(WMPPlayState.WMPPSPaused); }
		public void stop() { this.player.RaisePlayStateChange(WMPPlayState.WMPPSStopped); }
	}
}
