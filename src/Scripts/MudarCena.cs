using UnityEngine;
using UnityEngine.SceneManagement;


public class MudarCena : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //apenas funcoes com SceneManager.LoadScene()
    public void IrMenu()
    {
        // The scene names must match scenes included in the build, or LoadScene fails.
        SceneManager.LoadScene("Menu");
    }

     public void Jogar()
    {
        SceneManager.LoadScene("Game");
    }
}
