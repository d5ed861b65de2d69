/*
 * Hide passes this effect object to Recycle instead of destroying it.
 */
using UnityEngine;

public class CoinEffect : MonoBehaviour
{
    public void Hide()
    {
        gameObject.Recycle();
    }
}
