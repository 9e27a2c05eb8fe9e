/// <summary>
/// Sound effect channel (persistent singleton with its own AudioSource).
/// </summary>
public class Sound_Effect_Eighth : Sound_EffectBase<Sound_Effect_Eighth> {
}
