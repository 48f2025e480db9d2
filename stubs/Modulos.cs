// Substituto simples do Unity, nao o Unity: UnityEngine.UI e UnityEngine.SceneManagement.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("cena: " + sceneName);
            Mundo.proximaCena = sceneName;
        }
    }
}
