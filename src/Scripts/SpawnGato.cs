using UnityEngine;

public class SpawnGato : MonoBehaviour
{
    public GameObject gatoPrefab;
    // Start is called before the first frame update
    void Start()
    {
        Spawn();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Instancia o gato na posicao do spawnGato
    void Spawn() 
    {
        GameObject go = Instantiate(gatoPrefab);
        // The cat is moved to this spawner's position right after being created, and it keeps the
        // prefab's rotation.
        go.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
    }
}
