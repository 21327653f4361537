using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for Level01 and plays a fixed run through the frame loop:
/// the hero walks right over the checkpoint, three coins and three lamps to the victory point,
/// each contact delivered as the engine's physics would, then waits for the victory dialog.
/// </summary>
public static class Program
{
    public static void Main()
    {
        EngineHost.Reset();
        PlayerPrefs.SetInt("SumGems", 25);
        LevelScene.Register();
        EngineHost.LoadScene(5);

        GameObject player = GameObject.Find("Player");
        var pickups = new[] { "CheckPoint", "Coin1", "Coin2", "Coin3", "Lamp1", "Lamp2", "Lamp3", "VictoryPoint" }
            .Select(GameObject.Find).ToList();
        EngineHost.Press(KeyCode.RightArrow);
        while (player.transform.position.x < 21 && EngineHost.frameCount < 1000)
        {
            EngineHost.Frame();
            foreach (GameObject item in pickups.ToList())
            {
                if (item == null || !item.activeInHierarchy) { pickups.Remove(item); continue; }
                if (!item.GetComponent<Collider2D>().bounds.Intersects(player.GetComponent<Collider2D>().bounds)) continue;
                LevelScene.Touch(player, item);
                pickups.Remove(item);
            }
        }
        EngineHost.Release(KeyCode.RightArrow);
        EngineHost.Run(3f);

        Console.WriteLine();
        Console.WriteLine("HUD coins: " + GameObject.Find("CoinsLabel").GetComponent<UILabel>().text);
        Console.WriteLine("Result stars shown: " + string.Join(", ", new[] { "Star1", "Star2", "Star3" }.Where(s => GameObject.Find(s) != null)));
        Console.WriteLine("Open dialog: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<DialogManager>().Select(d => d.name)));
        Console.WriteLine("Saved SumGems: " + PlayerPrefs.GetInt("SumGems") + ", LevelLast: " + PlayerPrefs.GetInt("LevelLast")
            + ", StarWorld: " + PlayerPrefs.GetFloat("StarWorld"));
    }
}
