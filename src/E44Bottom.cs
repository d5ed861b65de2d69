/*
 * Handles this enemy's trigger hits: a player weapon or boomerang flips it upside down and knocks
 * it away with stronger gravity, while touching the player during protection destroys it.
 */
using UnityEngine;

public class E44Bottom : MonoBehaviour
{
    public Rigidbody2D Rigd;

	private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag== "playerwepon")
        {
            transform.rotation = Quaternion.Euler(0,0,180);
            EnemyDie();
            Rigd.gravityScale=4f;
        }
        else if(col.tag== "Player")
        {
            if(PlayerControl.Instance.IsProtect == true)
            {
                Destroy(gameObject);
            }            

        }
        else if(col.tag== "boomerangPlayer")
        {
            transform.rotation = Quaternion.Euler(0,0,180);
            EnemyDie();
            Rigd.gravityScale=4f;
        }
    }

    public void EnemyDie()
    {
        ManagerSound.Instance.PlaySoundEffect(Sounds.Hit);
        // Setting colliders to triggers stops them from blocking other colliders, so the
        // knocked-out body falls through the level.
        gameObject.tag = "NotCol";
        if(GetComponent<CircleCollider2D>() != null)
        { 
            GetComponent<CircleCollider2D>().isTrigger = true; 
        }
        if(GetComponent<BoxCollider2D>() != null)
        { 
            GetComponent<BoxCollider2D>().isTrigger = true; 
        }        
        // Force is applied in world space, pushing the body up and to the right.
        Rigd.AddForce(new Vector2(100,150));
    }
}
