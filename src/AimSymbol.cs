/*
 * Marker that, when its Destroy runs, hurts its bound chess piece by 4 and then removes itself.
 */
using UnityEngine;

public class AimSymbol : MonoBehaviour
{
    Chess AimChess;
    public void SetAim(Chess aim) { AimChess = aim; }
    
    public void Destroy()
    {
        if (AimChess != null)
        {
            AimChess.Hurt(4);
        }
        Destroy(this.gameObject);
    }
}
