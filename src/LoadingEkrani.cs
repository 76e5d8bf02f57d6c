/*
 * Loads the named level through a static call, with no instance needed.
 */
using UnityEngine;

[System.Serializable]
public class LoadingEkrani : MonoBehaviour
{
    public static void LevelYukle(string Level)
    {
        Application.LoadLevel(Level);
    }
}
