/*
 * Acts as one head of the flower boss. Each trigger entry by a "playerwepon" or "boomerangPlayer"
 * collider is passed to OnFight when the parent has set it. Fire spawns Bossbullet at the head's
 * own position, and Die cancels a Bullet invoke that has not run yet.
 */
using UnityEngine;

public class BossFlowerChild : MonoBehaviour
{
    public delegate void OnFightDelegate();
    public OnFightDelegate OnFight;
    public int Healthboss, Maxhealthboss;
    bool _attack;
    public GameObject Bossbullet,Parent;
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "playerwepon")
        {
            if (OnFight != null)
            {
                OnFight();
            }
        }
        else if (coll.tag == "boomerangPlayer")
        {   
            if (OnFight != null)
            {
                OnFight();
            }
        }
    }


    public void Fire()
    {
        Invoke("Bullet",0);
    }

    public void Die()
    {
        CancelInvoke("Bullet");
    }

    public void Bullet()
    {
        Instantiate(Bossbullet, transform.position, transform.rotation);
    }
}
