#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.IO;

using System.Reflection;
using System.Security.Cryptography;
using Microsoft.DirectX;
using Microsoft.DirectX.AudioVideoPlayback;

using Ralvemex.UICore.Base.VideoBox;

#endregion Using Directives

/// <summary>
/// Loads assemblies that are embedded as manifest resources and keeps them for later lookup.
/// </summary>
sealed class AssemblyLoader
{
    /// <summary>
    /// Stores the loaded assemblies.
    /// <para><i><b>Key</b></i> = the <see cref="Assembly.FullName"/> of the loaded assembly.</para>
    /// </summary>
    internal Dictionary<string, Assembly> LoadedAssemblies;

    /// <summary>
    /// Initializes a new instance of the <see cref="AssemblyLoader"/> class.
    /// </summary>
    public AssemblyLoader()
    {
        // Both helper assemblies are loaded when the loader is built, so FindAssembly can only
        // return them after construction.
        this.LoadEmbeddedAssembly(ResourceStrings.ResolveString(-1914693747), ResourceStrings.ResolveString(-1914694580));

        this.LoadEmbeddedAssembly(ResourceStrings.ResolveString(-1914694616), ResourceStrings.ResolveString(-1914694436));
    }

    /// <summary>
    /// Reads the manifest resource specified by <paramref name="key"/> and loads it as an assembly,
    /// then adds it to the dictionary <see cref="AssemblyLoader.LoadedAssemblies"/>.
    /// <para>If loading from memory fails, the data is written to the temp folder as <paramref name="assemblyName"/>
    /// (unless a file with the same SHA1 hash is already there) and loaded from that file.</para>
    /// </summary>
    /// <param name="key">The name of the manifest resource holding the assembly.</param>
    /// <param name="assemblyName">The file name to use in the temp folder.</param>
    public void LoadEmbeddedAssembly(string key, string assemblyName)
    {
        if (this.LoadedAssemblies == null)
        {
            this.LoadedAssemblies = new Dictionary<string, Assembly>();
        }

        Byte[] fileByte = null;
        Assembly assembly = null;

        Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(key);

        if (stream != null)
        {
            fileByte = new Byte[stream.Length];
            stream.Read(fileByte, 0, (int)stream.Length);

            try
            {
                assembly = Assembly.Load(fileByte);

                // If the FullName is already present, Add throws. The exception is caught, but
                // assembly is already set, so the temp-file fallback is skipped.
                this.LoadedAssemblies.Add(assembly.FullName, assembly);
            }
            catch { }
            finally
            {
                stream.Dispose();
            }
        }

        // This fallback runs only when Assembly.Load threw. When the resource stream is missing,
        // fileByte stays null, nothing is loaded and no entry is added.
        if (assembly == (Assembly)null)
        {
            if (fileByte != null)
            {
                Boolean fileMatch = false;

                SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();

                // Both hashes pass through the same Replace, so the two hex strings are compared
                // in the same form.
                String thisSHA1hash = BitConverter.ToString(sha1.ComputeHash(fileByte)).Replace(ResourceStrings.ResolveString(-1914694483), String.Empty);
                var file = System.IO.Path.GetTempPath() + assemblyName;

                // The temp file is rewritten only when its contents differ from the embedded
                // bytes, so an identical copy from an earlier run is reused as it is.
                if (File.Exists(file))
                {
                    Byte[] localisedFileByte = File.ReadAllBytes(file);
                    String fileSHA1hash = BitConverter.ToString(sha1.ComputeHash(localisedFileByte)).Replace(ResourceStrings.ResolveString(-1914694483), String.Empty);

                    fileMatch = thisSHA1hash == fileSHA1hash;
                }

                sha1.Dispose();

                if (!fileMatch)
                {
                    File.WriteAllBytes(file, fileByte);
                }

                assembly = Assembly.LoadFile(file);

                // This Add is outside any try, so a FullName already in the dictionary throws to
                // the caller here.
                this.LoadedAssemblies.Add(assembly.FullName, assembly);
            }
        }
    }

