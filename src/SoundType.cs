/// <summary>
/// The effect sounds that EffectSoundControl plays.
/// </summary>
public enum SoundType {
    Coin,
    ToiletPaperGet
}
