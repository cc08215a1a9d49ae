using System;
using System.Runtime.InteropServices;
using System.Threading;
using Ralvemex.HDCore.Audio.Wave;

/// <summary>
/// A pinned recording buffer that is queued to a waveform-audio input device.
/// </summary>
internal sealed class WaveInBuffer : IDisposable {
    /// <summary>
    /// The message sent when the device has filled a buffer.
    /// </summary>
    private const int WIM_DATA = 0x3C0;

    private bool isQueued;
    private nint deviceHandle;
    private byte[] buffer;
    // A one-element array, so that the header the device keeps writing to can be pinned in place.
    private WAVEHDR[] header = new WAVEHDR[1];
    private GCHandle headerHandle;
    private GCHandle bufferHandle;
    public WaveInBuffer Next;

    /// <summary>
    /// Prepares a buffer for recording.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveInPrepareHeader")]
    internal static extern MMSYSERR PrepareHeader(nint waveInHandle, ref WAVEHDR waveInHeader, int headerSize);

    /// <summary>
    /// Cleans up the preparation performed by waveInPrepareHeader.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveInUnprepareHeader")]
    internal static extern MMSYSERR UnprepareHeader(nint waveInHandle, ref WAVEHDR waveInHeader, int headerSize);

    /// <summary>
    /// Sends an input buffer to the waveform-audio input device.
    /// </summary>
    [DllImport("winmm.dll", EntryPoint = "waveInAddBuffer")]
    internal static extern MMSYSERR AddBuffer(nint waveInHandle, ref WAVEHDR waveInHeader, int headerSize);

    private AutoResetEvent bufferDone = new AutoResetEvent(false);

    public WaveInBuffer(nint waveInHandle, uint size) {
        deviceHandle = waveInHandle;
        headerHandle = GCHandle.Alloc(header, GCHandleType.Pinned);
        // The callback receives only the header, so dwUser carries a handle back to this object.
        // The handle is weak, so a dropped buffer can still be finalized; Dispose frees it.
        header[0].dwUser = (nint)GCHandle.Alloc(this, GCHandleType.Weak);
        buffer = new byte[size];
        // The array is pinned so that the address stored in lpData stays valid while the device
        // writes into it.
        bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
        header[0].lpData = bufferHandle.AddrOfPinnedObject();
        header[0].dwBufferLength = size;
        // Preparation needs lpData and dwBufferLength, so it must come after both are set.
        PrepareHeader(deviceHandle, ref header[0], Marshal.SizeOf(header[0]));
    }

    ~WaveInBuffer() {
        Dispose();
    }

    /// <summary>
    /// Handles device messages and signals the buffer that has been filled.
    /// </summary>
    internal static void WaveInCallback(nint waveInHandle, int message, int instance, ref WAVEHDR waveInHeader, int reserved) {
        // Only the buffer-filled message is handled. Open and close messages pass through.
        if (message == WIM_DATA) {
            // Exceptions are swallowed so that none escapes into the driver's callback thread.
            try {
                GCHandle handle = (GCHandle)waveInHeader.dwUser;
                WaveInBuffer filledBuffer = (WaveInBuffer)handle.Target;
                filledBuffer.OnCompleted();
            } catch {
            }
        }
    }

    public uint GetBufferLength() {
        return header[0].dwBufferLength;
    }

    public nint GetBufferPointer() {
        return header[0].lpData;
    }

    /// <summary>
    /// Queues the buffer to the device.
    /// </summary>
    /// <returns>True if the device accepted the buffer.</returns>
    public bool TryQueueBuffer() {
        lock (this) {
            // Resetting before queuing keeps a signal from an earlier fill from ending the next
            // wait at once.
            bufferDone.Reset();
            isQueued = AddBuffer(deviceHandle, ref header[0], Marshal.SizeOf(header[0])) == MMSYSERR.NOERROR;
            return isQueued;
        }
    }

    /// <summary>
    /// Waits until the device has filled the queued buffer.
    /// </summary>
    public void WaitForBuffer() {
        if (isQueued) {
            isQueued = bufferDone.WaitOne();
            return;
        }
        // With nothing queued there is nothing to wait for. The call only gives up the rest of the
        // time slice.
        Thread.Sleep(0);
    }

    private void OnCompleted() {
        bufferDone.Set();
        isQueued = false;
    }

    public void Dispose() {
        // lpData is cleared below, so a second Dispose skips unpreparing and freeing the header
        // handles.
        if (header[0].lpData != IntPtr.Zero) {
            // Unpreparing must come before the buffer is unpinned, because the prepared header
            // still refers to its address.
            UnprepareHeader(deviceHandle, ref header[0], Marshal.SizeOf(header[0]));
            headerHandle.Free();
            ((GCHandle)header[0].dwUser).Free();
            header[0].lpData = IntPtr.Zero;
        }
        bufferDone.Close();
        if (bufferHandle.IsAllocated) {
            bufferHandle.Free();
        }
        // After an explicit Dispose, the finalizer need not run.
        GC.SuppressFinalize(this);
    }
}
