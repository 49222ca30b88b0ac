using UnityEngine;
using System.Collections;

/// <summary>
/// Follows the car picked in PlayerPrefs. The pose is rebuilt every physics step from smoothed look
/// vectors, pulled in front of obstacles, tilted by speed and optionally shaken.
/// </summary>
public class CameraControl : MonoBehaviour {
  Transform tr;
  Camera cam;
  public Transform target;
  Rigidbody targetBody;
  Vector3 lookDir;
  float smoothYRot;
  [Tooltip("Should the camera stay flat? (Local y-axis always points up)")]
  public bool stayFlat;
  [Tooltip("Mask for which objects will be checked in between the camera and target vehicle")]
  public LayerMask castMask;

  public float height;
  public float distance;
  public float xRotation;
  public float zRotation; // Additional rotation applied to the camera
  public bool YLock; // Prevent camera view from being rotated upward or downward (sync with vehicle's up direction only)
  float xInput;
  float yInput; // Input from external axis
  public string xInputAxis;
  public string yInputAxis;
  
  int zRotationDirection = -1;
  float zRotationVelocity, rotationSnapTime = .5f;
  [Range(-1f, 1f)]
  public float zAxisRevert = 1;

  Transform lookObj; // Calculate the look-up direction using the external game object's position and rotation

  Vector3 forwardLook;
  Vector3 upLook;
  Vector3 targetForward;
  Vector3 targetUp; // Temporary variables for stability

  #region CameraShake
 /*Camera shake offset*/
  private int _shakeTime;
  private float _shakePower = 0.0015f;
  private float _shakeDeltaX;
  private float _shakeDeltaY;
  #endregion

  private void Start()
  {
    tr = transform;
    cam = GetComponent<Camera>();

    // Throws if no object named "CarList" exists. The stored "SelectedCar" index counts from 0
    // while the child names count from 1, so index 0 selects "Car1".
    Transform carList = GameObject.Find("CarList").transform;
    target = carList.Find("Car" + (PlayerPrefs.GetInt("SelectedCar") + 1));
    _stop = false;
    Initialize();
  }
  
