/*
 * Drives one traffic car after it is spawned. Start gives the car a single push along moveVector.
 * Each physics step while the game is running, it checks whether the car has left the window
 * around the camera and hands it back to CarManager for removal. Otherwise it awards a one-time
 * pass score and, while the whistle is active, nudges the car away from the player. The lane id
 * from CarManager is stored so the lane can be freed on removal.
 */
using UnityEngine;

public class EnemyCarController : BaseEnemyCarController
{
    private Vector3 avoidVector;
    bool isScoreAdded;
    private int id;

    void Start()
    {
        avoidVector = new Vector3(0.002f, 0, 0);
        // Applied once, in Start; nothing here pushes the car again.
        transform.collider.rigidbody.AddForce(moveVector);
    }

    void FixedUpdate()
    {
        if (game.gameState == Game.GAME_STATE.RUNNING)
        {
            //moving to back
            if(moveVector.z < 50){
                if(Camera.main.transform.position.z > transform.position.z+1f || 
                   (Camera.main.transform.position.z + 5f) < transform.position.z){
                    carManager.removeEnemyFromList(transform.root.gameObject);
                }
                else if (playerCar != null)
                {
                    addScore();
                    avoidPlayerCar();
                }
                else
                {
                    // Refreshes the cached player and controller when the reference is null;
                    // scoring resumes on the next step.
                    playerCar = GameObject.Find("Player");
                    carController = (CarController)playerCar.GetComponent("CarController");
                }
            }
            else{  
                if(Camera.main.transform.position.z > transform.position.z+5f 
                   || (Camera.main.transform.position.z + 5f) < transform.position.z){
                    carManager.removeEnemyFromList(transform.root.gameObject);
                }
                else if (playerCar != null)
                {
                    addScore();
                    avoidPlayerCar();
                }
                else
                {
                    playerCar = GameObject.Find("Player");
                    carController = (CarController)playerCar.GetComponent("CarController");
                }
            }
        }
    }

    /// <summary>
    /// Scores each car once, when the player's z reaches the car's z: a heavy car adds 30 to
    /// game.scoreAdd, any other adds 15.
    /// </summary>
    private void addScore()
    {
        if (!isScoreAdded)
        {
            if (playerCar.transform.position.z >= transform.position.z)
            {				
                if (isHeavy)
                {
                    game.scoreAdd += 30;
                }
                else
                {
                    game.scoreAdd += 15;
                }
                isScoreAdded = true;
            }
        }
    }

    /// <summary>
    /// While the whistle is active and the player is within 3 units, the car slides 0.002 per step
    /// toward the edge on its own side and stops at that edge. A car at exactly x 0 moves right.
    /// </summary>
    private void avoidPlayerCar()
    {
        if (carController.carItem.isUseWhistle && Vector3.Distance(transform.position, playerCar.transform.position) < 3f)
        {
            if (transform.position.x < 0)
            {
                if (transform.position.x > BaseMap.LEFT_EDGE)
                {
                    transform.position -= avoidVector;
                }
            }
            else
            {
                if (transform.position.x < BaseMap.RIGHT_EDGE)
                {
                    transform.position += avoidVector;
                }
            }
        }
    }
    public void setID(int id){
        this.id = id;
    }

    public int getID(){
        return id;
    }
}
