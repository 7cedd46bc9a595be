/*
 * Shows snow or rain around the camera depending on the current map index. The constructor creates
 * four effect prefabs, all hidden, and looks up MapManager on GameManager, so that object must
 * exist first. Because the class is not a MonoBehaviour, Update runs only when its owner calls it.
 */
using UnityEngine;

public class EffectManager  {

    public GameObject snowFall;
    public GameObject spark;
    public GameObject explosion;
    public GameObject rain;
    MapManager mapManager;

    private Vector3 effectMove;

    public EffectManager(){
        snowFall = (GameObject) Object.Instantiate(Resources.Load<GameObject>("Prefabs/Effects/SnowFall"));
        snowFall.name = "SnowFall";
        snowFall.SetActive(false);

        spark = (GameObject) Object.Instantiate(Resources.Load<GameObject>("Prefabs/Effects/Spark"));
        spark.name = "Spark";
        spark.SetActive(false);

        explosion = (GameObject) Object.Instantiate(Resources.Load<GameObject>("Prefabs/Effects/Explosion"));
        explosion.name = "Explosion";
        explosion.SetActive(false);

        rain = (GameObject) Object.Instantiate(Resources.Load<GameObject>("Prefabs/Effects/Rain"));
        rain.name = "Rain";
        rain.SetActive(false);

        // World-space offset that places weather 0.3 above and 0.5 ahead of the camera along z.
        effectMove = new Vector3(0,0.3f,0.5f);
        mapManager = (MapManager)GameObject.Find("GameManager").GetComponent("MapManager");
    }

    public void Update(){
        // Snow shows for map indices 56 through 87.
        if( (mapManager.mapIndex > 55 && mapManager.mapIndex < 88)){
            snowFall.SetActive(true);
            snowFall.transform.position = Camera.main.transform.position+effectMove;
        }
        else{
            snowFall.SetActive(false);
        }

        // Rain shows for 122 to 128 and 131 to 137; indices 129 and 130 stay dry.
        if( ((mapManager.mapIndex > 121 && mapManager.mapIndex < 129) || (mapManager.mapIndex > 130 && mapManager.mapIndex < 138))){
            rain.SetActive(true);
            rain.transform.position = Camera.main.transform.position+effectMove;
        }
        else{
            rain.SetActive(false);
        }
    }
}
