using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip jumpSound, cheeseSound, attackGato, somGatoVoltando;
    AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        //Armazena os audios na variavel do AudioClip
        jumpSound = Resources.Load <AudioClip>("jumpSound");
        cheeseSound = Resources.Load<AudioClip>("cheeseSound");
        attackGato = Resources.Load<AudioClip>("attackGato");
        somGatoVoltando = Resources.Load<AudioClip>("alerta");

        // An AudioSource must be on the same object.
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Executa o audio desejado e envia por uma sting poderia transformar em um booleano mas da no mesmo 
    public void PlaySound(string clip) 
    { 
        // Names not listed here play nothing.
        switch(clip)
        {
            case "jumpSound":
                audioSource.PlayOneShot(jumpSound);
                break;
            case "cheeseSound":
                audioSource.PlayOneShot(cheeseSound);
                break;
            case "attackGato":
                audioSource.PlayOneShot(attackGato);
                break;
            case "alerta":
                audioSource.PlayOneShot(somGatoVoltando);
                break;
        }
    }
}
