/*
 * Sets up a traffic car from its car type. initEnemyCar finds the player and game manager objects,
 * then picks a forward push vector and a heavy flag for the type. getEnemyCarName maps the
 * spawner's template index 0 to 9 to a car type, so one index chooses both the prefab and these
 * settings. Subclasses use the cached managers and player controller on each physics step.
 */
using UnityEngine;

public class BaseEnemyCarController : MonoBehaviour
{
    /// <summary>
    /// A heavy car is worth 30 points when passed instead of 15.
    /// </summary>
    protected bool isHeavy;
    /// <summary>
    /// Only z is set. CarManager reads it to place the spawn, and EnemyCarController applies it as
    /// a force.
    /// </summary>
    public Vector3 moveVector;
    protected GameObject playerCar;
    protected BaseCar.CAR_NAME carName;
    protected MapManager mapManager;
    protected CarManager carManager;
    protected CarController carController;
    protected Game game;

    /// <summary>
    /// Needs objects named Player and GameManager in the scene. GameObject.Find returns null
    /// otherwise, and the GetComponent calls that follow would throw.
    /// </summary>
    public virtual void initEnemyCar(BaseCar.CAR_NAME carName)
    {
        this.carName = carName;
        playerCar = GameObject.Find("Player");
        carController = (CarController)playerCar.GetComponent("CarController");
        game = (Game)GameObject.Find("GameManager").GetComponent("Game");
        mapManager = (MapManager)game.GetComponent("MapManager");
        carManager = (CarManager)game.GetComponent("CarManager");
        
        // Containers, wooden containers and the tank draw z from 20 to 40; every other listed type
        // draws from 30 to 70. BMW_M5 is heavy yet uses the fast range. A type not listed keeps
        // moveVector at zero and isHeavy false.
        switch (carName)
        {
		case BaseCar.CAR_NAME.ASTON_MARTIN_RAPIDE:
            moveVector = new Vector3(0, 0, Random.Range(30f, 70f));
            isHeavy = false;
            break;
        case BaseCar.CAR_NAME.BMW_M5:
                moveVector = new Vector3(0, 0, Random.Range(30f, 70f));
            isHeavy = true;
            break;
        case BaseCar.CAR_NAME.CAR_2:
                moveVector = new Vector3(0, 0, Random.Range(30f, 70f));
            isHeavy = false;
            break;
        case BaseCar.CAR_NAME.CONTAINER:
                moveVector = new Vector3(0, 0, Random.Range(20f, 40f));
            isHeavy = true;
            break;
        case BaseCar.CAR_NAME.CONTAINER_WOOD:
            moveVector = new Vector3(0, 0, Random.Range(20f, 40f));
            isHeavy = true;
            break;
        case BaseCar.CAR_NAME.DEMON_HUNTER:
            moveVector = new Vector3(0, 0, Random.Range(30f, 70f));
            isHeavy = false;
            break;
        case BaseCar.CAR_NAME.FERRARI_F430:
            moveVector = new Vector3(0, 0, Random.Range(30f, 70f));
            isHeavy = false;
            break;
        case BaseCar.CAR_NAME.MERCEDES_BENZ_SLR_MCLAREN:
            moveVector = new Vector3(0, 0, Random.Range(30f, 70f));
            isHeavy = false;
            break;
        case BaseCar.CAR_NAME.TANK:
            moveVector = new Vector3(0, 0, Random.Range(20f, 40f));
            isHeavy = true;
            break;
        case BaseCar.CAR_NAME.TAXI:
            moveVector = new Vector3(0, 0, Random.Range(30f, 70f));
            isHeavy = false;
            break;
        }
    }

    /// <summary>
    /// Indices 0 to 9 follow the order of CarManager's enemy template array. Any other id, such as
    /// 10 or -1, falls back to ASTON_MARTIN_RAPIDE.
    /// </summary>
    public static BaseCar.CAR_NAME getEnemyCarName(int id)
    {
        switch (id)
        {
        case 0:
                return BaseCar.CAR_NAME.ASTON_MARTIN_RAPIDE;
        case 1:
                return BaseCar.CAR_NAME.BMW_M5;
        case 2:
                return BaseCar.CAR_NAME.CAR_2;
        case 3:
                return BaseCar.CAR_NAME.CONTAINER;
        case 4:
                return BaseCar.CAR_NAME.CONTAINER_WOOD;
        case 5:
                return BaseCar.CAR_NAME.DEMON_HUNTER;
        case 6:
                return BaseCar.CAR_NAME.FERRARI_F430;
        case 7:
                return BaseCar.CAR_NAME.MERCEDES_BENZ_SLR_MCLAREN;
        case 8:
                return BaseCar.CAR_NAME.TANK;
        case 9:
                return BaseCar.CAR_NAME.TAXI;
        default:
                return BaseCar.CAR_NAME.ASTON_MARTIN_RAPIDE;
        }
    }
}
