/*
 * Bullet that removes itself 1.5 seconds after Start, or as soon as it touches something, and
 * spawns the explosion prefab at its position with a random spin. Start also turns off 2D physics
 * between layer 15 and layers 8, 12, 15, 19, 23 and 24, and stores the bullet as the static
 * instance, so the most recently started bullet is the one kept there.
 */
using UnityEngine;

public class BulletShot : MonoBehaviour
{
    public GameObject explosion;
    public static bool hitMonster = false;
    public static BulletShot instance;

    // Use this for initialization
    void Start()
    {
        Destroy(gameObject, 1.5f); //1.5f
        // These layer pairs are global physics settings, so every bullet applies the same pairs
        // again.
        Physics2D.IgnoreLayerCollision(15, 15);
        Physics2D.IgnoreLayerCollision(12, 15);
        Physics2D.IgnoreLayerCollision(8, 15);
        Physics2D.IgnoreLayerCollision(15, 19);
        Physics2D.IgnoreLayerCollision(15, 23);
        Physics2D.IgnoreLayerCollision(15, 24);

        instance = this;
    }

    void OnExplode()
    {
        Quaternion rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
        Instantiate(explosion, transform.position, rotation);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        OnExplode();
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Triggers tagged Coins, RuongVang, Door, Lamp or HitCheck let the bullet pass on, and any
        // other trigger ends it.
        if(coll.tag != "Coins" && coll.tag != "RuongVang" && coll.tag!="Door" && coll.tag!="Lamp" && coll.tag != "HitCheck")
        {
            OnExplode();
            Destroy(gameObject);
        }       
    }

    void DelayDestroy()
    {
        Destroy(gameObject);
    }
}
