/*
 * Enemy gun that, when ShotBullet is called, plays the shoot sound and fires the rocket prefab
 * from its own position. Start stores the gun as the static instance.
 */
using UnityEngine;

public class GunMonsters : MonoBehaviour
{
    public float speed = 20f;
    public Rigidbody2D rocket;
    public static GunMonsters instance;
    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShotBullet()
    {
        AudioManager.instance.SoundShoot.play();
        Rigidbody2D bulletInstance = Instantiate(rocket, transform.position,
                  Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
        // The shot always travels along -X: with speed 20 its velocity is (-20, 0), whichever way
        // the gun faces.
        bulletInstance.velocity = new Vector2(-speed, 0);
    }
}
