using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Rato : MonoBehaviour
{
     
    private GameController gameController;
    private SoundManager soundManager;
    private Gato gato;

    //Variaveis de controle de movimento
    bool facingLeft = false;
    [Header("Speed Config")]
    private Rigidbody2D ratoRb;
    private Animator ratoAnimator;
    public float speed;
    private float velX;
    private float velY;
    bool isRunning;

    //Variaveis de controle do pulo
    [Header("Jump Config")]
    public Transform groundCheck;//posicao do checkGround
    public bool isGrounded;//ve se o player estar no chao em relacao ao checkGround
    public float jumpForce;
    // Start is called before the first frame update
    void Start()
    {
        ratoRb = GetComponent<Rigidbody2D>();
        ratoAnimator = GetComponent<Animator>();

        //Busca as instancias de GameController, SoundManager e Gato na cena
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        soundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
        gato = FindObjectOfType(typeof(Gato)) as Gato;

        //informa para o script gameController qual é o Player
        gameController.ratoTransform = this.transform;
    }

    // Update is called once per frame
    void Update()
    {
        //Faz a mensuracao sobre qual eixo esta se movimentando 
        velX = Input.GetAxisRaw("Horizontal");
        velY = ratoRb.velocity.y;

        // Horizontal velocity is replaced every frame from raw input. The existing vertical
        // velocity is kept so jumps and gravity carry on.
        ratoRb.velocity = new Vector2(velX * speed, velY);

        if (velX != 0)
        {
            isRunning = true;
        }
        else
        {
            isRunning = false;
        }

        //Mensura a direcao que o player estar andando 
        if (velX > 0 && facingLeft == true)
        {
            flip();
        }
        else if (velX < 0 && facingLeft == false)
        {
            flip();
        }

        //Comando do pulo
        if (Input.GetButtonDown("Jump") == true && isGrounded == true)
        {
            ratoRb.AddForce(new Vector2(0, jumpForce));
            //efeito sonoro do pulo
            soundManager.PlaySound("jumpSound");

        }

        //Executa Animacoes do Player
        ratoAnimator.SetBool("isRunning", isRunning); //animacao andando
        // Any collider inside a 0.02 radius around groundCheck counts as ground, since no layer
        // mask is given.
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, .02f);//verifica posicao do checkGround
        ratoAnimator.SetBool("isGrounded", isGrounded);//animacao pulando
    }

    //Caso o rato tiver de costas esse metodo é chamado para mudar a escala x dele invertendo a direacao que o rato estar olhando
    void flip()
    {
        // facingLeft is toggled together with the scale so the direction checks in Update stay
        // consistent with the sprite.
        facingLeft = !facingLeft;

        float pX = transform.localScale.x;
        pX *= -1;
        transform.localScale = new Vector3(pX, this.transform.localScale.y, this.transform.localScale.z);
    }
    //ve as colisoes do rato dependendo do objeto colidido faz alguma acao
    private void OnTriggerEnter2D(Collider2D other)
    {
        switch(other.gameObject.tag)
        {
            //troca do objeto do trigger que coleta os queijos para poder nao provocar bugs de colisao
            case "cheese":
                // Each cheese trigger adds one to the counter that GameController compares against
                // 100.
                gameController.cheesesAmount++;
                soundManager.PlaySound("cheeseSound");
                Destroy(other.gameObject);
                break;
            case "esconderijo":
                // Reaching the hiding spot shows the checklist and loads GameWin after 1 second.
                StartCoroutine("TransicaoGameWin");
                break;
        }
    }
    //verifica a colisao do rato com o gato e caso ele tenho sido acertado pelo gato efeito sonoro
    private void OnCollisionEnter2D(Collision2D other)
    {
        switch (other.gameObject.tag)
        {
           
            case "gato":
                // Destroying the mouse also stops any coroutine running on it, including a pending
                // TransicaoGameWin.
                Destroy(this.gameObject);
                soundManager.PlaySound("attackGato");
                break;
        }
    }

    //Delay na mudanca de cena
    IEnumerator TransicaoGameWin()
    {
        gameController.checkListEsconderijo.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("GameWin");
        
    }



}
