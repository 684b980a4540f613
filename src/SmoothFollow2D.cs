/// <summary>
/// Eases this object's x, then y, toward the target's each frame with SmoothDamp, leaving z
/// unchanged; Start caches the transform that Update uses.
/// </summary>
[System.Serializable]
public class SmoothFollow2D : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target;
    public float smoothTime = 0.3f;
    private UnityEngine.Transform thisTransform;
    /// <summary>
    /// SmoothDamp updates each component by reference, carrying each axis's speed into the next
    /// frame.
    /// </summary>
    private UnityEngine.Vector2 velocity;
    
    public virtual void Start()
    {
        thisTransform = transform;
    }
    
    public virtual void Update()
    {
        UnityEngine.Vector3 position = thisTransform.position;
        position.x = UnityEngine.Mathf.SmoothDamp(position.x, target.position.x, ref velocity.x, smoothTime);
        position.y = UnityEngine.Mathf.SmoothDamp(position.y, target.position.y, ref velocity.y, smoothTime);
        thisTransform.position = position;
    }
}
