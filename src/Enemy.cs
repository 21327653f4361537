/*
 * Enemy that hurts the player on contact and takes hits from attacks and bullets. Each hit flashes
 * the hit material for 0.2 s and lowers HP by 1. Only typeMonster 1 dies at HP 0: it stops
 * MoveToPoints, plays Dead, falls under gravity with its collider off, and is destroyed 2 s later.
 * Its Animator runs only while the player is closer than howFar.
 */
using System;
using UnityEngine;
public class Enemy : MonoBehaviour
{
    public float speed, howFar;
    SpriteRenderer sprite;
    public Material mat;
    public Material deauflt;
    public float HP = 2;
    public int typeMonster;//loai1,...
    [HideInInspector]
    public Animator anim;
    public static Enemy instance;
    public Rigidbody2D blood;
    Rigidbody2D item;
    MoveToPoints movePoints;

    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        // Turns off physics collisions between layers 14 and 22, and among objects on layer 14,
        // for the whole scene, not just for this enemy.
        Physics2D.IgnoreLayerCollision(14, 22, true);
        Physics2D.IgnoreLayerCollision(14, 14, true);
        anim = GetComponent<Animator>();
        // instance ends up on whichever enemy ran Start last.
        instance = this;
        movePoints = this.GetComponent<MoveToPoints>();
    }
    void HitMat()
    {
        sprite.material = deauflt;
    }
    void OnTriggerEnter2D(Collider2D coll)
    {

        if (coll.gameObject.tag == "Player1")
        {
            // Either player tag costs 0.05 of the 0-to-1 health bar per entry, and HeathPlayer
            // then checks for death.
            PlayerControl.instancePlayer.HeathPlayer(0.05f);
        }
        if (coll.gameObject.tag == "Player")
        {
            PlayerControl.instancePlayer.HeathPlayer(0.05f);
        }
        if (coll.gameObject.tag.Equals("Attack") || coll.gameObject.tag.Equals("Bullet"))
        {
            sprite.material = mat;
            Invoke("HitMat", 0.2f);
            HP -= 1;
            if (typeMonster == 1 && HP <= 0)
            {
                movePoints.enabled = false;
                anim.SetTrigger("Dead");

                GetComponent<Rigidbody2D>().gravityScale = 1;
                // With the collider off, no further trigger hits arrive, so HP is not lowered
                // again while the body falls.
                GetComponent<Collider2D>().enabled = false;
                Invoke("DelayDestroy", 2.0f);
            }

        }
    }
    void FixedUpdate()
    {
        HandleAniamtor();
    }
    public void Flip()
    {
        Vector3 t = transform.localScale;
        t.x *= -1;
        transform.localScale = t;
    }
    void DelayDestroy()
    {
        Destroy(this.gameObject);
    }
    void HandleAniamtor()
    {
        // Switching the Animator off beyond howFar freezes distant enemies. With howFar 10, only
        // enemies within 10 units of the player animate.
        if (Vector3.Distance(PlayerControl.instancePlayer.transform.position, transform.position) < howFar)
        {
            anim.enabled = true;
        }
        else
        {
            anim.enabled = false;
        }
    }

}
