using UnityEngine;

//Scales the particle effects of its object once (Bomb_Pool sizes its bomb effect with it).
public class EffectScaler : MonoBehaviour
{
    //isChildren: the particle systems of the children too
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
