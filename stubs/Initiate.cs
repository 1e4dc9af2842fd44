// Stand-in for the third-party Initiate scene-fade helper. There is no renderer to fade on, so the
// scene loads at once.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate
{
    public static void Fade(string scene, Color col, float multiplier)
    {
        SceneManager.LoadScene(scene);
    }
}
