/*
 * Empty singleton giving the loading dialog a Singleton<DialogLoadingScreen>.Instance lookup.
 */
using UnityEngine;

public class DialogLoadingScreen : Singleton<DialogLoadingScreen>
{
}
