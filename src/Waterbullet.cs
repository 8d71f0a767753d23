/*
 * Projectile holding a target and a damage value; its Destroy applies that damage to the target if
 * it still exists, then removes itself.
 */
using UnityEngine;

public class Waterbullet : MonoBehaviour
{
    Chess AimChess;
    int Attack;
    public void SetAim(Chess aim, int atk) { AimChess = aim; Attack = atk; }

    public void Destroy()
    {
        if (AimChess != null)
        {
            AimChess.Hurt(Attack);
        }
        Destroy(this.gameObject);
    }
}
