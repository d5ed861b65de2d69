/*
 * Drives a boss projectile whose kind is chosen by bull at Start. bull1 gets one push toward the
 * player. bull2 spins, and after 2 s swaps its sprite for six Bullettoa objects before destroying
 * itself. bull2toa moves along its own up axis every frame. An object tagged "Player" must exist
 * when it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bulletboss : MonoBehaviour
{
    public enum bullet
    {
        bull1,
        bull2,
        bull2toa
    };

    public List<GameObject> Bullettoa;
    public bullet bull;

    public Transform target;
    public GameObject player;
    public GameObject bullet2;
    public float shipx, shipy, shipz;
    public Transform start, end;
    public Rigidbody2D rigd;
    public Vector3 huong;
    private Vector2 v1;
    public float angle;


    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        rigd = gameObject.GetComponent<Rigidbody2D>();
        end = player.transform;
        if (bull == bullet.bull1)
        {
            huong = (transform.position - player.transform.position).normalized;

            // The force is the vector to the player times 30, so it grows with distance; a player
            // 2 units to the right gives a push of (60, 0).
            v1 = transform.position - end.position;
            v1.x = -v1.x * 30;
            v1.y = -v1.y * 30;
            rigd.AddForce(v1);
        }
        else if (bull == bullet.bull2toa)
        {
            StartCoroutine(BulletBoss2Toa());
        }
        else if (bull == bullet.bull2)
        {
            StartCoroutine(BulletBoss2());
        }
    }

    IEnumerator BulletBoss2()
    {
        yield return new WaitForSeconds(2);
        GetComponent<SpriteRenderer>().enabled = false;
        // Bullettoa needs at least six entries.
        Bullettoa[0].SetActive(true);
        Bullettoa[1].SetActive(true);
        Bullettoa[2].SetActive(true);
        Bullettoa[3].SetActive(true);
        Bullettoa[4].SetActive(true);
        Bullettoa[5].SetActive(true);
        yield return new WaitForSeconds(4.5f);
        Destroy(gameObject);
    }

    IEnumerator BulletBoss2Toa()
    {
        yield return new WaitForSeconds(3);
        transform.Translate(Vector3.up * Time.deltaTime * 10);
    }

    void Update()
    {
        if (bull == bullet.bull2)
        {
            // Spins clockwise at 100 degrees per second.
            angle -= 100 * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, 0, angle);
        }
        else if (bull == bullet.bull2toa)
        {
            angle -= 400 * Time.deltaTime;
            // Translate works in local space by default, so the shot moves 1 unit per second along
            // its own up direction.
            transform.Translate(Vector3.up * Time.deltaTime);
        }
    }

    /// <summary>
    /// Returns the angle in degrees from the transform to vec, measured counter-clockwise from +x;
    /// a point straight above gives 90.
    /// </summary>
    public static float CallAngle(Transform transform, Vector2 vec)
    {
        return Mathf.Atan2((vec.y - transform.position.y), (vec.x - transform.position.x)) * Mathf.Rad2Deg;
    }
}
