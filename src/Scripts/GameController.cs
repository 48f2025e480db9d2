using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    private Rato rato;
    /// <summary>
    /// Rato.Start assigns this field, so it points at the mouse that is in the scene.
    /// </summary>
    public Transform ratoTransform;
    private Camera cam;

    //Limites da camera
    public Transform limiteCamLeft, limiteCamRight, limiteCamUp, limiteCamDown;

    public float camSpeed;
    public int cheesesAmount;
    public Text cheeseAmountTxt;
    public GameObject checklistQueijo;

    public GameObject checkListEsconderijo;
    public GameObject esconderijo;

    public GameObject spawn;

    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
        rato = FindObjectOfType(typeof(Rato)) as Rato;
        //torna os sprites de checklist semitransparentes
        checklistQueijo.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
        checkListEsconderijo.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        cheeseAmountTxt.text = "Queijos Coletados: " + cheesesAmount.ToString()+"/100";
        // This is checked every frame, so once 100 cheeses are reached the checklist stays opaque
        // and the hiding spot stays active.
        if (cheesesAmount >= 100)
        {
            //Torna o sprite de checklist visivel 
            checklistQueijo.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            //Ativa o esconderijo caso o rato pega todos os queijos
            esconderijo.SetActive(true);
        }

    }

    //Movimento suave da camera com lerp
    private void LateUpdate()
    {
        float posX = ratoTransform.position.x;

        // The camera holds at a limit only when both the camera and the mouse are past it.
        // Otherwise it follows the mouse's x.
        if (cam.transform.position.x < limiteCamLeft.position.x && ratoTransform.position.x < limiteCamLeft.position.x)
        {
            posX = limiteCamLeft.position.x;
        }
        else if (cam.transform.position.x > limiteCamRight.position.x && ratoTransform.position.x > limiteCamRight.position.x)
        {
            posX = limiteCamRight.position.x;
        }
       

        Vector3 newPos = new Vector3(posX, cam.transform.position.y, cam.transform.position.z);
        // camSpeed is the fraction of the remaining distance covered each frame. For example, 0.1
        // moves the camera 10% closer per frame.
        cam.transform.position = Vector3.Lerp(cam.transform.position, newPos, camSpeed);
    }
}
