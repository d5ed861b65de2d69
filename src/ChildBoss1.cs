/*
 * Runs a child enemy released by Boss1. It patrols five units either side of the camera, jumps
 * every three seconds, and loses one Hp whenever a player boomerang or weapon overlaps it,
 * destroying that projectile. Hit pauses movement for 0.2 s per hit and switches skin at half
 * health. Die lets the Parent boss spawn again, and if the parent has no children left, it speeds
 * up and starts jumping. The child then blinks for 2 seconds and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChildBoss1 : MonoBehaviour
{
    public int Hp;
    public int MaxHp;
    public Spine.Unity.SkeletonAnimation Ske;
    public bool IsLeft;
    public float Speed;
    public LayerMask LayerLimit;
    public LayerMask LayerBullPlay;
    public Rigidbody2D Rigd;
    public Boss1 Parent;
    public bool IsHit;
    public bool IsDie;

    private void OnEnable()
    {
        Hp = MaxHp;
        IsLeft = true;
        IsHit = false;
        IsDie = false;
        Ske.loop = true;
        Ske.Skeleton.SetColor(Color.white);
        Ske.initialSkinName = "skin1";
        Ske.Initialize(true);
        // Jump runs at once and then every 3 seconds until Die cancels it.
        InvokeRepeating("Jump", 0, 3);
        gameObject.tag = "boss";
    }
    // Update is called once per frame
    void Update()
    {
        if (IsHit)
        {
            return;
        }
        if (IsDie)
        {
            return;
        }
        if (transform.position.x < Camera.main.transform.position.x - 5)
        {
            IsLeft = false;
        }
        else if (transform.position.x > Camera.main.transform.position.x + 5)
        {
            IsLeft = true;
        }
        if (IsLeft == true)
        {
            transform.Translate(Vector2.left * Time.deltaTime * Speed);
        }
        else
        {
            transform.Translate(Vector2.right * Time.deltaTime * Speed);
        }
        CheckBull();
    }
    public void Jump()
    {
        Rigd.AddForce(new Vector2(0, 200));
        Ske.loop = false;
        Ske.AnimationName = "Jump";
        Invoke("Move", 0.6f);
    }
    public void Move()
    {
        Ske.loop = true;
        Ske.AnimationName = "Move";
    }
    public void AnimHit()
    {
        Ske.loop = false;
        Ske.AnimationName = "Hit";
    }
    public void AnimDie()
    {
        Ske.loop = false;
        Ske.AnimationName = "Die-skin2";
    }
    IEnumerator Hit()
    {
        IsHit = true;
        if (Hp == MaxHp / 2)
        {
            Ske.initialSkinName = "skin2";
            Ske.Initialize(true);
        }
        AnimHit();
        yield return new WaitForSeconds(0.2f);
        IsHit = false;
        if (Hp <= 0)
        {
            Die();
            yield break;
        }
        Move();
    }
    public void CheckBull()
    {
        RaycastHit2D _hit = Physics2D.CircleCast(transform.position, 0.5f, Vector2.zero, 1, LayerBullPlay);
        if (_hit.collider != null)
        {
            if (_hit.collider.tag == "boomerangPlayer" || _hit.collider.tag == "playerwepon")
            {
                if (Hp > 0)
                {
                    // The projectile is destroyed on contact, so one shot costs exactly one Hp.
                    Destroy(_hit.collider.gameObject);
                    Hp--;
                    StartCoroutine(Hit());
                }
            }
        }
    }
    public void Die()
    {
        // Stops the repeating Jump and any pending Move invoked on this object.
        CancelInvoke();
        IsDie = true;
        Parent.Canspawn = true;
        // Status 1 means the boss has already released both children, so this was the last one.
        if (Parent.Status == 1)
        {
            Parent.Speed = 1.5f;
            Parent.InvokeRepeating("Jump", 0, 3);
        }
        AnimDie();
        gameObject.tag = "NotCol";
        Ske.Skeleton.SetColor(Color.white);
        StopCoroutine(Nhapnhay());
        StartCoroutine(Nhapnhay());
    }
    IEnumerator Nhapnhay()
    {
        for (int i = 0; i < 10; i++)
        {
            Ske.Skeleton.SetColor(Color.clear);
            yield return new WaitForSeconds(0.1f);
            Ske.Skeleton.SetColor(Color.white);
            yield return new WaitForSeconds(0.1f);
        }
        // The object is destroyed after the 2-second blink rather than handed back to PoolManager.
        Destroy(gameObject);
    }
}
