/// <summary>
/// Sound effect channel (persistent singleton with its own AudioSource).
/// </summary>
public class Sound_Effect : Sound_EffectBase<Sound_Effect> {
}
