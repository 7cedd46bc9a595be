/*
 * Runs the player car during a run. initPlayerCar looks up the Game, ItemManager and CarManager
 * components on GameManager and builds four helper controllers that read and write this object's
 * fields. While the game is RUNNING, FixedUpdate applies item effects, movement, steering and
 * distance, or waits out a crash. LateUpdate folds the step's scoreAdd into score. Triggers
 * collect coins and power-ups. Hits on Enemy or Obstacle crash the car, save the profile and cost
 * a life. useNitro and useBrake snapshot a speed to return to, and CarItemUsingController then
 * ramps toward it.
 */
using UnityEngine;

public class CarController : BaseCarController
{
    /// <summary>
    /// Null until initPlayerCar runs, and FixedUpdate dereferences game without a check.
    /// </summary>
    public GameObject gameManager;
    public ItemManager itemManager;
    public Game game;

    // sub controllers
    public CarRotationController carRotationController;
    public CarMovementController carMovementController;
    public CarItemUsingController carItemUsingController;
    public ItemUsingController itemUsingController;

    // effect
    public GameObject[] nitroList;

    // variable for protect loop of damaged
    float damagedTime;

    public override void initPlayerCar()
    {
        // Base runs first so carItem, item and movingVector exist before the helper controllers
        // and physics callbacks use them.
        base.initPlayerCar();
        gameManager = GameObject.Find("GameManager");
        game = (Game)gameManager.GetComponent("Game");
        itemManager = (ItemManager)gameManager.GetComponent("ItemManager");
        carManager = (CarManager)gameManager.GetComponent("CarManager");

        // initial sub controllers
        carRotationController = new CarRotationController(transform.root.gameObject, this);
        // The constructor stamps the current time, so the first speed step can only come more than
        // two seconds after init.
        carMovementController = new CarMovementController(this);
        carItemUsingController = new CarItemUsingController(this);
        itemUsingController = new ItemUsingController(transform.root.gameObject, this);

        // dark the nitro effect
        nitroList = GameObject.FindGameObjectsWithTag("Nitro");
        // FindGameObjectsWithTag returns only active objects, so the nitro effects must be active
        // at this point. After this they are toggled only through this cached array.
        for (int i = 0; i < nitroList.Length; i++)
            nitroList[i].SetActive(false);
    }

    void FixedUpdate()
    {
        if (game.gameState == Game.GAME_STATE.RUNNING)
        {
            // update car item using effect
            carItemUsingController.updateCarItemUsing();

            // update item using (auto-mode)
            itemUsingController.updateItemUsing();

            // check state of car
            if (!isDamaged)
            {
                // move the car forward
                carMovementController.moveCar();

                // rotate the car left-right
                carRotationController.handling();

                // add meter run
                game.meterAdd = movingVector.z * Time.fixedDeltaTime / 5;
                // Distance per step is speed × step ÷ 5: at z = 20 with a 0.02 s step that adds
                // 0.08. The same amount goes into scoreAdd, which collects until LateUpdate
                // empties it.
                game.meter += game.meterAdd;

                // add score
                game.scoreAdd += game.meterAdd;

                // count behavior
                if (carItem.brakeState != BaseItem.ITEM_STATE.USING)
                    notBrakeDistance += game.meterAdd;
                // The counter only grows while nitro is USING, not while it is RELOADING.
                if (carItem.nitroState == BaseItem.ITEM_STATE.USING)
                    nitroDuration += Time.fixedDeltaTime;
            }
            else
            {
                // The explosion effect follows the car for the whole damaged period.
                game.effectManager.explosion.transform.position = transform.position;
                // protect loop of damaged state
                if (Time.time - damagedTime > 1)
                {
                    // After more than one second past the crash, damage clears and the scene is
                    // rebuilt. Because triggers and collisions are ignored while damaged, one
                    // crash is counted once.
                    isDamaged = false;
                    game.recreateAll();
                }
            }
        }
    }

    void LateUpdate()
    {
        // Runs every frame whatever the game state. A coin's 5 points become 10 under MULTIPLY.
        if (item.itemUsing == BaseItem.ITEM_NAME.MULTIPLY)
        {
            game.score += game.scoreAdd * 2;
        }
        else
        {
            game.score += game.scoreAdd;
        }
        game.scoreAdd = 0;
    }

