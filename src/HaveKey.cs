/*
 * Stores whether the player holds the key; nothing here clears it.
 */
using UnityEngine;

public class HaveKey : MonoBehaviour
{
    public bool canIHaveKey;

    public bool GetKey()
    {
        return canIHaveKey;
    }

    public void SetKey()
    {
        canIHaveKey = true;
    }
}
