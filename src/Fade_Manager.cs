/*
 * Runs a timed fade effect that follows the camera. A caller's FadeOutCheck shows the object,
 * starts the particle effect and cloud audio, and schedules a start time. Once that time passes,
 * LateUpdate stops the particles, has the game manager sort planes around the stored point, and
 * later hides the object. Setup runs in the first LateUpdate: it registers the static instance,
 * caches the first child's particle system and hides the object. Fade work waits until the game
 * and camera managers report that their own setup is done.
 */
using UnityEngine;

public class Fade_Manager : MonoBehaviour {

	public static Fade_Manager _Fade_Manager;


    public Transform _ThisT;


    public ParticleSystem _FadeParticle;

    public float _EventStartTime;
    public float _EventEndTime;


    public Vector3 _EventPoint;
    
    /// <summary>
    /// Set once by InitStatus, so later LateUpdate calls skip setup.
    /// </summary>
    bool _InitStatusEnd;
	void Start ()
	{


	}

    public bool IsInitStatusEnd()
    {
        return _InitStatusEnd;
    }

    void InitStatus()
    {
        if (IsInitStatusEnd())
        {
            return;
        }

        _Fade_Manager = this;

        _ThisT = transform;

        _FadeParticle = _ThisT.GetChild(0).GetComponent<ParticleSystem>();

        this.gameObject.SetActive(false);

        _InitStatusEnd = true;
    }

    bool ManagerInitCheck()
    {
        if (Game_Manager._Game_Manager == null || !Game_Manager._Game_Manager.IsInitStatusEnd()) {return false;}

        if (Camera_Manager._Camera_Manager == null || !Camera_Manager._Camera_Manager.IsInitStatusEnd()) { return false; }

        return true;
    }
    
    void LateUpdate()
    {
        InitStatus();

        if (!IsInitStatusEnd()) { return; }

        if (!ManagerInitCheck()) { return; }

        FadeControl();
    }

    void FadeControl()
    {        
        _ThisT.position = Camera_Manager._Camera_Manager._ThisT.position;
        

        // Zeroing _EventStartTime marks the start step as done, so this block runs once per fade.
        if (_EventStartTime > 0 && _EventStartTime < Time.time)
        {
            _EventStartTime = 0;
            _FadeParticle.Stop();
            Game_Manager._Game_Manager.PlanePositionSort(_EventPoint);

            Audio_Manager._Audio_Manager.FadeCloudControl(false);
        }
        

        // The end time is 10 seconds after the start time. For example, FadeOutCheck(2, pos) at
        // time 5 gives start 7 and end 17.
        if (_EventEndTime < Time.time)
        {
            this.gameObject.SetActive(false);
        }
    }

    public bool FadeOutCheck(float timeInterval,Vector3 pos)
    {
      if(!this.gameObject.activeSelf)
      {
          this.gameObject.SetActive(true);

          _EventStartTime = Time.time + timeInterval; 
          _EventEndTime =   _EventStartTime + 10.0f;


          _FadeParticle.Play();

          Audio_Manager._Audio_Manager.FadeCloudControl(true);
          
      }

      // The point is replaced on every call, even during a running fade, so the latest position is
      // used when the start time passes.
      _EventPoint = pos;
      // This is false until the scheduled start has passed, so a first call with a positive
      // interval returns false.
      if (_EventStartTime < Time.time)
      {      
          return true;
      }

      return false;
    }
    
}
