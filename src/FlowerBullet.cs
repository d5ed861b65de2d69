/*
 * Gives each flower bullet a two-leg downward path when it spawns, chosen by
 * PlayerControl.Instance.dem, which is read once in Start. The first leg drifts sideways while
 * falling 2 units over 1 second at constant speed. The second leg falls straight down another 2
 * units over 2 seconds, and the object destroys itself when that ends.
 */
using UnityEngine;
using DG.Tweening;

public class FlowerBullet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // dem sets the sideways drift: 1 and 2 give -1 and +1, 3 gives none, 4 and 5 give -1.5 and
        // +1.5, and 6 and 7 give +0.7 and -0.7. Any other value starts no tween, so the bullet
        // stays where it spawned and is not destroyed here.
        if (PlayerControl.Instance.dem == 1)
        {
            transform.DOMove(transform.position + new Vector3(-1f, -2f, 0f), 1f).SetEase(Ease.Linear).OnComplete(() =>
            {
            // The target is computed when the first leg ends, so it is relative to where that leg
            // stopped: a bullet spawned at (0,0) with dem 1 moves to (-1,-2), then to (-1,-4), and
            // is destroyed 3 seconds after spawning.
            transform.DOMove(transform.position + new Vector3(0f, -2f, 0f), 2f).OnComplete(() => {Destroy(gameObject);});
            });
        }
        else if (PlayerControl.Instance.dem == 2)
        {
            transform.DOMove(transform.position + new Vector3(1f, -2f, 0f), 1f).SetEase(Ease.Linear).OnComplete(() =>
            {
            transform.DOMove(transform.position + new Vector3(0f, -2f, 0f), 2f).OnComplete(() => {Destroy(gameObject);});
            });
        }
        else if (PlayerControl.Instance.dem == 3)
        {
            transform.DOMove(transform.position + new Vector3(0f, -2f, 0f), 1f).SetEase(Ease.Linear).OnComplete(() =>
            {
            transform.DOMove(transform.position + new Vector3(0f, -2f, 0f), 2f).OnComplete(() => {Destroy(gameObject);});
            });
        }
        else if (PlayerControl.Instance.dem == 4)
        {
            transform.DOMove(transform.position + new Vector3(-1.5f, -2f, 0f), 1f).SetEase(Ease.Linear).OnComplete(() =>
            {
            transform.DOMove(transform.position + new Vector3(0f, -2f, 0f), 2f).OnComplete(() => {Destroy(gameObject);});
            });
        }
        else if (PlayerControl.Instance.dem == 5)
        {
            transform.DOMove(transform.position + new Vector3(1.5f, -2f, 0f), 1f).SetEase(Ease.Linear).OnComplete(() =>
            {
            transform.DOMove(transform.position + new Vector3(0f, -2f, 0f), 2f).OnComplete(() => {Destroy(gameObject);});
            });
        }
        else if (PlayerControl.Instance.dem == 6)
        {
            transform.DOMove(transform.position + new Vector3(0.7f, -2f, 0f), 1f).SetEase(Ease.Linear).OnComplete(() =>
            {
            transform.DOMove(transform.position + new Vector3(0f, -2f, 0f), 2f).OnComplete(() => {Destroy(gameObject);});
            });
        }
        else if (PlayerControl.Instance.dem == 7)
        {
            transform.DOMove(transform.position + new Vector3(-0.7f, -2f, 0f), 1f).SetEase(Ease.Linear).OnComplete(() =>
            {
            transform.DOMove(transform.position + new Vector3(0f, -2f, 0f), 2f).OnComplete(() => {Destroy(gameObject);});
            });
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