    /// <summary>
    /// Pickups match on the collider's exact object name and are removed through their root object.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (!isDamaged)
        {
            // A coin adds to the run counter, to scoreAdd and to game.coin, and shows the spark
            // just ahead of the car.
            if (collider.name == "Coin")
            {
                coinEarn++;
                game.scoreAdd += 5;
                itemManager.removeFromItemList(collider.transform.root.gameObject);
                game.soundController.playEatItem();
                game.coin++;
                game.effectManager.spark.transform.position = transform.position;
                // The spark is placed ahead by speed ÷ 200, for example 0.5 units at z = 100.
                game.effectManager.spark.transform.position += new Vector3(0,0,movingVector.z / 200);
                game.effectManager.spark.SetActive(true);
            }
            else if (collider.name == "Star")
            {
                // use reset item first than set new one
                game.scoreAdd += 20;
                itemManager.removeFromItemList(collider.transform.root.gameObject);
                // The reset must come before the new item, because resetUseItem calls
                // ignoreCollision(false), which would cancel the Star's ignoreCollision(true).
                resetUseItem();
                item.useItem(BaseItem.ITEM_NAME.STAR);
                carManager.ignoreCollision(true);
                game.soundController.playEatItem();
                game.effectManager.spark.transform.position = transform.position;
                game.effectManager.spark.transform.position += new Vector3(0, 0, movingVector.z / 200);
                game.effectManager.spark.SetActive(true);
            }
            else if (collider.name == "Magnet")
            {
                // use reset item first than set new one
                magnetEarn++;
                game.scoreAdd += 15;
                itemManager.removeFromItemList(collider.transform.root.gameObject);
                resetUseItem();
                item.useItem(BaseItem.ITEM_NAME.MAGNET);
                game.soundController.playEatItem();
                game.effectManager.spark.transform.position = transform.position;
                game.effectManager.spark.transform.position += new Vector3(0, 0, movingVector.z / 200);
                game.effectManager.spark.SetActive(true);
            }
            else if (collider.name == "Multiply")
            {
                game.scoreAdd += 15;
                itemManager.removeFromItemList(collider.transform.root.gameObject);
                resetUseItem();
                item.useItem(BaseItem.ITEM_NAME.MULTIPLY);
                game.soundController.playEatItem();
                game.effectManager.spark.transform.position = transform.position;
                game.effectManager.spark.transform.position += new Vector3(0, 0, movingVector.z / 200);
                game.effectManager.spark.SetActive(true);
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!isDamaged)
        {
            if (collision.collider.name == "Enemy" || 
                collision.collider.name == "Obstacle")
            {
                // While Star is the item in use, Enemy and Obstacle hits do nothing.
                if (item.itemUsing != BaseItem.ITEM_NAME.STAR)
                {
                    if (game.settings.IsVibrateOn)
                    {
                        Handheld.Vibrate();
                    }

                    game.effectManager.explosion.SetActive(true);

                    // The profile is saved on every crash, before the life is taken.
                    saveProfile();

                    // set damaged state for player car
                    damagedTime = Time.time;
                    isDamaged = true;
                    carManager.life--;

                    // At zero lives the state leaves RUNNING, so FixedUpdate stops and the damage
                    // timer never clears.
                    if (carManager.life < 1)
                    {
                        game.gameState = Game.GAME_STATE.GAME_OVER;
                        
                    }

                    game.soundController.stopAllSoundEffect();
                    game.soundController.playCrashCar();
                }
            }
        }
    }

    // use whistle item
    public void useWhistle()
    {
        // Ignored while a whistle is active or none are owned. The stock change is saved at once.
        if (!carItem.isUseWhistle && game.userProfile.NumberWhistle > 0)
        {
            game.userProfile.NumberWhistle--;
            game.userProfile.saveAll();
            usedWhistle++;
            carItem.useWhistle();
            game.soundController.playPolice();
        }
    }

    public void resetWhistle()
    {
        carItem.resetWhistle();
        game.soundController.stopPolice();
    }

    // use nitro item
    public void useNitro()
    {
        // From NOT_USE the speed to return to is snapshotted. If a brake is active, its saved
        // pre-brake speed is taken instead of the braked current speed.
        if (carItem.nitroState == BaseItem.ITEM_STATE.NOT_USE)
        {
            if (carItem.brakeState == BaseItem.ITEM_STATE.NOT_USE)
            {
                // The snapshot is the speed at the moment nitro starts; CarItemUsingController
                // ramps back down to it after the reset.
                carItemUsingController.velocityBeforeNitro = movingVector;
            }
            else
            {
                carItemUsingController.velocityBeforeNitro = carItemUsingController.velocityBeforeBrake;
            }
            carItem.nitroState = BaseItem.ITEM_STATE.USING;
            for (int i = 0; i < nitroList.Length; i++)
                nitroList[i].SetActive(true);

            game.soundController.stopMoveNormal();
            game.soundController.playMoveFast();

            if (game.settings.IsVibrateOn)
            {
                Handheld.Vibrate();
            }
        }
        else
        {
            // Re-pressing while USING or RELOADING resumes boosting without a new snapshot, so the
            // earlier return target is kept.
            carItem.nitroState = BaseItem.ITEM_STATE.USING;
            for (int i = 0; i < nitroList.Length; i++)
                nitroList[i].SetActive(true);

            game.soundController.stopMoveNormal();
            game.soundController.playMoveFast();
            if (game.settings.IsVibrateOn)
            {
                Handheld.Vibrate();
            }
        }
    }
    /// <summary>
    /// Only a USING nitro moves to RELOADING. The ramp back down and the final switch to NOT_USE
    /// happen in CarItemUsingController.
    /// </summary>
    public void resetNitro()
    {
        if (carItem.nitroState == BaseItem.ITEM_STATE.USING)
        {
            carItem.nitroState = BaseItem.ITEM_STATE.RELOADING;
            for (int i = 0; i < nitroList.Length; i++)
                nitroList[i].SetActive(false);
            game.soundController.stopMoveFast();
            game.soundController.playMoveNormal();
        }
    }

