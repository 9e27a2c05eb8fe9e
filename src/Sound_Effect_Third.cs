/// <summary>
/// Sound effect channel (persistent singleton with its own AudioSource).
/// </summary>
public class Sound_Effect_Third : Sound_EffectBase<Sound_Effect_Third> {
}
