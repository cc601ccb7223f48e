/// <summary>
/// Names of EffectControlModule's effect indexes; 5 and 6 (sports and relax drinks) have none.
/// </summary>
public static class EffectControlTable
{
    public enum EffectTypes
    {
        ActiveLightHit,
        GodMode,
        StomechAche
    }
}