    // use brake item
    public void useBrake()
    {
        // This mirrors useNitro: if nitro is on, its pre-nitro speed becomes the brake's return
        // target.
        if (carItem.brakeState == BaseItem.ITEM_STATE.NOT_USE)
        {
            // count behavior
            usedBrake++;
            if (carItem.nitroState == BaseItem.ITEM_STATE.NOT_USE)
            {
                carItemUsingController.velocityBeforeBrake = movingVector;
            }
            else
            {
                carItemUsingController.velocityBeforeBrake = carItemUsingController.velocityBeforeNitro;
            }
            carItem.brakeState = BaseItem.ITEM_STATE.USING;
            game.soundController.playDrift();
        }
        else
        {
            // count behavior
            usedBrake++;
            // Every press is counted, including repeats while the brake is already USING or
            // RELOADING.
            carItem.brakeState = BaseItem.ITEM_STATE.USING;
            game.soundController.playDrift();
        }

    }
    /// <summary>
    /// Only a USING brake moves to RELOADING. CarItemUsingController later sets it back to NOT_USE.
    /// </summary>
    public void resetBrake()
    {
        if (carItem.brakeState == BaseItem.ITEM_STATE.USING)
        {
            carItem.brakeState = BaseItem.ITEM_STATE.RELOADING;
            game.soundController.stopDrift();
        }
    }

    // reset Item that is using by player car
    public void resetUseItem()
    {
        // NOTE: false transparent here
        if (GameData.selectedCar != BaseCar.CAR_NAME.HUMMER)
        {
            // The colour goes on the root's MeshRenderer for every car except HUMMER.
            transform.root.GetComponent<MeshRenderer>().material.color = new Color32(255, 255, 255, 36);
        }
        else
        {
            // HUMMER's colour goes on its child Plane002 instead of the root.
            transform.root.FindChild("Plane002").GetComponent<MeshRenderer>().material.color = new Color32(255, 255, 255, 36);
        }
        // Turns collision ignoring off and hides the spark, which ends a Star's effect.
        carManager.ignoreCollision(false);
        game.effectManager.spark.SetActive(false);

        // reset every item here if have in-using item
        item.resetItem();
    }

    // set new moving value
    public void setMovingVector(Vector3 velocity)
    {
        // The old vector's force is removed and the new one added in the same call, so the net
        // push is the difference: going from z 20 to 21 adds +1 on z.
        rigidbody.AddForce(-movingVector);
        movingVector = velocity;
        rigidbody.AddForce(movingVector);
    }

    // start the moving player car
    public void start()
    {
        // Pushes once with the current movingVector.
        rigidbody.AddForce(movingVector);
    }

    public void saveProfile()
    {
        // calculate for save behavior
        game.userProfile.Coin += coinEarn;
        // The run score is scaled by the mission's multiplier and truncated: 1000 × 1.5 adds 1500.
        game.userProfile.Score += (int)(game.score * MissionManager.getScoreMultiplier(game.userProfile.Mission));
        game.userProfile.Distance += (int)game.meter;
        game.userProfile.UsedWhistle += usedWhistle;
        game.userProfile.UsedBrake += usedBrake;
        game.userProfile.NitroDuration += nitroDuration;
        game.userProfile.NotBrakeDistance += (int)notBrakeDistance;
        game.userProfile.MaxSpeedTime += maxSpeedTime;
        // Play time comes from game.stateTime rather than the playDuration field.
        game.userProfile.PlayDuration += game.stateTime;
        game.userProfile.CoinEarn += coinEarn;
        game.userProfile.MagnetEarn += magnetEarn;

        // have to save right now because use whistle to
        // and if auto save then it will reset
        game.userProfile.saveAll();
    }

    // reset player car position, velocity, angularVelocity
    public void resetPlayerCar()
    {
        // Puts the car at (0, 0.01, -0.45) with its initial rotation and no velocity or spin.
        Vector3 reset = Vector3.zero;
        reset.x = 0;
        reset.y = 0.01F;
        reset.z = -0.45F;
        transform.position = reset;
        transform.rotation = carRotationController.InitialRotation;
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        rigidbody.isKinematic = true;
        rigidbody.isKinematic = false;
        // The base version is called directly, so the GameManager lookups and helper controllers
        // are kept while stats, items, counters and the starting speed of 20 are rebuilt.
        base.initPlayerCar();
        // Runs after base so the fresh item is cleared and collisions are restored.
        resetUseItem();

        for (int i = 0; i < nitroList.Length; i++)
            nitroList[i].SetActive(false);
    }
}