  /// <summary>
  /// Each call creates another "Camera Looker" object. It then runs the follow step once without
  /// waiting for the countdown, so the z tilt is only added if the counter is already 0.
  /// </summary>
  public void Initialize()
  {
    GameObject camLook = new GameObject(); camLook.transform.name = "Camera Looker";
    lookObj = camLook.transform;

    if (target)
    {
      forwardLook = target.forward; upLook = target.up;
      if (target.GetComponent<Rigidbody>()) targetBody = target.GetComponent<Rigidbody>();
    }

    // Sync the Audio Listener's velocity Mode to Fixed and update in Fixed Update
    GetComponent<AudioListener>().velocityUpdateMode = AudioVelocityUpdateMode.Fixed;

    if (target && target.gameObject.activeSelf && !_stop)
    {
      // Update local look direction toward orientation of vehicle (in Y axis above XY plane)
      targetForward = stayFlat ? new Vector3(target.forward.x, 0, target.forward.z) : target.forward;
      targetUp = stayFlat ? GlobalControl.worldUpDir : target.up;

      lookDir = Vector3.Slerp(lookDir,
          (xInput == 0 && yInput == 0) ?
          Vector3.forward : new Vector3(xInput, 0, yInput).normalized, 0.1f);

      // Needs the target to have a Rigidbody. The small factor makes the yaw rate catch up slowly,
      // so brief spins barely swing the camera.
      smoothYRot = Mathf.Lerp(smoothYRot, targetBody.angularVelocity.y, 0.02f);

      // Raycast to update upwards look direction (so it can point upward from cliffs, etc.)
      RaycastHit hit; if (Physics.Raycast(target.position, -targetUp, out hit, 1f) && !stayFlat)
        upLook = Vector3.Lerp(upLook, Vector3.Dot(hit.normal, targetUp) > 0.5 ? hit.normal : targetUp, 0.05f);
      else upLook = Vector3.Lerp(upLook, targetUp, 0.05f);

      // Smooth forward directions power to prevent unwanted sharp rotation 
      forwardLook = Vector3.Lerp(forwardLook, targetForward, 0.05f);
      if (!YLock) lookObj.rotation = Quaternion.LookRotation(forwardLook, upLook);

      lookObj.position = target.position; // Update position of transforming object
 
      // Correct local direction by angular velocity
      Vector3 a = (lookDir - new Vector3(Mathf.Sin(smoothYRot), 0, Mathf.Cos(smoothYRot))
        * Mathf.Abs(smoothYRot) * .2f).normalized;
      Vector3 dFromVehicle = lookObj.TransformDirection(a);
      // Speed pushes the camera back by 0.05 per unit. For example, speed 6 adds 0.3, and from
      // speed 10 the extra distance is capped at 0.5.
      Vector3 camPos = lookObj.TransformPoint(-a * distance - a * Mathf.Min(targetBody.velocity.magnitude * .05f, 0.5f)
      + new Vector3(0, height, 0));
      // Extra distance due to velocity ( velocity multiplied by .05, distance upper limit 0.5 )

      // Cast ray from vehicle to calculated camera position, set position behind anything that may be in between
      if (Physics.Linecast(target.position, camPos, out hit, castMask)) tr.position =
          hit.point + (target.position - camPos).normalized * (cam.nearClipPlane + 0.1f);
      else tr.position = camPos;

      //Camera rotate regularly after the countdown
      if (GameScene._Instance._UIHUD._TimeCounter == 0)
      {
        //Visualize the velocity with Z Rotation of the camera
        zRotation = Mathf.Clamp(zRotation + (target.GetComponent<CarControl>()._CarVelocity
               * 0.0002f * zRotationDirection), -2.5f, 2.5f);
      }

      //Change Z Rotation Direction after rotate to both directions
      if (Mathf.Abs(zRotation + 2.5f) < Mathf.Epsilon || Mathf.Abs(zRotation - 2.5f) < Mathf.Epsilon)
        StartCoroutine("ChangeZRotationDirection");

      // Rotate camera to look at position and direction
      tr.rotation = Quaternion.LookRotation(dFromVehicle, lookObj.up);
      tr.Rotate(new Vector3(xRotation, 0, zRotation));

      #region Camera Shake
      //Camera shake effect
      if (_shakeTime > 0)
      {
        _shakeTime--;

        if (_shakeTime % 2 == 0 && _shakeTime != 0)
        {
          tr.Translate(new Vector3(_shakeTime * _shakePower + _shakeDeltaX, _shakeTime * _shakePower + _shakeDeltaY, 0));
          _shakeDeltaX = _shakeTime * _shakePower;
          _shakeDeltaY = _shakeTime * _shakePower;
        }
        else
        {
          tr.Translate(new Vector3(-_shakeTime * _shakePower - _shakeDeltaX, _shakeTime * _shakePower - _shakeDeltaY, 0));
          _shakeDeltaX = _shakeTime * _shakePower;
          _shakeDeltaY = _shakeTime * _shakePower;
        }

        if (_shakeTime == 0)
        {
          tr.Translate(new Vector3(_shakeDeltaX, _shakeDeltaY, 0));
        }

      }
      #endregion
    }
  }

