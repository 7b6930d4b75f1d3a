/*
 * Wraps a late-bound player object created at construction and drives it as a playlist player with
 * previous, next, pause and stop, over a set of named user Playlist objects. The player's own
 * playlist mirrors the active user Playlist, but only the playing entry holds a real URL. Every
 * other entry holds a placeholder built from noUrlFormat, and Play swaps the real URL in and
 * restores the placeholder on the entry that played before. Two WinForms timers poll the player:
 * the 10 ms one turns open-state, play-state, media, error and position changes into events and
 * moves on at end of media, and the 500 ms one counts play time and download progress. noUrlFormat
 * must be assigned before Play or the state timer compare placeholders, because string.Format
 * rejects a null format.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
	public class WMPPlayer : IWMPPlayer, IWMPControls, IDisposable
	{
		/// <summary>
		/// Owns both timers, so disposing it in Dispose stops and releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Ticks every 500 ms to add play time and report download progress.
		/// </summary>
		private System.Windows.Forms.Timer timerStatus;
		/// <summary>
		/// Ticks every 10 ms to detect player state changes and act on them.
		/// </summary>
		private System.Windows.Forms.Timer timerState;
		/// <summary>
		/// How many times the state timer replays a media after the first error code it checks for;
		/// reset to this value whenever a new real URL is detected.
		/// </summary>
		private const int MaxRetryCount = 2;
		private Dictionary<int, string> urlDictionary;
		/// <summary>
		/// Composite format with a {0} slot for an entry index; GetNoUrl fills in the index and
		/// NoUrl fills in an empty string, so with a format "x{0}" entry 3 gets "x3" and NoUrl is
		/// "x".
		/// </summary>
		internal string noUrlFormat;
		private int retryCount;
		/// <summary>
		/// Starts at -1 (nothing played); Play clamps it into the active playlist's range before
		/// use.
		/// </summary>
		private int currentIndex;
		private bool initialized;
		private UserPlayMode playMode;
		private PlaySource playSource;
		/// <summary>
		/// Cleared whenever the media changes and set on the first tick that sees the playing
		/// state, so LoadMediaInfoCompleted fires once per media.
		/// </summary>
		private bool mediaInfoLoaded;
		/// <summary>
		/// Seconds spent in the playing state on the current media, grown by 0.5 per status tick,
		/// reported through PlayMediaTime and reset to zero by Play.
		/// </summary>
		private double playLength;
		internal WMPPlaylist wmpPlaylist;
		private WMPControls controls;
		private WMPSettings settings;
		private WMPError wmpError;
		private WMPMediaCollection mediaCollection;
		private WMPPlaylistCollection playlistCollection;
		private List<Playlist> userPlaylists;
		/// <summary>
		/// Created by Interaction.CreateObject; every access goes through NewLateBinding by member
		/// name.
		/// </summary>
		private object player;
		/// <summary>
		/// Last real URL seen on the player's current media; used to detect media changes and by
		/// Play to find the entry that must get its placeholder back.
		/// </summary>
		private string currentUrl;
		/// <summary>
		/// Previous play state, compared each state tick; Play sets it to wmppsReconnecting so a
		/// following move to wmppsReady makes the tick replay the current index.
		/// </summary>
		private WMPPlayState lastPlayState;
		private WMPOpenState lastOpenState;
		private string mediaTitle;
		/// <summary>
		/// Last position reported through CurrentPositionChange, used as the old value of the next
		/// report.
		/// </summary>
		private double lastPosition;
		/// <summary>
		/// Last download percentage reported; the status timer raises an event only when the
		/// player's value differs.
		/// </summary>
		private int downloadProgress;
		private int bufferingTime;
		/// <summary>
		/// When true, Play does not skip existing local files.
		/// </summary>
		private bool isHighOSVersion;
		/// <summary>
		/// Set by Play(int) so Play() loads the chosen entry even when the player is paused instead
		/// of just resuming.
		/// </summary>
		private bool forcePlay;

		/// <summary>
		/// The timer-driven events fire on the thread running the message loop that services the
		/// WinForms timers.
		/// </summary>
		public event EventHandler<MediaBufferingChangedEventArgs> BufferingTimeChange;
		public event EventHandler<MediaChangedEventArgs> CurrentMediaChange;
		public event EventHandler<MediaPlaylistChangedEventArgs> CurrentPlaylistChange;
		public event EventHandler<MediaPlayPositionChangedEventArgs> CurrentPositionChange;
		public event EventHandler<MediaDownloadProgressChangedEventArgs> DownloadProgressChange;
		public event EventHandler<MediaOpenStateChangedEventArgs> OpenStateChange;
		public event EventHandler<MediaIndexEventArgs> PlayMediaUrlInit;
		public event EventHandler<MediaPlayStateChangedEventArgs> PlayStateChange;
		public event EventHandler<MediaUrlEventArgs> PlayStartBefore;
		public event EventHandler<MediaUrlEventArgs> PlayStart;
		public event EventHandler<MediaUrlEventArgs> PlayEnd;
		public event EventHandler<MediaIndexEventArgs> LoadMediaInfoCompleted;
		public event EventHandler<MediaIndexEventArgs> PlayMediaIndexChange;
		public event EventHandler<MediaPlayTimeEventArgs> PlayMediaTime;
		public event EventHandler CheckingCurrentPlaylist;
		public event EventHandler PlayButtonChange;

		public PlaySource PlaySource
		{
			get
			{
				return this.playSource;
			}
			set
			{
				this.playSource = value;
			}
		}

		/// <summary>
		/// Collections exist before InitPlayer, which calls AddUserPlaylist, and
		/// InitializeComponent runs first because InitPlayer sets intervals on and starts the
		/// timers it creates.
		/// </summary>
		public WMPPlayer()
		{
			this.urlDictionary = new Dictionary<int, string>();
			this.userPlaylists = new List<Playlist>();
			this.currentIndex = -1;
			this.InitializeComponent();
			this.InitPlayer();
		}

		/// <summary>
		/// Creates the timers and wires their Tick handlers; they stay stopped until InitPlayer
		/// starts them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerState = new System.Windows.Forms.Timer(this.components);
			this.timerStatus = new System.Windows.Forms.Timer(this.components);
			this.timerState.Tick += new EventHandler(this.timerState_Tick);
			this.timerStatus.Tick += new EventHandler(this.timerStatus_Tick);
		}

		/// <summary>
		/// Any exception ends initialization silently; if CreateObject yields null the message box
		/// is shown, then the next late-bound get on the null object throws, so the wrappers stay
		/// unset and the timers are never started.
		/// </summary>
		private void InitPlayer()
		{
			string text;
			try
			{
				this.player = RuntimeHelpers.GetObjectValue(Interaction.CreateObject(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116686), ""));
				if (this.player == null)
				{
					text = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116714);
					MessageBox.Show(text, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116964), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
				this.wmpPlaylist = new WMPPlaylist(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(116972), new object[0], null, null, null)));
				this.controls = new WMPControls(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117006), new object[0], null, null, null)));
				this.settings = new WMPSettings(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117026), new object[0], null, null, null)));
				this.wmpError = new WMPError(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117046), new object[0], null, null, null)));
				this.mediaCollection = new WMPMediaCollection(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117060), new object[0], null, null, null)));
				this.playlistCollection = new WMPPlaylistCollection(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117094), new object[0], null, null, null)));
				// Invalidation of the player's playlist is forwarded as PlayButtonChange.
				this.wmpPlaylist.OnInvalidate += new EventHandler(this.RaisePlayButtonChange);
				// Registers a user Playlist named like the player's playlist so
				// CurrentUserPlaylist finds a match from the start.
				this.AddUserPlaylist(this.wmpPlaylist.name);
				// 500 ms matches the 0.5 s that timerStatus_Tick adds to playLength per tick.
				this.timerStatus.Interval = 500;
				this.timerStatus.Start();
				this.timerState.Interval = 10;
				this.timerState.Start();
				// Applies whatever playMode holds at this point, which is the field's default
				// value.
				this.ApplyPlayMode();
				this.isHighOSVersion = Environment.OSVersion.Version >= new Version(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117134));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Maps the user play mode onto the player's autoRewind, shuffle and loop flags; the
		/// PlayMode setter only stores the value, so later mode changes act through PlayNext and
		/// PlayPrev choosing the index, not through these flags.
		/// </summary>
		private void ApplyPlayMode()
		{
			try
			{
				switch (this.playMode)
				{
				case UserPlayMode.OrderPlay:
					this.settings.setMode(WMPPlayMode.autoRewind, true);
					this.settings.setMode(WMPPlayMode.shuffle, false);
					this.settings.setMode(WMPPlayMode.loop, false);
					break;
				case UserPlayMode.LoopPlay:
					this.settings.setMode(WMPPlayMode.autoRewind, false);
					this.settings.setMode(WMPPlayMode.shuffle, false);
					this.settings.setMode(WMPPlayMode.loop, true);
					break;
				case UserPlayMode.RandomPlay:
					this.settings.setMode(WMPPlayMode.autoRewind, false);
					this.settings.setMode(WMPPlayMode.shuffle, true);
					this.settings.setMode(WMPPlayMode.loop, false);
					break;
				// SingleCycle clears every flag because PlayNext and PlayPrev replay the same
				// index themselves.
				case UserPlayMode.SingleCycle:
					this.settings.setMode(WMPPlayMode.autoRewind, false);
					this.settings.setMode(WMPPlayMode.shuffle, false);
					this.settings.setMode(WMPPlayMode.loop, false);
					break;
				default:
					this.settings.setMode(WMPPlayMode.autoRewind, false);
					this.settings.setMode(WMPPlayMode.shuffle, false);
					this.settings.setMode(WMPPlayMode.loop, false);
					break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Linear search of the player's playlist for the first entry whose sourceURL equals the
		/// current media's; returns -1 when there is no current media or no entry matches.
		/// </summary>
		public int GetCurrentMediaIndex()
		{
			int result = -1;
			if (this.CurrentMedia == null)
			{
				return result;
			}
			// checked makes an empty playlist give -1 here, so the loop body never runs.
			int lastIndex = checked(this.wmpPlaylist.count - 1);
			for (int i = 0; i <= lastIndex; i++)
			{
				WMPMedia media = this.wmpPlaylist.get_Item(i);
				if (Operators.CompareString(media.sourceURL, this.CurrentMedia.sourceURL, false) == 0)
				{
					result = i;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Placeholder for one entry; see noUrlFormat for a worked value.
		/// </summary>
		private string GetNoUrl(int index)
		{
			return string.Format(this.noUrlFormat, index);
		}

		/// <summary>
		/// Remove then insert at the same index keeps every other entry at its position; index must
		/// be valid in the player's playlist.
		/// </summary>
		internal void ReplaceMediaUrl(int index, string url)
		{
			this.wmpPlaylist.removeItem(this.wmpPlaylist.get_Item(index));
			this.wmpPlaylist.insertItem(index, this.NewMedia(url));
		}

		private void RaisePlayButtonChange(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.PlayButtonChange;
			if (eventHandler != null)
			{
				eventHandler(RuntimeHelpers.GetObjectValue(sender), e);
			}
		}

		/// <summary>
		/// Chooses the previous index by play mode, plays it, then raises PlayButtonChange and
		/// PlayMediaIndexChange; the events also fire after OrderPlay stops at the first entry or
		/// when playMode matches no case.
		/// </summary>
		public void PlayPrev()
		{
			if (this.wmpPlaylist.count <= 0)
			{
				return;
			}
			switch (this.playMode)
			{
			case UserPlayMode.OrderPlay:
				if (this.currentIndex <= 0)
				{
					this.Stop();
				}
				else
				{
					this.currentIndex = checked(this.currentIndex - 1);
					this.Play();
				}
				break;
			// Wraps around: with 5 entries, index 0 moves to 4.
			case UserPlayMode.LoopPlay:
				if (this.currentIndex > 0)
				{
					this.currentIndex = checked(this.currentIndex - 1);
				}
				else
				{
					this.currentIndex = checked(this.wmpPlaylist.count - 1);
				}
				this.Play();
				break;
			// The shuffle order lives in the user Playlist and is keyed by URL; currentUrl is the
			// fallback when the player has no current media.
			case UserPlayMode.RandomPlay:
			{
				string url = "";
				if (this.CurrentMedia == null)
				{
					url = this.currentUrl;
				}
				else
				{
					url = this.CurrentMedia.sourceURL;
				}
				this.currentIndex = this.CurrentUserPlaylist.GetPrevShufferIndex(url);
				this.Play();
				break;
			}
			case UserPlayMode.SingleCycle:
				this.Play();
				break;
			}
			EventHandler buttonHandler = this.PlayButtonChange;
			if (buttonHandler != null)
			{
				buttonHandler(this, new EventArgs());
			}
			EventHandler<MediaIndexEventArgs> indexHandler = this.PlayMediaIndexChange;
			if (indexHandler != null)
			{
				indexHandler(this, new MediaIndexEventArgs(this.currentIndex));
			}
		}

		/// <summary>
		/// At or past the last index it stops, reports the move from lastPosition to the position
		/// now read from the player and returns false; otherwise it advances by one and plays. With
		/// 3 entries, index 2 stops and index 1 moves to 2.
		/// </summary>
		private bool TryPlayNextItem()
		{
			if (this.currentIndex >= checked(this.wmpPlaylist.count - 1))
			{
				this.Stop();
				double position = Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117144), new object[0], null, null, null), null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117172), new object[0], null, null, null));
				EventHandler<MediaPlayPositionChangedEventArgs> eventHandler = this.CurrentPositionChange;
				if (eventHandler != null)
				{
					eventHandler(this, new MediaPlayPositionChangedEventArgs(this.lastPosition, position));
				}
				this.lastPosition = position;
				return false;
			}
			this.currentIndex = checked(this.currentIndex + 1);
			this.Play();
			return true;
		}

		/// <summary>
		/// Ringtone sources always advance in order without wrapping, whatever playMode says; when
		/// the end is reached the method returns before raising the index and button events.
		/// </summary>
		public void PlayNext()
		{
			if (this.wmpPlaylist.count <= 0)
			{
				return;
			}
			if (this.playSource == PlaySource.Ringtone)
			{
				if (!this.TryPlayNextItem())
				{
					return;
				}
			}
			else
			{
				switch (this.playMode)
				{
				case UserPlayMode.OrderPlay:
					if (!this.TryPlayNextItem())
					{
						return;
					}
					break;
				// Wraps around: with 3 entries, index 2 moves to 0.
				case UserPlayMode.LoopPlay:
					if (this.currentIndex >= checked(this.wmpPlaylist.count - 1))
					{
						this.currentIndex = 0;
					}
					else
					{
						this.currentIndex = checked(this.currentIndex + 1);
					}
					this.Play();
					break;
				case UserPlayMode.RandomPlay:
				{
					string url = "";
					if (this.CurrentMedia != null)
					{
						url = this.CurrentMedia.sourceURL;
					}
					else
					{
						url = this.currentUrl;
					}
					this.currentIndex = this.CurrentUserPlaylist.GetNextShufferIndex(url);
					this.Play();
					break;
				}
				case UserPlayMode.SingleCycle:
					this.Play();
					break;
				}
			}
			EventHandler buttonHandler = this.PlayButtonChange;
			if (buttonHandler != null)
			{
				buttonHandler(this, new EventArgs());
			}
			EventHandler<MediaIndexEventArgs> indexHandler = this.PlayMediaIndexChange;
			if (indexHandler != null)
			{
				indexHandler(this, new MediaIndexEventArgs(this.currentIndex));
			}
		}

		/// <summary>
		/// Divides by 1000.0 so the 500 ms interval adds 0.5 s; integer division would add 0.
		/// </summary>
		private void timerStatus_Tick(object sender, EventArgs e)
		{
			if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117192), new object[0], null, null, null), WMPPlayState.wmppsPlaying, false))
			{
				this.playLength = this.playLength + this.timerStatus.Interval / 1000.0;
			}
			// Download progress only exists while the player reports a network object.
			if (this.Network == null)
			{
				return;
			}
			if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117214), new object[0], null, null, null), WMPPlayState.wmppsPlaying, false)
				|| Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117236), new object[0], null, null, null), WMPPlayState.wmppsPaused, false)
				|| Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117258), new object[0], null, null, null), WMPPlayState.wmppsBuffering, false))
			{
				// Progress is reported only in the playing, paused or buffering state and only
				// when it changed, with the old and new percentages.
				int progress = this.Network.downloadProgress;
				if (this.downloadProgress == this.Network.downloadProgress)
				{
					return;
				}
				EventHandler<MediaDownloadProgressChangedEventArgs> eventHandler = this.DownloadProgressChange;
				if (eventHandler != null)
				{
					eventHandler(this, new MediaDownloadProgressChangedEventArgs(this.downloadProgress, progress));
				}
				this.downloadProgress = progress;
			}
		}

		/// <summary>
		/// Steps run in a fixed order each tick: open state, end of media, media change, errors,
		/// first playing tick, position, play state; playNextCalled keeps the later play-state step
		/// from calling PlayNext a second time in a tick that already advanced. Exceptions are
		/// swallowed so a failing late-bound call only ends this tick.
		/// </summary>
		private void timerState_Tick(object sender, EventArgs e)
		{
			try
			{
				bool playNextCalled = false;
				if (Operators.ConditionalCompareObjectNotEqual(this.lastOpenState, NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117280), new object[0], null, null, null), false))
				{
					EventHandler<MediaOpenStateChangedEventArgs> openHandler = this.OpenStateChange;
					if (openHandler != null)
					{
						openHandler(this, new MediaOpenStateChangedEventArgs { OldOpenState = this.lastOpenState, NewOpenState = (WMPOpenState)Conversions.ToInteger(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117302), new object[0], null, null, null)) });
					}
					this.lastOpenState = (WMPOpenState)Conversions.ToInteger(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117324), new object[0], null, null, null));
				}
				if (NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117346), new object[0], null, null, null) != null)
				{
					// Moves on once the position is within a second of the duration; with a
					// duration of 200 s, a position of 199.2 triggers PlayNext.
					if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117374), new object[0], null, null, null), null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117402), new object[0], null, null, null), 0, false))
					{
						object duration = NewLateBinding.LateGet(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117422), new object[0], null, null, null), null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117450), new object[0], null, null, null);
						if (Operators.ConditionalCompareObjectGreaterEqual(this.controls.currentPosition, Operators.SubtractObject(duration, 1), false))
						{
							playNextCalled = true;
							this.PlayNext();
						}
					}
					string url = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117470), new object[0], null, null, null), null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117498), new object[0], null, null, null));
					// A new media counts only after something was played and when the URL differs
					// from currentUrl and is neither NoUrl nor this index's placeholder, so
					// placeholder swaps are not reported as media changes.
					if (this.currentIndex >= 0
						&& Operators.CompareString(this.currentUrl, url, false) != 0
						&& Operators.CompareString(this.NoUrl, url, false) != 0
						&& Operators.CompareString(url, this.GetNoUrl(this.currentIndex), false) != 0)
					{
						// A new media gets a fresh retry budget.
						this.retryCount = MaxRetryCount;
						EventHandler<MediaChangedEventArgs> mediaHandler = this.CurrentMediaChange;
						if (mediaHandler != null)
						{
							mediaHandler(this, new MediaChangedEventArgs(this.currentUrl, url));
						}
						this.currentUrl = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117520), new object[0], null, null, null), null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117548), new object[0], null, null, null));
						this.mediaInfoLoaded = false;
					}
					// Only the newest error is examined, and the queue is cleared afterwards so
					// the same error is not handled on the next tick.
					if (this.wmpError.errorCount > 0)
					{
						WMPErrorItem errorItem = new WMPErrorItem(this.wmpError[checked(this.wmpError.errorCount - 1)]);
						// For this code, while the player is ready and retries remain, the same
						// entry is played again, at most MaxRetryCount (2) times per media.
						if (errorItem.errorCode == -1072885352
							&& Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117570), new object[0], null, null, null), WMPPlayState.wmppsReady, false)
							&& this.retryCount > 0)
						{
							this.retryCount = checked(this.retryCount - 1);
							this.Play();
						}
						else if (errorItem.errorCode == -1072885353 && Operators.CompareString(url, this.NoUrl, false) != 0)
						{
							playNextCalled = true;
							this.PlayNext();
						}
						this.wmpError.clearErrorQueue();
					}
				}
				// First tick in the playing state since the media changed.
				if (!this.mediaInfoLoaded && Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117592), new object[0], null, null, null), WMPPlayState.wmppsPlaying, false))
				{
					this.RaisePlayButtonChange(this, new EventArgs());
					this.mediaInfoLoaded = true;
					EventHandler<MediaIndexEventArgs> loadedHandler = this.LoadMediaInfoCompleted;
					if (loadedHandler != null)
					{
						loadedHandler(this, new MediaIndexEventArgs(this.currentIndex));
					}
				}
				// A position of 0 is never reported here, and lastPosition keeps its previous
				// value in that case.
				if (this.lastPosition != this.controls.currentPosition && this.controls.currentPosition != 0.0)
				{
					EventHandler<MediaPlayPositionChangedEventArgs> positionHandler = this.CurrentPositionChange;
					if (positionHandler != null)
					{
						positionHandler(this, new MediaPlayPositionChangedEventArgs(this.lastPosition, this.controls.currentPosition));
					}
					this.lastPosition = this.controls.currentPosition;
				}
				// A change from playing to ready without PlayNext in this tick advances to the
				// next entry; a change from wmppsReconnecting, which Play sets, to ready replays
				// the current index with forcePlay.
				if (Operators.ConditionalCompareObjectNotEqual(this.lastPlayState, NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117614), new object[0], null, null, null), false))
				{
					this.RaisePlayButtonChange(this, new EventArgs());
					if (!playNextCalled
						&& this.lastPlayState == WMPPlayState.wmppsPlaying
						&& Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117636), new object[0], null, null, null), WMPPlayState.wmppsReady, false))
					{
						this.PlayNext();
					}
					else if (this.lastPlayState == WMPPlayState.wmppsReconnecting
						&& Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117658), new object[0], null, null, null), WMPPlayState.wmppsReady, false))
					{
						this.Play(this.currentIndex);
					}
					EventHandler<MediaPlayStateChangedEventArgs> stateHandler = this.PlayStateChange;
					if (stateHandler != null)
					{
						stateHandler(this, new MediaPlayStateChangedEventArgs(this.lastPlayState, (WMPPlayState)Conversions.ToInteger(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117680), new object[0], null, null, null))));
					}
					this.lastPlayState = (WMPPlayState)Conversions.ToInteger(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117702), new object[0], null, null, null));
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Placeholder with an empty index slot, used to recognize entries appended by the
		/// CurrentUserPlaylist setter.
		/// </summary>
		public string NoUrl
		{
			get
			{
				return string.Format(this.noUrlFormat, "");
			}
		}

		public string URL
		{
			get
			{
				return Conversions.ToString(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117724), new object[0], null, null, null));
			}
			// Loading a URL directly resets the load flag and download progress so the timers
			// report the new media from scratch.
			set
			{
				NewLateBinding.LateSet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117734), new object[]
				{
					value
				}, null, null);
				this.mediaInfoLoaded = false;
				this.downloadProgress = 0;
			}
		}

		public int CurrentMediaIndex
		{
			get
			{
				return this.currentIndex;
			}
		}

		public WMPMedia CurrentMedia
		{
			get
			{
				return WMPMedia.FromObject(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117744), new object[0], null, null, null)));
			}
			// Does nothing when the player has no current media, value is null or value has the
			// same sourceURL; otherwise switches media and reports old and new URLs.
			set
			{
				WMPMedia media = WMPMedia.FromObject(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117772), new object[0], null, null, null)));
				if (media == null)
				{
					return;
				}
				if (value == null || Operators.CompareString(media.sourceURL, value.sourceURL, false) == 0)
				{
					return;
				}
				NewLateBinding.LateSet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117800), new object[]
				{
					RuntimeHelpers.GetObjectValue(value.ObjectMedia)
				}, null, null);
				this.mediaInfoLoaded = false;
				EventHandler<MediaChangedEventArgs> eventHandler = this.CurrentMediaChange;
				if (eventHandler != null)
				{
					eventHandler(this, new MediaChangedEventArgs(media.sourceURL, value.sourceURL));
				}
			}
		}

		/// <summary>
		/// The getter returns the last user Playlist whose name equals the player playlist's name,
		/// or null. The setter renames the player's playlist and refills it with one NoUrl entry
		/// per URL of value, so real URLs are only loaded by Play.
		/// </summary>
		public Playlist CurrentUserPlaylist
		{
			get
			{
				Playlist result = null;
				foreach (Playlist playlist in this.userPlaylists)
				{
					if (Operators.CompareString(playlist.Name, this.wmpPlaylist.name, false) == 0)
					{
						result = playlist;
					}
				}
				return result;
			}
			set
			{
				if (value == null || Operators.CompareString(this.wmpPlaylist.name, value.Name, false) == 0)
				{
					return;
				}
				// wmppsUndefined makes the next state tick see a change and report the current
				// play state.
				this.lastPlayState = WMPPlayState.wmppsUndefined;
				// Detached while rebuilding so clear and each append do not raise
				// PlayButtonChange; it is raised once afterwards.
				this.wmpPlaylist.OnInvalidate -= new EventHandler(this.RaisePlayButtonChange);
				this.wmpPlaylist.name = value.Name;
				this.wmpPlaylist.clear();
				string[] urls = value.Urls;
				for (int i = 0; i < urls.Length; i++)
				{
					this.wmpPlaylist.appendItem(this.NewMedia(this.NoUrl));
				}
				this.wmpPlaylist.OnInvalidate += new EventHandler(this.RaisePlayButtonChange);
				EventHandler buttonHandler = this.PlayButtonChange;
				if (buttonHandler != null)
				{
					buttonHandler(this, new EventArgs());
				}
				EventHandler<MediaPlaylistChangedEventArgs> playlistHandler = this.CurrentPlaylistChange;
				if (playlistHandler != null)
				{
					playlistHandler(this, new MediaPlaylistChangedEventArgs(this.wmpPlaylist.name, value.Name));
				}
			}
		}

		public double CurrentPosition
		{
			get
			{
				return this.controls.currentPosition;
			}
			// Needs a current item and a network object, otherwise it does nothing; the target is
			// clamped to [0, duration × progress / 100], so with a 300 s duration at 40 % a
			// request of 150 becomes 120.
			set
			{
				if (this.controls.currentItem == null)
				{
					return;
				}
				if (this.Network == null)
				{
					return;
				}
				if (value < 0.0)
				{
					value = 0.0;
				}
				double maxPosition = this.controls.currentItem.duration * (this.Network.downloadProgress / 100.0);
				if (value > maxPosition)
				{
					value = maxPosition;
				}
				if (this.controls.currentPosition == value)
				{
					return;
				}
				this.controls.currentPosition = value;
				EventHandler<MediaPlayPositionChangedEventArgs> eventHandler = this.CurrentPositionChange;
				if (eventHandler != null)
				{
					eventHandler(this, new MediaPlayPositionChangedEventArgs(this.controls.currentPosition, value));
				}
			}
		}

		public string CurrentPositionString
		{
			get
			{
				return this.controls.currentPositionString;
			}
		}

		public WMPMediaCollection MediaCollection
		{
			get
			{
				return this.mediaCollection;
			}
		}

		/// <summary>
		/// Builds a new wrapper on each access and may give null, which the status timer and the
		/// position setter check.
		/// </summary>
		public WMPNetwork Network
		{
			get
			{
				return WMPNetwork.Create(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117828), new object[0], null, null, null)));
			}
		}

		public bool IsOnline
		{
			get
			{
				return Conversions.ToBoolean(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117846), new object[0], null, null, null));
			}
		}

		public WMPOpenState OpenState
		{
			get
			{
				return (WMPOpenState)Conversions.ToInteger(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117866), new object[0], null, null, null));
			}
		}

		public WMPPlayState PlayState
		{
			get
			{
				return (WMPPlayState)Conversions.ToInteger(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117888), new object[0], null, null, null));
			}
		}

		public UserPlayMode PlayMode
		{
			get
			{
				return this.playMode;
			}
			// Only stores the mode; ApplyPlayMode is not called here.
			set
			{
				this.playMode = value;
				this.RaisePlayButtonChange(this, new EventArgs());
			}
		}

		public WMPPlaylistCollection PlaylistCollection
		{
			get
			{
				return this.playlistCollection;
			}
		}

		public double PlayLength
		{
			get
			{
				return this.playLength;
			}
		}

		public WMPSettings Settings
		{
			get
			{
				return this.settings;
			}
		}

		public string Status
		{
			get
			{
				return Conversions.ToString(NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117910), new object[0], null, null, null));
			}
		}

		/// <summary>
		/// Returns a copy of the list, so changing the array leaves the registered playlists
		/// unchanged, though the Playlist objects are shared.
		/// </summary>
		public Playlist[] UserPlaylistCollection
		{
			get
			{
				return this.userPlaylists.ToArray();
			}
		}

		/// <summary>
		/// Raised when Play reaches a placeholder entry; Play then returns without playing, and
		/// ResetMediaUrl is how a real URL gets stored at that index.
		/// </summary>
		protected virtual void OnPlayMediaUrlInit(int mediaIndex)
		{
			EventHandler<MediaIndexEventArgs> eventHandler = this.PlayMediaUrlInit;
			if (eventHandler != null)
			{
				eventHandler(this, new MediaIndexEventArgs(mediaIndex));
			}
		}

		public void Play(int index)
		{
			this.currentIndex = index;
			this.forcePlay = true;
			this.Play();
			this.RaisePlayButtonChange(this, new EventArgs());
		}

		/// <summary>
		/// A paused player without forcePlay just resumes and reports the same URL as old and new
		/// media. Otherwise the index is clamped, placeholder or skipped entries are handled, the
		/// real URL is swapped into the player's playlist, play time is reported and the entry is
		/// played between PlayStartBefore and PlayStart.
		/// </summary>
		public void Play()
		{
			if (!this.forcePlay && this.PlayState == WMPPlayState.wmppsPaused)
			{
				this.controls.play();
				EventHandler<MediaChangedEventArgs> mediaHandler = this.CurrentMediaChange;
				if (mediaHandler != null)
				{
					mediaHandler(this, new MediaChangedEventArgs(this.currentUrl, this.currentUrl));
				}
				return;
			}
			this.forcePlay = false;
			// Raised before reading CurrentUserPlaylist, so handlers can still switch the active
			// playlist.
			EventHandler checkingHandler = this.CheckingCurrentPlaylist;
			if (checkingHandler != null)
			{
				checkingHandler(this, new EventArgs());
			}
			Playlist playlist = this.CurrentUserPlaylist;
			if (playlist == null)
			{
				return;
			}
			if (playlist.Count == 0)
			{
				return;
			}
			// With 4 entries, index 7 becomes 3 and -1 becomes 0.
			if (this.currentIndex > checked(playlist.Count - 1))
			{
				this.currentIndex = checked(playlist.Count - 1);
			}
			else if (this.currentIndex < 0)
			{
				this.currentIndex = 0;
			}
			string url;
			while (true)
			{
				url = playlist.GetItem(this.currentIndex);
				if (Operators.CompareString(url, this.GetNoUrl(this.currentIndex), false) == 0)
				{
					this.OnPlayMediaUrlInit(this.currentIndex);
					return;
				}
				// Paths that are not existing files, including network URLs, play at once; an
				// existing local file is skipped unless the OS check passed or its name has the
				// accepted ending.
				if (!System.IO.File.Exists(url) || this.isHighOSVersion || url.EndsWith(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117926), StringComparison.OrdinalIgnoreCase))
				{
					break;
				}
				this.currentIndex = checked(this.currentIndex + 1);
				// Running past the last entry while skipping returns without playing anything.
				if (this.currentIndex >= playlist.Count)
				{
					return;
				}
			}
			// Only one entry holds a real URL: the chosen one gets its URL and the entry that held
			// currentUrl gets its placeholder back.
			this.ReplaceMediaUrl(this.currentIndex, url);
			int previousIndex = Conversions.ToInteger(playlist.GetIndex(this.currentUrl));
			if (previousIndex >= 0 && this.currentIndex != previousIndex)
			{
				this.ReplaceMediaUrl(previousIndex, this.GetNoUrl(previousIndex));
			}
			// Reports the time spent playing the previous media before the counter is reset.
			if (this.playLength > 0.0)
			{
				EventHandler<MediaPlayTimeEventArgs> timeHandler = this.PlayMediaTime;
				if (timeHandler != null)
				{
					timeHandler(this, new MediaPlayTimeEventArgs(this.currentUrl, this.playLength));
				}
			}
			this.playLength = 0.0;
			this.mediaInfoLoaded = false;
			this.downloadProgress = 0;
			// Lets the state timer replay this index if the player falls back to ready instead of
			// playing.
			this.lastPlayState = WMPPlayState.wmppsReconnecting;
			WMPMedia media = this.wmpPlaylist.get_Item(this.currentIndex);
			EventHandler<MediaUrlEventArgs> eventHandler = this.PlayStartBefore;
			if (eventHandler != null)
			{
				eventHandler(this, new MediaUrlEventArgs(media.sourceURL));
			}
			this.controls.playItem(media);
			eventHandler = this.PlayStart;
			if (eventHandler != null)
			{
				eventHandler(this, new MediaUrlEventArgs(media.sourceURL));
			}
		}

		/// <summary>
		/// Plays the given media directly, without the index bookkeeping, placeholder swap or
		/// events of Play.
		/// </summary>
		public void PlayItem(WMPMedia media)
		{
			this.controls.playItem(media);
		}

		public void Pause()
		{
			this.controls.pause();
			this.RaisePlayButtonChange(this, new EventArgs());
		}

		/// <summary>
		/// Does nothing without a current item; URL and position are read before stopping so
		/// PlayMediaTime reports where the stopped media was, in seconds into it.
		/// </summary>
		public void Stop()
		{
			if (this.controls.currentItem == null)
			{
				return;
			}
			string url = this.controls.currentItem.sourceURL;
			double position = this.controls.currentPosition;
			this.controls.stop();
			this.RaisePlayButtonChange(this, new EventArgs());
			EventHandler<MediaPlayTimeEventArgs> eventHandler = this.PlayMediaTime;
			if (eventHandler != null)
			{
				eventHandler(this, new MediaPlayTimeEventArgs(url, position));
			}
		}

		public void Previous()
		{
			// Stops through the controls directly, so no PlayMediaTime is raised before moving
			// back.
			this.controls.stop();
			this.PlayPrev();
		}

		public void Next()
		{
			// Stops through the controls directly, so no PlayMediaTime is raised before advancing.
			this.controls.stop();
			this.PlayNext();
		}

		public void FastForward()
		{
			this.controls.fastForward();
		}

		public void FastReverse()
		{
			this.controls.fastReverse();
		}

		/// <summary>
		/// Ignores an empty list or an index outside [0, Count - 1]; stores the URL in the given
		/// playlist and mirrors it into the player only when that playlist is the active one.
		/// </summary>
		public void ResetMediaUrl(int mediaIndex, string mediaUrl, Playlist playlist)
		{
			if (playlist.Count == 0)
			{
				return;
			}
			if (mediaIndex > checked(playlist.Count - 1))
			{
				return;
			}
			if (mediaIndex < 0)
			{
				return;
			}
			playlist.SetItem(mediaIndex, mediaUrl);
			if (Operators.CompareString(playlist.Name, this.wmpPlaylist.name, false) != 0)
			{
				return;
			}
			this.ReplaceMediaUrl(mediaIndex, mediaUrl);
		}

		/// <summary>
		/// Replaces the playlist's contents with urlList; when it is the active playlist, the
		/// player's playlist is rebuilt with the real URLs rather than placeholders.
		/// </summary>
		public void ResetPlayList(ref List<string> urlList, Playlist playlist)
		{
			playlist.Clear();
			foreach (string url in urlList)
			{
				playlist.Add(url);
			}
			if (Operators.CompareString(playlist.Name, this.wmpPlaylist.name, false) != 0)
			{
				return;
			}
			this.wmpPlaylist.clear();
			foreach (string url in urlList)
			{
				this.wmpPlaylist.appendItem(this.NewMedia(url));
			}
		}

		/// <summary>
		/// Fills the playlist with indexed placeholders 0 to count - 1; a count of 0 or less gives
		/// lastIndex below 0, so both loops add nothing.
		/// </summary>
		public void ResetPlayList(int count, Playlist playlist)
		{
			playlist.Clear();
			int lastIndex = checked(count - 1);
			for (int i = 0; i <= lastIndex; i++)
			{
				playlist.Add(string.Format(this.noUrlFormat, i));
			}
			// For the active playlist the player gets count entries created from noUrlFormat.
			if (Operators.CompareString(playlist.Name, this.wmpPlaylist.name, false) == 0)
			{
				this.wmpPlaylist.clear();
				for (int i = 0; i <= lastIndex; i++)
				{
					this.wmpPlaylist.appendItem(this.NewMedia(this.noUrlFormat));
				}
			}
		}

		/// <summary>
		/// Asks the player to create a media object for url through a late-bound call and wraps it.
		/// </summary>
		internal WMPMedia NewMedia(string url)
		{
			object media = NewLateBinding.LateGet(this.player, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(117938), new object[]
			{
				url
			}, null, null, new bool[]
			{
				true
			});
			return WMPMedia.FromObject(RuntimeHelpers.GetObjectValue(media));
		}

		/// <summary>
		/// Returns the first playlist with an exactly equal name, or null.
		/// </summary>
		public Playlist GetUserPlaylist(string name)
		{
			foreach (Playlist playlist in this.userPlaylists)
			{
				if (Operators.CompareString(playlist.Name, name, false) == 0)
				{
					return playlist;
				}
			}
			return null;
		}

		/// <summary>
		/// Get-or-create by name, so an existing playlist is returned as is and PlayListCountChange
		/// is subscribed only once per playlist.
		/// </summary>
		public Playlist AddUserPlaylist(string name)
		{
			Playlist result = null;
			foreach (Playlist playlist in this.userPlaylists)
			{
				if (Operators.CompareString(playlist.Name, name, false) == 0)
				{
					result = playlist;
					break;
				}
			}
			if (result != null)
			{
				return result;
			}
			result = new Playlist(name, this);
			result.PlayListCountChange += new EventHandler(this.RaisePlayButtonChange);
			this.userPlaylists.Add(result);
			return result;
		}

		/// <summary>
		/// Same get-or-create by name as the one-argument overload.
		/// </summary>
		public Playlist AddUserPlaylist(string name, PlaylistType type)
		{
			Playlist result = null;
			foreach (Playlist playlist in this.userPlaylists)
			{
				if (Operators.CompareString(playlist.Name, name, false) == 0)
				{
					result = playlist;
					break;
				}
			}
			if (result == null)
			{
				result = new Playlist(name, this);
				result.PlayListCountChange += new EventHandler(this.RaisePlayButtonChange);
				this.userPlaylists.Add(result);
			}
			return result;
		}

		/// <summary>
		/// Removes the first playlist with that name; the break matters because continuing a
		/// foreach over a List after Remove throws.
		/// </summary>
		public void RemoveUserPlaylist(string name)
		{
			foreach (Playlist playlist in this.userPlaylists)
			{
				if (Operators.CompareString(playlist.Name, name, false) == 0)
				{
					playlist.PlayListCountChange -= new EventHandler(this.RaisePlayButtonChange);
					this.userPlaylists.Remove(playlist);
					break;
				}
			}
		}

		public void ClearUserPlaylist()
		{
			// Iterates over a copy so removing from userPlaylists does not break the enumeration.
			foreach (Playlist playlist in this.userPlaylists.ToArray())
			{
				playlist.PlayListCountChange -= new EventHandler(this.RaisePlayButtonChange);
				this.userPlaylists.Remove(playlist);
			}
		}

		/// <summary>
		/// Disposing the container disposes both timers, which stops the polling that raises this
		/// class's events.
		/// </summary>
		public void Dispose()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
	}
}
