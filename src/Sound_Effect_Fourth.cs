/// <summary>
/// Sound effect channel (persistent singleton with its own AudioSource).
/// </summary>
public class Sound_Effect_Fourth : Sound_EffectBase<Sound_Effect_Fourth> {
}