    /// <summary>
    /// Tries to retrieve the <see cref="Assembly"/> specified by <paramref name="assemblyName"/> from the dictionary <see cref="AssemblyLoader.LoadedAssemblies"/>
    /// </summary>
    /// <param name="assemblyName">The full name of the <see cref="Assembly"/> to look up.</param>
    /// <returns>The <see cref="Assembly"/> specified by <paramref name="assemblyName"/>
    /// or <see langword="null"/> if it has not been loaded.</returns>
    public Assembly FindAssembly(string assemblyName)
    {
        // Returns null when nothing has been loaded yet or the full name is unknown.
        bool existLA = this.LoadedAssemblies != null && this.LoadedAssemblies.Count != 0;
        bool existAssemblyName = existLA && this.LoadedAssemblies.ContainsKey(assemblyName);

        return existAssemblyName ? this.LoadedAssemblies[assemblyName] : null;
    }
}

sealed class VideoPlayer
{
    #region Fields

    /// <summary>
    /// Holds the reference to the <see cref="VideoBoxControl"/> object.
    /// </summary>
    internal readonly VideoBoxControl Host;

    /// <summary>
    /// Represents the <see cref="Microsoft.DirectX.AudioVideoPlayback.Video"/> object.
    /// </summary>
    internal Video Player;

    /// <summary>
    /// The <see cref="VideoStateType"/> of the video.
    /// <para>Can be set before the <see cref="Video"/> is created.</para>
    /// </summary>
    internal VideoStateType VideoState;

    internal AudioStateType AudioState;

    /// <summary>
    /// Represents the current movie file source to use.
    /// </summary>
    internal String SourcePath;

    /// <summary>
    /// REF to List of Movie Paths.
    /// </summary>
    internal List<String> Playlist;

    /// <summary>
    /// Used in conjunction with <see cref="Playlist"/> allows iteration through collection of media in sequence.
    /// </summary>
    internal int PlaylistCount;
    internal int PlaylistIndex;

    /// <summary>
    /// The size of the host panel, captured when a source is set.
    /// </summary>
    internal Size PanelSize;

    /// <summary>
    /// Playback positions in seconds.
    /// </summary>
    internal double ResumePosition;
    internal double StartPosition;
    internal double EndPosition;

    /// <summary>
    /// Whether the cursor is shown over the video.
    /// </summary>
    internal bool CursorVisible = true;

    /// <summary>
    /// Whether the video is shown in fullscreen.
    /// </summary>
    internal bool Fullscreen;

    private PlayType _PlayType;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="VideoPlayer"/> class.
    /// <para><see cref="DirectXException.IsExceptionIgnored"/> = <see langword="true"/></para>
    /// </summary>
    /// <param name="ivbc">The <see cref="VideoBoxControl"/> object to reference.</param>
    public VideoPlayer(VideoBoxControl ivbc)
    {
        // This is a static DirectX setting, so it affects every DirectX call in the process and
        // not just this player.
        Microsoft.DirectX.DirectXException.IsExceptionIgnored = true;

        this.Host = ivbc;
        this.PanelSize = Size.Empty;

        this.Player = null;
    }

    #endregion Constructors

    #region Components

    /// <summary>
    /// Gets a <see cref="Panel"/> that holds the video control.
    /// </summary>
    internal Panel GetVideoPanel()
    {
        return this.Host.PanelVideoBox;
    }

    /// <summary>
    /// Gets a <see cref="Size"/> value that represents the video frame.
    /// </summary>
    internal Size GetHostPanelSize()
    {
        return this.Host.PanelVideoBoxSize;
    }

    internal PictureBox GetContentBox()
    {
        return this.Host.PanelContentBox;
    }

    #endregion Components

    #region Media

    internal Video GetVideo()
    {
        return this.Player;
    }

    internal Audio GetAudio()
    {
        return this.GetVideo() == null ? null : this.Player.Audio;
    }