  /// <summary>
  /// Update the camera in FixedUpdate in order to update properly on slopes or moving platforms
  /// </summary>
  void FixedUpdate()
  {
    // Nothing follows during the countdown, so the countdown check further down always passes
    // here.
    if (GameScene._Instance._UIHUD._TimeCounter != 0) return;

    if (target && target.gameObject.activeSelf && !_stop)
    {
      // Update local look direction toward orientation of vehicle (in Y axis above XY plane)
      targetForward = stayFlat ? new Vector3(target.forward.x, 0, target.forward.z) : target.forward;
      targetUp = stayFlat ? GlobalControl.worldUpDir : target.up;

      lookDir = Vector3.Slerp(lookDir,
          (xInput == 0 && yInput == 0) ?
          Vector3.forward : new Vector3(xInput, 0, yInput).normalized, 0.1f);

      smoothYRot = Mathf.Lerp(smoothYRot, targetBody.angularVelocity.y, 0.02f);

      // Raycast to update upwards look direction (so it can point upward from cliffs, etc.)
      RaycastHit hit; if (Physics.Raycast(target.position, -targetUp, out hit, 1f) && !stayFlat)
        upLook = Vector3.Lerp(upLook, Vector3.Dot(hit.normal, targetUp) > 0.5 ? hit.normal : targetUp, 0.05f);
      else upLook = Vector3.Lerp(upLook, targetUp, 0.05f);

      // Smooth forward directions power to prevent unwanted sharp rotation 
      forwardLook = Vector3.Lerp(forwardLook, targetForward, 0.05f);
      // With YLock set, the looker keeps its last rotation and only its position follows.
      if (!YLock) lookObj.rotation = Quaternion.LookRotation(forwardLook, upLook);

      lookObj.position = target.position; // Update position of transforming object

      // Correct local direction by angular velocity
      Vector3 a = (lookDir - new Vector3(Mathf.Sin(smoothYRot), 0, Mathf.Cos(smoothYRot))
        * Mathf.Abs(smoothYRot) * .2f).normalized;
      Vector3 dFromVehicle = lookObj.TransformDirection(a);
      Vector3 camPos = lookObj.TransformPoint(-a * distance - a * Mathf.Min(targetBody.velocity.magnitude * .05f, 0.5f)
      + new Vector3(0, height, 0));
      // Extra distance due to velocity ( velocity multiplied by .05, distance upper limit 0.5 )

      // Cast ray from vehicle to calculated camera position, set position behind anything that may be in between
      if (Physics.Linecast(target.position, camPos, out hit, castMask)) tr.position =
          hit.point + (target.position - camPos).normalized * (cam.nearClipPlane + 0.1f);
      else tr.position = camPos;

      //Camera rotate regularly after the countdown
      if(GameScene._Instance._UIHUD._TimeCounter == 0)
      {
        //Visualize the velocity with Z Rotation of the camera
        zRotation = Mathf.Clamp(zRotation + (target.GetComponent<CarControl>()._CarVelocity
               * 0.0002f * zRotationDirection), -2.5f, 2.5f);
      }

      //Change Z Rotation Direction after rotate to both directions
      if (Mathf.Abs(zRotation + 2.5f) < Mathf.Epsilon || Mathf.Abs(zRotation - 2.5f) < Mathf.Epsilon)
        StartCoroutine("ChangeZRotationDirection");

      // Rotate camera to look at position and direction
      tr.rotation = Quaternion.LookRotation(dFromVehicle, lookObj.up);
      tr.Rotate(new Vector3(xRotation, 0, zRotation));

      #region Camera Shake
      //Camera shake effect
      if (_shakeTime > 0)
      {
        // tr was reassigned above, so each Translate offsets the fresh pose rather than adding to
        // earlier shakes. The first step after StartShake moves 50 × 0.0015 = 0.075 on both axes.
        _shakeTime--;

        if (_shakeTime % 2 == 0 && _shakeTime != 0)
        {
          tr.Translate(new Vector3(_shakeTime * _shakePower + _shakeDeltaX, _shakeTime * _shakePower + _shakeDeltaY, 0));
          _shakeDeltaX = _shakeTime * _shakePower;
          _shakeDeltaY = _shakeTime * _shakePower;
        }
        else
        {
          tr.Translate(new Vector3(-_shakeTime * _shakePower - _shakeDeltaX, _shakeTime * _shakePower - _shakeDeltaY, 0));
          _shakeDeltaX = _shakeTime * _shakePower;
          _shakeDeltaY = _shakeTime * _shakePower;
        }

        // On the last step the odd branch has already run, and the stored deltas are then added.
        if(_shakeTime == 0)
        {
          tr.Translate(new Vector3(_shakeDeltaX, _shakeDeltaY, 0));
        }

      }
      #endregion
    }
  }



  public void SetInput( float x, float y )
  {
    xInput = x; yInput = y;
  }

  public void StartShake()
  {
    // This gives 51 steps, and the amplitude shrinks as the count falls. Calling this again
    // restarts the shake.
    _shakeTime = 51;  _shakeDeltaX = 0; _shakeDeltaY = 0;
  }

  public bool _stop;
  public void StartTrack()
  {
    _stop = false;
  }

  public void StopTrack()
  {
    _stop = true;
  }

  /// <summary>
  /// The direction flips only if the tilt is still at a limit after the wait. Otherwise it stays
  /// unchanged.
  /// </summary>
  IEnumerator ChangeZRotationDirection()
  {
    yield return new WaitForSeconds(0.7f);
    if(Mathf.Abs(zRotation + 2.5f) < Mathf.Epsilon)
    {
      zRotationDirection = 1;
    }
    else if(Mathf.Abs(zRotation - 2.5f) < Mathf.Epsilon)
    {
      zRotationDirection = -1;
    }

  }

}
