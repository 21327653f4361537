/*
 * Singleton for the victory dialog that GameManagers shows when a level is won.
 */
using UnityEngine;

public class DialogVictory : Singleton<DialogVictory>
{
    void Start()
    {

    }
    void Update()
    {

    }
}
