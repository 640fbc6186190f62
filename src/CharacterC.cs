/*
 * A Unity component that turns its object with mouse-look while the right button is up, and on a
 * left click casts a ray from its child camera to react to tagged objects. Card hits play a sound
 * and raise OnKeyCardFound. Geo and Bio hits play their own sound, raise their event and toss the
 * object. Ball hits are only tossed. Update relies on the camera, transform and starting rotation
 * cached in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class CharacterC : MonoBehaviour
{
    private new Camera camera;
    /// <summary>
    /// Reused hit buffer, so each click handles at most five hits and drops any beyond that.
    /// </summary>
    private readonly RaycastHit[] results = new RaycastHit[5];

    [SerializeField] private float sensitivityX = 15F;
    [SerializeField] private float sensitivityY = 15F;
    [SerializeField] private float minimumX = -360F;
    [SerializeField] private float maximumX = 360F;
    [SerializeField] private float minimumY = -60F;
    [SerializeField] private float maximumY = 60F;
    [SerializeField] private AudioSource catchingSound; 
    [SerializeField] private AudioSource hupsSound;
    [SerializeField] private AudioSource yakSound;
    [SerializeField] private AudioSource jessSound;
    [SerializeField] private AudioSource frustrationSound;
    [SerializeField] private List<AudioClip> frustrationClips;

    /// <summary>
    /// World-space push of up plus back, given in one AddForce call per toss.
    /// </summary>
    private Vector3 throwForce = Vector3.up + Vector3.back;
    private Vector3 throwPosition = Vector3.up * 2;
    private float rotationX = 0F;
    private float rotationY = 0F;
    /// <summary>
    /// Captured in Awake; the accumulated yaw and pitch are applied on top of it, so the angles are
    /// relative to the starting facing.
    /// </summary>
    private Quaternion originalRotation;

    public Transform Transform { get; private set; }
    public Action OnKeyCardFound;
    public Action OnGeoFound;
    public Action OnBioFound;

    void Awake()
    {
        Transform = transform;
        camera = GetComponentInChildren<Camera>();
        originalRotation = transform.localRotation;
    }

    private void Update()
    {
        // Holding the right button freezes the view.
        if (!Input.GetMouseButton(1))
        {
            rotationX += Input.GetAxis("Mouse X") * sensitivityX;
            rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
            // For example, a pitch of 70 with limits -60 to 60 clamps to 60.
            rotationX = ClampAngle(rotationX, minimumX, maximumX);
            rotationY = ClampAngle(rotationY, minimumY, maximumY);
            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
            Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
            // Yaw is applied first and pitch second, in the object's local frame.
            Transform.localRotation = originalRotation * xQuaternion * yQuaternion;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Create a new ray from the mouse position into the world
            var ray = camera.ScreenPointToRay(Input.mousePosition);
            Debug.DrawRay(ray.origin, ray.direction);
            
            // Unity does not sort these hits, and every tagged object within 100 units along the
            // ray reacts, not only the nearest.
            int hitNumber = Physics.RaycastNonAlloc(ray, results, 100.0f);

            // Are there any hits?
            if (hitNumber > 0)
            {
                for (var i = 0; i < hitNumber; i++)
                {
                    var result = results[i];
                    // Untagged objects and objects with other tags are ignored.
                    switch (result.collider.tag)
                    {
                        case "Card": 
                            OneShot(jessSound);
                            OnKeyCardFound?.Invoke();
                            break;
                        case "Geo": 
                            OneShot(catchingSound);
                            OnGeoFound?.Invoke();
                            ThrowAway(result);
                            break;
                        case "Bio": 
                            OneShot(yakSound);
                            OnBioFound?.Invoke();
                            ThrowAway(result);
                            break;
                        case "Ball": 
                            ThrowAway(result);
                            break;
                    }
                }
            }
        }
    }

    private void ThrowAway(RaycastHit hit)
    {
        hit.transform.position = Transform.position+throwPosition;
        // The hit object needs a Rigidbody on the collider's GameObject to receive the push.
        hit.collider.GetComponent<Rigidbody>().AddForce(throwForce);
    }

    public static float ClampAngle(float angle, float min, float max)
    {
        // Wraps only once: -370 becomes -10, but -800 becomes -440 and is then clamped to min.
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    private void OneShot(AudioSource sound)
    {
        // PlayOneShot lets repeated clicks overlap instead of restarting the clip.
        sound.PlayOneShot(sound.clip);
    }

    public void LostCard()
    {
        OneShot(hupsSound);
    }

    public void Frustrate()
    {
        // The integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can be
        // chosen, and the list must not be empty.
        var clip = frustrationClips[Random.Range(0, frustrationClips.Count)];
        frustrationSound.PlayOneShot(clip);
    }
}
