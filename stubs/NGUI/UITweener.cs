// Stands in for NGUI's UITweener (linear, "Once", real time).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float delay = 0f;
    public float duration = 1f;

    bool mStarted = false;
    float mStartTime = 0f;
    float mDuration = 0f;
    float mAmountPerDelta = 1000f;
    float mFactor = 0f;

    // negative in reverse
    float amountPerDelta
    {
        get
        {
            if (duration == 0f) return Mathf.Sign(mAmountPerDelta) * 1000f;
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(1f / duration) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    void Update() { DoUpdate(); }

    void DoUpdate()
    {
        float delta = RealTime.deltaTime;
        float time = RealTime.time;
        if (!mStarted)
        {
            delta = 0f;
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime) return;

        mFactor += amountPerDelta * delta;
        bool finished = duration == 0f || mFactor > 1f || mFactor < 0f;
        if (duration == 0f) mFactor = mAmountPerDelta < 0f ? 0f : 1f;
        mFactor = Mathf.Clamp01(mFactor);
        OnUpdate(mFactor);
        // On finishing, this stub only disables itself, whereas NGUI's UITweener also calls its
        // onFinished delegates.
        if (finished) enabled = false;
    }

    public void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
        DoUpdate();
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = (amountPerDelta < 0f) ? 1f : 0f;
        OnUpdate(mFactor);
    }

    protected abstract void OnUpdate(float factor);
}
