/*
 * Moves the camera on each physics step to follow the object named "Player", and at Start picks a
 * background sprite for the current level. Y follows the player smoothly only once the gap exceeds
 * yMargin, and is clamped to minXAndY and maxXAndY. X is taken straight from the player's x,
 * optionally offset by 5, and clamped between -10 and roadY.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Vector2 maxXAndY; //Los valores se declararán en el Inspector.
    public Vector2 minXAndY; //Los valores se declararán en el Inspector.
    private Transform player;

    public float roadY;
    public float posCustom;
    public static CameraFollow instance;
    public List<Sprite> listBG;
    public SpriteRenderer bgDefault;

    public float xMargin = 1f;
    public float yMargin = 1f;
    public float xSmooth = 8f;
    public float ySmooth = 8f;
    public bool bolPos = true;
    float posPlayer;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
        instance = this;
    }
    public void Start()
    {
        LoadBGByLevel();
    }
    bool CheckXMargin()
    {
        return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
    }

    bool CheckYMargin()
    {
        return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
    }

    void FixedUpdate()
    {
        TrackPlayer();
    }
    void TrackPlayer()
    {
        float tempTargetX = transform.position.x;
        float tempTargetY = transform.position.y;

        if (CheckXMargin())
        {
            tempTargetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime);
        }
        if (CheckYMargin())
        {
            // Lerp closes a fraction ySmooth*deltaTime of the remaining gap each step. With
            // ySmooth 8 and a 0.02 s step, the camera covers 16% of the distance to the player.
            tempTargetY = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime);
        }
        tempTargetX = Mathf.Clamp(tempTargetX, minXAndY.x, maxXAndY.x);
        tempTargetY = Mathf.Clamp(tempTargetY, minXAndY.y, maxXAndY.y);
        if (bolPos)
        {
            // With bolPos set, the camera leads the player by 5 units: a player at x 3 gives 8,
            // which is then clamped to at most roadY.
            posPlayer = player.position.x + 5f;
        }
        else
        {
            posPlayer = player.position.x;
        }

        // Keeps x within [-10, roadY]. For example, a player at x -20 with bolPos gives -15, which
        // is clamped to -10.
        float xPos = Mathf.Clamp(posPlayer, -10f, roadY);
        transform.position = new Vector3(xPos, tempTargetY, transform.position.z);
    }
    void LoadBGByLevel()
    {
        // Integer division picks one background per block of ten levels, so level 23 uses index 2.
        // listBG needs an entry for every block reached, or the index is out of range.
        bgDefault.sprite = listBG[TagPlayerByLevel.LevelCurrent() / 10];
    }
}
