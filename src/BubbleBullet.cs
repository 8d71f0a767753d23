using UnityEngine;

public class BubbleBullet : MonoBehaviour
{
    Chess Aim;
    Chess From;
    /// <summary>
    /// Travel time in seconds; the speed is set so the bullet reaches the target's start position
    /// in 0.3 s.
    /// </summary>
    float MoveTimer = 0.3f;
    Vector3 MoveSpeed;
    public Animator Anim;
    public void SetData(Chess aim, Chess f)
    {
        Aim = aim;
        // Aim position is read only once, so a target that moves later is not followed.
        MoveSpeed = (Aim.transform.position - this.transform.position) / MoveTimer;
        From = f;
    }

    // Update is called once per frame
    void Update()
    {
        if(MoveTimer > 0)
        {
            transform.position += MoveSpeed * Time.deltaTime;
            MoveTimer -= Time.deltaTime;
            // The hit is applied once, on the frame the timer runs out, using the attacker's
            // current attack value, unless the target is gone by then.
            if(MoveTimer <= 0)
            {
                Anim.Play("BubbleBreak");
                if (Aim != null) From.Attackit(Aim, From.Attack_);
            }
        }
    }

    public void Destroy()
    {
        Destroy(this.gameObject);
    }
}