    internal String GetSourcePath()
    { return this.SourcePath; }

    internal Boolean SetSource(String value)
    {
        if (value != null)
        {
            // A null value leaves the panel size, path and player unchanged. The result is
            // whether the media was loaded.
            this.PanelSize = this.GetHostPanelSize();
            this.SourcePath = value;
            return OpenSource(this.SourcePath);
        }
        return false;
    }

    internal List<String> GetPlaylist()
    { return this.Playlist; }

    internal void SetPlaylist(List<String> value)
    {
        // Index and count are reset even for a null or empty list. The old Playlist reference is
        // kept, but with PlaylistCount 0 PlayNext and PlayPrevious find no valid index and return
        // false.
        this.PanelSize = this.GetHostPanelSize();

        this.PlaylistIndex = 0;
        this.PlaylistCount = 0;

        if (value != null && value.Count >= 1)
        {
            this.Playlist = value;
            this.SourcePath = this.Playlist[this.PlaylistIndex];
            this.PlaylistCount = this.Playlist.Count;
            OpenSource(this.SourcePath);
        }
    }

    internal Size GetVideoSize()
    {
        return this.GetVideo() == null ? new Size(0, 0) : this.GetVideo().Size;
    }

    internal Size GetPanelActualSize()
    {
        return this.GetVideoPanel().Size;
    }

    internal Size GetPanelSize()
    {
        return this.PanelSize;
    }

    internal VideoStateType GetVideoState()
    {
        return this.VideoState;
    }

    internal void SetVideoState(VideoStateType value)
    {
        if (this.Player != null)
        {
            this.VideoState = value;

            // Any state without a matching StateFlags case is stored without acting on the player.
            switch ((StateFlags)this.VideoState)
            {
                case StateFlags.Stopped: { Stop(); } break;
                case StateFlags.Paused: { Pause(); } break;
                case StateFlags.Running: { Play(); } break;
            }
        }
        else
        {
            // With no video loaded, the requested state is dropped and Stop is recorded instead.
            this.VideoState = VideoStateType.Stop;
        }
    }

    internal AudioStateType GetAudioState()
    {
        return this.AudioState;
    }

    internal void SetAudioState(AudioStateType value)
    {
        if (this.Player != null)
        {
            if (this.AudioState != value)
            {
                this.AudioState = value;
                ApplyMute(this.AudioState == AudioStateType.Mute);
            }
        }
        else
        {
            // Without a player the state is only stored. OpenSource applies it to the volume when
            // a clip is opened.
            this.AudioState = value;
        }
    }

    internal Double GetCurrentPosition()
    {
        return this.GetVideo() == null ? 0.0f : this.Player.CurrentPosition;
    }

    internal void SetPosition(Double value)
    {
        if (this.GetVideo() != null)
        {
            this.ResumePosition = value;

            // An out-of-range value falls back to 0, and Play treats 0 as nothing to resume.
            if (this.ResumePosition < 0 || this.ResumePosition > this.GetDuration())
            {
                this.ResumePosition = 0;
            }
        }
    }

    internal Double GetDuration()
    {
        return this.GetVideo() == null ? 0.0f : this.Player.Duration;
    }

    internal Double GetFrameTime()
    {
        return this.GetVideo() == null ? 0 : this.Player.AverageTimePerFrame;
    }

    internal Double GetStartPosition()
    {
        // A start outside 0..duration reads as 0.
        return (this.StartPosition >= 0) && (this.StartPosition <= this.GetDuration()) ? this.StartPosition : 0.0;
    }

    internal void SetStartPosition(Double value)
    {
        this.StartPosition = value;
    }

    internal Double GetEffectiveEndPosition()
    {
        // With a duration of 120, start 10 and end 5, the result is 120. An end of 0 also means
        // play to the end of the clip.
        return ((this.EndPosition > 0) && (this.EndPosition > this.GetStartPosition()) && (this.EndPosition <= this.GetDuration())) ? this.EndPosition : this.GetDuration();
    }

