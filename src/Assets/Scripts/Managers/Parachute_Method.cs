/*
 * Shows a parachute at a plane's position, drops it straight down at _FallSpeed units per second
 * and hides it after _LifeTime seconds.
 */
using UnityEngine;

//Air_Method waits for it to close before the kill counts
public class Parachute_Method : MonoBehaviour
{
    public float _FallSpeed = 10f;
    public float _LifeTime = 3f;

    float _EndTime;

    public void SetParachute(Transform planeT, bool isActive)
    {
        if (isActive)
        {
            transform.position = planeT.position;
            transform.rotation = Quaternion.identity;
            // The timer uses scaled time, so a zero time scale also stops the countdown.
            _EndTime = Time.time + _LifeTime;
        }

        gameObject.SetActive(isActive);
    }

    void Update()
    {
        transform.position += Vector3.down * _FallSpeed * Time.deltaTime;

        if (Time.time >= _EndTime)
        {
            gameObject.SetActive(false);
        }
    }
}
