/*
 * Runs a timed protection item: on start it sets the player's IsProtect and Tien flags, then
 * clears both ten seconds later. While Tien is set, the object trails the player, and afterward it
 * drifts upward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemsScript : MonoBehaviour
{
    public enum Item
    {
        itemprotect
    }
    public Item item;
    public Vector2 _scaleLeft = new Vector2(-1, 1);
    public Vector2 _scaleRight = new Vector2(1, 1);
    Transform Playertrans;
    private void Start()
    {
        StartCoroutine(Protect());
        Playertrans = GameObject.Find("Player").transform;
    }
    /// <summary>
    /// The first two assignments run inside StartCoroutine, so the flags are already set before
    /// Start looks up the player.
    /// </summary>
    private IEnumerator Protect()
    {
        PlayerControl.Instance.IsProtect = true;
        PlayerControl.Instance.Tien = true;
        yield return new WaitForSeconds(10f);
        PlayerControl.Instance.IsProtect = false;
        PlayerControl.Instance.Tien = false;
    }
    private void Update()
    {
        Playertrans = GameObject.Find("Player").transform;
       if (PlayerControl.Instance.Tien)
       {
            // Faces the movement and moves at 10 units per second toward one unit above and behind
            // the player; for x velocity between -0.01 and 0 it neither turns nor moves.
            if (PlayerControl.Instance._velocity.x >= 0)
            {
                transform.localScale = _scaleRight;
                transform.position = Vector2.MoveTowards(transform.position, Playertrans.position + new Vector3(-1f, 1f, 0), Time.deltaTime*10);
            }
            else
            if (PlayerControl.Instance._velocity.x < -0.01)
            {
                transform.localScale = _scaleLeft;
                transform.position = Vector2.MoveTowards(transform.position, Playertrans.position + new Vector3(1f, 1f, 0), Time.deltaTime * 10);
            }
       }
       else
       {
            // Once protection ends, it rises at 5 units per second.
            transform.Translate(Vector3.up*Time.deltaTime * 5);
       }
           
    }
}