    internal void SetEndPosition(Double value)
    {
        this.EndPosition = value;
    }

    internal PlayType GetPlayType()
    {
        return this._PlayType;
    }

    internal void SetPlayType(PlayType value)
    {
        this._PlayType = value;
    }

    internal Boolean IsCursorVisible()
    {
        return this.CursorVisible;
    }

    internal void SetCursorVisible(Boolean value)
    {
        this.CursorVisible = value;
        if (this.GetVideo() != null)
        {
            if (this.CursorVisible)
            {
                this.Player.ShowCursor();
            }
            else
            {
                this.Player.HideCursor();
            }
        }
    }

    /// <summary>
    /// Checks to determine whether the currently loaded media is showing in Fullscreen or not.
    /// </summary>
    /// <returns>Returns <see langword="true"/> if the currently loaded media is showing in Fullscreen otherwise returns <see langword="false"/>.</returns>
    internal Boolean IsFullscreenActive()
    {
        // The flag can be set before a video exists, but it reads false until one is loaded.
        // OpenSource applies it when it opens a clip.
        return this.GetVideo() != null && this.Fullscreen;
    }

    /// <summary>
    /// Sets the currently loaded Video to show in Fullscreen or not.
    /// </summary>
    /// <param name="value"></param>
    internal void SetFullscreen(Boolean value)
    {
        this.Fullscreen = value;

        if (this.GetVideo() != null)
        {
            this.Player.Fullscreen = value;
        }
    }

    /// <summary>
    /// Trys to create the <see cref="Video"/> object.
    /// </summary>
    /// <param name="fileSource">The mp4/avi media to load.</param>
    /// <returns><see langword="true"/> if mp4/avi media can be loaded.</returns>
    internal Boolean OpenSource(String fileSource)
    {
        if (!String.IsNullOrEmpty(fileSource) && File.Exists(fileSource))
        {
            try
            {
                if (this.GetVideo() == null)
                {
                    this.Player = new Video(fileSource);
                }
                else
                {
                    this.Player.Open(fileSource);
                }

                // Media with no duration or frame time, or larger than 2560x1440, is released, so
                // Player is null after a rejected open.
                if (this.Player.Duration > 0 && this.Player.AverageTimePerFrame > 0)
                {
                    if (this.Player.Size.Width <= 2560
                        && this.Player.Size.Height <= 1440)
                    {
                        this.Player.Owner = (System.Windows.Forms.Control)this.GetVideoPanel();
                        this.Player.Size = new Size(this.GetHostPanelSize().Width, this.GetHostPanelSize().Height);
                        this.Player.Fullscreen = this.Fullscreen;
                        this.Player.Caption = System.IO.Path.GetFileNameWithoutExtension(fileSource);

                        if (this.CursorVisible)
                        {
                            this.Player.ShowCursor();
                        }
                        else
                        {
                            this.Player.HideCursor();
                        }

                        // Only the zero AudioState opens with sound. Volume 0 is full level, while
                        // -10000 is the DirectX minimum, which is silence.
                        this.Player.Audio.Volume = this.GetAudioState() == 0 ? 0 : -10000;

                        // This leaves the clip loaded but not playing until Play is called.
                        this.Player.StopWhenReady();
                        return true;
                    }
                }

                ReleaseVideo();
            }
            catch
            {
                // A failed open or set-up releases the player as a rejected one does.
                ReleaseVideo();
            }
        }
        return false;
    }

    /// <summary>
    /// Moves the <see cref="Video"/> to the given position in seconds.
    /// </summary>
    /// <param name="currentPosSecs"></param>
    internal void Seek(Double currentPosSecs)
    {
        // Out-of-range positions are ignored. A valid seek is also stored as ResumePosition, so
        // the next Play returns to it.
        if (this.Player != null && currentPosSecs >= 0 && currentPosSecs <= this.Player.Duration)
        {
            this.Player.CurrentPosition = currentPosSecs;
            SetPosition(currentPosSecs);
        }
    }

