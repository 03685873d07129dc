/*
 * Places a particle effect at a point that follows a body. The constructor stores the point's pose
 * relative to the body and makes a new transform with the same name under effectRootT. SetEffect
 * swaps the instantiated prefab under that transform and gathers its ParticleSystems. PlayEff and
 * NonRotPlayEff move the transform back onto the body before starting playback, and SetPlay only
 * acts when the play state changes.
 */
using UnityEngine;

public class EffectPoint
{
    public Transform _BodyT;
    public Transform _PointT;
    public Transform _EffectT;
    public ParticleSystem[] a_ParticleSystem = new ParticleSystem[0];
    public bool _IsPlay;

    Vector3 _LocalPosition;
    Quaternion _LocalRotation;

    public EffectPoint(Transform bodyT, Transform effectRootT, Transform pointT)
    {
        _BodyT = bodyT;

        _LocalPosition = bodyT.InverseTransformPoint(pointT.position);
        // The relative rotation is stored so that body.rotation * _LocalRotation gives back the
        // point's world rotation wherever the body has turned.
        _LocalRotation = Quaternion.Inverse(bodyT.rotation) * pointT.rotation;

        _PointT = new GameObject(pointT.name).transform;
        _PointT.parent = effectRootT;
        _PointT.position = pointT.position;
        _PointT.rotation = pointT.rotation;
    }

    public EffectPoint SetEffect(GameObject effectG)
    {
        if (_EffectT != null)
        {
            Object.Destroy(_EffectT.gameObject);
            _EffectT = null;
            a_ParticleSystem = new ParticleSystem[0];
        }

        if (effectG != null)
        {
            _EffectT = Object.Instantiate(effectG, _PointT.position, _PointT.rotation).transform;
            _EffectT.parent = _PointT;
            a_ParticleSystem = _EffectT.GetComponentsInChildren<ParticleSystem>();
        }

        _IsPlay = false;
        return this;
    }

    public void PlayEff(bool isPlay)
    {
        if (isPlay)
        {
            // This runs on every PlayEff(true) call, even while the effect is already playing.
            // Calling it each frame therefore keeps the point on the moving body, even though
            // SetPlay returns early.
            _PointT.position = _BodyT.TransformPoint(_LocalPosition);
            _PointT.rotation = _BodyT.rotation * _LocalRotation;
        }

        SetPlay(isPlay);
    }

    //direction stays as set (turrets aim with LookAt)
    public void NonRotPlayEff(bool isPlay)
    {
        if (isPlay)
        {
            _PointT.position = _BodyT.TransformPoint(_LocalPosition);
        }

        SetPlay(isPlay);
    }

    public void ClearEff()
    {
        foreach (ParticleSystem ps in a_ParticleSystem)
        {
            ps.Stop();
            ps.Clear();
        }

        _IsPlay = false;
    }

    void SetPlay(bool isPlay)
    {
        if (_IsPlay == isPlay)
        {
            return;
        }

        _IsPlay = isPlay;

        foreach (ParticleSystem ps in a_ParticleSystem)
        {
            if (isPlay)
            {
                ps.Play();
            }
            else
            {
                ps.Stop();
            }
        }
    }
}
