/*
 * Multiplies the start size and start speed of particle systems here, or in children too; repeated
 * calls compound.
 */
using UnityEngine;

public class EffectScaler : MonoBehaviour
{
    public void OneShotScaleChange(float scale, bool isChildren)
    {
        ParticleSystem[] a_ParticleSystem = isChildren ? GetComponentsInChildren<ParticleSystem>() : GetComponents<ParticleSystem>();

        foreach (ParticleSystem ps in a_ParticleSystem)
        {
            ps.startSize *= scale;
            ps.startSpeed *= scale;
        }
    }
}
