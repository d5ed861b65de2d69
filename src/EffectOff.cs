/*
 * Deactivates its GameObject TimeOff seconds after each time it is enabled.
 */
using DG.Tweening;
using UnityEngine;

public class EffectOff : MonoBehaviour
{
	public float TimeOff;

    private void OnEnable()
    {
        Invoke("Off", TimeOff);
    }
    public void Off()
    {
        gameObject.SetActive(false);
    }

}
