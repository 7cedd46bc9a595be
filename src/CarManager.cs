/*
 * Spawns and tracks up to three traffic cars around the player. Start loads ten template cars and
 * a lane pool sized to MapManager.itemPos. After start() enables spawning and more than ten
 * seconds of physics time pass, each FixedUpdate tops up the list by cloning a random template
 * into a free lane. Enemies leave one at a time through removeEnemyFromList, which returns their
 * lane to the pool, or all together through destroyAllCar. The collision-ignore flag set by
 * ignoreCollision is reapplied every step, so newly spawned cars follow it too.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarManager : MonoBehaviour
{
    public GameObject playerCar;
    /// <summary>
    /// Holds ten templates, one per enemy type index, kept kinematic and without gravity; only
    /// their clones drive.
    /// </summary>
    GameObject[] enemyCar;
    List<GameObject> enemyList;
    /// <summary>
    /// Stays false until start() is called; destroyAllCar sets it false again.
    /// </summary>
    bool isNeedGenerateEnemy;
    MapManager mapManager;
    CarController carController;
    ID_Pool id_Pool;

    int enemyType;
    int enemyPos;
    int i;
    int isFront;
    /// <summary>
    /// Seconds of physics time since start(); spawning waits until this exceeds 10.
    /// </summary>
    float startTime;
    bool isIgnoreEnemy;
        
    /// <summary>
    /// Set from the selected player car. A car not listed in initLife leaves it unchanged.
    /// </summary>
    public int life;

    void Start()
    {
        enemyList = new List<GameObject>();
        mapManager = (MapManager) transform.root.gameObject.GetComponent("MapManager");
        id_Pool = new ID_Pool(mapManager.itemPos.Length);
        isIgnoreEnemy = false;
        isNeedGenerateEnemy = false;
        initLife();
        initEnemyCar();
    }

    void FixedUpdate()
    {
        startTime += Time.fixedDeltaTime;
        if (startTime > 10 && isNeedGenerateEnemy)
        {
            // At most three enemies exist at once. A pool result of -1 means no free lane, so
            // nothing spawns this step.
            if (enemyList.Count != 3){
                enemyPos = id_Pool.allocateID();
                if(enemyPos != -1){
                    enemyList.Add(generateEnemy(Random.Range(0, enemyCar.Length), enemyPos));
                }
            }
            // Runs every step so that a car spawned while collisions are ignored also ignores the
            // player.
            foreach (GameObject obj in enemyList)
            {
                Physics.IgnoreCollision(obj.rigidbody.collider, playerCar.rigidbody.collider, isIgnoreEnemy);
            }
        }
    }

    public void initLife(){
        switch(GameData.selectedCar){
        case BaseCar.CAR_NAME.FERRARI_F431:     
            life = 1;
            break;
        case BaseCar.CAR_NAME.CAR_NEW:
            life = 2;   
            break;
        case BaseCar.CAR_NAME.FERRARI_PININFARINA_ROSSO:
            life = 2;
            break;
        case BaseCar.CAR_NAME.BUGATTI_VEYRON:
            life =2;
            break;
        case BaseCar.CAR_NAME.CORVETTE_XV2:
            life = 3;
            break;
        case BaseCar.CAR_NAME.HUMMER:
            life = 3;
            break;
        }
    }

    public void initCar()
    {
        // Spawns the player at x 0 and z -0.45. The Hummer's texture sits on its child Plane002
        // rather than the root renderer, as the star blink in ItemUsingController also expects.
        playerCar = (GameObject) Object.Instantiate(Resources.Load<GameObject>(BaseCar.getCarPrefab(GameData.selectedCar)));
        playerCar.name = "Player";
        carController = playerCar.AddComponent<CarController>();
        carController.initPlayerCar();
        Vector3 position = Vector3.zero;
        position.x = 0;
        //change height to fit the ground
        position.y = 0.01f;
        position.z = -0.45f;
        playerCar.transform.position = position;

        //change material texture
        if(GameData.selectedCar != BaseCar.CAR_NAME.HUMMER){
            playerCar.transform.root.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", GameData.carTexture);
        }
        else{
            playerCar.transform.root.FindChild("Plane002").GetComponent<MeshRenderer>().material.SetTexture("_MainTex", GameData.carTexture);
        }
    }

    public Vector3 getPlayerCarPos()
    {
        // Returns the origin while the player car does not exist yet.
        if(playerCar != null){
            return playerCar.transform.position;
        }
        else{
            return Vector3.zero;
        }
    }
    
    private void initEnemyCar()
    {
        enemyCar = new GameObject[10];
        for (int i = 0; i < enemyCar.Length; i++)
        {
            enemyCar[i] = (GameObject) Object.Instantiate(Resources.Load<GameObject>(BaseCar.getCarPrefab(BaseEnemyCarController.getEnemyCarName(i))));
            enemyCar[i].rigidbody.useGravity = false;
            enemyCar[i].rigidbody.isKinematic = true;
        }
    }

    private GameObject generateEnemy(int id, int pos)
    {
        // Clones the template, then makes the clone a physical body so that the force from
        // EnemyCarController.Start can move it.
        GameObject obj = (GameObject) Object.Instantiate(enemyCar[id]);
        obj.SetActive(true);
        obj.name = "Enemy";
        EnemyCarController enemy = obj.AddComponent<EnemyCarController>();
        enemy.initEnemyCar(BaseEnemyCarController.getEnemyCarName(id));
       
        enemy.setID(pos);
        Vector3 position = playerCar.transform.position;
        // The lane index pos picks x from MapManager.itemPos; z starts from the player's position.
        position.x = mapManager.itemPos[pos];
        // Index 3 maps to CONTAINER, which sits at a different height.
        if(id==3){
            position.y = 0.02655439f;
        }else{
            position.y = 0.01f;
        }
        // Only cars faster than 50 can start behind the player, with even odds: with the player at
        // z 0, the car starts at 3.5 or at -1. Cars from the 20 to 40 range always start ahead.
        if(enemy.moveVector.z > 50){
            isFront = UnityEngine.Random.Range(0,2);
            if(isFront==0){
                position.z += 3.5f;
            }
            else{
                position.z -= 1f;
            }
        }
        else{
            position.z += 3.5f;
        }
        obj.transform.position = position;
        obj.rigidbody.useGravity = true;
        obj.rigidbody.isKinematic = false;
        return obj;
    }


    public void destroyAllCar(){
        isNeedGenerateEnemy = false;
        carController.resetPlayerCar();
        //clear all enemy car
        
        for (i = enemyList.Count-1; i >-1; i--){
            Destroy(enemyList[i]);
        }
        enemyList.Clear();

        id_Pool = new ID_Pool(mapManager.itemPos.Length);
    }

    public void ignoreCollision(bool value){
        isIgnoreEnemy = value;
        foreach (GameObject obj in enemyList)
        {
            Physics.IgnoreCollision(obj.rigidbody.collider, playerCar.rigidbody.collider, value);
        }
        // Also switches collisions between layers 28 and 30 for the whole physics world.
        Physics.IgnoreLayerCollision (28, 30, value);
    }

    /// <summary>
    /// Frees the enemy's lane before destroying the car, so the next spawn can reuse that lane.
    /// </summary>
    public void removeEnemyFromList(GameObject enemy){
        EnemyCarController ecc = (EnemyCarController)enemy.GetComponent("EnemyCarController");
        id_Pool.addID(ecc.getID());

        enemyList.Remove(enemy);
        Destroy(enemy);
    }
    /// <summary>
    /// Resetting startTime restarts the ten-second wait before the first enemy appears.
    /// </summary>
    public void start(){
        carController.start();
        isNeedGenerateEnemy = true;     
        startTime = 0;
    }
}
