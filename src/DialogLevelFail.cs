/*
 * Singleton for the level-failure dialog that GameManagers shows on a loss.
 */
using UnityEngine;

public class DialogLevelFail : Singleton<DialogLevelFail>
{
    void Start()
    {

    }
}
