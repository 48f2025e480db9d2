using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gato : MonoBehaviour
{

    private GameController gameController;
    private SoundManager soundManager;
    private Rato rato;
    private Rigidbody2D gatoRb;
    private Animator gatoAnimator;
    public float speed;

    public bool isGatoComRatoBoca = false;

    // Start is called before the first frame update
    void Start()
    {
        gatoRb = GetComponent<Rigidbody2D>();
        gatoAnimator = GetComponent<Animator>();
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        soundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
        rato = FindObjectOfType(typeof(Rato)) as Rato;

        StartCoroutine("AlertaGatoInicial");
    }

    // Update is called once per frame
    void Update()
    {
        // Horizontal velocity comes from speed every frame, so flipping its sign reverses the cat.
        // Vertical velocity is kept so gravity still applies.
        gatoRb.velocity = new Vector2(speed, gatoRb.velocity.y);
        gatoAnimator.SetBool("isGatoComRatoBoca", isGatoComRatoBoca);
    }

    // verifica a colisao das paredes para quando o gato bater na parede ele virar e efeito sonoro
    private void OnCollisionEnter2D(Collision2D other)
    {
        switch(other.gameObject.tag)
        {
            case "wallDireita":
                // The speed sign and the sprite scale are flipped together so the cat always faces
                // the way it moves.
                speed *= -1;
                flip();
                soundManager.PlaySound("alerta");
                break;
            case "wallEsquerda":
                flip();
                speed *= -1;
                soundManager.PlaySound("alerta");
                break;
            // Touching the player starts the delayed game-over sequence.
            case "Player":
                StartCoroutine("TransicaoParaGameOver");
                break;
        }
    }

    private void flip()
    {
        float ppX = this.transform.localScale.x;
        ppX *= -1;
        this.transform.localScale = new Vector3(ppX, this.transform.localScale.y, this.transform.localScale.z);
    }
    /// <summary>
    /// The cat's speed is set so it turns toward the side the mouse hit from, with the mouth
    /// animation on. GameOver loads after 1.5 seconds.
    /// </summary>
    IEnumerator TransicaoParaGameOver()
    {
        //verifica se o rato não morreu em cima do gato, move a boca do gato para tras do rato sendo assim ele não conseguiu correr (kkkkkkkkk)
        if (rato.transform.position.x < transform.position.x)
        {
            //caso o rato colida pela esquerda ele vai morrer olhando para a direita(força a animacao da boca aberta para a esquerda)
            speed = -3f;
            isGatoComRatoBoca = true;
      
            yield return new WaitForSeconds(1.5f);
            SceneManager.LoadScene("GameOver");
        }
        else
        {
            //caso o rato colida pela direita ele vai morrer olhando para a esquerda(força a animacao da boca aberta para a direita)
            speed = 3f;
            isGatoComRatoBoca = true;
          
            yield return new WaitForSeconds(1.5f);
            SceneManager.LoadScene("GameOver");
        }
       
    }

    // isso serve para trimr um pouco da agonia, o gatinho espera uns segundos e emite o efeito sonoro
    IEnumerator AlertaGatoInicial() 
    { 
        // Waits 3 seconds before the first alert sound.
        yield return new WaitForSeconds(3f);
        soundManager.PlaySound("alerta");
    }
}
