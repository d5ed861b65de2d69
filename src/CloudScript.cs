/*
 * Moves platforms by id. Id 1 bobs 2 units up and down and id 3 sways 3 units side to side, both
 * around the start position with a period of about 6.3 s. Id 2 sinks 3 units over 2 s, starting
 * 0.5 s after the player collides with it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CloudScript : MonoBehaviour
{
    public int id;
    public float posy;
    public float startHeight;
    private Vector3 _startPos;


    public enum cloud
    {
        snail,
        raven,
        kangaroo,
        dadieu,
        bocap,
        kenken,
        gau,
        bigstone,
        seadog,
        canhcut
    };

    public cloud cloudy;
    public float speed = 1f;


    void Start()
    {
        _startPos = transform.position;
    }


    void Update()
    {
        if (id == 1)
        {
            transform.position = _startPos + new Vector3(0, Mathf.Sin(Time.time)) * 2;
        }
        else if (id == 3)
        {
            transform.position = _startPos + new Vector3(Mathf.Sin(Time.time), 0) * 3;
        }
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" && id == 2)
        {
            // Every player collision starts another drop, measured from wherever the platform is
            // at that moment.
            StartCoroutine(CloudDown());
        }
    }

    IEnumerator CloudDown()
    {
        yield return new WaitForSeconds(0.5f);
        transform.DOMove(new Vector2(transform.position.x, transform.position.y - 3), 2f);
    }
}
