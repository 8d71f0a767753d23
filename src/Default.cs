/*
 * Generic component whose Destroy method removes its own game object.
 */
using UnityEngine;

public class Default : MonoBehaviour
{
    public void Destroy()
    {
        Destroy(this.gameObject);
    }
}
