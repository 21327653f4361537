using UnityEngine;

public class Guns : MonoBehaviour
{

    public float speed = 20f;
    public Rigidbody2D rocket;
    public GameObject bullet;
    private PlayerControl playerCtrl;
    public static Guns gun;
    // Use this for initialization
    void Start()
    {
        // Start needs an object named exactly "Player" that has a PlayerControl.
        playerCtrl = GameObject.Find("Player").GetComponent<PlayerControl>();
        gun = this;
    }

    // Update is called once per frame
    void Update()
    {
        // The space key fires straight away, without the rate check that ShotUI applies.
        if (Input.GetKeyDown("space"))
        {
            ShotBullet();
        }
    }

    public void ShotBullet()
    {
        AudioManager.instance.SoundShoot.play();
        // Facing right, the shot travels along +X unrotated. Facing left, it travels along -X
        // with the sprite turned 180 degrees.
        if (playerCtrl.facingRight)
        {
            Rigidbody2D bulletInstance = Instantiate(rocket, transform.position,
                      Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
            bulletInstance.velocity = new Vector2(speed, 0);
        }
        else
        {
            Rigidbody2D bulletInstance = Instantiate(rocket, transform.position,
                      Quaternion.Euler(new Vector3(0, 0, 180))) as Rigidbody2D;
            bulletInstance.velocity = new Vector2(-speed, 0);
        }
    }
}
