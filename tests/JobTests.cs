/*
 * Checks each job of the media player form by driving its protected handlers, and by reading its
 * private fields and calling its private methods through reflection. The nested Player subclass
 * records every state raised on the form's WindowsMediaPlayer, so a test can compare the exact
 * sequence that clicks, drops and raised states produce. Each test builds its own form and
 * disposes it with using, except the quit test, where closing the window does that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using JalmeMex.Tools.MediaPlayer;
using WMPLib;
using Xunit;

// One test a job of the player (../shared/JOBS.md), each through the form as its constructor joins it.
public class JobTests
{
	class Player : FormMediaPlayer
	{
		public readonly List<int> States = new List<int>();

		public Player()
		{
			// This subscribes after the base constructor has run, so States holds only what the
			// test itself triggers.
			Media.PlayStateChange += s => States.Add(s);
		}

		public T Field<T>(string name)
		{
			// If no field has this name, GetField returns null and the call then throws.
			return (T)typeof(FormMediaPlayer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
		}

		public WindowsMediaPlayer Media { get { return Field<WindowsMediaPlayer>("mediaPlayer"); } }
		/// <summary>
		/// These three indexers depend on the order in which the constructor adds the buttons:
		/// play, then stop, then quit.
		/// </summary>
		public HoverPicrureBox Play { get { return (HoverPicrureBox)Controls[0]; } }
		public HoverPicrureBox Stop { get { return (HoverPicrureBox)Controls[1]; } }
		public HoverPicrureBox Quit { get { return (HoverPicrureBox)Controls[2]; } }

		public void Press(Control button) { InvokeOnClick(button, EventArgs.Empty); }
		public DragDropEffects EffectOf(IDataObject data)
		{
			// The effect starts at None, so after OnDragEnter it shows only what the form's
			// handler set.
			var e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
			OnDragEnter(e);
			return e.Effect;
		}
		public void Drop(params string[] files)
		{
			// Files go in under FileDrop as a string array, with All allowed, as a real file drop
			// arrives.
			OnDragDrop(new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
		}
		public void Mouse(bool down, MouseButtons button, int x, int y)
		{
			var e = new MouseEventArgs(button, 1, x, y, 0);
			// Only down and move are sent; no button-up event is simulated.
			if (down) OnMouseDown(e); else OnMouseMove(e);
		}
		public void RaiseState(WMPPlayState state)
		{
			// This calls the form's private handler directly, not the media object's event, so
			// States gains only the calls the form makes in response.
			typeof(FormMediaPlayer).GetMethod("PlayStateChange", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { (int)state });
		}
		public void Hover(Control button, string handler)
		{
			typeof(HoverPicrureBox).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
		}
		public void AssertPlayShows(string set)
		{
			// For example, "Pause" compares against the fields ImagePauseEnter and
			// ImagePauseLeave.
			Assert.Same(Field<Image>("Image" + set + "Enter"), Play.EnterImage);
			Assert.Same(Field<Image>("Image" + set + "Leave"), Play.LeaveImage);
			// The button is not hovered, so it must be showing its leave image.
			Assert.Same(Play.LeaveImage, Play.Image);
		}
	}

	[Fact]
	public void StartOpensTheShapedWindowWithItsIconAndThreeButtons()
	{
		using (var player = new Player())
		{
			player.Show();
			Assert.Equal(FormBorderStyle.None, player.FormBorderStyle);
			Assert.Equal(new Size(288, 54), player.Size);
			Assert.NotEqual(Color.Empty, player.TransparencyKey);
			Assert.Equal(player.TransparencyKey, player.BackColor);
			// The top-left pixel of the background must not be the transparency key.
			Assert.NotEqual(player.TransparencyKey.ToArgb(), ((Bitmap)player.BackgroundImage).GetPixel(0, 0).ToArgb());
			Assert.NotNull(player.Icon);
			Assert.Equal(3, player.Controls.Count);
			foreach (Control button in player.Controls)
				Assert.True(player.ClientRectangle.Contains(button.Bounds), button.Bounds.ToString());
			player.AssertPlayShows("Play");
		}
	}

	[Fact]
	public void DropPlaysTheFirstFileOnlyWhenItIsMedia()
	{
		using (var player = new Player())
		{
			// Drag-enter accepts any file drop, even a non-media one, and refuses data in other
			// formats.
			Assert.Equal(DragDropEffects.All, player.EffectOf(new DataObject(DataFormats.FileDrop, new[] { "a.txt" })));
			Assert.Equal(DragDropEffects.None, player.EffectOf(new DataObject(DataFormats.Text, "a.mp3")));
			// The first file is not media, so nothing plays, even though the second file is.
			player.Drop("notes.txt", "song.mp3");
			Assert.Null(player.Media.URL);
			Assert.Empty(player.States);
			// The uppercase extension is accepted, and only the first file is used.
			player.Drop("SONG.MP3", "other.wav");
			Assert.Equal("SONG.MP3", player.Media.URL);
			Assert.Equal(new[] { (int)WMPPlayState.WMPPSPlaying }, player.States);
			player.AssertPlayShows("Pause");
		}
	}

	[Fact]
	public void PlayButtonTogglesPlayAndPause()
	{
		using (var player = new Player())
		{
			player.Press(player.Play);
			player.AssertPlayShows("Pause");
			player.Press(player.Play);
			player.AssertPlayShows("Play");
			player.Press(player.Play);
			player.AssertPlayShows("Pause");
			Assert.Equal(new[] { (int)WMPPlayState.WMPPSPlaying, (int)WMPPlayState.WMPPSPaused, (int)WMPPlayState.WMPPSPlaying }, player.States);
		}
	}

	[Fact]
	public void StopButtonStopsAndStaysStopped()
	{
		using (var player = new Player())
		{
			player.Drop("song.wav");
			player.Press(player.Stop);
			Assert.Equal(new[] { (int)WMPPlayState.WMPPSPlaying, (int)WMPPlayState.WMPPSStopped }, player.States);
			player.AssertPlayShows("Play");
		}
	}

	[Fact]
	public void QuitButtonClosesTheWindow()
	{
		var player = new Player();
		player.Show();
		player.Press(player.Quit);
		// Closing a form that has been shown disposes it, so this test has no using block.
		Assert.True(player.IsDisposed);
	}

	[Fact]
	public void LeftButtonDragMovesTheWindow()
	{
		using (var player = new Player())
		{
			player.Location = new Point(100, 50);
			player.Mouse(true, MouseButtons.Left, 10, 5);
			player.Mouse(false, MouseButtons.Left, 14, 8);
			// The pointer moved by (14-10, 8-5) = (4, 3), so (100, 50) becomes (104, 53).
			Assert.Equal(new Point(104, 53), player.Location);
			player.Mouse(false, MouseButtons.None, 30, 30);
			Assert.Equal(new Point(104, 53), player.Location);
		}
	}

	[Fact]
	public void ButtonsShowTheirEnterImageWhileHovered()
	{
		using (var player = new Player())
		{
			player.Hover(player.Stop, "OnMouseEnter");
			Assert.Same(player.Field<Image>("ImageStopEnter"), player.Stop.Image);
			player.Hover(player.Stop, "OnMouseLeave");
			Assert.Same(player.Field<Image>("ImageStopLeave"), player.Stop.Image);
		}
	}

	[Fact]
	public void PlaybackRepeatsUnlessStoppedByTheButton()
	{
		using (var player = new Player())
		{
			player.Drop("tune.mid");
			player.RaiseState(WMPPlayState.WMPPSMediaEnded);
			player.RaiseState(WMPPlayState.WMPPSStopped);
			// The drop gives Playing, and the form answers both MediaEnded and Stopped with play,
			// which makes three.
			Assert.Equal(new[] { (int)WMPPlayState.WMPPSPlaying, (int)WMPPlayState.WMPPSPlaying, (int)WMPPlayState.WMPPSPlaying }, player.States);
			player.Press(player.Stop);
			player.Press(player.Play);
			player.States.Clear();
			// Pressing Play after Stop clears the stopped-by-button case, so a later Stopped state
			// starts playback again.
			player.RaiseState(WMPPlayState.WMPPSStopped);
			Assert.Equal(new[] { (int)WMPPlayState.WMPPSPlaying }, player.States);
		}
	}
}
