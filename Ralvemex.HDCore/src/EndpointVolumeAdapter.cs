using Ralvemex.HDCore.Audio.Renderer;

/// <summary>
/// Wraps an endpoint volume object as an audio session.
/// </summary>
internal sealed class EndpointVolumeAdapter : AudioSessionBase {
    private EndpointVolume endpointVolume;

    internal EndpointVolumeAdapter(EndpointVolume endpointVolume) {
        // Keeps the object as given; it is not checked for null here.
        this.endpointVolume = endpointVolume;
    }
}
