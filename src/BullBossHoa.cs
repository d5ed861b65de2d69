/*
 * When it collides with Ground, it creates a Sau at its own position and rotation, then destroys
 * itself.
 */
using UnityEngine;

public class BullBossHoa : MonoBehaviour
{
    public GameObject Sau;
    private void OnCollisionEnter2D(Collision2D other) 
    {
        if (other.gameObject.tag == "Ground")
        {
            Instantiate(Sau, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
