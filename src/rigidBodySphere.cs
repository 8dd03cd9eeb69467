/// <summary>
/// Pushes the object along its up axis with 3000 ±0.5% force, so 2985 to 3015, on layer 1, which
/// ignores collisions with itself.
/// </summary>
[System.Serializable]
public class rigidBodySphere : UnityEngine.MonoBehaviour
{
    public float force;
    public rigidBodySphere()
    {
        force = 3000;
    }
    public void Start()
    {
        gameObject.layer = 1;
        force = UnityEngine.Random.Range(force - force / 200, force + force / 200);
        UnityEngine.Physics.IgnoreLayerCollision(1, 1);
        rigidbody.AddForce(transform.up * force);
    }
}
