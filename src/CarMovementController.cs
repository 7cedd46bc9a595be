/*
 * Called by CarController each running physics step. It raises forward speed by one acceleration
 * step at most once per ACCELERATION_DURATION seconds, up to maxSpeed. It also adds up time spent
 * at or above max speed and keeps the main camera's z just behind the car.
 */
using UnityEngine;

public class CarMovementController
{
    public const float ACCELERATION_DURATION = 2f;

    private CarController carController;

    // last acceleration time
    private float lastAccelerationTime;

    /// <summary>
    /// Speed steps are timed from construction, so CarController must build this during
    /// initPlayerCar.
    /// </summary>
    public CarMovementController(CarController carController)
    {
        this.carController = carController;

        lastAccelerationTime = Time.time;
    }

    public void moveCar()
    {
        // increase speed slowly
        if (carController.carItem.nitroState == BaseItem.ITEM_STATE.NOT_USE &&
            carController.carItem.brakeState == BaseItem.ITEM_STATE.NOT_USE)
        {
            // A step is only added when speed is below the max, so speed can end above it. HUMMER
            // goes 20 + 3k and first passes 300 at 302.
            if (carController.movingVector.z < carController.maxSpeed)
            {
                // At most one step per two seconds. CORVETTE_XV2 at +2 needs 140 steps, over 280
                // s, to go from 20 to 300.
                if (Time.time - lastAccelerationTime > CarMovementController.ACCELERATION_DURATION)
                {
                    carController.setMovingVector(carController.movingVector + carController.accelerationVector);
                    lastAccelerationTime = Time.time;
                }
            }
        }
        else
        {
            // While nitro or brake is active, the stored speed is raised instead (the pre-nitro
            // speed while nitro is on, else the pre-brake speed), so the car falls back to a speed
            // that kept climbing.
            CarItemUsingController itemUsing = carController.carItemUsingController;
            // nitroOn is true for both USING and RELOADING, so the pre-nitro speed keeps climbing
            // until nitro is fully back to NOT_USE.
            bool nitroOn = carController.carItem.nitroState != BaseItem.ITEM_STATE.NOT_USE;
            if ((nitroOn ? itemUsing.velocityBeforeNitro.z : itemUsing.velocityBeforeBrake.z) < carController.maxSpeed)
            {
                if (Time.time - lastAccelerationTime > CarMovementController.ACCELERATION_DURATION)
                {
                    if (nitroOn)
                        itemUsing.velocityBeforeNitro = itemUsing.velocityBeforeNitro + carController.accelerationVector;
                    else
                        itemUsing.velocityBeforeBrake = itemUsing.velocityBeforeBrake + carController.accelerationVector;
                    lastAccelerationTime = Time.time;
                }
            }
        }

        // Time is added in fixed steps because this runs from FixedUpdate.
        if (carController.movingVector.z >= carController.maxSpeed)
        {
            carController.maxSpeedTime += Time.fixedDeltaTime;
        }

        // The camera keeps its x and y and trails the car by 0.25 on z.
        Camera.main.transform.position = new Vector3(Camera.main.transform.position.x,
                                                 Camera.main.transform.position.y,
                                                 carController.transform.position.z - 0.25F);
    }
}