    #endregion Media

    #region Play, Pause and Stop Media

    internal void Play()
    {
        if (this.Player != null)
        {
            // A stored resume point wins first. After that, a position at or before StartPosition
            // jumps to the start point. Seek ignores a start point outside 0..duration.
            if (this.ResumePosition != 0)
            {
                Seek(this.ResumePosition);
            }

            if (this.Player.CurrentPosition <= this.StartPosition)
            {
                Seek(this.StartPosition);
            }

            // The video panel and the content box are swapped: the video is shown and the box's
            // image is cleared before playback begins.
            this.GetVideoPanel().Visible = true;
            this.GetContentBox().Visible = false;
            this.GetContentBox().BackgroundImageLayout = ImageLayout.None;
            this.GetContentBox().BackgroundImage = null;
            this.Player.Play();
        }
    }

    internal void Pause()
    {
        if (this.GetVideo() != null)
        {
            // The position is saved before stopping, because Play seeks back to ResumePosition.
            this.ResumePosition = this.Player.CurrentPosition;
            this.GetVideoPanel().Visible = false;
            this.GetContentBox().Visible = true;
            this.Player.Stop();
        }
    }

    internal void Stop()
    {
        if (this.GetVideo() != null)
        {
            this.GetVideoPanel().Visible = false;
            this.GetContentBox().Visible = true;
            this.Player.Stop();
            // Seek also sets ResumePosition to the start point. For example, with start 10 the
            // next Play begins at 10 rather than where playback stopped.
            Seek(this.StartPosition);
        }
    }

    internal void ApplyMute(Boolean value)
    {
        if (this.GetVideo() != null)
        {
            // -10000 is silence and 0 is full volume.
            this.Player.Audio.Volume = value ? -10000 : 0;
        }
    }

    #endregion Play, Pause and Stop Media

    #region PlayType and MediaControlHandling

    /// <summary>
    /// Moves the item index of <see cref="Playlist"/> to previous media and loads.
    /// </summary>
    /// <returns><see langword="true"/> if an item is loaded into <see cref="Video"/> otherwise <see langword="false"/>.</returns>
    internal Boolean PlayPrevious()
    {
        if (this.GetPlaylist() != null && this.GetPlaylist().Count > 1)
        {
            // Wraps to the last item. With 3 items at index 0, the next index is 2.
            int id = this.PlaylistIndex - 1;
            if (id < 0)
            {
                id = this.PlaylistCount - 1;
            }

            if ((id >= 0) && (id < this.PlaylistCount))
            {
                this.PlaylistIndex = id;
                return this.SetSource(this.Playlist[this.PlaylistIndex]);
            }
        }

        return false;
    }

    /// <summary>
    /// Moves the item index of <see cref="Playlist"/> to next media and loads.
    /// </summary>
    /// <returns><see langword="true"/> if an item is loaded into <see cref="Video"/> otherwise <see langword="false"/>.</returns>
    internal Boolean PlayNext()
    {
        if (this.GetPlaylist() != null && this.GetPlaylist().Count > 1)
        {
            // Wraps to the first item. With 3 items at index 2, the next index is 0.
            int id = this.PlaylistIndex + 1;
            if (id >= this.PlaylistCount)
            {
                id = 0;
            }

            if ((id >= 0) && (id < this.PlaylistCount))
            {
                this.PlaylistIndex = id;
                return this.SetSource(this.Playlist[this.PlaylistIndex]);
            }
        }

        return false;
    }

    /// <summary>
    /// Disposes the loaded <see cref="Video"/> and its audio.
    /// </summary>
    internal void ReleaseVideo()
    {
        if (this.GetVideo() != null)
        {
            // The audio is disposed before the video, and Player is cleared so the getters fall
            // back to their empty defaults.
            this.GetVideo().Audio.Dispose();
            this.GetVideo().Dispose();
            this.Player = null;
        }
    }

    #endregion PlayType and MediaControlHandling
}
