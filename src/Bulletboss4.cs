using UnityEngine;

public class Bulletboss4 : MonoBehaviour
{
    public Vector3 Direct;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves 7 units per second along Direct in local space.
        transform.Translate(Direct * Time.deltaTime * 7);
    }
}
