using UnityEngine;

/// <summary>
/// One confetti piece. Its fall, weight and size are set as it is spawned, before it is pushed.
/// </summary>
public class Decoration_items : MonoBehaviour
{
    /// <summary>
    /// A heavier piece moves less under the same push; the size is a uniform scale.
    /// </summary>
    public void set_items(float gravity, float mass, float size)
    {
        GetComponent<Rigidbody2D>().gravityScale = gravity;
        GetComponent<Rigidbody2D>().mass = mass;
        transform.localScale = new Vector3(size, size, size);
    }
}
