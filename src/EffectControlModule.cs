using UnityEngine;

/// <summary>
/// Starts the stage's effects by index; EffectControlTable.EffectTypes names some of the indexes.
/// </summary>
public class EffectControlModule : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the last instance woken.
    /// </summary>
    public static EffectControlModule Instance;

    public ParticleSystem[] _effects;

    void Awake()
    {
        Instance = this;
    }

    public void StartEffect(uint index)
    {
        _effects[index].Play();
    }
}
